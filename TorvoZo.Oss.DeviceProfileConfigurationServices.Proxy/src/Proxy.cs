namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CashContainerConfiguration {
        
        private string idField;
        
        private ApmTypeEnum apmTypeField;
        
        private CashContainerCodeEnum cashContainerCodeField;
        
        private long maxLevelField;
        
        private bool maxLevelFieldSpecified;
        
        private long maxWarnLevelField;
        
        private bool maxWarnLevelFieldSpecified;
        
        private long minLevelField;
        
        private bool minLevelFieldSpecified;
        
        private long minWarnLevelField;
        
        private bool minWarnLevelFieldSpecified;
        
        private Denomination singleDenominationField;
        
        private long payoutLevelField;
        
        private bool payoutLevelFieldSpecified;
        
        private long defaultFillLevelField;
        
        private bool defaultFillLevelFieldSpecified;
        
        private bool usedAsEscrowField;
        
        private CoinSizeRestrictionEnum coinSizeRestrictionField;
        
        private bool coinSizeRestrictionFieldSpecified;
        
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
        public ApmTypeEnum ApmType {
            get {
                return this.apmTypeField;
            }
            set {
                this.apmTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CashContainerCodeEnum CashContainerCode {
            get {
                return this.cashContainerCodeField;
            }
            set {
                this.cashContainerCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long MaxLevel {
            get {
                return this.maxLevelField;
            }
            set {
                this.maxLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxLevelSpecified {
            get {
                return this.maxLevelFieldSpecified;
            }
            set {
                this.maxLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long MaxWarnLevel {
            get {
                return this.maxWarnLevelField;
            }
            set {
                this.maxWarnLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxWarnLevelSpecified {
            get {
                return this.maxWarnLevelFieldSpecified;
            }
            set {
                this.maxWarnLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long MinLevel {
            get {
                return this.minLevelField;
            }
            set {
                this.minLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinLevelSpecified {
            get {
                return this.minLevelFieldSpecified;
            }
            set {
                this.minLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long MinWarnLevel {
            get {
                return this.minWarnLevelField;
            }
            set {
                this.minWarnLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinWarnLevelSpecified {
            get {
                return this.minWarnLevelFieldSpecified;
            }
            set {
                this.minWarnLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Denomination SingleDenomination {
            get {
                return this.singleDenominationField;
            }
            set {
                this.singleDenominationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public long PayoutLevel {
            get {
                return this.payoutLevelField;
            }
            set {
                this.payoutLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayoutLevelSpecified {
            get {
                return this.payoutLevelFieldSpecified;
            }
            set {
                this.payoutLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public long DefaultFillLevel {
            get {
                return this.defaultFillLevelField;
            }
            set {
                this.defaultFillLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultFillLevelSpecified {
            get {
                return this.defaultFillLevelFieldSpecified;
            }
            set {
                this.defaultFillLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool UsedAsEscrow {
            get {
                return this.usedAsEscrowField;
            }
            set {
                this.usedAsEscrowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public CoinSizeRestrictionEnum CoinSizeRestriction {
            get {
                return this.coinSizeRestrictionField;
            }
            set {
                this.coinSizeRestrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoinSizeRestrictionSpecified {
            get {
                return this.coinSizeRestrictionFieldSpecified;
            }
            set {
                this.coinSizeRestrictionFieldSpecified = value;
            }
        }

        public CashContainerConfiguration() {
        }

        internal TorvoZo.Oss.DeviceProfileConfiguration.CashContainerConfiguration Convert()
        {
            var                     newCashContainerConfiguration = new TorvoZo.Oss.DeviceProfileConfiguration.CashContainerConfiguration(CashContainerCodeEnumHelper.Convert(CashContainerCode), ApmTypeEnumHelper.Convert(ApmType), UsedAsEscrow);

            if (!string.IsNullOrEmpty(Id))
                newCashContainerConfiguration.Id = new Guid(Id);

            // configure optional values

            if (DefaultFillLevelSpecified)
                newCashContainerConfiguration.DefaultFillLevel = (ulong)DefaultFillLevel;

            if (MaxLevelSpecified)
                newCashContainerConfiguration.MaximalLevel = (ulong)MaxLevel;

            if (MaxWarnLevelSpecified)
                newCashContainerConfiguration.MaximalWarningLevel = (ulong)MaxWarnLevel;

            if (MinLevelSpecified)
                newCashContainerConfiguration.MinimalLevel = (ulong)MinLevel;

            if (MinWarnLevelSpecified)
                newCashContainerConfiguration.MinimalWarningLevel = (ulong)MinWarnLevel;

            if (PayoutLevelSpecified)
                newCashContainerConfiguration.PayoutLevel = (ulong)PayoutLevel;

            if (SingleDenomination != null)
                newCashContainerConfiguration.SingleDenomination = SingleDenomination.Convert();

            if (CoinSizeRestrictionSpecified)
                newCashContainerConfiguration.CoinSizeRestriction = (TorvoZo.Oss.DeviceProfileConfiguration.CoinSizeRestriction) Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfiguration.CoinSizeRestriction), CoinSizeRestriction.ToString(), true);

            return newCashContainerConfiguration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/financial")]
    public class Denomination {
        
        private string codeField;
        
        private CurrencyCodeEnum currencyCodeField;
        
        private decimal nominalValueField;
        
        private DenominationTypeEnum typeField;
        
        private System.DateTime lastModifiedField;
        
        private bool lastModifiedFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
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
        public decimal NominalValue {
            get {
                return this.nominalValueField;
            }
            set {
                this.nominalValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DenominationTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime LastModified {
            get {
                return this.lastModifiedField;
            }
            set {
                this.lastModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastModifiedSpecified {
            get {
                return this.lastModifiedFieldSpecified;
            }
            set {
                this.lastModifiedFieldSpecified = value;
            }
        }

        public Denomination() {
        }

        internal Denomination(TorvoZo.Common.Financial.Denomination denomination)
        {
            if (denomination == null)
                throw new ArgumentNullException(nameof(denomination));

            Code = denomination.Code;
            CurrencyCode = CurrencyCodeConverter.Convert(denomination.Currency);
            NominalValue = denomination.NominalValue;
            Type = DenominationTypeEnumHelper.Convert(denomination.Type);
        }

        internal TorvoZo.Common.Financial.Denomination Convert()
        {
            return new TorvoZo.Common.Financial.Denomination(new TorvoZo.Common.Financial.Currency(CurrencyCodeConverter.Convert(CurrencyCode)), NominalValue, DenominationTypeEnumHelper.Convert(Type));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ColumnProduct {
        
        private string productIdField;
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        private string printMaskIdField;
        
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
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PrintMaskId {
            get {
                return this.printMaskIdField;
            }
            set {
                this.printMaskIdField = value;
            }
        }

        public ColumnProduct() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeneralProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalConnectorsServiceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommendIntercomServiceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhotoServiceAspiProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhotoServiceCleanupProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OSCIServiceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CoderUnlimitedProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessProfile))]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SalesProfile))]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileHeader))]
    public abstract class Profile {
        
        private string idField;
        
        private ProfileTypeEnum typeField;

        private bool typeFieldSpecified;
        
        private string nameField;
        
        private string descriptionField;
        
        private string tenantIdField;
        
        private Assignment[] assignmentsField;
        
        private System.DateTime lastUpdatedField;
        
        private bool lastUpdatedFieldSpecified;
        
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
        public ProfileTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TenantId {
            get {
                return this.tenantIdField;
            }
            set {
                this.tenantIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Assignments", Order=5)]
        public Assignment[] Assignments {
            get {
                return this.assignmentsField;
            }
            set {
                this.assignmentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime LastUpdated {
            get {
                return this.lastUpdatedField;
            }
            set {
                this.lastUpdatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdatedSpecified {
            get {
                return this.lastUpdatedFieldSpecified;
            }
            set {
                this.lastUpdatedFieldSpecified = value;
            }
        }

        public Profile() {
        }

        /// <summary>Converts the profile to its OSS counterpart; null where there is none.</summary>
        internal virtual TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfile Convert() {
            return null;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class Assignment {
        
        private AssignmentLevelEnum assignmentLevelField;
        
        private string assigneeIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AssignmentLevelEnum AssignmentLevel {
            get {
                return this.assignmentLevelField;
            }
            set {
                this.assignmentLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string AssigneeId {
            get {
                return this.assigneeIdField;
            }
            set {
                this.assigneeIdField = value;
            }
        }

        public Assignment() {
        }

        internal TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileAssignment Convert()
        {
            return new TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileAssignment((TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileAssignmentLevel) Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfiguration.DeviceProfileAssignmentLevel), AssignmentLevel.ToString(), true), new Guid(AssigneeId));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalConnectorsServiceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommendIntercomServiceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhotoServiceAspiProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhotoServiceCleanupProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OSCIServiceProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CoderUnlimitedProfile))]
    public abstract class GeneralProfile : Profile {

        protected GeneralProfile() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ExternalConnectorsServiceProfile : GeneralProfile {
        
        private long getCommandsIntervalField;
        
        private bool getCommandsIntervalFieldSpecified;
        
        private long pingIntervalField;
        
        private bool pingIntervalFieldSpecified;
        
        private long queryIntervalField;
        
        private bool queryIntervalFieldSpecified;
        
        private long defaultTimeoutField;
        
        private bool defaultTimeoutFieldSpecified;
        
        private long connectorActiveIntervalField;
        
        private bool connectorActiveIntervalFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long GetCommandsInterval {
            get {
                return this.getCommandsIntervalField;
            }
            set {
                this.getCommandsIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GetCommandsIntervalSpecified {
            get {
                return this.getCommandsIntervalFieldSpecified;
            }
            set {
                this.getCommandsIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long PingInterval {
            get {
                return this.pingIntervalField;
            }
            set {
                this.pingIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PingIntervalSpecified {
            get {
                return this.pingIntervalFieldSpecified;
            }
            set {
                this.pingIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long QueryInterval {
            get {
                return this.queryIntervalField;
            }
            set {
                this.queryIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QueryIntervalSpecified {
            get {
                return this.queryIntervalFieldSpecified;
            }
            set {
                this.queryIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long DefaultTimeout {
            get {
                return this.defaultTimeoutField;
            }
            set {
                this.defaultTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultTimeoutSpecified {
            get {
                return this.defaultTimeoutFieldSpecified;
            }
            set {
                this.defaultTimeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long ConnectorActiveInterval {
            get {
                return this.connectorActiveIntervalField;
            }
            set {
                this.connectorActiveIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectorActiveIntervalSpecified {
            get {
                return this.connectorActiveIntervalFieldSpecified;
            }
            set {
                this.connectorActiveIntervalFieldSpecified = value;
            }
        }

        public ExternalConnectorsServiceProfile() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CommendIntercomServiceProfile : GeneralProfile {
        
        private long iSConnectionTimeoutField;
        
        private long iSServerAliveTimeoutField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long ISConnectionTimeout {
            get {
                return this.iSConnectionTimeoutField;
            }
            set {
                this.iSConnectionTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long ISServerAliveTimeout {
            get {
                return this.iSServerAliveTimeoutField;
            }
            set {
                this.iSServerAliveTimeoutField = value;
            }
        }

        public CommendIntercomServiceProfile() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class PhotoServiceAspiProfile : GeneralProfile {
        
        private string aspiEndpointField;
        
        private long retriesAfterErrorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AspiEndpoint {
            get {
                return this.aspiEndpointField;
            }
            set {
                this.aspiEndpointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long RetriesAfterError {
            get {
                return this.retriesAfterErrorField;
            }
            set {
                this.retriesAfterErrorField = value;
            }
        }

        public PhotoServiceAspiProfile() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class PhotoServiceCleanupProfile : GeneralProfile {
        
        private bool cleanerEnabledField;
        
        private bool keepVeryFirstField;
        
        private bool keepFirstOfDayField;
        
        private bool keepLastOfDayField;
        
        private long expirationInHoursField;
        
        private long extendedExpirationInHoursField;
        
        private long cleaningFrequencyInHoursField;
        
        private long startTimeMinutesFromMidnightField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool CleanerEnabled {
            get {
                return this.cleanerEnabledField;
            }
            set {
                this.cleanerEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool KeepVeryFirst {
            get {
                return this.keepVeryFirstField;
            }
            set {
                this.keepVeryFirstField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool KeepFirstOfDay {
            get {
                return this.keepFirstOfDayField;
            }
            set {
                this.keepFirstOfDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool KeepLastOfDay {
            get {
                return this.keepLastOfDayField;
            }
            set {
                this.keepLastOfDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long ExpirationInHours {
            get {
                return this.expirationInHoursField;
            }
            set {
                this.expirationInHoursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long ExtendedExpirationInHours {
            get {
                return this.extendedExpirationInHoursField;
            }
            set {
                this.extendedExpirationInHoursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long CleaningFrequencyInHours {
            get {
                return this.cleaningFrequencyInHoursField;
            }
            set {
                this.cleaningFrequencyInHoursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long StartTimeMinutesFromMidnight {
            get {
                return this.startTimeMinutesFromMidnightField;
            }
            set {
                this.startTimeMinutesFromMidnightField = value;
            }
        }

        public PhotoServiceCleanupProfile() {
        }
    }
}
