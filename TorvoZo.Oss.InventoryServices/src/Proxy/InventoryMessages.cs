namespace TorvoZo.Oss.InventoryServices.Proxy {
    using TorvoZo.Common.Financial;
    using TorvoZo.Oss.Inventory;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class CalculatePriceResponse {
        
        private CalculatedPrice calculatedPriceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CalculatedPrice CalculatedPrice {
            get {
                return this.calculatedPriceField;
            }
            set {
                this.calculatedPriceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class CalculatedPrice {
        
        private Price basePriceField;
        
        private Price bestPriceField;
        
        private Rule bestPriceRuleField;
        
        private CalculatedOffer[] calculatedOffersField;
        
        private Attribute[] attributesField;
        
        private Value calculatedDurationField;
        
        private bool successField;
        
        private string priceCalculationErrorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Price BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Price BestPrice {
            get {
                return this.bestPriceField;
            }
            set {
                this.bestPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Rule BestPriceRule {
            get {
                return this.bestPriceRuleField;
            }
            set {
                this.bestPriceRuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public CalculatedOffer[] CalculatedOffers {
            get {
                return this.calculatedOffersField;
            }
            set {
                this.calculatedOffersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Attribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Value CalculatedDuration {
            get {
                return this.calculatedDurationField;
            }
            set {
                this.calculatedDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string PriceCalculationErrorMessage {
            get {
                return this.priceCalculationErrorMessageField;
            }
            set {
                this.priceCalculationErrorMessageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commontaxratedata")]
    public class Price {
        
        private decimal amountNetField;
        
        private bool amountNetFieldSpecified;
        
        private decimal amountGrossField;
        
        private bool amountGrossFieldSpecified;
        
        private CurrencyCodeEnum currencyCodeField;
        
        private TaxDetail[] taxDetailsField;
        
        private bool calculateFromPreviousAmountField;
        
        private bool calculateFromPreviousAmountFieldSpecified;
        
        private bool netPriceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal AmountNet {
            get {
                return this.amountNetField;
            }
            set {
                this.amountNetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountNetSpecified {
            get {
                return this.amountNetFieldSpecified;
            }
            set {
                this.amountNetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal AmountGross {
            get {
                return this.amountGrossField;
            }
            set {
                this.amountGrossField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountGrossSpecified {
            get {
                return this.amountGrossFieldSpecified;
            }
            set {
                this.amountGrossFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CurrencyCodeEnum CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TaxDetails", Order=3)]
        public TaxDetail[] TaxDetails {
            get {
                return this.taxDetailsField;
            }
            set {
                this.taxDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool CalculateFromPreviousAmount {
            get {
                return this.calculateFromPreviousAmountField;
            }
            set {
                this.calculateFromPreviousAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalculateFromPreviousAmountSpecified {
            get {
                return this.calculateFromPreviousAmountFieldSpecified;
            }
            set {
                this.calculateFromPreviousAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool NetPrice {
            get {
                return this.netPriceField;
            }
            set {
                this.netPriceField = value;
            }
        }

        public Price() {
        }

        internal Price(TorvoZo.Oss.Common.Price price) {
            this.AmountNet = price.NetPrice.Amount;
            this.AmountNetSpecified = true;

            this.AmountGross = price.GrossPrice.Amount;
            this.AmountGrossSpecified = true;

            this.CurrencyCode = MoneyConverter.GetCurrencyCode(price.Currency);
            this.NetPrice = price.IsNetPrice;

            if (price.CalculateFromPreviousAmount.HasValue) {
                this.CalculateFromPreviousAmount = price.CalculateFromPreviousAmount.Value;
                this.CalculateFromPreviousAmountSpecified = true;
            }

            for (int i = 0; i < price.TaxDetails.Count; i++) {
                if (this.TaxDetails == null) {
                    this.TaxDetails = new TaxDetail[price.TaxDetails.Count];
                }
                this.TaxDetails[i] = new TaxDetail(price.TaxDetails[i]);
            }

        }

        internal TorvoZo.Oss.Common.Price Convert() {
            List<TorvoZo.Oss.Common.TaxDetail> taxDetails = new List<TorvoZo.Oss.Common.TaxDetail>();
            if (TaxDetails != null) {
                foreach(var taxDetailProxy in TaxDetails) {
                    taxDetails.Add(taxDetailProxy.Convert(this.CurrencyCode));
                }
            }

            TorvoZo.Common.Financial.Money amountNet = this.AmountNetSpecified ? new TorvoZo.Common.Financial.Money(this.AmountNet, MoneyConverter.GetCurrencyCode(this.CurrencyCode)) : TorvoZo.Common.Financial.Money.Zero;
            TorvoZo.Common.Financial.Money amountGross = this.AmountGrossSpecified ? new TorvoZo.Common.Financial.Money(this.AmountGross, MoneyConverter.GetCurrencyCode(this.CurrencyCode)) : TorvoZo.Common.Financial.Money.Zero;

            TorvoZo.Oss.Common.Price price = new TorvoZo.Oss.Common.Price(amountNet, amountGross, taxDetails, this.NetPrice);
            if(this.CalculateFromPreviousAmountSpecified) price.CalculateFromPreviousAmount = this.CalculateFromPreviousAmount;
            return price;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commontaxratedata")]
    public class TaxDetail {
        
        private string nameField;
        
        private decimal taxValueField;
        
        private bool taxValueFieldSpecified;
        
        private decimal taxAmountField;
        
        private string taxShortNameField;
        
        private string sortOrderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TaxValue {
            get {
                return this.taxValueField;
            }
            set {
                this.taxValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxValueSpecified {
            get {
                return this.taxValueFieldSpecified;
            }
            set {
                this.taxValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TaxShortName {
            get {
                return this.taxShortNameField;
            }
            set {
                this.taxShortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=4)]
        public string SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }

        public TaxDetail() {
        }

        internal TaxDetail(TorvoZo.Oss.Common.TaxDetail taxDetail) {
            this.TaxAmount = taxDetail.TaxAmount.Amount;

            if (taxDetail.TaxRatePercentage != null) {
                this.TaxValue = taxDetail.TaxRatePercentage.Value / 100;
                this.TaxValueSpecified = true;
            }

            if (!string.IsNullOrEmpty(taxDetail.TaxShortName)) {
                this.TaxShortName = taxDetail.TaxShortName;
            }

            this.SortOrder = taxDetail.SortOrder.ToString();
        }

        internal TorvoZo.Oss.Common.TaxDetail Convert(CurrencyCodeEnum currencyCode) {
            var result = new TorvoZo.Oss.Common.TaxDetail(new TorvoZo.Common.Financial.Money(this.TaxAmount, MoneyConverter.GetCurrencyCode(currencyCode)), int.Parse(this.SortOrder));

            if (this.TaxValueSpecified) {
                result.TaxRatePercentage = this.TaxValue * 100;
            }

            if (!string.IsNullOrEmpty(this.TaxShortName)) {
                result.TaxShortName = this.TaxShortName;
            }

            return result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class Rule {
        
        private string idField;
        
        private string nameField;
        
        private LocalizedText[] descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        internal TorvoZo.Oss.Inventory.Rule Convert() {
            TorvoZo.Oss.Inventory.Rule rule = new TorvoZo.Oss.Inventory.Rule(new Guid(this.Id), this.Name);

            if(this.Description != null) {
                var texts = LocalizedText.Convert(this.Description);
                if(texts != null) {
                    foreach (var text in texts) {
                        rule.Description.Add(text);
                    }
                }
            }

            return rule;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class CalculatedOffer {
        
        private Price offerPriceField;
        
        private Rule offerRuleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Price OfferPrice {
            get {
                return this.offerPriceField;
            }
            set {
                this.offerPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Rule OfferRule {
            get {
                return this.offerRuleField;
            }
            set {
                this.offerRuleField = value;
            }
        }
    }
}
