using System;
using System.Collections.Generic;
using System.Threading;
using Trace = TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using System.Diagnostics.CodeAnalysis;


#pragma warning disable 1591
#pragma warning disable 1570


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class represents a device on client side.
    /// </summary>
    public abstract class ClientDevice : Device
    {
        #region private members

        private const string LogCategory = "CDL";

        /// <summary>
        /// Non-null exactly while attached. IsInitialized and every state and identity getter
        /// depend on this field.
        /// </summary>
        private DeviceSO _deviceSO;
        /// <summary>
        /// Kept after Initialize so Shutdown knows whether it holds the claim taken with
        /// ExclusiveAccess.
        /// </summary>
        private DeviceInitializeOptions _deviceInitOptions;
        private AsyncCallback _initializeFinishedCallback;
        /// <summary>
        /// Null when no background initialization was started or after its event was closed by
        /// EndInitialize or Shutdown.
        /// </summary>
        private ManualResetEvent _initializeFinishedEvent;
        /// <summary>
        /// Number of Claim calls not yet matched by Release. The device is released only when this
        /// returns to zero.
        /// </summary>
        private int _claimCount;
        /// <summary>
        /// Guards _deviceSO. Monitor locks are reentrant, so a member holding this lock may call
        /// others that take it again, for example CheckOnline calling IsOnline.
        /// </summary>
        private Synchronizer _deviceSOSynchronizer = new Synchronizer();
        /// <summary>
        /// Guards _claimCount. IsClaimed uses the other lock, so claim operations end up holding
        /// both.
        /// </summary>
        private Synchronizer _claimingSynchronizer = new Synchronizer();
        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientDevice"/> class.
        /// </summary>
        protected ClientDevice()
        {
        }
        #endregion

        #region other methods

        /// <summary>
        /// Create a new device service object instance
        /// </summary>
        public abstract DeviceSO CreateServiceObject(Communication primaryComm, DeviceConfig config);
        #endregion

        #region trace

        /// <summary>
        /// Get the trace group name for deriving classes
        /// </summary>
        protected override string TraceGroup
        {
            get
            {
                // Used before attaching and after detaching, so trace output always has a group
                // name.
                const string FallBackName = "Device";
                string result = FallBackName;
                if (_deviceSO != null)
                {
                    result = _deviceSO.TraceGroup;
                }

                return result;
            }
        }
        #endregion

        #region destructor dispose

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    // free other managed objects that implement IDisposable only		
                    if (disposing)
                    {
                        // Touched only on explicit disposal, because the finalizer path must not
                        // use other managed objects. base.Dispose runs in finally even if closing
                        // throws.
                        if (_initializeFinishedEvent != null)
                        {
                            _initializeFinishedEvent.Close();
                            _initializeFinishedEvent = null;
                        }
                    }
                }
            }
            finally
            {
                // Call base class implementation.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region synchronisation private members

        #region _deviceSO synchronisation and checking
        /// <summary>
        /// Gets or sets the device service object.
        /// </summary>
        /// <value>the device service object.</value>
        public DeviceSO DeviceSO
        {
            get
            {
                // The ref overload of Monitor.Enter sets lockTaken only once the lock is held, so
                // the finally exits only a lock that was actually taken.
                bool lockTaken = false;
                DeviceSO result;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                    result = _deviceSO;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }

                return result;
            }
            set
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                    _deviceSO = value;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }
        }
        #endregion

        #region PowerState DeviceBusyState DeviceState

        /// <summary>
        /// Gets the power state of the device
        /// </summary>
        public override PowerState PowerState
        {
            get
            {
                // Reports Unknown instead of throwing while no service object is attached; the
                // other two state getters do the same.
                PowerState result = PowerState.Unknown;
                if (IsInitialized())
                {
                    result = _deviceSO.PowerState;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the activity state of the device
        /// </summary>
        public override DeviceBusyState DeviceBusyState
        {
            get
            {
                DeviceBusyState result = DeviceBusyState.Unknown;
                if (IsInitialized())
                {
                    result = _deviceSO.DeviceBusyState;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the operation state of the device
        /// </summary>
        public override DeviceState DeviceState
        {
            get
            {
                DeviceState result = DeviceState.Unknown;
                if (IsInitialized())
                {
                    result = _deviceSO.DeviceState;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a value indicating whether communication between is ok.
        /// </summary>
        /// <value><c>true</c> if communication is ok;
        /// otherwise, <c>false</c>.
        /// </value>
        public override bool IsOnline()
        {
            bool lockTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // False, not an exception, when no service object is attached.
                result = _deviceSO != null &&
                         _deviceSO.IsOnline();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }

            return result;
        }

        /// <summary>
        /// Checks if the device is ready.
        /// </summary>
        /// <exception cref="DeviceException">thrown if the device is not ready</exception>
        protected void CheckOnline()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // IsOnline takes the same monitor again on this thread.
                if (!IsOnline())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotReady);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }
        }
        #endregion

        #endregion

        #region synchronous device methods and property accesses

        /// <summary>
        /// Initializes the device.
        /// </summary>
        /// <param name="deviceInitOptions">The device initialize options.</param>
        /// <exception cref="DeviceException">thrown in case of errors</exception>
        public override void Initialize(DeviceInitializeOptions deviceInitOptions)
        {
            // A device counts as initialized as soon as a service object is attached, so a second
            // call, or a call after BeginInitialize, throws.
            if (IsInitialized())
            {
                throw new DeviceException(DeviceErrorCode.DeviceAlreadyInitialized);
            }

            Trace.Trace.Write("ClientDevice.Initialize() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup,
                LogCategory);

            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                    // Stored under the lock before attaching, because Shutdown reads it to decide
                    // whether to release.
                    _deviceInitOptions = deviceInitOptions;

                    // now it's time to attach to the 'correct' device service object
                    try
                    {
                        DeviceSOManager.AttachToServiceObject(this, Configuration, false);
                    }
                    catch (Exception ex)
                    {
                        Trace.Trace.WriteException("Error on ClientDevice.Initialize()", ex, TraceGroup, LogCategory);
                        // The attach may have set _deviceSO before failing; it is detached only in
                        // that case.
                        if (_deviceSO != null)
                        {
                            DeviceSOManager.DetachFromServiceObject(this);
                        }

                        throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                    }

                    // next activate keep alive service
                    try
                    {
                        // Keep-alive is started only on request. A failure detaches again, so the
                        // device is left uninitialized and Initialize may be retried.
                        if ((_deviceInitOptions & DeviceInitializeOptions.EnableKeepAlive) != 0)
                        {
                            _deviceSO.ActivateKeepAliveService();
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Trace.WriteException("Error on ClientDevice.Initialize()", ex, TraceGroup, LogCategory);
                        if (_deviceSO != null)
                        {
                            DeviceSOManager.DetachFromServiceObject(this);
                        }

                        throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                    }


                    // if enabled: after service object was found try to claim
                    if ((_deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0)
                    {
                        try
                        {
                            Claim();
                            // Claim can report failure by returning false instead of throwing.
                            // This check turns that into an exception, so the rollback below
                            // releases and detaches.
                            CheckClaimedOnly();
                        }
                        catch (Exception ex)
                        {
                            Trace.Trace.WriteException("Error on ClientDevice.Initialize()", ex, TraceGroup, LogCategory);
                            Release();
                            DeviceSOManager.DetachFromServiceObject(this);
                            throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                        }
                    }

                    // finaly call device service object initialization
                    try
                    {
                        // Attach, keep-alive and claim have all succeeded at this point. A failure
                        // here releases the claim and detaches, as the steps above do.
                        _deviceSO.Initialize();
                    }
                    catch (Exception ex)
                    {
                        Trace.Trace.WriteException("Error on ClientDevice.Initialize()", ex, TraceGroup, LogCategory);
                        if ((_deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0)
                        {
                            Release();
                        }
                        DeviceSOManager.DetachFromServiceObject(this);
                        throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }

            Trace.Trace.Write("ClientDevice.Initialize() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup,
                LogCategory);
        }

        /// <summary>
        /// Shutdowns the device.
        /// </summary>
        public override void Shutdown()
        {
            Trace.Trace.Write("ClientDevice.Shutdown() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup,
                LogCategory);

            // ensure that initializing has finished
            if (_initializeFinishedEvent != null)
            {
                // Waits at most 10000 ms for a background initialization to finish. The wait
                // result is not checked, so shutdown continues after the timeout.
                _initializeFinishedEvent.WaitOne(10000, false);
            }


            {
                bool soLockTaken = false;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref soLockTaken);
                    Monitor.Enter(_claimingSynchronizer, ref lockTaken);
                    // ensure we're not claiming a device any more
                    if (IsClaimed())
                    {
                        // Releases the claim taken by Initialize or BeginInitialize with
                        // ExclusiveAccess. Any count left after that comes from caller Claim calls
                        // without a matching Release.
                        if ((_deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0)
                        {
                            Release();
                        }

                        if (_claimCount != 0)
                        {
                            Trace.Trace.Write(
                                String.Format(
                                    "ClientDevice.Shutdown() - Claim() without Release() detected - Release count is {0}, but should be 0!",
                                    _claimCount), System.Diagnostics.TraceLevel.Error, TraceGroup, LogCategory);
                        }

                        // Gives up ownership whatever count remains, and resets the count so a
                        // later initialization starts from zero.
                        _deviceSO.ReleaseDevice(this);
                        _claimCount = 0;
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_claimingSynchronizer);
                    }

                    if (soLockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }


            {
                List<DeviceFault> faults;
                List<DeviceWarning> warnings;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                    if (_deviceSO != null)
                    {
                        // Faults and warnings are read before detaching, because detaching clears
                        // _deviceSO.
                        _deviceSO.EndStillRunningReadTicketAsyncOperation();
                        faults = _deviceSO.GetFaults();
                        warnings = _deviceSO.GetWarnings();

                        DeviceSOManager.DetachFromServiceObject(this);

                        // fire device state(s) changing events
                        OnStateChanged(new PowerStateChangedEventArgs(this,
                            PowerState.Unknown));
                        OnStateChanged(new ActivityStateChangedEventArgs(this,
                            DeviceBusyState.Unknown));
                        OnStateChanged(new DeviceStateChangedEventArgs(this,
                            DeviceState.Unknown));

                        // Each fault and warning known before detaching is reported as gone, and
                        // the state events above report Unknown, so listeners can clear what they
                        // show for this device.
                        foreach (DeviceFault fault in faults)
                        {
                            OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(fault));
                        }

                        foreach (DeviceWarning warning in warnings)
                        {
                            OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(warning));
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }

            // Closing and nulling the event makes a later EndInitialize throw
            // InvalidOperationException and lets WaitUntilInitialized skip its wait.
            if (_initializeFinishedEvent != null)
            {
                _initializeFinishedEvent.Close();
                _initializeFinishedEvent = null;
            }

            Trace.Trace.Write("ClientDevice.Shutdown() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup,
                LogCategory);
        }
        #endregion

        #region asynchronous device methods and property accesses

        /// <summary>
        /// Begins the asynchronous initialization.
        /// </summary>
        /// <param name="deviceInitOptions">The device initialize options.</param>
        /// <param name="finishedCallback">The asynchronous finished callback.</param>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <returns>
        /// An <see cref="System.IAsyncResult"/> that references the asynchronous device operation.
        /// </returns>
        public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions,
            AsyncCallback finishedCallback)
        {
            if (IsInitialized())
            {
                throw new DeviceException(DeviceErrorCode.DeviceAlreadyInitialized);
            }

            Trace.Trace.Write("ClientDevice.BeginInitialize() entered", System.Diagnostics.TraceLevel.Verbose,
                TraceGroup, LogCategory);

            IAsyncResult result = null;
            // enable waiting for initializing end by end init only or by downing it (Shutdown())
            _initializeFinishedEvent = new ManualResetEvent(false);

            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                    _deviceInitOptions = deviceInitOptions;
                    // Kept for DeviceSO_InitializeFinished, which calls it after signalling
                    // _initializeFinishedEvent.
                    _initializeFinishedCallback = finishedCallback;
                    // now it's time to attach to the 'correct' device service object
                    try
                    {
                        DeviceSOManager.AttachToServiceObject(this, Configuration, false);
                    }
                    catch (Exception ex)
                    {
                        Trace.Trace.WriteException("ClientDevice.BeginInitialize() failed", ex, TraceGroup, LogCategory);
                        if (_deviceSO != null)
                        {
                            DeviceSOManager.DetachFromServiceObject(this);
                        }

                        throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                    }

                    // next activate keep alive service
                    try
                    {
                        if ((_deviceInitOptions & DeviceInitializeOptions.EnableKeepAlive) != 0)
                        {
                            _deviceSO.ActivateKeepAliveService();
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Trace.WriteException("ClientDevice.BeginInitialize() failed", ex, TraceGroup, LogCategory);
                        if (_deviceSO != null)
                        {
                            DeviceSOManager.DetachFromServiceObject(this);
                        }

                        throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                    }


                    // if enabled: after service object was found try to claim
                    if ((_deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0)
                    {
                        try
                        {
                            // Unlike Initialize, the claim result is not checked here, so
                            // initialization continues even when exclusive access was not
                            // obtained.
                            Claim();
                        }
                        catch (Exception ex)
                        {
                            Trace.Trace.WriteException("ClientDevice.BeginInitialize() failed", ex, TraceGroup, LogCategory);
                            Release();
                            DeviceSOManager.DetachFromServiceObject(this);
                            throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                        }
                    }

                    // finaly call asynchronous device service object initialization
                    result = _deviceSO.BeginInitialize(_deviceSOSynchronizer,
                        deviceInitOptions,
                        DeviceSO_InitializeFinished);
                }
                catch
                {
                    _initializeFinishedEvent.Set();
                    _initializeFinishedEvent.Close();
                    _initializeFinishedEvent = null;
                    throw;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }

            Trace.Trace.Write("ClientDevice.BeginInitialize() finished", System.Diagnostics.TraceLevel.Verbose,
                TraceGroup, LogCategory);
            // This is the result handed out by the service object; EndInitialize expects it to be
            // an AsyncOperation.
            return result;
        }

        /// <summary>
        /// Ends the asynchronous initialization.
        /// </summary>
        /// <param name="ar">The asynchronous result returned by 'Begin...'.</param>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <exception cref="InvalidOperationException">thrown if 'EndInitialize()' is called without 'BeginInitialize()'</exception>
        public override void EndInitialize(IAsyncResult ar)
        {
            // The device must still be attached. A failed attach or a completed Shutdown makes
            // this throw before anything else is checked.
            if (!IsInitialized())
            {
                throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
            }

            // Valid only after BeginInitialize, which creates the event. A second EndInitialize,
            // or one after Shutdown, finds it null and throws.
            if (_initializeFinishedEvent == null)
            {
                throw new InvalidOperationException("no 'EndInitialize()' without 'BeginInitialize()'!");
            }


            Trace.Trace.Write("ClientDevice.EndInitialize() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup,
                LogCategory);

            // wait until finished
            _initializeFinishedEvent.WaitOne(15000, false);
            // The wait above lasts at most 15000 ms and its result is not checked, so the service
            // object's EndInitialize is called even if the finished notification has not arrived.
            // The result must be an AsyncOperation, which the finally below disposes.
            var ao = ar as AsyncOperation;
            if (ao == null)
            {
                throw new InvalidOperationException("Wrong async result!");
            }

            try
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                    try
                    {
                        _deviceSO.EndInitialize(ar);
                    }
                    catch (Exception ex)
                    {
                        // On failure the device is shut down, which releases any claim and
                        // detaches, before the error is rethrown. Monitor locks are reentrant, so
                        // Shutdown can take this lock again on the same thread.
                        Trace.Trace.WriteException("ClientDevice.EndInitialize() failed", ex, TraceGroup, LogCategory);
                        // try to shutdown the device
                        Shutdown();

                        throw new DeviceException(DeviceErrorCode.DeviceInitializationError, ex);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }
            finally
            {
                // Runs on success and failure alike, so the async operation is disposed and the
                // event closed whether or not initialization succeeded.
                ao.Dispose();
                ao = null;
                if (_initializeFinishedEvent != null)
                {
                    _initializeFinishedEvent.Close();
                    _initializeFinishedEvent = null;
                }
            }

            Trace.Trace.Write("ClientDevice.EndInitialize() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup,
                LogCategory);
        }

        #endregion

        #region event handling relayed to specified(!) trace group (member functions)

        /// <summary>
        /// Handles the state changed event of the device service object.
        /// </summary>
        /// <param name="sender">the device service object</param>
        /// <param name="args">the state changed event arguments</param>
        private void DeviceSO_StateChanged(object sender, StateChangedEventArgs args)
        {
            OnStateChanged(args);
        }

        /// <summary>
        /// called if a device error is detected
        /// </summary>
        /// <param name="sender">device the error is detected</param>
        /// <param name="args">what error is detected and where</param>
        private void DeviceSO_ErrorDetected(object sender, ErrorDetectedEventArgs args)
        {
            OnErrorDetected(args);
        }

        /// <summary>
        /// called if a notification is sent
        /// </summary>
        /// <param name="sender">emiting device</param>
        /// <param name="args">what notification has been sent and where</param>
        private void DeviceSO_NotifySent(object sender, NotifySentEventArgs args)
        {
            OnNotifySent(args);
        }
        #endregion

        #region asynchronous device member functions

        /// <summary>
        /// Internal asynchronous callback method that is setted up at 'BeginInitialize'!!!
        /// </summary>
        /// <param name="result">The asynchronous finished result.</param>
        /// <exception cref="ArgumentNullException">if 'result' is null</exception>
        private void DeviceSO_InitializeFinished(IAsyncResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // Only InitializeAsyncOperation carries the Exception that is checked below.
            var initAop = result as InitializeAsyncOperation;
            if (initAop == null)
            {
                throw new InvalidOperationException("Wrong async result!");
            }
            if (initAop.Exception != null)
            {
                // make sure to in order all possible pending worker INITIALIZING STATE CHANGED EVENT HANDLERS have finished
                // otherwise: a device.EndInitialize or a device.Shutdown will crash (or whole process will crash!) because
                // system will be in bad state after re-initializing!
                Thread.Sleep(200);
            }

            // notify if 'EndInitialize' is waiting; signalled before the callback, so an
            // EndInitialize called from the callback does not wait
            if (_initializeFinishedEvent != null)
            {
                _initializeFinishedEvent.Set();
            }

            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                    // fire finish handler
                    if (_initializeFinishedCallback != null)
                    {
                        // The caller's callback runs while _deviceSOSynchronizer is held, so other
                        // threads that read device state wait until it returns.
                        _initializeFinishedCallback(result);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }
        }

        #endregion

        #region wait until functions

        /// <summary>
        /// Blocks the calling thread until the device is initialized
        /// for the specified time (in milliseconds).
        /// </summary>
        /// <param name="timeout">The wait timeout in milliseconds.</param>
        /// <returns>
        /// 'true' if device is initialized until finish of the timeout,
        /// otherwise 'false'.
        /// </returns>
        public override bool WaitUntilInitialized(int timeout)
        {
            bool result = false;
            bool deviceIsOnline = false;

            // wait until asynchronous initialization finished
            // if used
            if (_initializeFinishedEvent != null)
            {
                // Waits for a background initialization first, and startTime is taken only
                // afterwards, so the whole call can last about twice the timeout. With a timeout
                // of 5000, it may wait up to 5000 ms here and up to 5000 ms more while polling
                // below.
                _initializeFinishedEvent.WaitOne(timeout, false);
            }

            DateTime startTime = DateTime.Now;

            // The online poll and the idle poll share one budget measured from startTime and check
            // every 150 ms. As do-while loops, each runs at least once, so even a zero timeout
            // samples the state.
            do
            {
                // PowerState reads Unknown while no service object is attached, so a device that
                // never attaches makes this return false after the timeout.
                if (PowerState == PowerState.Online)
                {
                    deviceIsOnline = true;
                    break;
                }

                Thread.Sleep(150);
            } while (!TimeHelper.IsTimeExpired(startTime, timeout));

            // Idle is checked only once the device is online, within whatever remains of the
            // budget.
            if (deviceIsOnline)
            {
                do
                {
                    if (DeviceBusyState == DeviceBusyState.Idle)
                    {
                        result = true;
                        break;
                    }

                    Thread.Sleep(150);
                } while (!TimeHelper.IsTimeExpired(startTime, timeout));
            }

            // False when the device never came online, or came online but was not idle in time.
            if (deviceIsOnline)
            {
                return result;
            }
            return false;
        }
        #endregion

        #region general member functions

        /// <summary>
        /// Gets a value indicating whether this instance is  initialized.
        /// No matter if maybe the device is already shutting down.
        /// </summary>
        /// <returns><c>true</c> if this instance is  initialized; otherwise, <c>false</c>.</returns>
        public override bool IsInitialized()
        {
            bool lockTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // True from attach until Shutdown detaches, even if the service object's own
                // initialization has failed or not finished.
                result = (_deviceSO != null);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }

            return result;
        }

        /// <summary>
        /// Checks if the device is ready (and throws if any problem was found).
        /// </summary>
        /// <exception cref="DeviceException">thrown if the device has a problem.</exception>
        public override void CheckInitialized()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                if (!IsInitialized())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }
        }

        /// <summary>
        /// Returns true if client is connected to device service object.
        /// </summary>
        /// <value><c>true</c> if this instance is alive; otherwise, <c>false</c>.</value>
        public override bool IsAlive()
        {
            bool lockTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                result = _deviceSO != null &&
                         _deviceSO.IsAlive();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }

            return result;
        }

        /// <summary>
        /// Activates the keep alive service if it is not already active.
        /// </summary>
        public override void ActivateKeepAliveService()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // Throws when not attached, unlike DeactivateKeepAliveService, which does nothing
                // then.
                CheckInitialized();
                _deviceSO.ActivateKeepAliveService();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }
        }

        /// <summary>
        /// Deactivates the keep alive service if it is active.
        /// </summary>
        public override void DeactivateKeepAliveService()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // Does nothing when detached, so it may be called during or after Shutdown.
                if (IsInitialized())
                {
                    _deviceSO.DeactivateKeepAliveService();
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }
        }

        /// <summary>
        /// Incremnts the claim count protected against threads.
        /// </summary>
        private void IncrementClaimCount()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_claimingSynchronizer, ref lockTaken);
                _claimCount++;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_claimingSynchronizer);
                }
            }
        }

        /// <summary>
        /// Decrements the claim count protected against threads.
        /// </summary>
        private void DecrementClaimCount()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_claimingSynchronizer, ref lockTaken);
                // The count never drops below zero, so surplus Release calls are harmless.
                if (_claimCount > 0)
                {
                    _claimCount--;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_claimingSynchronizer);
                }
            }
        }

        /// <summary>
        /// Gets the claim count (internal use
        /// </summary>
        /// <value>The claim count.</value>
        internal int ClaimCount
        {
            get
            {
                bool lockTaken = false;
                int result;
                try
                {
                    Monitor.Enter(_claimingSynchronizer, ref lockTaken);
                    result = _claimCount;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_claimingSynchronizer);
                    }
                }

                return result;
            }
        }
        #endregion

        #region claiming

        /// <summary>
        /// Claims the device.
        /// </summary>
        /// <param name="timeout">timeout in ms</param>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <returns>True -> claim succesfull, false -> not successfull</returns>
        public override bool Claim(int timeout)
        {
            bool result = false;
            CheckInitialized();

            {
                bool soLockTaken = false;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref soLockTaken);
                    Monitor.Enter(_claimingSynchronizer, ref lockTaken);
                    // The count rises before the claim is attempted and falls again when the
                    // claim returns false or throws.
                    IncrementClaimCount();

                    // do nothing if we're already the owner
                    if (IsClaimed())
                    {
                        // Already the owner: only the count grows, and ClaimDevice is not called
                        // again.
                        result = true;
                    }

                    else
                    {
                        try
                        {
                            bool claimed = _deviceSO.ClaimDevice(this, timeout);
                            if (claimed)
                            {
                                // synchronize device configuration data on device claim
                                _deviceSO.ActivateDeviceConfig(Configuration);
                                // The configuration is pushed and the Claimed event raised only on
                                // a fresh claim, not on nested ones.
                                OnDeviceClaimed();
                            }
                            else
                            {
                                DecrementClaimCount();
                            }

                            result = claimed;
                        }
                        catch (Exception ex)
                        {
                            DecrementClaimCount();
                            // Exceptions from the service object surface as DeviceClaimError with
                            // the cause attached.
                            throw new DeviceException(DeviceErrorCode.DeviceClaimError, ex);
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_claimingSynchronizer);
                    }

                    if (soLockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }

            Trace.Trace.Write("ClientDevice.Claim() finished - claim state is " + result, System.Diagnostics.TraceLevel.Verbose,
                _deviceSO.TraceGroup, LogCategory);
            return result;
        }

        /// <summary>
        /// Releases the device.
        /// </summary>
        /// <exception cref="DeviceException">general device exception</exception>
        public override void Release()
        {
            {
                bool soLockTaken = false;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(_deviceSOSynchronizer, ref soLockTaken);
                    Monitor.Enter(_claimingSynchronizer, ref lockTaken);
                    DecrementClaimCount();
                    // Only the Release that brings the count back to zero gives up the device;
                    // earlier ones only decrement. For example, Initialize with ExclusiveAccess
                    // claims (count 1) and a caller Claim makes 2. The caller's Release makes 1
                    // and ownership stays. The Release in Shutdown reaches 0 and releases. If this
                    // client is not the owner, only the count changes.
                    if (IsClaimed() &&
                        _claimCount == 0)
                    {
                        ReleaseImpl();
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_claimingSynchronizer);
                    }

                    if (soLockTaken)
                    {
                        Monitor.Exit(_deviceSOSynchronizer);
                    }
                }
            }

            // The claim state is read after the lock is released, so the trace may reflect a
            // change made by another thread.
            Trace.Trace.Write("ClientDevice.Release() finished - claim state is " + IsClaimed(),
                System.Diagnostics.TraceLevel.Verbose, TraceGroup, LogCategory);
        }

        /// <summary>
        /// Releases the device implementation.
        /// </summary>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <remarks>Releases the device, if we're the current owner.</remarks>
        private void ReleaseImpl()
        {
            try
            {
                // Errors are logged as a warning and swallowed, so Release does not throw for
                // them. In that case the Released event is not raised.
                _deviceSO.ReleaseDevice(this);
                OnDeviceReleased();
            }
            catch (Exception ex)
            {
                Trace.Trace.Write("ClientDevice.ReleaseImpl() failed - " + ex.Message, System.Diagnostics.TraceLevel.Warning,
                    TraceGroup, LogCategory);
            }
        }

        /// <summary>
        /// Returns a value indicating whether the device is claimed.
        /// </summary>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <returns>True -> the device is claimed, False -> the device is not claimed</returns>
        public override bool IsClaimed()
        {
            bool lockTaken = false;
            bool result;
            try
            {
                // Uses the service object lock, not the claiming lock.
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                result = _deviceSO != null &&
                         _deviceSO.IsClaimed(this);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }

            return result;
        }

        /// <summary>
        /// Checks if the device is claimed and throws a DeviceException if not
        /// </summary>
        /// <exception cref="DeviceException">thrown if the device is not claimed</exception>
        public override void CheckClaimed()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // The checks run in this order, so the error code names the first unmet condition:
                // not initialized, then not ready, then not claimed.
                if (!IsInitialized())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
                }

                if (!IsOnline())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotReady);
                }

                if (!IsClaimed())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }
        }

        /// <summary>
        /// Check<br/>
        /// Extended version of <see cref="CheckInitialized"/><br/>
        /// Checks if the device is initialized<br/>
        /// Checks if the device is responding<br/>
        /// Checks if the device is claimed<br/>
        /// If any of these checks fails an <see cref="DeviceException"/> is thrown
        /// </summary>
        /// <exception cref="DeviceException">thrown if the device is not claimed</exception>
        public override void CheckInitializedAndReadyAndClaimed()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // Same checks in the same order as CheckClaimed.
                if (!IsInitialized())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
                }

                if (!IsOnline())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotReady);
                }

                if (!IsClaimed())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }
        }

        /// <summary>
        /// Checks if the device is claimed and throws a DeviceException if not.
        /// No other checks are done.
        /// </summary>
        /// <exception cref="DeviceException">thrown if the device is not claimed</exception>
        protected void CheckClaimedOnly()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_deviceSOSynchronizer, ref lockTaken);
                // Skips the initialized and online checks, so it can run during Initialize before
                // the service object itself is initialized.
                if (!IsClaimed())
                {
                    throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_deviceSOSynchronizer);
                }
            }
        }

        /// <summary>
        /// Called when a device is claimed
        /// </summary>
        /// <remarks>
        /// This method is responsible for firing the "Claimed" event.
        /// </remarks>
        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        }

        /// <summary>
        /// Called when a device is released
        /// </summary>
        /// <remarks>
        /// This method is responsible for firing the "Released" event.
        /// </remarks>
        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased();
        }
        #endregion

        #region device service object (un)attach members

        /// <summary>
        ///  Attaches <paramref name="deviceSO"/>.
        /// </summary>
        /// <param name="deviceSO">The device service object.</param>
        /// <remarks>The behaviour can be altered by overriding the <see cref="OnDeviceAttach"/> method in
        /// the deriving class.</remarks>
        internal void AttachToDeviceSO(DeviceSO deviceSO)
        {
            OnDeviceAttach(deviceSO);
        }

        /// <summary>
        /// Called when a client device attaches to device service object.
        /// </summary>
        /// <param name="deviceSO">The the attaching device service object.</param>
        /// <exception cref="ArgumentNullException">thrown if <paramref name="deviceSO"/> is <b>null</b>.</exception>
        /// <remarks>This implementation caches the <paramref name="deviceSO"/>
        /// and hooks on the device service object events and resends it.</remarks>
        protected virtual void OnDeviceAttach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            // An override that does not call this base leaves _deviceSO null, and the device then
            // stays uninitialized.
            _deviceSO = deviceSO;
            // Every handler subscribed here must be removed in OnDeviceDetach. Otherwise the
            // shared service object keeps raising events into this client.
            deviceSO.StateChanged += DeviceSO_StateChanged;
            // inform all clients that a notification is sent to device
            deviceSO.NotifySent += DeviceSO_NotifySent;
            deviceSO.ErrorDetected += DeviceSO_ErrorDetected;
            deviceSO.FaultAppeared += DeviceSO_FaultAppeared;
            deviceSO.FaultDisappeared += DeviceSO_FaultDisappeared;
            deviceSO.WarningAppeared += DeviceSO_WarningAppeared;
            deviceSO.WarningDisappeared += DeviceSO_WarningDisappeared;
        }

        /// <summary>
        /// Detaches from <paramref name="deviceSO"/>.
        /// </summary>
        /// <param name="deviceSO">The device service object.</param>
        /// <remarks>The behaviour can be altered by overriding the <see cref="OnDeviceDetach"/> method in
        /// the deriving class.</remarks>
        internal void DetachFromDeviceSO(DeviceSO deviceSO)
        {
            OnDeviceDetach(deviceSO);
        }

        /// <summary>
        /// Called when a client device detaches to device service object.
        /// </summary>
        /// <param name="deviceSO">The the detaching device service object.</param>
        /// <exception cref="ArgumentNullException">thrown if <paramref name="deviceSO" /> is <b>null</b>.</exception>
        /// <exception cref="InvalidOperationException">if wrong service object instance.</exception>
        /// <remarks>This implementation clears the <paramref name="deviceSO"/>
        /// and unhooks events from it.</remarks>
        protected virtual void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            // Detaching a different instance is refused, so a stale service object cannot clear
            // the current one.
            if (_deviceSO != deviceSO)
            {
                throw new InvalidOperationException("wrong service object");
            }

            // Cleared before unhooking; from here on IsInitialized reports false.
            _deviceSO = null;
            deviceSO.StateChanged -= DeviceSO_StateChanged;
            deviceSO.NotifySent -= DeviceSO_NotifySent;
            deviceSO.ErrorDetected -= DeviceSO_ErrorDetected;
            deviceSO.FaultAppeared -= DeviceSO_FaultAppeared;
            deviceSO.FaultDisappeared -= DeviceSO_FaultDisappeared;
            deviceSO.WarningAppeared -= DeviceSO_WarningAppeared;
            deviceSO.WarningDisappeared -= DeviceSO_WarningDisappeared;
        }
        #endregion

        #region device identifiers

        /// <summary>
        /// Returns device type identifier e.g. CXL_OLD or CXA_NEW
        /// </summary>
        /// <value>device type.</value>
        /// <remarks>This implementation sends the device type request to the device service object.</remarks>
        public override string DeviceType
        {
            get
            {
                // Empty when detached. The identity getters below likewise return placeholders
                // instead of throwing: version zero, a fixed date, "0000", "unknown" type
                // information, id zero and empty lists.
                string result = String.Empty;
                if (IsInitialized())
                {
                    result = _deviceSO.DeviceType;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the board id.
        /// </summary>
        /// <value>The board id.</value>
        /// <exception cref="DeviceException">general device exception.</exception>
        /// <remarks>This implementation sends the board id request to the device service object.</remarks>
        public override string BoardId
        {
            get
            {
                string result = String.Empty;
                if (IsInitialized())
                {
                    result = _deviceSO.BoardId;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the device version e.g. 12.1.4.0
        /// </summary>
        /// <value>The device version.</value>
        /// <remarks>This implementation sends the device version request to the device service object.</remarks>
        public override Version Version
        {
            get
            {
                Version result = new Version(0, 0, 0);
                if (IsInitialized())
                {
                    result = _deviceSO.Version;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the device version date
        /// </summary>
        /// <value>The device version date</value>
        /// <remarks>This implementation sends the device version date request to the device service object.</remarks>
        public override DateTime VersionDate
        {
            get
            {
                DateTime result = new DateTime(1970, 1, 1);
                if (IsInitialized())
                {
                    result = _deviceSO.VersionDate;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the device version complete as string.
        /// </summary>
        /// <value>The version string.</value>
        /// <remarks>This implementation sends the device version string request to the device service object.</remarks>
        public override string VersionString
        {
            get
            {
                string result = String.Empty;
                if (IsInitialized())
                {
                    result = _deviceSO.VersionString;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the device serial number e.g 1234
        /// </summary>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <value>The serial number.</value>
        /// <remarks>This implementation sends the device serial number request to the device service object.</remarks>
        public override string SerialNumber
        {
            get {
                string result = "0000";
                if (IsInitialized())
                {
                    result = _deviceSO.SerialNumber;
                }

                return result;
            }
            
        }
        /// <summary>
        /// Returns the device type information.
        /// </summary>
        /// <value>The type information.</value>
        /// <remarks>This implementation sends the device type information request to the device service object.</remarks>
        public override DeviceTypeInformation TypeInformation
        {
            get
            {
                DeviceTypeInformation result = new DeviceTypeInformation("unknown", "unknown", "unknown");
                if (IsInitialized())
                {
                    result = _deviceSO.TypeInformation;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a list of available serial number informations.
        /// </summary>
        /// <value>The serial number options.</value>
        /// <remarks>This implementation sends the device serial number options request to the device service object.</remarks>
        public override IList<SerialNumberInfo> SerialNumberInfo
        {
            get
            {
                // A new list on each call while detached, so callers may modify it without
                // affecting anything shared.
                IList<SerialNumberInfo> result = new List<SerialNumberInfo>();
                if (IsInitialized())
                {
                    result = _deviceSO.SerialNumberInfo;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a list of available version informations.
        /// </summary>
        /// <value>The version info.</value>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <remarks>This implementation sends the version info request to the device service object.</remarks>
        public override IList<VersionInfo> VersionInfo
        {
            get
            {
                IList<VersionInfo> result = new List<VersionInfo>();
                if (IsInitialized())
                {
                    result = _deviceSO.VersionInfo;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the unique identifier of the device.
        /// By using the unique identifier, a device can be identified in a system with more than
        /// one device of type "X".
        /// </summary>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <value>The unique identifier, which is unique for each device instance in a computer system.</value>
        /// <remarks>This implementation sends the unique identifier request to the device service object.</remarks>
        public override ulong UniqueId
        {
            get
            {
                ulong result = 0;
                if (IsInitialized())
                {
                    result = _deviceSO.UniqueId;
                }

                return result;
            }
        }
        #endregion

        #region faults and warnings

        /// <summary>
        /// Gets the list of device faults.
        /// </summary>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <value>The faults.</value>
        /// <remarks>This implementation sends the fault list request to the device service object.</remarks>
        public override ICollection<DeviceFault> Faults
        {
            get
            {
                // An empty collection, not null, while detached. Shutdown reads the service object
                // lists itself before detaching.
                ICollection<DeviceFault> result = new List<DeviceFault>();
                if (IsInitialized())
                {
                    result = _deviceSO.GetFaults();
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the list of device warnings.
        /// </summary>
        /// <exception cref="DeviceException">general device exception</exception>
        /// <value>The warnings.</value>
        /// <remarks>This implementation sends the warning list request to the device service object.</remarks>
        public override ICollection<DeviceWarning> Warnings
        {
            get
            {
                ICollection<DeviceWarning> result = new List<DeviceWarning>();
                if (IsInitialized())
                {
                    result = _deviceSO.GetWarnings();
                }

                return result;
            }
        }
        #endregion

        #region Device capability informations

        /// <summary>
        /// Gets a set of device capabilites.
        /// </summary>
        public override DeviceCapabilities Capabilities
        {
            get
            {
                DeviceCapabilities result = new DeviceCapabilities();
                if (IsInitialized())
                {
                    result = _deviceSO.Capabilities;
                }

                return result;
            }
        }


        /// <summary>
        /// Determines whether the device [supports] the [interface] <paramref name="interfaceType" />.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <returns>
        /// 	<c>true</c> if the device [supports] the [interface]
        /// 	specified <paramref name="interfaceType"/>; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public override bool SupportsInterface(Type interfaceType)
        {
            if (interfaceType == null)
            {
                throw new ArgumentNullException("interfaceType");
            }

            bool result = false;
            // Matches by simple Name against this client class's own interfaces, so a like-named
            // interface from another namespace also counts. The service object is not consulted.
            Type type = GetType().GetInterface(interfaceType.Name);
            result = (type != null);
            return result;
        }
        #endregion
    }
}
