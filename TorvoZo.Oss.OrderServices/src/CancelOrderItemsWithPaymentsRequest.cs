using System;
using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderItemsWithPaymentsRequest
    {     
        private string orderIdField;

        private string orderItemIdField;

        private ulong quantityField;

        private Price correctedOrderItemUnitPriceField;

        private System.DateTime cancelationDateField;

        private string correctedOrderItemRuleIdField;

        private Price correctedOrderItemBaseUnitPriceField;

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
        public string OrderItemId
        {
            get
            {
                return this.orderItemIdField;
            }
            set
            {
                this.orderItemIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public ulong Quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public Price CorrectedOrderItemUnitPrice
        {
            get
            {
                return this.correctedOrderItemUnitPriceField;
            }
            set
            {
                this.correctedOrderItemUnitPriceField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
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
        
        [XmlElementAttribute(Order=5)]
        public string CorrectedOrderItemRuleId
        {
            get
            {
                return this.correctedOrderItemRuleIdField;
            }
            set
            {
                this.correctedOrderItemRuleIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public Price CorrectedOrderItemBaseUnitPrice
        {
            get
            {
                return this.correctedOrderItemBaseUnitPriceField;
            }
            set
            {
                this.correctedOrderItemBaseUnitPriceField = value;
            }
        }
        
        [XmlElementAttribute("PaymentItems", Order = 7)]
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
