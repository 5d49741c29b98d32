namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]

    public class OperationModeProfile : AccessProfile {
        
        private TurnstileOperationModeAvailableEnum[] operationModeAvailableDefaultField;
        
        private TurnstileOperationModeAvailableEnum[] operationModeAvailableReverseField;
        
        [System.Xml.Serialization.XmlElementAttribute("OperationModeAvailableDefault", Order=0)]
        public TurnstileOperationModeAvailableEnum[] OperationModeAvailableDefault {
            get {
                return this.operationModeAvailableDefaultField;
            }
            set {
                this.operationModeAvailableDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperationModeAvailableReverse", Order=1)]
        public TurnstileOperationModeAvailableEnum[] OperationModeAvailableReverse {
            get {
                return this.operationModeAvailableReverseField;
            }
            set {
                this.operationModeAvailableReverseField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class InterfaceBoardProfile : AccessProfile {
        
        private bool releaseExternalEnabledField;
        
        private bool directionReversedField;
        
        private ModeOutputEnum modeOutputField;
        
        private ModeInputEnum modeInputField;
        
        private long outputPulseLengthField;
        
        private long inputDebounceTimeField;
        
        private bool input1NormalActiveField;
        
        private bool input2NormalActiveField;
        
        private bool input3NormalActiveField;
        
        private bool input3EventsEnabledField;
        
        private bool passageForcedEnabledField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool ReleaseExternalEnabled {
            get {
                return this.releaseExternalEnabledField;
            }
            set {
                this.releaseExternalEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool DirectionReversed {
            get {
                return this.directionReversedField;
            }
            set {
                this.directionReversedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ModeOutputEnum ModeOutput {
            get {
                return this.modeOutputField;
            }
            set {
                this.modeOutputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ModeInputEnum ModeInput {
            get {
                return this.modeInputField;
            }
            set {
                this.modeInputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long OutputPulseLength {
            get {
                return this.outputPulseLengthField;
            }
            set {
                this.outputPulseLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long InputDebounceTime {
            get {
                return this.inputDebounceTimeField;
            }
            set {
                this.inputDebounceTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool Input1NormalActive {
            get {
                return this.input1NormalActiveField;
            }
            set {
                this.input1NormalActiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool Input2NormalActive {
            get {
                return this.input2NormalActiveField;
            }
            set {
                this.input2NormalActiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool Input3NormalActive {
            get {
                return this.input3NormalActiveField;
            }
            set {
                this.input3NormalActiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool Input3EventsEnabled {
            get {
                return this.input3EventsEnabledField;
            }
            set {
                this.input3EventsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool PassageForcedEnabled {
            get {
                return this.passageForcedEnabledField;
            }
            set {
                this.passageForcedEnabledField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class OnboardSoundProfile : AccessProfile {
        
        private long speakerVolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long SpeakerVolume {
            get {
                return this.speakerVolumeField;
            }
            set {
                this.speakerVolumeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class TurnstileADAProfile : AccessProfile {
        
        private long rotationAngleField;
        
        private EndreleaseDirectionEnum directionEndreleaseField;
        
        private RotationDirectionEnum rotationDirectionField;
        
        private long periodWaitingAfterPassageField;
        
        private long permanentOpenAngleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long RotationAngle {
            get {
                return this.rotationAngleField;
            }
            set {
                this.rotationAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EndreleaseDirectionEnum DirectionEndrelease {
            get {
                return this.directionEndreleaseField;
            }
            set {
                this.directionEndreleaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public RotationDirectionEnum RotationDirection {
            get {
                return this.rotationDirectionField;
            }
            set {
                this.rotationDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long PeriodWaitingAfterPassage {
            get {
                return this.periodWaitingAfterPassageField;
            }
            set {
                this.periodWaitingAfterPassageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long PermanentOpenAngle {
            get {
                return this.permanentOpenAngleField;
            }
            set {
                this.permanentOpenAngleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class Turnstile350Profile : AccessProfile {
        
        private bool nickmovementField;
        
        private bool breakBeforeEndpositionField;
        
        private bool checkLightsensorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Nickmovement {
            get {
                return this.nickmovementField;
            }
            set {
                this.nickmovementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool BreakBeforeEndposition {
            get {
                return this.breakBeforeEndpositionField;
            }
            set {
                this.breakBeforeEndpositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool CheckLightsensor {
            get {
                return this.checkLightsensorField;
            }
            set {
                this.checkLightsensorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerFlexGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerVarioGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerLiteGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntermecScannerPowerGateProfile))]
    public abstract class IntermecScannerProfileBase : AccessProfile {
        
        private long imagePositionTopField;
        
        private long imagePositionBottomField;
        
        private LightningModeEnum lightingModeField;
        
        private long lightingGoalField;
        
        private long sameReadDataValidationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long ImagePositionTop {
            get {
                return this.imagePositionTopField;
            }
            set {
                this.imagePositionTopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long ImagePositionBottom {
            get {
                return this.imagePositionBottomField;
            }
            set {
                this.imagePositionBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public LightningModeEnum LightingMode {
            get {
                return this.lightingModeField;
            }
            set {
                this.lightingModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long LightingGoal {
            get {
                return this.lightingGoalField;
            }
            set {
                this.lightingGoalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long SameReadDataValidation {
            get {
                return this.sameReadDataValidationField;
            }
            set {
                this.sameReadDataValidationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class IntermecScannerFlexGateProfile : IntermecScannerProfileBase {
        
        private bool aimingBeamField;
        
        private bool disableAfterGoodReadField;
        
        private bool illuminationExternalWhiteField;
        
        private bool illuminationExternalIRField;
        
        private bool enableReflectingSurfaceField;

        private ushort shutterSpeedField;
        
        private bool presentationModeField;
        
        private int presentationThresholdField;
        
        private bool triggerEmulatedEnabledField;
        
        private int regionsOfInterestField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool AimingBeam {
            get {
                return this.aimingBeamField;
            }
            set {
                this.aimingBeamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool DisableAfterGoodRead {
            get {
                return this.disableAfterGoodReadField;
            }
            set {
                this.disableAfterGoodReadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IlluminationExternalWhite {
            get {
                return this.illuminationExternalWhiteField;
            }
            set {
                this.illuminationExternalWhiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IlluminationExternalIR {
            get {
                return this.illuminationExternalIRField;
            }
            set {
                this.illuminationExternalIRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool EnableReflectingSurface {
            get {
                return this.enableReflectingSurfaceField;
            }
            set {
                this.enableReflectingSurfaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ushort ShutterSpeed {
            get {
                return this.shutterSpeedField;
            }
            set {
                this.shutterSpeedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool PresentationMode {
            get {
                return this.presentationModeField;
            }
            set {
                this.presentationModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int PresentationThreshold {
            get {
                return this.presentationThresholdField;
            }
            set {
                this.presentationThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool TriggerEmulatedEnabled {
            get {
                return this.triggerEmulatedEnabledField;
            }
            set {
                this.triggerEmulatedEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int RegionsOfInterest {
            get {
                return this.regionsOfInterestField;
            }
            set {
                this.regionsOfInterestField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class IntermecScannerVarioGateProfile : IntermecScannerProfileBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class IntermecScannerLiteGateProfile : IntermecScannerProfileBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class IntermecScannerPowerGateProfile : IntermecScannerProfileBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class BarcodeParameterProfile : AccessProfile {
        
        private BarcodeSymbologyEnum[] barcodeSymbologiesField;
        
        private long barcodeMinlengthField;
        
        [System.Xml.Serialization.XmlElementAttribute("BarcodeSymbologies", Order=0)]
        public BarcodeSymbologyEnum[] BarcodeSymbologies {
            get {
                return this.barcodeSymbologiesField;
            }
            set {
                this.barcodeSymbologiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long BarcodeMinlength {
            get {
                return this.barcodeMinlengthField;
            }
            set {
                this.barcodeMinlengthField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class ParkingColumnDisplayProfile : AccessProfile {
        
        private int colorGreenField;
        
        private int colorRedField;
        
        private int colorYellowField;
        
        private int colorGreyField;
        
        private int colorWhiteField;
        
        private int colorBlackField;
        
        private int textcolorGreenField;
        
        private int textcolorRedField;
        
        private int textcolorYellowField;
        
        private int textcolorGreyField;
        
        private int textcolorWhiteField;
        
        private int textcolorBlackField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ColorGreen {
            get {
                return this.colorGreenField;
            }
            set {
                this.colorGreenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int ColorRed {
            get {
                return this.colorRedField;
            }
            set {
                this.colorRedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int ColorYellow {
            get {
                return this.colorYellowField;
            }
            set {
                this.colorYellowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int ColorGrey {
            get {
                return this.colorGreyField;
            }
            set {
                this.colorGreyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int ColorWhite {
            get {
                return this.colorWhiteField;
            }
            set {
                this.colorWhiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int ColorBlack {
            get {
                return this.colorBlackField;
            }
            set {
                this.colorBlackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int TextcolorGreen {
            get {
                return this.textcolorGreenField;
            }
            set {
                this.textcolorGreenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int TextcolorRed {
            get {
                return this.textcolorRedField;
            }
            set {
                this.textcolorRedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int TextcolorYellow {
            get {
                return this.textcolorYellowField;
            }
            set {
                this.textcolorYellowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int TextcolorGrey {
            get {
                return this.textcolorGreyField;
            }
            set {
                this.textcolorGreyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int TextcolorWhite {
            get {
                return this.textcolorWhiteField;
            }
            set {
                this.textcolorWhiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int TextcolorBlack {
            get {
                return this.textcolorBlackField;
            }
            set {
                this.textcolorBlackField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerDisplayFlexGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerDisplayVarioGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerDisplayFreemotionGateProfile))]
    public abstract class CustomerDisplayProfileBase : AccessProfile {
        
        private long fontSizeField;
        
        private BinaryData fontUrlField;
        
        private DisplayOrientationHorizontal textOrientationField;
        
        private bool textSmoothScrollingField;
        
        private long textAlternatingtimeField;
        
        private DisplayOrientationHorizontal photoOrientationHorizontalField;
        
        private DisplayOrientationVertical photoOrientationVerticalField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long FontSize {
            get {
                return this.fontSizeField;
            }
            set {
                this.fontSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BinaryData FontUrl {
            get {
                return this.fontUrlField;
            }
            set {
                this.fontUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DisplayOrientationHorizontal TextOrientation {
            get {
                return this.textOrientationField;
            }
            set {
                this.textOrientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool TextSmoothScrolling {
            get {
                return this.textSmoothScrollingField;
            }
            set {
                this.textSmoothScrollingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public long TextAlternatingtime {
            get {
                return this.textAlternatingtimeField;
            }
            set {
                this.textAlternatingtimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public DisplayOrientationHorizontal PhotoOrientationHorizontal {
            get {
                return this.photoOrientationHorizontalField;
            }
            set {
                this.photoOrientationHorizontalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DisplayOrientationVertical PhotoOrientationVertical {
            get {
                return this.photoOrientationVerticalField;
            }
            set {
                this.photoOrientationVerticalField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CustomerDisplayFlexGateProfile : CustomerDisplayProfileBase {
        
        private int backgroundColorDefaultField;
        
        private int backgroundColorGoField;
        
        private int backgroundColorAlertField;
        
        private int backgroundColorStopField;
        
        private int fontColorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int BackgroundColorDefault {
            get {
                return this.backgroundColorDefaultField;
            }
            set {
                this.backgroundColorDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int BackgroundColorGo {
            get {
                return this.backgroundColorGoField;
            }
            set {
                this.backgroundColorGoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int BackgroundColorAlert {
            get {
                return this.backgroundColorAlertField;
            }
            set {
                this.backgroundColorAlertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int BackgroundColorStop {
            get {
                return this.backgroundColorStopField;
            }
            set {
                this.backgroundColorStopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int FontColor {
            get {
                return this.fontColorField;
            }
            set {
                this.fontColorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CustomerDisplayVarioGateProfile : CustomerDisplayProfileBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class CustomerDisplayFreemotionGateProfile : CustomerDisplayProfileBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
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
    public abstract class RfidProfileBase : AccessProfile {
        
        private ReadingFlagsRfidEnum readingFlagsField;
        
        private ReadingLayerRetryEnum readingLayerRetryNumberField;
        
        private bool readingOnlySecureTagsField;
        
        private bool readingOnlyFormattedTagsField;
        
        private ChipIdTypeEnum[] supportedChipIdsField;
        
        private BinaryData scriptingPackageUrlField;
        
        private bool shortrange125Field;
        
        private bool shortrange13Field;
        
        private bool anticollisionShortrangeField;
        
        private bool longrange125Field;
        
        private bool longrange125FieldSpecified;
        
        private bool longrange13Field;
        
        private bool longrange13FieldSpecified;
        
        private bool anticollisionLongrangeField;
        
        private bool anticollisionLongrangeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ReadingFlagsRfidEnum ReadingFlags {
            get {
                return this.readingFlagsField;
            }
            set {
                this.readingFlagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ReadingLayerRetryEnum ReadingLayerRetryNumber {
            get {
                return this.readingLayerRetryNumberField;
            }
            set {
                this.readingLayerRetryNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool ReadingOnlySecureTags {
            get {
                return this.readingOnlySecureTagsField;
            }
            set {
                this.readingOnlySecureTagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ReadingOnlyFormattedTags {
            get {
                return this.readingOnlyFormattedTagsField;
            }
            set {
                this.readingOnlyFormattedTagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SupportedChipIds", Order=4)]
        public ChipIdTypeEnum[] SupportedChipIds {
            get {
                return this.supportedChipIdsField;
            }
            set {
                this.supportedChipIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public BinaryData ScriptingPackageUrl {
            get {
                return this.scriptingPackageUrlField;
            }
            set {
                this.scriptingPackageUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool Shortrange125 {
            get {
                return this.shortrange125Field;
            }
            set {
                this.shortrange125Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool Shortrange13 {
            get {
                return this.shortrange13Field;
            }
            set {
                this.shortrange13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool AnticollisionShortrange {
            get {
                return this.anticollisionShortrangeField;
            }
            set {
                this.anticollisionShortrangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool Longrange125 {
            get {
                return this.longrange125Field;
            }
            set {
                this.longrange125Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Longrange125Specified {
            get {
                return this.longrange125FieldSpecified;
            }
            set {
                this.longrange125FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool Longrange13 {
            get {
                return this.longrange13Field;
            }
            set {
                this.longrange13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Longrange13Specified {
            get {
                return this.longrange13FieldSpecified;
            }
            set {
                this.longrange13FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool AnticollisionLongrange {
            get {
                return this.anticollisionLongrangeField;
            }
            set {
                this.anticollisionLongrangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnticollisionLongrangeSpecified {
            get {
                return this.anticollisionLongrangeFieldSpecified;
            }
            set {
                this.anticollisionLongrangeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidDoorOpenerProfile : RfidProfileBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidLiteGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidFlexGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidPowerGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidDoorReaderProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidColumnGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidEasyGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidVarioGateProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RfidFreemotionGateProfile))]
    public abstract class RfidProfile : RfidProfileBase {
        
        private long readingIntervalField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long ReadingInterval {
            get {
                return this.readingIntervalField;
            }
            set {
                this.readingIntervalField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidLiteGateProfile : RfidProfile {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidFlexGateProfile : RfidProfile {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public class RfidPowerGateProfile : RfidProfile {
    }
}
