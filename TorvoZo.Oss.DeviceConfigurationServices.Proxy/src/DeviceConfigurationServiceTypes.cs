namespace TorvoZo.Oss.DeviceConfigurationServices.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/exceptions")]
    public partial class ExceptionInfo {
        
        private string errorNumberField;
        
        private string errorMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
    public partial class AuthenticationHeader {
        
        private string clientNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string workingClientNameField;
        
        private string partnerSystemField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string WorkingClientName {
            get {
                return this.workingClientNameField;
            }
            set {
                this.workingClientNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PartnerSystem {
            get {
                return this.partnerSystemField;
            }
            set {
                this.partnerSystemField = value;
            }
        }
        
        public AuthenticationHeader() {
        }
        
        public AuthenticationHeader(string clientName, string workingClientName, string userName, string password, string partnerSystem) {
            this.ClientName = clientName;
            this.WorkingClientName = workingClientName;
            this.UserName = userName;
            this.Password = password;
            this.PartnerSystem = partnerSystem;
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StandaloneHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtendableHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrierHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD832))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD521))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SmartCpuHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD849))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD866))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnGateHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD582))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoorOpenerHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD804))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HardwarePrintExtension))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD529))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class HardwarePrint {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtendableHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrierHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD832))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD521))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SmartCpuHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD849))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD866))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnGateHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD582))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoorOpenerHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD804))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class StandaloneHardwarePrint : HardwarePrint {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD804))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class DoorOpenerHardwarePrint : StandaloneHardwarePrint {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD529))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class HardwarePrintExtension : HardwarePrint {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HardwarePrintControlBase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoorControl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoopControl))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class ControlBase {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoorControl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoopControl))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class HardwarePrintControlBase : ControlBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SimpleDevice : Device {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class LiteGateSale : PointOfSale {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class PowerGateSale : PointOfSale {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class ColumnGateSale : PointOfSale {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class ManualCash : PointOfSale {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class EasyTicketCash : PointOfSale {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class Apm : PointOfSale {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class FileDeploymentMessage {
        
        private string fileNameField;
        
        private DeploymentTaskStateEnum deploymentTaskStateField;
        
        private string commentField;
        
        private System.DateTime stateTransitionDateField;
        
        private bool stateTransitionDateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DeploymentTaskStateEnum DeploymentTaskState {
            get {
                return this.deploymentTaskStateField;
            }
            set {
                this.deploymentTaskStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime StateTransitionDate {
            get {
                return this.stateTransitionDateField;
            }
            set {
                this.stateTransitionDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StateTransitionDateSpecified {
            get {
                return this.stateTransitionDateFieldSpecified;
            }
            set {
                this.stateTransitionDateFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum DeviceTypeEnum {
        
        Concentrator,
        
        SimpleManagedDevice,
        
        PointOfAccess,
        
        PointOfSale,
        
        SimpleDevice,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum DeviceDomainEnum {
        
        Access,
        
        Sales,
        
        Service,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum OSEnvironmentEnum {
        
        Windows,
        
        Linux,
        
        Embedded,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum ConcentratorTypeEnum {
        
        ServiceBox,
        
        DEIBox,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum SimpleManagedDeviceTypeEnum {
        
        ServiceDevice,
        
        InfoDevice,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum ServiceDeviceTypeEnum {
        
        ZenitelIntercomService,
        
        SNMPService,
        
        PLCService,
        
        PhotoService,
        
        CCTVService,
        
        OSCIService,
        
        CommendIntercomService,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum InfoDeviceTypeEnum {
        
        CounterDisplay,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum PoaTypeEnum {
        
        DoorReader,
        
        DoorOpener,
        
        EasyGate,
        
        VarioGate,
        
        LiteGateAccess,
        
        PowerGateAccess,
        
        ColumnGateAccess,
        
        FlexGate,
        
        FreemotionGate,
        
        CombinedPointOfAccess,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum PosTypeEnum {
        
        LiteGateSale,
        
        PowerGateSale,
        
        ColumnGateSale,
        
        ManualCash,
        
        EasyTicketCash,
        
        Apm,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum DirectionModeEnum {
        
        Entry,
        
        Exit,
        
        Bidirectional,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum FixedDirectionEnum {
        
        Left,
        
        Right,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum HardwarePrintInputEnum {
        
        NotUsed,
        
        CloseSwitch,
        
        OpenSwitch,
        
        LightSensor,
        
        Loop,
        
        Emergency,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum HardwarePrintOutputEnum {
        
        NotUsed,
        
        Alarm,
        
        Light,
        
        Release,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum TurnstileTypeEnum {
        
        Tripod,
        
        Barrier,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum TurnstileHardwareTypeEnum {
        
        Mechanical,
        
        Motorized,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum NumberOfBarsEnum {
        
        One,
        
        Two,
        
        Three,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum VarioGateTypeEnum {
        
        Single,
        
        Double,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum FreemotionTypeEnum {
        
        Standard,
        
        Wide,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum CameraTypeEnum {
        
        Photo,
        
        Video,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum DisplayTypeEnum {
        
        Text,
        
        Graphic,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public enum DeploymentTaskStateEnum {
        
        Xmpp_Configuration_Error,
        
        Scheduled,
        
        Broadcasted,
        
        Not_Broadcasted,
        
        Initiated,
        
        Postponed,
        
        Download,
        
        Preinstall,
        
        Postinstall,
        
        Reboot,
        
        Finished,
        
        Failed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetVersionRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetVersionResponse {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        private string systemVersionField;
        
        private string systemBuildNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MicroVersion {
            get {
                return this.microVersionField;
            }
            set {
                this.microVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SystemVersion {
            get {
                return this.systemVersionField;
            }
            set {
                this.systemVersionField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetDeviceByDeviceIdRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetDeviceByDeviceIdResponse {
        
        private Device deviceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Device Device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetPointOfSaleByDeviceIdRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetPointOfSaleByDeviceIdResponse {
        
        private PointOfSale pointOfSaleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfSale PointOfSale {
            get {
                return this.pointOfSaleField;
            }
            set {
                this.pointOfSaleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetPointOfAccessByDeviceIdRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetPointOfAccessByDeviceIdResponse {
        
        private PointOfAccess pointOfAccessField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfAccess PointOfAccess {
            get {
                return this.pointOfAccessField;
            }
            set {
                this.pointOfAccessField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetConcentratorByDeviceIdRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetConcentratorByDeviceIdResponse {
        
        private Concentrator concentratorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Concentrator Concentrator {
            get {
                return this.concentratorField;
            }
            set {
                this.concentratorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetSimpleManagedDeviceByDeviceIdRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetSimpleManagedDeviceByDeviceIdResponse {
        
        private SimpleManagedDevice simpleManagedDeviceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SimpleManagedDevice SimpleManagedDevice {
            get {
                return this.simpleManagedDeviceField;
            }
            set {
                this.simpleManagedDeviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetDeviceConnectionDataRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetDeviceConnectionDataResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetDeviceSoftwareRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetDeviceSoftwareResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetTraceConfigRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetTraceConfigResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GenerateMediaServiceAuthorizationRequest {
        
        private string deviceIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GenerateMediaServiceAuthorizationResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetTenantConfigurationRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class GetTenantConfigurationResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class SaveDeploymentMessageRequest {
        
        private string deviceIdField;
        
        private string deploymentJobIdField;
        
        private FileDeploymentMessage[] deploymentMessagesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DeploymentJobId {
            get {
                return this.deploymentJobIdField;
            }
            set {
                this.deploymentJobIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DeploymentMessages", Order=2)]
        public FileDeploymentMessage[] DeploymentMessages {
            get {
                return this.deploymentMessagesField;
            }
            set {
                this.deploymentMessagesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class SaveDeploymentMessageResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class ReportInstalledSoftwareFilesRequest {
        
        private string deviceIdField;
        
        private string[] softwareFileNamesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SoftwareFileNames", Order=1)]
        public string[] SoftwareFileNames {
            get {
                return this.softwareFileNamesField;
            }
            set {
                this.softwareFileNamesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg")]
    public partial class ReportInstalledSoftwareFilesResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetVersionRequest GetVersionRequest;
        
        public GetVersionRequest1() {
        }
        
        public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetVersionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetVersionResponse GetVersionResponse;
        
        public GetVersionResponse1() {
        }
        
        public GetVersionResponse1(GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeviceByDeviceIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetDeviceByDeviceIdRequest GetDeviceByDeviceIdRequest;
        
        public GetDeviceByDeviceIdRequest1() {
        }
        
        public GetDeviceByDeviceIdRequest1(AuthenticationHeader AuthenticationHeader, GetDeviceByDeviceIdRequest GetDeviceByDeviceIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetDeviceByDeviceIdRequest = GetDeviceByDeviceIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeviceByDeviceIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetDeviceByDeviceIdResponse GetDeviceByDeviceIdResponse;
        
        public GetDeviceByDeviceIdResponse1() {
        }
        
        public GetDeviceByDeviceIdResponse1(GetDeviceByDeviceIdResponse GetDeviceByDeviceIdResponse) {
            this.GetDeviceByDeviceIdResponse = GetDeviceByDeviceIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleByDeviceIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetPointOfSaleByDeviceIdRequest GetPointOfSaleByDeviceIdRequest;
        
        public GetPointOfSaleByDeviceIdRequest1() {
        }
        
        public GetPointOfSaleByDeviceIdRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfSaleByDeviceIdRequest GetPointOfSaleByDeviceIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfSaleByDeviceIdRequest = GetPointOfSaleByDeviceIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfSaleByDeviceIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetPointOfSaleByDeviceIdResponse GetPointOfSaleByDeviceIdResponse;
        
        public GetPointOfSaleByDeviceIdResponse1() {
        }
        
        public GetPointOfSaleByDeviceIdResponse1(GetPointOfSaleByDeviceIdResponse GetPointOfSaleByDeviceIdResponse) {
            this.GetPointOfSaleByDeviceIdResponse = GetPointOfSaleByDeviceIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfAccessByDeviceIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetPointOfAccessByDeviceIdRequest GetPointOfAccessByDeviceIdRequest;
        
        public GetPointOfAccessByDeviceIdRequest1() {
        }
        
        public GetPointOfAccessByDeviceIdRequest1(AuthenticationHeader AuthenticationHeader, GetPointOfAccessByDeviceIdRequest GetPointOfAccessByDeviceIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPointOfAccessByDeviceIdRequest = GetPointOfAccessByDeviceIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPointOfAccessByDeviceIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetPointOfAccessByDeviceIdResponse GetPointOfAccessByDeviceIdResponse;
        
        public GetPointOfAccessByDeviceIdResponse1() {
        }
        
        public GetPointOfAccessByDeviceIdResponse1(GetPointOfAccessByDeviceIdResponse GetPointOfAccessByDeviceIdResponse) {
            this.GetPointOfAccessByDeviceIdResponse = GetPointOfAccessByDeviceIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConcentratorByDeviceIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetConcentratorByDeviceIdRequest GetConcentratorByDeviceIdRequest;
        
        public GetConcentratorByDeviceIdRequest1() {
        }
        
        public GetConcentratorByDeviceIdRequest1(AuthenticationHeader AuthenticationHeader, GetConcentratorByDeviceIdRequest GetConcentratorByDeviceIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetConcentratorByDeviceIdRequest = GetConcentratorByDeviceIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetConcentratorByDeviceIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetConcentratorByDeviceIdResponse GetConcentratorByDeviceIdResponse;
        
        public GetConcentratorByDeviceIdResponse1() {
        }
        
        public GetConcentratorByDeviceIdResponse1(GetConcentratorByDeviceIdResponse GetConcentratorByDeviceIdResponse) {
            this.GetConcentratorByDeviceIdResponse = GetConcentratorByDeviceIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSimpleManagedDeviceByDeviceIdRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetSimpleManagedDeviceByDeviceIdRequest GetSimpleManagedDeviceByDeviceIdRequest;
        
        public GetSimpleManagedDeviceByDeviceIdRequest1() {
        }
        
        public GetSimpleManagedDeviceByDeviceIdRequest1(AuthenticationHeader AuthenticationHeader, GetSimpleManagedDeviceByDeviceIdRequest GetSimpleManagedDeviceByDeviceIdRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetSimpleManagedDeviceByDeviceIdRequest = GetSimpleManagedDeviceByDeviceIdRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSimpleManagedDeviceByDeviceIdResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetSimpleManagedDeviceByDeviceIdResponse GetSimpleManagedDeviceByDeviceIdResponse;
        
        public GetSimpleManagedDeviceByDeviceIdResponse1() {
        }
        
        public GetSimpleManagedDeviceByDeviceIdResponse1(GetSimpleManagedDeviceByDeviceIdResponse GetSimpleManagedDeviceByDeviceIdResponse) {
            this.GetSimpleManagedDeviceByDeviceIdResponse = GetSimpleManagedDeviceByDeviceIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeviceConnectionDataRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetDeviceConnectionDataRequest GetDeviceConnectionDataRequest;
        
        public GetDeviceConnectionDataRequest1() {
        }
        
        public GetDeviceConnectionDataRequest1(AuthenticationHeader AuthenticationHeader, GetDeviceConnectionDataRequest GetDeviceConnectionDataRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetDeviceConnectionDataRequest = GetDeviceConnectionDataRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeviceConnectionDataResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetDeviceConnectionDataResponse GetDeviceConnectionDataResponse;
        
        public GetDeviceConnectionDataResponse1() {
        }
        
        public GetDeviceConnectionDataResponse1(GetDeviceConnectionDataResponse GetDeviceConnectionDataResponse) {
            this.GetDeviceConnectionDataResponse = GetDeviceConnectionDataResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeviceSoftwareRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetDeviceSoftwareRequest GetDeviceSoftwareRequest;
        
        public GetDeviceSoftwareRequest1() {
        }
        
        public GetDeviceSoftwareRequest1(AuthenticationHeader AuthenticationHeader, GetDeviceSoftwareRequest GetDeviceSoftwareRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetDeviceSoftwareRequest = GetDeviceSoftwareRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeviceSoftwareResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetDeviceSoftwareResponse GetDeviceSoftwareResponse;
        
        public GetDeviceSoftwareResponse1() {
        }
        
        public GetDeviceSoftwareResponse1(GetDeviceSoftwareResponse GetDeviceSoftwareResponse) {
            this.GetDeviceSoftwareResponse = GetDeviceSoftwareResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveDeploymentMessageRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public SaveDeploymentMessageRequest SaveDeploymentMessageRequest;
        
        public SaveDeploymentMessageRequest1() {
        }
        
        public SaveDeploymentMessageRequest1(AuthenticationHeader AuthenticationHeader, SaveDeploymentMessageRequest SaveDeploymentMessageRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveDeploymentMessageRequest = SaveDeploymentMessageRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SaveDeploymentMessageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public SaveDeploymentMessageResponse SaveDeploymentMessageResponse;
        
        public SaveDeploymentMessageResponse1() {
        }
        
        public SaveDeploymentMessageResponse1(SaveDeploymentMessageResponse SaveDeploymentMessageResponse) {
            this.SaveDeploymentMessageResponse = SaveDeploymentMessageResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReportInstalledSoftwareFilesRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public ReportInstalledSoftwareFilesRequest ReportInstalledSoftwareFilesRequest;
        
        public ReportInstalledSoftwareFilesRequest1() {
        }
        
        public ReportInstalledSoftwareFilesRequest1(AuthenticationHeader AuthenticationHeader, ReportInstalledSoftwareFilesRequest ReportInstalledSoftwareFilesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.ReportInstalledSoftwareFilesRequest = ReportInstalledSoftwareFilesRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ReportInstalledSoftwareFilesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public ReportInstalledSoftwareFilesResponse ReportInstalledSoftwareFilesResponse;
        
        public ReportInstalledSoftwareFilesResponse1() {
        }
        
        public ReportInstalledSoftwareFilesResponse1(ReportInstalledSoftwareFilesResponse ReportInstalledSoftwareFilesResponse) {
            this.ReportInstalledSoftwareFilesResponse = ReportInstalledSoftwareFilesResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTenantConfigurationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetTenantConfigurationRequest GetTenantConfigurationRequest;
        
        public GetTenantConfigurationRequest1() {
        }
        
        public GetTenantConfigurationRequest1(AuthenticationHeader AuthenticationHeader, GetTenantConfigurationRequest GetTenantConfigurationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTenantConfigurationRequest = GetTenantConfigurationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTenantConfigurationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetTenantConfigurationResponse GetTenantConfigurationResponse;
        
        public GetTenantConfigurationResponse1() {
        }
        
        public GetTenantConfigurationResponse1(GetTenantConfigurationResponse GetTenantConfigurationResponse) {
            this.GetTenantConfigurationResponse = GetTenantConfigurationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTraceConfigRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetTraceConfigRequest GetTraceConfigRequest;
        
        public GetTraceConfigRequest1() {
        }
        
        public GetTraceConfigRequest1(AuthenticationHeader AuthenticationHeader, GetTraceConfigRequest GetTraceConfigRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTraceConfigRequest = GetTraceConfigRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTraceConfigResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GetTraceConfigResponse GetTraceConfigResponse;
        
        public GetTraceConfigResponse1() {
        }
        
        public GetTraceConfigResponse1(GetTraceConfigResponse GetTraceConfigResponse) {
            this.GetTraceConfigResponse = GetTraceConfigResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateMediaServiceAuthorizationRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GenerateMediaServiceAuthorizationRequest GenerateMediaServiceAuthorizationRequest;
        
        public GenerateMediaServiceAuthorizationRequest1() {
        }
        
        public GenerateMediaServiceAuthorizationRequest1(AuthenticationHeader AuthenticationHeader, GenerateMediaServiceAuthorizationRequest GenerateMediaServiceAuthorizationRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GenerateMediaServiceAuthorizationRequest = GenerateMediaServiceAuthorizationRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GenerateMediaServiceAuthorizationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/deviceconfigmsg", Order=0)]
        public GenerateMediaServiceAuthorizationResponse GenerateMediaServiceAuthorizationResponse;
        
        public GenerateMediaServiceAuthorizationResponse1() {
        }
        
        public GenerateMediaServiceAuthorizationResponse1(GenerateMediaServiceAuthorizationResponse GenerateMediaServiceAuthorizationResponse) {
            this.GenerateMediaServiceAuthorizationResponse = GenerateMediaServiceAuthorizationResponse;
        }
    }
}
