using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class ReturnCheckedDataCarriersRequest {
        
        private System.DateTime dateField;
        
        private Price totalPriceField;
        
        private Price unitPriceField;
        
        private string productIdField;
        
        private string shiftIdField;
        
        private CountryCodeEnum taxJurisdictionField;

        private bool taxJurisdictionFieldSpecified;
        
        private CheckedIdentification[] checkedIdentificationsField;

        public ReturnCheckedDataCarriersRequest() : base() { }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Price TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Price UnitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ShiftId {
            get {
                return this.shiftIdField;
            }
            set {
                this.shiftIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public CountryCodeEnum TaxJurisdiction {
            get {
                return this.taxJurisdictionField;
            }
            set {
                this.taxJurisdictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxJurisdictionSpecified {
            get {
                return this.taxJurisdictionFieldSpecified;
            }
            set {
                this.taxJurisdictionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CheckedIdentifications", Order=6)]
        public CheckedIdentification[] CheckedIdentifications {
            get {
                return this.checkedIdentificationsField;
            }
            set {
                this.checkedIdentificationsField = value;
            }
        }

        internal ReturnCheckedDataCarriersRequest(TorvoZo.Oss.Orders.Order order, List<TorvoZo.Oss.Orders.CheckedIdentification> checkedIdentifications)
        {
            if (order == null) throw new ArgumentNullException(nameof(order));
            if (checkedIdentifications == null) throw new ArgumentNullException(nameof(checkedIdentifications));

            this.Date = order.Date;
            if (order.ShiftId != null)
            {
                this.ShiftId = order.ShiftId.Value.ToString();
            }
            if(order.TaxJurisdiction != null)
            {
                this.TaxJurisdiction = (CountryCodeEnum)Enum.Parse(typeof(CountryCodeEnum), order.TaxJurisdiction.Value.ToString());
                this.TaxJurisdictionSpecified = true;
            }
            if (order.Price != TorvoZo.Oss.Common.Price.Zero)
            {
                this.TotalPrice = new Price(order.Price);
            }
            else
            {
                this.TotalPrice = new Price()
                {
                    AmountGross = 0.0m,
                    AmountGrossSpecified = false,
                    AmountNet = 0.0m,
                    AmountNetSpecified = false,
                    CurrencyCode = CurrencyCodeEnum.EUR,
                    TaxDetails = null,
                    NetPrice = false,
                    CalculateFromPreviousAmount = false,
                    CalculateFromPreviousAmountSpecified = false
                };
            }

            var orderItem = GetFirstOrderItem(order);
            if (orderItem == null)
                throw new InvalidOperationException("Order contains no order item!");

            this.ProductId = orderItem.ProductId.ToString();
            this.UnitPrice = new Price(orderItem.UnitPrice);

            if(checkedIdentifications.Count > 0)
            {
                this.CheckedIdentifications = new CheckedIdentification[checkedIdentifications.Count];
                for(int i = 0; i < checkedIdentifications.Count; i++)
                {
                    this.CheckedIdentifications[i] = new CheckedIdentification(checkedIdentifications[i]);
                }
            }
        }

        private static TorvoZo.Oss.Orders.OrderItem GetFirstOrderItem(TorvoZo.Oss.Orders.Order order)
        {
            if (order != null)
            {
                foreach (var orderItem in order.OrderItems)
                {
                    return orderItem;
                }
            }
            return null;
        }
    }
}
