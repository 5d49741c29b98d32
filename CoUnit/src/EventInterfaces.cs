namespace CoUnit
{
    using System.Runtime.InteropServices;

    // The event interfaces of the CoUnit type library, as a generated interop assembly holds them: a
    // coclass that sources ISDNotify, _ISDDeviceEventSink or ISDCommDeviceNotifySink offers its callbacks
    // as .NET events, wired by the matching *_EventProvider through the connection point.

    [ComEventInterface(typeof(ISDNotify), typeof(ISDNotify_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ISDNotify_Event
    {
        event ISDNotify_NotifyEventHandler Notify;
        event ISDNotify_NotifyMessageEventHandler NotifyMessage;
        event ISDNotify_MessageBoxEventHandler MessageBox;
    }

    [ComEventInterface(typeof(_ISDDeviceEventSink), typeof(_ISDDeviceEventSink_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISDDeviceEventSink_Event
    {
        event _ISDDeviceEventSink_StatusUpdatedEventHandler StatusUpdated;
    }

    [ComEventInterface(typeof(ISDCommDeviceNotifySink), typeof(ISDCommDeviceNotifySink_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface ISDCommDeviceNotifySink_Event
    {
        event ISDCommDeviceNotifySink_ConnectedEventHandler Connected;
        event ISDCommDeviceNotifySink_DisconnectedEventHandler Disconnected;
    }

    /// <summary>
    /// The interface by which a device enumerates its version infos (<see cref="SDDeviceVersionInfo"/>);
    /// nothing here calls its members, so none are declared.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDEnumDeviceVersionInfo
    {
    }

    // The providers' add_/remove_ methods are the events' accessors; Cleanup is what their finalizer does.
    internal sealed partial class ISDNotify_EventProvider
    {
        ~ISDNotify_EventProvider()
        {
            Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null) return;
                    foreach (ISDNotify_SinkHelper sinkHelper in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (System.Exception)
                {
                }
            }
        }

        event ISDNotify_NotifyEventHandler ISDNotify_Event.Notify { add { add_Notify(value); } remove { remove_Notify(value); } }
        event ISDNotify_NotifyMessageEventHandler ISDNotify_Event.NotifyMessage { add { add_NotifyMessage(value); } remove { remove_NotifyMessage(value); } }
        event ISDNotify_MessageBoxEventHandler ISDNotify_Event.MessageBox { add { add_MessageBox(value); } remove { remove_MessageBox(value); } }
    }

    internal sealed partial class _ISDDeviceEventSink_EventProvider
    {
        ~_ISDDeviceEventSink_EventProvider()
        {
            Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null) return;
                    foreach (_ISDDeviceEventSink_SinkHelper sinkHelper in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (System.Exception)
                {
                }
            }
        }

        event _ISDDeviceEventSink_StatusUpdatedEventHandler _ISDDeviceEventSink_Event.StatusUpdated { add { add_StatusUpdated(value); } remove { remove_StatusUpdated(value); } }
    }

    internal sealed partial class ISDCommDeviceNotifySink_EventProvider
    {
        ~ISDCommDeviceNotifySink_EventProvider()
        {
            Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null) return;
                    foreach (ISDCommDeviceNotifySink_SinkHelper sinkHelper in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (System.Exception)
                {
                }
            }
        }

        event ISDCommDeviceNotifySink_ConnectedEventHandler ISDCommDeviceNotifySink_Event.Connected { add { add_Connected(value); } remove { remove_Connected(value); } }
        event ISDCommDeviceNotifySink_DisconnectedEventHandler ISDCommDeviceNotifySink_Event.Disconnected { add { add_Disconnected(value); } remove { remove_Disconnected(value); } }
    }
}

namespace CoUnit
{
    // The events of the coclasses that source an event interface (implemented by the COM object).

    public partial class SDCo460Class
    {
        public virtual extern event _ISDDeviceEventSink_StatusUpdatedEventHandler StatusUpdated;
    }

    public partial class SDEpsonTM267Class
    {
        public virtual extern event _ISDDeviceEventSink_StatusUpdatedEventHandler StatusUpdated;
    }

    public partial class SDEpsonTM300Class
    {
        public virtual extern event _ISDDeviceEventSink_StatusUpdatedEventHandler StatusUpdated;
    }

    public partial class SDSeikoDPU3372Class
    {
        public virtual extern event _ISDDeviceEventSink_StatusUpdatedEventHandler StatusUpdated;
    }

    public partial class SDCodingUnitClass
    {
        public virtual extern event ISDNotify_NotifyEventHandler Notify;
        public virtual extern event ISDNotify_NotifyMessageEventHandler NotifyMessage;
        public virtual extern event ISDNotify_MessageBoxEventHandler MessageBox;
    }

    public partial class SDCommDeviceClass
    {
        public virtual extern event ISDCommDeviceNotifySink_ConnectedEventHandler Connected;
        public virtual extern event ISDCommDeviceNotifySink_DisconnectedEventHandler Disconnected;
    }
}
