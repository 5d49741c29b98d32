namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [XmlType(AnonymousType = true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs"), DebuggerStepThrough]
    public class GetTicketMediaRequest
    {
        private string mediaIdField;

        [XmlElement(Order=0)]
        public string MediaId
        {
            get
            {
                return this.mediaIdField;
            }
            set
            {
                this.mediaIdField = value;
            }
        }
    }
}
