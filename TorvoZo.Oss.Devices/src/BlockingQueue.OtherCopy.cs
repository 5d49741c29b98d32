/*
 * Queue whose Dequeue blocks until an item arrives, a timeout passes or the queue is closed.
 * Enqueue pulses one waiter and Close wakes them all, and all of these steps run under one private
 * lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace TorvoZo.Oss.Devices
{
    public class BlockingQueue<T> : Queue<T>
    {
        private bool _open;
        private object _syncRoot = new object();

        public BlockingQueue(IEnumerable<T> collection)
            : base(collection)
        {
            _open = true;
        }

        public BlockingQueue(int capacity)
            : base(capacity)
        {
            _open = true;
        }

        public BlockingQueue()
        {
            _open = true;
        }

        ~BlockingQueue()
        {
            Close();
        }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        public bool Closed
        {
            get { return !_open; }
        }

        public void Clear()
        {
            lock (_syncRoot) { base.Clear(); }
        }

        public void Close()
        {
            lock (_syncRoot)
            {
                _open = false;
                // Pending items are discarded, and PulseAll releases every blocked Dequeue so each
                // one sees the closed flag.
                base.Clear();
                Monitor.PulseAll(_syncRoot);
            }
        }

        public T Dequeue()
        {
            // -1 is the infinite timeout for Monitor.Wait, so this overload blocks until an item
            // arrives or the queue closes.
            return Dequeue(-1);
        }

        public T Dequeue(TimeSpan timeout)
        {
            return Dequeue(Convert.ToInt32(timeout.TotalMilliseconds));
        }

        public T Dequeue(int timeout)
        {
            lock (_syncRoot) {
                // The loop rechecks the condition after every wake-up; each wait gets the full
                // timeout, and a wait that expires throws TimeoutException.
                while (_open && Count == 0) {
                    if (!Monitor.Wait(_syncRoot, timeout)) {
                        throw new TimeoutException();
                    }
                }
                // A queue that was closed before or during the wait throws
                // InvalidOperationException instead of returning an item.
                if (_open) {
                    return base.Dequeue();
                }
                else {
                    throw new InvalidOperationException();
                }
            }
        }

        public void Enqueue(T item)
        {
            lock (_syncRoot)
            {
                base.Enqueue(item);
                Monitor.Pulse(_syncRoot);
            }
        }

        public void Open()
        {
            lock (_syncRoot) { _open = true; }
        }
    }
}
