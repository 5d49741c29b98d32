namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Currency {
        
        private CurrencyCodeEnum currencyCodeField;
        
        private RoundingRuleEnum roundingRuleField;
        
        private decimal roundingPrecisionField;
        
        private string currency1Field;
        
        private string fractionalCurrencyField;
        
        private int digitsAfterDecimalPointField;
        
        private bool digitsAfterDecimalPointFieldSpecified;
        
        private int fractionalUnitField;
        
        private bool fractionalUnitFieldSpecified;
        
        private ulong foreignCurrencyIndexField;
        
        private bool foreignCurrencyIndexFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CurrencyCodeEnum CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RoundingRuleEnum RoundingRule {
            get {
                return this.roundingRuleField;
            }
            set {
                this.roundingRuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal RoundingPrecision {
            get {
                return this.roundingPrecisionField;
            }
            set {
                this.roundingPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Currency", Order=3)]
        public string Currency1 {
            get {
                return this.currency1Field;
            }
            set {
                this.currency1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FractionalCurrency {
            get {
                return this.fractionalCurrencyField;
            }
            set {
                this.fractionalCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int DigitsAfterDecimalPoint {
            get {
                return this.digitsAfterDecimalPointField;
            }
            set {
                this.digitsAfterDecimalPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DigitsAfterDecimalPointSpecified {
            get {
                return this.digitsAfterDecimalPointFieldSpecified;
            }
            set {
                this.digitsAfterDecimalPointFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int FractionalUnit {
            get {
                return this.fractionalUnitField;
            }
            set {
                this.fractionalUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FractionalUnitSpecified {
            get {
                return this.fractionalUnitFieldSpecified;
            }
            set {
                this.fractionalUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ulong ForeignCurrencyIndex {
            get {
                return this.foreignCurrencyIndexField;
            }
            set {
                this.foreignCurrencyIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForeignCurrencyIndexSpecified {
            get {
                return this.foreignCurrencyIndexFieldSpecified;
            }
            set {
                this.foreignCurrencyIndexFieldSpecified = value;
            }
        }
        
        public TorvoZo.Common.Financial.Currency Convert(ConversionContext context) {
            TorvoZo.Common.Financial.Currency currency = null;
            try {
                currency = new TorvoZo.Common.Financial.Currency(CurrencyCode.ToString());
                currency.RoundingPrecision = RoundingPrecision;
                currency.RoundingRule = TorvoZo.Common.Financial.RoundingRule.ROUND_NONE;
                switch (RoundingRule) {
                    case RoundingRuleEnum.ROUND_HIGHER_PRECISION:
                        currency.RoundingRule = TorvoZo.Common.Financial.RoundingRule.ROUND_HIGHER_PRECISION;
                        break;
                    case RoundingRuleEnum.ROUND_LOWER_PRECISION:
                        currency.RoundingRule = TorvoZo.Common.Financial.RoundingRule.ROUND_LOWER_PRECISION;
                        break;
                    case RoundingRuleEnum.ROUND_NEAREST_PRECISION_DOWN:
                        currency.RoundingRule = TorvoZo.Common.Financial.RoundingRule.ROUND_NEAREST_PRECISION_DOWN;
                        break;
                    case RoundingRuleEnum.ROUND_NEAREST_PRECISION_UP:
                        currency.RoundingRule = TorvoZo.Common.Financial.RoundingRule.ROUND_NEAREST_PRECISION_UP;
                        break;
                }
            } catch (ArgumentException) {
                // user-defined currency codes cannot be parsed. That happens for example if a legacy reservation system
                // exports currency codes that do not conform to ISO 4217 (like "SWF" instead of "CHF")
                currency = new TorvoZo.Common.Financial.Currency(CurrencyCode.ToString(), 0, string.Empty, 
                                                         Currency1, FractionalCurrency, 
                                                         System.Convert.ToInt32(DigitsAfterDecimalPoint), 
                                                         System.Convert.ToInt32(FractionalUnit), 
                                                         CurrencyCode.ToString(), RoundingPrecision);                
            }
            return currency;
        }
    }
}
