/*
 * Declares an IUnknown-based COM interface for building permission data. Its Create methods take
 * numeric identifiers and dates and either hand back data or take it in as VARIANTs, and its
 * getters report values through out uint or out int parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("A79E4466-2970-11D3-AB71-0060080FE659")]
	public interface ISDPermFromDB
	{
		/// <summary>
		/// The VARIANT out parameter returns the created data; CreateCommonPermEx below takes the
		/// same inputs but returns two VARIANTs instead of one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateCommonPerm([In] int nGKNR, [In] int nGRNR, [In] int nLayerSerial, [In] DateTime ValidFrom, [In] int bDepot, [In] int nVIP, [MarshalAs(UnmanagedType.Struct)] out object pData);

		/// <summary>
		/// The raw data comes in as a VARIANT, along with integer identifiers, nLeft and nRight
		/// values and an expiration date; CreateFromLayerDataEx adds nNumOfBits before the data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateFromLayerData([In] int nChipID, [In] int nApplNr, [In] int nCompNr, [In] int nLeft, [In] int nRight, [In] DateTime Expiration, [In][MarshalAs(UnmanagedType.Struct)] object Data);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void IsUsed(out int pbUsed);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateCommonPermEx([In] int nGKNR, [In] int nGRNR, [In] int nLayerSerial, [In] DateTime ValidFrom, [In] int bDepot, [In] int nVIP, [MarshalAs(UnmanagedType.Struct)] out object pStdData, [MarshalAs(UnmanagedType.Struct)] out object pIsoData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDurationsOfValidity(out uint pNumDays);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetCodingFlags(out uint pCodingFlags);

		/// <summary>
		/// Takes the same leading parameters as CreateCommonPerm, but without nVIP.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateBarcodePerm([In] int nGKNR, [In] int nGRNR, [In] int nLayerSerial, [In] DateTime ValidFrom, [In] int bDepot, [MarshalAs(UnmanagedType.Struct)] out object pData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetResidualValue(out uint pValue, out uint pTyp);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateFromLayerDataEx([In] int nChipID, [In] int nApplNr, [In] int nCompNr, [In] int nLeft, [In] int nRight, [In] DateTime Expiration, [In] int nNumOfBits, [In][MarshalAs(UnmanagedType.Struct)] object Data);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetData([MarshalAs(UnmanagedType.Struct)] out object pData);

		/// <summary>
		/// The argument is marshaled as a bare IUnknown pointer rather than as a typed interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateIdBasedPerm([MarshalAs(UnmanagedType.IUnknown)] object pITicketInfo);
	}
}
