/*
 * Declares an IUnknown-based COM interface for a text printer device. InitDevice takes a raw byte
 * buffer and its size, and CreatePrintJob returns an SDTextPrintJob. Each underscore-prefixed
 * method takes such a job as its first argument and mirrors a print, barcode or image call on
 * ISDTextPrint. The remaining members report version data and return printer command strings as
 * BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[Guid("CA06226E-ACC4-11D0-8FFB-0020AFED1758")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISDTextPrinterDevice
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InitDevice([In] ref byte pInitData, [In] uint nSize);

		/// <summary>
		/// The new job comes back through an out parameter marshaled as an interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreatePrintJob([MarshalAs(UnmanagedType.Interface)] out SDTextPrintJob ppISDTextPrint);

		/// <summary>
		/// _BeginPrint takes a timeout like ISDTextPrint.BeginPrint2, while _Print takes a font
		/// style but, unlike ISDTextPrint.Print, no line-feed flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _BeginPrint([In][MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint dwTimeout);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _Print([In][MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In][MarshalAs(UnmanagedType.BStr)] string szPrintData, [In] uint dwFontStyle);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _EndPrint([In][MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint);

		/// <summary>
		/// GetVersion returns the version as two numbers, and GetVersionString returns device and
		/// version text as two BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetVersion(out uint ruMajor, out uint ruMinor);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetVersionString([MarshalAs(UnmanagedType.BStr)] out string pszDevice, [MarshalAs(UnmanagedType.BStr)] out string pszVersion);

		/// <summary>
		/// These three return command text as BSTR out strings; the bPaperIn argument of
		/// GetPaperFeed matches that of ISDTextPrint.PaperFeed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetCommand([In] uint uCmd, [MarshalAs(UnmanagedType.BStr)] out string pCmd);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetLineFeed([MarshalAs(UnmanagedType.BStr)] out string pCmd);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetPaperFeed([MarshalAs(UnmanagedType.BStr)] out string pCmd, [In] int bPaperIn);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _PrintBarcode([In][MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nType, [In] uint nMode, [In][MarshalAs(UnmanagedType.BStr)] string szBarcode);

		/// <summary>
		/// After the leading job argument, the parameters match ISDTextPrint.PrintImage.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _PrintImage([In][MarshalAs(UnmanagedType.Interface)] SDTextPrintJob pISDTextPrint, [In] uint nMode, [In] uint x, [In] uint y, [In] uint width, [In] uint height, [In] ref byte pData, [In] uint uSize);
	}
}
