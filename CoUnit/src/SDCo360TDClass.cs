/*
 * Exposes a creatable COM class through which managed code drives one native device object that
 * implements five interfaces: coding data media, raw communication, ticket printing and version
 * enumeration. Every member is an extern InternalCall stub, so the runtime forwards each call to
 * the native object's slot for the interface it was called through, marshalling arguments as the
 * attributes describe. Each member whose name begins with an underscore, or with get__ or set__,
 * takes a job object as its first argument; the coding ones take the job from CreateCodingJob and
 * the printing ones take the job from CreatePrintJob. Members whose names collide across
 * interfaces are implemented explicitly, so each interface reaches its own native entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	/// <summary>
	/// With ComImport and this Guid, `new SDCo360TDClass()` asks COM to create the object by that
	/// class ID. ClassInterfaceType.None generates no class interface, so callers work through the
	/// listed interfaces. A failing HRESULT from any member reaches the caller as an exception, not
	/// as a return value.
	/// </summary>
	[ComImport]
	[Guid("CA06226D-ACC4-11D0-8FFB-0020AFED1758")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class SDCo360TDClass : ISDCodingDevice, SDCo360TD, ISDCommDevice, ISDTicketPrinterDevice, ISDEnumDeviceVersionInfo
	{
		/// <summary>
		/// This public InitDevice serves the interfaces that do not implement it explicitly;
		/// ISDTicketPrinterDevice has its own InitDevice further down, so casting to that interface
		/// reaches a different native entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitDevice([In] int grnr, [In] int ntnr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);

		/// <summary>
		/// The marshaller turns each returned BSTR into a managed string and frees the native copy,
		/// so the caller owns nothing unmanaged afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NotifyEvent([In] int iEvent);

		/// <summary>
		/// The returned job is the pICoding argument that every coding call below expects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreateCodingJob([MarshalAs(UnmanagedType.Interface)] out SDCodingJob ppICoding);

		/// <summary>
		/// SpecialName with a get_ prefix marks the accessor of a parameterized COM property,
		/// called here as a method: the int arguments select the entry and the return value is the
		/// property value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_ProductionMediumPosition([In] int nRawMedia, [In] int nGroupId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_ProductionIOPosition([In] int nDataMedium);

		/// <summary>
		/// Besides the coding job, this _Begin takes a print job and a notification sink in one
		/// call. It is overloaded further down by a print-only _Begin, and the parameter types
		/// select which one runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, uint dwTimeout, [In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In][MarshalAs(UnmanagedType.Interface)] ISDNotify pISDNotify);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _End([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);

		/// <summary>
		/// In these set__ accessors the last int (A_2) is the value being assigned, and the job
		/// argument ties it to one coding run.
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
		/// Job-scoped form: the key is nProperty and the value is A_3, while set_Property and
		/// get_Property below act on the device with no job.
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
		/// The IDataMedium handed back here has the same type that _Write, the layer methods and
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
		/// All three results come back through out parameters, and nothing is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _ReadSerialNr([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nDataMedium, [In] int nMediumPosition, [In] int nIOPosition, out uint pnChipID, out uint pdwSerialNr, out uint pdwSerialNrExt);

		/// <summary>
		/// `ref byte pData` passes the address of one byte, normally the first element of an array,
		/// and nSize tells the native side how many bytes to use. For a 16-byte array, pass ref
		/// buf[0] and 16, and keep nSize no larger than the bytes that remain from that element.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Repair([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nChipID, [In] uint dwSerialNr, [In] ref byte pData, [In] uint nSize, [In] uint dwOptions);

		/// <summary>
		/// Returns a count for the given dwType, while GetAdjustment reads one entry by nWhich and
		/// _PutAdjustment writes dValue for an nWhich within a job.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_NumAdjustments([In] uint dwType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAdjustment([In] int nWhich, out int pnMdnr, out double pdStep, out double pdValue, out double pdMin, out double pdMax, out uint pdwType, out uint pdwSubType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PutAdjustment([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In] int nWhich, [In] double dValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PutINotify([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] ISDNotify pINotify);

		/// <summary>
		/// Read per job, so each job's error code is fetched through its own job object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern uint get__ExtendedError([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetUsedChipIDs([In] ref byte pVal, [In] uint nSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _UpdateCompanyNr([In][MarshalAs(UnmanagedType.Interface)] SDCodingJob pICoding, [In][MarshalAs(UnmanagedType.Interface)] IDataMedium pIDataMedium, [In] int nLayer, [In] uint nCompanyNr);
		// Newer members of the coding device interface (the Ski370 plug-in, 043, reads them).
		public virtual extern uint DeviceID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern ulong SupportedChipIDs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedMediumPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedIOPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// COM indexed property: writing obj[n] calls this getter with n as nCodingOperation.
		/// </summary>
		public virtual extern int this[int nCodingOperation] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCommDevice([In] int nPortNr, [In] int nDeviceNr, [In] int nAddressNr);

		/// <summary>
		/// Explicit implementation for ISDCommDevice, because the public Connect above already
		/// occupies that name; only a call through an ISDCommDevice reference reaches this slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDCommDevice.Connect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Accept();

		/// <summary>
		/// ruLen travels both ways. For a 64-byte buffer, pass ref buf[0] with ruLen = 64, and
		/// after the call ruLen holds whatever count the device wrote back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte pData, [Out][In] ref uint ruLen, [In] uint dwTimeout);

		/// <summary>
		/// Same in/out length convention as Read; the array behind pData must hold at least ruLen
		/// bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Write([In] ref byte pData, [Out][In] ref uint ruLen);

		/// <summary>
		/// uLen is input only, so no byte count comes back and the caller sizes the buffer from
		/// uLen alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);

		/// <summary>
		/// pnSize goes in as the buffer size and comes back as whatever size the native side sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [Out][In] ref uint pnSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);

		/// <summary>
		/// UnmanagedType.Error marshals hr as an HRESULT value handed to the device, which stays an
		/// argument and does not raise an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Trace([In] int nLevel, [In][MarshalAs(UnmanagedType.BStr)] string szAction, [In][MarshalAs(UnmanagedType.BStr)] string szText, [In][MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In] uint nSize);

		/// <summary>
		/// Explicit ticket-printer entry, separate from the public InitDevice used by the other
		/// interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.InitDevice([In] int grnr, [In] int ntnr);

		/// <summary>
		/// The returned job is the pISDTicketPrint argument that the printing calls below take, and
		/// it can also be passed to the coding _Begin.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTicketPrintJob ppITicketPrint);

		/// <summary>
		/// Explicit like InitDevice: the public GetVersion and GetVersionString at the top serve
		/// the other interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.GetVersion(out uint puMajor, out uint puMinor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ISDTicketPrinterDevice.GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);

		/// <summary>
		/// This non-underscore accessor still takes a print job as its argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Connected([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);

		/// <summary>
		/// This print-only _Begin takes just the job and a timeout, with no coding job and no
		/// notification sink.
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

		/// <summary>
		/// Parameters go in as a raw byte block: pass ref buf[0] together with its length in
		/// dwSize.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SetPrintParams([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pParams, [In] uint dwSize);

		/// <summary>
		/// Combines a binary info block (pTextInfo, dwInfoSize bytes) with the text itself, sent as
		/// a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _AddText([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pTextInfo, [In] uint dwInfoSize, [In][MarshalAs(UnmanagedType.BStr)] string szText);

		/// <summary>
		/// Two separate byte blocks, each with its own size: the item's info and the item data.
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
		/// Same in/out size convention as GetParamData: pnSize goes in as the capacity of pDotVal's
		/// buffer and comes back as whatever the native side sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _GetPrinterDotResistance([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, out byte pDotVal, [Out][In] ref uint pnSize);

		/// <summary>
		/// The nWhat argument selects which capability is queried, and the int result is returned
		/// as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern int get_Supported([In] int nWhat);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _SendLayout([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _StoreLayout([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);

		/// <summary>
		/// szData travels as a BSTR next to the nWhat selector.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Test([In][MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] int nWhat, [In][MarshalAs(UnmanagedType.BStr)] string szData);
		// Newer member of the ticket printer interface (the Ski370 plug-in, 043, reads it).
		public virtual extern int EraseTicketSupported { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
