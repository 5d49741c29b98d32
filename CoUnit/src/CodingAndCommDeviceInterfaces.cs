/*
 * Gives managed code typed access to native COM objects for coding jobs, coding devices, a coding
 * unit and a communication device, plus the sink and delegate types for comm device connect and
 * disconnect notices. Every interface here is IUnknown-based and bound by its GUID, so the order
 * of members fixes the native slot each call lands in. An ISDCodingDevice hands out SDCodingJob
 * objects through CreateCodingJob, and most of its underscore members take such a job first and
 * otherwise match an ISDCoding member; ISDCoding gets its device through _Init. Failing HRESULTs
 * surface as exceptions, since no member uses PreserveSig.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace CoUnit
{
    /// <summary>
    /// Casting a COM object to this interface runs QueryInterface for the GUID above and throws
    /// InvalidCastException if the object lacks it. Being IUnknown-only, it has no IDispatch late
    /// binding: each call goes straight to the native slot its declaration position gives, so
    /// inserting, removing or reordering members shifts every call below the change.
    /// </summary>
    [ComImport, Guid("CA062273-ACC4-11D0-8FFB-0020AFED1758"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDCoding
    {
        #region Methods
        /// <summary>
        /// Takes the coding device this job object works with; its methods mirror the device's
        /// underscore members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Init([In, MarshalAs(UnmanagedType.Interface)] ISDCodingDevice pISDCodingDevice);
        /// <summary>
        /// Declared as a plain method with the get_ prefix, so C# callers call
        /// get_ProductionMediumPosition(nRawMedia, nGroupId) directly rather than through a
        /// property; the device declares the same signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_ProductionMediumPosition([In, MarshalAs(UnmanagedType.I4)] int nRawMedia, [In, MarshalAs(UnmanagedType.I4)] int nGroupId);
        /// <summary>
        /// Same shape as the device's get_ProductionIOPosition: one I4 in, one I4 back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_ProductionIOPosition([In, MarshalAs(UnmanagedType.I4)] int nDataMedium);
        /// <summary>
        /// The device's _Begin takes these three arguments after the job. A null interface argument
        /// goes out as a null pointer; a failing HRESULT returns as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Begin([In, MarshalAs(UnmanagedType.U4)] uint dwTimeout, [In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pISDNotify);
        /// <summary>
        /// Takes no arguments; the device's _End takes only the job.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void End();
        /// <summary>
        /// Matches the device's set__Property except for the job argument; rnValue goes out by
        /// value as I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        void set_Property([In, MarshalAs(UnmanagedType.I4)] int nProperty, [In, MarshalAs(UnmanagedType.I4)] int rnValue);
        /// <summary>
        /// Reads back by the same nProperty key that set_Property writes under.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_Property([In, MarshalAs(UnmanagedType.I4)] int nProperty);
        /// <summary>
        /// The native side returns a data medium pointer, which the runtime wraps in a managed
        /// object; a null pointer comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Read([In, MarshalAs(UnmanagedType.I4)] int nDataMedium, [Out, MarshalAs(UnmanagedType.Interface)] out IDataMedium ppIDataMedium, [In, MarshalAs(UnmanagedType.U4)] uint dwOptions);
        /// <summary>
        /// Write, ReadLayer, WriteLayer and DeleteLayer all take an existing IDataMedium, such as
        /// one from Read; the layer members add an I4 layer number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Write([In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.U4)] uint dwOptions);
        /// <summary>
        /// The device form, _ReadLayer, adds the job as its first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReadLayer([In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer);
        /// <summary>
        /// Same parameter shape as ReadLayer and DeleteLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void WriteLayer([In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer);
        /// <summary>
        /// Same parameter shape as ReadLayer and WriteLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteLayer([In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer);
        /// <summary>
        /// Takes only the data medium number, like the device's _Throw after its job argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Throw([In, MarshalAs(UnmanagedType.I4)] int nDataMedium);
        /// <summary>
        /// nMediumPosition is an I4 here, the same type as the positions
        /// get_ProductionMediumPosition returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Feed([In, MarshalAs(UnmanagedType.I4)] int nDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nMediumPosition);
        /// <summary>
        /// szFile is copied into a newly allocated BSTR for the call and released afterwards; a
        /// null string goes out as a null BSTR. dwpUserData is a plain 32-bit unsigned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Download([In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify, [In, MarshalAs(UnmanagedType.BStr)] string szFile, [In, MarshalAs(UnmanagedType.U4)] uint dwFlags, [In, MarshalAs(UnmanagedType.U4)] uint dwpUserData);
        /// <summary>
        /// Both arguments are unsigned 32-bit values passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ChangeAddress([In, MarshalAs(UnmanagedType.U4)] uint dwAddress, [In, MarshalAs(UnmanagedType.U4)] uint dwOption);
        /// <summary>
        /// Returns three unsigned values through out parameters. pnChipID arrives as uint, while
        /// Repair takes nChipID as int, so passing one to the other needs a cast: in an unchecked
        /// cast, 0x80000000 becomes -2147483648.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReadSerialNr([In, MarshalAs(UnmanagedType.I4)] int nDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nMediumPosition, [In, MarshalAs(UnmanagedType.I4)] int nIOPosition, [Out, MarshalAs(UnmanagedType.U4)] out uint pnChipID, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwSerialNr, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwSerialNrExt);
        /// <summary>
        /// pData marshals as the address of one byte: to send a buffer, pass its first element by
        /// ref and its byte count in nSize. An empty array has no first element, so that pattern
        /// cannot be used with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Repair([In, MarshalAs(UnmanagedType.I4)] int nChipID, [In, MarshalAs(UnmanagedType.U4)] uint dwSerialNr, [In] ref byte pData, [In, MarshalAs(UnmanagedType.U4)] uint nSize, [In, MarshalAs(UnmanagedType.U4)] uint dwOptions);
        /// <summary>
        /// Counts adjustments of the given dwType; GetAdjustment then reads one adjustment at a
        /// time by nWhich.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_NumAdjustments([In, MarshalAs(UnmanagedType.U4)] uint dwType);
        /// <summary>
        /// Returns one adjustment as several out values: pnMdnr, a step, a current value, lower and
        /// upper bounds as doubles, and the pdwType and pdwSubType codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetAdjustment([In, MarshalAs(UnmanagedType.I4)] int nWhich, [Out, MarshalAs(UnmanagedType.I4)] out int pnMdnr, [Out, MarshalAs(UnmanagedType.R8)] out double pdStep, [Out, MarshalAs(UnmanagedType.R8)] out double pdValue, [Out, MarshalAs(UnmanagedType.R8)] out double pdMin, [Out, MarshalAs(UnmanagedType.R8)] out double pdMax, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwType, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwSubType);
        /// <summary>
        /// Writes one double to the adjustment that nWhich selects; the device form,
        /// _PutAdjustment, takes the job first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PutAdjustment([In, MarshalAs(UnmanagedType.I4)] int nWhich, [In, MarshalAs(UnmanagedType.R8)] double dValue);
        /// <summary>
        /// The device form, _PutINotify, takes the job first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PutINotify([In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify);
        /// <summary>
        /// nLayer is an I4 here, while ISDCodingUnit.UpdatePermission takes its layer as U4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateCompanyNr([In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer, [In, MarshalAs(UnmanagedType.U4)] uint nCompanyNr);
        /// <summary>
        /// Medium position of the job (the job-side put of the device's set__MediumPosition), used by
        /// CoUnitDevice.PutMediumPosition. Its slot in the native table is not known: it is placed last
        /// so that it moves none of the slots above.
        /// </summary>
        int MediumPosition
        {
            // The property has only a setter, so reading MediumPosition from C# does not compile;
            // assignment makes one native call.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.I4)]
            set;
        }
        #endregion Methods
    }

    /// <summary>
    /// Device-level counterpart to ISDCoding. Members without a job argument act on the device as a
    /// whole, while the underscore members carry the SDCodingJob they act for.
    /// </summary>
    [ComImport, Guid("CA062265-ACC4-11D0-8FFB-0020AFED1758"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDCodingDevice
    {
        #region Methods
        /// <summary>
        /// Two I4 values, grnr and ntnr, passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InitDevice([In, MarshalAs(UnmanagedType.I4)] int grnr, [In, MarshalAs(UnmanagedType.I4)] int ntnr);
        /// <summary>
        /// Both version parts come back as unsigned 32-bit values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetVersion([Out, MarshalAs(UnmanagedType.U4)] out uint ruMajor, [Out, MarshalAs(UnmanagedType.U4)] out uint ruMinor);
        /// <summary>
        /// Both strings come back as BSTRs, which the runtime turns into managed strings and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Connect();
        /// <summary>
        /// Takes a single I4 event code; ISDCodingUnit.NotifyEvent adds a byte buffer with its
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void NotifyEvent([In, MarshalAs(UnmanagedType.I4)] int iEvent);
        /// <summary>
        /// The job returned here has the type that the underscore members below take as their first
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateCodingJob([MarshalAs(UnmanagedType.Interface)] out SDCodingJob ppICoding);
        /// <summary>
        /// Same signature as ISDCoding.get_ProductionMediumPosition, with no job argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_ProductionMediumPosition([In, MarshalAs(UnmanagedType.I4)] int nRawMedia, [In, MarshalAs(UnmanagedType.I4)] int nGroupId);
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_ProductionIOPosition([In, MarshalAs(UnmanagedType.I4)] int nDataMedium);
        /// <summary>
        /// Adds the job argument in front of ISDCoding.Begin's parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Begin([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.U4)] uint dwTimeout, [In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pISDNotify);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _End([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);
        /// <summary>
        /// The prefix and double underscore give an indexed setter keyed by job; A_2 is the value
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        void set__IOPosition([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int A_2);
        /// <summary>
        /// Takes the job and the medium position as an I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        void set__MediumPosition([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int A_2);
        /// <summary>
        /// Same shape as set__MediumPosition: the job first, then an I4 value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        void set__NextMediumPosition([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int A_2);
        /// <summary>
        /// Keyed by both job and nProperty; A_3 is the value. set_Property below has no job
        /// argument and acts on the device as a whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        void set__Property([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int nProperty, [In, MarshalAs(UnmanagedType.I4)] int A_3);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        void set_Property([In, MarshalAs(UnmanagedType.I4)] int nProperty, [In, MarshalAs(UnmanagedType.I4)] int rnValue);
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_Property([In, MarshalAs(UnmanagedType.I4)] int nProperty);
        /// <summary>
        /// Like ISDCoding.Read with the job first; the returned medium is wrapped the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Read([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int nDataMedium, [Out, MarshalAs(UnmanagedType.Interface)] out IDataMedium ppIDataMedium, [In, MarshalAs(UnmanagedType.U4)] uint dwOptions);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Write([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.U4)] uint dwOptions);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _ReadLayer([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _WriteLayer([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _DeleteLayer([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Throw([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int nDataMedium);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Feed([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int nDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nMediumPosition);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Download([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify, [In, MarshalAs(UnmanagedType.BStr)] string szFile, [In, MarshalAs(UnmanagedType.U4)] uint dwFlags, [In, MarshalAs(UnmanagedType.U4)] uint dwUserData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _ChangeAddress([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.U4)] uint dwAddress, [In, MarshalAs(UnmanagedType.U4)] uint dwOption);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _ReadSerialNr([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int nDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nMediumPosition, [In, MarshalAs(UnmanagedType.I4)] int nIOPosition, [Out, MarshalAs(UnmanagedType.U4)] out uint pnChipID, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwSerialNr, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwSerialNrExt);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _Repair([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int nChipID, [In, MarshalAs(UnmanagedType.U4)] uint dwSerialNr, [In] ref byte pData, [In, MarshalAs(UnmanagedType.U4)] uint nSize, [In, MarshalAs(UnmanagedType.U4)] uint dwOptions);
        [return: MarshalAs(UnmanagedType.I4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        int get_NumAdjustments([In, MarshalAs(UnmanagedType.U4)] uint dwType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetAdjustment([In, MarshalAs(UnmanagedType.I4)] int nWhich, [Out, MarshalAs(UnmanagedType.I4)] out int pnMdnr, [Out, MarshalAs(UnmanagedType.R8)] out double pdStep, [Out, MarshalAs(UnmanagedType.R8)] out double pdValue, [Out, MarshalAs(UnmanagedType.R8)] out double pdMin, [Out, MarshalAs(UnmanagedType.R8)] out double pdMax, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwType, [Out, MarshalAs(UnmanagedType.U4)] out uint pdwSubType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _PutAdjustment([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.I4)] int nWhich, [In, MarshalAs(UnmanagedType.R8)] double dValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _PutINotify([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify);
        /// <summary>
        /// Reads a per-job unsigned value; with no MarshalAs attribute, uint marshals as a 4-byte
        /// unsigned integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        uint get__ExtendedError([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);
        /// <summary>
        /// Takes a byte buffer by ref to its first element, with nSize giving the count, and no job
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetUsedChipIDs([In] ref byte pVal, [In, MarshalAs(UnmanagedType.U4)] uint nSize);
        /// <summary>
        /// Like ISDCoding.UpdateCompanyNr with the job first; nCompanyNr is unsigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _UpdateCompanyNr([In, MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.I4)] int nLayer, [In, MarshalAs(UnmanagedType.U4)] uint nCompanyNr);
        /// <summary>
        /// Newer members (the Ski370 plug-in, 043, reads them): the device's DeviceID, the supported chip
        /// ids, medium positions and IO positions as bit masks, and, by CodingOperation, the DataMedium
        /// flags the device writes (0) and reads (1).
        /// </summary>
        uint DeviceID { get; }
        /// <summary>
        /// At 64 bits, twice as wide as the two position masks that follow.
        /// </summary>
        ulong SupportedChipIDs { get; }
        uint SupportedMediumPositions { get; }
        uint SupportedIOPositions { get; }
        /// <summary>
        /// Read-only indexer taking an int, used from C# as device[n]; the existing comment covers
        /// which values of n apply.
        /// </summary>
        int this[int nCodingOperation] { get; }
        #endregion Methods
    }

    /// <summary>
    /// Works on raw byte structures with explicit sizes instead of typed arguments, and reports
    /// errors by handing back the job or ticket-print object tied to the current error.
    /// </summary>
    [ComImport, Guid("B4175FEF-F6DA-11D0-901C-0020AFED1758"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDCodingUnit
    {
        #region Methods
        /// <summary>
        /// The first byte of pInitData is passed by ref, with uSize as its byte count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Init([In] ref byte pInitData, [In, MarshalAs(UnmanagedType.U4)] uint uSize);
        /// <summary>
        /// Unlike the device's NotifyEvent, this one also carries a byte buffer and its size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void NotifyEvent([In, MarshalAs(UnmanagedType.I4)] int iEvent, [In] ref byte pData, [In, MarshalAs(UnmanagedType.U4)] uint uSize);
        /// <summary>
        /// bAttach is a plain int, not a bool, so callers pass an integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetNotifyInterface([In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify, int bAttach);
        /// <summary>
        /// The production data travels as a byte buffer with uSize, next to a permission object and
        /// a notify interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Produce([In] ref byte pProdStruct, [In, MarshalAs(UnmanagedType.U4)] uint uSize, [In, MarshalAs(UnmanagedType.Interface)] SDPermission pIPermission, [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify);
        /// <summary>
        /// nLayer is U4 here; bPrint and bCode are plain ints marshaled by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdatePermission([In, MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In, MarshalAs(UnmanagedType.U4)] uint nLayer, [In] ref byte pProdStructEx, [In, MarshalAs(UnmanagedType.U4)] uint uSize, [In, MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify, [In] int bPrint, [In] int bCode);
        /// <summary>
        /// Returns two objects at once: the coding job and the data medium linked to the current
        /// error. Either may come back null if the native side returns a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetCoItfForCurrentError([MarshalAs(UnmanagedType.Interface)] out SDCodingJob ppInterface, [MarshalAs(UnmanagedType.Interface)] out IDataMedium pIDataMedium);
        /// <summary>
        /// The ticket-print counterpart of GetCoItfForCurrentError, with a single out object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetTpItfForCurrentError([MarshalAs(UnmanagedType.Interface)] out SDTicketPrintJob ppInterface);
        #endregion Methods
    }

    /// <summary>
    /// Callback contract with two parameterless methods; the delegates at the end of the namespace
    /// have matching signatures.
    /// </summary>
    [ComImport, Guid("CA06227A-ACC4-11D0-8FFB-0020AFED1758"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDCommDeviceNotifySink
    {
        #region Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Connected();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Disconnected();
        #endregion Methods
    }
    /// <summary>
    /// Byte-level transport: it selects a port, device and address, connects, and moves raw data
    /// with explicit lengths.
    /// </summary>
    [ComImport, Guid("CA062262-ACC4-11D0-8FFB-0020AFED1758"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDCommDevice
    {
        #region Methods
        /// <summary>
        /// Three I4 values passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetCommDevice([In, MarshalAs(UnmanagedType.I4)] int nPortNr, [In, MarshalAs(UnmanagedType.I4)] int nDeviceNr, [In, MarshalAs(UnmanagedType.I4)] int nAddressNr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Connect();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Accept();
        /// <summary>
        /// ruLen goes both in and out, so the native side can report a length different from the
        /// one passed; pData marshals as the address of a single byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Read([Out] out byte pData, [In, Out] ref uint ruLen, [In, MarshalAs(UnmanagedType.U4)] uint dwTimeout);
        /// <summary>
        /// The first byte of the buffer is passed by ref; ruLen is in/out, as in Read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Write([In] ref byte pData, [In, Out] ref uint ruLen);
        /// <summary>
        /// uLen travels only inward here, unlike Read's in/out length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetStatus([Out] out byte pStatus, [In, MarshalAs(UnmanagedType.U4)] uint uLen);
        /// <summary>
        /// uLen has no [In] attribute, but as a by-value parameter it still travels only inward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Command([In, MarshalAs(UnmanagedType.U4)] uint nCmd, [In] ref byte pData, [MarshalAs(UnmanagedType.U4)] uint uLen);
        /// <summary>
        /// pnSize is in/out, like Read's ruLen, so the size can come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetParamData([In, MarshalAs(UnmanagedType.U4)] uint nWhich, [Out] out byte pParam, [In, Out, MarshalAs(UnmanagedType.U4)] ref uint pnSize);
        /// <summary>
        /// The input form of GetParamData: pParam is passed by ref and nSize only inward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetParamData([In, MarshalAs(UnmanagedType.U4)] uint nWhich, [In] ref byte pParam, [In, MarshalAs(UnmanagedType.U4)] uint nSize);
        /// <summary>
        /// hr is marshaled as an HRESULT through UnmanagedType.Error; the two strings go out as
        /// BSTRs, and the byte buffer follows the usual first-element-and-size form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Trace([In, MarshalAs(UnmanagedType.I4)] int nLevel, [In, MarshalAs(UnmanagedType.BStr)] string szAction, [In, MarshalAs(UnmanagedType.BStr)] string szText, [In, MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In, MarshalAs(UnmanagedType.U4)] uint nSize);
        #endregion Methods
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of COM type export; its void, parameterless form
    /// matches ISDCommDeviceNotifySink.Connected.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDCommDeviceNotifySink_ConnectedEventHandler();

    /// <summary>
    /// Matches ISDCommDeviceNotifySink.Disconnected in form and is hidden from COM in the same way.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISDCommDeviceNotifySink_DisconnectedEventHandler();
}
