/*
 * Exposes one native device object that acts at once as a coding device, a communication device
 * and a ticket printer, through extern members that the runtime forwards to COM. Work runs in
 * jobs: CreateCodingJob and CreatePrintJob hand out a job object, and the underscore-prefixed
 * calls take that job as their first argument. Members named get_ and set_ are COM properties that
 * take arguments; in each setter the last parameter is the value, and the others select what is
 * set. None of the members is marked PreserveSig, so a failing HRESULT surfaces as an exception,
 * never as a return value.
 */
namespace CoUnit
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	
	
	/// <summary>
	/// Managed face of a COM coclass; the runtime creates the native object from this Guid, and
	/// every member is forwarded to it through the listed interfaces. Member order and signatures
	/// must keep matching the interface layouts, since calls dispatch by slot and not by name.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("CA06227D-ACC4-11D0-8FFB-0020AFED1758")]
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	public class SDOposPrinterClass : ISDCodingDevice, SDOposPrinter, ISDCommDevice, ISDTicketPrinterDevice, ISDEnumDeviceVersionInfo
	{
		    
		// Methoden der CoClass
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitDevice(int grnr, int ntnr);
		/// <summary>
		/// Several methods exist twice, once public and once as an explicit interface
		/// implementation, because more than one interface declares them; which native slot runs
		/// depends on the interface the caller uses.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NotifyEvent(int iEvent);
		/// <summary>
		/// The job comes back as an out parameter. It is the object that the underscore-prefixed
		/// coding calls below expect as pICoding.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateCodingJob([MarshalAs(UnmanagedType.Interface)] out SDCodingJob ppICoding);
		/// <summary>
		/// Read-only properties with arguments, such as this one and get_ProductionIOPosition, have
		/// no matching set_ member here, so managed code cannot change them through this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_ProductionMediumPosition(int nRawMedia, int nGroupId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_ProductionIOPosition(int nDataMedium);
		/// <summary>
		/// Opens a coding job; the print job and notify sink are handed in, so both must exist
		/// before the call. Every _Begin should be paired with an _End on the same job, also when a
		/// call in between throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, uint dwTimeout, [MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [MarshalAs(UnmanagedType.Interface)] ISDNotify pISDNotify);
		/// <summary>
		/// This _End is overloaded with the ticket-job _End further down, and the argument's static
		/// type picks the slot. A call with a bare null literal does not compile, because both
		/// overloads fit.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _End([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);
		/// <summary>
		/// Sets the IO position for one job, and A_2 carries the new value. set__MediumPosition and
		/// set__NextMediumPosition below follow the same shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set__IOPosition([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int A_2);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set__MediumPosition([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int A_2);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set__NextMediumPosition([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int A_2);
		/// <summary>
		/// This is the job-scoped form: nProperty selects the property and A_3 is the value.
		/// set_Property and get_Property below act on the device without a job.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set__Property([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int nProperty, int A_3);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Property(int nProperty, int rnValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Property(int nProperty);
		/// <summary>
		/// The data medium comes back as an out interface, wrapped by the runtime. The caller then
		/// passes that wrapper to _Write, _ReadLayer and the other medium calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Read([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int nDataMedium, [MarshalAs(UnmanagedType.Interface)] out IDataMedium ppIDataMedium, uint dwOptions);
		/// <summary>
		/// dwOptions and the other uint flag and option values go to the device as is; no checks
		/// happen on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Write([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, uint dwOptions);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _ReadLayer([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, int nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _WriteLayer([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, int nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _DeleteLayer([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, int nLayer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Throw([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int nDataMedium);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Feed([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int nDataMedium, int nMediumPosition);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Download([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify, [MarshalAs(UnmanagedType.BStr)] string szFile, uint dwFlags, uint dwUserData);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _ChangeAddress([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, uint dwAddress, uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _ReadSerialNr([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int nDataMedium, int nMediumPosition, int nIOPosition, out uint pnChipID, out uint pdwSerialNr, out uint pdwSerialNrExt);
		/// <summary>
		/// pData is a byref to one byte, which the marshaler passes as a pointer. A buffer is
		/// therefore sent by passing ref buf[0], with nSize no larger than buf.Length; for a
		/// 32-byte array, pass ref buf[0] and 32. An empty array has no element 0 to pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Repair([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int nChipID, uint dwSerialNr, [In] ref byte pData, uint nSize, uint dwOptions);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_NumAdjustments(uint dwType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAdjustment(int nWhich, out int pnMdnr, out double pdStep, out double pdValue, out double pdMin, out double pdMax, out uint pdwType, out uint pdwSubType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PutAdjustment([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, int nWhich, double dValue);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PutINotify([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get__ExtendedError([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);
		/// <summary>
		/// Uses the same buffer convention as _Repair: pVal points at the first byte, and nSize
		/// gives the count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetUsedChipIDs([In] ref byte pVal, uint nSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _UpdateCompanyNr([MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, int nLayer, uint nCompanyNr);
		// Newer members of the coding device interface (the Ski370 plug-in, 043, reads them).
		public virtual extern uint DeviceID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern ulong SupportedChipIDs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedMediumPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedIOPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// C# indexer over the COM property, read as device[nCodingOperation]; it has only a
		/// getter.
		/// </summary>
		public virtual extern int this[int nCodingOperation] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Starts the ISDCommDevice members, which work on raw bytes and take no job argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCommDevice(int nPortNr, int nDeviceNr, int nAddressNr);
		/// <summary>
		/// This is an explicit implementation, so only an ISDCommDevice reference reaches it.
		/// Calling Connect on a class reference runs the public Connect above, which is a different
		/// native slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDCommDevice.Connect();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Accept();
		/// <summary>
		/// pData and ruLen are both byrefs: pass out buf[0] so that the device writes into the
		/// array. Set ruLen before the call, because it is marshaled in and out; after the call it
		/// holds the value the device left there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte pData, [In, Out] ref uint ruLen, uint dwTimeout);
		/// <summary>
		/// ruLen is also marshaled back, so its value after the call comes from the device and may
		/// differ from what was passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Write([In] ref byte pData, [In, Out] ref uint ruLen);
		/// <summary>
		/// Unlike Read, the length here is passed by value, so no count comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus(out byte pStatus, uint uLen);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Command(uint nCmd, [In] ref byte pData, uint uLen);
		/// <summary>
		/// GetParamData and SetParamData mirror each other, with nWhich as the selector. pnSize
		/// goes both ways on the read.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetParamData(uint nWhich, out byte pParam, [In, Out] ref uint pnSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetParamData(uint nWhich, [In] ref byte pParam, uint nSize);
		/// <summary>
		/// hr is marshaled as an HRESULT, and pData with nSize follows the byte-buffer convention
		/// of _Repair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Trace(int nLevel, [MarshalAs(UnmanagedType.BStr)] string szAction, [MarshalAs(UnmanagedType.BStr)] string szText, [MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, uint nSize);
		/// <summary>
		/// These are the explicit ISDTicketPrinterDevice forms of InitDevice, GetVersion and
		/// GetVersionString. An ISDTicketPrinterDevice reference reaches these slots, while a class
		/// reference reaches the public ones above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.InitDevice(int grnr, int ntnr);
		/// <summary>
		/// This is the ticket-side counterpart of CreateCodingJob. The returned job is the
		/// pISDTicketPrint argument of the calls below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTicketPrintJob ppITicketPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.GetVersion(out uint puMajor, out uint puMinor);
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Connected([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		/// <summary>
		/// Second _Begin overload, for print jobs. It takes two arguments instead of four and no
		/// notify sink, so overload resolution picks it by arity.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, uint dwTimeout);
		/// <summary>
		/// Overload of the coding-job _End. Pass a variable typed SDTicketPrintJob, since a null
		/// literal fits both overloads.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _End([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Print([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Clear([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set__TicketType([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, uint A_2);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SetPrintParams([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pParams, uint dwSize);
		/// <summary>
		/// pTextInfo is a byte buffer of dwInfoSize bytes, passed as a ref to its first byte, while
		/// szText goes separately as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _AddText([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pTextInfo, uint dwInfoSize, [MarshalAs(UnmanagedType.BStr)] string szText);
		/// <summary>
		/// Takes two byte buffers, each with its own size: pItemInfo with dwInfoSize, and pItem
		/// with dwSize.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _AddItem([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pItemInfo, uint dwInfoSize, [In] ref byte pItem, uint dwSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _CleanPrinter([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _EraseTicket([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get__PreheatStatus([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		/// <summary>
		/// pDotVal receives bytes into the caller's buffer through its first element. pnSize is
		/// marshaled in and out, like ruLen in Read.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _GetPrinterDotResistance([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, out byte pDotVal, [In, Out] ref uint pnSize);
		/// <summary>
		/// Takes no job argument, unlike the underscore-prefixed ticket calls around it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_Supported(int nWhat);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SendLayout([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _StoreLayout([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Test([MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, int nWhat, [MarshalAs(UnmanagedType.BStr)] string szData);
		// Newer member of the ticket printer interface (the Ski370 plug-in, 043, reads it).
		public virtual extern int EraseTicketSupported { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
