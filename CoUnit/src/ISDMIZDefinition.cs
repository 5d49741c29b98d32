/*
 * Declares an IUnknown-based COM interface with one parameterless initializer and four lookups
 * that take or yield uint numbers through out parameters. Calls go by vtable slot, so the declared
 * order must not change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("AE0711C6-38B6-11D1-A9C7-0020AFED1553")]
	public interface ISDMIZDefinition
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InitializeFromLocalGGR();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetMIZgrnr(out uint pGRNR);

		/// <summary>
		/// GetReaderNumber and GetGRNRfromReaderNumber take and return the same two kinds of number
		/// in opposite directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetReaderNumber([In] uint nGRNR, out uint pReaderNr);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetGRNRfromReaderNumber([In] uint nReaderNr, out uint pGRNR);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetGGGMembership([In] uint nGGNR, out uint pMembership);
	}
}
