/*
 * Binds managed code to a native COM printer object: constructing SDSeikoDPU3372Class creates the
 * COM object registered under the class GUID, and every extern method forwards to that object
 * through the runtime's COM interop layer. The same object is both a text printer and a
 * communication device. As a printer it hands out SDTextPrintJob objects through CreatePrintJob
 * and takes them back as the first argument of the underscore-prefixed print calls. As a
 * communication device it offers port setup, connect and accept, and raw byte reads and writes. It
 * also names _ISDDeviceEventSink as its outgoing event interface, so its StatusUpdated calls can
 * reach managed handlers.
 */
namespace CoUnit
{
	using System.Runtime.InteropServices;
	using System;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("CA062284-ACC4-11D0-8FFB-0020AFED1758"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("CoUnit._ISDDeviceEventSink\0\0"), ClassInterface(ClassInterfaceType.None)]
	public partial class SDSeikoDPU3372Class : ISDTextPrinterDevice, SDSeikoDPU3372, _ISDDeviceEventSink_Event, ISDCommDevice
	{
		/// <summary>
		/// pInitData is passed as the address of a single byte, so a buffer is handed over by
		/// passing ref to its first element. nSize is the only length the native side receives, and
		/// the address is only good for the duration of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitDevice([In] ref byte pInitData, [In] uint nSize);
		/// <summary>
		/// The job comes back through an out interface pointer, typed as the SDTextPrintJob that
		/// _BeginPrint, _Print, _EndPrint, _PrintBarcode and _PrintImage take back as their first
		/// argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTextPrintJob ppISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _BeginPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint dwTimeout);
		/// <summary>
		/// szPrintData is marshaled as a BSTR, and dwFontStyle travels unchanged as an unsigned
		/// 32-bit value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Print([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In, MarshalAs(UnmanagedType.BStr)] string szPrintData, [In] uint dwFontStyle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _EndPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);
		/// <summary>
		/// Both strings come back as BSTRs, which the interop layer copies into managed strings
		/// before freeing the native copies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCommand([In] uint uCmd, [MarshalAs(UnmanagedType.BStr)] out string pCmd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLineFeed([MarshalAs(UnmanagedType.BStr)] out string pCmd);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPaperFeed([MarshalAs(UnmanagedType.BStr)] out string pCmd, [In] int bPaperIn);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PrintBarcode([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nType, [In] uint nMode, [MarshalAs(UnmanagedType.BStr), In] string szBarcode);
		/// <summary>
		/// Image bytes use the same first-element address pattern as InitDevice, with uSize as the
		/// only buffer length passed next to the x, y, width and height values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _PrintImage([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nMode, [In] uint x, [In] uint y, [In] uint width, [In] uint height, [In] ref byte pData, [In] uint uSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCommDevice([In] int nPortNr, [In] int nDeviceNr, [In] int nAddressNr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Accept();
		/// <summary>
		/// pData is an out byte, so native code writes through the address of the caller's
		/// variable, and passing out of an array's first element lets it fill that array. ruLen is
		/// marshaled in both directions, so the native side can replace the value the caller
		/// supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte pData, [In, Out] ref uint ruLen, [In] uint dwTimeout);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Write([In] ref byte pData, [In, Out] ref uint ruLen);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [In, Out] ref uint pnSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);
		/// <summary>
		/// hr is marshaled as an HRESULT, and pData with nSize follows the same address-plus-length
		/// pattern as the other byte buffers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Trace([In] int nLevel, [In, MarshalAs(UnmanagedType.BStr)] string szAction, [In, MarshalAs(UnmanagedType.BStr)] string szText, [In, MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In]  uint nSize);
	}
}
