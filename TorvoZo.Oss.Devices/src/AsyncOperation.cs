using System;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;


namespace TorvoZo.Oss.Devices {
    
    
    /// <summary>
    ///	Class <see cref="AsyncOperation"/> defines an asynchronous operation.
    ///	It uses a thread to do the work. In order to use it you have to derive a new class
    ///	from <see cref="AsyncOperation"/> and overwrite the method <see cref="DoTheWork"/> 
    ///	to do the actual work.
    /// </summary>
    public abstract class AsyncOperation : IAsyncOperation, IAsyncResult, IDisposable {
        
        /// name of the <see cref="AsyncOperation.WorkerThread">worker thread</see> for tracing...
        private string _workerThreadName = "async operation worker thread";
        
        /// <summary>
        ///	The thread doing the work for the asynchronous operation.
        /// </summary>
        private Thread _workerThread;
        
        /// Synchronization object guarding the access to <see cref="AsyncOperation.WorkerThread"/> property.
        private Synchronizer _workerThreadSynchronizer = new Synchronizer();
        
        /// flag to indicate wether the async operation is cancelled by the caller (for writing e.g.)
        private bool _cancellationPending = false;
        
        /// <summary>
        ///	Synchronizes the '_cancellationPending' member.
        /// </summary>
        private Synchronizer _cancellationPendingSynchronizer = new Synchronizer();
        
        /// <summary>
        ///	Exception encouncterd during asynchronous operation.
        ///	Member is set to <see langword="null"/> after finalization is executed.
        /// </summary>
        private Exception _exception = null;
        
        /// <summary>
        ///	Synchronizes the 'Exception' member.
        /// </summary>
        private Synchronizer _exceptionSychronizer = new Synchronizer();
        
        /// <summary>
        /// UI culture of the thread that creates the operation. The worker thread takes it over
        /// before DoTheWork runs, so localized texts from the work match the caller's culture.
        /// </summary>
        private CultureInfo _cultureInfo = null;
        
        /// <summary>
        ///	Flag indicating operation started.
        /// </summary>
        private ManualResetEvent _startedEvent = new ManualResetEvent(false);
        
        /// <summary>
        ///	Flag indicating operation completed.
        /// </summary>
        private bool _completed = false;
        
        /// <summary>
        ///	Time operation completed.
        /// </summary>
        private DateTime _completedTimestamp = DateTime.MaxValue;
        
        /// <summary>
        ///	Event handle to wait for until operation completed.
        /// </summary>
        private ManualResetEvent _completedEvent = new ManualResetEvent(false);
        
        /// <summary>
        ///	Synchronize access to completed-related properties/methods.
        /// </summary>
        private Synchronizer _completedSynchronizer = new Synchronizer();
        
        /// <summary>
        /// Called once on the worker thread after completion has been flagged. Dispose(true) sets
        /// it to null, so it is never called after that.
        /// </summary>
        private AsyncCallback _completedeCallback;
        
        /// <summary>
        /// Passed unchanged to DoTheWork and returned by AsyncState.
        /// </summary>
        private object _state;
        
        /// <summary>Do the work in another thread and signal completion with
        ///	the <see cref="AsyncOperation.CompletedEvent"/>.
        /// </summary>
        /// <remarks>
        ///Don't catch exceptions. 
        ///The asynchronous operation has the ability to marshal exceptions to the main thread.
        /// </remarks>
        protected abstract void DoTheWork(object state);
        
        /// <summary>
        ///	Initializes a new instance of the <see cref="AsyncOperation"/> class with the given parameters.
        /// </summary>
        /// <param name="completedCallback">The method to call when the asynchronous operation is completed.</param>
        /// <param name="parameters">
        ///	Contains the parameter(s) for the asynchronous operation.
        ///	The parameter(s) will be stored as the the state of the <see cref="AsyncOperation"/>.
        ///	The parameter(s) can be accessed via the <see cref="AsyncOperation.AsyncState"/> property.
        /// </param>
        protected AsyncOperation(AsyncCallback completedCallback, object parameters) {
            this._completedeCallback = completedCallback;
            this._state = parameters;
            // Captured here, on the creating thread. The worker thread would otherwise run with
            // its own default culture.
            this._cultureInfo = Thread.CurrentThread.CurrentUICulture;
        }
        
