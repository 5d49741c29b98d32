// Enumerations of the device framework that the first commit uses but does not hold;
// written from their callers (members used only).
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>Error codes carried by DeviceException.</summary>
    public enum DeviceErrorCode
    {
        Undefined = 0,
        AbortedByUser = 1,
        ClientPortNotConnected = 2,
        DataCarrierBlocked = 3,
        DataCarrierChanged = 4,
        DataCarrierCodingProblem = 5,
        DataCarrierLayerOccupied = 6,
        DataCarrierMismatch = 7,
        DataCarrierNotAllowed = 8,
        DataCarrierNotPresent = 9,
        DataCarrierOccupied = 10,
        DataCarrierReadError = 11,
        DataCarrierWriteError = 12,
        DataVerificationError = 13,
        DevIdentificationBlocked = 14,
        DevIdentificationValidationError = 15,
        DevIncorrectData = 16,
        DevOperationNotAllowed = 17,
        DeviceAlreadyClaimed = 18,
        DeviceAlreadyInitialized = 19,
        DeviceBusy = 20,
        DeviceCalibrationError = 21,
        DeviceClaimError = 22,
        DeviceClaimFailed = 23,
        DeviceConnectError = 24,
        DeviceConnectionFailed = 25,
        DeviceError = 26,
        DeviceInitializationError = 27,
        DeviceMechanicalError = 28,
        DeviceNoEquipment = 29,
        DeviceNoFactory = 30,
        DeviceNotAuthorized = 31,
        DeviceNotAvailable = 32,
        DeviceNotClaimed = 33,
        DeviceNotConnected = 34,
        DeviceNotInitialized = 35,
        DeviceNotReady = 36,
        DeviceOffline = 37,
        DeviceOutOfPaper = 38,
        DeviceStartupPending = 39,
        DeviceThermoHeadError = 40,
        DeviceWarmingUp = 41,
        FirmwareDownloadFailed = 42,
        FirmwareDownloadInvalidFileName = 43,
        FirmwareDownloadInvalidSubDevice = 44,
        FirmwareUpdateError = 45,
        IdentificationBlocked = 46,
        IdentificationDataDiffererent = 47,
        IdentificationValidationError = 48,
        InitProductionError = 49,
        InitializeFailed = 50,
        InvalidDataCarrierRead = 51,
        InvalidDataCarrierState = 52,
        InvalidOperation = 53,
        MessageChecksumError = 54,
        MessageDataError = 55,
        MessageEncryptionError = 56,
        MessageError = 57,
        MessageInvalidCommand = 58,
        MessageInvalidFormat = 59,
        MessageInvalidParameter = 60,
        MessageInvalidSequence = 61,
        MessageNoAcknowledge = 62,
        MessageNoResponse = 63,
        MessageNotComplete = 64,
        MessageReadError = 65,
        MessageTimeout = 66,
        MessageUnexpectedResponse = 67,
        MessageUnknownCommand = 68,
        MessageUnknownResponse = 69,
        MessageWriteError = 70,
        NoDataCarrierFound = 71,
        NoDataCarrierPresent = 72,
        NoDataCarrierRead = 73,
        NoTicket = 74,
        NotConnected = 75,
        NotInitialized = 76,
        OnlyFactoryCardAllowed = 77,
        PICOPY_CRITICAL_ERROR = 78,
        PITIMER_CRITICAL_ERROR = 79,
        PositionDataCarrierFailed = 80,
        PrintFailed = 81,
        PrinterCutterCutRequestFailure = 82,
        ReadFailed = 83,
        RfidIdentificationNotAllowed = 84,
        RfidManufacturerNotAllowed = 85,
        RfidUnsecureTicketNotAllowed = 86,
        Ski370FeedSensorBlocked = 87,
        Ski370TrackEmpty = 88,
        TicketEjectError = 89,
        TicketEraseError = 90,
        TicketFeedError = 91,
        TicketJam = 92,
        TicketNotErasable = 93,
        TicketNotPrintable = 94,
        TicketNotReUsable = 95,
        TicketNotSupported = 96,
        TicketPrintError = 97,
        TicketProductionInterference = 98,
        TicketTransportError = 99,
        TicketUpsideDown = 100,
        TicketWithoutCoding = 101,
        TimeOut = 102,
        TransportDeviceInsertFailed = 103,
        TransportTicketReaderInsertFailed = 104,
        UnsecureDataCarrierInvalidate = 105,
        Unspecified = 106,
        Unsupported = 107,
        ViolationOfPermittedFrameworkUsage = 108,
        WebshopUsageOnlyCard = 109,
        WriteFailed = 110,
        WrongProductionMedium = 111,
        WrongTicketInserted = 112,
        YetInProduction = 113,
        YetInitialized = 114,
    }

    /// <summary>State of a device as its clients see it.</summary>
    public enum DeviceState
    {
        Unknown = 0,
        Activated = 1,
        BootKernel = 2,
        Deactivated = 3,
        Download = 4,
        Initialized = 5,
        Normal = 6,
        Ready = 7,
        /// <summary>The ticket handler's name for a device running normally (its key logon asks for it).</summary>
        UpAndRunning = Normal,
    }

    /// <summary>Whether a device is working on a request.</summary>
    public enum DeviceBusyState
    {
        Unknown = 0,
        Idle = 1,
        Busy = 2,
        Available = 3,
    }

    /// <summary>Whether the communication to a device is open.</summary>
    public enum ConnectionState
    {
        Disconnected = 0,
        Connected = 1,
    }

    /// <summary>Options for Device.BeginInitialize.</summary>
    [Flags]
    public enum DeviceInitializeOptions
    {
        None = 0,
        Asynchronous = 1,
        Claimed = 2,
        EnableKeepAlive = 4,
        ExclusiveAccess = 8,
        /// <summary>Brings the device up ready for use, which takes the claim (as ExclusiveAccess: claimed at initialization, released at shutdown).</summary>
        StartPowerOn = 16 | ExclusiveAccess,
    }

    /// <summary>State of the ticket drawer of a device.</summary>
    public enum DrawerState
    {
        Undefined = 0,
        Open = 1,
        Closed = 2,
    }

    /// <summary>State of a firmware download.</summary>
    public enum FirmwareUpdateState
    {
        Inactive = 0,
        Active = 1,
        Update = 2,
    }

    /// <summary>Functions a device offers (see DeviceCapabilities).</summary>
    public enum DeviceFunction
    {
        EraseDataCarrier = 0,
        EraseTicket = 1,
        ProduceTicket = 2,
        ReadDataCarrier = 3,
        ReadTicket = 4,
        /// <summary>The cash desk asks under this name for what the devices declare as ProduceTicket.</summary>
        TicketProduction = ProduceTicket,
        WriteDataCarrier = 6,
    }

    /// <summary>Codes of DeviceWarning.</summary>
    public enum DeviceWarningCode
    {
        Feeder1Low = 0,
        Feeder2Low = 1,
        TPHWarning = 2,
    }

    /// <summary>Codes of DeviceFault.</summary>
    public enum DeviceFaultCode
    {
        Offline = 0,
        Tray1Empty = 1,
        Tray2Empty = 2,
        KeycardStackerError = 3,
        Leporello1Empty = 4,
        Leporello2Empty = 5,
        TicketJam = 6,
    }

    /// <summary>Error codes of the Cox70Tx thermo printers.</summary>
    public enum Cox70TxErrorCode
    {
        NoError = 0,
        BarcodeData = 1,
        BarcodeScannerError = 2,
        FeedError = 3,
        InvalidCommand = 4,
        InvalidParam = 5,
        ObjectNotEntirelyOnTicket = 6,
        PrintError = 7,
        PrintIntensityError = 8,
        PrintPressureHighError = 9,
        PrintPressureLowError = 10,
        PrinterWarmingUp = 11,
        ReverseFeedError = 12,
        ThermoHeadError = 13,
        TransportError = 14,
        WrongTicketLength = 15,
    }

    /// <summary>
    /// Error codes of the BLL4 card readers, the second byte of their answer 'F' + code: numbered
    /// as the readers' codes of the first commit (OposErrorCode, KeyDetectorDuoErrorCode: 0x80 no
    /// error, 0x8D read error; Sd905 0x8C invalid address); the codes it does not number take the
    /// free values from 0xB1 on.
    /// </summary>
    public enum Bll4ErrorCode
    {
        NoError = 0x80,
        WriteError = 0x81,
        OutOfMemory = 0x85,
        InvalidWriteData = 0x86,
        InvalidAddress = 0x8C,
        ReadError = 0x8D,
        InvalidParam = 0x8E,
        AccessDenied = 0x91,
        InvalidLayerNumber = 0x93,
        CodingModuleError = 0x96,
        InvalidDate = 0x99,
        InvalidCommand = 0x9E,
        WriteLayerAccessDenied = 0x9F,
        LayerAlreadyExists = 0xA8,
        DataVerificationError = 0xAF,
        InvalidExpirationDate = 0xB0,
        BLL4E_INVALID_FUNCTION_PARAMETERS = 0xB1,
        BllLockedError = 0xB2,
        DeleteImpossible = 0xB3,
        FRAMReadWriteError = 0xB4,
        InvalidBlockNumber = 0xB5,
        InvalidDataMedium = 0xB6,
        InvalidFormat = 0xB7,
        InvalidPollingInterval = 0xB8,
        LegicModuleNoResponse = 0xB9,
        LoginError = 0xBA,
        NoConvenientTag = 0xBB,
        NoMoreLayerData = 0xBC,
        NoSecureTag = 0xBD,
        InvalidReaderUnit = 0xBE,
        SignatureError = 0xBF,
        // Reported by the device side of the BLL4 access (not reader codes)
        Timeout = 0xF0,
        ReadDataCarrierNotPresent = 0xF1,
        GetDataCarrierResultWaitTimeout = 0xF2,
        GetDataCarrierResultNoData = 0xF3,
        EncodeDataCarrierCannotFindOnlineId = 0xF4,
        EncodeDataCarrierCannotFindFreeSpace = 0xF5,
        EncodeDataCarrierCardPositionError = 0xF6,
    }

    /// <summary>Transport error codes of the Co460 coders.</summary>
    public enum Co460TransportErrorCode
    {
        NoError = 0,
        NoTicketAtSourcePos = 1,
        TicketAtTargetPos = 2,
        TicketCutterBlocked = 3,
        TicketHoldBackByUser = 4,
        TicketJam = 5,
        TicketRemovedByUser = 6,
        TicketShuntBlocked = 7,
        TransportImpossible = 8,
        TrayUnitBlocked = 9,
        WrongTicketLength = 10,
    }

    /// <summary>Read error codes of the Co460 coders.</summary>
    public enum Co460ReadErrorCode
    {
        NoError = 0,
        ChecksumError = 1,
        NoBllTicket = 2,
        NoCoding = 3,
        NoMagnetStripe = 4,
        SychnronizationError = 5,
    }

    /// <summary>Options for feeding a ticket.</summary>
    [Flags]
    public enum FeedOptions
    {
        None = 0,
        Fast = 1,
        FastOut = 2,
        FastRetract = 4,
        PrepareNextCard = 8,
        ReduceSpeed = 16,
    }

    /// <summary>How much of a data carrier is read.</summary>
    public enum DataCarrierReadOption
    {
        Default = 0,
        AssociatedDataRead = 1,
        Normal = 2,
        ReadUidOnly = 3,
        SerialNumberOnly = 4,
        SerialnumberOnly = 5,
        Verified = 6,
    }

    /// <summary>What is done with the BLL4 config records of a device configuration.</summary>
    [Flags]
    public enum ConfigRecordsUpdateOption
    {
        None = 0,
        Update = 1,
        Clear = 2,
    }

    /// <summary>What is done with the chip ids of a device configuration.</summary>
    [Flags]
    public enum ChipIdsUpdateOption
    {
        None = 0,
        Update = 1,
        Clear = 2,
    }

    /// <summary>Behaviour the simulated coder plays (CoderSimulatorConfig.BehaviorType).</summary>
    public enum CoderSimulatorBehaviorEnum
    {
        Standard = 0,
        PitayaReload = 1,
        PitayaVending = 2,
    }

    /// <summary>Equipment of a device (DeviceCapabilities.Equipment).</summary>
    [Flags]
    public enum DeviceEquipment
    {
        None = 0,
        BarcodeReader = 1,
        CardReader = 2,
        CrosswiseBarcodeReader = 4,
        Encoder = 8,
        FeedModule = 16,
        KeycardReader = 32,
        LengthwiseBarcodeReader = 64,
        Leporello = 128,
        Light = 256,
        MagStripeReader = 512,
        MagStripeWriter = 1024,
        MagnetReader = 2048,
        ParkPosition = 4096,
        PrintHead = 8192,
        RFIDReader = 16384,
        RfidConveyorIn = 32768,
        RfidConveyorOut = 65536,
        Sound = 131072,
        SwatchReader = 262144,
        Tray = 524288,
        TrayDoor = 1048576,
        Cutter = 2097152,
        Diverter = 4194304,
        ValidationHoleDetector = 8388608,
    }

    /// <summary>How strictly the manufacturer of an RFID ticket is checked against the allowed ones.</summary>
    public enum AllowedManufacturersCheckAlgorithm
    {
        NoCheck = 0,
        LazyChecking = 1,
        StrictChecking = 2,
    }
}
