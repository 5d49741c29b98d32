/*
 * Wraps a second native COM printer class, whose GUID differs from the Seiko one, with the same
 * members as SDSeikoDPU3372Class. Creating an instance creates the registered COM object, and each
 * extern call is forwarded to it by the interop layer. The object works as a text printer that
 * creates SDTextPrintJob objects and receives them back in its underscore-prefixed print calls. It
 * also works as a communication device with port, connection and raw byte methods. Unlike the
 * Seiko class, it declares no outgoing event interface, so it exposes no StatusUpdated events.
 */
namespace CoUnit
{
	using System.Runtime.InteropServices;
	using System;
	using System.Runtime.CompilerServices;

	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("CA062283-ACC4-11D0-8FFB-0020AFED1758")]
	public class SDStarTxP400Class : ISDTextPrinterDevice, SDStarTxP400, ISDCommDevice
	{
		/// <summary>
		/// The init buffer is passed as the address of its first byte. nSize is the only bound the
		/// native code gets, and the address must stay valid for the duration of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitDevice([In] ref byte pInitData, [In] uint nSize);
		/// <summary>
		/// The new job is returned as an out interface pointer, and the job-taking print methods
		/// below accept that same SDTextPrintJob type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTextPrintJob ppISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _BeginPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint dwTimeout);
		/// <summary>
		/// The text is converted to a BSTR for the call, and dwFontStyle is passed through as an
		/// unsigned 32-bit value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Print([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In, MarshalAs(UnmanagedType.BStr)] string szPrintData, [In] uint dwFontStyle);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _EndPrint([In, MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);
		/// <summary>
		/// The device and version strings arrive as BSTRs, which are copied into managed strings
		/// before the native memory is released.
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
		/// Image data follows the first-element address pattern, with uSize as the byte count the
		/// native side sees.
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
		/// Native code writes through the address of pData, so an array's first element passed by
		/// out lets it fill the array. The in/out ruLen lets the callee overwrite the caller's
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte pData, [In, Out] ref uint ruLen, [In] uint dwTimeout);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Write([In] ref byte pData, [In, Out] ref uint ruLen);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus(out byte pStatus, [In] uint uLen);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Command([In] uint nCmd, [In] ref byte pData, uint uLen);
		/// <summary>
		/// GetParamData combines both patterns: the native side writes through the address of
		/// pParam and may overwrite pnSize.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetParamData([In] uint nWhich, out byte pParam, [In, Out] ref uint pnSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetParamData([In] uint nWhich, [In] ref byte pParam, [In] uint nSize);
		/// <summary>
		/// hr travels as an HRESULT next to an address-plus-length byte buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Trace([In] int nLevel, [In, MarshalAs(UnmanagedType.BStr)] string szAction, [In, MarshalAs(UnmanagedType.BStr)] string szText, [In, MarshalAs(UnmanagedType.Error)] int hr, [In] ref byte pData, [In]  uint nSize);
	}
}
