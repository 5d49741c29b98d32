namespace TorvoZo.Oss.Devices
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using TorvoZo.Common.Trace;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.DataCarriers;

    /// <summary>
    /// Defines the common members of a device.
    /// </summary>
    public abstract class Device : IDevice
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="Device"/> class.
        /// </summary>
        protected Device()
        {
            // CreateDefaultConfig is a virtual call made from the base constructor. An override
            // therefore runs before the derived constructor body and must not rely on fields that
            // body sets.
            _config = CreateDefaultConfig();
        }


        private bool _disposed;


        /// <summary>
        /// Gets a value indicating whether this object instance has been disposed.
        /// </summary>
        protected bool Disposed
        {
            get { return _disposed; }
        }


        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize comes after Dispose(true), so if disposal throws, the finalizer
            // still gets a chance to run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to dispose managed objects and unregister from resources;
        /// <see langword="false"/> to only dispose unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
            }
            // The flag is set on every call, so Disposed becomes true with the first call and
            // stays true.
            _disposed = true;
        }


        /// <summary>
        /// <see cref="Dispose(bool)"/>
        /// </summary>
        ~Device()
        {
            // Runs on the finalizer thread. Overrides of Dispose(bool) must not touch other
            // managed objects when disposing is false.
            Dispose(false);
        }

        #endregion Construction and Destruction


        #region 'State Changed' Event

        /// <summary>
        /// Raised when the state of the device is changed.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;


        /// <summary>
        /// Invokes the <see cref="StateChanged"/> event asynchronously.
        /// </summary>
        protected virtual void OnStateChanged(StateChangedEventArgs args)
        {
            // Use "Fire and Forget" to avoid lock situations between this device and the subscriber,
            //  especially in situations when a listener calls methods on this device.
            EventsHelper.FireAsync<StateChangedEventArgs>(StateChanged, this, args);
        }
        #endregion 'State Changed' Event


        #region 'Error Detected' Event

        /// <summary>
        /// Called when an error in the device is detected.
        /// </summary>
        private EventHandler<ErrorDetectedEventArgs> ErrorDetected_event;
        /// <summary>
        /// Occurs when an error in the device is detected.
        /// </summary>
        public event EventHandler<ErrorDetectedEventArgs> ErrorDetected
        {
            // Same compare-exchange retry loop as StateChanged.
            add
            {
                EventHandler<ErrorDetectedEventArgs> originalValue;
                EventHandler<ErrorDetectedEventArgs> computedValue;

                do
                {
                    originalValue = ErrorDetected_event;
                    computedValue = (EventHandler<ErrorDetectedEventArgs>)System.Delegate.Combine(originalValue, value);
                }
                while (originalValue != System.Threading.Interlocked.CompareExchange<EventHandler<ErrorDetectedEventArgs>>(ref ErrorDetected_event, computedValue, originalValue));
            }
            // Same unsubscribe loop as StateChanged.
            remove
            {
                EventHandler<ErrorDetectedEventArgs> originalValue;
                EventHandler<ErrorDetectedEventArgs> computedValue;

                do
                {
                    originalValue = ErrorDetected_event;
                    computedValue = (EventHandler<ErrorDetectedEventArgs>)System.Delegate.Remove(originalValue, value);
                }
                while (originalValue != System.Threading.Interlocked.CompareExchange<EventHandler<ErrorDetectedEventArgs>>(ref ErrorDetected_event, computedValue, originalValue));
            }
        }
        /// <summary>
        /// Raises the <see cref="ErrorDetected"/> event.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected virtual System.Windows.Forms.DialogResult OnErrorDetected(ErrorDetectedEventArgs args)
        {
            // Handlers answer by setting args.DialogResult.
            EventsHelper.Fire(ErrorDetected_event, this, args);
            // The result is read after Fire returns, so a handler's answer is what the caller
            // sees. If no handler sets it, the value the caller put into args comes back
            // unchanged.
            return args.DialogResult;
        }

        #endregion

        #region 'Notify Sent' Event

        /// <summary>
        /// Raised when a notify has been sent to the device.
        /// </summary>
        public event EventHandler<NotifySentEventArgs> NotifySent;


        /// <summary>
        /// Invokes the <see cref="NotifySent"/> event asynchronously.
        /// </summary>
        protected virtual void OnNotifySent(NotifySentEventArgs args)
        {
            // Set source member of the args
            // for the unwary
            args.Source = this;

            // Use "fire and forget" to avoid lock situations between this device and the subscriber,
            //  especially in situations when a listener calls methods on this device.
            EventsHelper.FireAsync<NotifySentEventArgs>(NotifySent, this, args);
        }

        /// <summary>
        /// Raise the <see cref="NotifySent"/> event.
        /// </summary>
        /// <param name="args">The eventarguments to send with the event.</param>
        internal void RaiseNotifySent(NotifySentEventArgs args)
        {
            // Lets code in this assembly raise NotifySent through the virtual OnNotifySent, so
            // overrides and the Source assignment apply.
            OnNotifySent(args);
        }

        #endregion 'Notify Sent' Event


        #region 'Fault' Event

        /// <summary>
        /// Occurs when a fault has appeared
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultAppeared;


        /// <summary>
        /// Calls the <see cref="FaultAppeared"/> event.
        /// </summary>
        /// <param name="args">The event's arguments.</param>
        protected virtual void OnFaultAppeared(IncidentEventArgs<DeviceFault> args)
        {
            // Unlike StateChanged and NotifySent, fault and warning events are raised
            // synchronously. Handlers run on the raising thread, and this method returns only
            // after they have finished.
            EventsHelper.Fire<IncidentEventArgs<DeviceFault>>(FaultAppeared, this, args);
        }


        /// <summary>
        /// Sinks a fault appeared event and rethrows it via the
        /// <see cref="FaultAppeared"/> event.
        /// </summary>
        protected void DeviceSO_FaultAppeared(object sender, IncidentEventArgs<DeviceFault> args)
        {
            // Lets this device subscribe to another source's FaultAppeared event and pass it on.
            // The original sender is dropped, and this device becomes the sender.
            OnFaultAppeared(args);
        }

        #endregion 'Fault' Event


        #region 'FaultDisappeared' Event

        /// <summary>
        /// Occurs when a fault has disappeared
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultDisappeared;


        /// <summary>
        /// Calls the <see cref="FaultDisappeared"/> event.
        /// </summary>
        /// <param name="args">The event's arguments.</param>
        protected virtual void OnFaultDisappeared(IncidentEventArgs<DeviceFault> args)
        {
            EventsHelper.Fire<IncidentEventArgs<DeviceFault>>(FaultDisappeared, this, args);
        }


        protected void DeviceSO_FaultDisappeared(object sender, IncidentEventArgs<DeviceFault> args)
        {
            // Passes on another source's FaultDisappeared event with this device as sender.
            OnFaultDisappeared(args);
        }

        #endregion 'FaultDisappeared' Event


        #region 'WarningAppeared' Event

        /// <summary>
        /// Occurs when a warning has occurred.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningAppeared;


        /// <summary>
        /// Calls the <see cref="WarningAppeared"/> event.
        /// </summary>
        /// <param name="args">The event's arguments.</param>
        protected virtual void OnWarningAppeared(IncidentEventArgs<DeviceWarning> args)
        {
            EventsHelper.Fire<IncidentEventArgs<DeviceWarning>>(WarningAppeared, this, args);
        }


        protected void DeviceSO_WarningAppeared(object sender, IncidentEventArgs<DeviceWarning> args)
        {
            // Passes on another source's WarningAppeared event with this device as sender.
            OnWarningAppeared(args);
        }

        #endregion 'WarningAppeared' Event


        #region 'WarningDisappeared' Event

        /// <summary>
        /// Occurs when a warning has disappeared
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningDisappeared;


        /// <summary>
        /// Calls the <see cref="WarningDisappeared"/> event.
        /// </summary>
        /// <param name="args">The event's arguments.</param>
        protected virtual void OnWarningDisappeared(IncidentEventArgs<DeviceWarning> args)
        {
            EventsHelper.Fire<IncidentEventArgs<DeviceWarning>>(WarningDisappeared, this, args);
        }


        protected void DeviceSO_WarningDisappeared(object sender, IncidentEventArgs<DeviceWarning> args)
        {
            // Passes on another source's WarningDisappeared event with this device as sender.
            OnWarningDisappeared(args);
        }

        #endregion 'WarningDisappeared' Event


        #region Public Method Implementations

        /// <summary>
        /// Initializes the device with exclusive access by default.
        /// </summary>
        public virtual void Initialize()
        {
            var deviceInitOptions = DeviceInitializeOptions.ExclusiveAccess;
            // Default start-up requests exclusive access without keep alive.
            Initialize(deviceInitOptions);
        }


        /// <summary>
        /// Initializes the device with exclusive access.
        /// </summary>
        /// <param name="activateKeepAlive">If <c>false</c> the keep alive service won't be activated.</param>
        public virtual void Initialize(bool activateKeepAlive)
        {
            var deviceInitOptions = DeviceInitializeOptions.ExclusiveAccess;

            if (activateKeepAlive)
            {
                // The options are flags, so keep alive is added on top of exclusive access.
                deviceInitOptions = deviceInitOptions | DeviceInitializeOptions.EnableKeepAlive;
            }

            Initialize(deviceInitOptions);
        }


        #region BeginXXX Members

        /// <summary>
        /// Begins the asynchronous initialization with keep alive enabled.
        /// </summary>
        /// <returns>AsyncResult as <see cref="IAsyncResult"/>.</returns>
        public virtual IAsyncResult BeginInitialize()
        {
            // This default differs from the synchronous Initialize(): it enables keep alive and
            // does not request exclusive access. No completion callback is passed.
            return BeginInitialize(DeviceInitializeOptions.EnableKeepAlive, null);
        }


        /// <summary>
        /// Begins the async initialization with the given options.
        /// </summary>
        /// <param name="deviceInitOptions">Device initialization flags.</param>
        /// <returns>AsyncResult as <see cref="IAsyncResult"/></returns>
        public virtual IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions)
        {
            return BeginInitialize(deviceInitOptions, null);
        }

        #endregion BeginXXX Members


        #region Claim Methods

        /// <summary>
        /// See <see cref="IDevice.Claim(int)"/>.
        ///
        /// This overload passes a default value of 7500 ms for the timeout
        /// parameter.
        /// </summary>
        public virtual bool Claim()
        {
            // 7500 ms is used when the caller gives no timeout.
            const int defaultTimeout = 7500;

            return Claim(defaultTimeout);
        }

        #endregion Claim Methods


        /// <summary>
        /// Called after the device has been claimed successfully.
        /// </summary>
        /// <remarks>
        /// It's up to the developer of the derived device to be aware that this method
        /// might be called under different thread conditions, e.g. a WinForms application,
        /// and may or may not invoking a WinForms control in order to avoid
        /// InvalidOperationException.
        /// </remarks>
        protected virtual void OnDeviceClaimed()
        {
        }


        /// <summary>
        /// Called after the device has been released
        /// </summary>
        /// <remarks>
        /// It's up to the developer of the derived device to be aware that this method
        /// might be called under different thread conditions, e.g. a WinForms application,
        /// and may or may not invoking a WinForms control in order to avoid
        /// InvalidOperationException.
        /// </remarks>
        protected virtual void OnDeviceReleased()
        {
        }

        #endregion Public Method Implementations


        #region Protected properties

        /// <summary>
        /// Gets the poor-man's trace group for this device.
        /// </summary>
        /// <remarks>
        /// How to implement this "poor-man's trace group":
        ///   <code>
        ///     protected override string TraceGroup
        ///     {
        ///        get { return this.Tracing.TraceName; }
        ///     }
        ///   </code>
        /// </remarks>
        protected abstract string TraceGroup { get; }

        #endregion Protected properties


        #region Start/Stop Read Ticket Impl

        /// <summary>
        /// Helper method for starting an asynchronous read ticket procedure on the device.
        /// If an asynchronous Read Ticket operation is already running, this method will
        /// return this operation again <b>without doing anything</b>.
        /// If the read operation is ended, either successful or with an error, the
        /// derived implementing class is resposible to call the overload
        /// StopReadTicketImpl(DataCarrierReadEventArgs errArgs) in order to inform this
        /// base class about possible exceptions occured during read ticket.
        /// </summary>
        /// <param name="device">
        /// The device which should be used for reading the Ticket. This is usually
        /// 'this' in the device's implementation.
        /// </param>
        /// <param name="feedParams">The feed parameters to be passed to the ticket reader.</param>
        /// <param name="readParams">The read parameters to be used for reading the ticket.</param>
        /// <param name="traceGroup">The device's traceGroup used for logging.</param>
        /// <param name="finishedCallback">The callback to be called asynchronously after the read operation has finished.</param>
        /// <returns>
        /// The running read ticket task which could be used to wait for it to finish.
        /// </returns>
        protected Task<DataCarrier> StartSingleReadTicketImpl(Device device,
                                                              TicketFeedParams feedParams,
                                                              DataCarrierReadParams readParams,
                                                              string traceGroup,
                                                              Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (device == null) { throw new ArgumentNullException("device"); }
            if (feedParams == null) { throw new ArgumentNullException("feedParams"); }
            if (readParams == null) { throw new ArgumentNullException("readParams"); }
            // An empty traceGroup is rejected too, with ArgumentNullException.
            if (string.IsNullOrEmpty(traceGroup)) { throw new ArgumentNullException("traceGroup"); }

            Trace.Write("Device.StartReadTicketImpl() entered", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            // The parameter is typed as Device, so the reader capability can only be checked at
            // run time.
            if (!(device is IDataCarrierReader))
            { throw new InvalidOperationException("device is not a data carrier reader!"); }
            // The busy check runs before the lock, and only Idle is accepted. Any other state
            // throws DeviceBusy before the stored task is looked at.
            if (device.DeviceBusyState != DeviceBusyState.Idle)
            { throw new DeviceException(DeviceErrorCode.DeviceBusy); }

            lock (_readTaskSynchronizer)
            {
                // _readTask is cleared only by DisposeTaskAndCancelTokenSource. Until that runs,
                // every call returns the earlier task, finished or not, and ignores the new
                // arguments, including the callback.
                if (_readTask == null)
                {
                    // The event is handed to the new task, and StopReadTicketImpl waits on it. It
                    // has to be reset before the task exists. Otherwise a signal left over from
                    // the previous read would make the next stop return at once.
                    _readTaskFinished.Reset();
                    var cancelTokenSrc = new CancellationTokenSource();
                    var readTask = DataCarrierReaderTaskFactory.CreateSingleReadTicketTask(cancelTokenSrc.Token,
                                                                                           device,
                                                                                           feedParams,
                                                                                           readParams,
                                                                                           _readTaskFinished,
                                                                                           traceGroup,
                                                                                           finishedCallback,
                                                                                           true);  // <- 'StopReadTicketImpl' takes care of CancellationTokenSource.
                    // The task and its token source are stored together under the lock, so
                    // StopReadTicketImpl and DisposeTaskAndCancelTokenSource always see a matching
                    // pair.
                    _readTask = readTask;
                    _readTaskCancelTokenSource = cancelTokenSrc;
                    // Task.Start throws InvalidOperationException on a task that is already
                    // started, so the factory has to return a task that is not yet running. The
                    // lock is still held here, so any code on the task that takes
                    // _readTaskSynchronizer waits until this method leaves the lock.
                    readTask.Start();

                    // This ugly line is necessary *on some systems* (e.g Samsungslate with "Windows 7 Professional" :-), to
                    //  achieve for the first try to initialise the Task<> member '_readTask' residing "in the context".
                    System.Threading.Thread.Sleep(1);
                }
            }

            Trace.Write("Device.StartReadTicketImpl() finished", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            return _readTask;
        }


        /// <summary>
        /// Helper method for starting an asynchronous read ticket procedure on the device.
        /// If an asynchronous Read Ticket operation is already running, this method will
        /// return this operation again <b>without doing anything</b>.
        /// If the read operation is ended, either successful or with an error, the
        /// derived implementing class is resposible to call the overload
        /// StopReadTicketImpl(DataCarrierReadEventArgs errArgs) in order to inform this
        /// base class about possible exceptions occured during read ticket.
        /// </summary>
        /// <param name="device">
        /// The device which should be used for reading the Ticket. This is usually
        /// 'this' in the device's implementation.
        /// </param>
        /// <param name="feedParams">The feed parameters to be passed to the ticket reader.</param>
        /// <param name="readParams">The read parameters to be used for reading the ticket.</param>
        /// <param name="traceGroup">The device's traceGroup used for logging.</param>
        /// <param name="cancelToken">task cancellation token source</param>
        /// <param name="finishedCallback">The callback to be called asynchronously after the read operation has finished.</param>
        /// <returns>
        /// The running read ticket task which could be used to wait for it to finish.
        /// </returns>
        protected Task<DataCarrier> StartSingleReadTicketImpl(Device device,
                                                              TicketFeedParams feedParams,
                                                              DataCarrierReadParams readParams,
                                                              string traceGroup,
                                                              CancellationToken cancelToken,
                                                              Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (device == null) { throw new ArgumentNullException("device"); }
            if (feedParams == null) { throw new ArgumentNullException("feedParams"); }
            if (readParams == null) { throw new ArgumentNullException("readParams"); }
            // An empty traceGroup is rejected too, with ArgumentNullException.
            if (string.IsNullOrEmpty(traceGroup)) { throw new ArgumentNullException("traceGroup"); }

            Trace.Write("Device.StartReadTicketImpl() entered", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            if (!(device is IDataCarrierReader))
            { throw new InvalidOperationException("device is not a data carrier reader!"); }
            // Only Idle is accepted. Any other state throws DeviceBusy before the stored task is
            // looked at.
            if (device.DeviceBusyState != DeviceBusyState.Idle)
            { throw new DeviceException(DeviceErrorCode.DeviceBusy); }

            lock (_readTaskSynchronizer)
            {
                if (_readTask == null)
                {
                    _readTaskFinished.Reset();
                    // The caller owns this token and its source. No source is stored, so
                    // _readTaskCancelTokenSource stays as it was and StopReadTicketImpl cannot
                    // cancel this read.
                    var readTask = DataCarrierReaderTaskFactory.CreateSingleReadTicketTask(cancelToken,
                                                                                           device,
                                                                                           feedParams,
                                                                                           readParams,
                                                                                           _readTaskFinished,
                                                                                           traceGroup,
                                                                                           finishedCallback,
                                                                                           true);
                    _readTask = readTask;
                    readTask.Start();

                    // This ugly line is necessary *on some systems* (e.g Samsungslate with "Windows 7 Professional" :-), to
                    //  achieve for the first try to initialise the Task<> member '_readTask' residing "in the context".
                    System.Threading.Thread.Sleep(1);
                }
            }

            Trace.Write("Device.StartReadTicketImpl() finished", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            return _readTask;
        }


        /// <summary>
        /// Helper method for starting an asynchronous read ticket procedure on the device.
        /// If an asynchronous Read Ticket operation is already running, this method will
        /// return this operation again <b>without doing anything</b>.
        /// If the read operation is ended, either successful or with an error, the
        /// derived implementing class is resposible to call the overload
        /// StopReadTicketImpl(DataCarrierReadEventArgs errArgs) in order to inform this
        /// base class about possible exceptions occured during read ticket.
        /// </summary>
        /// <param name="device">
        /// The device which should be used for reading the Ticket. This is usually
        /// 'this' in the device's implementation.
        /// </param>
        /// <param name="feedParams">The feed parameters to be passed to the ticket reader.</param>
        /// <param name="readParams">
        /// The read parameters to be used for reading the ticket.
        /// <b>NOTE:</b> Handling of the different properties of <paramref name="readParams"/>
        /// argument for the continuous read operation is treated as follows:
        /// <ul>
        /// <li>Technology: used as the given value</li>
        /// <li>ReadOption: used as the given value</li>
        /// <li>AllowedRfidTicketManufacturersCheckAlgorithm: used as the given value</li>
        /// <li>Iso14443AUidStandard: used as the given value</li>
        /// <li>SecureReadOption: used as the given value</li>
        /// <li>CreateOnly: will always be treated as <c>false</c></li>
        /// <li>Eject: will always be treated as <c>true</c></li>
        /// <li>RetriesOnError: will always be treated as <c>0</c></li> 
        /// </ul>
        /// </param>
        /// <param name="traceGroup">The device's traceGroup used for logging.</param>
        /// <param name="finishedCallback">The callback to be called asynchronously after the read operation has finished.</param>
        /// <returns>
        /// The running read ticket task which could be used to wait for it to finish.
        /// </returns>
        protected Task<DataCarrier> StartContinuousReadTicketImpl(Device device,
                                                                  TicketFeedParams feedParams,
                                                                  DataCarrierReadParams readParams,
                                                                  string traceGroup,
                                                                  Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (device == null) { throw new ArgumentNullException("device"); }
            if (feedParams == null) { throw new ArgumentNullException("feedParams"); }
            if (readParams == null) { throw new ArgumentNullException("readParams"); }
            // An empty traceGroup is rejected too, with ArgumentNullException.
            if (string.IsNullOrEmpty(traceGroup)) { throw new ArgumentNullException("traceGroup"); }
            // Unlike the single-read overloads, the continuous read requires a callback.
            if (finishedCallback == null) { throw new ArgumentNullException("finishedCallback"); }
            Trace.Write("Device.StartContinuousReadTicketImpl() entered", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            if (!(device is IDataCarrierReader))
            { throw new InvalidOperationException("device is not a data carrier reader!"); }
            // Only Idle is accepted. Any other state throws DeviceBusy before the stored task is
            // looked at.
            if (device.DeviceBusyState != DeviceBusyState.Idle)
            { throw new DeviceException(DeviceErrorCode.DeviceBusy); }

            // NOTE: The given 'readParams' argument will/has to be handled according to the description for this method
            //       for the continuous read operation.
            var contReadParams = new DataCarrierReadParams();
            // A fresh object is filled so that the caller's readParams is never modified.
            // ReadPositions is carried over as well. Fields not assigned here keep the defaults of
            // DataCarrierReadParams.
            contReadParams.AllowedRfidTicketManufacturersCheckAlgorithm = readParams.AllowedRfidTicketManufacturersCheckAlgorithm;
            contReadParams.Iso14443AUidStandard = readParams.Iso14443AUidStandard;
            contReadParams.SecureReadOptions = readParams.SecureReadOptions;
            contReadParams.ReadPositions = readParams.ReadPositions;
            contReadParams.ReadOption = readParams.ReadOption;
            contReadParams.Technology = readParams.Technology;

            // Definitely fixed values (cf. NOTE on method description!)
            contReadParams.CreateOnly = false;
            contReadParams.Eject = true;
            contReadParams.RetriesOnError = 0;

            lock (_readTaskSynchronizer)
            {
                if (_readTask == null)
                {
                    // Reset before the task exists, so a stop waits for this read's signal and not
                    // one left from an earlier read.
                    _readTaskFinished.Reset();
                    var cancelTokenSrc = new CancellationTokenSource();
                    var readTask = DataCarrierReaderTaskFactory.CreateContinuousReadTicketTask(cancelTokenSrc.Token,
                                                                                               device,
                                                                                               feedParams,
                                                                                               contReadParams,
                                                                                               _readTaskFinished,
                                                                                               traceGroup,
                                                                                               finishedCallback,
                                                                                               true);  // <- 'StopReadTicketImpl' takes care of CancellationTokenSource.
                    _readTask = readTask;
                    // Stored so that StopReadTicketImpl can cancel the continuous read and
                    // DisposeTaskAndCancelTokenSource can dispose the source.
                    _readTaskCancelTokenSource = cancelTokenSrc;
                    readTask.Start();

                    // This ugly line is necessary *on some systems* (e.g Samsungslate with "Windows 7 Professional" :-), to
                    //  achieve for the first try to initialise the Task<> member '_readTask' residing "in the context".
                    System.Threading.Thread.Sleep(1);
                }
            }

            Trace.Write("Device.StartContinuousReadTicketImpl() finished", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            return _readTask;
        }


        #region These methods are for internal use only and release it(!) from resource managing (s. 'Release()').

        /// <summary>
        /// Releases the read task and, if present, its token source, so the next Start call can
        /// begin a new read. A read started with a caller-supplied token has no source stored here.
        /// </summary>
        internal void DisposeTaskAndCancelTokenSource(string traceGroup)
        {
            Trace.Write("Device.DisposeTaskAndCancelTokenSource() entered", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            lock (_readTaskSynchronizer)
            {
                if (_readTask != null)
                {
                    // Task.Dispose throws InvalidOperationException unless the task has completed,
                    // so this must only be called after the read has ended. Clearing _readTask is
                    // what lets the next Start call create a new task.
                    _readTask.Dispose();
                    _readTask = null;
                }
                if (_readTaskCancelTokenSource != null)
                {
                    // Disposing the source does not cancel it. Cancellation happens only in
                    // StopReadTicketImpl.
                    _readTaskCancelTokenSource.Dispose();
                    _readTaskCancelTokenSource = null;
                }
            }
            Trace.Write("Device.DisposeTaskAndCancelTokenSource() finished", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");
        }


        protected bool StopReadTicketImpl(string traceGroup, int waitTime = 1000)
        {
            Trace.Write("Device.StopReadTicketImpl() entered", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");
            bool result = true;

            bool taskRunning = false;
            lock (_readTaskSynchronizer)
            {
                // A non-null _readTask only means a read was started and has not been disposed
                // yet. If that read has already ended, the event is still set, so the wait below
                // returns true at once.
                taskRunning = (_readTask != null);
                if (_readTaskCancelTokenSource != null)
                {
                    // Only a read started with an internally created token source can be cancelled
                    // here. For a read started with a caller-supplied token nothing is cancelled.
                    // The wait below then ends only when that task finishes on its own or waitTime
                    // runs out.
                    _readTaskCancelTokenSource.Cancel();
                }
            }

            if (taskRunning)
            { result = _readTaskFinished.WaitOne(waitTime); }

            Trace.Write("Device.StopReadTicketImpl() finished", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            return result;
        }


        /// <summary>
        /// Runs the blocking stop on a thread-pool thread, so the caller is not held for up to
        /// waitTime. The default of 3000 ms is longer than the 1000 ms of the synchronous version.
        /// </summary>
        protected Task<bool> StopReadTicketAsyncImpl(string traceGroup, int waitTime = 3000)
        {
            Trace.Write("Device.StopReadTicketAsyncImpl() entered", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            var task = Task.Run(() =>
            {
                return StopReadTicketImpl(traceGroup, waitTime);
            });

            // This is logged as soon as the stop is queued, before it has actually completed.
            Trace.Write("Device.StopReadTicketAsyncImpl() finished", System.Diagnostics.TraceLevel.Verbose, traceGroup, "CDL");

            return task;
        }


        /// <summary>
        /// Reads the field under the lock to get a consistent snapshot. The value is null when no
        /// read has been started or the last one was disposed, and it may be a task that has
        /// already finished.
        /// </summary>
        protected Task<DataCarrier> ReadTicketAsyncOperationImpl
        {
            get
            {
                lock (_readTaskSynchronizer)
                {
                    return _readTask;
                }
            }
        }


        /// <summary>
        /// Uses a wait of 1000 ms. Any exception is swallowed and the boolean result is dropped, so
        /// the caller carries on whether or not the read stopped in time.
        /// </summary>
        internal void EndStillRunningAsyncReadTicketOperation()
        {
            try
            { StopReadTicketImpl(TraceGroup, 1000); }
            catch
            { /* nop */ }
        }

        #endregion

        #endregion Start/Stop Read Ticket Impl


        private DeviceConfig _config;

        /// <summary>
        /// Non-null from the start of a read until DisposeTaskAndCancelTokenSource runs. It is
        /// guarded by _readTaskSynchronizer.
        /// </summary>
        private Task<DataCarrier> _readTask;
        /// <summary>
        /// Set only for reads started with an internally created token. It may be null while
        /// _readTask is not.
        /// </summary>
        private CancellationTokenSource _readTaskCancelTokenSource;

        private readonly Synchronizer _readTaskSynchronizer = new Synchronizer();
        /// <summary>
        /// Starts unsignalled. It is reset at each read start and handed to the read task.
        /// </summary>
        private readonly ManualResetEvent _readTaskFinished = new ManualResetEvent(false);


        /// <summary>
        /// Called from the base constructor, before any derived constructor body has run.
        /// </summary>
        protected abstract DeviceConfig CreateDefaultConfig();

        #region IDevice Members

        /// <summary>
        /// See <see cref="IDevice.Configuration"/>.
        /// </summary>
        public virtual DeviceConfig Configuration
        {
            get { return _config; }
            set
            {
                if (value == null)
                { throw new ArgumentNullException("value"); }

                // Null is rejected, so a value set here is never null.
                _config = value;
            }
        }


        /// <summary>
        /// Returns the port name of the device if the device's
        /// connection is port-based, an empty string otherwise.
        /// </summary>
        /// <value>The name of the port.</value>
        public virtual string PortName
        {
            // Devices without a port keep this empty string. Port-based devices override it.
            get { return string.Empty; }
        }


        /// <summary>
        /// Returns the polling state of the reader module.
        /// </summary>
        public abstract PowerState PowerState { get; }


        /// <summary>
        /// See <see cref="IDevice.IsOnline"/>.
        /// </summary>
        public abstract bool IsOnline();


        ///<summary>
        /// Returns the busy state of the device.
        ///</summary>
        public abstract DeviceBusyState DeviceBusyState { get;}


        /// <summary>
        /// See <see cref="IDevice.SetDeviceBusyState"/>.
        /// </summary>
        /// <param name="newState">
        /// The new busy state of the device.
        /// </param>
        public abstract void SetDeviceBusyState(DeviceBusyState newState);


        ///<summary>
        ///Returns the state of the device.
        ///</summary>
        public abstract DeviceState DeviceState { get; }


        /// <summary>
        /// See <see cref="IDevice.Faults"/>.
        /// </summary>
        public abstract System.Collections.Generic.ICollection<DeviceFault> Faults { get; }


        /// <summary>
        /// See <see cref="IDevice.Warnings"/>.
        /// </summary>
        public abstract System.Collections.Generic.ICollection<DeviceWarning> Warnings { get; }


        /// <summary>
        /// See <see cref="IDevice.Initialize(DeviceInitializeOptions)"/>.
        /// </summary>
        public abstract void Initialize(DeviceInitializeOptions deviceInitOptions);


        /// <summary>
        /// Shuts down the device.
        /// </summary>
        /// <remarks>
        /// This method deviates from now on from Dispose() by not throwing exceptions in
        /// any case. It is intended to be the equivalent of the Dispose method for a
        /// non-compliant programming interface in the sense that it does what Dispose
        /// would have done but still leaves the device instance in a state that allows to
        /// bring it back to life.
        /// </remarks>
        public abstract void Shutdown();


        public abstract IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback);


        public abstract void EndInitialize(IAsyncResult ar);


        /// <summary>
        /// See <see cref="IDevice.IsInitialized"/>.
        /// </summary>
        public abstract bool IsInitialized();


        /// <summary>
        /// See <see cref="IDevice.CheckInitialized"/>.
        /// </summary>
        public abstract void CheckInitialized();


        public abstract bool WaitUntilInitialized(int timeout);


        /// <summary>
        /// See <see cref="IDevice.IsAlive"/>.
        /// </summary>
        public abstract bool IsAlive();


        /// <summary>
        /// See <see cref="IDevice.ActivateKeepAliveService"/>.
        /// </summary>
        public abstract void ActivateKeepAliveService();


        /// <summary>
        /// See <see cref="IDevice.DeactivateKeepAliveService"/>.
        /// </summary>
        public abstract void DeactivateKeepAliveService();


        /// <summary>
        /// See <see cref="IDevice.Claim(int)"/>.
        /// </summary>
        public abstract bool Claim(int timeout);


        /// <summary>
        /// See <see cref="IDevice.Release"/>.
        /// </summary>
        public abstract void Release();


        /// <summary>
        /// See <see cref="IDevice.IsClaimed"/>.
        /// </summary>
        public abstract bool IsClaimed();


        /// <summary>
        /// See <see cref="IDevice.CheckClaimed"/>.
        /// </summary>
        public abstract void CheckClaimed();


        /// <summary>
        /// See <see cref="IDevice.CheckInitializedAndOnlineAndClaimed"/>.
        /// </summary>
        public abstract void CheckInitializedAndOnlineAndClaimed();


        /// <summary>
        /// Returns the internal name, i.e. the device's type.
        /// </summary>
        public abstract string DeviceType { get; }


        /// <summary>
        /// See <see cref="IDevice.BoardId"/>.
        /// </summary>
        public abstract string BoardId { get; }


        /// <summary>
        /// See <see cref="IDevice.Version"/>.
        /// </summary>
        public abstract Version Version { get; }


        /// <summary>
        /// See <see cref="IDevice.VersionDate"/>.
        /// </summary>
        public abstract DateTime VersionDate { get; }


        /// <summary>
        /// See <see cref="IDevice.VersionString"/>.
        /// </summary>
        public abstract string VersionString { get; }


        /// <summary>
        /// See <see cref="IDevice.SerialNumber"/>.
        /// </summary>
        public abstract string SerialNumber { get; }


        /// <summary>
        /// See <see cref="IDevice.TypeInformation"/>.
        /// </summary>
        public abstract DeviceTypeInformation TypeInformation { get; }


        /// <summary>
        /// See <see cref="IDevice.SerialNumberInfo"/>.
        /// </summary>
        public abstract System.Collections.Generic.IList<SerialNumberInfo> SerialNumberInfo { get; }


        /// <summary>
        /// See <see cref="IDevice.VersionInfo"/>.
        /// </summary>
        public abstract System.Collections.Generic.IList<VersionInfo> VersionInfo { get; }


        /// <summary>
        /// See <see cref="IDevice.UniqueId"/>.
        /// </summary>
        public abstract ulong UniqueId { get; }


        /// <summary>
        /// See <see cref="IDevice.Capabilities"/>.
        /// </summary>
        public abstract DeviceCapabilities Capabilities { get; }


        public abstract bool SupportsInterface(Type interfaceType);


        public abstract string RetrieveXmlData();


        /// <summary>
        /// See <see cref="IDevice.Name"/>.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set
            {
                // Empty is rejected as well as null, and the backing field starts as an empty
                // string, so Name never returns null.
                if (string.IsNullOrEmpty(value))
                { throw new ArgumentNullException("value"); }
                _name = value;
            }
        }


        /// <summary>
        /// Backing member for <see cref="Name"/> property.
        /// </summary>
        private string _name = string.Empty;
        #endregion
    }
}
