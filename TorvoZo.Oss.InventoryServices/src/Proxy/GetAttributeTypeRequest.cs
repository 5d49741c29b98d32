namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetAttributeTypeRequest
    {
        private string attributeTypeIdField;

        [XmlElement(Order=0)]
        public string AttributeTypeId
        {
            get
            {
                return this.attributeTypeIdField;
            }
            set
            {
                this.attributeTypeIdField = value;
            }
        }
    }
}
