namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApmVendingProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PrimeCardServiceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeviceOperationProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdvertisingProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FiscalComplianceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ThirdPartyServicesProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomizedTextsProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomizedPicturesProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WindowsUpdateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CashPaymentProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApmTimeoutProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CashContainerProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApmConfigProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApmIntercomProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SalesAgentProfile))]
    public abstract class SalesProfile : Profile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingProfile : SalesProfile {
        
        private string salesChannelIdField;
        
        private bool supportOfflineModeField;
        
        private bool showCatalogNamesField;
        
        private bool showMultipleCatalogsField;
        
        private bool showAllCatalogsInOneListField;
        
        private bool showPriceCategoriesField;
        
        private bool allowPredatingField;
        
        private System.DateTime automaticPredatingStartTimeField;
        
        private bool automaticPredatingStartTimeFieldSpecified;
        
        private bool enableTicketVendingField;
        
        private bool enableReloadField;
        
        private ApmVendingReloadCardsEnum reloadCardsField;
        
        private bool reloadCardsFieldSpecified;
        
        private bool opticalReWriteField;
        
        private bool opticalReWriteFieldSpecified;
        
        private bool enablePickupField;
        
        private bool enableKeycardRefundField;
        
        private bool enableParkingField;
        
        private bool showTermsAndConditionsField;
        
        private bool mandatoryAgreementTermsAndConditionsField;
        
        private bool showPriceInfoField;
        
        private ApmVendingCatalogAlias[] catalogsField;
        
        private ApmVendingOneTouchSettings oneTouchSettingsField;
        
        private ApmVendingMultiStepSettings multiStepSettingsField;
        
        private System.DateTime sellingForTodayEndTimeField;
        
        private bool sellingForTodayEndTimeFieldSpecified;
        
        private bool shortReceiptField;
        
        private ApmVendingKeycardRefundSettings keycardRefundSettingsField;
        
        private ApmVendingParkingSettings parkingSettingsField;
        
        private ApmVendingLockerSettings lockerSettingsField;
        
        private bool startWithCatalogSelectionField;
        
        private bool useFullScreenField;
        
        private bool noEmptySpacesInProductSelectionField;
        
        private bool showDialogForAddOnProductsField;
        
        private bool showOfflinePricePreviewsField;
        
        private bool preCheckReloadField;
        
        private bool showOneTouchSelectionField;
        
        private bool showMultiStepSelectionField;
        
        private int allowedTicketsLeftBoxField;
        
        private int allowedTicketsRightBoxField;
        
        private bool printReceiptInTwoLanguagesField;
        
        private LanguageCodeEnum printReceiptSecondLanguageField;
        
        private bool printReceiptSecondLanguageFieldSpecified;
        
        private ApmVendingReceiptEnum receiptTicketVendingField;
        
        private bool receiptTicketVendingFieldSpecified;
        
        private ApmVendingReceiptEnum receiptReloadField;
        
        private bool receiptReloadFieldSpecified;
        
        private ApmVendingReceiptEnum receiptPickupField;
        
        private bool receiptPickupFieldSpecified;
        
        private ApmVendingReceiptEnum receiptKeycardRefundField;
        
        private bool receiptKeycardRefundFieldSpecified;
        
        private ApmVendingReceiptEnum receiptParkingField;
        
        private bool receiptParkingFieldSpecified;
        
        private bool safe2SkiCheckInField;
        
        private bool allowChildTicketCheckField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SalesChannelId {
            get {
                return this.salesChannelIdField;
            }
            set {
                this.salesChannelIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool SupportOfflineMode {
            get {
                return this.supportOfflineModeField;
            }
            set {
                this.supportOfflineModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool ShowCatalogNames {
            get {
                return this.showCatalogNamesField;
            }
            set {
                this.showCatalogNamesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ShowMultipleCatalogs {
            get {
                return this.showMultipleCatalogsField;
            }
            set {
                this.showMultipleCatalogsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool ShowAllCatalogsInOneList {
            get {
                return this.showAllCatalogsInOneListField;
            }
            set {
                this.showAllCatalogsInOneListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool ShowPriceCategories {
            get {
                return this.showPriceCategoriesField;
            }
            set {
                this.showPriceCategoriesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool AllowPredating {
            get {
                return this.allowPredatingField;
            }
            set {
                this.allowPredatingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="time", Order=7)]
        public System.DateTime AutomaticPredatingStartTime {
            get {
                return this.automaticPredatingStartTimeField;
            }
            set {
                this.automaticPredatingStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutomaticPredatingStartTimeSpecified {
            get {
                return this.automaticPredatingStartTimeFieldSpecified;
            }
            set {
                this.automaticPredatingStartTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool EnableTicketVending {
            get {
                return this.enableTicketVendingField;
            }
            set {
                this.enableTicketVendingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool EnableReload {
            get {
                return this.enableReloadField;
            }
            set {
                this.enableReloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public ApmVendingReloadCardsEnum ReloadCards {
            get {
                return this.reloadCardsField;
            }
            set {
                this.reloadCardsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReloadCardsSpecified {
            get {
                return this.reloadCardsFieldSpecified;
            }
            set {
                this.reloadCardsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool OpticalReWrite {
            get {
                return this.opticalReWriteField;
            }
            set {
                this.opticalReWriteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OpticalReWriteSpecified {
            get {
                return this.opticalReWriteFieldSpecified;
            }
            set {
                this.opticalReWriteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool EnablePickup {
            get {
                return this.enablePickupField;
            }
            set {
                this.enablePickupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool EnableKeycardRefund {
            get {
                return this.enableKeycardRefundField;
            }
            set {
                this.enableKeycardRefundField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool EnableParking {
            get {
                return this.enableParkingField;
            }
            set {
                this.enableParkingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool ShowTermsAndConditions {
            get {
                return this.showTermsAndConditionsField;
            }
            set {
                this.showTermsAndConditionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool MandatoryAgreementTermsAndConditions {
            get {
                return this.mandatoryAgreementTermsAndConditionsField;
            }
            set {
                this.mandatoryAgreementTermsAndConditionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool ShowPriceInfo {
            get {
                return this.showPriceInfoField;
            }
            set {
                this.showPriceInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Catalogs", Order=18)]
        public ApmVendingCatalogAlias[] Catalogs {
            get {
                return this.catalogsField;
            }
            set {
                this.catalogsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public ApmVendingOneTouchSettings OneTouchSettings {
            get {
                return this.oneTouchSettingsField;
            }
            set {
                this.oneTouchSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public ApmVendingMultiStepSettings MultiStepSettings {
            get {
                return this.multiStepSettingsField;
            }
            set {
                this.multiStepSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="time", Order=21)]
        public System.DateTime SellingForTodayEndTime {
            get {
                return this.sellingForTodayEndTimeField;
            }
            set {
                this.sellingForTodayEndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SellingForTodayEndTimeSpecified {
            get {
                return this.sellingForTodayEndTimeFieldSpecified;
            }
            set {
                this.sellingForTodayEndTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public bool ShortReceipt {
            get {
                return this.shortReceiptField;
            }
            set {
                this.shortReceiptField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public ApmVendingKeycardRefundSettings KeycardRefundSettings {
            get {
                return this.keycardRefundSettingsField;
            }
            set {
                this.keycardRefundSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public ApmVendingParkingSettings ParkingSettings {
            get {
                return this.parkingSettingsField;
            }
            set {
                this.parkingSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public ApmVendingLockerSettings LockerSettings {
            get {
                return this.lockerSettingsField;
            }
            set {
                this.lockerSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public bool StartWithCatalogSelection {
            get {
                return this.startWithCatalogSelectionField;
            }
            set {
                this.startWithCatalogSelectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public bool UseFullScreen {
            get {
                return this.useFullScreenField;
            }
            set {
                this.useFullScreenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public bool NoEmptySpacesInProductSelection {
            get {
                return this.noEmptySpacesInProductSelectionField;
            }
            set {
                this.noEmptySpacesInProductSelectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public bool ShowDialogForAddOnProducts {
            get {
                return this.showDialogForAddOnProductsField;
            }
            set {
                this.showDialogForAddOnProductsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public bool ShowOfflinePricePreviews {
            get {
                return this.showOfflinePricePreviewsField;
            }
            set {
                this.showOfflinePricePreviewsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public bool PreCheckReload {
            get {
                return this.preCheckReloadField;
            }
            set {
                this.preCheckReloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public bool ShowOneTouchSelection {
            get {
                return this.showOneTouchSelectionField;
            }
            set {
                this.showOneTouchSelectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public bool ShowMultiStepSelection {
            get {
                return this.showMultiStepSelectionField;
            }
            set {
                this.showMultiStepSelectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public int AllowedTicketsLeftBox {
            get {
                return this.allowedTicketsLeftBoxField;
            }
            set {
                this.allowedTicketsLeftBoxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public int AllowedTicketsRightBox {
            get {
                return this.allowedTicketsRightBoxField;
            }
            set {
                this.allowedTicketsRightBoxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public bool PrintReceiptInTwoLanguages {
            get {
                return this.printReceiptInTwoLanguagesField;
            }
            set {
                this.printReceiptInTwoLanguagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public LanguageCodeEnum PrintReceiptSecondLanguage {
            get {
                return this.printReceiptSecondLanguageField;
            }
            set {
                this.printReceiptSecondLanguageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintReceiptSecondLanguageSpecified {
            get {
                return this.printReceiptSecondLanguageFieldSpecified;
            }
            set {
                this.printReceiptSecondLanguageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public ApmVendingReceiptEnum ReceiptTicketVending {
            get {
                return this.receiptTicketVendingField;
            }
            set {
                this.receiptTicketVendingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptTicketVendingSpecified {
            get {
                return this.receiptTicketVendingFieldSpecified;
            }
            set {
                this.receiptTicketVendingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public ApmVendingReceiptEnum ReceiptReload {
            get {
                return this.receiptReloadField;
            }
            set {
                this.receiptReloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptReloadSpecified {
            get {
                return this.receiptReloadFieldSpecified;
            }
            set {
                this.receiptReloadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public ApmVendingReceiptEnum ReceiptPickup {
            get {
                return this.receiptPickupField;
            }
            set {
                this.receiptPickupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptPickupSpecified {
            get {
                return this.receiptPickupFieldSpecified;
            }
            set {
                this.receiptPickupFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public ApmVendingReceiptEnum ReceiptKeycardRefund {
            get {
                return this.receiptKeycardRefundField;
            }
            set {
                this.receiptKeycardRefundField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptKeycardRefundSpecified {
            get {
                return this.receiptKeycardRefundFieldSpecified;
            }
            set {
                this.receiptKeycardRefundFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public ApmVendingReceiptEnum ReceiptParking {
            get {
                return this.receiptParkingField;
            }
            set {
                this.receiptParkingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptParkingSpecified {
            get {
                return this.receiptParkingFieldSpecified;
            }
            set {
                this.receiptParkingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public bool Safe2SkiCheckIn {
            get {
                return this.safe2SkiCheckInField;
            }
            set {
                this.safe2SkiCheckInField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public bool AllowChildTicketCheck {
            get {
                return this.allowChildTicketCheckField;
            }
            set {
                this.allowChildTicketCheckField = value;
            }
        }
        
        internal override TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfile Convert() {
            TorvoZo.Oss.DeviceProfileConfiguration.OneTouchSettings oneTouchSettings = null;
            if (this.OneTouchSettings != null) {
                oneTouchSettings = this.OneTouchSettings.Convert();
            }
            
            var profile = new TorvoZo.Oss.DeviceProfileConfiguration.VmProfile(
                this.Name,
                new System.Guid(this.SalesChannelId),
                this.ShowCatalogNames,
                this.ShowMultipleCatalogs,
                this.ShowAllCatalogsInOneList,
                this.ShowPriceCategories,
                this.AllowPredating,
                this.EnableTicketVending,
                this.EnableReload,
                this.EnablePickup,
                this.EnableKeycardRefund,
                this.ShowTermsAndConditions,
                this.ShowPriceInfo,
                this.ShortReceipt,
                this.StartWithCatalogSelection,
                this.UseFullScreen,
                this.NoEmptySpacesInProductSelection,
                this.ShowDialogForAddOnProducts,
                this.ShowOneTouchSelection,
                this.ShowMultiStepSelection,
                oneTouchSettings);
            profile.Safe2SkiCheckIn = this.Safe2SkiCheckIn;
            profile.AllowChildTicketCheck = this.AllowChildTicketCheck;
            profile.EnablePreCheckReload = this.PreCheckReload;
            profile.EnableParking = this.EnableParking;
            profile.ShowOfflinePricePreviews = this.ShowOfflinePricePreviews;
            profile.SupportOfflineMode = this.SupportOfflineMode;
            profile.MandatoryAgreementTermsAndConditions = this.MandatoryAgreementTermsAndConditions;
            profile.AllowedTicketsLeftBoxAfterShortage = (uint)this.AllowedTicketsLeftBox;
            profile.AllowedTicketsRightBoxAfterShortage = (uint)this.AllowedTicketsRightBox;
            
            if (this.OpticalReWriteSpecified) {
                profile.OpticalReWrite = this.OpticalReWrite;
            }
            if (this.AutomaticPredatingStartTimeSpecified) {
                profile.AutomaticPredatingStartTime = new TorvoZo.Oss.Common.Time.Time(this.AutomaticPredatingStartTime);
            }
            if (this.SellingForTodayEndTimeSpecified) {
                profile.SellingForTodayEndTime = new TorvoZo.Oss.Common.Time.Time(this.SellingForTodayEndTime);
            }
            if (this.MultiStepSettings != null) {
                profile.MultiStepSettings = this.MultiStepSettings.Convert();
            }
            if (this.ParkingSettings != null) {
                profile.ParkingSettings = this.ParkingSettings.Convert();
            }
            if (this.KeycardRefundSettings != null) {
                profile.KeycardRefundSettings = this.KeycardRefundSettings.Convert();
            }
            if (this.LockerSettings != null) {
                profile.LockerSettings = this.LockerSettings.Convert();
            }
            if (this.ReloadCardsSpecified) {
                profile.ReloadCardsType = ReloadCardsTypeCoverter.Convert(this.ReloadCards);
            }
            
            profile.PrintReceiptInTwoLanguages = this.PrintReceiptInTwoLanguages;
            if (this.PrintReceiptSecondLanguageSpecified) {
                profile.PrintReceiptSecondLanguage = LanguageCodeHelper.Convert(this.PrintReceiptSecondLanguage);
            }
            if (this.ReceiptTicketVendingSpecified) {
                profile.ReceiptTicketVending = ReceiptTypeConverter.Convert(this.ReceiptTicketVending);
            }
            if (this.ReceiptReloadSpecified) {
                profile.ReceiptReload = ReceiptTypeConverter.Convert(this.ReceiptReload);
            }
            if (this.ReceiptPickupSpecified) {
                profile.ReceiptPickup = ReceiptTypeConverter.Convert(this.ReceiptPickup);
            }
            if (this.ReceiptParkingSpecified) {
                profile.ReceiptParking = ReceiptTypeConverter.Convert(this.ReceiptParking);
            }
            if (this.ReceiptKeycardRefundSpecified) {
                profile.ReceiptKeycardRefund = ReceiptTypeConverter.Convert(this.ReceiptKeycardRefund);
            }
            
            if (this.Catalogs != null) {
                foreach (ApmVendingCatalogAlias catalog in this.Catalogs) {
                    profile.Catalogs.Add(catalog.Convert());
                }
            }
            
            if (!string.IsNullOrEmpty(this.Description)) {
                profile.Description = this.Description;
            }
            if (!string.IsNullOrEmpty(this.Id)) {
                profile.Id = new System.Guid(this.Id);
            }
            if (!string.IsNullOrEmpty(this.TenantId)) {
                profile.TenantId = new System.Guid(this.TenantId);
            }
            if (this.LastUpdatedSpecified) {
                profile.LastUpdatedTimestamp = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.LastUpdated);
            }
            if (this.TypeSpecified) {
                profile.Type = (TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileType)System.Enum.Parse(
                    typeof(TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileType), this.Type.ToString(), true);
            }
            if (this.Assignments != null && this.Assignments.Length != 0) {
                foreach (Assignment assignment in this.Assignments) {
                    profile.DeviceProfileAssignments.Add(assignment.Convert());
                }
            }
            
            return profile;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class PrimeCardServiceProfile : SalesProfile {
        
        private string urlField;
        
        private string usernameField;
        
        private Credential passwordField;
        
        private LocalizedText[] primeCardNameField;
        
        private BinaryData primeCardImageField;
        
        private bool vendingOnlyField;
        
        private bool reloadOnlyField;
        
        private PrimeCardServiceElement[] elementsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=0)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Credential Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PrimeCardName", Order=3)]
        public LocalizedText[] PrimeCardName {
            get {
                return this.primeCardNameField;
            }
            set {
                this.primeCardNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BinaryData PrimeCardImage {
            get {
                return this.primeCardImageField;
            }
            set {
                this.primeCardImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool VendingOnly {
            get {
                return this.vendingOnlyField;
            }
            set {
                this.vendingOnlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool ReloadOnly {
            get {
                return this.reloadOnlyField;
            }
            set {
                this.reloadOnlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Elements", Order=7)]
        public PrimeCardServiceElement[] Elements {
            get {
                return this.elementsField;
            }
            set {
                this.elementsField = value;
            }
        }
        
        internal override TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfile Convert() {
            string password = string.Empty;
            if (this.Password != null && this.Password.CryptoInformation != null) {
                byte[] salt = System.Convert.FromBase64String(this.Password.CryptoInformation.SaltAsBase64);
                byte[] iv = System.Convert.FromBase64String(this.Password.CryptoInformation.IvAsBase64);
                password = TorvoZo.Security.Cryptography.CryptoHelperXss.Decrypt(this.Password.Password, salt, iv);
            }
            
            var profile = new TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardServiceProfile(
                this.Name, this.Url, this.Username, password, this.VendingOnly, this.ReloadOnly);
            
            if (this.Elements != null) {
                foreach (PrimeCardServiceElement element in this.Elements) {
                    profile.Elements.Add(element.Convert());
                }
            }
            if (this.PrimeCardImage != null) {
                profile.PrimeCardImage = new TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardImage(this.PrimeCardImage.Convert(), null);
            }
            if (this.PrimeCardName != null) {
                profile.PrimeCardName = LocalizedText.Convert(this.PrimeCardName);
            }
            
            if (!string.IsNullOrEmpty(this.Description)) {
                profile.Description = this.Description;
            }
            if (!string.IsNullOrEmpty(this.Id)) {
                profile.Id = new System.Guid(this.Id);
            }
            if (!string.IsNullOrEmpty(this.TenantId)) {
                profile.TenantId = new System.Guid(this.TenantId);
            }
            if (this.LastUpdatedSpecified) {
                profile.LastUpdatedTimestamp = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.LastUpdated);
            }
            if (this.TypeSpecified) {
                profile.Type = (TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileType)System.Enum.Parse(
                    typeof(TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileType), this.Type.ToString(), true);
            }
            if (this.Assignments != null && this.Assignments.Length != 0) {
                foreach (Assignment assignment in this.Assignments) {
                    profile.DeviceProfileAssignments.Add(assignment.Convert());
                }
            }
            
            return profile;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidDoorReaderProfile : RfidProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidColumnGateProfile : RfidProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidEasyGateProfile : RfidProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidVarioGateProfile : RfidProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidFreemotionGateProfile : RfidProfile {
    }
}
