/*
 * Maps the Notify, NotifyMessage and MessageBox events of a COM connection point onto .NET
 * delegates. The provider keeps the source object only weakly and resolves its connection point
 * lazily in Init, on the first subscription. Each add_ advises a fresh sink helper that carries
 * one delegate and its cookie, in a single list shared by all three events. Each remove_ unadvises
 * one matching helper and, when it was the last helper, releases the connection point and clears
 * the list. Every add and remove holds a lock on the provider while it touches this shared state.
 */
namespace CoUnit {
using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;


    [ComVisible(false)]
    internal sealed partial class ISDNotify_EventProvider
        : ISDNotify_Event,IDisposable
    {
        /// <summary>
        /// Because this is a short weak reference, the provider does not extend the lifetime of the
        /// source object, and Init needs that object to still be alive.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Helpers for Notify, NotifyMessage and MessageBox are mixed in this list; it is null
        /// whenever no handler is subscribed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Being null is the signal for the add_ methods to run Init again, for example after the
        /// last handler has been removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run with the lock held, and it replaces the helper list with an empty one. A
        /// collected source object makes Target null, so the call through it throws.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp;
            tmp = null;
            // The id is passed by ref to FindConnectionPoint to select the outgoing interface this
            // provider listens on.
            Guid CPGuid = new Guid(new byte[] {0x66, 0x22, 0x06, 0xCA, 0xC4, 0xAC, 0xD0, 0x11, 0x8F, 0xFB, 0x00, 0x20, 0xAF, 0xED, 0x17, 0x58});;
            
            ((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref CPGuid, out tmp);
            // If the lookup fails, the exception occurs before this line, which leaves the field
            // null for a retry on the next add_.
            m_ConnectionPoint=(System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            m_aEventSinkHelpers=new ArrayList();
        }

        /// <summary>
        /// Advises one new helper per call, so subscribing the same handler twice leads to two
        /// callbacks and needs two removals.
        /// </summary>
        public void add_Notify(ISDNotify_NotifyEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                // Exit in the finally block is guarded by lockTaken, so an exception during Enter
                // cannot cause an unmatched Exit.
                Monitor.Enter(this, ref lockTaken);
                if((m_ConnectionPoint==null))
                {
                    Init();
                }

                ISDNotify_SinkHelper oSinkHelper;
                oSinkHelper=new ISDNotify_SinkHelper();
                int dwCookie;
                dwCookie=0;

                // Registers the helper with the COM object and returns the cookie that Unadvise
                // later needs. If this throws, the list is left unchanged.
                m_ConnectionPoint.Advise(oSinkHelper,out dwCookie);
                oSinkHelper.m_dwCookie=dwCookie;
                // Only the Notify field is filled, and the other two delegate fields stay null.
                // The remove_ methods for the other events rely on this.
                oSinkHelper.m_NotifyDelegate=A_1;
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
        /// Finds the first helper whose Notify delegate equals A_1, unadvises it and stops. An
        /// unknown or never-added handler causes no change.
        /// </summary>
        public void remove_Notify(ISDNotify_NotifyEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                // The list is null before any add_ and after full teardown, and in both cases
                // there is nothing to remove.
                if((m_aEventSinkHelpers!=null))
                {
                    int dwHelperSinkNum;
                    int dwSinkHelpersNum;
                    // This count is taken before the removal, and it drives both the loop bound
                    // and the last-helper test.
                    dwSinkHelpersNum=m_aEventSinkHelpers.Count;
                    dwHelperSinkNum=0;

                    while((dwHelperSinkNum<dwSinkHelpersNum))
                    {
                        ISDNotify_SinkHelper oSinkHelper;
                        oSinkHelper=(ISDNotify_SinkHelper)m_aEventSinkHelpers[dwHelperSinkNum];
                        // The null check skips helpers that carry a NotifyMessage or MessageBox
                        // delegate, because their Notify field is null.
                        if((oSinkHelper.m_NotifyDelegate!=null) && oSinkHelper.m_NotifyDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(dwHelperSinkNum);
                            m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);

                            // Example: with one Notify and one MessageBox helper, the count is 2,
                            // so removing Notify keeps the connection point. A later
                            // remove_MessageBox sees 1 and releases it.
                            if((dwSinkHelpersNum<=1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint=null;
                                m_aEventSinkHelpers=null;
                            }
                            // After RemoveAt the later items move down one index, so the loop ends
                            // here instead of continuing.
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
        /// Shares Init, the list and the connection point with the other two events, and fills only
        /// the NotifyMessage field of its helper.
        /// </summary>
        public void add_NotifyMessage(ISDNotify_NotifyMessageEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if((m_ConnectionPoint==null))
                {
                    Init();
                }

                ISDNotify_SinkHelper oSinkHelper;
                oSinkHelper=new ISDNotify_SinkHelper();
                int dwCookie;
                dwCookie=0;

                // On failure nothing is recorded, and the lock is still released by the finally
                // block.
                m_ConnectionPoint.Advise(oSinkHelper,out dwCookie);
                oSinkHelper.m_dwCookie=dwCookie;
                oSinkHelper.m_NotifyMessageDelegate=A_1;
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
        /// Matches on the NotifyMessage field. Teardown happens only when no helper for any of the
        /// three events remains.
        /// </summary>
        public void remove_NotifyMessage(ISDNotify_NotifyMessageEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                if((m_aEventSinkHelpers!=null))
                {
                    int dwHelperSinkNum;
                    int dwSinkHelpersNum;
                    dwSinkHelpersNum=m_aEventSinkHelpers.Count;
                    dwHelperSinkNum=0;

                    while((dwHelperSinkNum<dwSinkHelpersNum))
                    {
                        ISDNotify_SinkHelper oSinkHelper;
                        oSinkHelper=(ISDNotify_SinkHelper)m_aEventSinkHelpers[dwHelperSinkNum];
                        if((oSinkHelper.m_NotifyMessageDelegate!=null) && oSinkHelper.m_NotifyMessageDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(dwHelperSinkNum);
                            m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);

                            // A count of 1 here means the list was holding just this helper and is
                            // now empty.
                            if((dwSinkHelpersNum<=1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint=null;
                                m_aEventSinkHelpers=null;
                            }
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
        /// Like the other add_ methods, it calls Init lazily and advises a dedicated helper that
        /// carries only the MessageBox delegate.
        /// </summary>
        public void add_MessageBox(ISDNotify_MessageBoxEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if((m_ConnectionPoint==null))
                {
                    Init();
                }

                ISDNotify_SinkHelper oSinkHelper;
                oSinkHelper=new ISDNotify_SinkHelper();
                int dwCookie;
                dwCookie=0;

                m_ConnectionPoint.Advise(oSinkHelper,out dwCookie);
                oSinkHelper.m_dwCookie=dwCookie;
                oSinkHelper.m_MessageBoxDelegate=A_1;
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
        /// Removes at most one MessageBox helper per call, chosen by delegate equality, which
        /// compares target and method.
        /// </summary>
        public void remove_MessageBox(ISDNotify_MessageBoxEventHandler A_1)
        {
            bool lockTaken=false;
            try
            {
                Monitor.Enter(this, ref lockTaken);

                if((m_aEventSinkHelpers!=null))
                {
                    int dwHelperSinkNum;
                    int dwSinkHelpersNum;
                    dwSinkHelpersNum=m_aEventSinkHelpers.Count;
                    dwHelperSinkNum=0;

                    while((dwHelperSinkNum<dwSinkHelpersNum))
                    {
                        ISDNotify_SinkHelper oSinkHelper;
                        oSinkHelper=(ISDNotify_SinkHelper)m_aEventSinkHelpers[dwHelperSinkNum];
                        if((oSinkHelper.m_MessageBoxDelegate!=null) && oSinkHelper.m_MessageBoxDelegate.Equals(A_1))
                        {
                            m_aEventSinkHelpers.RemoveAt(dwHelperSinkNum);
                            m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);

                            // Releasing the connection point and nulling both fields makes the
                            // next add_ of any event look it up again through Init.
                            if((dwSinkHelpersNum<=1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint=null;
                                m_aEventSinkHelpers=null;
                            }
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
        /// Throws InvalidCastException if A_1 does not implement IConnectionPointContainer. No COM
        /// calls are made until a handler is added.
        /// </summary>
        public ISDNotify_EventProvider(object A_1)
        {
            m_wkConnectionPointContainer=new WeakReference((IConnectionPointContainer)A_1,false);
        }
        
        /// <summary>
        /// Runs the finalizer's Cleanup directly, then GC.SuppressFinalize so the runtime does not run it again
        /// for this object.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
            GC.SuppressFinalize(this);
        }
    }
}
