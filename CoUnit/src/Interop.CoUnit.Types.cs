#pragma warning disable CS1591

namespace CoUnit
{
#if COUNIT_EMBEDDED_TYPES // 011 holds the full interop copies of these four interfaces; these embedded copies stay out
    /// <summary>
    /// TypeIdentifier makes this an embedded interop type. Equivalence with the registered
    /// interface is matched by this Guid, so the Guid and the member order must stay exactly as the
    /// native definition.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("CB609306-ACB1-4303-83B2-B42A93C1066F")]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    public interface ISDGenericPermission
    {
        /// <summary>
        /// The get and set share one DispId, as one COM property with put and get accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public uint ApplNr
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)][param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(2)]
        public uint CompanyNr
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(2)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(2)][param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(3)]
        public global::System.DateTime ExpirationDate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(3)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(3)][param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        public void GetData([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref uint pnSize, out byte pLayerData);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        public void PutData([global::System.Runtime.InteropServices.In] uint nSize, [global::System.Runtime.InteropServices.In] ref byte pLayer);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        public void GetDataComponent([global::System.Runtime.InteropServices.In] uint nType, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref uint pnSize, out byte pLayerData);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        public void PutDataComponent([global::System.Runtime.InteropServices.In] uint nType, [global::System.Runtime.InteropServices.In] uint nSize, [global::System.Runtime.InteropServices.In] ref byte pLayer);
    }

    [global::System.Runtime.InteropServices.Guid("3669C44B-DF3D-4298-A654-B2E984F5775E")]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    [global::System.Runtime.InteropServices.ComImport]
    public interface ISDGenericPermission2 : ISDGenericPermission
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        public new uint ApplNr
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)][param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(2)]
        public new uint CompanyNr
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(2)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(2)][param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(3)]
        public new global::System.DateTime ExpirationDate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(3)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(3)][param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        public new void GetData([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref uint pnSize, out byte pLayerData);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        public new void PutData([global::System.Runtime.InteropServices.In] uint nSize, [global::System.Runtime.InteropServices.In] ref byte pLayer);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        public new void GetDataComponent([global::System.Runtime.InteropServices.In] uint nType, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref uint pnSize, out byte pLayerData);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        public new void PutDataComponent([global::System.Runtime.InteropServices.In] uint nType, [global::System.Runtime.InteropServices.In] uint nSize, [global::System.Runtime.InteropServices.In] ref byte pLayer);

        /// <summary>
        /// UnmanagedType.Struct marshals the value as a VARIANT, so the boxed object may carry any
        /// type the component accepts for nType.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        public void GetDataComponent2([global::System.Runtime.InteropServices.In] uint nType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] out object pValue);

        /// <summary>
        /// newValue must be a type that converts to a VARIANT. Otherwise marshalling fails before
        /// the call reaches the device.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(9)]
        public void PutDataComponent2([global::System.Runtime.InteropServices.In] uint nType, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object newValue);
    }

    [global::System.Runtime.InteropServices.Guid("CA062274-ACC4-11D0-8FFB-0020AFED1758")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    [global::System.Runtime.InteropServices.ComImport]
    public interface ISDTicketPrinterDevice
    {
        /// <summary>
        /// Never call this placeholder. It only reserves the two skipped slots.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public sealed extern void _VtblGap1_2();

        /// <summary>
        /// Two vtable slots sit between IUnknown and this method. The gap keeps CreatePrintJob at
        /// the third slot of the native table, so removing or reordering it would make every call
        /// land on the wrong native method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public void CreatePrintJob([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out SDTicketPrintJob ppITicketPrint);
    }

    [global::System.Runtime.InteropServices.Guid("CA06227F-ACC4-11D0-8FFB-0020AFED1758")]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUnknownPermission
    {
        [global::System.Runtime.InteropServices.DispId(1610678272)]
        public global::System.DateTime ExpirationDate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(1610678273)]
        public uint ApplNr
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(1610678274)]
        public uint CompanyNr
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This follows the same in/out size and first-byte buffer convention as
        /// ISDGenericPermission.GetData.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public void GetData([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref uint pLen, out byte pLayerData);
    }
