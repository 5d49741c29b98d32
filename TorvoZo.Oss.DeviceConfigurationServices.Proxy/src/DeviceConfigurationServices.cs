namespace TorvoZo.Oss.DeviceConfigurationServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SD529 : HardwarePrintExtension {
        
        private HardwarePrintInputEnum in100Field;
        
        private HardwarePrintInputEnum in101Field;
        
        private HardwarePrintInputEnum in102Field;
        
        private HardwarePrintInputEnum in103Field;
        
        private HardwarePrintInputEnum in104Field;
        
        private HardwarePrintInputEnum in105Field;
        
        private HardwarePrintOutputEnum out100Field;
        
        private HardwarePrintOutputEnum out101Field;
        
        private HardwarePrintOutputEnum out102Field;
        
        private HardwarePrintOutputEnum out103Field;
        
        private HardwarePrintOutputEnum out104Field;
        
        private HardwarePrintOutputEnum out105Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HardwarePrintInputEnum In100 {
            get {
                return this.in100Field;
            }
            set {
                this.in100Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HardwarePrintInputEnum In101 {
            get {
                return this.in101Field;
            }
            set {
                this.in101Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HardwarePrintInputEnum In102 {
            get {
                return this.in102Field;
            }
            set {
                this.in102Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HardwarePrintInputEnum In103 {
            get {
                return this.in103Field;
            }
            set {
                this.in103Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HardwarePrintInputEnum In104 {
            get {
                return this.in104Field;
            }
            set {
                this.in104Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public HardwarePrintInputEnum In105 {
            get {
                return this.in105Field;
            }
            set {
                this.in105Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HardwarePrintOutputEnum Out100 {
            get {
                return this.out100Field;
            }
            set {
                this.out100Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public HardwarePrintOutputEnum Out101 {
            get {
                return this.out101Field;
            }
            set {
                this.out101Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public HardwarePrintOutputEnum Out102 {
            get {
                return this.out102Field;
            }
            set {
                this.out102Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public HardwarePrintOutputEnum Out103 {
            get {
                return this.out103Field;
            }
            set {
                this.out103Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public HardwarePrintOutputEnum Out104 {
            get {
                return this.out104Field;
            }
            set {
                this.out104Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public HardwarePrintOutputEnum Out105 {
            get {
                return this.out105Field;
            }
            set {
                this.out105Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrierHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD832))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD521))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SmartCpuHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD849))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD866))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnGateHardwarePrint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD582))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class ExtendableHardwarePrint : StandaloneHardwarePrint {
        
        private HardwarePrintExtension[] extensionsField;
        
        [System.Xml.Serialization.XmlElementAttribute("Extensions", Order=0)]
        public HardwarePrintExtension[] Extensions {
            get {
                return this.extensionsField;
            }
            set {
                this.extensionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD832))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD521))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class BarrierHardwarePrint : ExtendableHardwarePrint {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SD832 : BarrierHardwarePrint {
        
        private HardwarePrintInputEnum closeSwitchField;
        
        private HardwarePrintInputEnum openSwitchField;
        
        private HardwarePrintInputEnum in0Field;
        
        private HardwarePrintInputEnum in1Field;
        
        private HardwarePrintInputEnum in2Field;
        
        private HardwarePrintInputEnum in3Field;
        
        private HardwarePrintInputEnum lightSensorField;
        
        private HardwarePrintOutputEnum out0Field;
        
        private HardwarePrintOutputEnum out1Field;
        
        private HardwarePrintOutputEnum alarmField;
        
        private HardwarePrintOutputEnum lightField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HardwarePrintInputEnum CloseSwitch {
            get {
                return this.closeSwitchField;
            }
            set {
                this.closeSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HardwarePrintInputEnum OpenSwitch {
            get {
                return this.openSwitchField;
            }
            set {
                this.openSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HardwarePrintInputEnum In0 {
            get {
                return this.in0Field;
            }
            set {
                this.in0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HardwarePrintInputEnum In1 {
            get {
                return this.in1Field;
            }
            set {
                this.in1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HardwarePrintInputEnum In2 {
            get {
                return this.in2Field;
            }
            set {
                this.in2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public HardwarePrintInputEnum In3 {
            get {
                return this.in3Field;
            }
            set {
                this.in3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HardwarePrintInputEnum LightSensor {
            get {
                return this.lightSensorField;
            }
            set {
                this.lightSensorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public HardwarePrintOutputEnum Out0 {
            get {
                return this.out0Field;
            }
            set {
                this.out0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public HardwarePrintOutputEnum Out1 {
            get {
                return this.out1Field;
            }
            set {
                this.out1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public HardwarePrintOutputEnum Alarm {
            get {
                return this.alarmField;
            }
            set {
                this.alarmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public HardwarePrintOutputEnum Light {
            get {
                return this.lightField;
            }
            set {
                this.lightField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SD521 : BarrierHardwarePrint {
        
        private HardwarePrintInputEnum closeSwitchField;
        
        private HardwarePrintInputEnum openSwitchField;
        
        private HardwarePrintInputEnum in0Field;
        
        private HardwarePrintInputEnum in1Field;
        
        private HardwarePrintInputEnum lightSensorField;
        
        private HardwarePrintOutputEnum out0Field;
        
        private HardwarePrintOutputEnum out1Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HardwarePrintInputEnum CloseSwitch {
            get {
                return this.closeSwitchField;
            }
            set {
                this.closeSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HardwarePrintInputEnum OpenSwitch {
            get {
                return this.openSwitchField;
            }
            set {
                this.openSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HardwarePrintInputEnum In0 {
            get {
                return this.in0Field;
            }
            set {
                this.in0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HardwarePrintInputEnum In1 {
            get {
                return this.in1Field;
            }
            set {
                this.in1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HardwarePrintInputEnum LightSensor {
            get {
                return this.lightSensorField;
            }
            set {
                this.lightSensorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public HardwarePrintOutputEnum Out0 {
            get {
                return this.out0Field;
            }
            set {
                this.out0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public HardwarePrintOutputEnum Out1 {
            get {
                return this.out1Field;
            }
            set {
                this.out1Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD849))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD866))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class SmartCpuHardwarePrint : ExtendableHardwarePrint {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SD849 : SmartCpuHardwarePrint {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SD866 : SmartCpuHardwarePrint {
        
        private HardwarePrintInputEnum inLoop1Field;
        
        private HardwarePrintInputEnum inLoop2Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HardwarePrintInputEnum InLoop1 {
            get {
                return this.inLoop1Field;
            }
            set {
                this.inLoop1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HardwarePrintInputEnum InLoop2 {
            get {
                return this.inLoop2Field;
            }
            set {
                this.inLoop2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SD582))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class ColumnGateHardwarePrint : ExtendableHardwarePrint {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SD582 : ColumnGateHardwarePrint {
        
        private HardwarePrintInputEnum in1Field;
        
        private HardwarePrintInputEnum in2Field;
        
        private HardwarePrintInputEnum in3Field;
        
        private HardwarePrintOutputEnum out1Field;
        
        private HardwarePrintOutputEnum out2Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HardwarePrintInputEnum In1 {
            get {
                return this.in1Field;
            }
            set {
                this.in1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HardwarePrintInputEnum In2 {
            get {
                return this.in2Field;
            }
            set {
                this.in2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HardwarePrintInputEnum In3 {
            get {
                return this.in3Field;
            }
            set {
                this.in3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HardwarePrintOutputEnum Out1 {
            get {
                return this.out1Field;
            }
            set {
                this.out1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HardwarePrintOutputEnum Out2 {
            get {
                return this.out2Field;
            }
            set {
                this.out2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SD804 : DoorOpenerHardwarePrint {
        
        private HardwarePrintInputEnum in1Field;
        
        private HardwarePrintInputEnum in2Field;
        
        private HardwarePrintInputEnum in3Field;
        
        private HardwarePrintOutputEnum out1Field;
        
        private HardwarePrintOutputEnum out2Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HardwarePrintInputEnum In1 {
            get {
                return this.in1Field;
            }
            set {
                this.in1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HardwarePrintInputEnum In2 {
            get {
                return this.in2Field;
            }
            set {
                this.in2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HardwarePrintInputEnum In3 {
            get {
                return this.in3Field;
            }
            set {
                this.in3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HardwarePrintOutputEnum Out1 {
            get {
                return this.out1Field;
            }
            set {
                this.out1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HardwarePrintOutputEnum Out2 {
            get {
                return this.out2Field;
            }
            set {
                this.out2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class DoorControl : HardwarePrintControlBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class LoopControl : HardwarePrintControlBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Concentrator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceBox))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DEIBox))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleManagedDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ZenitelIntercomService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalConnectorsServiceDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SNMPService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLCService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhotoService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CCTVService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OSCIService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommendIntercomService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InfoDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CounterDisplay))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PointOfAccess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoorReader))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoorOpener))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EasyGate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VarioGate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LiteGateAccess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PowerGateAccess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnGateAccess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FlexGate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FreemotionGate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CombinedPointOfAccess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PointOfSale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LiteGateSale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PowerGateSale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnGateSale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManualCash))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EasyTicketCash))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Apm))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleDevice))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class Device {
        
        private string idField;
        
        private string deviceIdField;
        
        private string nameField;
        
        private string descriptionField;
        
        private bool activeField;
        
        private string tenantIdField;
        
        private DeviceTypeEnum deviceTypeField;
        
        private DeviceDomainEnum deviceDomainField;
        
        private bool deviceDomainFieldSpecified;
        
        private OSEnvironmentEnum oSEnvironmentField;
        
        private bool oSEnvironmentFieldSpecified;
        
        private string externalDtaIdField;
        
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
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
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
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string TenantId {
            get {
                return this.tenantIdField;
            }
            set {
                this.tenantIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DeviceTypeEnum DeviceType {
            get {
                return this.deviceTypeField;
            }
            set {
                this.deviceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public DeviceDomainEnum DeviceDomain {
            get {
                return this.deviceDomainField;
            }
            set {
                this.deviceDomainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeviceDomainSpecified {
            get {
                return this.deviceDomainFieldSpecified;
            }
            set {
                this.deviceDomainFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public OSEnvironmentEnum OSEnvironment {
            get {
                return this.oSEnvironmentField;
            }
            set {
                this.oSEnvironmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSEnvironmentSpecified {
            get {
                return this.oSEnvironmentFieldSpecified;
            }
            set {
                this.oSEnvironmentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ExternalDtaId {
            get {
                return this.externalDtaIdField;
            }
            set {
                this.externalDtaIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceBox))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DEIBox))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class Concentrator : Device {
        
        private ConcentratorTypeEnum concentratorTypeField;
        
        private string[] hostedDevicesField;
        
        private string[] deviceIdsOfHostedDevicesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ConcentratorTypeEnum ConcentratorType {
            get {
                return this.concentratorTypeField;
            }
            set {
                this.concentratorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HostedDevices", Order=1)]
        public string[] HostedDevices {
            get {
                return this.hostedDevicesField;
            }
            set {
                this.hostedDevicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DeviceIdsOfHostedDevices", Order=2)]
        public string[] DeviceIdsOfHostedDevices {
            get {
                return this.deviceIdsOfHostedDevicesField;
            }
            set {
                this.deviceIdsOfHostedDevicesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class ServiceBox : Concentrator {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class DEIBox : Concentrator {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ZenitelIntercomService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalConnectorsServiceDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SNMPService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLCService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhotoService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CCTVService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OSCIService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommendIntercomService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InfoDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CounterDisplay))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SimpleManagedDevice : Device {
        
        private SimpleManagedDeviceTypeEnum simpleManagedDeviceTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SimpleManagedDeviceTypeEnum SimpleManagedDeviceType {
            get {
                return this.simpleManagedDeviceTypeField;
            }
            set {
                this.simpleManagedDeviceTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ZenitelIntercomService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalConnectorsServiceDevice))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SNMPService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLCService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhotoService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CCTVService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OSCIService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommendIntercomService))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class ServiceDevice : SimpleManagedDevice {
        
        private ServiceDeviceTypeEnum serviceDeviceTypeField;
        
        private string hostIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServiceDeviceTypeEnum ServiceDeviceType {
            get {
                return this.serviceDeviceTypeField;
            }
            set {
                this.serviceDeviceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string HostId {
            get {
                return this.hostIdField;
            }
            set {
                this.hostIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class ZenitelIntercomService : ServiceDevice {
        
        private string zenitelProviderField;
        
        private uint zenitelIntercomActionTypeField;
        
        private string zenitelTenantNumberField;
        
        private string zenitelAreaNumberField;
        
        private uint zenitelDeviceTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ZenitelProvider {
            get {
                return this.zenitelProviderField;
            }
            set {
                this.zenitelProviderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint ZenitelIntercomActionType {
            get {
                return this.zenitelIntercomActionTypeField;
            }
            set {
                this.zenitelIntercomActionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ZenitelTenantNumber {
            get {
                return this.zenitelTenantNumberField;
            }
            set {
                this.zenitelTenantNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ZenitelAreaNumber {
            get {
                return this.zenitelAreaNumberField;
            }
            set {
                this.zenitelAreaNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint ZenitelDeviceType {
            get {
                return this.zenitelDeviceTypeField;
            }
            set {
                this.zenitelDeviceTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SNMPService))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLCService))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public abstract partial class ExternalConnectorsServiceDevice : ServiceDevice {
        
        private string sCONPasswordField;
        
        private string connectorConfigXmlField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SCONPassword {
            get {
                return this.sCONPasswordField;
            }
            set {
                this.sCONPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
        public string ConnectorConfigXml {
            get {
                return this.connectorConfigXmlField;
            }
            set {
                this.connectorConfigXmlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SNMPService : ExternalConnectorsServiceDevice {
    }
}
