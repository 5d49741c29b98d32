/*
 * Declares an IUnknown-based COM interface for a text print job. _Init takes an
 * ISDTextPrinterDevice, and BeginPrint and BeginPrint3 take an ISDNotify sink. Other members print
 * text, feed lines and paper, print barcodes and print images. Calls go by vtable slot, so the
 * member order must not change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[Guid("CA06226F-ACC4-11D0-8FFB-0020AFED1758")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISDTextPrint
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _Init([In][MarshalAs(UnmanagedType.Interface)] ISDTextPrinterDevice pISDTextPrinterDevice);

		/// <summary>
		/// MarshalAs Error passes the int as an HRESULT value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _NotifyError([In][MarshalAs(UnmanagedType.Error)] int hResult);

		/// <summary>
		/// BeginPrint3 repeats these two arguments and adds printMode, while BeginPrint2 takes only
		/// a timeout.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void BeginPrint([In][MarshalAs(UnmanagedType.Interface)] ISDNotify pNotify, [In] uint dwUserData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void BeginPrint2([In] uint dwTimeout);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Print([In][MarshalAs(UnmanagedType.BStr)] string szString, [In] uint dwFontStyle, [In] int bAddLineFeed);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EndPrint();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CancelPrint();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void LineFeed([In] uint nLines);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PaperFeed([In] int bPaperIn);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void BeginPrint3([In][MarshalAs(UnmanagedType.Interface)] ISDNotify pNotify, [In] uint dwUserData, [In] int printMode);

		/// <summary>
		/// _Notify has the same parameter list as ISDNotify.Notify, so a buffer and its size are
		/// passed the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _Notify([In] uint uEvent, [In] ref byte pData, [In] uint uSize);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PrintBarcode([In] uint nType, [In] uint nMode, [In][MarshalAs(UnmanagedType.BStr)] string szBarcode);

		/// <summary>
		/// pData passes a pointer to the first byte of the image buffer, and uSize gives its byte
		/// count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PrintImage([In] uint nMode, [In] uint x, [In] uint y, [In] uint width, [In] uint height, [In] ref byte pData, [In] uint uSize);
	}
}
