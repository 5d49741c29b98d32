/*
 * Three hidden COM sink classes and one imported COM interface. Each sink class implements a
 * callback interface by forwarding each incoming call to a public delegate field, and does nothing
 * when that field is null. ICodingUnitContainer is the imported interface. Its Init method takes
 * an ISDNotify callback object, so an ISDNotify_SinkHelper fits there. Its Get methods hand back
 * device and coding-unit interfaces through out parameters.
 */
namespace CoUnit
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The receiving object for ISDNotify callbacks. ClassInterfaceType.None means COM sees only
    /// the ISDNotify methods, and FHidden keeps the class out of type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ISDNotify_SinkHelper : CoUnit.ISDNotify
    {
        /// <summary>
        /// These public fields are read on every incoming call, so assigning or clearing one takes
        /// effect for the next callback. An exception thrown by a handler goes back out to the COM
        /// caller.
        /// </summary>
        public CoUnit.ISDNotify_NotifyEventHandler m_NotifyDelegate;
        public CoUnit.ISDNotify_NotifyMessageEventHandler m_NotifyMessageDelegate;
        public CoUnit.ISDNotify_MessageBoxEventHandler m_MessageBoxDelegate;
        /// <summary>
        /// Starts at 0 in the constructor; none of the code in these classes reads or changes it
        /// after that.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// A_2 is passed on by reference, so a value the handler writes into it reaches the caller.
        /// With no handler set, the byte stays as the caller sent it.
        /// </summary>
        public void Notify(uint A_1, ref byte A_2, uint A_3)
        {
            if (this.m_NotifyDelegate != null) {
                this.m_NotifyDelegate.Invoke(A_1, ref A_2, A_3);
                return ;
            }
        }

        public void NotifyMessage(uint A_1, ushort A_2, uint A_3)
        {
            if (this.m_NotifyMessageDelegate != null) {
                this.m_NotifyMessageDelegate.Invoke(A_1, A_2, A_3);
                return ;
            }
        }

        /// <summary>
        /// Both strings arrive as BSTRs and are marshalled into managed strings before the handler
        /// runs.
        /// </summary>
        public void MessageBox([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string A_1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string A_2, uint A_3)
        {
            if (this.m_MessageBoxDelegate != null) {
                this.m_MessageBoxDelegate.Invoke(A_1, A_2, A_3);
                return ;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a helper; it starts with no handlers
        /// attached.
        /// </summary>
        internal ISDNotify_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_NotifyDelegate = null;
            this.m_NotifyMessageDelegate = null;
            this.m_MessageBoxDelegate = null;
        }
    }

    /// <summary>
    /// Same forwarding pattern as above, for the single StatusUpdated callback; both int arguments
    /// go to the handler unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ISDDeviceEventSink_SinkHelper : CoUnit._ISDDeviceEventSink
    {
        public CoUnit._ISDDeviceEventSink_StatusUpdatedEventHandler m_StatusUpdatedDelegate;
        public int m_dwCookie;
        public void StatusUpdated(int A_1, int A_2)
        {
            if (this.m_StatusUpdatedDelegate != null) {
                this.m_StatusUpdatedDelegate.Invoke(A_1, A_2);
                return ;
            }
        }

        internal _ISDDeviceEventSink_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StatusUpdatedDelegate = null;
        }
    }

    /// <summary>
    /// Forwards the argument-less Connected and Disconnected callbacks. Each one is handled on its
    /// own, so a handler can be set for one and not the other.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class ISDCommDeviceNotifySink_SinkHelper : CoUnit.ISDCommDeviceNotifySink
    {
        public CoUnit.ISDCommDeviceNotifySink_ConnectedEventHandler m_ConnectedDelegate;
        public CoUnit.ISDCommDeviceNotifySink_DisconnectedEventHandler m_DisconnectedDelegate;
        public int m_dwCookie;
        public void Connected()
        {
            if (this.m_ConnectedDelegate != null) {
                this.m_ConnectedDelegate.Invoke();
                return ;
            }
        }

        public void Disconnected()
        {
            if (this.m_DisconnectedDelegate != null) {
                this.m_DisconnectedDelegate.Invoke();
                return ;
            }
        }

        internal ISDCommDeviceNotifySink_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ConnectedDelegate = null;
            this.m_DisconnectedDelegate = null;
        }
    }

    /// <summary>
    /// Declared as IUnknown-based, so the runtime calls each method by its position in the
    /// declaration. Reordering, inserting or removing a member shifts every later slot and calls
    /// the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9B830543-0401-11D1-9025-0020AFED1758")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICodingUnitContainer
    {
        /// <summary>
        /// No PreserveSig is set, so a failing HRESULT from any of these methods surfaces as a
        /// managed exception instead of a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init(
            [System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CoUnit.ISDNotify pInterface, 
            [System.Runtime.InteropServices.InAttribute] int grnr, 
            [System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szDatabase, 
            [System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szUser, 
            [System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szPassword);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCodingUnit(
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out CoUnit.SDCodingUnit ppInterface);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetBonPrinter(
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out CoUnit.ISDTextPrinterDevice ppInterface);

        /// <summary>
        /// nDevice picks which coding device to return. GetTicketPrinter and EnableCodingDevice
        /// take the same int selector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCodingDevice(
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out CoUnit.ISDCodingDevice ppInterface, 
            [System.Runtime.InteropServices.InAttribute] int nDevice);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetTicketPrinter(
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out CoUnit.ISDTicketPrinterDevice ppInterface, 
            [System.Runtime.InteropServices.InAttribute] int nDevice);

        /// <summary>
        /// The MarshalAs Error attribute passes hResult as an HRESULT. The matching number comes
        /// back through pMdnr.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MdnrFromResult(
            [System.Runtime.InteropServices.InAttribute, System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int hResult, 
            out int pMdnr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnableCodingDevice(
            [System.Runtime.InteropServices.InAttribute] int nDevice, 
            [System.Runtime.InteropServices.InAttribute] int bEnable);

        /// <summary>
        /// Like the other getters, the interface comes back through an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCashDrawer(
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out CoUnit.ISDCashDrawer ppInterface);

        /// <summary>
        /// Newer member (the Ski370 plug-in, 043, reads it): the number of devices, counted from 1.
        /// </summary>
        int NumDevices { get; }
    }

}
