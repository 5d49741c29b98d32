/*
 * Declares the managed view of a native COM permission object, which is read through IUnknown
 * vtable slots in the declared order.
 */
namespace CoUnit
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CA06227F-ACC4-11D0-8FFB-0020AFED1758")]
    public interface IUnknownPermission
    {
        /// <summary>
        /// ExpirationDate arrives as a COM DATE value that the marshaler converts to a DateTime.
        /// </summary>
        [DispId(0x60010000)]
        DateTime ExpirationDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x60010001)]
        uint ApplNr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x60010002)]
        uint CompanyNr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// pLen goes in with the caller's value and returns what the native method writes.
        /// pLayerData is passed as the address of one byte, so pass the first element of a buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetData([In, Out] ref uint pLen, out byte pLayerData);
    }
}
