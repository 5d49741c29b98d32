namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Text;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Contractor {
        
        private string idField;
        
        private LocalizedText[] nameField;
        
        private LocalizedText[] descriptionField;
        
        private LanguageCodeEnum defaultLanguageCodeField;
        
        private Currency defaultCurrencyField;
        
        private LanguageCodeEnum[] supportedLanguagesField;
        
        private Currency[] supportedCurrenciesField;
        
        private string[] supportedChipIdsField;
        
        private string[] supportedManufacturersField;
        
        private Address[] addressesField;
        
        private System.DateTime seasonStartDateField;
        
        private bool seasonStartDateFieldSpecified;
        
        private System.DateTime seasonEndDateField;
        
        private bool seasonEndDateFieldSpecified;
        
        private CalculationCodeEnum defaultCalculationRuleField;
        
        private bool defaultCalculationRuleFieldSpecified;
        
        private string permissionPluginInfoField;
        
        private string companyIdField;
        
        private bool createPermissionRequiredForContractorSystemField;
        
        private bool createPermissionRequiredForContractorSystemFieldSpecified;
        
        private string timezoneField;
        
        private bool netPricesField;
        
        private ImplementationEnum implementationField;
        
        private ImplementationSubTypeEnum implementationSubTypeField;
        
        private bool implementationSubTypeFieldSpecified;
        
        private bool eTicketingEnabledField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public LanguageCodeEnum DefaultLanguageCode {
            get {
                return this.defaultLanguageCodeField;
            }
            set {
                this.defaultLanguageCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Currency DefaultCurrency {
            get {
                return this.defaultCurrencyField;
            }
            set {
                this.defaultCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LanguageCode", IsNullable=false)]
        public LanguageCodeEnum[] SupportedLanguages {
            get {
                return this.supportedLanguagesField;
            }
            set {
                this.supportedLanguagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Currency[] SupportedCurrencies {
            get {
                return this.supportedCurrenciesField;
            }
            set {
                this.supportedCurrenciesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ChipId", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public string[] SupportedChipIds {
            get {
                return this.supportedChipIdsField;
            }
            set {
                this.supportedChipIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FlexSpaceManufacturer", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public string[] SupportedManufacturers {
            get {
                return this.supportedManufacturersField;
            }
            set {
                this.supportedManufacturersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute("", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Address[] Addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=10)]
        public System.DateTime SeasonStartDate {
            get {
                return this.seasonStartDateField;
            }
            set {
                this.seasonStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeasonStartDateSpecified {
            get {
                return this.seasonStartDateFieldSpecified;
            }
            set {
                this.seasonStartDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=11)]
        public System.DateTime SeasonEndDate {
            get {
                return this.seasonEndDateField;
            }
            set {
                this.seasonEndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeasonEndDateSpecified {
            get {
                return this.seasonEndDateFieldSpecified;
            }
            set {
                this.seasonEndDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public CalculationCodeEnum DefaultCalculationRule {
            get {
                return this.defaultCalculationRuleField;
            }
            set {
                this.defaultCalculationRuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultCalculationRuleSpecified {
            get {
                return this.defaultCalculationRuleFieldSpecified;
            }
            set {
                this.defaultCalculationRuleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string PermissionPluginInfo {
            get {
                return this.permissionPluginInfoField;
            }
            set {
                this.permissionPluginInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string CompanyId {
            get {
                return this.companyIdField;
            }
            set {
                this.companyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool CreatePermissionRequiredForContractorSystem {
            get {
                return this.createPermissionRequiredForContractorSystemField;
            }
            set {
                this.createPermissionRequiredForContractorSystemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatePermissionRequiredForContractorSystemSpecified {
            get {
                return this.createPermissionRequiredForContractorSystemFieldSpecified;
            }
            set {
                this.createPermissionRequiredForContractorSystemFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string Timezone {
            get {
                return this.timezoneField;
            }
            set {
                this.timezoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool NetPrices {
            get {
                return this.netPricesField;
            }
            set {
                this.netPricesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public ImplementationEnum Implementation {
            get {
                return this.implementationField;
            }
            set {
                this.implementationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public ImplementationSubTypeEnum ImplementationSubType {
            get {
                return this.implementationSubTypeField;
            }
            set {
                this.implementationSubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImplementationSubTypeSpecified {
            get {
                return this.implementationSubTypeFieldSpecified;
            }
            set {
                this.implementationSubTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public bool ETicketingEnabled {
            get {
                return this.eTicketingEnabledField;
            }
            set {
                this.eTicketingEnabledField = value;
            }
        }
        
        public TorvoZo.Oss.Inventory.Contractor Convert(ConversionContext context) {
            var supports = new List<string>();
            if (SupportedLanguages != null) {
                foreach (var code in SupportedLanguages) {
                    supports.Add(code.ToString());
                }
            }
            // there is no flag that indicates which is the HQ-address; workaround: each contractor has only 
            // one address; address 0 has position 1, and should therefore be the cashboxes HQ-address
            if (Addresses != null) {
                new List<Address>(Addresses).Sort((candidate1, candidate2) => {
                    return candidate1.Position.CompareTo(candidate2.Position);
                });
            }
            var ossAddresses = new List<Common.Address>();
            if (Addresses != null) {
                foreach (var address in Addresses) {
                    ossAddresses.Add(address.Convert(context));
                }
            }
            var autoGeneratedCurrencyIndex = 1000ul;
            var supportedCurrencies = new Dictionary<ulong, TorvoZo.Common.Financial.Currency>();
            if (SupportedCurrencies != null) {
                foreach (var currency in SupportedCurrencies) {
                    if (currency.ForeignCurrencyIndexSpecified && !supportedCurrencies.ContainsKey(currency.ForeignCurrencyIndex)) {
                        supportedCurrencies.Add(currency.ForeignCurrencyIndex, currency.Convert(context));
                    } else {
                        supportedCurrencies.Add(autoGeneratedCurrencyIndex++, currency.Convert(context));
                    }
                }
            }
            var supportedChipIds = new List<uint>();
            if (SupportedChipIds != null) {
                foreach (var chipId in SupportedChipIds) {
                    uint chipIdValue;
                    if (uint.TryParse(chipId, out chipIdValue)) {
                        supportedChipIds.Add(chipIdValue);
                    }
                }
            }
            var supportedFlexSpaceManufacturers = new List<string>();
            if (SupportedManufacturers != null) {
                foreach (var manufacturer in SupportedManufacturers) {
                    supportedFlexSpaceManufacturers.Add(manufacturer);
                }
            }
            var defaultCurrency = (TorvoZo.Common.Financial.Currency)null;
            if (DefaultCurrency != null) {
                defaultCurrency = DefaultCurrency.Convert(context);
            }
            var contractor = new TorvoZo.Oss.Inventory.Contractor(new Guid(Id), context.Text(Name), context.Text(Description),
                                                      DefaultLanguageCode.ToString(), supports, ossAddresses,
                                                      defaultCurrency,
                                                      supportedCurrencies, supportedChipIds, supportedFlexSpaceManufacturers,
                                                      ETicketingEnabled, Convert(Implementation));
            if (ImplementationSubTypeSpecified) {
                contractor.InterfaceImplementationSubType = Convert(ImplementationSubType);
            }
            var seasonStartDate = SeasonStartDate;
            if (SeasonStartDateSpecified) {
                contractor.SeasonStartDate = new Common.Date(seasonStartDate);
            }
            var seasonEndDate = SeasonEndDate;
            if (SeasonEndDateSpecified) {
                contractor.SeasonEndDate = new Common.Date(seasonEndDate);
            }
            if (!string.IsNullOrEmpty(PermissionPluginInfo)) {
                contractor.PermissionPlugInInfo = PermissionPluginInfo;
            }
            if (DefaultCalculationRuleSpecified) {
                contractor.DefaultPriceCalculationCode = ConversionContext.ConvertCalculationCode(DefaultCalculationRule);
            }
            if (CreatePermissionRequiredForContractorSystemSpecified) {
                contractor.CreatePermissionRequiredForContractorSystem = CreatePermissionRequiredForContractorSystem;
            }
            contractor.CompanyId = CompanyId;
            if (!string.IsNullOrEmpty(Timezone)) {
                contractor.Timezone = Timezone;
            }
            contractor.NetPrices = NetPrices;
            return contractor;
        }
        
        private static Common.ContractorInterfaceImplementationType Convert(ImplementationEnum type) {
            var ossType = Common.ContractorInterfaceImplementationType.NoSystem;
            switch(type) {
            case ImplementationEnum.NO_SYSTEM:
                ossType = Common.ContractorInterfaceImplementationType.NoSystem;
                break;
            case ImplementationEnum.CLASSIC_6:
                ossType = Common.ContractorInterfaceImplementationType.Classic_6;
                break;
            case ImplementationEnum.CLASSIC_7:
                ossType = Common.ContractorInterfaceImplementationType.Classic_7;
                break;
            case ImplementationEnum.CLASSIC_8:
                ossType = Common.ContractorInterfaceImplementationType.Classic_8;
                break;
            case ImplementationEnum.CLASSIC_9:
                ossType = Common.ContractorInterfaceImplementationType.Classic_9;
                break;
            case ImplementationEnum.CLASSIC_9_1:
                ossType = Common.ContractorInterfaceImplementationType.Classic_9_1;
                break;
            case ImplementationEnum.CLASSIC_10:
                ossType = Common.ContractorInterfaceImplementationType.Classic_10;
                break;
            case ImplementationEnum.ASPI_7:
                ossType = Common.ContractorInterfaceImplementationType.ASPI_7;
                break;
            case ImplementationEnum.ASPI_8:
                ossType = Common.ContractorInterfaceImplementationType.ASPI_8;
                break;
            case ImplementationEnum.ASPI_9:
                ossType = Common.ContractorInterfaceImplementationType.ASPI_9;
                break;
            case ImplementationEnum.ASPI_10:
                ossType = Common.ContractorInterfaceImplementationType.ASPI_10;
                break;
            case ImplementationEnum.OTHER:
                ossType = Common.ContractorInterfaceImplementationType.Other;
                break;
            }
            return ossType;
        }
        
        private static Common.ContractorInterfaceImplementationSubType Convert(ImplementationSubTypeEnum type) {
            return (Common.ContractorInterfaceImplementationSubType)Enum.Parse(typeof(Common.ContractorInterfaceImplementationSubType), type.ToString(), true);
        }
    }
}
