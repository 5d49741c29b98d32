/*
 * Declares a COM class that stores permission data: an application number, a company number, an
 * expiration date, and raw byte layers that can be read and written whole or one component at a
 * time. The same native object is reached through three interfaces. ISDGenericPermission2's
 * members are public, ISDGenericPermission's are implemented explicitly, and IUnknownPermission
 * exposes only getters.
 */
namespace CoUnit
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("61B2A787-DA2F-4712-860F-F0ACDF641FB9"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SDGenericPermissionClass : ISDGenericPermission2, SDGenericPermission, ISDGenericPermission, IUnknownPermission
    {
        /// <summary>
        /// pnSize goes in and comes back out, so callers pass a ref to the first byte of a buffer
        /// along with its size.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetData([In, Out] ref uint pnSize, out byte pLayerData);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutData([In] uint nSize, [In] ref byte pLayer);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDataComponent([In] uint nType, [In, Out] ref uint pnSize, out byte pLayerData);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutDataComponent([In] uint nType, [In] uint nSize, [In] ref byte pLayer);
        /// <summary>
        /// The value travels as a VARIANT, so its managed type depends on nType and on what the
        /// native side returns. Callers must cast it.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDataComponent2([In] uint nType, [MarshalAs(UnmanagedType.Struct)] out object pValue);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutDataComponent2([In] uint nType, [In, MarshalAs(UnmanagedType.Struct)] object newValue);
        extern uint ISDGenericPermission.ApplNr { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In] set; }
        /// <summary>
        /// DateTime is converted to and from the COM DATE type at the interop boundary.
        /// </summary>
        extern DateTime ISDGenericPermission.ExpirationDate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In] set; }
        extern uint ISDGenericPermission.CompanyNr { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In] set; }
        /// <summary>
        /// This is reached only through an ISDGenericPermission reference. Calling GetData on the
        /// class type itself runs the public ISDGenericPermission2 version instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISDGenericPermission.GetData([In, Out] ref uint pnSize, out byte pLayerData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISDGenericPermission.PutData([In] uint nSize, [In] ref byte pLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISDGenericPermission.GetDataComponent([In] uint nType, [In, Out] ref uint pnSize, out byte pLayerData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISDGenericPermission.PutDataComponent([In] uint nType, [In] uint nSize, [In] ref byte pLayer);
        /// <summary>
        /// A caller holding only this interface can read the three properties but cannot change
        /// them.
        /// </summary>
        extern uint IUnknownPermission.ApplNr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        extern DateTime IUnknownPermission.ExpirationDate { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        extern uint IUnknownPermission.CompanyNr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IUnknownPermission.GetData([In, Out] ref uint pLen, out byte pLayerData);
    }
}
