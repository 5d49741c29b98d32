namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System;
    using System.Collections.Generic;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PulseEventProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CameraProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EcamProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessCheckFallbackProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobScheduleProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XmppProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessAgentProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AreaStateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParkingColumnProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoorReaderProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KeydetectorProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrafficJamProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserInteractionSettingsProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessOfflineBehaviorProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessTimerProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessSceneProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationModeProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InterfaceBoardProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OnboardSoundProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TurnstileADAProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Turnstile350Profile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerProfileBase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerFlexGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerVarioGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerLiteGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerPowerGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeParameterProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParkingColumnDisplayProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerDisplayProfileBase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerDisplayFlexGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerDisplayVarioGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerDisplayFreemotionGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidProfileBase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidDoorOpenerProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidLiteGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidFlexGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidPowerGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidDoorReaderProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidColumnGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidEasyGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidVarioGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidFreemotionGateProfile))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public abstract class AccessProfile : Profile {
        
        protected AccessProfile() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class PulseEventProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CameraProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class EcamProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class AccessCheckFallbackProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class JobScheduleProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class XmppProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class UserInteractionSettingsProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class AccessOfflineBehaviorProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class AccessTimerProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class AccessSceneProfile : AccessProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class OSCIServiceProfile : GeneralProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CoderUnlimitedProfile : GeneralProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class DeviceOperationProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class AdvertisingProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class FiscalComplianceProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ThirdPartyServicesProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CustomizedTextsProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CustomizedPicturesProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class WindowsUpdateProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CashPaymentProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmTimeoutProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CashContainerProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmConfigProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmIntercomProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class SalesAgentProfile : SalesProfile {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/financial")]
    public class Money {
        
        private decimal amountField;
        
        private CurrencyCodeEnum currencyCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CurrencyCodeEnum CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public class LocalizedText {
        
        private LanguageCodeEnum languageCodeField;
        
        private string textField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LanguageCodeEnum LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        internal static List<TorvoZo.Oss.Common.LocalizedText> Convert(LocalizedText[] texts) {
            var result = new List<TorvoZo.Oss.Common.LocalizedText>();
            if (texts != null) {
                foreach (LocalizedText text in texts) {
                    result.Add(new TorvoZo.Oss.Common.LocalizedText(LanguageCodeHelper.Convert(text.LanguageCode), text.Text));
                }
            }
            return result;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public class BinaryData {
        
        private string idField;
        
        private string urlField;
        
        private System.DateTime lastUpdatedField;
        
        private bool lastUpdatedFieldSpecified;
        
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime LastUpdated {
            get {
                return this.lastUpdatedField;
            }
            set {
                this.lastUpdatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdatedSpecified {
            get {
                return this.lastUpdatedFieldSpecified;
            }
            set {
                this.lastUpdatedFieldSpecified = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.ContentDownloadInfo Convert() {
            var info = new TorvoZo.Oss.DeviceProfileConfiguration.ContentDownloadInfo();
            if (!string.IsNullOrEmpty(this.Id)) {
                info.Id = new System.Guid(this.Id);
            }
            info.DownloadUri = this.Url;
            if (this.LastUpdatedSpecified) {
                info.LastUpdate = TimeConverter.ConvertTimeFromService(this.LastUpdated);
            }
            return info;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public class Credential {
        
        private string passwordField;
        
        private CryptoInformation cryptoInformationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CryptoInformation CryptoInformation {
            get {
                return this.cryptoInformationField;
            }
            set {
                this.cryptoInformationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public class CryptoInformation {
        
        private string saltAsBase64Field;
        
        private string ivAsBase64Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SaltAsBase64 {
            get {
                return this.saltAsBase64Field;
            }
            set {
                this.saltAsBase64Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string IvAsBase64 {
            get {
                return this.ivAsBase64Field;
            }
            set {
                this.ivAsBase64Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class AreaStateEventTuple {
        
        private string areaIdField;
        
        private AreaStateEvent areaStateEventField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AreaId {
            get {
                return this.areaIdField;
            }
            set {
                this.areaIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AreaStateEvent AreaStateEvent {
            get {
                return this.areaStateEventField;
            }
            set {
                this.areaStateEventField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingCatalogAlias {
        
        private string catalogIdField;
        
        private int sortOrderField;
        
        private bool pickupOnlyField;
        
        private LocalizedText[] catalogNameAliasField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool PickupOnly {
            get {
                return this.pickupOnlyField;
            }
            set {
                this.pickupOnlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CatalogNameAlias", Order=3)]
        public LocalizedText[] CatalogNameAlias {
            get {
                return this.catalogNameAliasField;
            }
            set {
                this.catalogNameAliasField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.CatalogAlias Convert() {
            var alias = new TorvoZo.Oss.DeviceProfileConfiguration.CatalogAlias(new System.Guid(this.CatalogId), this.SortOrder, this.PickupOnly);
            if (this.CatalogNameAlias != null) {
                alias.CatalogNameAlias = LocalizedText.Convert(this.CatalogNameAlias);
            }
            return alias;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingOneTouchSettings {
        
        private bool showCatalogOnCardsField;
        
        private ApmVendingOneTouchGroup[] oneTouchGroupsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool ShowCatalogOnCards {
            get {
                return this.showCatalogOnCardsField;
            }
            set {
                this.showCatalogOnCardsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OneTouchGroups", Order=1)]
        public ApmVendingOneTouchGroup[] OneTouchGroups {
            get {
                return this.oneTouchGroupsField;
            }
            set {
                this.oneTouchGroupsField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.OneTouchSettings Convert() {
            var settings = new TorvoZo.Oss.DeviceProfileConfiguration.OneTouchSettings(this.ShowCatalogOnCards);
            if (this.OneTouchGroups != null) {
                foreach (ApmVendingOneTouchGroup group in this.OneTouchGroups) {
                    settings.OneTouchGroups.Add(group.Convert());
                }
            }
            return settings;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingOneTouchGroup {
        
        private string idField;
        
        private int sortOrderField;
        
        private bool sortOrderFieldSpecified;
        
        private bool useForVendingField;
        
        private bool useForReloadField;
        
        private LocalizedText[] nameField;
        
        private ApmVendingOneTouchProduct[] oneTouchProductsField;
        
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
        public int SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified {
            get {
                return this.sortOrderFieldSpecified;
            }
            set {
                this.sortOrderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool UseForVending {
            get {
                return this.useForVendingField;
            }
            set {
                this.useForVendingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool UseForReload {
            get {
                return this.useForReloadField;
            }
            set {
                this.useForReloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Name", Order=4)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OneTouchProducts", Order=5)]
        public ApmVendingOneTouchProduct[] OneTouchProducts {
            get {
                return this.oneTouchProductsField;
            }
            set {
                this.oneTouchProductsField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.OneTouchGroup Convert() {
            var group = new TorvoZo.Oss.DeviceProfileConfiguration.OneTouchGroup(this.UseForVending, this.UseForReload);
            if (!string.IsNullOrEmpty(this.Id)) {
                group.Id = new System.Guid(this.Id);
            }
            if (this.SortOrderSpecified) {
                group.SortOrder = this.SortOrder;
            }
            group.Name = LocalizedText.Convert(this.Name);
            if (this.OneTouchProducts != null) {
                foreach (ApmVendingOneTouchProduct product in this.OneTouchProducts) {
                    group.OneTouchProducts.Add(product.Convert());
                }
            }
            return group;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingOneTouchProduct {
        
        private string productIdField;
        
        private string catalogIdField;
        
        private int gridRowField;
        
        private int gridColumnField;
        
        private int backgroundColorField;
        
        private LocalizedText[] productNameAliasField;
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        private LocalizedText[] additionalLine1Field;
        
        private LocalizedText[] additionalLine2Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int GridRow {
            get {
                return this.gridRowField;
            }
            set {
                this.gridRowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int GridColumn {
            get {
                return this.gridColumnField;
            }
            set {
                this.gridColumnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int BackgroundColor {
            get {
                return this.backgroundColorField;
            }
            set {
                this.backgroundColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductNameAlias", Order=5)]
        public LocalizedText[] ProductNameAlias {
            get {
                return this.productNameAliasField;
            }
            set {
                this.productNameAliasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalLine1", Order=8)]
        public LocalizedText[] AdditionalLine1 {
            get {
                return this.additionalLine1Field;
            }
            set {
                this.additionalLine1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalLine2", Order=9)]
        public LocalizedText[] AdditionalLine2 {
            get {
                return this.additionalLine2Field;
            }
            set {
                this.additionalLine2Field = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.OneTouchProduct Convert() {
            var product = new TorvoZo.Oss.DeviceProfileConfiguration.OneTouchProduct(new System.Guid(this.ProductId), this.GridRow, this.GridColumn, ColorConverter.Convert(this.BackgroundColor));
            if (!string.IsNullOrEmpty(this.CatalogId)) {
                product.CatalogId = new System.Guid(this.CatalogId);
            }
            if (!string.IsNullOrEmpty(this.ConsumerCategoryId)) {
                product.ConsumerCategoryId = new System.Guid(this.ConsumerCategoryId);
            }
            if (!string.IsNullOrEmpty(this.PriceCategoryId)) {
                product.PriceCategoryId = new System.Guid(this.PriceCategoryId);
            }
            product.ProductNameAlias = LocalizedText.Convert(this.ProductNameAlias);
            product.AdditionalLine1 = LocalizedText.Convert(this.AdditionalLine1);
            product.AdditionalLine2 = LocalizedText.Convert(this.AdditionalLine2);
            return product;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingMultiStepSettings {
        
        private ApmVendingMultiStepGroup[] multiStepGroupsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MultiStepGroups", Order=0)]
        public ApmVendingMultiStepGroup[] MultiStepGroups {
            get {
                return this.multiStepGroupsField;
            }
            set {
                this.multiStepGroupsField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.MultiStepSettings Convert() {
            var settings = new TorvoZo.Oss.DeviceProfileConfiguration.MultiStepSettings();
            if (this.MultiStepGroups != null) {
                foreach (ApmVendingMultiStepGroup group in this.MultiStepGroups) {
                    settings.MultiStepGroups.Add(group.Convert());
                }
            }
            return settings;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingMultiStepGroup {
        
        private string idField;
        
        private int sortOrderField;
        
        private bool sortOrderFieldSpecified;
        
        private bool useForVendingField;
        
        private bool useForReloadField;
        
        private int textColorField;
        
        private int backgroundColorField;
        
        private LocalizedText[] nameField;
        
        private ApmVendingMultiStepProduct[] multiStepProductsField;
        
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
        public int SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified {
            get {
                return this.sortOrderFieldSpecified;
            }
            set {
                this.sortOrderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool UseForVending {
            get {
                return this.useForVendingField;
            }
            set {
                this.useForVendingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool UseForReload {
            get {
                return this.useForReloadField;
            }
            set {
                this.useForReloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int TextColor {
            get {
                return this.textColorField;
            }
            set {
                this.textColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int BackgroundColor {
            get {
                return this.backgroundColorField;
            }
            set {
                this.backgroundColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Name", Order=6)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MultiStepProducts", Order=7)]
        public ApmVendingMultiStepProduct[] MultiStepProducts {
            get {
                return this.multiStepProductsField;
            }
            set {
                this.multiStepProductsField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.MultiStepGroup Convert() {
            var group = new TorvoZo.Oss.DeviceProfileConfiguration.MultiStepGroup(this.UseForVending, this.UseForReload, ColorConverter.Convert(this.TextColor), ColorConverter.Convert(this.BackgroundColor));
            if (!string.IsNullOrEmpty(this.Id)) {
                group.Id = new System.Guid(this.Id);
            }
            if (this.SortOrderSpecified) {
                group.SortOrder = this.SortOrder;
            }
            group.Name = LocalizedText.Convert(this.Name);
            if (this.MultiStepProducts != null) {
                foreach (ApmVendingMultiStepProduct product in this.MultiStepProducts) {
                    group.MultiStepProducts.Add(product.Convert());
                }
            }
            return group;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingMultiStepProduct {
        
        private string idField;
        
        private string productIdField;
        
        private string catalogIdField;
        
        private int gridRowField;
        
        private int gridColumnField;
        
        private LocalizedText[] productNameAliasField;
        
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
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int GridRow {
            get {
                return this.gridRowField;
            }
            set {
                this.gridRowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int GridColumn {
            get {
                return this.gridColumnField;
            }
            set {
                this.gridColumnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductNameAlias", Order=5)]
        public LocalizedText[] ProductNameAlias {
            get {
                return this.productNameAliasField;
            }
            set {
                this.productNameAliasField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.MultiStepProduct Convert() {
            var product = new TorvoZo.Oss.DeviceProfileConfiguration.MultiStepProduct(new System.Guid(this.ProductId), this.GridRow, this.GridColumn);
            if (!string.IsNullOrEmpty(this.Id)) {
                product.Id = new System.Guid(this.Id);
            }
            if (!string.IsNullOrEmpty(this.CatalogId)) {
                product.CatalogId = new System.Guid(this.CatalogId);
            }
            product.ProductNameAlias = LocalizedText.Convert(this.ProductNameAlias);
            return product;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingParkingSettings {
        
        private string parkingCatalogIdField;
        
        private string parkingProductIdField;
        
        private bool enableLicensePlateEntryField;
        
        private bool deactivatePaymentBarcodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ParkingCatalogId {
            get {
                return this.parkingCatalogIdField;
            }
            set {
                this.parkingCatalogIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ParkingProductId {
            get {
                return this.parkingProductIdField;
            }
            set {
                this.parkingProductIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool EnableLicensePlateEntry {
            get {
                return this.enableLicensePlateEntryField;
            }
            set {
                this.enableLicensePlateEntryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool DeactivatePaymentBarcode {
            get {
                return this.deactivatePaymentBarcodeField;
            }
            set {
                this.deactivatePaymentBarcodeField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.ParkingSettings Convert() {
            return new TorvoZo.Oss.DeviceProfileConfiguration.ParkingSettings(new System.Guid(this.ParkingCatalogId), new System.Guid(this.ParkingProductId), this.EnableLicensePlateEntry, this.DeactivatePaymentBarcode);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingKeycardRefundSettings {
        
        private string catalogIdField;
        
        private string productIdField;
        
        private bool severalKeycardsAtOnceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool SeveralKeycardsAtOnce {
            get {
                return this.severalKeycardsAtOnceField;
            }
            set {
                this.severalKeycardsAtOnceField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.KeycardRefundSettings Convert() {
            return new TorvoZo.Oss.DeviceProfileConfiguration.KeycardRefundSettings(new System.Guid(this.CatalogId), new System.Guid(this.ProductId), this.SeveralKeycardsAtOnce);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ApmVendingLockerSettings {
        
        private bool enableLockerSellingField;
        
        private ulong maximumReservablePerTransactionField;
        
        private ulong transactionTimeoutField;
        
        private ApmVendingLockerProductionEnum lockerProductionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool EnableLockerSelling {
            get {
                return this.enableLockerSellingField;
            }
            set {
                this.enableLockerSellingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong MaximumReservablePerTransaction {
            get {
                return this.maximumReservablePerTransactionField;
            }
            set {
                this.maximumReservablePerTransactionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong TransactionTimeout {
            get {
                return this.transactionTimeoutField;
            }
            set {
                this.transactionTimeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ApmVendingLockerProductionEnum LockerProduction {
            get {
                return this.lockerProductionField;
            }
            set {
                this.lockerProductionField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.LockerSettings Convert() {
            return new TorvoZo.Oss.DeviceProfileConfiguration.LockerSettings(this.EnableLockerSelling, this.MaximumReservablePerTransaction, this.TransactionTimeout, LockerProductionTypeConverter.Convert(this.LockerProduction));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ServiceProperty {
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class PrimeCardServiceElement {
        
        private string idField;
        
        private string shortNameField;
        
        private string partnerIdField;
        
        private bool readBarcodeField;
        
        private bool readRfidField;
        
        private bool manualInputField;
        
        private PrimeCardTicketProduction ticketProductionField;
        
        private int sortOrderField;
        
        private bool displayOnMainScreenField;
        
        private PrimeCardSalesModeEnum salesModeField;
        
        private ServiceProperty[] propertiesField;
        
        private LocalizedText[] partnerPrimeCardNameField;
        
        private BinaryData partnerPrimeCardImageField;
        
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
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PartnerId {
            get {
                return this.partnerIdField;
            }
            set {
                this.partnerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ReadBarcode {
            get {
                return this.readBarcodeField;
            }
            set {
                this.readBarcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool ReadRfid {
            get {
                return this.readRfidField;
            }
            set {
                this.readRfidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool ManualInput {
            get {
                return this.manualInputField;
            }
            set {
                this.manualInputField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public PrimeCardTicketProduction TicketProduction {
            get {
                return this.ticketProductionField;
            }
            set {
                this.ticketProductionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool DisplayOnMainScreen {
            get {
                return this.displayOnMainScreenField;
            }
            set {
                this.displayOnMainScreenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public PrimeCardSalesModeEnum SalesMode {
            get {
                return this.salesModeField;
            }
            set {
                this.salesModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Properties", Order=10)]
        public ServiceProperty[] Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PartnerPrimeCardName", Order=11)]
        public LocalizedText[] PartnerPrimeCardName {
            get {
                return this.partnerPrimeCardNameField;
            }
            set {
                this.partnerPrimeCardNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public BinaryData PartnerPrimeCardImage {
            get {
                return this.partnerPrimeCardImageField;
            }
            set {
                this.partnerPrimeCardImageField = value;
            }
        }
        
        internal TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardServiceElement Convert() {
            var element = new TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardServiceElement(
                this.ShortName,
                this.PartnerId,
                new TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardReadingSources(this.ReadBarcode, this.ReadRfid, this.ManualInput),
                PrimeCardTicketProductionEnumHelper.Convert(this.TicketProduction),
                this.SortOrder,
                this.DisplayOnMainScreen,
                (TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardSalesMode)System.Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardSalesMode), this.SalesMode.ToString(), true));
            if (!string.IsNullOrEmpty(this.Id)) {
                element.Id = new System.Guid(this.Id);
            }
            if (this.Properties != null) {
                foreach (ServiceProperty property in this.Properties) {
                    element.Properties.Add(new TorvoZo.Oss.DeviceProfileConfiguration.ServiceProperty(property.Key, property.Value));
                }
            }
            if (this.PartnerPrimeCardName != null) {
                element.PartnerPrimeCardName = LocalizedText.Convert(this.PartnerPrimeCardName);
            }
            if (this.PartnerPrimeCardImage != null) {
                element.PartnerPrimeCardImage = new TorvoZo.Oss.DeviceProfileConfiguration.PrimeCardImage(this.PartnerPrimeCardImage.Convert(), null);
            }
            return element;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ProfileTypeEnum {
        
        /// <remarks/>
        ApmConfig,
        
        /// <remarks/>
        ApmTimeout,
        
        /// <remarks/>
        ApmVending,
        
        /// <remarks/>
        AccessScene,
        
        /// <remarks/>
        AccessTimer,
        
        /// <remarks/>
        BarcodeParameter,
        
        /// <remarks/>
        CashContainer,
        
        /// <remarks/>
        CashPayment,
        
        /// <remarks/>
        CoderUnlimited,
        
        /// <remarks/>
        CustomerDisplay,
        
        /// <remarks/>
        CustomizedPictures,
        
        /// <remarks/>
        CustomizedTexts,
        
        /// <remarks/>
        InterfaceBoard,
        
        /// <remarks/>
        IntermecScanner,
        
        /// <remarks/>
        Keydetector,
        
        /// <remarks/>
        DoorReader,
        
        /// <remarks/>
        OnboardSound,
        
        /// <remarks/>
        ParkingColumnDisplay,
        
        /// <remarks/>
        ParkingColumn,
        
        /// <remarks/>
        TrafficJam,
        
        /// <remarks/>
        JobSchedule,
        
        /// <remarks/>
        Turnstile350,
        
        /// <remarks/>
        TurnstileADA,
        
        /// <remarks/>
        AccessAgent,
        
        /// <remarks/>
        SalesAgent,
        
        /// <remarks/>
        AreaState,
        
        /// <remarks/>
        AccessCheckFallback,
        
        /// <remarks/>
        OperationMode,
        
        /// <remarks/>
        AccessOfflineBehavior,
        
        /// <remarks/>
        RfidFreemotionGate,
        
        /// <remarks/>
        RfidVarioGate,
        
        /// <remarks/>
        RfidEasyGate,
        
        /// <remarks/>
        RfidColumnGate,
        
        /// <remarks/>
        RfidDoorReader,
        
        /// <remarks/>
        RfidDoorOpener,
        
        /// <remarks/>
        RfidPowerGate,
        
        /// <remarks/>
        RfidLiteGate,
        
        /// <remarks/>
        UserInteractionSettings,
        
        /// <remarks/>
        WindowsUpdate,
        
        /// <remarks/>
        Xmpp,
        
        /// <remarks/>
        Ecam,
        
        /// <remarks/>
        OSCIService,
        
        /// <remarks/>
        PhotoServiceCleanup,
        
        /// <remarks/>
        PhotoServiceAspi,
        
        /// <remarks/>
        PulseEvent,
        
        /// <remarks/>
        CommendIntercomService,
        
        /// <remarks/>
        FiscalCompliance,
        
        /// <remarks/>
        Advertising,
        
        /// <remarks/>
        ApmIntercom,
        
        /// <remarks/>
        ThirdPartyServices,
        
        /// <remarks/>
        DeviceOperation,
        
        /// <remarks/>
        PrimeCardService,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public enum CashContainerCodeEnum {
        
        /// <remarks/>
        EasyCash_BillToBill_Cassette1,
        
        /// <remarks/>
        EasyCash_BillToBill_Cassette2,
        
        /// <remarks/>
        EasyCash_BillToBill_Cassette3,
        
        /// <remarks/>
        EasyCash_BillToBill_BanknoteCashbox,
        
        /// <remarks/>
        EasyCash_Hopper1,
        
        /// <remarks/>
        EasyCash_Hopper2,
        
        /// <remarks/>
        EasyCash_Hopper3,
        
        /// <remarks/>
        EasyCash_Hopper4,
        
        /// <remarks/>
        EasyCash_Hopper5,
        
        /// <remarks/>
        EasyCash_Hopper6,
        
        /// <remarks/>
        EasyCash_CoinCashbox,
        
        /// <remarks/>
        EasyCash_BanknoteValidator_MeiBanknoteCashbox,
        
        /// <remarks/>
        PowerCash_Hopper1,
        
        /// <remarks/>
        PowerCash_Hopper2,
        
        /// <remarks/>
        PowerCash_Hopper3,
        
        /// <remarks/>
        PowerCash_Hopper4,
        
        /// <remarks/>
        PowerCash_CoinCashbox,
        
        /// <remarks/>
        PowerCash_FujitsuDispenser_Cassette1,
        
        /// <remarks/>
        PowerCash_FujitsuDispenser_Cassette2,
        
        /// <remarks/>
        PowerCash_FujitsuDispenser_Cassette3,
        
        /// <remarks/>
        PowerCash_FujitsuDispenser_RejectBox,
        
        /// <remarks/>
        PowerCash_BillToBill_Cassette1,
        
        /// <remarks/>
        PowerCash_BillToBill_Cassette2,
        
        /// <remarks/>
        PowerCash_BillToBill_Cassette3,
        
        /// <remarks/>
        PowerCash_BillToBill_BanknoteCashbox,
        
        /// <remarks/>
        PowerCash_BanknoteValidator_MeiBanknoteCashbox,
        
        /// <remarks/>
        PowerCash_BanknoteValidator_BnaBanknoteCashbox,
        
        /// <remarks/>
        SmartCash_extended_Hopper1,
        
        /// <remarks/>
        SmartCash_extended_Hopper2,
        
        /// <remarks/>
        SmartCash_extended_Hopper3,
        
        /// <remarks/>
        SmartCash_extended_Hopper4,
        
        /// <remarks/>
        SmartCash_extended_Hopper5,
        
        /// <remarks/>
        SmartCash_extended_PayoutHopper1,
        
        /// <remarks/>
        SmartCash_extended_PayoutHopper2,
        
        /// <remarks/>
        SmartCash_extended_CoinCashbox,
        
        /// <remarks/>
        SmartCash_BanknoteValidator_Bna6_BanknoteCashbox,
        
        /// <remarks/>
        SmartCash_BanknoteValidator_MeiScn83_BanknoteCashbox,
        
        /// <remarks/>
        SmartCash_BanknoteValidator_JcmIpro_BanknoteCashbox,
        
        /// <remarks/>
        SmartCash_Recycler_Bnr_BanknoteCashbox,
        
        /// <remarks/>
        SmartCash_Recycler_Bnr_Cassette1,
        
        /// <remarks/>
        SmartCash_Recycler_Bnr_Cassette2,
        
        /// <remarks/>
        SmartCash_Recycler_Bnr_Cassette3,
        
        /// <remarks/>
        SmartCash_Recycler_Bnr_Cassette4,
        
        /// <remarks/>
        SmartCash_Recycler_Bnr_Loader,
        
        /// <remarks/>
        SmartCash_Recycler_Scr_BanknoteCashbox,
        
        /// <remarks/>
        SmartCash_Recycler_Scr_Cassette1,
        
        /// <remarks/>
        SmartCash_Recycler_Scr_Cassette2,
        
        /// <remarks/>
        SmartCash_Recycler_Scr_Escrow,
        
        /// <remarks/>
        SmartCash_Recycler_JcmIproRc_BanknoteCashbox,
        
        /// <remarks/>
        SmartCash_Recycler_JcmIproRc_Cassette1,
        
        /// <remarks/>
        SmartCash_Recycler_JcmIproRc_Cassette2,
        
        /// <remarks/>
        SmartCash_Fujitsu_Dispenser_Cassette1,
        
        /// <remarks/>
        SmartCash_Fujitsu_Dispenser_Cassette2,
        
        /// <remarks/>
        SmartCash_Fujitsu_Dispenser_Cassette3,
        
        /// <remarks/>
        SmartCash_Fujitsu_Dispenser_RejectBox,
        
        /// <remarks/>
        SmartCash_standard_Hopper1,
        
        /// <remarks/>
        SmartCash_standard_Hopper2,
        
        /// <remarks/>
        SmartCash_standard_Hopper3,
        
        /// <remarks/>
        SmartCash_standard_Hopper4,
        
        /// <remarks/>
        SmartCash_standard_PayoutHopper1,
        
        /// <remarks/>
        SmartCash_standard_PayoutHopper2,
        
        /// <remarks/>
        SmartCash_standard_CoinCashbox,
        
        /// <remarks/>
        SmartCash_bigMulticoin_Hopper1,
        
        /// <remarks/>
        SmartCash_bigMulticoin_Hopper2,
        
        /// <remarks/>
        SmartCash_bigMulticoin_Hopper3,
        
        /// <remarks/>
        SmartCash_bigMulticoin_Hopper4,
        
        /// <remarks/>
        SmartCash_bigMulticoin_PayoutHopper1,
        
        /// <remarks/>
        SmartCash_bigMulticoin_PayoutHopper2,
        
        /// <remarks/>
        SmartCash_bigMulticoin_CoinCashbox,
        
        /// <remarks/>
        SmartCash_big_Hopper1,
        
        /// <remarks/>
        SmartCash_big_Hopper2,
        
        /// <remarks/>
        SmartCash_big_Hopper3,
        
        /// <remarks/>
        SmartCash_big_PayoutHopper1,
        
        /// <remarks/>
        SmartCash_big_PayoutHopper2,
        
        /// <remarks/>
        SmartCash_big_CoinCashbox,
        
        /// <remarks/>
        SmartCash_BillToBill_BanknoteCashbox,
        
        /// <remarks/>
        SmartCash_BillToBill_Cassette1,
        
        /// <remarks/>
        SmartCash_BillToBill_Cassette2,
        
        /// <remarks/>
        SmartCash_BillToBill_Cassette3,
        
        /// <remarks/>
        SmartCash_refund_PayoutHopper1,
        
        /// <remarks/>
        SmartCash_refund_PayoutHopper2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/financial")]
    public enum DenominationTypeEnum {
        
        /// <remarks/>
        Banknote,
        
        /// <remarks/>
        Coin,
        
        /// <remarks/>
        Token,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public enum CurrencyCodeEnum {
        
        /// <remarks/>
        ADP,
        
        /// <remarks/>
        AED,
        
        /// <remarks/>
        AFA,
        
        /// <remarks/>
        AFN,
        
        /// <remarks/>
        ALL,
        
        /// <remarks/>
        AMD,
        
        /// <remarks/>
        ANG,
        
        /// <remarks/>
        AOA,
        
        /// <remarks/>
        AOK,
        
        /// <remarks/>
        ARA,
        
        /// <remarks/>
        ARS,
        
        /// <remarks/>
        ATS,
        
        /// <remarks/>
        AUD,
        
        /// <remarks/>
        AWG,
        
        /// <remarks/>
        AZM,
        
        /// <remarks/>
        AZN,
        
        /// <remarks/>
        BAD,
        
        /// <remarks/>
        BAM,
        
        /// <remarks/>
        BBD,
        
        /// <remarks/>
        BDT,
        
        /// <remarks/>
        BEF,
        
        /// <remarks/>
        BGL,
        
        /// <remarks/>
        BGN,
        
        /// <remarks/>
        BHD,
        
        /// <remarks/>
        BIF,
        
        /// <remarks/>
        BMD,
        
        /// <remarks/>
        BND,
        
        /// <remarks/>
        BOB,
        
        /// <remarks/>
        BRL,
        
        /// <remarks/>
        BRR,
        
        /// <remarks/>
        BSD,
        
        /// <remarks/>
        BWP,
        
        /// <remarks/>
        BYR,
        
        /// <remarks/>
        BZD,
        
        /// <remarks/>
        CAD,
        
        /// <remarks/>
        CDF,
        
        /// <remarks/>
        CDP,
        
        /// <remarks/>
        CHF,
        
        /// <remarks/>
        CLP,
        
        /// <remarks/>
        CNY,
        
        /// <remarks/>
        COP,
        
        /// <remarks/>
        CRC,
        
        /// <remarks/>
        CUP,
        
        /// <remarks/>
        CVE,
        
        /// <remarks/>
        CYP,
        
        /// <remarks/>
        CZK,
        
        /// <remarks/>
        DEM,
        
        /// <remarks/>
        DJF,
        
        /// <remarks/>
        DKK,
        
        /// <remarks/>
        DOP,
        
        /// <remarks/>
        DRP,
        
        /// <remarks/>
        DZD,
        
        /// <remarks/>
        ECS,
        
        /// <remarks/>
        ECU,
        
        /// <remarks/>
        EEK,
        
        /// <remarks/>
        EGP,
        
        /// <remarks/>
        ERN,
        
        /// <remarks/>
        ESP,
        
        /// <remarks/>
        ETB,
        
        /// <remarks/>
        EUR,
        
        /// <remarks/>
        FIM,
        
        /// <remarks/>
        FJD,
        
        /// <remarks/>
        FKP,
        
        /// <remarks/>
        FRF,
        
        /// <remarks/>
        GBP,
        
        /// <remarks/>
        GEK,
        
        /// <remarks/>
        GEL,
        
        /// <remarks/>
        GHC,
        
        /// <remarks/>
        GHS,
        
        /// <remarks/>
        GIP,
        
        /// <remarks/>
        GMD,
        
        /// <remarks/>
        GNF,
        
        /// <remarks/>
        GRD,
        
        /// <remarks/>
        GTQ,
        
        /// <remarks/>
        GWP,
        
        /// <remarks/>
        GYD,
        
        /// <remarks/>
        HKD,
        
        /// <remarks/>
        HNL,
        
        /// <remarks/>
        HRD,
        
        /// <remarks/>
        HRK,
        
        /// <remarks/>
        HTG,
        
        /// <remarks/>
        HUF,
        
        /// <remarks/>
        IDR,
        
        /// <remarks/>
        IEP,
        
        /// <remarks/>
        ILS,
        
        /// <remarks/>
        INR,
        
        /// <remarks/>
        IQD,
        
        /// <remarks/>
        IRR,
        
        /// <remarks/>
        ISK,
        
        /// <remarks/>
        ITL,
        
        /// <remarks/>
        JMD,
        
        /// <remarks/>
        JOD,
        
        /// <remarks/>
        JPY,
        
        /// <remarks/>
        KES,
        
        /// <remarks/>
        KGS,
        
        /// <remarks/>
        KHR,
        
        /// <remarks/>
        KIS,
        
        /// <remarks/>
        KMF,
        
        /// <remarks/>
        KPW,
        
        /// <remarks/>
        KRW,
        
        /// <remarks/>
        KWD,
        
        /// <remarks/>
        KYD,
        
        /// <remarks/>
        KZT,
        
        /// <remarks/>
        LAK,
        
        /// <remarks/>
        LBP,
        
        /// <remarks/>
        LKR,
        
        /// <remarks/>
        LRD,
        
        /// <remarks/>
        LSL,
        
        /// <remarks/>
        LTL,
        
        /// <remarks/>
        LUF,
        
        /// <remarks/>
        LVL,
        
        /// <remarks/>
        LYD,
        
        /// <remarks/>
        MAD,
        
        /// <remarks/>
        MDL,
        
        /// <remarks/>
        MGA,
        
        /// <remarks/>
        MGF,
        
        /// <remarks/>
        MKD,
        
        /// <remarks/>
        MMK,
        
        /// <remarks/>
        MNC,
        
        /// <remarks/>
        MNT,
        
        /// <remarks/>
        MOP,
        
        /// <remarks/>
        MRO,
        
        /// <remarks/>
        MTL,
        
        /// <remarks/>
        MUR,
        
        /// <remarks/>
        MVR,
        
        /// <remarks/>
        MWK,
        
        /// <remarks/>
        MXN,
        
        /// <remarks/>
        MXP,
        
        /// <remarks/>
        MYR,
        
        /// <remarks/>
        MZM,
        
        /// <remarks/>
        MZN,
        
        /// <remarks/>
        NGN,
        
        /// <remarks/>
        NIC,
        
        /// <remarks/>
        NIO,
        
        /// <remarks/>
        NIS,
        
        /// <remarks/>
        NLG,
        
        /// <remarks/>
        NOK,
        
        /// <remarks/>
        NPR,
        
        /// <remarks/>
        NZD,
        
        /// <remarks/>
        OMR,
        
        /// <remarks/>
        PAB,
        
        /// <remarks/>
        PEI,
        
        /// <remarks/>
        PEN,
        
        /// <remarks/>
        PES,
        
        /// <remarks/>
        PGK,
        
        /// <remarks/>
        PHP,
        
        /// <remarks/>
        PKR,
        
        /// <remarks/>
        PLN,
        
        /// <remarks/>
        PLZ,
        
        /// <remarks/>
        PTE,
        
        /// <remarks/>
        PYG,
        
        /// <remarks/>
        QAR,
        
        /// <remarks/>
        RMB,
        
        /// <remarks/>
        ROL,
        
        /// <remarks/>
        RON,
        
        /// <remarks/>
        RSD,
        
        /// <remarks/>
        RUB,
        
        /// <remarks/>
        RUR,
        
        /// <remarks/>
        RWF,
        
        /// <remarks/>
        SAR,
        
        /// <remarks/>
        SBD,
        
        /// <remarks/>
        SCR,
        
        /// <remarks/>
        SDG,
        
        /// <remarks/>
        SDP,
        
        /// <remarks/>
        SEK,
        
        /// <remarks/>
        SGD,
        
        /// <remarks/>
        SHP,
        
        /// <remarks/>
        SIT,
        
        /// <remarks/>
        SKK,
        
        /// <remarks/>
        SLL,
        
        /// <remarks/>
        SOS,
        
        /// <remarks/>
        SRD,
        
        /// <remarks/>
        SRG,
        
        /// <remarks/>
        STD,
        
        /// <remarks/>
        SUR,
        
        /// <remarks/>
        SVC,
        
        /// <remarks/>
        SYP,
        
        /// <remarks/>
        SZL,
        
        /// <remarks/>
        THB,
        
        /// <remarks/>
        TJR,
        
        /// <remarks/>
        TJS,
        
        /// <remarks/>
        TMM,
        
        /// <remarks/>
        TMT,
        
        /// <remarks/>
        TND,
        
        /// <remarks/>
        TOP,
        
        /// <remarks/>
        TPE,
        
        /// <remarks/>
        TRL,
        
        /// <remarks/>
        TRY,
        
        /// <remarks/>
        TTD,
        
        /// <remarks/>
        TWD,
        
        /// <remarks/>
        TZS,
        
        /// <remarks/>
        UAH,
        
        /// <remarks/>
        UGS,
        
        /// <remarks/>
        UGX,
        
        /// <remarks/>
        USD,
        
        /// <remarks/>
        UYP,
        
        /// <remarks/>
        UYU,
        
        /// <remarks/>
        UZS,
        
        /// <remarks/>
        VEB,
        
        /// <remarks/>
        VEF,
        
        /// <remarks/>
        VND,
        
        /// <remarks/>
        VUV,
        
        /// <remarks/>
        WST,
        
        /// <remarks/>
        XAF,
        
        /// <remarks/>
        XCD,
        
        /// <remarks/>
        XOF,
        
        /// <remarks/>
        XPF,
        
        /// <remarks/>
        YER,
        
        /// <remarks/>
        ZAR,
        
        /// <remarks/>
        ZMK,
        
        /// <remarks/>
        ZRZ,
        
        /// <remarks/>
        ZWD,
        
        /// <remarks/>
        ZWL,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public enum LanguageCodeEnum {
        
        /// <remarks/>
        aa,
        
        /// <remarks/>
        ab,
        
        /// <remarks/>
        af,
        
        /// <remarks/>
        af_ZA,
        
        /// <remarks/>
        am,
        
        /// <remarks/>
        ar,
        
        /// <remarks/>
        ar_AE,
        
        /// <remarks/>
        ar_BH,
        
        /// <remarks/>
        ar_DZ,
        
        /// <remarks/>
        ar_EG,
        
        /// <remarks/>
        ar_IQ,
        
        /// <remarks/>
        ar_JO,
        
        /// <remarks/>
        ar_KW,
        
        /// <remarks/>
        ar_LB,
        
        /// <remarks/>
        ar_LY,
        
        /// <remarks/>
        ar_MA,
        
        /// <remarks/>
        ar_OM,
        
        /// <remarks/>
        ar_QA,
        
        /// <remarks/>
        ar_SA,
        
        /// <remarks/>
        ar_SD,
        
        /// <remarks/>
        ar_SY,
        
        /// <remarks/>
        ar_TN,
        
        /// <remarks/>
        ar_YE,
        
        /// <remarks/>
        ay,
        
        /// <remarks/>
        az,
        
        /// <remarks/>
        az_AZ_Cyrl,
        
        /// <remarks/>
        az_AZ_Latn,
        
        /// <remarks/>
        ba,
        
        /// <remarks/>
        be,
        
        /// <remarks/>
        be_BY,
        
        /// <remarks/>
        bg,
        
        /// <remarks/>
        bg_BG,
        
        /// <remarks/>
        bh,
        
        /// <remarks/>
        bi,
        
        /// <remarks/>
        bn,
        
        /// <remarks/>
        bo,
        
        /// <remarks/>
        br,
        
        /// <remarks/>
        ca,
        
        /// <remarks/>
        ca_ES,
        
        /// <remarks/>
        co,
        
        /// <remarks/>
        cs,
        
        /// <remarks/>
        cs_CZ,
        
        /// <remarks/>
        cy,
        
        /// <remarks/>
        da,
        
        /// <remarks/>
        da_DK,
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        de_AT,
        
        /// <remarks/>
        de_CH,
        
        /// <remarks/>
        de_DE,
        
        /// <remarks/>
        de_LI,
        
        /// <remarks/>
        de_LU,
        
        /// <remarks/>
        dz,
        
        /// <remarks/>
        el,
        
        /// <remarks/>
        el_CY,
        
        /// <remarks/>
        el_GR,
        
        /// <remarks/>
        en,
        
        /// <remarks/>
        en_AU,
        
        /// <remarks/>
        en_BZ,
        
        /// <remarks/>
        en_CA,
        
        /// <remarks/>
        en_CB,
        
        /// <remarks/>
        en_GB,
        
        /// <remarks/>
        en_IE,
        
        /// <remarks/>
        en_IN,
        
        /// <remarks/>
        en_JM,
        
        /// <remarks/>
        en_MT,
        
        /// <remarks/>
        en_NZ,
        
        /// <remarks/>
        en_PH,
        
        /// <remarks/>
        en_SG,
        
        /// <remarks/>
        en_TT,
        
        /// <remarks/>
        en_US,
        
        /// <remarks/>
        en_ZA,
        
        /// <remarks/>
        en_ZW,
        
        /// <remarks/>
        eo,
        
        /// <remarks/>
        es,
        
        /// <remarks/>
        es_AR,
        
        /// <remarks/>
        es_BO,
        
        /// <remarks/>
        es_CL,
        
        /// <remarks/>
        es_CO,
        
        /// <remarks/>
        es_CR,
        
        /// <remarks/>
        es_DO,
        
        /// <remarks/>
        es_EC,
        
        /// <remarks/>
        es_ES,
        
        /// <remarks/>
        es_GT,
        
        /// <remarks/>
        es_HN,
        
        /// <remarks/>
        es_MX,
        
        /// <remarks/>
        es_NI,
        
        /// <remarks/>
        es_PA,
        
        /// <remarks/>
        es_PE,
        
        /// <remarks/>
        es_PR,
        
        /// <remarks/>
        es_PY,
        
        /// <remarks/>
        es_SV,
        
        /// <remarks/>
        es_US,
        
        /// <remarks/>
        es_UY,
        
        /// <remarks/>
        es_VE,
        
        /// <remarks/>
        et,
        
        /// <remarks/>
        et_EE,
        
        /// <remarks/>
        eu,
        
        /// <remarks/>
        eu_ES,
        
        /// <remarks/>
        fa,
        
        /// <remarks/>
        fa_IR,
        
        /// <remarks/>
        fi,
        
        /// <remarks/>
        fi_FI,
        
        /// <remarks/>
        fj,
        
        /// <remarks/>
        fo,
        
        /// <remarks/>
        fo_FO,
        
        /// <remarks/>
        fr,
        
        /// <remarks/>
        fr_BE,
        
        /// <remarks/>
        fr_CA,
        
        /// <remarks/>
        fr_CH,
        
        /// <remarks/>
        fr_FR,
        
        /// <remarks/>
        fr_LU,
        
        /// <remarks/>
        fr_MC,
        
        /// <remarks/>
        fy,
        
        /// <remarks/>
        ga,
        
        /// <remarks/>
        ga_IE,
        
        /// <remarks/>
        gd,
        
        /// <remarks/>
        gl,
        
        /// <remarks/>
        gl_ES,
        
        /// <remarks/>
        gn,
        
        /// <remarks/>
        gu,
        
        /// <remarks/>
        gu_IN,
        
        /// <remarks/>
        ha,
        
        /// <remarks/>
        he,
        
        /// <remarks/>
        he_IL,
        
        /// <remarks/>
        hi,
        
        /// <remarks/>
        hi_IN,
        
        /// <remarks/>
        hr,
        
        /// <remarks/>
        hr_HR,
        
        /// <remarks/>
        hu,
        
        /// <remarks/>
        hu_HU,
        
        /// <remarks/>
        hy,
        
        /// <remarks/>
        hy_AM,
        
        /// <remarks/>
        ia,
        
        /// <remarks/>
        id,
        
        /// <remarks/>
        id_ID,
        
        /// <remarks/>
        ie,
        
        /// <remarks/>
        ik,
        
        /// <remarks/>
        in_ID,
        
        /// <remarks/>
        is_IS,
        
        /// <remarks/>
        it,
        
        /// <remarks/>
        it_CH,
        
        /// <remarks/>
        it_IT,
        
        /// <remarks/>
        iw,
        
        /// <remarks/>
        iw_IL,
        
        /// <remarks/>
        ja,
        
        /// <remarks/>
        ja_JP,
        
        /// <remarks/>
        ji,
        
        /// <remarks/>
        jw,
        
        /// <remarks/>
        ka,
        
        /// <remarks/>
        ka_GE,
        
        /// <remarks/>
        kk,
        
        /// <remarks/>
        kk_KZ,
        
        /// <remarks/>
        kl,
        
        /// <remarks/>
        km,
        
        /// <remarks/>
        kn,
        
        /// <remarks/>
        kn_IN,
        
        /// <remarks/>
        ko,
        
        /// <remarks/>
        ko_KR,
        
        /// <remarks/>
        ks,
        
        /// <remarks/>
        ku,
        
        /// <remarks/>
        ky,
        
        /// <remarks/>
        ky_KG,
        
        /// <remarks/>
        la,
        
        /// <remarks/>
        ln,
        
        /// <remarks/>
        lo,
        
        /// <remarks/>
        lt,
        
        /// <remarks/>
        lt_LT,
        
        /// <remarks/>
        lv,
        
        /// <remarks/>
        lv_LV,
        
        /// <remarks/>
        mg,
        
        /// <remarks/>
        mi,
        
        /// <remarks/>
        mk,
        
        /// <remarks/>
        mk_MK,
        
        /// <remarks/>
        ml,
        
        /// <remarks/>
        mn,
        
        /// <remarks/>
        mn_MN,
        
        /// <remarks/>
        mo,
        
        /// <remarks/>
        mr,
        
        /// <remarks/>
        mr_IN,
        
        /// <remarks/>
        ms,
        
        /// <remarks/>
        ms_BN,
        
        /// <remarks/>
        ms_MY,
        
        /// <remarks/>
        mt,
        
        /// <remarks/>
        mt_MT,
        
        /// <remarks/>
        my,
        
        /// <remarks/>
        na,
        
        /// <remarks/>
        nb_NO,
        
        /// <remarks/>
        ne,
        
        /// <remarks/>
        nl,
        
        /// <remarks/>
        nl_BE,
        
        /// <remarks/>
        nl_NL,
        
        /// <remarks/>
        nn_NO,
        
        /// <remarks/>
        no,
        
        /// <remarks/>
        no_NO,
        
        /// <remarks/>
        oc,
        
        /// <remarks/>
        om,
        
        /// <remarks/>
        or,
        
        /// <remarks/>
        pa,
        
        /// <remarks/>
        pa_IN,
        
        /// <remarks/>
        pl,
        
        /// <remarks/>
        pl_PL,
        
        /// <remarks/>
        ps,
        
        /// <remarks/>
        pt,
        
        /// <remarks/>
        pt_BR,
        
        /// <remarks/>
        pt_PT,
        
        /// <remarks/>
        qu,
        
        /// <remarks/>
        rm,
        
        /// <remarks/>
        rn,
        
        /// <remarks/>
        ro,
        
        /// <remarks/>
        ro_RO,
        
        /// <remarks/>
        ru,
        
        /// <remarks/>
        ru_RU,
        
        /// <remarks/>
        rw,
        
        /// <remarks/>
        sa,
        
        /// <remarks/>
        sa_IN,
        
        /// <remarks/>
        sd,
        
        /// <remarks/>
        sg,
        
        /// <remarks/>
        sh,
        
        /// <remarks/>
        si,
        
        /// <remarks/>
        sk,
        
        /// <remarks/>
        sk_SK,
        
        /// <remarks/>
        sl,
        
        /// <remarks/>
        sl_SI,
        
        /// <remarks/>
        sm,
        
        /// <remarks/>
        sn,
        
        /// <remarks/>
        so,
        
        /// <remarks/>
        sq,
        
        /// <remarks/>
        sq_AL,
        
        /// <remarks/>
        sr,
        
        /// <remarks/>
        sr_BA,
        
        /// <remarks/>
        sr_CS,
        
        /// <remarks/>
        sr_ME,
        
        /// <remarks/>
        sr_RS,
        
        /// <remarks/>
        sr_SP_Cyrl,
        
        /// <remarks/>
        sr_SP_Latn,
        
        /// <remarks/>
        ss,
        
        /// <remarks/>
        st,
        
        /// <remarks/>
        su,
        
        /// <remarks/>
        sv,
        
        /// <remarks/>
        sv_FI,
        
        /// <remarks/>
        sv_SE,
        
        /// <remarks/>
        sw,
        
        /// <remarks/>
        sw_KE,
        
        /// <remarks/>
        ta,
        
        /// <remarks/>
        ta_IN,
        
        /// <remarks/>
        te,
        
        /// <remarks/>
        te_IN,
        
        /// <remarks/>
        tg,
        
        /// <remarks/>
        th,
        
        /// <remarks/>
        th_TH,
        
        /// <remarks/>
        ti,
        
        /// <remarks/>
        tk,
        
        /// <remarks/>
        tl,
        
        /// <remarks/>
        tn,
        
        /// <remarks/>
        to,
        
        /// <remarks/>
        tr,
        
        /// <remarks/>
        tr_TR,
        
        /// <remarks/>
        ts,
        
        /// <remarks/>
        tt,
        
        /// <remarks/>
        tt_RU,
        
        /// <remarks/>
        tw,
        
        /// <remarks/>
        uk,
        
        /// <remarks/>
        uk_UA,
        
        /// <remarks/>
        ur,
        
        /// <remarks/>
        ur_PK,
        
        /// <remarks/>
        uz,
        
        /// <remarks/>
        uz_UZ_Cyrl,
        
        /// <remarks/>
        uz_UZ_Latn,
        
        /// <remarks/>
        vi,
        
        /// <remarks/>
        vi_VN,
        
        /// <remarks/>
        vo,
        
        /// <remarks/>
        wo,
        
        /// <remarks/>
        xh,
        
        /// <remarks/>
        yo,
        
        /// <remarks/>
        zh,
        
        /// <remarks/>
        zh_CHS,
        
        /// <remarks/>
        zh_CHT,
        
        /// <remarks/>
        zh_CN,
        
        /// <remarks/>
        zh_HK,
        
        /// <remarks/>
        zh_MO,
        
        /// <remarks/>
        zh_SG,
        
        /// <remarks/>
        zh_TW,
        
        /// <remarks/>
        zu,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum CoinSizeRestrictionEnum {
        
        /// <remarks/>
        Size_150mm_to_240mm,
        
        /// <remarks/>
        Size_150mm_to_270mm,
        
        /// <remarks/>
        Size_150mm_to_300mm,
        
        /// <remarks/>
        Size_150mm_to_325mm,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum PrimeCardTicketProduction {
        
        /// <remarks/>
        PRESENTED_CARD,
        
        /// <remarks/>
        TICKETS,
        
        /// <remarks/>
        PRESENTED_CARD_TICKETS,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum PrimeCardSalesModeEnum {
        
        /// <remarks/>
        Reload,
        
        /// <remarks/>
        Vending,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AreaStateEvent {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        SignalLightGreen,
        
        /// <remarks/>
        SignalLightRed,
        
        /// <remarks/>
        SignalLightOff,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum EmergencyBehaviorEnum {
        
        /// <remarks/>
        Locked,
        
        /// <remarks/>
        Open,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum TurnstileOperationModeAvailableEnum {
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Free,
        
        /// <remarks/>
        Locked,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ModeInputEnum {
        
        /// <remarks/>
        NotUsed,
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Free,
        
        /// <remarks/>
        Locked,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ModeOutputEnum {
        
        /// <remarks/>
        NotUsed,
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Free,
        
        /// <remarks/>
        Locked,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum EndreleaseDirectionEnum {
        
        /// <remarks/>
        Entry,
        
        /// <remarks/>
        Exit,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum RotationDirectionEnum {
        
        /// <remarks/>
        Clockwise,
        
        /// <remarks/>
        CounterClockwise,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum LightningModeEnum {
        
        /// <remarks/>
        Off,
        
        /// <remarks/>
        On,
        
        /// <remarks/>
        Automatic,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum DisplayOrientationHorizontal {
        
        /// <remarks/>
        Left,
        
        /// <remarks/>
        Center,
        
        /// <remarks/>
        Right,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum DisplayOrientationVertical {
        
        /// <remarks/>
        Top,
        
        /// <remarks/>
        Middle,
        
        /// <remarks/>
        Bottom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ReadingFlagsRfidEnum {
        
        /// <remarks/>
        Uid,
        
        /// <remarks/>
        Data,
        
        /// <remarks/>
        UidAndData,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ReadingLayerRetryEnum {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        One,
        
        /// <remarks/>
        Two,
        
        /// <remarks/>
        Three,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ChipIdTypeEnum {
        
        /// <remarks/>
        ISO14443A,
        
        /// <remarks/>
        ISO14443B,
        
        /// <remarks/>
        ISO15693,
    }
}
