/*
 * Wraps three COM classes so managed code can create and call them. Every member is an extern
 * InternalCall stub, so each call goes through COM interop to the native object and no logic runs
 * here. SDCoNULLClass implements ISDCodingDevice and hands out SDCodingJob objects through
 * CreateCodingJob. Each of its underscore methods takes a job as the first argument, followed by
 * the same parameters as the matching SDCodingJobClass method, and SDCodingJobClass._Init takes a
 * coding device. SDCodingUnitClass takes production buffers, permission and notify interfaces, and
 * reports the job or ticket-print interface behind the current error. Failing HRESULTs reach
 * callers as exceptions.
 */
namespace CoUnit
{
    /// <summary>
    /// ComImport together with the GUID below makes `new SDCoNULLClass()` create the native object
    /// through COM by that class ID, rather than run a managed constructor. FCanCreate marks the
    /// class creatable in the type library. ClassInterfaceType.None means callers reach it only
    /// through the listed interfaces, such as ISDCodingDevice or ISDEnumDeviceVersionInfo, and not
    /// through a generated class interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("CA062279-ACC4-11D0-8FFB-0020AFED1758")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class SDCoNULLClass : ISDCodingDevice, SDCoNULL, ISDEnumDeviceVersionInfo
    {
        /// <summary>
        /// grnr and ntnr pass by value as 32-bit ints. Like every void method here, PreserveSig is
        /// not set, so a failing HRESULT from the native object is thrown as an exception instead
        /// of being returned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void InitDevice([global::System.Runtime.InteropServices.InAttribute()] int grnr, [global::System.Runtime.InteropServices.InAttribute()] int ntnr);

        /// <summary>
        /// The two unsigned numbers come back through out parameters, which the interop layer
        /// copies into the caller's variables after the native call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetVersion(out uint ruMajor, out uint ruMinor);

        /// <summary>
        /// Both strings come back as BSTRs. The marshaller converts each one to a managed string
        /// and frees the native BSTR, so the caller has nothing to release, and a null BSTR arrives
        /// as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetVersionString([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pszDevice, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pszVersion);

        /// <summary>
        /// Takes no arguments, so a failure shows up only as the exception raised from its HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Connect();

        /// <summary>
        /// iEvent is a plain int; nothing here checks or limits the value before it reaches the
        /// native device.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void NotifyEvent([global::System.Runtime.InteropServices.InAttribute()] int iEvent);

        /// <summary>
        /// The job comes back through an out interface pointer, which the runtime wraps in a
        /// managed object implementing SDCodingJob; a null pointer arrives as null. SDCodingJob is
        /// also the type that every underscore method below takes as pICoding.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void CreateCodingJob(
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out SDCodingJob ppICoding);

        /// <summary>
        /// SpecialName with the get_ prefix marks this as the getter of a COM property that takes
        /// arguments. C# has no named indexed properties, so it is exposed as a method, called as
        /// get_ProductionMediumPosition(nRawMedia, nGroupId), and the property value is the int
        /// return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_ProductionMediumPosition([global::System.Runtime.InteropServices.InAttribute()] int nRawMedia, [global::System.Runtime.InteropServices.InAttribute()] int nGroupId);

        /// <summary>
        /// Same pattern with a single argument: the value for nDataMedium is the int return rather
        /// than an out parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_ProductionIOPosition([global::System.Runtime.InteropServices.InAttribute()] int nDataMedium);

        /// <summary>
        /// Interface arguments marshal as COM interface pointers. A managed object passed here must
        /// implement the declared interface, such as ISDNotify, and null passes a null pointer.
        /// dwTimeout passes unchanged as an unsigned 32-bit value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Begin([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, uint dwTimeout, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pISDNotify);

        /// <summary>
        /// Takes only the job; its parameter list is SDCodingJobClass.End with the job added.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _End([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding);

        /// <summary>
        /// This is the setter of a COM property indexed by the job. The job is the index and A_2 is
        /// the new value, which is why a setter takes two arguments and is exposed as a method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual void set__IOPosition([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int A_2);

        /// <summary>
        /// Same form as set__IOPosition: the job selects the target and A_2 is the value assigned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual void set__MediumPosition([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int A_2);

        /// <summary>
        /// The job is again the index and A_2 the value; the call is set__NextMediumPosition(job,
        /// value).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual void set__NextMediumPosition([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int A_2);

        /// <summary>
        /// Indexed by both the job and nProperty, with A_3 as the value, so the call form is
        /// set__Property(job, nProperty, value).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual void set__Property([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int nProperty, [global::System.Runtime.InteropServices.In] int A_3);

