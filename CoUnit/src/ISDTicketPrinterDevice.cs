/*
 * Declares the managed view of a native COM ticket-printer object, which is called through
 * IUnknown vtable slots rather than IDispatch. CreatePrintJob returns a SDTicketPrintJob through
 * an out parameter, and most other members take that job as their first argument, so callers
 * create a job first and then pass it to each call.
 */
namespace CoUnit
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The interface is IUnknown-based, so each member maps to a vtable slot by its position in
    /// this declaration. Reordering, removing or inserting members shifts every later slot and
    /// calls the wrong native method. Because PreserveSig is not set, a failing HRESULT from any
    /// member is thrown as a COMException.
    /// </summary>
    [ComImport, Guid("CA062274-ACC4-11D0-8FFB-0020AFED1758"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDTicketPrinterDevice
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitDevice([In] int grnr, [In] int ntnr);
        
        /// <summary>
        /// The job comes back marshaled as a COM interface and is the handle passed to the
        /// job-specific members below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreatePrintJob([Out, MarshalAs(UnmanagedType.Interface)] out SDTicketPrintJob ppITicketPrint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVersion(out uint puMajor, out uint puMinor);
        
        /// <summary>
        /// Both strings come back as BSTRs, which the marshaler converts to managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVersionString([Out, MarshalAs(UnmanagedType.BStr)] out string pszDevice, [Out, MarshalAs(UnmanagedType.BStr)] out string pszVersion);
        
        /// <summary>
        /// This is declared as a plain method marked SpecialName rather than as a property, so it
        /// keeps its own slot here and is called as get_Connected(job).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [method: SpecialName]
        int get_Connected([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _Begin([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwTimeout);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _End([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _Print([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _Clear([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTextPrint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [method: SpecialName]
        void set__TicketType([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint A_2);
        
        /// <summary>
        /// pParams is passed by reference, so the native side receives the address of that byte.
        /// Pass the first element of a buffer and give its length in dwSize; _AddText and _AddItem
        /// use the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _SetPrintParams([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pParams, [In] uint dwSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _AddText([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pTextInfo, [In] uint dwInfoSize, [In, MarshalAs(UnmanagedType.BStr)] string szText);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _AddItem([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] ref byte pItemInfo, [In] uint dwInfoSize, [In] ref byte pItem, [In] uint dwSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _CleanPrinter([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _EraseTicket([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [method: SpecialName]
        int get__PreheatStatus([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
        
        /// <summary>
        /// pnSize is both in and out, so it goes in with the caller's value and comes back with the
        /// value the native method writes. pDotVal is passed as an address, like the ref byte
        /// buffers above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _GetPrinterDotResistance([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, out byte pDotVal, [In, Out] ref uint pnSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [method: SpecialName]
        int get_Supported([In] int nWhat);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _SendLayout([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] uint dwOption);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _StoreLayout([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint);
        
        /// <summary>
        /// As the last declared method, _Test fixes the slot position; the EraseTicketSupported
        /// getter below is called through the slot that comes right after this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _Test([In, MarshalAs(UnmanagedType.Interface)] SDTicketPrintJob pISDTicketPrint, [In] int nWhat, [In, MarshalAs(UnmanagedType.BStr)] string szData);

        /// <summary>
        /// Newer member (the Ski370 plug-in, 043, reads it): nonzero when the printer can erase tickets.
        /// </summary>
        int EraseTicketSupported { get; }
    }
}
