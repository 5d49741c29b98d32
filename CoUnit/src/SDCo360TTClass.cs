/*
 * Wraps a COM object so managed code can create it and drive a device through five interfaces:
 * coding, the device's own interface, communication, ticket printing and version info. Every
 * member is extern with InternalCall, so none has a managed body, and the runtime's COM interop
 * forwards each call to the native object through the interface slot that member implements.
 * Coding calls share state through the SDCodingJob from CreateCodingJob, and ticket calls through
 * the SDTicketPrintJob from CreatePrintJob. Raw buffers cross as one byte passed by reference,
 * with the length given in a separate parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;

namespace CoUnit
{
	/// <summary>
	/// ComImport makes new SDCo360TTClass() ask COM to create the object registered under this
	/// class id, and construction throws a COMException if none is registered. With
	/// ClassInterfaceType.None no class interface is generated, so late-bound callers see only the
	/// listed interfaces.
	/// </summary>
	[Guid("CA06226C-ACC4-11D0-8FFB-0020AFED1758")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class SDCo360TTClass : ISDCodingDevice, SDCo360TT, ISDCommDevice, ISDTicketPrinterDevice, ISDEnumDeviceVersionInfo
	{
		/// <summary>
		/// The two ints go to the native side unchanged. A call through an ISDTicketPrinterDevice
		/// reference reaches the explicit InitDevice further down instead of this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitDevice([In] int grnr, [In] int ntnr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);

		/// <summary>
		/// The native side allocates both strings as BSTRs, and the marshaler copies them into
		/// managed strings and frees the originals.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);

		/// <summary>
		/// A failing HRESULT from the native call surfaces as an exception rather than a return
		/// value, here and in the other void members. Calls made through an ISDCommDevice reference
		/// use the explicit Connect below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NotifyEvent([In] int iEvent);

		/// <summary>
		/// The job handed back here has the type that every underscore coding method takes as its
		/// first argument, so it must exist before any of those calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateCodingJob([MarshalAs(UnmanagedType.Interface)] out SDCodingJob ppICoding);

		/// <summary>
		/// SpecialName marks this as the getter of an indexed COM property, which C# can only call
		/// as a method because it has no parameterised properties besides indexers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_ProductionMediumPosition([In] int nRawMedia, [In] int nGroupId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_ProductionIOPosition([In] int nDataMedium);

		/// <summary>
		/// Takes a coding job and a ticket print job in one call, along with a timeout and a notify
		/// sink. The overload further down that takes only a print job is chosen by the argument
		/// types.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, uint dwTimeout, [In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In][MarshalAs(UnmanagedType.Interface)] ISDNotify pISDNotify);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _End([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);

		/// <summary>
		/// In this setter the value being assigned comes last, after the job it applies to, as in a
		/// COM property put.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set__IOPosition([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int A_2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set__MediumPosition([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int A_2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set__NextMediumPosition([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int A_2);

		/// <summary>
		/// Per-job variant of set_Property: it names the job first, while set_Property and
		/// get_Property below take no job argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set__Property([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nProperty, [In] int A_3);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_Property([In] int nProperty, [In] int rnValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Property([In] int nProperty);

		/// <summary>
		/// The IDataMedium returned here is the type that _Write, the layer methods and
		/// _UpdateCompanyNr take as input.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Read([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nDataMedium, [MarshalAs(UnmanagedType.Interface)] out IDataMedium ppIDataMedium, [In] uint dwOptions);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Write([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In] uint dwOptions);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _ReadLayer([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In] int nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _WriteLayer([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In] int nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _DeleteLayer([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In] int nLayer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Throw([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nDataMedium);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Feed([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nDataMedium, [In] int nMediumPosition);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Download([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify, [In][MarshalAs(UnmanagedType.BStr)] string szFile, [In] uint dwFlags, [In] uint dwUserData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _ChangeAddress([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] uint dwAddress, [In] uint dwOption);

		/// <summary>
		/// All three out values are filled in by the native side for the given medium, medium
		/// position and IO position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _ReadSerialNr([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nDataMedium, [In] int nMediumPosition, [In] int nIOPosition, out uint pnChipID, out uint pdwSerialNr, out uint pdwSerialNrExt);

		/// <summary>
		/// The marshaler sees only one byte, so pass ref of an array's first element and give its
		/// length in nSize. With an empty array, taking element zero throws before any native call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Repair([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nChipID, [In] uint dwSerialNr, [In] ref byte pData, [In] uint nSize, [In] uint dwOptions);

		/// <summary>
		/// This is the count getter that goes with GetAdjustment. GetAdjustment picks an entry with
		/// nWhich and returns seven values for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_NumAdjustments([In] uint dwType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAdjustment([In] int nWhich, out int pnMdnr, out double pdStep, out double pdValue, out double pdMin, out double pdMax, out uint pdwType, out uint pdwSubType);

		/// <summary>
		/// Writes a single double for the adjustment chosen by nWhich, in the context of the given
		/// job.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PutAdjustment([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nWhich, [In] double dValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PutINotify([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify);

		/// <summary>
		/// Read-only per-job value returned as a uint, with no HRESULT translation of its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern uint get__ExtendedError([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);

		/// <summary>
		/// Takes a buffer and byte count with no job argument, using the same ref-byte convention
		/// as _Repair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetUsedChipIDs([In] ref byte pVal, [In] uint nSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _UpdateCompanyNr([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In] int nLayer, [In] uint nCompanyNr);
		// Newer members of the coding device interface (the Ski370 plug-in, 043, reads them).
		public virtual extern uint DeviceID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Like its neighbours, only a get accessor is declared here, so assigning to this property
		/// will not compile.
		/// </summary>
		public virtual extern ulong SupportedChipIDs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedMediumPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedIOPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Declared as a C# indexer, so callers read it as device[op]. It is read-only.
		/// </summary>
		public virtual extern int this[int nCodingOperation] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCommDevice([In] int nPortNr, [In] int nDeviceNr, [In] int nAddressNr);

		/// <summary>
		/// Reachable only through an ISDCommDevice reference. Calling Connect on the class itself
		/// resolves to the public Connect above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDCommDevice.Connect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Accept();

		/// <summary>
		/// pData receives bytes at the address of the caller's first array element. ruLen is both
		/// sent to and returned from the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte pData, [In][Out] ref uint ruLen, [In] uint dwTimeout);

		/// <summary>
		/// Same pattern as Read, but the bytes flow out of managed memory. ruLen is again passed in
		/// both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Write([In] ref byte pData, [In][Out] ref uint ruLen);

		/// <summary>
		/// Unlike Read, the length here is input only, so the caller cannot learn from this call
		/// how many bytes were written.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [In][Out] ref uint pnSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);

		/// <summary>
		/// hr is marshalled as an HRESULT because of UnmanagedType.Error. Both strings travel as
		/// BSTRs next to the raw data buffer and its size.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Trace([In] int nLevel, [In][MarshalAs(UnmanagedType.BStr)] string szAction, [In][MarshalAs(UnmanagedType.BStr)] string szText, [In][MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In] uint nSize);

		/// <summary>
		/// Explicit implementations like this one, GetVersion and GetVersionString share names with
		/// the public members above but fill separate interface slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.InitDevice([In] int grnr, [In] int ntnr);

		/// <summary>
		/// The print job returned here is the type every underscore ticket method takes as its
		/// first argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTicketPrintJob ppITicketPrint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.GetVersion(out uint puMajor, out uint puMinor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);

		/// <summary>
		/// The result comes back as an int rather than a bool, so callers compare it against values
		/// the native side defines.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Connected([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);

		/// <summary>
		/// This overload starts a print-only job. The earlier _Begin with the same name also takes
		/// a coding job and a notify sink.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwTimeout);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _End([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Print([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Clear([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set__TicketType([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint A_2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SetPrintParams([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pParams, [In] uint dwSize);

		/// <summary>
		/// Takes two inputs: a raw info block whose size is dwInfoSize, and the text itself as a
		/// BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _AddText([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pTextInfo, [In] uint dwInfoSize, [In][MarshalAs(UnmanagedType.BStr)] string szText);

		/// <summary>
		/// Takes two independent buffers, each with its own size argument, so both must be pinned
		/// elements of arrays long enough for their sizes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _AddItem([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pItemInfo, [In] uint dwInfoSize, [In] ref byte pItem, [In] uint dwSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _CleanPrinter([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _EraseTicket([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get__PreheatStatus([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);

		/// <summary>
		/// Output buffer with an in/out size, in the same shape as GetParamData.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _GetPrinterDotResistance([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, out byte pDotVal, [In][Out] ref uint pnSize);

		/// <summary>
		/// This getter takes no job argument and is queried by nWhat alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Supported([In] int nWhat);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SendLayout([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _StoreLayout([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);

		/// <summary>
		/// szData is passed as a BSTR alongside the selector nWhat.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Test([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] int nWhat, [In][MarshalAs(UnmanagedType.BStr)] string szData);
		// Newer member of the ticket printer interface (the Ski370 plug-in, 043, reads it).
		public virtual extern int EraseTicketSupported { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
