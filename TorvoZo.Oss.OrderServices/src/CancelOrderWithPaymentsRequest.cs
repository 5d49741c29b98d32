using System;
using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderWithPaymentsRequest
    {     
        private string orderIdField;

        private System.DateTime cancelationDateField;

        private PaymentItem[] paymentItemsField;
  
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
        public System.DateTime CancelationDate
        {
            get
            {
                return this.cancelationDateField;
            }
            set
            {
                this.cancelationDateField = value;
            }
        }
        
        [XmlElementAttribute("PaymentItems", Order = 2)]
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
