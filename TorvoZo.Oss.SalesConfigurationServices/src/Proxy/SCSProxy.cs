using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.SalesConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public class OrganizationDetail {
        
        private string idField;
        
        private string organizationShortNameField;
        
        private string organizationNameField;
        
        private string organizationIdField;
        
        private string emailField;
        
        private string faxField;
        
        private string websiteField;
        
        private Address addressField;
        
        private string phoneField;
        
        private Image logoField;
        
        private ShiftTypeEnum shiftTypeField;

        private bool shiftTypeFieldSpecified;
        
        private string ibanField;
        
        private string taxIdentificationNumberField;
        
        private string legalIdentificationNumberField;
        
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
        public string OrganizationShortName {
            get {
                return this.organizationShortNameField;
            }
            set {
                this.organizationShortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OrganizationName {
            get {
                return this.organizationNameField;
            }
            set {
                this.organizationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string OrganizationId {
            get {
                return this.organizationIdField;
            }
            set {
                this.organizationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Website {
            get {
                return this.websiteField;
            }
            set {
                this.websiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Address Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Image Logo {
            get {
                return this.logoField;
            }
            set {
                this.logoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public ShiftTypeEnum ShiftType {
            get {
                return this.shiftTypeField;
            }
            set {
                this.shiftTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShiftTypeSpecified {
            get {
                return this.shiftTypeFieldSpecified;
            }
            set {
                this.shiftTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Iban {
            get {
                return this.ibanField;
            }
            set {
                this.ibanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string TaxIdentificationNumber {
            get {
                return this.taxIdentificationNumberField;
            }
            set {
                this.taxIdentificationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string LegalIdentificationNumber {
            get {
                return this.legalIdentificationNumberField;
            }
            set {
                this.legalIdentificationNumberField = value;
            }
        }

        internal Oss.SalesChannelConfiguration.OrganizationDetail Convert() {
            var organizationDetail = new Oss.SalesChannelConfiguration.OrganizationDetail(OrganizationName, OrganizationShortName, new Guid(OrganizationId));

            if (!string.IsNullOrEmpty(Email)) {
                organizationDetail.Email = Email;
            }
            if (!string.IsNullOrEmpty(Fax)) {
                organizationDetail.Fax = Fax;
            }
            if (!string.IsNullOrEmpty(Phone)) {
                organizationDetail.Phone = Phone;
            }
            if (!string.IsNullOrEmpty(Website)) {
                organizationDetail.Website = Website;
            }
            if (!string.IsNullOrEmpty(Iban)) {
                organizationDetail.Iban = Iban;
            }
            if (!string.IsNullOrEmpty(LegalIdentificationNumber)) {
                organizationDetail.LegalIdentificationNumber = LegalIdentificationNumber;
            }
            if (!string.IsNullOrEmpty(TaxIdentificationNumber)) {
                organizationDetail.TaxIdentificationNumber = TaxIdentificationNumber;
            }
            if (ShiftTypeSpecified) {
                organizationDetail.ShiftType = (Oss.SalesChannelConfiguration.ShiftType)Enum.Parse(typeof(Oss.SalesChannelConfiguration.ShiftType), ShiftType.ToString(), true);
            }
            if (Address != null) {
                organizationDetail.Address = Address.Convert();
            }
            if (Logo != null) {
                organizationDetail.Logo = Logo.Convert();
            }
            if (!string.IsNullOrEmpty(Id)) {
                organizationDetail.Id = new Guid(Id);
            }
            return organizationDetail;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/commondata")]
    public class Address {
        
        private string address1stLineField;
        
        private string address2ndLineField;
        
        private string address3rdLineField;
        
        private string address4thLineField;
        
        private string cityField;
        
        private string zipCodeField;
        
        private string countryCodeField;

        private string regionNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Address1stLine {
            get {
                return this.address1stLineField;
            }
            set {
                this.address1stLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Address2ndLine {
            get {
                return this.address2ndLineField;
            }
            set {
                this.address2ndLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Address3rdLine {
            get {
                return this.address3rdLineField;
            }
            set {
                this.address3rdLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Address4thLine {
            get {
                return this.address4thLineField;
            }
            set {
                this.address4thLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string RegionName {
            get {
                return this.regionNameField;
            }
            set {
                this.regionNameField = value;
            }
        }

        internal Oss.Common.Address Convert() {
            var address = new Oss.Common.Address();

            if (!string.IsNullOrEmpty(City)) {
                address.City = City;
            }
            if (!string.IsNullOrEmpty(ZipCode)) {
                address.ZipCode = ZipCode;
            }
            if (!string.IsNullOrEmpty(Address1stLine)) {
                address.Address1stLine = Address1stLine;
            }
            if (!string.IsNullOrEmpty(Address2ndLine)) {
                address.Address2ndLine = Address2ndLine;
            }
            if (!string.IsNullOrEmpty(Address3rdLine)) {
                address.Address3rdLine = Address3rdLine;
            }
            if (!string.IsNullOrEmpty(Address4thLine)) {
                address.Address4thLine = Address4thLine;
            }
            if (!string.IsNullOrEmpty(RegionName)) {
                address.RegionName = RegionName;
            }
            if (!string.IsNullOrEmpty(CountryCode)) {
                address.CountryCode = (Oss.Common.CountryCode)Enum.Parse(typeof(Oss.Common.CountryCode), CountryCode);
            }

            return address;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/commondata")]
    public class Image {
        
        private ImageTypeEnum imageTypeField;
        
        private long heightField;
        
        private long widthField;
        
        private long lengthField;
        
        private byte[] dataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ImageTypeEnum ImageType {
            get {
                return this.imageTypeField;
            }
            set {
                this.imageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=4)]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }

        internal Common.Photo Convert() {
            return new Common.Photo((Oss.Common.PhotoType)Enum.Parse(typeof(Oss.Common.PhotoType), ImageType.ToString()), (int)Height, (int)Width, Length, Data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubCatalog))]
    public class Catalog {
        
        private string idField;
        
        private string externalIdField;
        
        private string shortNameField;
        
        private string nameField;
        
        private string contractorIdField;
        
        private string contractorShortNameField;
        
        private string accessConfigBundleSystemIdField;

        private string accessConfigBundleIdField;
        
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
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ContractorShortName {
            get {
                return this.contractorShortNameField;
            }
            set {
                this.contractorShortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string AccessConfigBundleSystemId {
            get {
                return this.accessConfigBundleSystemIdField;
            }
            set {
                this.accessConfigBundleSystemIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string AccessConfigBundleId {
            get {
                return this.accessConfigBundleIdField;
            }
            set {
                this.accessConfigBundleIdField = value;
            }
        }

        public virtual Oss.SalesChannelConfiguration.SalesChannelCatalog Convert() {
            var salesChannelCatalog = new Oss.SalesChannelConfiguration.SalesChannelCatalog(new Guid(Id), Name, ShortName, new Guid(ContractorId), ContractorShortName);

            if (!string.IsNullOrEmpty(AccessConfigBundleId)) {
                salesChannelCatalog.AccessConfigBundleId = AccessConfigBundleId;
            }
            if (!string.IsNullOrEmpty(AccessConfigBundleSystemId)) {
                salesChannelCatalog.AccessConfigBundleSystemId = AccessConfigBundleSystemId;
            }
            if (!string.IsNullOrEmpty(ExternalId)) {
                salesChannelCatalog.ExternalId = ExternalId;
            }
            return salesChannelCatalog;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public class SubCatalog : Catalog {

        private string masterCatalogIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string MasterCatalogId {
            get {
                return this.masterCatalogIdField;
            }
            set {
                this.masterCatalogIdField = value;
            }
        }

        public override Oss.SalesChannelConfiguration.SalesChannelCatalog Convert() {
            Oss.SalesChannelConfiguration.SalesChannelCatalog salesChannelCatalog = new Oss.SalesChannelConfiguration.SalesChannelSubCatalog(new Guid(Id), Name, ShortName, new Guid(ContractorId), ContractorShortName, new Guid(MasterCatalogId));

            if (!string.IsNullOrEmpty(AccessConfigBundleId)) {
                salesChannelCatalog.AccessConfigBundleId = AccessConfigBundleId;
            }
            if (!string.IsNullOrEmpty(AccessConfigBundleSystemId)) {
                salesChannelCatalog.AccessConfigBundleSystemId = AccessConfigBundleSystemId;
            }
            if (!string.IsNullOrEmpty(ExternalId)) {
                salesChannelCatalog.ExternalId = ExternalId;
            }
            return salesChannelCatalog;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPointOfSaleConfigurationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/soapheader")]
        public Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public Proxy.GetPointOfSaleConfigurationRequest GetPointOfSaleConfigurationRequest;
        
        public GetPointOfSaleConfigurationRequest1() {
        }
        
        public GetPointOfSaleConfigurationRequest1(Proxy.AuthenticationHeader AuthenticationHeader, Proxy.GetPointOfSaleConfigurationRequest GetPointOfSaleConfigurationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleConfigurationRequest = GetPointOfSaleConfigurationRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPointOfSaleConfigurationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs", Order=0)]
        public Proxy.GetPointOfSaleConfigurationResponse GetPointOfSaleConfigurationResponse;
        
        public GetPointOfSaleConfigurationResponse1() {
        }
        
        public GetPointOfSaleConfigurationResponse1(Proxy.GetPointOfSaleConfigurationResponse GetPointOfSaleConfigurationResponse) {
            this.GetPointOfSaleConfigurationResponse = GetPointOfSaleConfigurationResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public class GetPointOfSaleConfigurationExtendedRequest {
        
        private string salesChannelShortNameField;
        
        private string pointOfSaleNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SalesChannelShortName {
            get {
                return this.salesChannelShortNameField;
            }
            set {
                this.salesChannelShortNameField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgmsgs")]
    public class GetPointOfSaleConfigurationExtendedResponse {
        
        private PointOfSaleSalesConfigurationExtended pointOfSaleSalesConfigurationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfSaleSalesConfigurationExtended PointOfSaleSalesConfiguration {
            get {
                return this.pointOfSaleSalesConfigurationField;
            }
            set {
                this.pointOfSaleSalesConfigurationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/salescfg/v1/salescfgdata")]
    public class PointOfSaleSalesConfigurationExtended {
        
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
        
        private OrganizationDetailExtended organizationDetailField;
        
        private Catalog[] assignedCatalogsField;
        
        private string forceUpgradeField;

        private string pointOfSaleDisplayNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PointOfSaleId {
            get {
                return this.pointOfSaleIdField;
            }
            set {
                this.pointOfSaleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PointOfSaleName {
            get {
                return this.pointOfSaleNameField;
            }
            set {
                this.pointOfSaleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PointOfSaleCountryCode {
            get {
                return this.pointOfSaleCountryCodeField;
            }
            set {
                this.pointOfSaleCountryCodeField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PointOfSaleTimeZone {
            get {
                return this.pointOfSaleTimeZoneField;
            }
            set {
                this.pointOfSaleTimeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PointOfSaleDeviceId {
            get {
                return this.pointOfSaleDeviceIdField;
            }
            set {
                this.pointOfSaleDeviceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SalesChannelExternalId {
            get {
                return this.salesChannelExternalIdField;
            }
            set {
                this.salesChannelExternalIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public string SalesChannelShortName {
            get {
                return this.salesChannelShortNameField;
            }
            set {
                this.salesChannelShortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string SalesChannelName {
            get {
                return this.salesChannelNameField;
            }
            set {
                this.salesChannelNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string SalesChannelCountryCode {
            get {
                return this.salesChannelCountryCodeField;
            }
            set {
                this.salesChannelCountryCodeField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string SalesChannelTimeZone {
            get {
                return this.salesChannelTimeZoneField;
            }
            set {
                this.salesChannelTimeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ContractorPosMap", Order=13)]
        public PosMapItem[] ContractorPosMap {
            get {
                return this.contractorPosMapField;
            }
            set {
                this.contractorPosMapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool UserPolicy {
            get {
                return this.userPolicyField;
            }
            set {
                this.userPolicyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public User User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public OrganizationDetailExtended OrganizationDetail {
            get {
                return this.organizationDetailField;
            }
            set {
                this.organizationDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AssignedCatalogs", Order=17)]
        public Catalog[] AssignedCatalogs {
            get {
                return this.assignedCatalogsField;
            }
            set {
                this.assignedCatalogsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string ForceUpgrade {
            get {
                return this.forceUpgradeField;
            }
            set {
                this.forceUpgradeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 19)]
        public string PointOfSaleDisplayName {
            get {
                return this.pointOfSaleDisplayNameField;
            }
            set {
                this.pointOfSaleDisplayNameField = value;
            }
        }

        internal Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration Convert() {
            var pointOfSaleSalesConfiguration = new Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration(new Guid(PointOfSaleId), PointOfSaleName, new Guid(SalesChannelId), SalesChannelName, SalesChannelShortName, UserPolicy, OrganizationDetail.Convert());

            if (!string.IsNullOrEmpty(PointOfSaleDisplayName)) {
                pointOfSaleSalesConfiguration.PointOfSaleDisplayName = PointOfSaleDisplayName;
            }
            if (!string.IsNullOrEmpty(PointOfSaleCountryCode)) {
                pointOfSaleSalesConfiguration.PointOfSaleCountryCode = (Oss.Common.CountryCode)Enum.Parse(typeof(Oss.Common.CountryCode), PointOfSaleCountryCode, true);
            }
            if (!string.IsNullOrEmpty(PointOfSaleTimeZone)) {
                pointOfSaleSalesConfiguration.PointOfSaleTimezone = PointOfSaleTimeZone;
            }
            if (!string.IsNullOrEmpty(PointOfSaleDeviceId)) {
                pointOfSaleSalesConfiguration.PointOfSaleDeviceId = PointOfSaleDeviceId;
            }
            if (!string.IsNullOrEmpty(SalesChannelCountryCode)) {
                pointOfSaleSalesConfiguration.SalesChannelCountryCode = (Oss.Common.CountryCode)Enum.Parse(typeof(Oss.Common.CountryCode), SalesChannelCountryCode, true);
            }
            if (!string.IsNullOrEmpty(SalesChannelTimeZone)) {
                pointOfSaleSalesConfiguration.SalesChannelTimezone = SalesChannelTimeZone;
            }
            if (!string.IsNullOrEmpty(SalesChannelExternalId)) {
                pointOfSaleSalesConfiguration.SalesChannelExternalId = SalesChannelExternalId;
            }
            if (!string.IsNullOrEmpty(ForceUpgrade)) {
                pointOfSaleSalesConfiguration.ForceUpgrade = ForceUpgrade;
            }
            if (User != null) {
                pointOfSaleSalesConfiguration.User = User.Convert();
            }
            if (PointOfSaleProperties != null) {
                foreach (var property in PointOfSaleProperties) {
                    ((ICollection<KeyValuePair<string, string>>)pointOfSaleSalesConfiguration.PointOfSaleProperties).Add(property.Convert());
                }
            }
            if (SalesChannelProperties != null) {
                foreach (var property in SalesChannelProperties) {
                    ((ICollection<KeyValuePair<string, string>>)pointOfSaleSalesConfiguration.SalesChannelProperties).Add(property.Convert());
                }
            }
            if (ContractorPosMap != null) {
                foreach (var mapItem in ContractorPosMap) {
                    pointOfSaleSalesConfiguration.ContractorPosMap.Add(mapItem.Convert());
                }
            }
            if (AssignedCatalogs != null) {
                foreach (var catalog in AssignedCatalogs) {
                    pointOfSaleSalesConfiguration.AssignedCatalogs.Add(catalog.Convert());
                }
            }
            return pointOfSaleSalesConfiguration;
        }
    }
}
