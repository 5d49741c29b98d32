/*
 * Declares a COM coclass: the runtime creates the native object from its CLSID and forwards every
 * extern member to the matching method of the listed interfaces, so none has a managed body. The
 * members fall into three groups: device setup and version queries, coding-job calls, and
 * byte-level communication. A job object comes out of CreateCodingJob and is passed back as the
 * first argument to _Begin, the read, write, layer and serial-number calls, and _End. Because the
 * methods are not PreserveSig, a failing HRESULT from native code reaches the caller as a
 * COMException rather than a return value.
 */
namespace CoUnit {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// With ComImport and this Guid, new SDKeyDetectorClass() activates the COM object instead of
    /// running a managed constructor. ClassInterfaceType.None means no class interface is
    /// generated, so COM clients see only the implemented interfaces.
    /// </summary>
    [ComImport]
    [Guid("CA06226B-ACC4-11D0-8FFB-0020AFED1758")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SDKeyDetectorClass : ISDCodingDevice, SDKeyDetector, ISDCommDevice, ISDEnumDeviceVersionInfo {
        /// <summary>
        /// grnr and ntnr are passed to the native device unchanged; the managed side does no range
        /// checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitDevice([In] int grnr, [In] int ntnr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);
        
        /// <summary>
        /// Both values come back as BSTRs, which the marshaler copies into managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVersionString(
                        [MarshalAs(UnmanagedType.BStr)] out string pszDevice, 
                        [MarshalAs(UnmanagedType.BStr)] out string pszVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NotifyEvent([In] int iEvent);
        
        /// <summary>
        /// The returned job is the object that every underscore-prefixed method below expects as
        /// pICoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateCodingJob(
                        [MarshalAs(UnmanagedType.Interface)] out SDCodingJob ppICoding);
        
        /// <summary>
        /// SpecialName with a get_ prefix marks the accessor of a parameterized COM property, so C#
        /// calls it as a method with both index arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_ProductionMediumPosition([In] int nRawMedia, [In] int nGroupId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_ProductionIOPosition([In] int nDataMedium);
        
        /// <summary>
        /// dwTimeout is unsigned and passed as is. The ticket-print job and the notify sink go to
        /// native code as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Begin(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        uint dwTimeout, 
                        [In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, 
                        [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pISDNotify);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _End([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);

        /// <summary>
        /// This is a per-job setter: pICoding selects the job, and A_2 is the value stored for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set__IOPosition(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int A_2);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set__MediumPosition(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int A_2);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set__NextMediumPosition(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int A_2);
        
        /// <summary>
        /// Unlike set_Property below, this setter is scoped to one job and takes both a property
        /// number and a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set__Property(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int nProperty, 
                        [In] int A_3);
        
        /// <summary>
        /// This setter and get_Property form a device-level pair keyed by the same nProperty
        /// number, with no job argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Property([In] int nProperty, [In] int rnValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_Property([In] int nProperty);
        
        /// <summary>
        /// The medium comes back as a new interface reference through ppIDataMedium. That same
        /// object is what _Write and the layer methods take as pIDataMedium.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Read(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int nDataMedium, 
                        [MarshalAs(UnmanagedType.Interface)] out IDataMedium ppIDataMedium, 
                        [In] uint dwOptions);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Write(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, 
                        [In] uint dwOptions);
        
        /// <summary>
        /// Each of the three layer methods acts on an existing medium object, selecting the layer
        /// by the integer nLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _ReadLayer(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, 
                        [In] int nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _WriteLayer(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, 
                        [In] int nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _DeleteLayer(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, 
                        [In] int nLayer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Throw(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int nDataMedium);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Feed(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int nDataMedium, 
                        [In] int nMediumPosition);
        
        /// <summary>
        /// szFile crosses as a BSTR. pINotify is a separate sink from the one given to _Begin, and
        /// dwUserData passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Download(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify, 
                        [In, MarshalAs(UnmanagedType.BStr)] string szFile, 
                        [In] uint dwFlags, 
                        [In] uint dwUserData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _ChangeAddress(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] uint dwAddress, 
                        [In] uint dwOption);
        
        /// <summary>
        /// The chip ID and two serial-number words come back in three unsigned out parameters. The
        /// medium is located by data-medium, medium-position and IO-position numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _ReadSerialNr(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int nDataMedium, 
                        [In] int nMediumPosition, 
                        [In] int nIOPosition, 
                        out uint pnChipID, 
                        out uint pdwSerialNr, 
                        out uint pdwSerialNrExt);
        
        /// <summary>
        /// pData is the first byte of a buffer passed by reference, for example ref buffer[0], and
        /// nSize gives its length in bytes. An empty array cannot be passed this way, because
        /// buffer[0] throws IndexOutOfRangeException before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _Repair(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int nChipID, 
                        [In] uint dwSerialNr, 
                        [In] ref byte pData, 
                        [In] uint nSize, 
                        [In] uint dwOptions);
        