        /// <summary>
        /// Unlike set__Property, this setter has no job argument: nProperty selects the property
        /// and rnValue is passed in by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual void set_Property([global::System.Runtime.InteropServices.In] int nProperty, [global::System.Runtime.InteropServices.In] int rnValue);

        /// <summary>
        /// The getter paired with set_Property above; the value for nProperty comes back as the int
        /// return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_Property([global::System.Runtime.InteropServices.In] int nProperty);

        /// <summary>
        /// The data medium comes back through an out interface pointer wrapped by the runtime.
        /// nDataMedium and dwOptions pass by value, and the job comes first, as with each
        /// underscore-prefixed member of this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Read([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int nDataMedium, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IDataMedium ppIDataMedium, [global::System.Runtime.InteropServices.In] uint dwOptions);

        /// <summary>
        /// The medium goes in as an interface pointer, the opposite direction to _Read's out
        /// parameter; dwOptions passes unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Write([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] uint dwOptions);

        /// <summary>
        /// _ReadLayer, _WriteLayer and _DeleteLayer share one shape: the job, a medium interface
        /// and an int layer number, which is passed through as given.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _ReadLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer);

        /// <summary>
        /// Takes the same argument shape as _ReadLayer; the job, medium and layer all pass as
        /// inputs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _WriteLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer);

        /// <summary>
        /// Same three inputs as the other layer methods, with no output parameters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _DeleteLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer);

        /// <summary>
        /// _Throw and _Feed identify the medium by an int number, whereas the layer methods take an
        /// IDataMedium interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Throw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int nDataMedium);

        /// <summary>
        /// nMediumPosition is a plain int passed by value, alongside the nDataMedium number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Feed([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int nDataMedium, [global::System.Runtime.InteropServices.In] int nMediumPosition);

        /// <summary>
        /// szFile marshals as a BSTR that the runtime allocates for the call and frees afterwards;
        /// a null string passes a null BSTR. pINotify is its own argument here, separate from the
        /// one given to _Begin. dwFlags and dwUserData pass unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Download([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pINotify, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szFile, [global::System.Runtime.InteropServices.In] uint dwFlags, [global::System.Runtime.InteropServices.In] uint dwUserData);

        /// <summary>
        /// dwAddress and dwOption are unsigned 32-bit values passed by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _ChangeAddress([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] uint dwAddress, [global::System.Runtime.InteropServices.In] uint dwOption);

        /// <summary>
        /// Three int inputs pick the medium, the medium position and the IO position. Three
        /// unsigned outputs come back through out parameters. SDCodingJobClass.ReadSerialNr has the
        /// same inputs and outputs without the job.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _ReadSerialNr([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int nDataMedium, [global::System.Runtime.InteropServices.In] int nMediumPosition, [global::System.Runtime.InteropServices.In] int nIOPosition, out uint pnChipID, out uint pdwSerialNr, out uint pdwSerialNrExt);

        /// <summary>
        /// pData is a reference to a single byte, so the callee receives that byte's address. To
        /// send a buffer, pass its first element, such as `ref data[0]` for an array of nSize
        /// bytes. An empty array has no element 0, so that form throws IndexOutOfRangeException
        /// before any native call is made.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Repair([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int nChipID, [global::System.Runtime.InteropServices.In] uint dwSerialNr, [global::System.Runtime.InteropServices.In] ref byte pData, [global::System.Runtime.InteropServices.In] uint nSize, [global::System.Runtime.InteropServices.In] uint dwOptions);

        /// <summary>
        /// A property getter that takes an argument, exposed as a method; the NumAdjustments value
        /// for dwType is the int return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_NumAdjustments([global::System.Runtime.InteropServices.In] uint dwType);

        /// <summary>
        /// nWhich selects the entry. Seven values come back through out parameters: an int, four
        /// doubles and two unsigned values, each copied back after the native call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetAdjustment([global::System.Runtime.InteropServices.In] int nWhich, out int pnMdnr, out double pdStep, out double pdValue, out double pdMin, out double pdMax, out uint pdwType, out uint pdwSubType);

        /// <summary>
        /// Takes the job, the entry number nWhich and a double, the same type GetAdjustment reports
        /// for step, value, min and max.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _PutAdjustment([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] int nWhich, [global::System.Runtime.InteropServices.In] double dValue);

        /// <summary>
        /// Passes a notify interface for the given job; null passes a null interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _PutINotify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pINotify);

        /// <summary>
        /// The ExtendedError value for a job comes back as an unsigned int. Because this property
        /// getter takes an argument, it appears as a method taking the job.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual uint get__ExtendedError([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding);

        /// <summary>
        /// Uses the same buffer convention as _Repair: the address of pVal is passed, with nSize
        /// given separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SetUsedChipIDs([global::System.Runtime.InteropServices.In] ref byte pVal, [global::System.Runtime.InteropServices.In] uint nSize);

