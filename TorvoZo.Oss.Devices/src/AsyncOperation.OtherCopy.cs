/*
 * Runs a derived class's DoTheWork on its own background thread and exposes that run through
 * IAsyncResult. BeginOperation resets the cancellation, completion and exception state, starts the
 * thread and waits for it to signal that it has begun. The worker passes the constructor's state
 * object to DoTheWork, stores any exception it throws, and then marks completion, sets the wait
 * handle and calls the completion callback. EndOperation requests cancellation if the work is
 * still running, joins the thread and rethrows a stored exception. Each group of shared fields is
 * guarded by its own Synchronizer lock, and Dispose cancels and waits a bounded time before
 * closing the events.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace TorvoZo.Oss.Devices
{
    // This class is the base class for all asynchronous operation
    public abstract class AsyncOperation : IAsyncResult, IAsyncOperation, IDisposable
    {
        #region Constructor
        
        protected AsyncOperation(AsyncCallback completedCallback, object parameters)
        {
            _completedCallback = completedCallback;
            _state = parameters;
            // The caller's UI culture is captured here and applied on the worker thread, so
            // culture-dependent output from DoTheWork matches the thread that created the
            // operation.
            _cultureInfo = Thread.CurrentThread.CurrentUICulture;
        }

        protected AsyncOperation(string threadName, AsyncCallback completedCallback, object parameters)
        {
            // Overrides the default worker thread name that the field initializer sets, which
            // shows up in trace messages and debuggers.
            _workerThreadName = threadName;
            _completedCallback = completedCallback;
            _state = parameters;
            _cultureInfo = Thread.CurrentThread.CurrentUICulture;
        }

        #endregion

        #region Data
        
        private Thread _workerThread;
        private string _workerThreadName = "async operation worker thread";
        private Synchronizer _workerThreadSynchronizer = new Synchronizer();
        private bool _cancellationPending;
        private Synchronizer _cancellationPendingSynchronizer = new Synchronizer();
        private Exception _exception;
        private Synchronizer _exceptionSychronizer = new Synchronizer();
        private System.Globalization.CultureInfo _cultureInfo;
        /// <summary>
        /// Runs on the worker thread with the state object passed to the constructor; it must poll
        /// CancellationPending itself, because cancelling only sets a flag and never interrupts the
        /// thread.
        /// </summary>
        protected abstract void DoTheWork(object state);

        // general async operation properties
        private ManualResetEvent _startedEvent = new ManualResetEvent(false);
        /// <summary>
        /// MaxValue means not yet completed; FinalizeOperation replaces it with the local time of
        /// completion and BeginOperation restores it.
        /// </summary>
        private DateTime _completedTimestamp = DateTime.MaxValue;
        
        // IAsyncResult properties
        private bool _completed;
        /// <summary>
        /// Created unsignalled; it is reset by BeginOperation, set by FinalizeOperation, and closed
        /// and set to null by Dispose, so AsyncWaitHandle returns null after disposal.
        /// </summary>
        private ManualResetEvent _completedEvent = new ManualResetEvent(false);
        private Synchronizer _completedSynchronizer = new Synchronizer();
        private AsyncCallback _completedCallback;
        private object _state;
        
        #endregion
        
        #region IAsyncResult
        
        bool IAsyncResult.IsCompleted
        {
            get { return this.IsCompleted; }
        }

        public bool IsCompleted
        {
            get
            {
                lock(_completedSynchronizer)
                {
                    return _completed;
                }
            }            
        }

        System.Threading.WaitHandle IAsyncResult.AsyncWaitHandle 
        {
            get { return this.AsyncWaitHandle; }
        }
        
        public WaitHandle AsyncWaitHandle
        {
            get
            {
                lock(_completedSynchronizer)
                {
                    return _completedEvent;
                }
            }
        }

        object IAsyncResult.AsyncState
        {
            get { return _state; }
        }
        
        public object AsyncState
        {
            get { return _state; }
        }
        
        /// <summary>
        /// Always false, because DoTheWork only ever runs on the worker thread, never on the
        /// caller's thread.
        /// </summary>
        bool IAsyncResult.CompletedSynchronously
        {
            // In our case this is always false because our operations are always
            // having a worker thread.
            get { return false; }
        }

        public bool CompletedSynchronously
        {
            // In our case this is always false because our operations are always
            // having a worker thread.
            get { return false; }
        }

        #endregion
        
        #region IAsyncOperation
        
        public DateTime CompletedTimeStamp
        {
            get
            {
                lock(_completedSynchronizer)
                {
                    return _completedTimestamp;
                }
            }
        }
        
        /// <summary>
        /// Only raises the flag; the running work sees it only when DoTheWork checks
        /// CancellationPending or IsAbortedByCaller.
        /// </summary>
        public void CancelAsnyc()
        {
            lock(_cancellationPendingSynchronizer)
            {
                _cancellationPending = true;
            }
        }
        
        public bool CancellationPending
        {
            get
            {
                lock(_cancellationPendingSynchronizer)
                {
                    return _cancellationPending;
                }
            }
        }
        
        /// <summary>
        /// Reads the same flag as CancellationPending under the same lock.
        /// </summary>
        public bool IsAbortedByCaller()
        {
            lock(_cancellationPendingSynchronizer)
            {
                return _cancellationPending;
            }
        }
        
        /// <summary>
        /// Bounded join used by EndOperationImpl(int) and Dispose; a thread that was never started
        /// is skipped.
        /// </summary>
        private void WaitUntilThreadFinished(int timeout)
        {
            lock( _workerThreadSynchronizer )
            {
                if( _workerThread != null && _workerThread.ThreadState != System.Threading.ThreadState.Unstarted )
                {
                    // If the join returns 'false' the internal thread is still running.
                    if( !_workerThread.Join( timeout ) )
                    {
                        // On timeout the thread is only traced here, not stopped, and the
                        // reference is still dropped below, so a later wait will no longer find
                        // it.
                        TorvoZo.Common.Trace.Trace.Write( "Worker thread aborting!" , TraceLevel.Warning , "Device" , "CDL" );
                    }
                    
                    _workerThread = null;
                }
            }
        }
        
        /// <summary>
        /// Unbounded variant; blocks the caller until DoTheWork returns, however long that takes.
        /// </summary>
        private void WaitUntilThreadFinished()
        {
            lock( _workerThreadSynchronizer )
            {
                if( _workerThread != null && _workerThread.ThreadState != System.Threading.ThreadState.Unstarted )
                {
                    // wait until the thread has finished
                    _workerThread.Join();
                    _workerThread = null;
                }
            }
        }

        /// <summary>
        /// Call before EndOperation; each call resets state and starts a fresh worker thread.
        /// </summary>
        public virtual void BeginOperation()
        {
            lock( _cancellationPendingSynchronizer )
            {
                _cancellationPending = false;
            }
            
            lock( _completedSynchronizer )
            {
                _completed = false;
                _completedTimestamp = DateTime.MaxValue;
                if( _completedEvent != null )
                {
                    // The null check covers an operation whose events were already closed by
                    // Dispose.
                    _completedEvent.Reset();
                }
            }
            
            lock( _exceptionSychronizer )
            {
                _exception = null;
            }
            
            // start internal worker thread
            lock( _workerThreadSynchronizer )
            {
                _workerThread = new Thread( new ThreadStart( this.WorkerThreadMainFunction ) );
                _workerThread.Name = _workerThreadName;
                // As a background thread the worker does not keep the process alive on exit.
                _workerThread.IsBackground = true;
                _workerThread.Start();
                
                // NOTE testing has shown that the thread needs a very short time before it really
                // starts executing code.
                Thread.Sleep(1);
            }
            
            // Returns once the worker signals it has started, or after 7.5 seconds; the started
            // event is never reset, so on a second call this wait returns at once.
            _startedEvent.WaitOne( 7500 , false );
        }

        public virtual void EndOperation()
        {
            EndOperationImpl();
        }
        
        /// <summary>
        /// If the work is still running, cancellation is requested and the thread is joined for at
        /// most timeout milliseconds; then any exception that DoTheWork threw is rethrown on the
        /// calling thread.
        /// </summary>
        protected void EndOperationImpl( int timeout )
        {
            if( !this.IsCompleted )
            {
                this.CancelAsnyc();
                this.WaitUntilThreadFinished( timeout );
            }
            
            lock( _exceptionSychronizer )
            {
                if( _exception != null )
                {
                    // The stored exception stays set, so every later call to EndOperation throws
                    // it again until BeginOperation clears it.
                    throw _exception;
                }
            }
        }
        
        protected void EndOperationImpl()
        {
            if( !this.IsCompleted )
            {
                this.CancelAsnyc();
                this.WaitUntilThreadFinished();
            }
            
            lock( _exceptionSychronizer )
            {
                if( _exception != null )
                {
                    throw _exception;
                }
            }
        }
        
        public Exception Exception
        {
            get
            {
                lock( _exceptionSychronizer )
                {
                    return _exception;
                }
            }
        }
        
        #endregion
        
        #region Internals

        // Main function for the thread worker 
        private void WorkerThreadMainFunction()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = this._cultureInfo;
            // The started event is set inside the try, so a failure in the trace call still
            // reaches the finally block.
            try
            {
                // signal that the thread has started
                TorvoZo.Common.Trace.Trace.Write( "Worker thread '" + _workerThreadName + "' started" , TraceLevel.Info , "Device" , "CDL" );
                _startedEvent.Set();

                // do the special work
                this.DoTheWork( _state );
            }
            catch( ThreadAbortException )
            {
                // An abort of the worker thread is traced but not stored, so EndOperation does not
                // rethrow it.
                TorvoZo.Common.Trace.Trace.Write( "Worker thread '" + _workerThreadName + "' received a thread abort exception" , TraceLevel.Info , "Device" , "CDL" );
                
                // eat exception ... not human caused exception
            }
            catch( Exception e )
            {
                lock( _exceptionSychronizer )
                {
                    // Kept for EndOperation to rethrow and for the Exception property.
                    _exception = e;
                }
                
                TorvoZo.Common.Trace.Trace.Write( "Worker thread '" + _workerThreadName + "' exception occured: " + e.Message , TraceLevel.Info , "Device" , "CDL" );
            }
            finally
            {
                // Runs on every exit path, so completion is always signalled and the callback
                // always runs, even after an exception.
                FinalizeOperation();
                TorvoZo.Common.Trace.Trace.Write( "Worker thread '" + _workerThreadName + "' finished" , TraceLevel.Info , "Device" , "CDL" );
            }
        }
        
        // guarded invocation of callback
        private void InvokeCompletedCallback()
        {
            // Runs on the worker thread; any exception thrown by the callback is traced and
            // swallowed so that it cannot end the worker thread.
            try
            {
                if( _completedCallback != null )
                {
                    _completedCallback( this );
                }
            }
            catch( Exception exception )
            {
                TorvoZo.Common.Trace.Trace.Write( "AsyncOperation.InvokeCompletedCallback() - error: " + exception.Message , TraceLevel.Info , "Device" , "CDL" );
            }
        }
        
        // Finalizes all data when operations has completed.
        private void FinalizeOperation()
        {
            // Completion state and the event are updated under one lock, so a caller that sees
            // IsCompleted true also finds CompletedTimeStamp set.
            lock(_completedSynchronizer)
            {
                _completed = true;
                _completedTimestamp = DateTime.Now;
                if( _completedEvent != null )
                {
                   _completedEvent.Set();
                }
            }
            
            // Called after the lock is released, so a callback that reads IsCompleted or
            // AsyncWaitHandle does not block.
            InvokeCompletedCallback();
        }
        #endregion
        
        #region IDisposable
        
        private bool _disposed;
        
        public bool Disposed
        {
            get { return _disposed; }
        }
        
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
        
        /// <summary>
        /// With disposing false, as from the finalizer, only the flag is set; managed events and
        /// the thread are left alone.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if( !_disposed )
            {
                if( disposing )
                {
                    if( !this.IsCompleted )
                    {
                        this.CancelAsnyc();
                        // Waits at most 7 seconds for the worker to notice cancellation before the
                        // events are closed.
                        this.WaitUntilThreadFinished( 7 * 1000 );
                    }

                    lock( _completedSynchronizer )
                    {
                        if( _completedEvent != null )
                        {
                            _completedEvent.Close();
                            _completedEvent = null;
                        }
                    }
                    
                    if( _startedEvent != null )
                    {
                        _startedEvent.Close();
                        _startedEvent = null;
                    }
                    
                    if( _completedCallback != null )
                    {
                        _completedCallback = null;
                    }
                }
            }
            _disposed = true;
        }
        
        ~AsyncOperation()      
        {
            Dispose( false );
        }
        
        #endregion
        
    }
}
