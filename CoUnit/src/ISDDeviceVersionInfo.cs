/*
 * Declares a COM interface, implemented outside .NET, through which callers ask for version data
 * by file name and compare integer version numbers. It derives only from IUnknown, so calls go by
 * vtable slot and the members must keep their declared order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("CA062288-ACC4-11D0-8FFB-0020AFED1758")]
	public interface ISDDeviceVersionInfo
	{
		/// <summary>
		/// These methods lack PreserveSig, so each int result is the native [out, retval] value,
		/// and a failing HRESULT is raised as a COMException rather than returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int ContainsCompatibleVersion([In][MarshalAs(UnmanagedType.BStr)] string szFilename);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int ContainedVersionNumber([In][MarshalAs(UnmanagedType.BStr)] string szFilename);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ContainedVersionString([In][MarshalAs(UnmanagedType.BStr)] string szFilename);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int CompareVersionNumber([In] int VersionNumber);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int CompareVersionNumbers([In] int versionNumber1, [In] int versionNumber2);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int IsReleasedVersion([In] int VersionNumber);
	}
}