        /// <summary>
        /// Returns a count for one dwType. Entries are then fetched one at a time through
        /// GetAdjustment's nWhich.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_NumAdjustments([In] uint dwType);
        
        /// <summary>
        /// All eight results are out parameters: the step, current value and min/max bounds are
        /// doubles, and the two type codes are unsigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetAdjustment(
                        [In] int nWhich, 
                        out int pnMdnr, 
                        out double pdStep, 
                        out double pdValue, 
                        out double pdMin, 
                        out double pdMax, 
                        out uint pdwType, 
                        out uint pdwSubType);
        
        /// <summary>
        /// nWhich uses the same numbering as GetAdjustment, and the value is applied within the
        /// given job.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _PutAdjustment(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In] int nWhich, 
                        [In] double dValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _PutINotify(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify);
        
        /// <summary>
        /// The error code is read per job, so each SDCodingJob carries its own value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern uint get__ExtendedError(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);
        
        /// <summary>
        /// Uses the same buffer convention as _Repair: the first byte by reference plus the byte
        /// count in nSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUsedChipIDs([In] ref byte pVal, [In] uint nSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _UpdateCompanyNr(
                        [In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, 
                        [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, 
                        [In] int nLayer, 
                        [In] uint nCompanyNr);
        // Newer members of the coding device interface (the Ski370 plug-in, 043, reads them).
        public virtual extern uint DeviceID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Like DeviceID above, each property here declares only an extern get accessor, so
        /// assigning to it does not compile.
        /// </summary>
        public virtual extern ulong SupportedChipIDs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern uint SupportedMediumPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern uint SupportedIOPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This indexer lets callers write device[op]; the getter is called with op as
        /// nCodingOperation.
        /// </summary>
        public virtual extern int this[int nCodingOperation] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCommDevice([In] int nPortNr, [In] int nDeviceNr, [In] int nAddressNr);
        
        /// <summary>
        /// Connect also exists publicly above with the same signature. This explicit implementation
        /// is reached only through an ISDCommDevice reference, so the two calls can map to
        /// different interface methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISDCommDevice.Connect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept();
        
        /// <summary>
        /// The data arrives through a byte passed by reference, such as ref buffer[0]. ruLen is
        /// marshaled both in and out, so the value native code writes back replaces the caller's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Read(out byte pData, [In, Out] ref uint ruLen, [In] uint dwTimeout);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In] ref byte pData, [In, Out] ref uint ruLen);
        
        /// <summary>
        /// uLen is input only, so the caller's length is never updated after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);
        
        /// <summary>
        /// pnSize is in/out, following the same convention as Read's ruLen.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [In, Out] ref uint pnSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);
        
        /// <summary>
        /// MarshalAs Error passes hr as an HRESULT. pData and nSize follow the same
        /// first-byte-by-reference buffer convention.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Trace(
                        [In] int nLevel, 
                        [In, MarshalAs(UnmanagedType.BStr)] string szAction, 
                        [In, MarshalAs(UnmanagedType.BStr)] string szText, 
                        [In, MarshalAs(UnmanagedType.Error)] int hr, 
                        [In] ref byte pData, 
                        [In] uint nSize);
    }
}
