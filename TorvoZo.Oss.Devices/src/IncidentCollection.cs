/*
 * Keeps a list of incidents that ignores duplicates and tells subscribers through the Added and
 * Removed events whenever an item enters or leaves. Inserts, removals and clears go through the
 * Collection<T> overrides below, which lock on the instance itself, so these changes from several
 * threads are serialized and their events are raised while that lock is held. Each event's
 * subscriber list is guarded by its own synchronizer, so subscribing does not need the instance
 * lock.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;


namespace TorvoZo.Oss.Devices {
    /// <summary>
    /// Represents a collection of <see cref="Incident"/>s.
    /// </summary>
	/// <remarks>
	///	Implements a <see cref="Collection{T}">collection</see> which can be shared among the incidents layers
	///	of all m7 applications.
	/// </remarks>
    public class IncidentCollection<T> : Collection<T> where T : Incident {
        private EventHandler<IncidentEventArgs<T>> _addedEvent;
        
        /// <summary>
        ///	Synchronizes the '_added' event member.
        /// </summary>
        private Synchronizer _addedEventSynchronizer = new Synchronizer();
        
        private EventHandler<IncidentEventArgs<T>> _removedEvent;
        private Synchronizer _removedEventSynchronizer = new Synchronizer();
        /// <summary>
        /// Starts as true and no member of this class changes it, so OnAdded and OnRemoved take the
        /// BeginInvoke branch for every handler.
        /// </summary>
        private bool _raiseEventsAsynchronously = true;
        
        public IncidentCollection()
            : base() {
        }
        
		///	Returns a copy of the current incident collection.
		public IncidentCollection<T> Clone() {
            IncidentCollection<T> c;
            
            bool hasHandle = false;
            try {
                // Holding the instance lock keeps other threads from changing the list while it is
                // copied.
                Monitor.Enter(this, ref hasHandle);
                c = new IncidentCollection<T>();
                foreach (T i in this.Items) {
                    // Add goes through the copy's InsertItem, so duplicates stay excluded and the
                    // copy raises Added, but it has no subscribers yet. The copy holds the same
                    // incident references and none of this instance's handlers.
                    c.Add(i);
                }
                return c;
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this);
                }
            }
        }
        
        public event EventHandler<IncidentEventArgs<T>> Added {
            add {
                bool hasHandle = false;
                try {
                    Monitor.Enter(this._addedEventSynchronizer, ref hasHandle);
                    _addedEvent += value;
                } finally {
                    if (hasHandle) {
                        Monitor.Exit(this._addedEventSynchronizer);
                    }
                }
            }
            remove {
                bool hasHandle = false;
                try {
                    Monitor.Enter(this._addedEventSynchronizer, ref hasHandle);
                    _addedEvent -= value;
                } finally {
                    if (hasHandle) {
                        Monitor.Exit(this._addedEventSynchronizer);
                    }
                }
            }
        }
        
        protected void OnAdded(T item) {
            EventHandler<IncidentEventArgs<T>> added;
            bool hasHandle = false;
            try {
                Monitor.Enter(this._addedEventSynchronizer, ref hasHandle);
                // The delegate is copied under the synchronizer, so handlers added or removed
                // during dispatch do not change the set being invoked.
                added = this._addedEvent;
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._addedEventSynchronizer);
                }
            }
            if (null != added) {
                IncidentEventArgs<T> a = new IncidentEventArgs<T>(item);
                // Every handler is called on its own, and all of them receive the same args
                // instance.
                Delegate[] dcs = added.GetInvocationList();
                foreach (Delegate dc in dcs) {
                    EventHandler<IncidentEventArgs<T>> iahdlr = (EventHandler<IncidentEventArgs<T>>)dc;
                    if (this._raiseEventsAsynchronously) {
                        // No callback is given and EndInvoke is not called, so the insert returns
                        // without waiting for the handler, and its result or exception does not
                        // reach the caller.
                        iahdlr.BeginInvoke(this, a, null, null);
                    }
                    else {
                        // In this branch a handler's exception propagates out of the insert or
                        // removal after the list has already changed, and the remaining handlers
                        // are skipped.
                        try {
                            iahdlr(this, a);
                        }
                        catch {
                            throw;
                        }
                    }
                }
            }
        }

        public event EventHandler<IncidentEventArgs<T>> Removed {
            add {
                bool hasHandle = false;
                try {
                    Monitor.Enter(this._removedEventSynchronizer, ref hasHandle);
                    _removedEvent += value;
                } finally {
                    if (hasHandle) {
                        Monitor.Exit(this._removedEventSynchronizer);
                    }
                }
            }
            remove {
                bool hasHandle = false;
                try {
                    Monitor.Enter(this._removedEventSynchronizer, ref hasHandle);
                    _removedEvent -= value;
                } finally {
                    if (hasHandle) {
                        Monitor.Exit(this._removedEventSynchronizer);
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors OnAdded for the Removed event, with the same snapshot of the handler list and
        /// the same per-handler dispatch.
        /// </summary>
        protected void OnRemoved(T incident) {
            EventHandler<IncidentEventArgs<T>> removed;
            bool hasHandle = false;
            try {
                Monitor.Enter(this._removedEventSynchronizer, ref hasHandle);
                removed = this._removedEvent;
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._removedEventSynchronizer);
                }
            }
            if (null != removed) {
                IncidentEventArgs<T> a = new IncidentEventArgs<T>(incident);
                Delegate[] dcs = removed.GetInvocationList();
                foreach (Delegate dc in dcs) {
                    EventHandler<IncidentEventArgs<T>> iahdlr = (EventHandler<IncidentEventArgs<T>>)dc;
                    if (this._raiseEventsAsynchronously) {
                        iahdlr.BeginInvoke(this, a, null, null);
                    }
                    else {
                        try {
                            iahdlr(this, a);
                        }
                        catch {
                            throw;
                        }
                    }
                }
            }
        }
        #region Collection<T> Members
        /// <summary>
        /// Clears this instance.
        /// </summary>
        protected override void ClearItems() {
            bool hasHandle = false;
            try {
                Monitor.Enter(this, ref hasHandle);
                // Removes from the last index down so the remaining indices stay valid, and each
                // step goes through RemoveItem so every item raises Removed. For three items,
                // RemoveItem runs with 2, 1 and 0.
                for (int x = this.Count; x > 0; x --) {
                    this.RemoveItem(x - 1);
                }
			} finally {
				if (hasHandle) {
					Monitor.Exit(this);
				}
			}
        }
        
        /// <summary>
        /// Inserts at position.
        /// </summary>
        protected override void InsertItem(int index, T item) {
            bool hasHandle = false;
            try {
                Monitor.Enter(this, ref hasHandle);
                // Contains uses the default equality for T, so inserting an item already present
                // is ignored and raises no Added event.
                if (!this.Contains(item)) {
                    base.InsertItem(index, item);
                    this.OnAdded(item);
                }
            }
            finally {
                if (hasHandle) {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes an item.
        /// </summary>
        /// <remarks>Removes value at the given index</remarks>
        protected override void RemoveItem(int index) {
            T v;
            bool hasHandle = false;
            try {
                Monitor.Enter(this, ref hasHandle);
                // The item is read before removal so it can be passed to the Removed handlers.
                v = this[index];
                base.RemoveItem(index);
                this.OnRemoved(v);
            }
            finally {
                if (hasHandle) {
                    Monitor.Exit(this);
                }
            }
        }
        #endregion
    }
}
