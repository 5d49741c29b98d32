/*
 * Extends the generic permission interface with two members that exchange one component, chosen by
 * a numeric type, as a VARIANT rather than as a sized byte buffer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[Guid("3669C44B-DF3D-4298-A654-B2E984F5775E")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISDGenericPermission2 : ISDGenericPermission
	{
		/// <summary>
		/// These four redeclare the base methods with new and the same dispatch IDs 4 to 7, so
		/// calls made through this interface bind to those same dispatch members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		new void GetData([In] [Out] ref uint pnSize, [Out] out byte pLayerData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		new void PutData([In] uint nSize, [In] ref byte pLayer);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(6)]
		new void GetDataComponent([In] uint nType, [In] [Out] ref uint pnSize, [Out] out byte pLayerData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		new void PutDataComponent([In] uint nType, [In] uint nSize, [In] ref byte pLayer);

		/// <summary>
		/// UnmanagedType.Struct makes the object travel as a VARIANT, so any Automation-compatible
		/// value can be read or written.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(8)]
		void GetDataComponent2([In] uint nType, [MarshalAs(UnmanagedType.Struct)] out object pValue);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(9)]
		void PutDataComponent2([In] uint nType, [MarshalAs(UnmanagedType.Struct)][In] object newValue);
	}
}