        /// <summary>
        /// Takes a job, a medium interface, a layer number and an unsigned company number.
        /// SDCodingJobClass.UpdateCompanyNr has the same parameters without the job.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _UpdateCompanyNr([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDCodingJob pICoding, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer, [global::System.Runtime.InteropServices.In] uint nCompanyNr);
        // Newer members of the coding device interface (the Ski370 plug-in, 043, reads them).
        public virtual extern uint DeviceID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Each of these properties declares only a getter, so assigning one does not compile. This
        /// one is the only 64-bit value among them.
        /// </summary>
        public virtual extern ulong SupportedChipIDs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Every read forwards to the native object through the extern getter; nothing here caches
        /// the value, so repeated reads are repeated interop calls.
        /// </summary>
        public virtual extern uint SupportedMediumPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// An unsigned 32-bit getter read separately from SupportedMediumPositions; each access is
        /// its own interop call.
        /// </summary>
        public virtual extern uint SupportedIOPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read as device[nCodingOperation], returning an int, and it has no setter. In C# an
        /// indexer gets the metadata name Item unless it is renamed.
        /// </summary>
        public virtual extern int this[int nCodingOperation] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// A creatable COM class wrapper like SDCoNULLClass, reached through ISDCoding and SDCodingJob.
    /// Its methods take the same parameters as the device's underscore methods, minus the leading
    /// job argument.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("CA062268-ACC4-11D0-8FFB-0020AFED1758")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class SDCodingJobClass : ISDCoding, SDCodingJob
    {
        /// <summary>
        /// Takes an ISDCodingDevice interface pointer and is the only member of this class that
        /// does; SDCoNULLClass implements that interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void _Init([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDCodingDevice pISDCodingDevice);

        /// <summary>
        /// Same signature as the device's get_ProductionMediumPosition, exposed as a method because
        /// the property takes two arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_ProductionMediumPosition([global::System.Runtime.InteropServices.In] int nRawMedia, [global::System.Runtime.InteropServices.In] int nGroupId);

        /// <summary>
        /// Matches the device's get_ProductionIOPosition, including the int return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_ProductionIOPosition([global::System.Runtime.InteropServices.In] int nDataMedium);

        /// <summary>
        /// Has the same timeout, ticket-print job and notify parameters as _Begin, but no job
        /// argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Begin(uint dwTimeout, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pISDNotify);

        /// <summary>
        /// Takes nothing, matching the device's _End without the job.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void End();

        /// <summary>
        /// Has no job argument, unlike the device's set__Property; it matches the device's
        /// set_Property.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual void set_Property([global::System.Runtime.InteropServices.In] int nProperty, [global::System.Runtime.InteropServices.In] int rnValue);

        /// <summary>
        /// The int return paired with set_Property above.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_Property([global::System.Runtime.InteropServices.In] int nProperty);

        /// <summary>
        /// The out interface pointer is wrapped by the runtime into an IDataMedium object, or
        /// arrives as null for a null pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Read([global::System.Runtime.InteropServices.In] int nDataMedium, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IDataMedium ppIDataMedium, [global::System.Runtime.InteropServices.In] uint dwOptions);

        /// <summary>
        /// Takes the medium as an input plus dwOptions, like the device's _Write without the job.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Write([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] uint dwOptions);

        /// <summary>
        /// ReadLayer, WriteLayer and DeleteLayer take a medium interface and an int layer number,
        /// with no job argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ReadLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void WriteLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void DeleteLayer([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer);

        /// <summary>
        /// Throw and Feed identify the medium by an int number rather than by an IDataMedium; Feed
        /// adds nMediumPosition.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Throw([global::System.Runtime.InteropServices.In] int nDataMedium);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Feed([global::System.Runtime.InteropServices.In] int nDataMedium, [global::System.Runtime.InteropServices.In] int nMediumPosition);

        /// <summary>
        /// szFile is a BSTR, as in the device's _Download. The last parameter is named dwpUserData
        /// here and dwUserData on the device; both are uint passed by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Download([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pINotify, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szFile, [global::System.Runtime.InteropServices.In] uint dwFlags, [global::System.Runtime.InteropServices.In] uint dwpUserData);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ChangeAddress([global::System.Runtime.InteropServices.In] uint dwAddress, [global::System.Runtime.InteropServices.In] uint dwOption);

        /// <summary>
        /// The three unsigned outputs are copied back after the native call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ReadSerialNr([global::System.Runtime.InteropServices.In] int nDataMedium, [global::System.Runtime.InteropServices.In] int nMediumPosition, [global::System.Runtime.InteropServices.In] int nIOPosition, out uint pnChipID, out uint pdwSerialNr, out uint pdwSerialNrExt);

        /// <summary>
        /// Follows the same buffer convention as the device's _Repair: pass the first element of an
        /// nSize-byte buffer by reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Repair([global::System.Runtime.InteropServices.In] int nChipID, [global::System.Runtime.InteropServices.In] uint dwSerialNr, [global::System.Runtime.InteropServices.In] ref byte pData, [global::System.Runtime.InteropServices.In] uint nSize, [global::System.Runtime.InteropServices.In] uint dwOptions);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public extern virtual int get_NumAdjustments([global::System.Runtime.InteropServices.In] uint dwType);

        /// <summary>
        /// Identical to the device's GetAdjustment, including all seven out parameters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetAdjustment([global::System.Runtime.InteropServices.In] int nWhich, out int pnMdnr, out double pdStep, out double pdValue, out double pdMin, out double pdMax, out uint pdwType, out uint pdwSubType);

        /// <summary>
        /// Takes entry nWhich and a double value, matching _PutAdjustment without the job.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void PutAdjustment([global::System.Runtime.InteropServices.In] int nWhich, [global::System.Runtime.InteropServices.In] double dValue);

        /// <summary>
        /// Takes only the notify interface; null passes a null pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void PutINotify([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pINotify);

        /// <summary>
        /// Same parameters as the device's _UpdateCompanyNr, minus the job.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void UpdateCompanyNr([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] int nLayer, [global::System.Runtime.InteropServices.In] uint nCompanyNr);

        /// <summary>
        /// Write-only: the property declares a set accessor and no get, so reading
        /// job.MediumPosition does not compile. The device instead exposes set__MediumPosition,
        /// which takes a job.
        /// </summary>
        public extern virtual int MediumPosition
        {
            // Only the accessor carries InternalCall, so it is the setter, not the property, that
            // forwards to the native object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }

    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("B4175FF0-F6DA-11D0-901C-0020AFED1758")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("CoUnit.ISDNotify\0\0")]
    public partial class SDCodingUnitClass : ISDCodingUnit, SDCodingUnit, ISDNotify_Event
    {
        /// <summary>
        /// pInitData is passed as a reference to its first byte, with uSize given separately; for
        /// an array, pass `ref initData[0]`.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Init([global::System.Runtime.InteropServices.In] ref byte pInitData, [global::System.Runtime.InteropServices.In] uint uSize);

        /// <summary>
        /// Differs from SDCoNULLClass.NotifyEvent: besides iEvent, it carries a byte buffer given
        /// as a reference to its first byte, with uSize.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void NotifyEvent([global::System.Runtime.InteropServices.In] int iEvent, [global::System.Runtime.InteropServices.In] ref byte pData, [global::System.Runtime.InteropServices.In] uint uSize);

        /// <summary>
        /// bAttach is an int, so a C# bool has to be converted to an int before the call. The class
        /// also names ISDNotify in ComSourceInterfaces, whose string form is a null-separated list
        /// ending in two nulls, and implements ISDNotify_Event for managed event subscribers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SetNotifyInterface([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pINotify, int bAttach);

        /// <summary>
        /// Passes a production buffer by reference with its uSize, an SDPermission interface and a
        /// notify interface in one call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Produce([global::System.Runtime.InteropServices.In] ref byte pProdStruct, [global::System.Runtime.InteropServices.In] uint uSize, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] SDPermission pIPermission, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pINotify);

        /// <summary>
        /// nLayer is unsigned here, unlike the int layer numbers on the coding job methods. bPrint
        /// and bCode are ints like bAttach, and pProdStructEx uses the same reference-plus-size
        /// buffer form.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void UpdatePermission([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IDataMedium pIDataMedium, [global::System.Runtime.InteropServices.In] uint nLayer, [global::System.Runtime.InteropServices.In] ref byte pProdStructEx, [global::System.Runtime.InteropServices.In] uint uSize, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ISDNotify pINotify, [global::System.Runtime.InteropServices.In] int bPrint, [global::System.Runtime.InteropServices.In] int bCode);

        /// <summary>
        /// Both outputs arrive as runtime-wrapped interface objects, or as null where the native
        /// side hands back a null pointer. The first has the SDCodingJob type that SDCoNULLClass
        /// methods take.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetCoItfForCurrentError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out SDCodingJob ppInterface, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IDataMedium pIDataMedium);

        /// <summary>
        /// The counterpart of GetCoItfForCurrentError; it returns the SDTicketPrintJob type that
        /// _Begin and Begin accept.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void GetTpItfForCurrentError([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out SDTicketPrintJob ppInterface);
    }
}