        /// <summary>
        /// Same as the other constructor, except that threadName replaces the default worker thread
        /// name used in traces.
        /// </summary>
        protected AsyncOperation(string threadName, AsyncCallback completedCallback, object parameters) {
            this._workerThreadName = threadName;
            
            this._completedeCallback = completedCallback;
            this._state = parameters;
            this._cultureInfo = Thread.CurrentThread.CurrentUICulture;
        }
        
        /// <summary>
        /// Gets whether the <see cref="AsyncOperation"/> operation has completed.
        /// </summary>
        /// <value> When <see langword="true"/>, the <see cref="AsyncOperation"/> operation has completed;
        /// otherwise, <see langword="false"/>.</value>
        bool IAsyncResult.IsCompleted {
            get {
                return IsCompleted;
            }
        }
        
        /// <summary>
        /// Read under the completed lock, the same lock FinalizeOperation holds while it sets the
        /// flag, the timestamp and the event.
        /// </summary>
        public bool IsCompleted {
            get {
                bool acquired = false;
                bool isCompleted;
                try {
                    Monitor.Enter(this._completedSynchronizer, ref acquired);
                    isCompleted = this._completed;
                }
                finally {
                    if (acquired) {
                        Monitor.Exit(this._completedSynchronizer);
                    }
                }
                return isCompleted;
            }
        }
        
        /// <summary>
        ///	A <see cref="WaitHandle"/> that is signaled when the <see cref="AsyncOperation"/> operation has completed.
        ///	Since the completed flag, completed time stamp and the wait handle are accessed at different moments
        /// in the lifetime of this instance the completed event object cannot be closed/disposed.
        ///	This means, that object is going to be disposed by 
        ///	the compilers gargage collector automatically. So be careful with
        ///	supapi resource handles...
        /// </summary>
        WaitHandle IAsyncResult.AsyncWaitHandle {
            get {
                return AsyncWaitHandle;
            }
        }
        
        /// <summary>
        /// Always returns the same event object. It is null after Dispose(true), so callers must
        /// not wait on it after disposing.
        /// </summary>
        public WaitHandle AsyncWaitHandle {
            get {
                bool acquired = false;
                WaitHandle handle;
                try {
                    Monitor.Enter(this._completedSynchronizer, ref acquired);
                    handle = _completedEvent;
                }
                finally {
                    if (acquired) {
                        Monitor.Exit(this._completedSynchronizer);
                    }
                }
                return handle;
            }
        }
        
        /// <summary>
        ///	A user-provided object that distinguishes this particular asynchronous operation.
        /// </summary>
        object IAsyncResult.AsyncState {
            get {
                return this._state;
            }
        }
        
        public object AsyncState {
            get {
                return this._state;
            }
        }
        
