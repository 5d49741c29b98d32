namespace TorvoZo.Oss.DeviceConfigurationServices.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class PLCService : ExternalConnectorsServiceDevice {
        
        private string pLCHostField;
        
        private ushort pLCPortField;
        
        private byte pLCUnitIdField;
        
        private byte maxNumMultipleRegistersField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PLCHost {
            get {
                return this.pLCHostField;
            }
            set {
                this.pLCHostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort PLCPort {
            get {
                return this.pLCPortField;
            }
            set {
                this.pLCPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public byte PLCUnitId {
            get {
                return this.pLCUnitIdField;
            }
            set {
                this.pLCUnitIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public byte MaxNumMultipleRegisters {
            get {
                return this.maxNumMultipleRegistersField;
            }
            set {
                this.maxNumMultipleRegistersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class PhotoService : ServiceDevice {
        
        private string filesystemPasswordField;
        
        private string vATenantField;
        
        private string vAUserField;
        
        private string vAPasswordField;
        
        private string webdavWriteTokenField;
        
        private int httpPortField;

        private bool httpPortFieldSpecified;
        
        private bool httpsEnabledField;

        private bool httpsEnabledFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FilesystemPassword {
            get {
                return this.filesystemPasswordField;
            }
            set {
                this.filesystemPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string VATenant {
            get {
                return this.vATenantField;
            }
            set {
                this.vATenantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string VAUser {
            get {
                return this.vAUserField;
            }
            set {
                this.vAUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string VAPassword {
            get {
                return this.vAPasswordField;
            }
            set {
                this.vAPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string WebdavWriteToken {
            get {
                return this.webdavWriteTokenField;
            }
            set {
                this.webdavWriteTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int HttpPort {
            get {
                return this.httpPortField;
            }
            set {
                this.httpPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HttpPortSpecified {
            get {
                return this.httpPortFieldSpecified;
            }
            set {
                this.httpPortFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool HttpsEnabled {
            get {
                return this.httpsEnabledField;
            }
            set {
                this.httpsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HttpsEnabledSpecified {
            get {
                return this.httpsEnabledFieldSpecified;
            }
            set {
                this.httpsEnabledFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class CCTVService : ServiceDevice {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class OSCIService : ServiceDevice {
        
        private bool oSCIField;

        private bool oSCIFieldSpecified;
        
        private string oSCIHostField;
        
        private ushort oSCIPortField;
        
        private int oSCIFacilityNumberField;
        
        private string hostcomSurnameField;
        
        private string hostcomFirstnameField;
        
        private string hostcomPasswordField;
        
        private bool hostcomSSLField;

        private bool hostcomSSLFieldSpecified;
        
        private string hostcomCertificateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool OSCI {
            get {
                return this.oSCIField;
            }
            set {
                this.oSCIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OSCISpecified {
            get {
                return this.oSCIFieldSpecified;
            }
            set {
                this.oSCIFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OSCIHost {
            get {
                return this.oSCIHostField;
            }
            set {
                this.oSCIHostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ushort OSCIPort {
            get {
                return this.oSCIPortField;
            }
            set {
                this.oSCIPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int OSCIFacilityNumber {
            get {
                return this.oSCIFacilityNumberField;
            }
            set {
                this.oSCIFacilityNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string HostcomSurname {
            get {
                return this.hostcomSurnameField;
            }
            set {
                this.hostcomSurnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string HostcomFirstname {
            get {
                return this.hostcomFirstnameField;
            }
            set {
                this.hostcomFirstnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string HostcomPassword {
            get {
                return this.hostcomPasswordField;
            }
            set {
                this.hostcomPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool HostcomSSL {
            get {
                return this.hostcomSSLField;
            }
            set {
                this.hostcomSSLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HostcomSSLSpecified {
            get {
                return this.hostcomSSLFieldSpecified;
            }
            set {
                this.hostcomSSLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=8)]
        public string HostcomCertificate {
            get {
                return this.hostcomCertificateField;
            }
            set {
                this.hostcomCertificateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class CommendIntercomService : ServiceDevice {
        
        private string iSIpField;
        
        private ushort iSPortField;
        
        private string iSPasswordField;
        
        private long iSCallTimeoutField;
        
        private string[] iSCallCentersField;
        
        private string iSDefaultCCField;
        
        private string[] iSDevicesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ISIp {
            get {
                return this.iSIpField;
            }
            set {
                this.iSIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort ISPort {
            get {
                return this.iSPortField;
            }
            set {
                this.iSPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ISPassword {
            get {
                return this.iSPasswordField;
            }
            set {
                this.iSPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long ISCallTimeout {
            get {
                return this.iSCallTimeoutField;
            }
            set {
                this.iSCallTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISCallCenters", Order=4)]
        public string[] ISCallCenters {
            get {
                return this.iSCallCentersField;
            }
            set {
                this.iSCallCentersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ISDefaultCC {
            get {
                return this.iSDefaultCCField;
            }
            set {
                this.iSDefaultCCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISDevices", Order=6)]
        public string[] ISDevices {
            get {
                return this.iSDevicesField;
            }
            set {
                this.iSDevicesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CounterDisplay))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class InfoDevice : SimpleManagedDevice {
        
        private InfoDeviceTypeEnum infoDeviceTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public InfoDeviceTypeEnum InfoDeviceType {
            get {
                return this.infoDeviceTypeField;
            }
            set {
                this.infoDeviceTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class CounterDisplay : InfoDevice {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class PointOfAccess : Device {
        
        private PoaTypeEnum poaTypeField;
        
        private DirectionModeEnum directionModeField;
        
        private string hostIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PoaTypeEnum PoaType {
            get {
                return this.poaTypeField;
            }
            set {
                this.poaTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DirectionModeEnum DirectionMode {
            get {
                return this.directionModeField;
            }
            set {
                this.directionModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
    public partial class DoorReader : PointOfAccess {
        
        private string ipField;
        
        private ColumnGateHardwarePrint hardwarePrintField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ColumnGateHardwarePrint HardwarePrint {
            get {
                return this.hardwarePrintField;
            }
            set {
                this.hardwarePrintField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class DoorOpener : PointOfAccess {
        
        private string ipField;
        
        private ControlBase controlSettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ControlBase ControlSettings {
            get {
                return this.controlSettingsField;
            }
            set {
                this.controlSettingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class EasyGate : PointOfAccess {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class VarioGate : PointOfAccess {
        
        private VarioGateTypeEnum varioGateTypeField;

        private bool varioGateTypeFieldSpecified;
        
        private TurnstileTypeEnum turnstileTypeField;

        private bool turnstileTypeFieldSpecified;
        
        private TurnstileHardwareTypeEnum turnstileHardwareTypeField;

        private bool turnstileHardwareTypeFieldSpecified;
        
        private string iPSlaveField;
        
        private bool supportingOpDisplayField;
        
        private bool supportingPanicModeField;
        
        private string masterIdField;
        
        private string slaveIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VarioGateTypeEnum VarioGateType {
            get {
                return this.varioGateTypeField;
            }
            set {
                this.varioGateTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VarioGateTypeSpecified {
            get {
                return this.varioGateTypeFieldSpecified;
            }
            set {
                this.varioGateTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TurnstileTypeEnum TurnstileType {
            get {
                return this.turnstileTypeField;
            }
            set {
                this.turnstileTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TurnstileTypeSpecified {
            get {
                return this.turnstileTypeFieldSpecified;
            }
            set {
                this.turnstileTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TurnstileHardwareTypeEnum TurnstileHardwareType {
            get {
                return this.turnstileHardwareTypeField;
            }
            set {
                this.turnstileHardwareTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TurnstileHardwareTypeSpecified {
            get {
                return this.turnstileHardwareTypeFieldSpecified;
            }
            set {
                this.turnstileHardwareTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string IPSlave {
            get {
                return this.iPSlaveField;
            }
            set {
                this.iPSlaveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool SupportingOpDisplay {
            get {
                return this.supportingOpDisplayField;
            }
            set {
                this.supportingOpDisplayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool SupportingPanicMode {
            get {
                return this.supportingPanicModeField;
            }
            set {
                this.supportingPanicModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string MasterId {
            get {
                return this.masterIdField;
            }
            set {
                this.masterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SlaveId {
            get {
                return this.slaveIdField;
            }
            set {
                this.slaveIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class LiteGateAccess : PointOfAccess {
        
        private FixedDirectionEnum fixedDirectionField;

        private bool fixedDirectionFieldSpecified;
        
        private string entryIdField;
        
        private string exitIdField;
        
        private bool supportingDoorInsteadOfBarrierField;
        
        private SmartCpuHardwarePrint hardwarePrintField;
        
        private BarrierHardwarePrint barrierPrintField;
        
        private DisplayTypeEnum displayTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public FixedDirectionEnum FixedDirection {
            get {
                return this.fixedDirectionField;
            }
            set {
                this.fixedDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixedDirectionSpecified {
            get {
                return this.fixedDirectionFieldSpecified;
            }
            set {
                this.fixedDirectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EntryId {
            get {
                return this.entryIdField;
            }
            set {
                this.entryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ExitId {
            get {
                return this.exitIdField;
            }
            set {
                this.exitIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool SupportingDoorInsteadOfBarrier {
            get {
                return this.supportingDoorInsteadOfBarrierField;
            }
            set {
                this.supportingDoorInsteadOfBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public SmartCpuHardwarePrint HardwarePrint {
            get {
                return this.hardwarePrintField;
            }
            set {
                this.hardwarePrintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public BarrierHardwarePrint BarrierPrint {
            get {
                return this.barrierPrintField;
            }
            set {
                this.barrierPrintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DisplayTypeEnum DisplayType {
            get {
                return this.displayTypeField;
            }
            set {
                this.displayTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class PowerGateAccess : PointOfAccess {
        
        private FixedDirectionEnum fixedDirectionField;

        private bool fixedDirectionFieldSpecified;
        
        private string entryIdField;
        
        private string exitIdField;
        
        private bool supportingDoorInsteadOfBarrierField;
        
        private SmartCpuHardwarePrint hardwarePrintField;
        
        private BarrierHardwarePrint barrierPrintField;
        
        private DisplayTypeEnum displayTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public FixedDirectionEnum FixedDirection {
            get {
                return this.fixedDirectionField;
            }
            set {
                this.fixedDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixedDirectionSpecified {
            get {
                return this.fixedDirectionFieldSpecified;
            }
            set {
                this.fixedDirectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EntryId {
            get {
                return this.entryIdField;
            }
            set {
                this.entryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ExitId {
            get {
                return this.exitIdField;
            }
            set {
                this.exitIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool SupportingDoorInsteadOfBarrier {
            get {
                return this.supportingDoorInsteadOfBarrierField;
            }
            set {
                this.supportingDoorInsteadOfBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public SmartCpuHardwarePrint HardwarePrint {
            get {
                return this.hardwarePrintField;
            }
            set {
                this.hardwarePrintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public BarrierHardwarePrint BarrierPrint {
            get {
                return this.barrierPrintField;
            }
            set {
                this.barrierPrintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DisplayTypeEnum DisplayType {
            get {
                return this.displayTypeField;
            }
            set {
                this.displayTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class ColumnGateAccess : PointOfAccess {
        
        private FixedDirectionEnum fixedDirectionField;

        private bool fixedDirectionFieldSpecified;
        
        private string iPEntryBarrierField;
        
        private string iPExitBarrierField;
        
        private bool supportingDoorInsteadOfBarrierField;
        
        private ColumnGateHardwarePrint hardwarePrintField;
        
        private ColumnGateHardwarePrint hardwarePrintSlaveField;
        
        private BarrierHardwarePrint barrierPrintField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public FixedDirectionEnum FixedDirection {
            get {
                return this.fixedDirectionField;
            }
            set {
                this.fixedDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixedDirectionSpecified {
            get {
                return this.fixedDirectionFieldSpecified;
            }
            set {
                this.fixedDirectionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string IPEntryBarrier {
            get {
                return this.iPEntryBarrierField;
            }
            set {
                this.iPEntryBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IPExitBarrier {
            get {
                return this.iPExitBarrierField;
            }
            set {
                this.iPExitBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool SupportingDoorInsteadOfBarrier {
            get {
                return this.supportingDoorInsteadOfBarrierField;
            }
            set {
                this.supportingDoorInsteadOfBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ColumnGateHardwarePrint HardwarePrint {
            get {
                return this.hardwarePrintField;
            }
            set {
                this.hardwarePrintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ColumnGateHardwarePrint HardwarePrintSlave {
            get {
                return this.hardwarePrintSlaveField;
            }
            set {
                this.hardwarePrintSlaveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public BarrierHardwarePrint BarrierPrint {
            get {
                return this.barrierPrintField;
            }
            set {
                this.barrierPrintField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class FlexGate : PointOfAccess {
        
        private TurnstileTypeEnum turnstileTypeField;
        
        private TurnstileHardwareTypeEnum turnstileHardwareTypeField;

        private bool turnstileHardwareTypeFieldSpecified;
        
        private bool supportingPanicModeField;

        private bool supportingPanicModeFieldSpecified;
        
        private NumberOfBarsEnum numberOfBarsField;

        private bool numberOfBarsFieldSpecified;
        
        private bool rfidLongrangeReaderConnectedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TurnstileTypeEnum TurnstileType {
            get {
                return this.turnstileTypeField;
            }
            set {
                this.turnstileTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TurnstileHardwareTypeEnum TurnstileHardwareType {
            get {
                return this.turnstileHardwareTypeField;
            }
            set {
                this.turnstileHardwareTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TurnstileHardwareTypeSpecified {
            get {
                return this.turnstileHardwareTypeFieldSpecified;
            }
            set {
                this.turnstileHardwareTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool SupportingPanicMode {
            get {
                return this.supportingPanicModeField;
            }
            set {
                this.supportingPanicModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupportingPanicModeSpecified {
            get {
                return this.supportingPanicModeFieldSpecified;
            }
            set {
                this.supportingPanicModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public NumberOfBarsEnum NumberOfBars {
            get {
                return this.numberOfBarsField;
            }
            set {
                this.numberOfBarsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfBarsSpecified {
            get {
                return this.numberOfBarsFieldSpecified;
            }
            set {
                this.numberOfBarsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool RfidLongrangeReaderConnected {
            get {
                return this.rfidLongrangeReaderConnectedField;
            }
            set {
                this.rfidLongrangeReaderConnectedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class FreemotionGate : PointOfAccess {
        
        private FreemotionTypeEnum freemotionTypeField;

        private bool freemotionTypeFieldSpecified;
        
        private NumberOfBarsEnum numberOfBarsField;

        private bool numberOfBarsFieldSpecified;
        
        private CameraTypeEnum cameraTypeField;
        
        private string iPCameraField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public FreemotionTypeEnum FreemotionType {
            get {
                return this.freemotionTypeField;
            }
            set {
                this.freemotionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreemotionTypeSpecified {
            get {
                return this.freemotionTypeFieldSpecified;
            }
            set {
                this.freemotionTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public NumberOfBarsEnum NumberOfBars {
            get {
                return this.numberOfBarsField;
            }
            set {
                this.numberOfBarsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfBarsSpecified {
            get {
                return this.numberOfBarsFieldSpecified;
            }
            set {
                this.numberOfBarsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CameraTypeEnum CameraType {
            get {
                return this.cameraTypeField;
            }
            set {
                this.cameraTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string IPCamera {
            get {
                return this.iPCameraField;
            }
            set {
                this.iPCameraField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class CombinedPointOfAccess : PointOfAccess {
        
        private PointOfAccess entryPointOfAccessField;
        
        private PointOfAccess exitPointOfAccessField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointOfAccess EntryPointOfAccess {
            get {
                return this.entryPointOfAccessField;
            }
            set {
                this.entryPointOfAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PointOfAccess ExitPointOfAccess {
            get {
                return this.exitPointOfAccessField;
            }
            set {
                this.exitPointOfAccessField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LiteGateSale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PowerGateSale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColumnGateSale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManualCash))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EasyTicketCash))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Apm))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class PointOfSale : Device {
        
        private PosTypeEnum posTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PosTypeEnum PosType {
            get {
                return this.posTypeField;
            }
            set {
                this.posTypeField = value;
            }
        }
    }
}