#endif

    /// <summary>
    /// Negative values are special selectors rather than physical positions. Values cross the COM
    /// boundary as plain integers, so none may be renumbered.
    /// </summary>
    public enum MediumPosition
    {
        Current = -2,
        Auto = -1,
        Manual = 0,
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 3,
        Slot4 = 4,
        Slot5 = 5,
        Slot6 = 6,
        Slot7 = 7,
        Slot8 = 8,
        /// <summary>
        /// This is an alias of Slot8, so Enum.ToString on 8 may return either name.
        /// </summary>
        MaxSlot = 8,
        /// <summary>
        /// BLL is outside the slot range 1 to 8 and below Max.
        /// </summary>
        BLL = 30,
        Max = 31,
        /// <summary>
        /// Positions of the newer coding devices (the Ski370 plug-in, 043): the reader and the
        /// three trays inside the decoded range below Max; Invalid is a selector like Auto.
        /// </summary>
        Invalid = -3,
        Reader = 9,
        Tray1 = 10,
        Tray2 = 11,
        Tray3 = 12,
    }

    /// <summary>
    /// Values are indices passed to the device. Last marks the end of the list, so a new property
    /// belongs before it with Last moved up.
    /// </summary>
    public enum Property
    {
        MultiProduction = 0,
        NoCoding = 1,
        DestroyOnError = 2,
        SSPool = 3,
        AutoThrow = 4,
        ClearTicketSurface = 5,
        ClearTicketSurfaceFrom = 6,
        ClearTicketSurfaceTo = 7,
        IsProduction = 8,
        ClearTicketSurfaceAbsolute = 9,
        Leporello = 10,
        FollowUpTicketState = 11,
        KeepTicket = 12,
        TicketIn = 13,
        AllowReadOnly = 14,
        Last = 15,
    }

    /// <summary>
    /// Several names below alias the ANTENNA bits, so ToString and parsing can yield either name
    /// for the same value.
    /// </summary>
    [global::System.Flags]
    public enum ReadUnit
    {
        NONE = 0,
        MAGNET = 1,
        BARCODE = 2,
        ANTENNA1 = 4,
        ANTENNA2 = 8,
        ANTENNA3 = 0x10,
        ANTENNA4 = 0x20,
        ANTENNA5 = 0x40,
        ANTENNA6 = 0x80,
        ANTENNA7 = 0x100,
        ANTENNA8 = 0x200,
        /// <summary>
        /// INTERN_125K and EXTERN_125K equal ANTENNA1 and ANTENNA2, while INTERN_13M and EXTERN_13M
        /// equal ANTENNA3 and ANTENNA4.
        /// </summary>
        INTERN_125K = 4,
        EXTERN_125K = 8,
        INTERN_13M = 0x10,
        EXTERN_13M = 0x20,
        /// <summary>
        /// 0x14 is 0x04 | 0x10, the two intern antennas. ANTENNA_EXTERN 0x28 is 0x08 | 0x20.
        /// </summary>
        ANTENNA_INTERN = 0x14,
        ANTENNA_EXTERN = 0x28,
        /// <summary>
        /// 0x3C covers only ANTENNA1 to ANTENNA4. ANTENNA5 to ANTENNA8 are not included.
        /// </summary>
        ANTENNA = 0x3C,
        /// <summary>
        /// 0x3F is MAGNET | BARCODE | ANTENNA (0x01 | 0x02 | 0x3C), so it excludes ANTENNA5 to
        /// ANTENNA8.
        /// </summary>
        ALL = 0x3F,
        /// <summary>
        /// Read units of the newer coding devices (the Ski370 plug-in, 043).
        /// </summary>
        CardSlot = 0x400,
        CardSlotOutside = 0x800,
        CardReaderThreeTrack = 0x1000,
        Reader = 0x2000,
        RFID = 0x4000,
    }

    /// <summary>
    /// This enum carries no Flags attribute, though most values are single bits meant to be ORed.
    /// </summary>
    public enum ReadWriteOptions
    {
        None = 0,
        CreateOnly = 1,
        NoReadAll = 2,
        ReadSerialNrOnly = 4,
        NoReadRetrys = 5,
        NoAutoThrow = 8,
        ReadTicketInfo = 0x10,
        ASSO_SET = 0x20,
        NEW_CARD_ONLY = 0x40,
    }

    /// <summary>
    /// Zero and positive codes report success, where positive values add a qualifier such as an
    /// already open connection or a short buffer. Only negative codes are failures, so test for a
    /// value below zero rather than for equality with SDCOMM_OK.
    /// </summary>
    internal enum SDCOMM_ERROR
    {
        SDCOMM_OK = 0,
        SDCOMM_OK_ALREADYCONNECTED = 101,
        SDCOMM_OK_CONNECTIONREFUSED = 102,
        SDCOMM_OK_BUFTOOSMALL = 103,
        SDCOMM_OK_MSGINCOMPLETE = 104,
        SDCOMM_NOADDRESS = -101,
        SDCOMM_INACCESSIBLE = -102,
        SDCOMM_DRIVERERROR = -104,
        SDCOMM_DEVICENOTAVAILABLE = -105,
        SDCOMM_INTERNALRESOURCES = -106,
        SDCOMM_INTERNALERROR = -107,
        SDCOMM_CONNECTIONABORTED = -108,
        SDCOMM_INCOMINGCALL = -109,
        SDCOMM_NOCONNECTION = -110,
        SDCOMM_EXTERNDEVICEFAIL = -111,
        SDCOMM_REMOTEISBUSY = -112,
        SDCOMM_NOTSUPPORTED = -113,
        SDCOMM_INVALIDPARAMETER = -114,
        SDCOMM_DEVICEISINUSE = -115,
        SDCOMM_COMMANDERROR = -116,
        SDCOMM_PAPEREND = -117,
        SDCOMM_MECHERROR = -118,
    }

    /// <summary>
    /// Codes are grouped by range: 1 to 6 are device and interface problems, 0x0A to 0x3B concern
    /// data medium content and access, and 0x64 and up are device discovery and state. The numbers
    /// come from the device, so existing values must not change.
    /// </summary>
    public enum SDIODeviceError
    {
        SDIODeviceNoError = 0,
        InternalError = 1,
        PowerOff = 2,
        WrongVersion = 3,
        DeviceIsInUse = 4,
        DeviceInterfaceNotConnected = 5,
        NotSupportedError = 6,
        IllegalDataMedium = 0xA,
        IllegalChipID = 0xB,
        IllegalApplNr = 0xC,
        IllegalCompanyNr = 0xD,
        IllegalCommand = 0xE,
        InvalidLayer = 0xF,
        InvalidLayerSize = 0x10,
        InvalidParam = 0x11,
        InvalidDateTime = 0x12,
        InvalidMessage = 0x13,
        UnexpectedMessage = 0x14,
        InvalidFormat = 0x15,
        CryptError = 0x16,
        TimedOut = 0x19,
        NoResponse = 0x1A,
        /// <summary>
        /// The permission was already written to the medium when this is reported. A retry could
        /// therefore code it twice.
        /// </summary>
        PermissionCodedButPrintError = 0x1B,
        ChipNotEnabled = 0x1C,
        TicketNotPrintable = 0x1D,
        PasswordError = 0x1E,
        InitError = 0x1F,
        ConfigurationError = 0x20,
        ReadAccessDenied = 0x21,
        WriteAccessDenied = 0x22,
        DeleteAccessDenied = 0x23,
        ChangeAccessDenied = 0x24,
        CreateAccessDenied = 0x25,
        DeleteSingleAccessLayerDenied = 0x26,
        WriteSingleAccessLayerDenied = 0x27,
        NoLayerError = 0x28,
        NoDataMediumError = 0x29,
        DataMediumChanged = 0x2A,
        DataMediumFull = 0x2B,
        WriteOnceError = 0x2C,
        WriteUsageCountError = 0x2D,
        InvalidTicketLen = 0x2E,
        NoFreespaceError = 0x2F,
        DeleteError = 0x32,
        DeleteLayerError = 0x33,
        ReadError = 0x34,
        ReadLayerError = 0x35,
        WriteError = 0x36,
        WriteLayerError = 0x37,
        CreateError = 0x38,
        CreateLayerError = 0x39,
        DataMediumLoginError = 0x3A,
        TransactionCounterWriteError = 0x3B,
        TooManyDevices = 0x64,
        DeviceNotFound = 0x65,
        DeviceHeatingUp = 0x66,
    }

    /// <summary>
    /// Interface identifiers are sent as numbers. PERMISSION and DATAMEDIUM share 13, so a switch
    /// over this enum cannot list both names.
    /// </summary>
    internal enum SDITF
    {
        NONE = 0,
        COMMON = 1,
        CODINGUNIT = 9,
        SDCOMMDEV = 10,
        ARCNET = 11,
        SDIODEV = 12,
        PERMISSION = 13,
        DATAMEDIUM = 13,
        KEYDETECTOR = 14,
        DEVICEDEF = 15,
        VALIDITY = 16,
        CO360 = 17,
        OASIS = 18,
        KDLIB = 19,
        KDLIB2 = 20,
        KC_PLUGIN = 21,
        KC_ITF = 22,
        CO460 = 23,
        CO460EXT = 24,
    }
}