        /// <summary>
        ///	A <see langword="bool">Boolean</see> value that indicates whether 
        ///	the <see cref="AsyncOperation"/> operation completed synchronously. 
        /// </summary>
        bool IAsyncResult.CompletedSynchronously{
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Always false, because DoTheWork always runs on a separate worker thread.
        /// </summary>
        public bool CompletedSynchronously {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// DateTime.MaxValue until the operation finishes, then the local time at which
        /// FinalizeOperation ran.
        /// </summary>
        public DateTime CompletedTimeStamp {
            get {
                bool acquired = false;
                DateTime timestamp;
                try {
                    Monitor.Enter(this._completedSynchronizer, ref acquired);
                    timestamp = this._completedTimestamp;
                }
                finally {
                    if (acquired) {
                        Monitor.Exit(this._completedSynchronizer);
                    }
                }
                return timestamp;
            }
        }
        
        /// <summary>
        ///	Cancels an asynchronous operation.
        /// </summary>
        /// <remarks>
        ///	Cancellation is at the discretion of the <see cref="DoTheWork"/> method. If the asynchronous
        ///	instance is not able to check for cancellation, cancellation will not have
        ///	any effect. The only way to know for sure is to call <see cref="AsyncOperation.EndOperation"/>
        ///	for this instance.
        /// </remarks>
        public void CancelAsnyc() {
            bool hasHandle = false;
            try {
                Monitor.Enter(this._cancellationPendingSynchronizer, ref hasHandle);
                this._cancellationPending = true;
            }
            finally {
                if (hasHandle) {
                    Monitor.Exit(this._cancellationPendingSynchronizer);
                }
            }
        }
        
        /// <summary>
        ///	Gets a value indicating whether an <see cref="AsyncOperation">asynchronous operation</see> was cancelled.
        /// </summary>
        /// <value>
        ///	<see langword="true"/> if an <see cref="AsyncOperation">asynchronous operation</see> was cancelled; otherwise, <see langword="false"/>.
        /// </value>
        public bool CancellationPending {
            get {
                bool hasHandle = false;
                bool cancellationPending;
                try {
                    Monitor.Enter(this._cancellationPendingSynchronizer, ref hasHandle);
                    cancellationPending = this._cancellationPending;
                } finally {
                    if (hasHandle) {
                        Monitor.Exit(this._cancellationPendingSynchronizer);
                    }
                }
                return cancellationPending;
            }
        }
        
        /// <summary>
        /// Reads the same flag as CancellationPending, under the same lock.
        /// </summary>
        public bool IsAbortedByCaller() {
            bool hasHandle = false;
            bool isAbortedByCaller;
            try {
                Monitor.Enter(this._cancellationPendingSynchronizer, ref hasHandle);
                isAbortedByCaller = this._cancellationPending;
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._cancellationPendingSynchronizer);
                }
            }
            return isAbortedByCaller;
        }
        
