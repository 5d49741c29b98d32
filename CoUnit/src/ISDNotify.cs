/*
 * Declares a COM callback interface whose three members receive an event code with a byte buffer,
 * an event code with two message values, or text for a message box. It also declares three
 * delegate types whose parameter lists match those members one for one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[Guid("CA062266-ACC4-11D0-8FFB-0020AFED1758")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISDNotify
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Notify([In] uint uEvent, [In] ref byte pData, [In] uint uSize);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void NotifyMessage([In] uint uEvent, [In] ushort wParam, [In] uint lParam);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void MessageBox([In][MarshalAs(UnmanagedType.BStr)] string szText, [In][MarshalAs(UnmanagedType.BStr)] string szCaption, [In] uint nType);
	}
	/// <summary>
	/// ComVisible(false) keeps these delegates out of exported COM type information, so only .NET
	/// code uses them.
	/// </summary>
	[ComVisible(false)]
	public delegate void ISDNotify_MessageBoxEventHandler([In][MarshalAs(UnmanagedType.BStr)] string szText, [In][MarshalAs(UnmanagedType.BStr)] string szCaption, [In] uint nType);
	[ComVisible(false)]
	public delegate void ISDNotify_NotifyEventHandler([In] uint uEvent, [In] ref byte pData, [In] uint uSize);
	[ComVisible(false)]
	public delegate void ISDNotify_NotifyMessageEventHandler([In] uint uEvent, [In] ushort wParam, [In] uint lParam);
}
