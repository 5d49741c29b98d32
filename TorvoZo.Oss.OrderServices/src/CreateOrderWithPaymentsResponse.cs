using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CreateOrderWithPaymentsResponse
    {     
        private string orderIdField;

        private string confirmationNumberField;

        private AsynchronousExecutionToken asynchronousExecutionTokenField;

        private OrderElement[] orderElementsField;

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
        
        [XmlElementAttribute(Order=2)]
        public AsynchronousExecutionToken AsynchronousExecutionToken
        {
            get
            {
                return this.asynchronousExecutionTokenField;
            }
            set
            {
                this.asynchronousExecutionTokenField = value;
            }
        }
        
        [XmlElementAttribute("OrderElements", IsNullable = true, Order = 3)]
        public OrderElement[] OrderElements  
        {
            get
            {
                return this.orderElementsField;
            }
            set
            {
                this.orderElementsField = value;
            }
        }
    }
}
