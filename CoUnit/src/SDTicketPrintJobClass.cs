/*
 * Wraps the native COM ticket print job object, which is bound through _Init to an
 * ISDTicketPrinterDevice rather than a text printer. Layout content is built with SetPrintParams,
 * AddText and AddItem, while Begin, Print, Clear and End drive the job. Every member is an extern
 * forwarded to the COM object by the interop layer.
 */
namespace CoUnit
{
	using System.Runtime.InteropServices;
	using System;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("CA062269-ACC4-11D0-8FFB-0020AFED1758"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class SDTicketPrintJobClass : ISDTicketPrint, SDTicketPrintJob
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _Init([In, MarshalAs(UnmanagedType.Interface)] ISDTicketPrinterDevice pISDTicketPrinterDevice);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Begin([In] uint dwTimeout);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Print();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void End();
		/// <summary>
		/// Parameters arrive as the address of the first byte, with dwSize the only length.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPrintParams([In] ref byte pParams, [In] uint dwSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddText([In] ref byte pTextInfo, [In] uint dwInfoSize, [In, MarshalAs(UnmanagedType.BStr)] string szText);
		/// <summary>
		/// AddItem passes two separate buffers, each with its own size.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddItem([In] ref byte pItemInfo, [In] uint dwInfoSize, [In] ref byte pItem, [In] uint dwSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CleanPrinter([In] uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EraseTicket([In] uint dwOption);
		/// <summary>
		/// The dot values are written through pDot's address, and pnSize may be replaced.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPrinterDotResistance(out byte pDotVal, [In, Out] ref uint pnSize);
		/// <summary>
		/// SpecialName marks this as a property getter that returns an int for nWhat.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern int get_Supported([In] int nWhat);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendLayout([In] uint dwOption);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StoreLayout();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Test([In] int nWhat, [In, MarshalAs(UnmanagedType.BStr)] string szData);
	}
}