        /// <summary>
        ///	Waits until the worker thread of the current <see cref="AsyncOperation"/> completed with a timeout.
        /// </summary>
        /// <param name="timeout">
        ///	A value of type <see langword="int"/> which specifies the maximum amount of time in milliseconds to wait before return.
        /// </param>
        private void WaitUntilThreadFinished(int timeout) {
            bool success;
            
            bool hasHandle = false;
            try {
                Monitor.Enter(this._workerThreadSynchronizer, ref hasHandle);
                // A thread that was never started cannot be joined, so it is left alone.
                if (null != _workerThread && _workerThread.ThreadState != System.Threading.ThreadState.Unstarted) {
                    success = _workerThread.Join(timeout);
                    if (!success) {
                        TorvoZo.Common.Trace.Trace.Write("Worker thread aborting!", TraceLevel.Warning, "Device", "CDL");
                        _workerThread.Abort();
                    }
                    _workerThread = null;
                }
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._workerThreadSynchronizer);
                }
            }
        }
        
        /// <summary>
        ///	Waits until the worker thread of the current <see cref="AsyncOperation"/> completed.
        /// </summary>
        private void WaitUntilThreadFinished() {
            bool hasHandle = false;
            try {
                Monitor.Enter(this._workerThreadSynchronizer, ref hasHandle);
                if (null != _workerThread && _workerThread.ThreadState != System.Threading.ThreadState.Unstarted) {
                    _workerThread.Join();
                    _workerThread = null;
                }
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._workerThreadSynchronizer);
                }
            }
        }
        
        /// <summary>
        ///	Begins an asynchronous operation.
        /// </summary>
        /// <remarks>
        ///	<para>
        ///	This method starts the asynchronous operation and blocks until the operation has started.
        ///	</para>
        /// </remarks>
        public virtual void BeginOperation() {
            // Returns once the worker signals that it has started, or after 7500 ms, whichever
            // comes first. The result of that wait is not checked, so this method returns normally
            // even if the worker never signalled.
            bool hasHandle = false;
            try {
                // Reset first so a cancel left over from an earlier run does not stop the new one.
                Monitor.Enter(this._cancellationPendingSynchronizer, ref hasHandle);
                _cancellationPending = false;
            }
            finally {
                if (hasHandle) {
                    Monitor.Exit(this._cancellationPendingSynchronizer);
                }
            }
            
            hasHandle = false;
            try {
                // Clear the completion state of an earlier run before the new one starts.
                Monitor.Enter(this._completedSynchronizer, ref hasHandle);
                _completed = false;
                _completedTimestamp = DateTime.MaxValue;
                _completedEvent.Reset();
                _startedEvent.Reset();
            }
            finally {
                if (hasHandle) {
                    Monitor.Exit(this._completedSynchronizer);
                }
            }
            
            hasHandle = false;
            try {
                Monitor.Enter(this._exceptionSychronizer, ref hasHandle);
                _exception = null;
            }
            finally {
                if (hasHandle) {
                    Monitor.Exit(this._exceptionSychronizer);
                }
            }
            
            hasHandle = false;
            try {
                Monitor.Enter(this._workerThreadSynchronizer, ref hasHandle);
                // A new thread is created on every call.
                _workerThread = new Thread(new ThreadStart(this.WorkerThreadMainFunction));
				_workerThread.Name = _workerThreadName;
                // Background thread, so a running operation does not keep the process alive.
                _workerThread.IsBackground = true;
                _workerThread.Start();

				// Sleep a little for feedback
				System.Threading.Thread.Sleep(1);
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._workerThreadSynchronizer);
                }
            }
            
            // Wait for thread to signal that the operation has started
            this._startedEvent.WaitOne(7500, false);
        }
        
        /// <summary>
        ///	Ends an asynchronous operation.
        /// </summary>
        /// <remarks>
        ///	This method blocks until the <see cref="AsyncOperation"/> has completed. All exceptions
        ///	encountered during the <see cref="AsyncOperation"/> are re-thrown when this method is called.
        /// </remarks>
        public virtual void EndOperation() {
            // Waits for the worker without a time limit.
            EndOperationImpl();
        }
        
        /// <summary>
        /// If the work is still running, this requests cancellation and waits up to timeout ms,
        /// aborting the worker after that. It then throws any exception the worker stored. The
        /// exception stays stored, so every later call throws it again. Throwing the stored
        /// instance gives it a new stack trace starting here.
        /// </summary>
        protected void EndOperationImpl(int timeout) {
            if (!this.IsCompleted) {
                CancelAsnyc();
                WaitUntilThreadFinished(timeout);
            }
            bool hasHandle = false;
            try {
                Monitor.Enter(this._exceptionSychronizer, ref hasHandle);
                if (null != _exception)
                    throw _exception;
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._exceptionSychronizer);
                }
            }
        }
        
        /// <summary>
        /// Same as the timed overload, but waits for the worker without a limit.
        /// </summary>
        protected void EndOperationImpl() {
            if (!this.IsCompleted) {
                CancelAsnyc();
                WaitUntilThreadFinished();
            }
            bool hasHandle = false;
            try {
                Monitor.Enter(this._exceptionSychronizer, ref hasHandle);
                if (null != _exception)
                    throw _exception;
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._exceptionSychronizer);
                }
            }
        }
        
        /// <summary>
        /// Null until DoTheWork throws something other than ThreadAbortException.
        /// </summary>
        public Exception Exception {
            get {
                bool hasHandle = false;
                Exception e;
                try {
                    Monitor.Enter(this._exceptionSychronizer, ref hasHandle);
                    e = this._exception;
                } finally {
                    if (hasHandle) {
                        Monitor.Exit(this._exceptionSychronizer);
                    }
                }
                return e;
            }
        }
        
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void WorkerThreadMainFunction() {
            Thread.CurrentThread.CurrentUICulture = _cultureInfo;
            try {
                TorvoZo.Common.Trace.Trace.Write("Worker thread '" + this._workerThreadName + "' started", TraceLevel.Info, "Device", "CDL");
                // Tell caller that thread wants to do some work
                this._startedEvent.Set();
                // No doubt: must be overloaded in derived class!
                DoTheWork(this._state);
            } catch (ThreadAbortException) {
                // An abort is not stored in Exception, so EndOperation does not rethrow it after a
                // timed-out wait.
                TorvoZo.Common.Trace.Trace.Write("Worker thread '" + this._workerThreadName + "' received a thread abort exception", TraceLevel.Info, "Device", "CDL");
            } catch (Exception ex) {
                bool hasHandle = false;
                try {
                    Monitor.Enter(this._exceptionSychronizer, ref hasHandle);
                    // Stored so EndOperation can throw it on the caller's thread.
                    this._exception = ex;
                } finally {
                    if (hasHandle) {
                        Monitor.Exit(this._exceptionSychronizer);
                    }
                }
                TorvoZo.Common.Trace.Trace.Write("Worker thread '" + this._workerThreadName + "' exception occured: " + ex.Message, TraceLevel.Info, "Device", "CDL");
            } finally {
                // Releases waiters on AsyncWaitHandle on every exit path.
                FinalizeOperation();
                TorvoZo.Common.Trace.Trace.Write("Worker thread '" + this._workerThreadName + "' finished", TraceLevel.Info, "Device", "CDL");
            }
        }
        
        /// <summary>
        /// Unfinished work gets 7000 ms and is then aborted. This happens before the events are
        /// closed, because FinalizeOperation still sets the completed event. On the finalizer path
        /// (disposing false) only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                if (disposing) {
                    if (!this.IsCompleted) {
                        CancelAsnyc();
                        WaitUntilThreadFinished(7000);
                    }
                    
                    // Close completed event object
                    if (null != _completedEvent) {
                        _completedEvent.Close();
                        _completedEvent = null;
                    }
                    
                    // Close started event object
                    if (null != _startedEvent) {
                        _startedEvent.Close();
                        _startedEvent = null;
                    }
                    
                    // Free callback member
                    if (null != _completedeCallback) {
                        _completedeCallback = null;
                    }
                }
            }
            // Set outside the disposing branch so the finalizer path also marks the instance as
            // disposed.
            _disposed = true;
        }
        
        public bool Disposed {
            get {
                return this._disposed;
            }
        }
        private bool _disposed = false;
        
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        // Dtor
        ~AsyncOperation() {
            Dispose(false);
        }
        
        /// <summary>
        /// Exceptions from the callback are swallowed. Unhandled on the worker thread, they would
        /// end the process.
        /// </summary>
        private void InvokeCompletedCallback() {
            try {
                if (this._completedeCallback != null) {
                    this._completedeCallback(this);
                }
            }
            catch {
            }
        }
        
        /// <summary>
        /// Flag, timestamp and event change together under one lock. The callback runs after the
        /// lock is released, when IsCompleted is already true.
        /// </summary>
        private void FinalizeOperation() {
            bool hasHandle = false;
            try {
                Monitor.Enter(this._completedSynchronizer, ref hasHandle);
                this._completed = true;
                this._completedTimestamp = DateTime.Now;
                // Null after Dispose.
                if (null != _completedEvent) {
                    this._completedEvent.Set();
                }
            } finally {
                if (hasHandle) {
                    Monitor.Exit(this._completedSynchronizer);
                }
            }
            
            InvokeCompletedCallback();
        }
    }
    
    /// <summary>
    /// Runs DeviceSO.Initialize on its own worker thread. An exception from it reaches the caller
    /// through EndOperation.
    /// </summary>
    internal class InitializeAsyncOperation : AsyncOperation {
        
        private DeviceSO _deviceSO;
        private Synchronizer _synchronizer;
        
        /// <summary>
        /// Private, so no instance can be built without a device.
        /// </summary>
        private InitializeAsyncOperation() 
            : base(null/*response complete callback*/, null/*state*/) {
        }
        
        /// <summary>
        /// Both deviceSO and synchronizer are required. The state passed to DoTheWork is always
        /// null.
        /// </summary>
        public InitializeAsyncOperation(DeviceSO deviceSO, Synchronizer synchronizer, AsyncCallback completedCallback) :
                base("async device initialization thread", completedCallback, /*state*/null) {
            
            if (null == deviceSO)
                throw new ArgumentNullException("deviceSO");

            if (null == synchronizer)
                throw new ArgumentNullException("synchronizer");

            _deviceSO = deviceSO;
            _synchronizer = synchronizer;
        }
        
        protected override void DoTheWork(object state) {
            _deviceSO.Initialize();
        }
    }
}
