/*
 * Wraps Queue<T> so consumers block in Dequeue until Enqueue pulses the shared lock object, a
 * timeout passes, or Close empties the queue and wakes every waiter. Open lets the queue be used
 * again after Close.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace TorvoZo.Oss.Devices
{

	public class BlockingQueue<T> : Queue<T>
	{
		private bool     _open;
		private Object   _syncRoot = new Object();

		public BlockingQueue( IEnumerable<T> collection ) : base( collection )
		{
			_open = true;
		}

		public BlockingQueue( Int32 capacity ) : base( capacity )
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

		public Object SyncRoot
		{
			get
			{
				return _syncRoot;
			}
		}

		public Boolean Closed
		{
			get
			{
				return !_open;
			}
		}

		public new void Clear()
		{
			lock ( _syncRoot )
			  base.Clear();
		}

		public void Close()
		{
			lock ( _syncRoot )
			{
				_open = false;

				// Allow all blocked threads to wake up
				base.Clear();
				Monitor.PulseAll( _syncRoot );
			}
		}

		public new T Dequeue()
		{
			return Dequeue( -1 );
		}

		public T Dequeue( TimeSpan timeout )
		{
			return Dequeue( Convert.ToInt32( timeout.TotalMilliseconds ) );
		}

		public T Dequeue( Int32 timeout )
		{
			lock ( _syncRoot )
			{
				// Loops because a wakeup does not guarantee an item is there; a timeout of -1
				// waits with no limit, and otherwise Wait returning false means the time ran out.
				while ( ( _open ) && ( this.Count == 0 ) )
				{
					if ( !Monitor.Wait( _syncRoot, timeout ) )
					{
						throw new TimeoutException();
					}
				}
				// After Close, waiters fall through to here and get InvalidOperationException
				// instead of an item.
				if ( _open )
				{
					return base.Dequeue();
				}
				else
				{
					throw new InvalidOperationException();
				}
			}
		}

		public new void Enqueue( T item )
		{
			lock ( _syncRoot )
			{
				base.Enqueue( item );
				Monitor.Pulse( _syncRoot );
			}
		}

		public void Open()
		{
			lock ( _syncRoot )
			{
				_open = true;
			}
		}
	}
}
