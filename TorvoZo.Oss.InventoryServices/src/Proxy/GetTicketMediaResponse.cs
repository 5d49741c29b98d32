namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTicketMediaResponse
    {
        private TicketMedia ticketMediaField;

        [XmlElement(Order=0)]
        public TicketMedia TicketMedia
        {
            get
            {
                return this.ticketMediaField;
            }
            set
            {
                this.ticketMediaField = value;
            }
        }
    }
}
