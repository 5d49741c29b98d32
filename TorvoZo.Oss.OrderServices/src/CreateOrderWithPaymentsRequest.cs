using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateOrderWithPaymentsRequest
    {     
        private Order orderField;

        private PaymentItem[] paymentItemsField;

        [XmlElementAttribute(Order=0)]
        public Order Order
        {
            get
            {
                return this.orderField;
            }
            set
            {
                this.orderField = value;
            }
        }
        
        [XmlElementAttribute("PaymentItems", Order = 1)]
        public PaymentItem[] PaymentItems  
        {
            get
            {
                return this.paymentItemsField;
            }
            set
            {
                this.paymentItemsField = value;
            }
        }
    }
}
