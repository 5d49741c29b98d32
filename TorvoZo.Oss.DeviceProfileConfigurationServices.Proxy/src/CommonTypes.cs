namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.profiles.example/dcm/profile/v28/deviceprofile")]
    public partial class AccessAgentProfile : AccessProfile
    {
        private bool cECheckModeReportAccessField;

        private long cEConnectionsPerHostField;

        private long cEConnTimeoutField;

        private bool cELenientSSLField;

        private long cEReconnIntervalField;

        private long cETimeoutField;

        private long cETotalConnectionsField;

        private long cEHeartbeatTimeoutField;

        private long eMMaxStorageFileSizeField;

        private long eMMaxStorageFileTransactionsField;

        private long eMMaxWaitBeforeStartTransactionsField;

        private long eMTransactionTimeoutField;

        private bool trafficJamAutomatismField;

        private long trafficJamCalculationTimeField;

        private long trafficJamCarLimitField;

        private long trafficJamMaxSubsequentNumberOfTicketThrowAwayField;

        private long trafficJamMinTicketProductionLimitField;

        private long vAAAIgnoreSameIdTimeoutField;

        private bool vAAASaveCountersToFileField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool CECheckModeReportAccess
        {
            get
            {
                return this.cECheckModeReportAccessField;
            }
            set
            {
                this.cECheckModeReportAccessField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long CEConnectionsPerHost
        {
            get
            {
                return this.cEConnectionsPerHostField;
            }
            set
            {
                this.cEConnectionsPerHostField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long CEConnTimeout
        {
            get
            {
                return this.cEConnTimeoutField;
            }
            set
            {
                this.cEConnTimeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool CELenientSSL
        {
            get
            {
                return this.cELenientSSLField;
            }
            set
            {
                this.cELenientSSLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long CEReconnInterval
        {
            get
            {
                return this.cEReconnIntervalField;
            }
            set
            {
                this.cEReconnIntervalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long CETimeout
        {
            get
            {
                return this.cETimeoutField;
            }
            set
            {
                this.cETimeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long CETotalConnections
        {
            get
            {
                return this.cETotalConnectionsField;
            }
            set
            {
                this.cETotalConnectionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long CEHeartbeatTimeout
        {
            get
            {
                return this.cEHeartbeatTimeoutField;
            }
            set
            {
                this.cEHeartbeatTimeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public long EMMaxStorageFileSize
        {
            get
            {
                return this.eMMaxStorageFileSizeField;
            }
            set
            {
                this.eMMaxStorageFileSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public long EMMaxStorageFileTransactions
        {
            get
            {
                return this.eMMaxStorageFileTransactionsField;
            }
            set
            {
                this.eMMaxStorageFileTransactionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public long EMMaxWaitBeforeStartTransactions
        {
            get
            {
                return this.eMMaxWaitBeforeStartTransactionsField;
            }
            set
            {
                this.eMMaxWaitBeforeStartTransactionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public long EMTransactionTimeout
        {
            get
            {
                return this.eMTransactionTimeoutField;
            }
            set
            {
                this.eMTransactionTimeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool TrafficJamAutomatism
        {
            get
            {
                return this.trafficJamAutomatismField;
            }
            set
            {
                this.trafficJamAutomatismField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public long TrafficJamCalculationTime
        {
            get
            {
                return this.trafficJamCalculationTimeField;
            }
            set
            {
                this.trafficJamCalculationTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public long TrafficJamCarLimit
        {
            get
            {
                return this.trafficJamCarLimitField;
            }
            set
            {
                this.trafficJamCarLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public long TrafficJamMaxSubsequentNumberOfTicketThrowAway
        {
            get
            {
                return this.trafficJamMaxSubsequentNumberOfTicketThrowAwayField;
            }
            set
            {
                this.trafficJamMaxSubsequentNumberOfTicketThrowAwayField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public long TrafficJamMinTicketProductionLimit
        {
            get
            {
                return this.trafficJamMinTicketProductionLimitField;
            }
            set
            {
                this.trafficJamMinTicketProductionLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public long VAAAIgnoreSameIdTimeout
        {
            get
            {
                return this.vAAAIgnoreSameIdTimeoutField;
            }
            set
            {
                this.vAAAIgnoreSameIdTimeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool VAAASaveCountersToFile
        {
            get
            {
                return this.vAAASaveCountersToFileField;
            }
            set
            {
                this.vAAASaveCountersToFileField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.profiles.example/dcm/profile/v28/deviceprofile")]
    public partial class AreaStateProfile : AccessProfile
    {
        private AreaStateEvent areaStateDefaultField;

        private AreaStateEvent areaStateGreenField;

        private AreaStateEvent areaStateRedField;

        private AreaStateEventTuple[] areaStateEventTuplesField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AreaStateEvent AreaStateDefault
        {
            get
            {
                return this.areaStateDefaultField;
            }
            set
            {
                this.areaStateDefaultField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AreaStateEvent AreaStateGreen
        {
            get
            {
                return this.areaStateGreenField;
            }
            set
            {
                this.areaStateGreenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AreaStateEvent AreaStateRed
        {
            get
            {
                return this.areaStateRedField;
            }
            set
            {
                this.areaStateRedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AreaStateEventTuples", Order=3)]
        public AreaStateEventTuple[] AreaStateEventTuples
        {
            get
            {
                return this.areaStateEventTuplesField;
            }
            set
            {
                this.areaStateEventTuplesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.profiles.example/dcm/profile/v28/deviceprofile")]
    public partial class ParkingColumnProfile : AccessProfile
    {
        private EmergencyBehaviorEnum emergencyBehaviorField;

        private LocalizedText[] emergencyTextsLine1Field;

        private LocalizedText[] emergencyTextsLine2Field;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EmergencyBehaviorEnum EmergencyBehavior
        {
            get
            {
                return this.emergencyBehaviorField;
            }
            set
            {
                this.emergencyBehaviorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EmergencyTextsLine1", Order=1)]
        public LocalizedText[] EmergencyTextsLine1
        {
            get
            {
                return this.emergencyTextsLine1Field;
            }
            set
            {
                this.emergencyTextsLine1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EmergencyTextsLine2", Order=2)]
        public LocalizedText[] EmergencyTextsLine2
        {
            get
            {
                return this.emergencyTextsLine2Field;
            }
            set
            {
                this.emergencyTextsLine2Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.profiles.example/dcm/profile/v28/deviceprofile")]
    public partial class DoorReaderProfile : AccessProfile
    {
        private long passageDelayField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long PassageDelay
        {
            get
            {
                return this.passageDelayField;
            }
            set
            {
                this.passageDelayField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.profiles.example/dcm/profile/v28/deviceprofile")]
    public partial class KeydetectorProfile : AccessProfile
    {
        private bool rfidcardDetectedSoundField;

        private long waittimeManualInputField;

        private bool enteredkeysDeletedSoundField;

        private bool enableKeyHandlingField;

        private long enteredPinLengthField;

        private bool completePinWithEnterField;

        private long doorOpenerOpentimeInMsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool RfidcardDetectedSound
        {
            get
            {
                return this.rfidcardDetectedSoundField;
            }
            set
            {
                this.rfidcardDetectedSoundField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long WaittimeManualInput
        {
            get
            {
                return this.waittimeManualInputField;
            }
            set
            {
                this.waittimeManualInputField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool EnteredkeysDeletedSound
        {
            get
            {
                return this.enteredkeysDeletedSoundField;
            }
            set
            {
                this.enteredkeysDeletedSoundField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool EnableKeyHandling
        {
            get
            {
                return this.enableKeyHandlingField;
            }
            set
            {
                this.enableKeyHandlingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long EnteredPinLength
        {
            get
            {
                return this.enteredPinLengthField;
            }
            set
            {
                this.enteredPinLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool CompletePinWithEnter
        {
            get
            {
                return this.completePinWithEnterField;
            }
            set
            {
                this.completePinWithEnterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long DoorOpenerOpentimeInMs
        {
            get
            {
                return this.doorOpenerOpentimeInMsField;
            }
            set
            {
                this.doorOpenerOpentimeInMsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.profiles.example/dcm/profile/v28/deviceprofile")]
    public partial class TrafficJamProfile : AccessProfile
    {
        private bool enableTrafficJamModeField;

        private long trafficJamTicketParkingTimeoutField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool EnableTrafficJamMode
        {
            get
            {
                return this.enableTrafficJamModeField;
            }
            set
            {
                this.enableTrafficJamModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long TrafficJamTicketParkingTimeout
        {
            get
            {
                return this.trafficJamTicketParkingTimeoutField;
            }
            set
            {
                this.trafficJamTicketParkingTimeoutField = value;
            }
        }
    }
}
