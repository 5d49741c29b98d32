/*
 * Forwards the Connected and Disconnected events of a COM connection point to .NET delegates. The
 * constructor keeps only a weak reference to the source object. The first add_ call runs Init to
 * find the connection point; each add_ then wraps its handler in a new sink helper, advises that
 * helper and records its cookie in a list shared by both events. Each remove_ unadvises the first
 * helper holding an equal delegate; once the list is empty it releases the connection point, so
 * the next add_ runs Init again. All subscription work runs under a lock on the provider instance.
 */
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace CoUnit
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    [ComVisible(false)]
    internal sealed partial class ISDCommDeviceNotifySink_EventProvider
        : ISDCommDeviceNotifySink_Event,IDisposable
    {
        /// <summary>
        /// trackResurrection is false, so the provider never keeps the source object alive, and
        /// Init can only succeed while that object is still reachable.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one helper per advised handler of either event; null before the first add_ and
        /// again after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs and reset to null on final teardown; the add_ methods test it to
        /// decide whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add_ methods, with the lock held. If the source object has been
        /// collected, Target returns null and the FindConnectionPoint call throws a
        /// NullReferenceException.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp;
            tmp = null;
            // FindConnectionPoint takes this id by ref; it names the outgoing interface whose
            // connection point this provider serves.
            Guid CPGuid = new Guid(new byte[] { 0x7A, 0x22, 0x06, 0xCA, 0xC4, 0xAC, 0xD0, 0x11, 0x8F, 0xFB, 0x00, 0x20, 0xAF, 0xED, 0x17, 0x58 });;

            ((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref CPGuid, out tmp);
            // A failing HRESULT from FindConnectionPoint surfaces as an exception before this
            // assignment, so the field stays null and the next add_ tries Init again.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every call creates a separate advisement, even for a delegate that is already
        /// subscribed.
        /// </summary>
        public void add_Connected(ISDCommDeviceNotifySink_ConnectedEventHandler A_1)
        {
            bool lockTaken = false;
            try
            {
                // The ref lockTaken overload lets the finally block call Exit only when the lock
                // was actually acquired.
                Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }

                ISDCommDeviceNotifySink_SinkHelper oSinkHelper;
                oSinkHelper = new ISDCommDeviceNotifySink_SinkHelper();
                int dwCookie;
                dwCookie = 0;

                // If Advise throws, the helper is never added to the list and the finally block
                // still releases the lock.
                m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                oSinkHelper.m_dwCookie = dwCookie;
                // Only this delegate field is set, so the helper's Disconnected field stays null
                // and remove_Disconnected skips this helper.
                oSinkHelper.m_ConnectedDelegate = A_1;
                m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Does nothing when no helper holds an equal delegate. If the same delegate was added
        /// twice, each call removes only one of its advisements.
        /// </summary>
        public void remove_Connected(ISDCommDeviceNotifySink_ConnectedEventHandler A_1)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                if ((m_aEventSinkHelpers != null))
                {
                    int dwHelperSinkNum;
                    int dwSinkHelpersNum;
                    // The count is read before RemoveAt, so a value of 1 at the teardown test
                    // means the removed helper was the last one.
                    dwSinkHelpersNum = m_aEventSinkHelpers.Count;
                    dwHelperSinkNum = 0;

                    while ((dwHelperSinkNum < dwSinkHelpersNum))
                    {
                        ISDCommDeviceNotifySink_SinkHelper oSinkHelper;
                        oSinkHelper = (ISDCommDeviceNotifySink_SinkHelper)m_aEventSinkHelpers[dwHelperSinkNum];
                        // Delegate Equals compares target and method. The null test skips helpers
                        // that were registered for the other event.
                        if ((oSinkHelper.m_ConnectedDelegate != null) && oSinkHelper.m_ConnectedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(dwHelperSinkNum);
                            m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);

                            // Example: add_Connected and add_Disconnected give a count of 2, so
                            // removing Connected keeps the connection point. Removing Disconnected
                            // afterwards sees a count of 1 and releases it.
                            if ((dwSinkHelpersNum <= 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving the loop here stops after the first match, and it also
                            // avoids using indexes that shifted after RemoveAt.
                            break;
                        }

                        dwHelperSinkNum = (dwHelperSinkNum + 1);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Uses the same list and connection point as Connected. It differs only in the delegate
        /// field it fills on the helper.
        /// </summary>
        public void add_Disconnected(ISDCommDeviceNotifySink_DisconnectedEventHandler A_1)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }

                ISDCommDeviceNotifySink_SinkHelper oSinkHelper;
                oSinkHelper = new ISDCommDeviceNotifySink_SinkHelper();
                int dwCookie;
                dwCookie = 0;

                m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                oSinkHelper.m_dwCookie = dwCookie;
                oSinkHelper.m_DisconnectedDelegate = A_1;
                m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Works like remove_Connected, but matches on the Disconnected field of each helper.
        /// </summary>
        public void remove_Disconnected(ISDCommDeviceNotifySink_DisconnectedEventHandler A_1)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                if ((m_aEventSinkHelpers != null))
                {
                    int dwHelperSinkNum;
                    int dwSinkHelpersNum;
                    dwSinkHelpersNum = m_aEventSinkHelpers.Count;
                    dwHelperSinkNum = 0;

                    while ((dwHelperSinkNum < dwSinkHelpersNum))
                    {
                        ISDCommDeviceNotifySink_SinkHelper oSinkHelper;
                        oSinkHelper = (ISDCommDeviceNotifySink_SinkHelper)m_aEventSinkHelpers[dwHelperSinkNum];
                        if ((oSinkHelper.m_DisconnectedDelegate != null) && oSinkHelper.m_DisconnectedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(dwHelperSinkNum);
                            m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);

                            if ((dwSinkHelpersNum <= 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }

                        dwHelperSinkNum = (dwHelperSinkNum + 1);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when A_1 is not a connection point container. No
        /// connection point is looked up until the first add_.
        /// </summary>
        public ISDCommDeviceNotifySink_EventProvider(object A_1)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)A_1, false);
        }

        public void Dispose()
        {
            // Runs the finalizer's Cleanup directly, then GC.SuppressFinalize so the runtime does not call it
            // again.
            Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
