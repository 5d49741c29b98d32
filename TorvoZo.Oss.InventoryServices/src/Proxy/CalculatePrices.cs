namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class CalculatePricesRequest {
        
        private string[] productIdsField;
        
        private CurrencyCodeEnum currencyCodeField;
        
        private System.DateTime validityStartField;
        
        private System.DateTime validityEndField;
        
        private System.DateTime orderDateField;

        private bool orderDateFieldSpecified;

        private string promotionCodeField;
        
        private CountryCodeEnum countryCodeField;
        
        private bool countryCodeFieldSpecified;
        
        private LanguageCodeEnum languageCodeField;
        
        private bool languageCodeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("ProductIds", Order=0)]
        public string[] ProductIds {
            get {
                return this.productIdsField;
            }
            set {
                this.productIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CurrencyCodeEnum CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ValidityStart {
            get {
                return this.validityStartField;
            }
            set {
                this.validityStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime ValidityEnd {
            get {
                return this.validityEndField;
            }
            set {
                this.validityEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderDateSpecified {
            get {
                return this.orderDateFieldSpecified;
            }
            set {
                this.orderDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PromotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public CountryCodeEnum CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryCodeSpecified {
            get {
                return this.countryCodeFieldSpecified;
            }
            set {
                this.countryCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageCodeSpecified {
            get {
                return this.languageCodeFieldSpecified;
            }
            set {
                this.languageCodeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class CalculatedProductPrice {
        
        private string productIdField;
        
        private Price basePriceField;
        
        private Price bestPriceField;
        
        private Rule bestPriceRuleField;
        
        private CalculatedOffer[] calculatedOffersField;
        
        private Value calculatedDurationField;
        
        private bool successField;
        
        private string priceCalculationErrorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Price BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Price BestPrice {
            get {
                return this.bestPriceField;
            }
            set {
                this.bestPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Rule BestPriceRule {
            get {
                return this.bestPriceRuleField;
            }
            set {
                this.bestPriceRuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public CalculatedOffer[] CalculatedOffers {
            get {
                return this.calculatedOffersField;
            }
            set {
                this.calculatedOffersField = value;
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculatePricesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public CalculatePricesRequest CalculatePricesRequest;
        
        public CalculatePricesRequest1() {
        }
        
        public CalculatePricesRequest1(AuthenticationHeader AuthenticationHeader, CalculatePricesRequest CalculatePricesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CalculatePricesRequest = CalculatePricesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculatePricesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CalculatePricesResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CalculatedProductPrices", IsNullable=false)]
        public CalculatedProductPrice[] CalculatePricesResponse1;
        
        public CalculatePricesResponse() {
        }
        
        public CalculatePricesResponse(CalculatedProductPrice[] CalculatePricesResponse1) {
            this.CalculatePricesResponse1 = CalculatePricesResponse1;
        }
    }
}
