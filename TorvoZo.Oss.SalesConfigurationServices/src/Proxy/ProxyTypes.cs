namespace TorvoZo.Oss.SalesConfigurationServices.Proxy {
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Collections.Generic;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public class GetVersionRequest1 {
        
        [MessageHeader(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetVersionRequest GetVersionRequest;
        
        public GetVersionRequest1() {
        }
        
        public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public class GetVersionResponse1 {
        
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public GetVersionResponse GetVersionResponse;
        
        public GetVersionResponse1() {
        }
        
        public GetVersionResponse1(GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public class GetVersionResponse {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        private string systemVersionField;
        
        private string systemBuildNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MicroVersion {
            get {
                return this.microVersionField;
            }
            set {
                this.microVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SystemVersion {
            get {
                return this.systemVersionField;
            }
            set {
                this.systemVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SystemBuildNumber {
            get {
                return this.systemBuildNumberField;
            }
            set {
                this.systemBuildNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public class GetPointOfSaleConfigurationRequest {
        
        private string salesChannelShortNameField;
        
        private string pointOfSaleNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SalesChannelShortName {
            get {
                return this.salesChannelShortNameField;
            }
            set {
                this.salesChannelShortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PointOfSaleName {
            get {
                return this.pointOfSaleNameField;
            }
            set {
                this.pointOfSaleNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public class GetPointOfSaleConfigurationResponse {
        
        private PointOfSaleSalesConfiguration pointOfSaleSalesConfigurationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfSaleSalesConfiguration PointOfSaleSalesConfiguration {
            get {
                return this.pointOfSaleSalesConfigurationField;
            }
            set {
                this.pointOfSaleSalesConfigurationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public class PointOfSaleSalesConfiguration {
        
        private string pointOfSaleIdField;
        
        private string pointOfSaleNameField;
        
        private string pointOfSaleCountryCodeField;
        
        private ClientProperty[] pointOfSalePropertiesField;
        
        private string pointOfSaleTimeZoneField;
        
        private string pointOfSaleDeviceIdField;
        
        private string salesChannelIdField;
        
        private string salesChannelExternalIdField;
        
        private string salesChannelShortNameField;
        
        private string salesChannelNameField;
        
        private string salesChannelCountryCodeField;
        
        private ClientProperty[] salesChannelPropertiesField;
        
        private string salesChannelTimeZoneField;
        
        private PosMapItem[] contractorPosMapField;
        
        private bool userPolicyField;
        
        private User userField;
        
        private OrganizationDetail organizationDetailField;
        
        private Catalog[] assignedCatalogsField;
        
        private string forceUpgradeField;
        
        private string pointOfSaleDisplayNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PointOfSaleName {
            get {
                return this.pointOfSaleNameField;
            }
            set {
                this.pointOfSaleNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PointOfSaleCountryCode {
            get {
                return this.pointOfSaleCountryCodeField;
            }
            set {
                this.pointOfSaleCountryCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ClientProperty[] PointOfSaleProperties {
            get {
                return this.pointOfSalePropertiesField;
            }
            set {
                this.pointOfSalePropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PointOfSaleTimeZone {
            get {
                return this.pointOfSaleTimeZoneField;
            }
            set {
                this.pointOfSaleTimeZoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PointOfSaleDeviceId {
            get {
                return this.pointOfSaleDeviceIdField;
            }
            set {
                this.pointOfSaleDeviceIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SalesChannelExternalId {
            get {
                return this.salesChannelExternalIdField;
            }
            set {
                this.salesChannelExternalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string SalesChannelShortName {
            get {
                return this.salesChannelShortNameField;
            }
            set {
                this.salesChannelShortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string SalesChannelName {
            get {
                return this.salesChannelNameField;
            }
            set {
                this.salesChannelNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string SalesChannelCountryCode {
            get {
                return this.salesChannelCountryCodeField;
            }
            set {
                this.salesChannelCountryCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ClientProperty[] SalesChannelProperties {
            get {
                return this.salesChannelPropertiesField;
            }
            set {
                this.salesChannelPropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string SalesChannelTimeZone {
            get {
                return this.salesChannelTimeZoneField;
            }
            set {
                this.salesChannelTimeZoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContractorPosMap", Order=13)]
        public PosMapItem[] ContractorPosMap {
            get {
                return this.contractorPosMapField;
            }
            set {
                this.contractorPosMapField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool UserPolicy {
            get {
                return this.userPolicyField;
            }
            set {
                this.userPolicyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public User User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public OrganizationDetail OrganizationDetail {
            get {
                return this.organizationDetailField;
            }
            set {
                this.organizationDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AssignedCatalogs", Order=17)]
        public Catalog[] AssignedCatalogs {
            get {
                return this.assignedCatalogsField;
            }
            set {
                this.assignedCatalogsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string ForceUpgrade {
            get {
                return this.forceUpgradeField;
            }
            set {
                this.forceUpgradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string PointOfSaleDisplayName {
            get {
                return this.pointOfSaleDisplayNameField;
            }
            set {
                this.pointOfSaleDisplayNameField = value;
            }
        }
        
        internal global::TorvoZo.Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration Convert()
        {
            var result = new global::TorvoZo.Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration(new Guid(this.PointOfSaleId), this.PointOfSaleName, new Guid(this.SalesChannelId), this.SalesChannelName, this.SalesChannelShortName, this.UserPolicy, this.OrganizationDetail.Convert());
            if (!string.IsNullOrEmpty(this.PointOfSaleDisplayName))
            {
                result.PointOfSaleDisplayName = this.PointOfSaleDisplayName;
            }
            if (!string.IsNullOrEmpty(this.PointOfSaleCountryCode))
            {
                result.PointOfSaleCountryCode = (Common.CountryCode)Enum.Parse(typeof (Common.CountryCode), 
                    this.PointOfSaleCountryCode, true);
            }
            if (!string.IsNullOrEmpty(this.PointOfSaleTimeZone))
            {
                result.PointOfSaleTimezone = this.PointOfSaleTimeZone;
            }
            if (!string.IsNullOrEmpty(this.PointOfSaleDeviceId))
            {
                result.PointOfSaleDeviceId = this.PointOfSaleDeviceId;
            }
            if (!string.IsNullOrEmpty(this.SalesChannelCountryCode))
            {
                result.SalesChannelCountryCode = (Common.CountryCode)Enum.Parse(typeof (Common.CountryCode), 
                    this.SalesChannelCountryCode, true);
            }
            if (!string.IsNullOrEmpty(this.SalesChannelTimeZone))
            {
                result.SalesChannelTimezone = this.SalesChannelTimeZone;
            }
            if (!string.IsNullOrEmpty(this.SalesChannelExternalId))
            {
                result.SalesChannelExternalId = this.SalesChannelExternalId;
            }
            if (!string.IsNullOrEmpty(this.ForceUpgrade))
            {
                result.ForceUpgrade = this.ForceUpgrade;
            }
            if (this.User != null)
            {
                result.User = this.User.Convert();
            }
            if (this.PointOfSaleProperties != null)
            {
                foreach (var prop in this.PointOfSaleProperties)
                {
                    ((ICollection<KeyValuePair<string, string>>)result.PointOfSaleProperties).Add(prop.Convert());    
                }        
            }
            if (this.SalesChannelProperties != null)
            {
                foreach (var prop in this.SalesChannelProperties)
                {
                    ((ICollection<KeyValuePair<string, string>>)result.SalesChannelProperties).Add(prop.Convert());    
                }        
            }
            if (this.ContractorPosMap != null)
            {
                foreach (var pos in this.ContractorPosMap)
                {
                    result.ContractorPosMap.Add(pos.Convert());    
                }        
            }
            if (this.AssignedCatalogs != null)
            {
                foreach (var catalog in this.AssignedCatalogs)
                {
                    result.AssignedCatalogs.Add(catalog.Convert());    
                }        
            }
            return result;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public class ClientProperty {
        
        private string keyField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public ClientProperty()
        {
        }
        
        internal ClientProperty(KeyValuePair<string, string> property)
        {
            this.Key = property.Key;
            this.Value = property.Value;
        }
        
        internal static List<ClientProperty> ConvertProperties(IDictionary<string, string> properties)
        {
            List<ClientProperty> result = new List<ClientProperty>();
            foreach (var property in properties)
            {
                result.Add(new ClientProperty(property));
            }
            return result;
        }
        
        internal KeyValuePair<string, string> Convert()
        {
            return new KeyValuePair<string, string>(this.Key, this.Value);
        }

    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public class PosMapItem {
        
        private string contractorIdField;
        
        private string contractorShortNameField;
        
        private string contractorDefaultCurrencyField;
        
        private string contractorTypeField;
        
        private string contractorsubTypeField;
        
        private string companyIdField;
        
        private string cashDeskIdField;
        
        private string externalIdField;
        
        private string privateKeyField;
        
        private bool defaultContractorField;
        
        private string paymentRoundingRuleField;
        
        private decimal paymentRoundingPrecisionField;
        
        private bool paymentRoundingPrecisionFieldSpecified;
        
        private string cashRoundingRuleField;
        
        private decimal cashRoundingPrecisionField;
        
        private bool cashRoundingPrecisionFieldSpecified;
        
        private bool netPricesField;
        
        private bool netPricesFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContractorShortName {
            get {
                return this.contractorShortNameField;
            }
            set {
                this.contractorShortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContractorDefaultCurrency {
            get {
                return this.contractorDefaultCurrencyField;
            }
            set {
                this.contractorDefaultCurrencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ContractorType {
            get {
                return this.contractorTypeField;
            }
            set {
                this.contractorTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ContractorsubType {
            get {
                return this.contractorsubTypeField;
            }
            set {
                this.contractorsubTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CompanyId {
            get {
                return this.companyIdField;
            }
            set {
                this.companyIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CashDeskId {
            get {
                return this.cashDeskIdField;
            }
            set {
                this.cashDeskIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string PrivateKey {
            get {
                return this.privateKeyField;
            }
            set {
                this.privateKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool DefaultContractor {
            get {
                return this.defaultContractorField;
            }
            set {
                this.defaultContractorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string PaymentRoundingRule {
            get {
                return this.paymentRoundingRuleField;
            }
            set {
                this.paymentRoundingRuleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal PaymentRoundingPrecision {
            get {
                return this.paymentRoundingPrecisionField;
            }
            set {
                this.paymentRoundingPrecisionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentRoundingPrecisionSpecified {
            get {
                return this.paymentRoundingPrecisionFieldSpecified;
            }
            set {
                this.paymentRoundingPrecisionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string CashRoundingRule {
            get {
                return this.cashRoundingRuleField;
            }
            set {
                this.cashRoundingRuleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public decimal CashRoundingPrecision {
            get {
                return this.cashRoundingPrecisionField;
            }
            set {
                this.cashRoundingPrecisionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashRoundingPrecisionSpecified {
            get {
                return this.cashRoundingPrecisionFieldSpecified;
            }
            set {
                this.cashRoundingPrecisionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool NetPrices {
            get {
                return this.netPricesField;
            }
            set {
                this.netPricesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetPricesSpecified {
            get {
                return this.netPricesFieldSpecified;
            }
            set {
                this.netPricesFieldSpecified = value;
            }
        }

        internal SalesChannelConfiguration.PosMapItemValue Convert()
        {
            global::TorvoZo.Common.Financial.Currency defaultCurrency = null;
            if (!string.IsNullOrEmpty(this.ContractorDefaultCurrency))
            {
                try
                {
                    defaultCurrency = new global::TorvoZo.Common.Financial.Currency(this.ContractorDefaultCurrency.ToString());
                }
                catch
                {
                }
            }

            var result = new SalesChannelConfiguration.PosMapItemValue(new Guid(this.ContractorId), this.ContractorShortName, defaultCurrency, this.CashDeskId, this.DefaultContractor);
            if (!string.IsNullOrEmpty(this.ContractorType))
            {
                result.ContractorType = ConvertContractorType(this.ContractorType);
            }
            if (!string.IsNullOrEmpty(this.ContractorsubType))
            {
                result.ContractorSubType = ConvertContractorSubType(this.ContractorsubType);
            }
            if (!string.IsNullOrEmpty(this.CompanyId))
            {
                result.CompanyId = this.CompanyId;
            }
            if (!string.IsNullOrEmpty(this.ExternalId))
            {
                result.ExternalId = this.ExternalId;
            }
            if (!string.IsNullOrEmpty(this.PrivateKey))
            {
                result.PrivateKey = this.PrivateKey;
            }
            if (this.CashRoundingPrecisionSpecified)
            {
                result.CashRoundingPrecision = this.CashRoundingPrecision;
            }
            if (!string.IsNullOrEmpty(this.CashRoundingRule))
            {
                result.CashRoundingRule = RoundingRuleConverter.Convert(this.CashRoundingRule);
            }
            if (this.PaymentRoundingPrecisionSpecified)
            {
                result.PaymentRoundingPrecision = this.PaymentRoundingPrecision;
            }
            if (!string.IsNullOrEmpty(this.PaymentRoundingRule))
            {
                result.PaymentRoundingRule = RoundingRuleConverter.Convert(this.PaymentRoundingRule);
            }
            if (this.NetPricesSpecified)
            {
                result.NetPrices = this.NetPrices;
            }

            return result;
        }

        private static global::TorvoZo.Oss.Common.ContractorInterfaceImplementationType? ConvertContractorType(string type)
        {
            global::TorvoZo.Oss.Common.ContractorInterfaceImplementationType? result = null;
            if (!string.IsNullOrEmpty(type))
            {
                if (type.Equals("NO_SYSTEM", StringComparison.OrdinalIgnoreCase))
                {
                    result = global::TorvoZo.Oss.Common.ContractorInterfaceImplementationType.NoSystem;
                }
                else
                {
                    result = (global::TorvoZo.Oss.Common.ContractorInterfaceImplementationType)Enum.Parse(typeof(global::TorvoZo.Oss.Common.ContractorInterfaceImplementationType), 
                        type,
                        true);
                }
            }
            return result;
        }

        private static global::TorvoZo.Oss.Common.ContractorInterfaceImplementationSubType? ConvertContractorSubType(string subType)
        {
            global::TorvoZo.Oss.Common.ContractorInterfaceImplementationSubType? result = null;
            if (!string.IsNullOrEmpty(subType))
            {
                result = (global::TorvoZo.Oss.Common.ContractorInterfaceImplementationSubType)Enum.Parse(
                    typeof (global::TorvoZo.Oss.Common.ContractorInterfaceImplementationSubType), 
                    subType,
                    true);
            }
            return result;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public class User {
        
        private string idField;
        
        private string userNameField;
        
        private bool technicalUserField;
        
        private bool technicalUserFieldSpecified;
        
        private string[] userRolesField;
        
        private string userInfoField;
        
        private string userLocaleField;
        
        private string emailField;
        
        private string phoneField;
        
        private string mobilePhoneField;
        
        private System.DateTime passwordExpiryDateField;
        
        private bool passwordExpiryDateFieldSpecified;
        
        private System.DateTime passwordReminderDateField;
        
        private bool passwordReminderDateFieldSpecified;
        
        private string organizationIdField;
        
        private System.DateTime lastLoginField;
        
        private bool lastLoginFieldSpecified;
        
        private bool activeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool TechnicalUser {
            get {
                return this.technicalUserField;
            }
            set {
                this.technicalUserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TechnicalUserSpecified {
            get {
                return this.technicalUserFieldSpecified;
            }
            set {
                this.technicalUserFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UserRoles", Order=3)]
        public string[] UserRoles {
            get {
                return this.userRolesField;
            }
            set {
                this.userRolesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string UserInfo {
            get {
                return this.userInfoField;
            }
            set {
                this.userInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UserLocale {
            get {
                return this.userLocaleField;
            }
            set {
                this.userLocaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string MobilePhone {
            get {
                return this.mobilePhoneField;
            }
            set {
                this.mobilePhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=9)]
        public System.DateTime PasswordExpiryDate {
            get {
                return this.passwordExpiryDateField;
            }
            set {
                this.passwordExpiryDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PasswordExpiryDateSpecified {
            get {
                return this.passwordExpiryDateFieldSpecified;
            }
            set {
                this.passwordExpiryDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=10)]
        public System.DateTime PasswordReminderDate {
            get {
                return this.passwordReminderDateField;
            }
            set {
                this.passwordReminderDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PasswordReminderDateSpecified {
            get {
                return this.passwordReminderDateFieldSpecified;
            }
            set {
                this.passwordReminderDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string OrganizationId {
            get {
                return this.organizationIdField;
            }
            set {
                this.organizationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public System.DateTime LastLogin {
            get {
                return this.lastLoginField;
            }
            set {
                this.lastLoginField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastLoginSpecified {
            get {
                return this.lastLoginFieldSpecified;
            }
            set {
                this.lastLoginFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        internal SalesChannelConfiguration.User Convert()
        {
            var result = new TorvoZo.Oss.SalesChannelConfiguration.User(new Guid(this.Id), this.UserName, this.Active);
            if(!string.IsNullOrEmpty(this.UserInfo))
            {
                result.Info = this.UserInfo;
            }
            if(!string.IsNullOrEmpty(this.Phone))
            {
                result.Phone = this.Phone;
            }
            if(!string.IsNullOrEmpty(this.MobilePhone))
            {
                result.MobilePhone = this.MobilePhone;
            }
            if(!string.IsNullOrEmpty(this.Email))
            {
                result.Email = this.Email;
            }
            if(!string.IsNullOrEmpty(this.UserLocale))
            {
                try
                {
                    result.UserLocale = (TorvoZo.Oss.Common.CountryCode?)Enum.Parse(typeof (TorvoZo.Oss.Common.CountryCode), this.UserLocale);
                }
                catch
                {
                }
            }
            if (!string.IsNullOrEmpty(this.OrganizationId))
            {
                result.OrganizationId = new Guid(this.OrganizationId);
            }
            if (this.TechnicalUserSpecified)
            {
                result.TechnicalUser = this.TechnicalUser;
            }
            if (this.PasswordExpiryDateSpecified)
            {
                result.PasswordExpiryDate = new TorvoZo.Oss.Common.Date(this.PasswordExpiryDate);
            }
            if (this.PasswordReminderDateSpecified)
            {
                result.PasswordReminderDate = new TorvoZo.Oss.Common.Date(this.PasswordReminderDate);
            }
            if (this.LastLoginSpecified)
            {
                result.LastLogin = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.LastLogin);
            }
            if (this.UserRoles != null)
            {
                foreach (var role in this.UserRoles)
                {
                    try
                    {
                        var userRoleEnum = (TorvoZo.Oss.SalesChannelConfiguration.UserRoleEnum) Enum.Parse(typeof (TorvoZo.Oss.SalesChannelConfiguration.UserRoleEnum), role, true);
                        result.UserRoles.Add(userRoleEnum);
                    }
                    catch (Exception e)
                    {
                        global::TorvoZo.Common.Trace.Trace.Write($"ProxyUser.Convert(): Converting user role '{role}' failed - ErrorMessage='{e.Message}'", TraceLevel.Error, "SSM", "OSS");
                    }
                }
            }
            return result;
        }

    }
}
