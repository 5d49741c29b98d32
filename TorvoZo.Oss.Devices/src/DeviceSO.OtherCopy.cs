/*
 * Wraps a device object supplied by a subclass through the abstract BaseDevice property and adds
 * service-level state on top of it: fault and warning lists, power, busy and device states, an
 * active config, one claiming client and a set of tracked async operations. Initialize and
 * Shutdown are serialized by one lock. Initializing starts a timer whose ticks dispose
 * long-finished async operations and, when keep-alive is on, probe the device and reconnect it if
 * it stops answering. State and incident changes are reported through events handed to
 * EventsHelper.FireAsync, and subclasses hook in through protected virtual methods on the connect
 * and disconnect paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

using TorvoZo.Common.Trace;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;

using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Subclasses must supply BaseDevice and RetrieveXmlData; many other members forward to
    /// BaseDevice or are hooks called in a fixed order by InitializeImpl, ShutdownImpl and the
    /// keep-alive check.
    /// </summary>
    public abstract class DeviceSO : IVersionInfoProvider, IDisposable
    {
        #region Object members

        /// <summary>
        /// Built lazily by Capabilities and reset to null by ClearCapabilitiesCache, which
        /// OnDeviceConnected calls on every connect.
        /// </summary>
        private DeviceCapabilities _deviceCapabilitiesCache;
        /// <summary>
        /// Both incident lists are guarded by _incidentsSynchronizer; the add methods check
        /// Contains first, so each list holds at most one equal entry.
        /// </summary>
        private readonly List<DeviceFault> _faults = new List<DeviceFault>();
        private readonly List<DeviceWarning> _warnings = new List<DeviceWarning>();
        private Synchronizer _incidentsSynchronizer = new Synchronizer();
        /// <summary>
        /// Held by Initialize and Shutdown for their whole run and by each keep-alive check, so a
        /// check never overlaps a connect or disconnect.
        /// </summary>
        private Synchronizer _initializeShutdownSynchronizer = new Synchronizer();
        private bool _disposed = false;

        /// <summary>
        /// True until the first successful connect after construction or after Shutdown; it gates
        /// the one-time OnDeviceInitialized call.
        /// </summary>
        private volatile bool _firstInitialization = true;
        /// <summary>
        /// The list is its own lock object; entries stay here after completion until a timer tick
        /// or Shutdown removes and disposes them.
        /// </summary>
        private readonly List<AsyncOperation> _asyncOperationsRunning = new List<AsyncOperation>();

        /// <summary>
        /// Guards the keep-alive flag, the interval and the last-check time.
        /// </summary>
        private Synchronizer _connectionCheckSynchronizer = new Synchronizer();
        private bool _connectionCheckEnabled = false;
        /// <summary>
        /// Minimum gap between two keep-alive probes, 2345 milliseconds, just under the 2500 ms
        /// timer period, so an enabled check usually runs on every tick.
        /// </summary>
        private TimeSpan _connectionCheckInterval = new TimeSpan(0, 0, 0, 0, 2345);
        /// <summary>
        /// MinValue makes the first tick after keep-alive is enabled run a probe at once.
        /// </summary>
        private DateTime _connectionCheckLastCheck = DateTime.MinValue;

        /// <summary>
        /// Clients registered through AddToObjectTable; the list is also its own lock.
        /// </summary>
        private readonly List<IDevice> _connectedClients = new List<IDevice>();
        private Synchronizer _claimingDeviceSynchronizer = new Synchronizer();
        /// <summary>
        /// At most one client holds the claim and null means unclaimed; it is written only under
        /// _claimingDeviceSynchronizer.
        /// </summary>
        private volatile IDevice _claimingDevice;

        /// <summary>
        /// The config instance last stored; null after construction and again after Shutdown.
        /// </summary>
        private DeviceConfig _actualDeviceConfig;

        /// <summary>
        /// Each of the three states has its own lock, so setting one never waits on the others.
        /// </summary>
        private Synchronizer _devicePowerStateSynchronizer = new Synchronizer();
        private PowerState _devicePowerState;
        private Synchronizer _deviceBusyStateSynchronizer = new Synchronizer();
        private DeviceBusyState _deviceBusyState;
        private Synchronizer _deviceStateSynchronizer = new Synchronizer();
        private DeviceState _deviceState;

        /// <summary>
        /// Guards _timer and _timerEnabled and is held for the whole of each tick, so ticks never
        /// overlap and StopTimer waits for a running tick to finish.
        /// </summary>
        private volatile Synchronizer _timerSynchronizer = new Synchronizer();
        private System.Threading.Timer _timer;
        /// <summary>
        /// Cleared by StopTimer so that a callback arriving after the timer is disposed does
        /// nothing.
        /// </summary>
        private bool _timerEnabled;

        #endregion

        #region Object creation and destruction

        protected DeviceSO()
        {
        }

        #endregion

        #region BaseDevice get forwarders

        /// <summary>
        /// Every forwarder below reads this on each call and throws if it is null.
        /// </summary>
        protected abstract BaseDevice BaseDevice { get; }

        public abstract string RetrieveXmlData();
        
        public string TraceGroup => BaseDevice.TraceGroup;
        
        public string DeviceType => BaseDevice.DeviceType;
        
        public string BoardId => BaseDevice.BoardId;
        
        public Version Version => BaseDevice.Version;
        
        public DateTime VersionDate => BaseDevice.VersionDate;
        
        /// <summary>
        /// Built on every read through the overridable CreateCompleteVersionString, whose text
        /// InitializeImpl also traces on connect.
        /// </summary>
        public string VersionString => CreateCompleteVersionString();

        protected virtual string CreateCompleteVersionString()
        {
            return BaseDevice.CompleteVersionString;
        }

        public string SerialNumber => BaseDevice.SerialNumber;
        
        public DeviceTypeInformation TypeInformation => BaseDevice.TypeInformation;
        
        /// <summary>
        /// Rebuilt through the virtual factory on each read, as VersionInfo below is.
        /// </summary>
        public IList<SerialNumberInfo> SerialNumberInfo => CreateSerialNumberInfoCollection();

        protected virtual IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            return BaseDevice.SerialNumberInfo;
        }

        public IList<VersionInfo> VersionInfo => CreateVersionInfoCollection();

        protected virtual IList<VersionInfo> CreateVersionInfoCollection()
        {
            return BaseDevice.VersionInfo;
        }

        public ulong UniqueId => BaseDevice.UniqueID;
        
        protected virtual ulong CreateUniqueID()
        {
            return BaseDevice.CreateUniqueID();
        }
        
        #endregion

        #region Device incidents debugging

        public Synchronizer IncidentsSynchronizer => _incidentsSynchronizer;

        /// <summary>
        /// Returns the live list, not a copy; the lock covers only fetching the reference, so
        /// callers must hold IncidentsSynchronizer themselves while reading or changing it, as the
        /// add and remove methods do.
        /// </summary>
        protected ICollection<DeviceFault> Faults
        {
            get
            {
                lock (IncidentsSynchronizer)
                {
                    return _faults;
                }
            }
        }
        
        /// <summary>
        /// The copy is taken under the lock, so callers can iterate it while incidents keep
        /// changing.
        /// </summary>
        public List<DeviceFault> GetFaults()
        {
            var result = new List<DeviceFault>();

            lock (IncidentsSynchronizer)
            {
                result.AddRange(_faults);
            }

            return result;
        }

        protected ICollection<DeviceWarning> Warnings
        {
            get
            {
                lock (IncidentsSynchronizer)
                {
                    return _warnings;
                }
            }
        }
        
        /// <summary>
        /// Same snapshot pattern as GetFaults, for warnings.
        /// </summary>
        public List<DeviceWarning> GetWarnings()
        {
            var result = new List<DeviceWarning>();

            lock (IncidentsSynchronizer)
            {
                result.AddRange(_warnings);
            }

            return result;
        }
        
        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultAppeared;

        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultDisappeared;

        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningAppeared;

        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningDisappeared;
        
        /// <summary>
        /// Traces the incident message, then hands the event to EventsHelper.FireAsync; overrides
        /// must call the base to keep subscribers informed.
        /// </summary>
        protected virtual void OnFaultAppeared(IncidentEventArgs<DeviceFault> args)
        {
            Trace.Write("DeviceSO.OnFaultAppeared '" + args.Incident.Message + "'", TraceLevel.Info, "Device", "CDL");

            EventsHelper.FireAsync(FaultAppeared, this, args);
        }

        protected virtual void OnFaultDisappeared(IncidentEventArgs<DeviceFault> args)
        {
            Trace.Write("DeviceSO.OnFaultDisappeared '" + args.Incident.Message + "'", TraceLevel.Info, "Device", "CDL");

            EventsHelper.FireAsync(FaultDisappeared, this, args);
        }

        protected virtual void OnWarningAppeared(IncidentEventArgs<DeviceWarning> args)
        {
            Trace.Write("DeviceSO.OnWarningAppeared '" + args.Incident.Message + "'", TraceLevel.Info, "Device", "CDL");

            EventsHelper.FireAsync(WarningAppeared, this, args);
        }

        protected virtual void OnWarningDisappeared(IncidentEventArgs<DeviceWarning> args)
        {
            Trace.Write("DeviceSO.OnWarningDisappeared '" + args.Incident.Message + "'", TraceLevel.Info, "Device", "CDL");

            EventsHelper.FireAsync(WarningDisappeared, this, args);
        }

        /// <summary>
        /// Empties both lists without raising any disappeared event; Dispose relies on this.
        /// </summary>
        protected void ClearAllIncidents()
        {
            lock (IncidentsSynchronizer)
            {
                _faults.Clear();
                _warnings.Clear();
            }
        }
        
        /// <summary>
        /// Iterates a copy because each entry is removed inside the loop; one WarningDisappeared is
        /// raised per entry, in list order, while the lock is held.
        /// </summary>
        protected void RemoveAllWarningIncidents()
        {
            lock (IncidentsSynchronizer)
            {
                foreach (var warning in _warnings.ToArray())
                {
                    _warnings.Remove(warning);
                    OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(warning));
                }
            }
        }
        
        /// <summary>
        /// Same pattern as RemoveAllWarningIncidents, applied to faults.
        /// </summary>
        protected void RemoveAllFaultingIncidents()
        {
            lock (IncidentsSynchronizer)
            {
                foreach (var fault in _faults.ToArray())
                {
                    _faults.Remove(fault);
                    OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(fault));
                }
            }
        }
               
        /// <summary>
        /// Maps the power state onto the Offline fault: Online or Unknown remove it, while Off,
        /// Offline and OffOrOffline add it; any other value leaves the list unchanged. Because each
        /// call builds a new DeviceFault, Contains and Remove must match faults by value for this
        /// to work.
        /// </summary>
        private void HandlePowerStateIncidents(PowerState powerState)
        {
            if (powerState == PowerState.Online)
            {
                RemoveFaultIncident(new DeviceFault(DeviceFaultCode.Offline));
            }
            else if (powerState == PowerState.Unknown)
            {
                RemoveFaultIncident(new DeviceFault(DeviceFaultCode.Offline));
            }
            else if (powerState == PowerState.Off || 
                     powerState == PowerState.Offline || 
                     powerState == PowerState.OffOrOffline)
            {
                AddFaultIncident(new DeviceFault(DeviceFaultCode.Offline));
            }
        }
        
        /// <summary>
        /// Raises FaultDisappeared only when an equal fault was listed; an absent fault is ignored.
        /// The event is raised while the incident lock is held.
        /// </summary>
        protected void RemoveFaultIncident(DeviceFault fault)
        {
            lock (IncidentsSynchronizer)
            {
                if (Faults.Contains(fault))
                {
                    Faults.Remove(fault);
                    OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(fault));
                }
            }
        }
        
        /// <summary>
        /// Duplicates are ignored: FaultAppeared is raised only for a fault not already listed.
        /// </summary>
        protected void AddFaultIncident(DeviceFault fault)
        {
            lock (IncidentsSynchronizer)
            {
                if (!Faults.Contains(fault))
                {
                    Faults.Add(fault);
                    OnFaultAppeared(new IncidentEventArgs<DeviceFault>(fault));
                }
            }
        }
        
        /// <summary>
        /// Mirrors RemoveFaultIncident for warnings.
        /// </summary>
        protected void RemoveWarningIncident(DeviceWarning warning)
        {
            lock (IncidentsSynchronizer)
            {
                if (Warnings.Contains(warning))
                {
                    Warnings.Remove(warning);
                    OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(warning));
                }
            }
        }
        
        /// <summary>
        /// Mirrors AddFaultIncident for warnings.
        /// </summary>
        protected void AddWarningIncident(DeviceWarning warning)
        {
            lock (IncidentsSynchronizer)
            {
                if (!Warnings.Contains(warning))
                {
                    Warnings.Add(warning);
                    OnWarningAppeared(new IncidentEventArgs<DeviceWarning>(warning));
                }
            }
        }

        #endregion

        #region Device establish and release

        /// <summary>
        /// Establishes the communication to the device for the first time.
        /// </summary>
        /// <remarks>
        /// This implementation makes a lot of calls to the very same device. (each call with it's own low level locking)
        /// This allows the customer to make use of this device in-between these initial commands.
        /// After this initial command sequence the customer has to wait until all reacquisition commands are finished (GetState).
        /// </remarks>
        public void Initialize()
        {
            // Only a device whose power state is Unknown is initialized, and any other state
            // returns at once. After a failed attempt the state is OffOrOffline, so a later
            // Initialize does nothing until Shutdown resets it to Unknown or a keep-alive
            // reconnect succeeds.
            Trace.Write("DeviceSO.Initialize() entered", TraceLevel.Verbose, TraceGroup, "CDL");

            if (this.PowerState != PowerState.Unknown)
            {
                return;
            }

            // Waits on the init/shutdown lock with a 5000 timeout; if CheckLock throws the
            // DeviceError it is given, the catch below rewraps that exception.
            using (var locker = new ObjectLocker(_initializeShutdownSynchronizer, 5000))
            {
                try
                {
                    locker.CheckLock(new DeviceException(DeviceErrorCode.DeviceError, "Cannot aquire exclusive lock!"));

                    InitializeImpl();
                }
                catch (DeviceException ex)
                {
                    DeviceHelper.TraceException("DeviceSO.Initialize()", ex, TraceGroup, "CDL");

                    // Every DeviceException leaves as DeviceConnectError: one already carrying
                    // that code is rethrown unchanged, and any other is wrapped around the
                    // original. Exceptions of other types pass through untouched.
                    if (ex.Error == DeviceErrorCode.DeviceConnectError)
                    {
                        throw;
                    }

                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
                }
            }

            Trace.Write("DeviceSO.Initialize() finished", TraceLevel.Verbose, TraceGroup, "CDL");
        }

        /// <summary>
        /// Releases the communication.
        /// </summary>
        public void Shutdown()
        {
            // Serialized with Initialize through the same lock, with a longer 10000 timeout. Since
            // ShutdownImpl swallows its own failures, errors inside the teardown never reach the
            // caller.
            Trace.Write("DeviceSO.Shutdown() entered", TraceLevel.Verbose, TraceGroup, "CDL");

            using (var locker = new ObjectLocker(_initializeShutdownSynchronizer, 10000))
            {
                locker.CheckLock(new DeviceException(DeviceErrorCode.DeviceError, "Cannot aquire exclusive lock!"));

                ShutdownImpl();
            }
        }

        /// <summary>
        /// The operation is registered before it starts, so a Shutdown racing with it still finds
        /// it to cancel and wait for.
        /// </summary>
        public virtual IAsyncResult BeginInitialize(Synchronizer synchronizer, DeviceInitializeOptions initOptions, AsyncCallback finishedCallback)
        {
            Trace.Write("DeviceSO.BeginInitialize() entered", TraceLevel.Verbose, TraceGroup, "CDL");
            var asyncOperation = new InitializeAsyncOperation(this, synchronizer, finishedCallback);

            AddAsyncOperation(asyncOperation);
            asyncOperation.BeginOperation();

            Trace.Write("DeviceSO.BeginInitialize() finished", TraceLevel.Verbose, TraceGroup, "CDL");
            return asyncOperation;
        }

        public void EndInitialize(IAsyncResult result)
        {
            Trace.Write("DeviceSO.EndInitialize() entered", TraceLevel.Verbose, TraceGroup, "CDL");
            // Only results produced by this class's async operations are accepted; any other
            // IAsyncResult raises InvalidOperationException.
            var asyncOperation = result as AsyncOperation;

            if (asyncOperation == null)
            {
                throw new InvalidOperationException("Wrong async result!");
            }

            try
            {
                asyncOperation.EndOperation();
            }
            finally
            {
                // Disposed even when EndOperation throws. The operation stays in the running list,
                // and later cleanups check Disposed so they do not dispose it again.
                asyncOperation.Dispose();
                asyncOperation = null;
            }

            Trace.Write("DeviceSO.EndInitialize() finished", TraceLevel.Verbose, TraceGroup, "CDL");
        }

        /// <summary>
        /// Overridable wrappers around BaseDevice; the connect, disconnect and keep-alive paths
        /// call these rather than BaseDevice directly.
        /// </summary>
        protected virtual bool BaseDeviceIsAlive()
        {
            return BaseDevice.IsAlive();
        }

        protected virtual void BaseDeviceConnect()
        {
            BaseDevice.Connect();
        }

        protected virtual void BaseDeviceDisconnect()
        {
            BaseDevice.Disconnect();
        }

        private void InitializeImpl()
        {
            // The timer starts before connecting and is not stopped on failure, so with keep-alive
            // enabled later ticks go on probing and reconnecting. When a timer already exists,
            // only its schedule is reset, to 2500 for both due time and period.
            StartTimer(8500, 2500);

            try
            {
                BaseDeviceConnect();
                
                // Rebuilds the capabilities cache for the device just connected.
                OnDeviceConnected();

                // The stored config is reapplied on every connect, keep-alive reconnects included.
                var config = ActiveConfig;
                
                if (config != null)
                {
                    ApplyConfig(config);
                }

                // OnDeviceInitialized runs once between construction or Shutdown and the next
                // Shutdown; keep-alive reconnects skip it.
                if (_firstInitialization)
                {
                    OnDeviceInitialized();
                    _firstInitialization = false;
                }

                SetDeviceState(BaseDevice.DeviceState);
                SetDeviceBusyState(DeviceBusyState.Idle);
                // PowerState must be Online before OnDeviceConnectFinished, whose base
                // implementation reads it to remove the Offline fault.
                SetPowerState(PowerState.Online);

                OnDeviceConnectFinished();

                var sb = new StringBuilder();
                sb.Append("DeviceSO.InitializeImpl() - Connection established to: ");
                sb.Append(DeviceType);
                sb.Append(" / ");
                // Line breaks in the version text are replaced so the trace entry stays on one
                // line.
                sb.Append(VersionString.Replace("\r\n", " / "));

                Trace.WriteAlways(sb.ToString(), TraceGroup, "CDL");
            }
            catch
            {
                // Rolls back a partial connect: hook, disconnect, states, then
                // OnDeviceDisconnectFinished, which now sees OffOrOffline and adds the Offline
                // fault. The original exception is rethrown afterwards.
                OnDeviceDisconnecting();

                BaseDeviceDisconnect();

                SetDeviceState(DeviceState.Unknown);
                SetDeviceBusyState(DeviceBusyState.Idle);
                SetPowerState(PowerState.OffOrOffline);

                OnDeviceDisconnectFinished();

                throw;
            }
        }

        private void ShutdownImpl()
        {
            // Any exception is swallowed, and the steps after the failing one are skipped, so the
            // config and the first-initialization flag may stay as they were.
            try
            {
                // The timer is stopped first so that no keep-alive tick reconnects mid-shutdown.
                // Keep-alive is also switched off, so it must be activated again after the next
                // Initialize.
                StopTimer();
                SetConnectionCheckEnabled(false);
                // Cancels and waits for every tracked operation before the device is disconnected
                // underneath them.
                EndAllStillRunningAsyncOperations();
                OnDeviceDisconnecting();
                BaseDeviceDisconnect();
                SetDeviceState(DeviceState.Unknown);
                SetDeviceBusyState(DeviceBusyState.Unknown);
                // Ending at Unknown is what lets the next Initialize pass its power-state check.
                SetPowerState(PowerState.Unknown);

                // With PowerState Unknown, the base hook removes any Offline fault.
                OnDeviceDisconnectFinished();

                // A later Initialize applies no config until one is set again, and it runs
                // OnDeviceInitialized again.
                _actualDeviceConfig = null;
                _firstInitialization = true;
            }
            catch
            {
            }
        }

        public bool IsAlive()
        {
            // Returns false both when the device does not answer and when BaseDevice.Synchronizer
            // cannot be taken within 1400, for instance while a low-level command holds it.
            bool isAlive = false;

            // Note: It may delay the system if a low level lock is in progress!
            using (var locker = new ObjectLocker(BaseDevice.Synchronizer, 1400))
            {
                if (locker.IsLocked())
                {
                    isAlive = BaseDeviceIsAlive();
                }
            }

            return isAlive;
        }

        #endregion

        #region Device capabilities

        public DeviceCapabilities Capabilities
        {
            get
            {
                // Built on first read and kept until ClearCapabilitiesCache resets it.
                if (_deviceCapabilitiesCache == null)
                {
                    _deviceCapabilitiesCache = CreateDeviceCapabilities();
                }

                return _deviceCapabilitiesCache;
            }
        }
        
        public void ClearCapabilitiesCache()
        {
            _deviceCapabilitiesCache = null;
        }

        /// <summary>
        /// The base returns a default-constructed object; subclasses override this to describe
        /// their device.
        /// </summary>
        protected virtual DeviceCapabilities CreateDeviceCapabilities()
        {
            return new DeviceCapabilities();
        }
        
        #endregion

        #region Device configuration
        #region Init config

        /// <summary>
        /// Only stores the config, which the next InitializeImpl applies. Passing the already
        /// active instance changes nothing.
        /// </summary>
        internal void ApplyInitialDeviceConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "device config instance must not be null instance!");
            }

            if (!IsActiveConfig(config))
            {
                _actualDeviceConfig = config;
            }
        }

        public bool IsActiveConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "device config instance must not be null instance!");
            }

            // Compares by reference, cast to object so no overloaded equality operator is used. An
            // equal but distinct config counts as different, and the same instance edited in place
            // counts as the same.
            bool theSame = false;

            if (_actualDeviceConfig != null)
            {
                if ((object)_actualDeviceConfig == (object)config)
                {
                    theSame = true;
                }
            }

            return theSame;
        }
         
        public void ActivateDeviceConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // Passing the active instance again is a no-op, so in-place edits to it are not
            // reapplied here. A new instance is stored and, if the device answers
            // BaseDeviceIsAlive, applied at once; otherwise it is applied at the next connect.
            // This probe does not wait on BaseDevice.Synchronizer as IsAlive does.
            if (!IsActiveConfig(config))
            {
                _actualDeviceConfig = config;

                if (BaseDeviceIsAlive())
                {
                    ApplyConfig(config);
                }
            }
        }

        /// <summary>
        /// The base only validates; overrides do the actual transfer. It is called from
        /// InitializeImpl while connecting and from ActivateDeviceConfig.
        /// </summary>
        protected virtual void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
        }

        public DeviceConfig ActiveConfig => _actualDeviceConfig;
        
        #endregion
        #endregion

        #region Async operations

        /// <summary>
        /// Null and already-listed operations are ignored, so registering twice is harmless.
        /// </summary>
        protected void AddAsyncOperation(AsyncOperation asyncOperation)
        {
            lock (_asyncOperationsRunning)
            {
                if (asyncOperation != null && !_asyncOperationsRunning.Contains(asyncOperation))
                {
                    _asyncOperationsRunning.Add(asyncOperation);
                }
            }
        }

        /// <summary>
        /// Overload for callers that hold only the IAsyncResult; anything that is not an
        /// AsyncOperation is ignored.
        /// </summary>
        protected void RemoveAsyncOperation(IAsyncResult ar)
        {
            lock (_asyncOperationsRunning)
            {
                var asyncOperation = ar as AsyncOperation;

                if (asyncOperation != null && _asyncOperationsRunning.Contains(asyncOperation))
                {
                    _asyncOperationsRunning.Remove(asyncOperation);
                }
            }
        }

        protected void RemoveAsyncOperation(AsyncOperation asyncOperation)
        {
            lock (_asyncOperationsRunning)
            {
                if (asyncOperation != null && _asyncOperationsRunning.Contains(asyncOperation))
                {
                    _asyncOperationsRunning.Remove(asyncOperation);
                }
            }
        }

        private void RemoveAllFinishedAsyncOperations()
        {
            lock (_asyncOperationsRunning)
            {
                if (_asyncOperationsRunning.Count > 0)
                {
                    // Works on a copy because RemoveAsyncOperation changes the list. That call
                    // re-enters the same lock on this thread, which the lock statement allows.
                    // Completed operations already disposed, for example by EndInitialize, are
                    // removed but not disposed again.
                    var operations = new AsyncOperation[_asyncOperationsRunning.Count];
                    _asyncOperationsRunning.CopyTo(operations);

                    foreach (var asyncOperation in operations)
                    {
                        if (asyncOperation.IsCompleted)
                        {
                            RemoveAsyncOperation(asyncOperation);

                            if (!asyncOperation.Disposed)
                            {
                                asyncOperation.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requests cancellation from every listed operation, finished or not.
        /// </summary>
        private void SignalAllAsyncOperationsToFinish()
        {
            lock (_asyncOperationsRunning)
            {
                foreach (var asyncOperation in _asyncOperationsRunning)
                {
                    asyncOperation.CancelAsnyc();
                }
            }
        }

        private void WaitUntilAllAsyncOperationsFinished()
        {
            bool isFinished = false;

            // Polls every 50 ms with no timeout and returns only once every listed operation
            // reports IsCompleted, so one that never completes holds ShutdownImpl here. The lock
            // is released between polls so operations can still update the list.
            while (!isFinished)
            {
                lock (_asyncOperationsRunning)
                {
                    int runningOperations = 0;

                    foreach (var asyncOperation in _asyncOperationsRunning)
                    {
                        if (!asyncOperation.IsCompleted)
                        {
                            runningOperations++;
                        }
                    }

                    if (runningOperations == 0)
                    {
                        isFinished = true;
                        // Leaves the while loop directly, skipping the final sleep.
                        break;
                    }
                }

                Thread.Sleep(50);
            }
        }

        private void ReleaseFinishedAsyncOperations(int leaseTime)
        {
            lock (_asyncOperationsRunning)
            {
                if (_asyncOperationsRunning.Count > 0)
                {
                    var operations = new AsyncOperation[_asyncOperationsRunning.Count];
                    _asyncOperationsRunning.CopyTo(operations);
                    DateTime currentTimeStamp = DateTime.Now;

                    foreach (var asyncOperation in operations)
                    {
                        // Only operations that are completed and whose CompletedTimeStamp is past
                        // leaseTime, as judged by TimeHelper.IsTimeExpired, are removed and
                        // disposed. Running and recently finished ones stay listed. Timer_Elapsed
                        // passes 15000.
                        if (asyncOperation.IsCompleted && TimeHelper.IsTimeExpired(asyncOperation.CompletedTimeStamp, currentTimeStamp, leaseTime))
                        {
                            RemoveAsyncOperation(asyncOperation);

                            if (!asyncOperation.Disposed)
                            {
                                asyncOperation.Dispose();
                            }
                        }
                    }
                }
            }
        }

        internal void EndAllStillRunningAsyncOperations()
        {
            // Order matters: cancel all, wait until none is running, then remove and dispose them.
            // ShutdownImpl calls this after the timer is stopped.
            SignalAllAsyncOperationsToFinish();
            WaitUntilAllAsyncOperationsFinished();
            RemoveAllFinishedAsyncOperations();
        }

        #endregion

        #region IDisposable interface implementation

        protected bool Disposed => _disposed;
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // With disposing true, incidents are cleared without events and BaseDevice is
            // disposed; from the finalizer, neither is touched. _disposed is set on both paths, so
            // a second Dispose does nothing.
            if(!_disposed)
            {
                if (disposing)
                {
                    ClearAllIncidents();

                    if (BaseDevice != null)
                    {
                        BaseDevice.Dispose();
                    }
                }
            }

            _disposed = true;
        }

        ~DeviceSO()
        {
            Dispose(false);
        }

        #endregion

        #region Notfications

        public event EventHandler<NotifySentEventArgs> NotifySent;
        public event EventHandler<StateChangedEventArgs> StateChanged;
        public event EventHandler<ErrorDetectedEventArgs> ErrorDetected;
        
        protected virtual void OnNotifySent(NotifySentEventArgs args)
        {
            EventsHelper.FireAsync(NotifySent, this, args);
        }

        protected virtual void OnStateChanged(StateChangedEventArgs args)
        {
            EventsHelper.FireAsync(StateChanged, this, args);
        }

        /// <summary>
        /// Forwards BaseDevice.NotifySent as this object's NotifySent; OnDeviceCreated wires it up
        /// and OnDeviceDestroying unwires it.
        /// </summary>
        private void BaseDevice_NotifySent(object sender, NotifySentEventArgs args)
        {
            OnNotifySent(args);
        }

        #endregion

        #region Communication handling

        public Communications.Communication Communication => this.BaseDevice.Communication;

        /// <summary>
        /// The base accepts every communication; subclasses can override this to reject unsuitable
        /// ones.
        /// </summary>
        public virtual bool IsValidDeviceComm(Communications.Communication comm)
        {
            return true;
        }

        #endregion

        #region Keep alive funcionality

        protected TimeSpan ConnectionCheckInterval
        {
            get
            {
                lock (_connectionCheckSynchronizer)
                {
                    return _connectionCheckInterval;
                }
            }
        }

        /// <summary>
        /// Stamps the time of the last probe. CheckDeviceConnection calls it even when the probe
        /// throws, so a failing device is probed again only after the next full interval.
        /// </summary>
        protected void  SetDeviceChecked()
        {
            lock (_connectionCheckSynchronizer)
            {
                _connectionCheckLastCheck = DateTime.Now;
            }
        }

        protected bool IsConnectionCheckIntervalElapsed()
        {
            lock (_connectionCheckSynchronizer)
            {
                // Example: a probe at t followed by a tick at t + 2.5 s gives 2.5 s > 2.345 s, so
                // the probe runs; a tick at t + 2 s would be skipped.
                return (DateTime.Now - _connectionCheckLastCheck) > _connectionCheckInterval;
            }
        }

        internal bool IsConnectionCheckEnabled()
        {
            lock (_connectionCheckSynchronizer)
            {
                return _connectionCheckEnabled;
            }
        }
        
        internal void SetConnectionCheckEnabled(bool enabled)
        {
            lock (_connectionCheckSynchronizer)
            {
                _connectionCheckEnabled = enabled;
            }
        }

        private void CheckDeviceConnection()
        {
            // Runs on a timer tick and returns silently when keep-alive is off, when the interval
            // has not elapsed, or when Initialize or Shutdown holds its lock past the 77 wait.
            // Holding that lock for the whole check keeps a reconnect from overlapping a user
            // Initialize or Shutdown.
            if (!IsConnectionCheckEnabled())
            {
                return;
            }

            if (!IsConnectionCheckIntervalElapsed())
            {
                return;
            }

            using (var initShutdownLocker = new ObjectLocker(_initializeShutdownSynchronizer, 77))
            {
                if (!initShutdownLocker.IsLocked())
                {
                    return;
                }

                // Note: It may delay the system if a low level lock is in progress!
                using (var locker = new ObjectLocker(BaseDevice.Synchronizer, 999))
                {
                    // If a low-level command holds BaseDevice.Synchronizer past 999, the probe is
                    // skipped and the last-check time is not stamped, so the next tick tries
                    // again.
                    if (locker.IsLocked())
                    {
                        Trace.Write("DeviceSO.CheckDeviceConnection() entered (lock on 'this.BaseDevice.Synchronizer' was acquired)", TraceLevel.Verbose, TraceGroup, "CDL");

                        try
                        {
                            CheckDeviceConnectionImpl();
                        }
                        catch (Exception ex)
                        {
                            // Failures, including a failed reconnect, are only traced; the next
                            // elapsed interval retries.
                            Trace.Write("DeviceSO.CheckDeviceConnection() failed for " + BaseDevice.DeviceName + ": " + ex.Message, TraceLevel.Info, BaseDevice.TraceGroup, "CDL");
                        }
                        finally
                        {
                            SetDeviceChecked();
                        } 
                    }
                    else
                    {
                        Trace.Write("DeviceSO.CheckDeviceConnection() failed - any low level commands are still running for " + BaseDevice.DeviceName, TraceLevel.Info, BaseDevice.TraceGroup, "CDL");
                    }
                }
            }
        }

        private void CheckDeviceConnectionImpl()
        {
            // A device that answers is left alone. One that does not is torn down as in
            // InitializeImpl's failure path, given 300 ms, then reconnected through
            // InitializeImpl. There, StartTimer re-enters _timerSynchronizer, already held by this
            // thread from Timer_Elapsed, which the lock statement allows.
            if (!BaseDeviceIsAlive())
            {
                Trace.Write("DeviceSO.CheckDeviceConnectionImpl() is forcing a reconnect now!", TraceLevel.Info, BaseDevice.TraceGroup, "CDL");

                OnDeviceDisconnecting();

                BaseDeviceDisconnect();

                SetDeviceState(DeviceState.Unknown);
                SetDeviceBusyState(DeviceBusyState.Idle);
                SetPowerState(PowerState.OffOrOffline);

                OnDeviceDisconnectFinished();

                Thread.Sleep(300);
                InitializeImpl();
            }
        }
        
        public void ActivateKeepAliveService()
        {
            // Only sets the flag; the timer started by InitializeImpl must also be running for any
            // probe to happen.
            SetConnectionCheckEnabled(true);
        }
        
        public void DeactivateKeepAliveService()
        {
            SetConnectionCheckEnabled(false);
        }
        
        #endregion

        #region Communication claim handling

        #region Lowlevel handling

        public ICollection ConnectedClients
        {
            get
            {
                // Returns the live list and the lock covers only fetching it, so callers that
                // enumerate it should lock on the returned object, as the add and remove methods
                // do.
                lock (_connectedClients)
                {
                    return _connectedClients;
                }
            }
        }

        public void AddToObjectTable(IDevice deviceToAdd)
        {
            if (deviceToAdd == null)
            {
                throw new ArgumentNullException("deviceToAdd");
            }

            // Duplicates are not checked, so adding the same client twice lists it twice.
            lock (_connectedClients)
            {
                _connectedClients.Add(deviceToAdd);
            }
        }

        public void RemoveFromObjectTable(IDevice deviceToRemove)
        {
            // Removes one occurrence; a client that is not listed, or null, is ignored.
            lock (_connectedClients)
            {
                if (_connectedClients.Contains(deviceToRemove))
                {
                    _connectedClients.Remove(deviceToRemove);
                }
            }
        }
        #endregion 

        #region Device claiming functionality

        public IDevice ClaimingDevice => _claimingDevice;

        public bool ClaimDevice(IDevice claimingDevice, int timeout)
        {
            // The claim is not re-entrant: a client that already holds it waits out the whole
            // timeout in WaitUntilReleased and gets false.
            bool wasClaimed = false;

            // wait until the blocking condition got free (or timed out)
            if (WaitUntilReleased(timeout))
            {
                // synchronize the access againt conccurent threads!
                lock (_claimingDeviceSynchronizer)
                {
                    // Checked again under the lock because another thread may claim between
                    // WaitUntilReleased returning and this point; in that case this call returns
                    // false.
                    if (_claimingDevice == null)
                    {
                        _claimingDevice = claimingDevice;
                        wasClaimed = true;
                    }
                }
            }
            else
            {
                Trace.Write("DeviceSO.ClaimDevice() failed - could not acquire lock within timeout", TraceLevel.Warning, TraceGroup, "CDL");
            }

            if (!wasClaimed)
            {
                Trace.Write("DeviceSO.ClaimDevice() failed - service object not claimed", TraceLevel.Warning, TraceGroup, "CDL");
            }
            else
            {
                Trace.Write("DeviceSO.ClaimDevice() finished", TraceLevel.Verbose, TraceGroup, "CDL");
            }

            return wasClaimed;
        }

        public void ReleaseDevice(IDevice claimingDevice)
        {
            // synchronize the access againt conccurent threads!
            lock (_claimingDeviceSynchronizer)
            {
                // Only the current holder can release; a release by any other client, or when
                // nothing is claimed, is ignored without error.
                if (_claimingDevice != null && _claimingDevice == claimingDevice)
                {
                    _claimingDevice = null;
                    Trace.Write("DeviceSO.ReleaseDevice() finished - service object released", TraceLevel.Verbose, TraceGroup, "CDL");
                } 
            }
        }

        public bool IsClaimed()
        {
            lock (_claimingDeviceSynchronizer)
            {
                return _claimingDevice != null;
            }
        }

        public bool IsClaimed(IDevice clientDevice)
        {
            lock (_claimingDeviceSynchronizer)
            {
                return _claimingDevice != null && _claimingDevice == clientDevice;
            }
        }
        
        private bool WaitUntilReleased(int timeout)
        {
            bool result = false;
            // Polls IsClaimed, sleeping 222 ms between checks, so a claim freed during a sleep is
            // seen up to 222 ms later. Returns false once TimeHelper reports the timeout expired
            // while the claim is still held.
            DateTime startTimeStamp = DateTime.Now;

            while (!TimeHelper.IsTimeExpired(startTimeStamp, timeout))
            {
                if (IsClaimed())
                {
                    Thread.Sleep(222);
                }
                else
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
        #endregion
        #endregion

        #region Activity state handling

        public PowerState PowerState
        {
            get
            {
                lock (_devicePowerStateSynchronizer)
                {
                    return _devicePowerState;
                }
            }
        }

        public void SetPowerState(PowerState newPowerState)
        {
            lock (_devicePowerStateSynchronizer)
            {
                // StateChanged is raised only when the value changes, and while the power-state
                // lock is held; setting the current value again does nothing.
                if (_devicePowerState != newPowerState)
                {
                    Trace.Write("BaseDevice.SetOnline: from " + _devicePowerState + " -> " + newPowerState, TraceLevel.Verbose, TraceGroup, "CDL");

                    _devicePowerState = newPowerState;
                    OnStateChanged(new PowerStateChangedEventArgs(this, _devicePowerState));
                }
            }
        }

        public bool IsOnline()
        {
            lock (_devicePowerStateSynchronizer)
            {
                // Any state other than Online, Unknown included, counts as not online.
                return _devicePowerState == PowerState.Online;
            }
        }

        public DeviceBusyState DeviceBusyState
        {
            get
            {
                lock (_deviceBusyStateSynchronizer)
                {
                    return _deviceBusyState;
                }
            }
        }

        public void SetDeviceBusyState(DeviceBusyState newState)
        {
            lock (_deviceBusyStateSynchronizer)
            {
                // Same change-only rule as SetPowerState, under the busy-state lock.
                if (newState != _deviceBusyState)
                {
                    Trace.Write("DeviceSO.SetBusyDeviceState: from " + _deviceBusyState + " -> " + newState, TraceLevel.Verbose, TraceGroup, "CDL");

                    _deviceBusyState = newState;
                    OnStateChanged(new ActivityStateChangedEventArgs(this, newState));
                }
            }
        }
        
        public DeviceState DeviceState
        {
            get
            {
                lock (_deviceStateSynchronizer)
                {
                    return _deviceState;
                }
            }
        }

        public void SetDeviceState(DeviceState newState)
        {
            lock (_deviceStateSynchronizer)
            {
                // Same change-only rule, under the device-state lock.
                if (newState != _deviceState)
                {
                    Trace.Write("DeviceSO.SetDeviceState: from " + _deviceState + " -> " + newState, TraceLevel.Verbose, TraceGroup, "CDL");

                    _deviceState = newState;
                    OnStateChanged(new DeviceStateChangedEventArgs(this, newState));
                }
            }
        }

        #endregion

        #region Handle Device lifecycle

        protected virtual void OnDeviceCreated()
        {
            // Overrides must call the base, or notifications stop being forwarded. This is reached
            // through RaiseDeviceCreatedEvent.
            BaseDevice.NotifySent += BaseDevice_NotifySent;
        }

        protected virtual void OnDeviceConnected()
        {
            // Clearing the cache and then reading Capabilities builds the new device's
            // capabilities at connect time so they can be traced.
            ClearCapabilitiesCache();

            var cachedCaps = Capabilities;

            Trace.Write("DeviceSO.OnDeviceConnected() - device caps: " + cachedCaps, TraceLevel.Verbose, TraceGroup, "CDL");
        }

        /// <summary>
        /// Empty hook; InitializeImpl calls it only on the first connect after construction or
        /// Shutdown, after the config is applied.
        /// </summary>
        protected virtual void OnDeviceInitialized()
        {
        }

        protected virtual void OnDeviceConnectFinished()
        {
            // Called after all states are set, so the Offline fault matches the final power state.
            HandlePowerStateIncidents(PowerState);
        }

        protected virtual void OnDeviceDisconnecting()
        {
        }

        protected virtual void OnDeviceDisconnectFinished()
        {
            HandlePowerStateIncidents(PowerState);
        }

        public virtual void OnDeviceDestroying()
        {
            // Pairs with OnDeviceCreated; without the base call, the handler stays subscribed.
            BaseDevice.NotifySent -= BaseDevice_NotifySent;
        }

        public void RaiseDeviceCreatedEvent()
        {
            OnDeviceCreated();
        }

        protected void StartTimer(int dueTime, int interval)
        {
            lock (_timerSynchronizer)
            {
                // A new timer fires after dueTime, then every interval. An existing one is
                // rescheduled with interval as its due time as well, so InitializeImpl's 8500
                // applies only when no timer exists yet.
                if ( _timer == null)
                {
                    _timer = new System.Threading.Timer(Timer_Elapsed, null, dueTime, interval);
                    _timerEnabled = true;
                }
                else
                {
                    _timer.Change(interval, interval);
                    _timerEnabled = true;

                }
            }
        }

        protected void StopTimer()
        {
            lock(_timerSynchronizer)
            {
                // The flag is cleared before disposing, so any callback still queued by the
                // disposed timer returns without work.
                _timerEnabled = false;

                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }

        private void Timer_Elapsed(object state)
        {
            lock (_timerSynchronizer)
            {
                // Disposes operations completed longer ago than the 15000 lease, then runs the
                // keep-alive check; any exception is swallowed so none leaves the timer callback.
                if (_timerEnabled)
                {
                    try
                    {
                        ReleaseFinishedAsyncOperations(15000);
                        CheckDeviceConnection();
                    }
                    catch 
                    {

                    }
                }
            }
        }

        #endregion
    }
}
