using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateReservedOrderWithPaymentsResponse
    {     
        private string orderIdField;

        private string confirmationNumberField;

        [XmlElementAttribute(Order=0)]
        public string OrderId
        {
            get
            {
                return this.orderIdField;
            }
            set
            {
                this.orderIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string ConfirmationNumber
        {
            get
            {
                return this.confirmationNumberField;
            }
            set
            {
                this.confirmationNumberField = value;
            }
        }
    }
}
