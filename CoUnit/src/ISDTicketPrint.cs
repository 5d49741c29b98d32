/*
 * Declares an IUnknown-based COM interface for a ticket print job, which takes an
 * ISDTicketPrinterDevice in _Init. Print settings, text and items are passed as raw byte blocks
 * with explicit sizes. Other members clean the printer, erase a ticket, send or store a layout,
 * run a test, or answer get_Supported queries. Calls go by vtable slot, so the declared order must
 * stay as it is.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[Guid("CA062275-ACC4-11D0-8FFB-0020AFED1758")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISDTicketPrint
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void _Init([In][MarshalAs(UnmanagedType.Interface)] ISDTicketPrinterDevice pISDTicketPrinterDevice);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Begin([In] uint dwTimeout);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Print();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void End();

		/// <summary>
		/// Each ref byte parameter passes a pointer to a buffer's first byte and is paired with the
		/// uint after it, which gives the byte count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetPrintParams([In] ref byte pParams, [In] uint dwSize);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AddText([In] ref byte pTextInfo, [In] uint dwInfoSize, [In][MarshalAs(UnmanagedType.BStr)] string szText);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AddItem([In] ref byte pItemInfo, [In] uint dwInfoSize, [In] ref byte pItem, [In] uint dwSize);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CleanPrinter([In] uint dwOption);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EraseTicket([In] uint dwOption);

		/// <summary>
		/// pnSize goes in and comes back out, so the callee can read it and update it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetPrinterDotResistance(out byte pDotVal, [In][Out] ref uint pnSize);

		/// <summary>
		/// C# has no parameterized properties, so the Supported getter is declared as a method
		/// marked SpecialName; its int result is the native retval, and a failing HRESULT throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		int get_Supported([In] int nWhat);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SendLayout([In] uint dwOption);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void StoreLayout();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Test([In] int nWhat, [In][MarshalAs(UnmanagedType.BStr)] string szData);
	}
}
