/*
 * Declares a dual COM interface whose members carry fixed dispatch IDs, so they can be reached
 * through the vtable or through IDispatch. It exposes three read-write properties and exchanges
 * raw bytes, either whole or per component chosen by a numeric type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoUnit
{
	[ComImport]
	[Guid("CB609306-ACB1-4303-83B2-B42A93C1066F")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISDGenericPermission
	{
		[DispId(1)]
		uint ApplNr
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		uint CompanyNr
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// A DateTime crosses the COM boundary as an OLE Automation DATE value.
		/// </summary>
		[DispId(3)]
		DateTime ExpirationDate
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(3)]
			[param: In]
			set;
		}

		/// <summary>
		/// pnSize is passed both ways, so the callee can read it and write it back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		void GetData([In][Out] ref uint pnSize, [Out] out byte pLayerData);

		/// <summary>
		/// A ref byte marshals as a pointer, so passing the first element of a byte array together
		/// with its length gives the callee the array's bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		void PutData([In] uint nSize, [In] ref byte pLayer);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(6)]
		void GetDataComponent([In] uint nType, [In][Out] ref uint pnSize, [Out] out byte pLayerData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		void PutDataComponent([In] uint nType, [In] uint nSize, [In] ref byte pLayer);
	}
}
