/*
 * Connects .NET handlers for the StatusUpdated event to a COM object's connection point. The
 * constructor keeps a weak reference to the source object. The first add_StatusUpdated calls Init,
 * which looks up the connection point and creates the helper list. Each handler is advised through
 * its own sink helper, whose cookie lets remove_StatusUpdated unadvise it. Removing the last
 * helper releases the connection point and resets the state, so a later add_ starts over; a lock
 * on the instance serializes these steps.
 */
namespace CoUnit {
using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;


    [ComVisible(false)]
    internal sealed partial class _ISDDeviceEventSink_EventProvider
        : _ISDDeviceEventSink_Event,IDisposable
    {
        /// <summary>
        /// The weak reference does not keep the source object alive, so Init fails once that object
        /// has been collected.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per advised handler; null until the first add_ and again after the
        /// last remove_.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only under the lock from add_StatusUpdated.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp;
            tmp = null;
            // Passed by ref to FindConnectionPoint to name the outgoing interface served here.
            Guid CPGuid = new Guid(new byte[] {0x8B, 0x22, 0x06, 0xCA, 0xC4, 0xAC, 0xD0, 0x11, 0x8F, 0xFB, 0x00, 0x20, 0xAF, 0xED, 0x17, 0x58});;
            
            ((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref CPGuid, out tmp);
            m_ConnectionPoint=(System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            m_aEventSinkHelpers=new ArrayList();
        }

        /// <summary>
        /// Each call advises a new helper, even for a handler that is already subscribed.
        /// </summary>
        public void add_StatusUpdated(_ISDDeviceEventSink_StatusUpdatedEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if((m_ConnectionPoint==null))
                {
                    Init();
                }

                _ISDDeviceEventSink_SinkHelper oSinkHelper;
                oSinkHelper=new _ISDDeviceEventSink_SinkHelper();
                int dwCookie;
                dwCookie=0;

                // If Advise throws, the helper is not listed and the finally block releases the
                // lock.
                m_ConnectionPoint.Advise(oSinkHelper,out dwCookie);
                oSinkHelper.m_dwCookie=dwCookie;
                oSinkHelper.m_StatusUpdatedDelegate=A_1;
                m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                if(lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unadvises the first helper whose delegate equals A_1. Nothing happens when no such
        /// helper exists or the list is null.
        /// </summary>
        public void remove_StatusUpdated(_ISDDeviceEventSink_StatusUpdatedEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                if((m_aEventSinkHelpers!=null))
                {
                    int dwHelperSinkNum;
                    int dwSinkHelpersNum;
                    // Captured before RemoveAt, so the test below sees 1 when the removed helper
                    // was the only one.
                    dwSinkHelpersNum=m_aEventSinkHelpers.Count;
                    dwHelperSinkNum=0;

                    while((dwHelperSinkNum<dwSinkHelpersNum))
                    {
                        _ISDDeviceEventSink_SinkHelper oSinkHelper;
                        oSinkHelper=(_ISDDeviceEventSink_SinkHelper)m_aEventSinkHelpers[dwHelperSinkNum];
                        if((oSinkHelper.m_StatusUpdatedDelegate!=null) && oSinkHelper.m_StatusUpdatedDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(dwHelperSinkNum);
                            m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);

                            // Example: with two handlers, the first removal sees a count of 2 and
                            // keeps the connection point, while the second sees 1 and releases it.
                            if((dwSinkHelpersNum<=1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint=null;
                                m_aEventSinkHelpers=null;
                            }
                            // RemoveAt shifts the remaining items, so the search ends at the first
                            // match.
                            break;
                        }

                        dwHelperSinkNum=(dwHelperSinkNum + 1);
                    }
                }
            }
            finally
            {
                if(lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not a connection point
        /// container.
        /// </summary>
        public _ISDDeviceEventSink_EventProvider(object A_1)
        {
            m_wkConnectionPointContainer=new WeakReference((IConnectionPointContainer)A_1,false);
        }
        
        public void Dispose()
        {
            // Runs the finalizer's Cleanup directly, then suppresses the finalizer so it does not run a second
            // time.
            Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
