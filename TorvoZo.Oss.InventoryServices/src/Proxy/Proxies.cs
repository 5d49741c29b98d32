namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetProductCategoryResponse1 : object {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryResponse GetProductCategoryResponse;
        
        public GetProductCategoryResponse1() {
        }
        
        public GetProductCategoryResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryResponse GetProductCategoryResponse) {
            this.GetProductCategoryResponse = GetProductCategoryResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetValidityCategoriesRequest1 : object {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.InventoryServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesRequest GetValidityCategoriesRequest;
        
        public GetValidityCategoriesRequest1() {
        }
        
        public GetValidityCategoriesRequest1(TorvoZo.Oss.InventoryServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesRequest GetValidityCategoriesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetValidityCategoriesRequest = GetValidityCategoriesRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetValidityCategoriesResponse1 : object {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesResponse GetValidityCategoriesResponse;
        
        public GetValidityCategoriesResponse1() {
        }
        
        public GetValidityCategoriesResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoriesResponse GetValidityCategoriesResponse) {
            this.GetValidityCategoriesResponse = GetValidityCategoriesResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetValidityCategoryRequest1 : object {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public TorvoZo.Oss.InventoryServices.Proxy.AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryRequest GetValidityCategoryRequest;
        
        public GetValidityCategoryRequest1() {
        }
        
        public GetValidityCategoryRequest1(TorvoZo.Oss.InventoryServices.Proxy.AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryRequest GetValidityCategoryRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetValidityCategoryRequest = GetValidityCategoryRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetValidityCategoryResponse1 : object {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryResponse GetValidityCategoryResponse;
        
        public GetValidityCategoryResponse1() {
        }
        
        public GetValidityCategoryResponse1(TorvoZo.Oss.InventoryServices.Proxy.GetValidityCategoryResponse GetValidityCategoryResponse) {
            this.GetValidityCategoryResponse = GetValidityCategoryResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public partial class CalculatePriceRequest : object {
        
        private string productIdField;
        
        private TorvoZo.Oss.InventoryServices.Proxy.CurrencyCodeEnum currencyCodeField;
        
        private string contactIdField;
        
        private ulong quantityField;
        
        private bool quantityFieldSpecified;
        
        private object itemField;
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        private bool depotTicketField;
        
        private System.DateTime orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private System.DateTime validityStartField;
        
        private bool validityStartFieldSpecified;
        
        private string additionalProductItemOfIdField;
        
        private string packageItemOfIdField;
        
        private string promotionCodeField;
        
        private TorvoZo.Oss.InventoryServices.Proxy.Identification identificationField;
        
        private TorvoZo.Oss.InventoryServices.Proxy.IdentificationType identificationTypeField;
        
        private ulong orderTicketCountField;
        
        private bool orderTicketCountFieldSpecified;
        
        private ulong orderMerchandizeCountField;
        
        private bool orderMerchandizeCountFieldSpecified;
        
        private ulong orderPackageCountField;
        
        private bool orderPackageCountFieldSpecified;
        
        private ulong packageTicketCountField;
        
        private bool packageTicketCountFieldSpecified;
        
        private ulong packageMerchandizeCountField;
        
        private bool packageMerchandizeCountFieldSpecified;
        
        private TorvoZo.Oss.InventoryServices.Proxy.CountryCodeEnum countryCodeField;
        
        private bool countryCodeFieldSpecified;
        
        private TorvoZo.Oss.InventoryServices.Proxy.LanguageCodeEnum languageCodeField;
        
        private bool languageCodeFieldSpecified;
        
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
        public TorvoZo.Oss.InventoryServices.Proxy.CurrencyCodeEnum CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ulong Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ValidityEnd", typeof(System.DateTime), Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("Value", typeof(TorvoZo.Oss.InventoryServices.Proxy.Value), Order=4)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool DepotTicket {
            get {
                return this.depotTicketField;
            }
            set {
                this.depotTicketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime ValidityStart {
            get {
                return this.validityStartField;
            }
            set {
                this.validityStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidityStartSpecified {
            get {
                return this.validityStartFieldSpecified;
            }
            set {
                this.validityStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string AdditionalProductItemOfId {
            get {
                return this.additionalProductItemOfIdField;
            }
            set {
                this.additionalProductItemOfIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string PackageItemOfId {
            get {
                return this.packageItemOfIdField;
            }
            set {
                this.packageItemOfIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string PromotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public TorvoZo.Oss.InventoryServices.Proxy.Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public TorvoZo.Oss.InventoryServices.Proxy.IdentificationType IdentificationType {
            get {
                return this.identificationTypeField;
            }
            set {
                this.identificationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public ulong OrderTicketCount {
            get {
                return this.orderTicketCountField;
            }
            set {
                this.orderTicketCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderTicketCountSpecified {
            get {
                return this.orderTicketCountFieldSpecified;
            }
            set {
                this.orderTicketCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public ulong OrderMerchandizeCount {
            get {
                return this.orderMerchandizeCountField;
            }
            set {
                this.orderMerchandizeCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderMerchandizeCountSpecified {
            get {
                return this.orderMerchandizeCountFieldSpecified;
            }
            set {
                this.orderMerchandizeCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public ulong OrderPackageCount {
            get {
                return this.orderPackageCountField;
            }
            set {
                this.orderPackageCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderPackageCountSpecified {
            get {
                return this.orderPackageCountFieldSpecified;
            }
            set {
                this.orderPackageCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public ulong PackageTicketCount {
            get {
                return this.packageTicketCountField;
            }
            set {
                this.packageTicketCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageTicketCountSpecified {
            get {
                return this.packageTicketCountFieldSpecified;
            }
            set {
                this.packageTicketCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public ulong PackageMerchandizeCount {
            get {
                return this.packageMerchandizeCountField;
            }
            set {
                this.packageMerchandizeCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageMerchandizeCountSpecified {
            get {
                return this.packageMerchandizeCountFieldSpecified;
            }
            set {
                this.packageMerchandizeCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public TorvoZo.Oss.InventoryServices.Proxy.CountryCodeEnum CountryCode {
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public TorvoZo.Oss.InventoryServices.Proxy.LanguageCodeEnum LanguageCode {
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
        
        public CalculatePriceRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public partial class GetValidityCategoriesResponse : object {
        
        private TorvoZo.Oss.InventoryServices.Proxy.ValidityCategory[] validityCategoriesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public TorvoZo.Oss.InventoryServices.Proxy.ValidityCategory[] ValidityCategories {
            get {
                return this.validityCategoriesField;
            }
            set {
                this.validityCategoriesField = value;
            }
        }
        
        public GetValidityCategoriesResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public partial class GetValidityCategoriesRequest : object {
        
        private string catalogIdField;
        
        private bool includeSpecialUseCaseCategoriesField;
        
        private bool includeSpecialUseCaseCategoriesFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool IncludeSpecialUseCaseCategories {
            get {
                return this.includeSpecialUseCaseCategoriesField;
            }
            set {
                this.includeSpecialUseCaseCategoriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeSpecialUseCaseCategoriesSpecified {
            get {
                return this.includeSpecialUseCaseCategoriesFieldSpecified;
            }
            set {
                this.includeSpecialUseCaseCategoriesFieldSpecified = value;
            }
        }
        
        public GetValidityCategoriesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public partial class GetValidityCategoryResponse : object {
        
        private TorvoZo.Oss.InventoryServices.Proxy.ValidityCategory validityCategoryField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.ValidityCategory ValidityCategory {
            get {
                return this.validityCategoryField;
            }
            set {
                this.validityCategoryField = value;
            }
        }
        
        public GetValidityCategoryResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public partial class GetValidityCategoryRequest : object {
        
        private string validityCategoryIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ValidityCategoryId {
            get {
                return this.validityCategoryIdField;
            }
            set {
                this.validityCategoryIdField = value;
            }
        }
        
        public GetValidityCategoryRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HashedCreditCard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicensePlateIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ETicketAbleIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public abstract partial class Identification : object {
        
        public abstract TorvoZo.Oss.Common.Identifications.Identification Convert();
        
        public static Identification Convert(TorvoZo.Oss.Common.Identifications.Identification sdIdentification) {
            if ((sdIdentification == null)) {
                throw new System.ArgumentNullException("sdIdentification");
            }
            if ((sdIdentification is TorvoZo.Oss.Common.Identifications.GenericIdentification)) {
                return new GenericIdentification(((TorvoZo.Oss.Common.Identifications.GenericIdentification)(sdIdentification)));
            }
            if ((sdIdentification is TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification)) {
                return new BarcodeIdentification(((TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification)(sdIdentification)));
            }
            if ((sdIdentification is TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification)) {
                return new GenericIdentification(((TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification)(sdIdentification)));
            }
            if ((sdIdentification is TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor)) {
                return new DataCarrierDescriptor(((TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor)(sdIdentification)));
            }
            if ((sdIdentification is TorvoZo.Oss.Common.Identifications.RfidTicketIdentification)) {
                return new GenericIdentification(((TorvoZo.Oss.Common.Identifications.RfidTicketIdentification)(sdIdentification)));
            }
            if ((sdIdentification is TorvoZo.Oss.Common.Identifications.LicensePlateIdentification)) {
                return new LicensePlateIdentification(((TorvoZo.Oss.Common.Identifications.LicensePlateIdentification)(sdIdentification)));
            }
            if ((sdIdentification is TorvoZo.Oss.Common.Identifications.CreditCardIdentification)) {
                return new HashedCreditCard(((TorvoZo.Oss.Common.Identifications.CreditCardIdentification)(sdIdentification)));
            }
            throw new System.NotSupportedException(sdIdentification.ToString());
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class HashedCreditCard : Identification {
        
        private string hashedNoField;
        
        private string maskedNoField;
        
        private string cardTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HashedNo {
            get {
                return this.hashedNoField;
            }
            set {
                this.hashedNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MaskedNo {
            get {
                return this.maskedNoField;
            }
            set {
                this.maskedNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        public HashedCreditCard() {
        }
        
        public HashedCreditCard(TorvoZo.Oss.Common.Identifications.CreditCardIdentification sdHashedCreditCardIdentification) {
            this.HashedNo = sdHashedCreditCardIdentification.HashedNumber;
            if ((string.IsNullOrEmpty(sdHashedCreditCardIdentification.CardType) == false)) {
                this.CardType = sdHashedCreditCardIdentification.CardType;
            }
            if ((string.IsNullOrEmpty(sdHashedCreditCardIdentification.MaskedNumber) == false)) {
                this.MaskedNo = sdHashedCreditCardIdentification.MaskedNumber;
            }
        }
        
        public override TorvoZo.Oss.Common.Identifications.Identification Convert() {
            return TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateCreditCardIdentification(this.HashedNo, this.MaskedNo, this.CardType);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class LicensePlateIdentification : Identification {
        
        private string licenseNoField;
        
        private TorvoZo.Oss.InventoryServices.Proxy.CountryCodeEnum countryField;
        
        private string provinceField;
        
        private string licenseTypeField;
        
        private string vehicleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LicenseNo {
            get {
                return this.licenseNoField;
            }
            set {
                this.licenseNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TorvoZo.Oss.InventoryServices.Proxy.CountryCodeEnum Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string LicenseType {
            get {
                return this.licenseTypeField;
            }
            set {
                this.licenseTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Vehicle {
            get {
                return this.vehicleField;
            }
            set {
                this.vehicleField = value;
            }
        }
        
        public LicensePlateIdentification() {
        }
        
        public LicensePlateIdentification(TorvoZo.Oss.Common.Identifications.LicensePlateIdentification lpIdentification) {
            this.LicenseNo = lpIdentification.LicenseNumber;
            this.Country = ((TorvoZo.Oss.InventoryServices.Proxy.CountryCodeEnum)(System.Enum.Parse(typeof(TorvoZo.Oss.InventoryServices.Proxy.CountryCodeEnum), lpIdentification.Country.ToString())));
            this.Province = lpIdentification.Province;
            this.LicenseType = lpIdentification.LicenseType;
            this.Vehicle = lpIdentification.Vehicle;
        }
        
        public override TorvoZo.Oss.Common.Identifications.Identification Convert() {
            return TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateLicensePlateIdentification(this.LicenseNo, this.LicenseType, ((TorvoZo.Oss.Common.CountryCode)(System.Enum.Parse(typeof(TorvoZo.Oss.Common.CountryCode), this.Country.ToString()))), this.Province, this.Vehicle);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public abstract partial class ETicketAbleIdentification : Identification {
        
        private TorvoZo.Oss.InventoryServices.Proxy.ETicketData eTicketDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.ETicketData ETicketData {
            get {
                return this.eTicketDataField;
            }
            set {
                this.eTicketDataField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public partial class ETicketData : object {
        
        private string recipientEmailField;
        
        private TorvoZo.Oss.InventoryServices.Proxy.DeliveryType deliveryTypeField;
        
        private TorvoZo.Oss.InventoryServices.Proxy.ETicketSystemResult eTicketSystemResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecipientEmail {
            get {
                return this.recipientEmailField;
            }
            set {
                this.recipientEmailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TorvoZo.Oss.InventoryServices.Proxy.DeliveryType DeliveryType {
            get {
                return this.deliveryTypeField;
            }
            set {
                this.deliveryTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TorvoZo.Oss.InventoryServices.Proxy.ETicketSystemResult ETicketSystemResult {
            get {
                return this.eTicketSystemResultField;
            }
            set {
                this.eTicketSystemResultField = value;
            }
        }
        
        public ETicketData() {
        }
        
        internal ETicketData(TorvoZo.Oss.Common.Identifications.ETicketData data) {
            this.DeliveryType = ((TorvoZo.Oss.InventoryServices.Proxy.DeliveryType)(System.Enum.Parse(typeof(TorvoZo.Oss.InventoryServices.Proxy.DeliveryType), data.DeliveryType.ToString(), true)));
            if ((data.ETicketSystemResult != null)) {
                this.ETicketSystemResult = new TorvoZo.Oss.InventoryServices.Proxy.ETicketSystemResult(data.ETicketSystemResult);
            }
            if ((string.IsNullOrEmpty(data.RecipientEmail) == false)) {
                this.RecipientEmail = data.RecipientEmail;
            }
        }
        
        internal TorvoZo.Oss.Common.Identifications.ETicketData Convert() {
            TorvoZo.Oss.Common.Identifications.ETicketData data = new TorvoZo.Oss.Common.Identifications.ETicketData(((TorvoZo.Oss.Common.Identifications.ETicketDeliveryType)(System.Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.ETicketDeliveryType), this.DeliveryType.ToString(), true))));
            if ((string.IsNullOrEmpty(this.RecipientEmail) == false)) {
                data.RecipientEmail = this.RecipientEmail;
            }
            if ((this.ETicketSystemResult != null)) {
                data.ETicketSystemResult = this.ETicketSystemResult.Convert();
            }
            return data;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public partial class ETicketSystemResult : object {
        
        private TorvoZo.Oss.InventoryServices.Proxy.ETicketStatus statusField;
        
        private string webLinkField;
        
        private bool canceledField;
        
        private bool canceledFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.ETicketStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WebLink {
            get {
                return this.webLinkField;
            }
            set {
                this.webLinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Canceled {
            get {
                return this.canceledField;
            }
            set {
                this.canceledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanceledSpecified {
            get {
                return this.canceledFieldSpecified;
            }
            set {
                this.canceledFieldSpecified = value;
            }
        }
        
        public ETicketSystemResult() {
        }
        
        internal ETicketSystemResult(TorvoZo.Oss.Common.Identifications.ETicketSystemResult result) {
            this.Status = ((TorvoZo.Oss.InventoryServices.Proxy.ETicketStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.InventoryServices.Proxy.ETicketStatus), result.Status.ToString(), true)));
            if ((string.IsNullOrEmpty(result.WebLink) == false)) {
                this.WebLink = result.WebLink;
            }
            if ((result.Canceled.HasValue == true)) {
                this.Canceled = result.Canceled.Value;
                this.CanceledSpecified = true;
            }
        }
        
        internal TorvoZo.Oss.Common.Identifications.ETicketSystemResult Convert() {
            TorvoZo.Oss.Common.Identifications.ETicketSystemResult result = new TorvoZo.Oss.Common.Identifications.ETicketSystemResult(((TorvoZo.Oss.Common.Identifications.ETicketStatus)(System.Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.ETicketStatus), this.Status.ToString(), true))));
            if ((string.IsNullOrEmpty(this.WebLink) == false)) {
                result.WebLink = this.WebLink;
            }
            if (this.CanceledSpecified) {
                result.Canceled = this.Canceled;
            }
            return result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class BarcodeIdentification : ETicketAbleIdentification {
        
        private string identificatorField;
        
        private TorvoZo.Oss.InventoryServices.Proxy.BarcodeSymbologyEnum symbologyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identificator {
            get {
                return this.identificatorField;
            }
            set {
                this.identificatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TorvoZo.Oss.InventoryServices.Proxy.BarcodeSymbologyEnum Symbology {
            get {
                return this.symbologyField;
            }
            set {
                this.symbologyField = value;
            }
        }
        
        public BarcodeIdentification() {
        }
        
        public BarcodeIdentification(TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification sdBarcodeIdentification) {
            this.Identificator = sdBarcodeIdentification.TicketId;
            this.Symbology = TorvoZo.Oss.InventoryServices.Proxy.BarcodeSymbologyHelper.Convert(sdBarcodeIdentification.Symbology);
            if ((((TorvoZo.Oss.Common.Identifications.Identification)(sdBarcodeIdentification)).ETicketData != null)) {
                this.ETicketData = new TorvoZo.Oss.InventoryServices.Proxy.ETicketData(((TorvoZo.Oss.Common.Identifications.Identification)(sdBarcodeIdentification)).ETicketData);
            }
        }
        
        public override TorvoZo.Oss.Common.Identifications.Identification Convert() {
            TorvoZo.Oss.Common.Identifications.Identification result = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateBarcodeTicketIdentification(this.Identificator, TorvoZo.Oss.InventoryServices.Proxy.BarcodeSymbologyHelper.Convert(this.Symbology));
            if ((this.ETicketData != null)) {
                result.ETicketData = this.ETicketData.Convert();
            }
            return result;
        }
    }
}
