using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using TorvoZo.Oss.Common.Time;
using StringBuilder = System.Text.StringBuilder;
using Thread = System.Threading.Thread;
using System.Threading.Tasks;
using System.Threading;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Communications;
using ICollection = System.Collections.ICollection;
using Timer = System.Threading.Timer;
using System.Diagnostics;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class is the base of all device service objects. It wraps a base device and allows users to communicate
    /// to the hardware over command calls.
    /// Make sure caller is catching <see cref="DeviceException"/> type exception when working with
    /// methods/properties implemented in this class. Before using an instance of this class to communicate
    /// with the hardware, call method <see cref="Initialize"/>. You should
    /// explicitly call method <see cref="Shutdown"/> when the instance of this class is no longer required.
    /// </summary>
    /// <remarks>
    /// Use one communication-port instance for one device wrapper instance only.
    /// Make sure caller is writing the Initialize method in an try-catch-block to catch all exceptions caused by the
    /// underlaying communication in addition to the DeviceException.
    /// </remarks>
    public abstract class DeviceSO : object, IVersionInfoProvider, IDisposable
    {
        #region private data members

        /// <summary>
        /// synchronizing object used by all access to the read task
        /// </summary>
        private Synchronizer _readTaskSynchronizer = new Synchronizer();

        /// <summary>
        /// task used to read data carrier
        /// </summary>
        private Task<DataCarrier> _readTask;

        /// <summary>
        /// token soruce to cancel token used by read tsk
        /// </summary>
        private CancellationTokenSource _readTaskCancelTokenSource;

        /// <summary>
        /// device error events internal list object
        /// </summary>
        private List<DeviceFault> _faults = new List<DeviceFault>();

        /// <summary>
        /// device warning events internal list object
        /// </summary>
        private List<DeviceWarning> _warnings = new List<DeviceWarning>();

        /// <summary>
        /// synchronizes all access to the incidents store
        /// </summary>
        private Synchronizer _incidentsSynchronizer = new Synchronizer();

        /// <summary>
        /// controls if initialized will be called or not
        /// </summary>
        private volatile bool _firstInitialization = true;

        /// <summary>
        /// async-operations that are currently running
        /// while class instance is used
        /// </summary>
        private List<AsyncOperation> _asyncOperationsRunning = new List<AsyncOperation>();

        /// <summary>
        /// this cache is used that devices don't has to read the
        /// values multiple times from the device which are very last used and
        /// haven't changed within the mean time, every time the device gets connected the cache is cleared
        /// by calling <see cref="ClearCapabilitiesCache"/>.
        /// holds the actual device capabilities of the front ends like magnetic stripe reader resp. smart card reader.
        /// </summary>
        private DeviceCapabilities _deviceCapabilitiesCache = null;

        /// <summary>
        /// holds the actual valid device config
        /// </summary>
        private DeviceConfig _actualDeviceConfig = null;

        /// <summary>
        /// synchronizes access to keep alive fields
        /// </summary>
        private Synchronizer _connectionCheckSynchronizer = new Synchronizer();

        /// <summary>
        /// holds the interval in which connection check should be performed
        /// </summary>
        private TimeSpan _connectionCheckInterval = new TimeSpan(0, 0, 0, 0, 2345);

        /// <summary>
        /// holds last check time
        /// </summary>
        private DateTime _connectionCheckLastCheck = DateTime.MinValue;

        /// <summary>
        /// holds current state of connection check
        /// </summary>
        private bool _connectionCheckEnabled = false;

        /// <summary>
        /// list of all <see cref="IDevice"/> instances which are interested in subscription to events.
        /// </summary>
        private List<IDevice> _connectedClients = new List<IDevice>();

        /// <summary>
        /// serives the claim management synchronization
        /// </summary>
        private Synchronizer _claimingDeviceSynchronizer = new Synchronizer();

        /// <summary>
        /// holds the instance of the device object which currently has claimed the device or null
        /// </summary>
        private volatile object _claimingDevice = null;

        /// <summary>
        /// serives the power state synchronization
        /// </summary>
        private Synchronizer _devicePowerStateSynchronizer = new Synchronizer();

        /// <summary>
        /// serives the busy state synchronization
        /// </summary>
        private Synchronizer _deviceBusyStateSynchronizer = new Synchronizer();

        /// <summary>
        /// serives the device state synchronization
        /// </summary>
        private Synchronizer _deviceStateSynchronizer = new Synchronizer();

        /// <summary>
        /// holds the currently global power state
        /// </summary>
        private PowerState _devicePowerState = PowerState.Unknown;

        /// <summary>
        /// holds the currently device busy state
        /// </summary>
        private DeviceBusyState _deviceBusyState = DeviceBusyState.Unknown;

        /// <summary>
        /// holds the currently device state
        /// </summary>
        private DeviceState _deviceState = DeviceState.Unknown;

        /// <summary>
        /// timer instance
        /// </summary>
        private Timer _timer = null;

        /// <summary>
        /// time synchronization instance
        /// </summary>
        private volatile Synchronizer _timerSynchronizer = new Synchronizer();

        /// <summary>
        /// indicates if timer events are to be processed or not
        /// </summary>
        private bool _timerEnabled = false;

        private bool _disposed = false;

        #endregion

        #region creation and destruction

        /// <summary>
        /// constructor
        /// </summary>
        protected DeviceSO()
        {
            // start timer events every 2.5 seconds, wait 8.5 seconds 
            // before starting first cyle
            this.StartTimer(8500, 2500);
        }

        /// <summary>
        /// provides access to the encapsulated base device
        /// </summary>
        protected abstract BaseDevice BaseDevice
        {
            // The timer started in the constructor reaches BaseDevice only once keep-alive is
            // enabled, and at the earliest 8.5 s after construction.
            get;
        }

        /// <summary>
        /// The device's version report as XML; devices that give none raise DeviceErrorCode.Unsupported.
        /// </summary>
        public virtual string RetrieveXmlData()
        {
            throw new DeviceException(DeviceErrorCode.Unsupported);
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region implement IVersionInfoProvider properties

        /// <summary>
        /// returns the trace group name
        /// </summary>
        public string TraceGroup
        {
            get
            {
                return this.BaseDevice.TraceGroup;
            }
        }

        /// <summary>
        /// returns the device type string
        /// </summary>
        public string DeviceType
        {
            get
            {
                return this.BaseDevice.DeviceType;
            }
        }

        /// <summary>
        /// returns the embedded board id or the empty string
        /// </summary>
        public string BoardId
        {
            get
            {
                return this.BaseDevice.BoardId;
            }
        }

        /// <summary>
        /// Gets the version of the encapsulated device wrapper object as only version of the device.
        /// </summary>
        public Version Version
        {
            get
            {
                return this.BaseDevice.Version;
            }
        }

        /// <summary>
        /// gets the device version data which reflects the version's release action date
        /// </summary>
        public DateTime VersionDate
        {
            get
            {
                return this.BaseDevice.VersionDate;
            }
        }

        /// <summary>
        /// gets the device version string completely formated including all enbedded boards as a combine string
        /// </summary>
        public string VersionString
        {
            get
            {
                // This goes through the virtual method, so an override changes both this property
                // and the connection trace written by InitializeImpl.
                return CreateCompleteVersionString();
            }
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region implement IVersionInfoProvider properties

        /// <summary>
        /// returns the eeprom serial number
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return BaseDevice.SerialNumber;
            }
        }

        /// <summary>
        /// returns the type information of all used components
        /// </summary>
        public DeviceTypeInformation TypeInformation
        {
            get
            {
                return BaseDevice.TypeInformation;
            }
        }

        /// <summary>
        /// returns all serial numbers of the device
        /// </summary>
        public IList<SerialNumberInfo> SerialNumberInfo
        {
            get
            {
                // Built anew on every read through the virtual method. Unlike Capabilities,
                // nothing is cached.
                return this.CreateSerialNumberInfoCollection();
            }
        }

        /// <summary>
        /// returns detailed version information from all components in the device
        /// </summary>
        public IList<VersionInfo> VersionInfo
        {
            get
            {
                return this.CreateVersionInfoCollection();
            }
        }

        /// <summary>
        /// returns a unique ID
        /// </summary>
        /// <value>unique ID number</value>
        public ulong UniqueId
        {
            get
            {
                return CreateUniqueID();
            }
        }

        /// <summary>
        /// implements the getter for property <see cref="VersionString"/>
        /// </summary>
        protected virtual string CreateCompleteVersionString()
        {
            return this.BaseDevice.CompleteVersionString;
        }

        /// <summary>
        /// OVERWRITTEN
        /// </summary>
        protected virtual IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            return this.BaseDevice.SerialNumberInfo;
        }

        /// <summary>
        /// OVERWRITTEN
        /// </summary>
        protected virtual IList<VersionInfo> CreateVersionInfoCollection()
        {
            return this.BaseDevice.VersionInfo;
        }

        /// <summary>
        /// OVERWRITTEN
        /// </summary>
        protected virtual UInt64 CreateUniqueID()
        {
            return this.BaseDevice.CreateUniqueID();
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region ICaasDevice faults and warnings

        /// <summary>
        /// provide access to fault auditing synchronization
        /// </summary>
        public Synchronizer IncidentsSynchronizer
        {
            get
            {
                return _incidentsSynchronizer;
            }
        }

        /// <summary>
        /// returns fault internal list object
        /// </summary>
        protected ICollection<DeviceFault> Faults
        {
            get
            {
                // The lock only covers reading the reference. Code that enumerates or changes the
                // returned list must hold IncidentsSynchronizer itself, as the Add and Remove
                // incident methods do.
                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(_incidentsSynchronizer, ref lockWasTaken);
                    return _faults;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_incidentsSynchronizer);
                }
            }
        }

        /// <summary>
        /// retrieves all faults within a new list
        /// </summary>
        public List<DeviceFault> GetFaults()
        {
            // This returns a snapshot copied under the lock. Callers can enumerate it while
            // incidents keep changing.
            List<DeviceFault> list = new List<DeviceFault>();
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this.IncidentsSynchronizer, ref lockTaken);
                list.AddRange(_faults);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(IncidentsSynchronizer);
            }
            return list;
        }

        /// <summary>
        /// returns warning internal list object
        /// </summary>
        protected ICollection<DeviceWarning> Warnings
        {
            get
            {
                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(_incidentsSynchronizer, ref lockWasTaken);
                    return _warnings;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_incidentsSynchronizer);
                }
            }
        }

        /// <summary>
        /// retrieves all warnings within a new list
        /// </summary>
        public List<DeviceWarning> GetWarnings()
        {
            // This returns a snapshot copied under the lock, like GetFaults.
            List<DeviceWarning> list = new List<DeviceWarning>();
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this.IncidentsSynchronizer, ref lockTaken);
                list.AddRange(_warnings);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(IncidentsSynchronizer);
            }
            return list;
        }

        #endregion
        
        //++++++++++++++++++++++++++++++++++++++++++++++
        #region fault and warning events

        /// <summary>
        /// Reports the appearance of a device fault.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultAppeared;

        /// <summary>
        /// Reports the disappearance of a device fault.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultDisappeared;

        /// <summary>
        /// Reports the appearance of a device warning.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningAppeared;

        /// <summary>
        /// Reports the disappearance of a device warning.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningDisappeared;

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region protected fault and warning methods

        /// <summary>
        /// fire event <see cref="FaultAppeared"/>
        /// </summary>
        protected void OnFaultAppeared(IncidentEventArgs<DeviceFault> args)
        {
            EventsHelper.FireAsync(this.FaultAppeared, this, args);
        }

        /// <summary>
        /// event <see cref="FaultDisappeared"/>
        /// </summary>
        protected void OnFaultDisappeared(IncidentEventArgs<DeviceFault> args)
        {
            EventsHelper.FireAsync(this.FaultDisappeared, this, args);
        }

        /// <summary>
        /// fire event <see cref="WarningAppeared"/>
        /// </summary>
        protected void OnWarningAppeared(IncidentEventArgs<DeviceWarning> args)
        {
            EventsHelper.FireAsync(this.WarningAppeared, this, args);
        }

        /// <summary>
        /// event <see cref="WarningDisappeared"/>
        /// </summary>
        protected void OnWarningDisappeared(IncidentEventArgs<DeviceWarning> args)
        {
            EventsHelper.FireAsync(this.WarningDisappeared, this, args);
        }

        /// <summary>
        /// clears all faults and warnings without firing events
        /// </summary>
        protected void ClearAllIncidents()
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_incidentsSynchronizer, ref lockWasTaken);
                // No disappeared events are raised, so subscribers are not told that these
                // incidents are gone. Dispose uses this.
                _faults.Clear();
                _warnings.Clear();
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_incidentsSynchronizer);
            }
        }

        /// <summary>
        /// removes all warnings
        /// </summary>
        protected void RemoveAllWarningIncidents()
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(IncidentsSynchronizer, ref lockWasTaken);
                // The removal loop runs over a copy. Removing from _warnings while enumerating it
                // directly would throw InvalidOperationException. One WarningDisappeared is raised
                // per removed entry while the lock is held.
                var toRemoveEvents = _warnings.ToArray();
                foreach (DeviceWarning removingWarnings in toRemoveEvents)
                {
                    _warnings.Remove(removingWarnings);
                    OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(removingWarnings));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(IncidentsSynchronizer);
            }
        }

        /// <summary>
        /// removes all faults
        /// </summary>
        protected void RemoveAllFaultingIncidents()
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_incidentsSynchronizer, ref lockWasTaken);
                // The removal loop runs over a copy for the same reason as in
                // RemoveAllWarningIncidents. Each removed fault raises one FaultDisappeared.
                var toRemoveEvents = _faults.ToArray();
                foreach (DeviceFault removingFault in toRemoveEvents)
                {
                    _faults.Remove(removingFault);
                    OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(removingFault));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_incidentsSynchronizer);
            }
        }

        /// <summary>
        /// Online and Unknown both clear the Offline fault, and OffOrOffline adds it. Any other
        /// power state leaves the fault list unchanged.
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
            else if (powerState == PowerState.OffOrOffline)
            {
                AddFaultIncident(new DeviceFault(DeviceFaultCode.Offline));
            }
        }

        /// <summary>
        /// Matching uses the list's Contains and Remove, that is, DeviceFault equality.
        /// HandlePowerStateIncidents passes a new instance on every call, so its removals depend on
        /// that equality.
        /// </summary>
        protected void RemoveFaultIncident(DeviceFault fault)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(IncidentsSynchronizer, ref lockWasTaken);
                // The Faults getter takes IncidentsSynchronizer again on the same thread. This is
                // allowed because Monitor is reentrant.
                if (Faults.Contains(fault))
                {
                    Faults.Remove(fault);
                    OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(fault));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(IncidentsSynchronizer);
            }
        }

        protected void AddFaultIncident(DeviceFault fault)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(IncidentsSynchronizer, ref lockWasTaken);
                // A fault already present is neither added again nor reported again. For example,
                // two failed connects in a row fire FaultAppeared for Offline only once.
                if (!Faults.Contains(fault))
                {
                    Faults.Add(fault);
                    OnFaultAppeared(new IncidentEventArgs<DeviceFault>(fault));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(IncidentsSynchronizer);
            }
        }

        protected void RemoveWarningIncident(DeviceWarning warning)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(IncidentsSynchronizer, ref lockWasTaken);
                if (Warnings.Contains(warning))
                {
                    Warnings.Remove(warning);
                    OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(warning));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(IncidentsSynchronizer);
            }
        }

        protected void AddWarningIncident(DeviceWarning warning)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(IncidentsSynchronizer, ref lockWasTaken);
                if (!Warnings.Contains(warning))
                {
                    Warnings.Add(warning);
                    OnWarningAppeared(new IncidentEventArgs<DeviceWarning>(warning));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(IncidentsSynchronizer);
            }
        }
        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region initialization and shutdown handling

        /// <summary>
        /// public wrapper method around impl version of it
        /// </summary>
        public void Initialize()
        {
            Trace.Write("DeviceSO.Initialize() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            // Only Unknown lets the connect run. Online or OffOrOffline, which a failed
            // InitializeImpl leaves behind, make this call return at once. Only ShutdownImpl sets
            // the state back to Unknown.
            if (this.PowerState != PowerState.Unknown)
            {
                return;
            }
            else
            {
                using (ObjectLocker ol = new ObjectLocker(this, 5000))
                {
                    try
                    {
                        // The exception handed to CheckLock is created inside the try. If it is
                        // raised here, the catch below rewraps it, so callers see
                        // DeviceConnectError for a lock timeout too.
                        ol.CheckLock(
                            new DeviceException(
                                DeviceErrorCode.DeviceError,
                                "Cannot aquire exclusive lock!"));

                        this.InitializeImpl();
                    }
                    catch (DeviceException ex)
                    {
                        DeviceHelper.TraceException("DeviceSO.Initialize()", ex, this.TraceGroup, "CDL");
                        // Every DeviceException leaves Initialize as DeviceConnectError, either as
                        // is or wrapped. Exceptions of any other type, such as those from the
                        // communication layer, pass through unchanged.
                        if (ex.Error == DeviceErrorCode.DeviceConnectError)
                        {
                            throw;
                        }
                        else
                        {
                            throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
                        }
                    }
                }
            }
            Trace.Write("DeviceSO.Initialize() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
          
        }

        /// <summary>
        /// implement shutdown of device object
        /// </summary>
        public void Shutdown()
        {
            Trace.Write("DeviceSO.Shutdown() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            using (ObjectLocker objLocker = new ObjectLocker(this, 10000))
            {
                objLocker.CheckLock(
                    new DeviceException(
                        DeviceErrorCode.DeviceError,
                        "Cannot aquire exclusive lock!"));

                this.ShutdownImpl();
            }
        }

        /// <summary>
        /// possibly overwritten by derived classes
        /// </summary>
        public virtual IAsyncResult BeginInitialize(
            Synchronizer synchronizer,
            DeviceInitializeOptions initOptions,
            System.AsyncCallback finishedCallback)
        {
            Trace.Write("DeviceSO.BeginInitialize() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            InitializeAsyncOperation initOp = new InitializeAsyncOperation(
                this,
                synchronizer,
                finishedCallback);
            // The operation is registered before it starts, so ShutdownImpl can cancel and await
            // it. It leaves the list through the timer's lease or through shutdown.
            this.AddAsyncOperation(initOp);
            initOp.BeginOperation();
            Trace.Write("DeviceSO.BeginInitialize() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
            return initOp;
        }

        /// <summary>
        /// finishes an asynchronous initialization
        /// </summary>
        public void EndInitialize(IAsyncResult result)
        {
            Trace.Write("DeviceSO.EndInitialize() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            // Only results created by BeginInitialize are accepted. The operation is disposed even
            // when EndOperation throws, but it stays listed until the timer's lease removes it.
            AsyncOperation asyncOp = result as AsyncOperation;
            if (asyncOp == null)
            {
                throw new InvalidOperationException("Wrong async result!");
            }
            try
            {
                asyncOp.EndOperation();
            }
            finally
            {
                asyncOp.Dispose();
                asyncOp = null;
            }
            Trace.Write("DeviceSO.EndInitialize() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
        }

        protected virtual bool BaseDeviceIsAlive()
        {
            bool result = this.BaseDevice.IsAlive();
            return result;
        }

        /// <summary>
        /// <see cref="BaseDevice.Connect"/>
        /// </summary>
        protected virtual void BaseDeviceConnect()
        {
            this.BaseDevice.Connect();
        }

        /// <summary>
        /// <see cref="BaseDevice.Disconnect"/>
        /// </summary>
        protected virtual void BaseDeviceDisconnect()
        {
            this.BaseDevice.Disconnect();
        }

        /// <summary>
        /// returns the state of the base device
        /// </summary>
        [Obsolete("do not use any more!")]
        protected virtual DeviceState DetermineDeviceState()
        {
            return BaseDevice.DeviceState;
        }

        /// <summary>
        /// implement real coded instructions to connect and initialize the device object
        /// </summary>
        private void InitializeImpl()
        {
            try
            {
                // The order matters. OnDeviceConnected clears the capabilities cache, and the
                // active config is written before any state changes. Online is set last, so
                // OnDeviceConnectFinished reads Online and removes the Offline fault.
                BaseDeviceConnect();
                OnDeviceConnected();

                // If  Permanent Device Config is set -> Write config now
                DeviceConfig config = this.ActiveConfig;
                if (config != null)
                {
                    ApplyConfig(config);
                }

                // Call OnDeviceInitialized the first time
                if (_firstInitialization == true)
                {
                    OnDeviceInitialized();
                    _firstInitialization = false;
                }

                SetDeviceState(this.BaseDevice.DeviceState);
                SetDeviceBusyState(DeviceBusyState.Idle);
                SetPowerState(PowerState.Online);
                OnDeviceConnectFinished();

                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("DeviceSO.InitializeImpl() - Connection established to: ");
                strBuilder.Append(this.DeviceType);
                strBuilder.Append(" / ");
                // The multi-line version string is folded into one trace line. For example,
                // "1.0\r\nBoard 2.1" becomes "1.0 / Board 2.1".
                strBuilder.Append(this.VersionString.Replace("\r\n", " / "));
                Trace.Write(strBuilder.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
            }
            catch
            {
                // On any failure the device is disconnected and marked OffOrOffline before the
                // exception is rethrown. OnDeviceDisconnectFinished then sees OffOrOffline and
                // adds the Offline fault.
                OnDeviceDisconnecting();
                BaseDeviceDisconnect();
                SetDeviceState(DeviceState.Unknown);
                SetDeviceBusyState(DeviceBusyState.Idle);
                SetPowerState(PowerState.OffOrOffline);
                OnDeviceDisconnectFinished();
                throw;
            }
        }

        /// <summary>
        /// implement real coded instructions to disconnect the device
        /// </summary>
        private void ShutdownImpl()
        {
            // Any exception in these steps is swallowed. The remaining steps are skipped and
            // Shutdown still returns normally.
            try
            {
                // Keep-alive is switched off first so that the timer's CheckDeviceConnection does
                // not reconnect the device while it is being shut down.
                this.SetConnectionCheckEnabled(false);

                // Updates State on Shutdown
                this.EndAllRunningAsyncOperations();
                OnDeviceDisconnecting();
                BaseDeviceDisconnect();
                // Unlike the failure paths, everything goes back to Unknown. That lets Initialize
                // connect again, and Unknown removes the Offline fault in
                // OnDeviceDisconnectFinished.
                SetDeviceState(DeviceState.Unknown);
                SetDeviceBusyState(DeviceBusyState.Unknown);
                SetPowerState(PowerState.Unknown);
                OnDeviceDisconnectFinished();
                // The active config is forgotten, so the next Initialize does not write it to the
                // device unless a config is activated again.
                _actualDeviceConfig = null;
                _firstInitialization = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// checks if the base device is alive, returns false if the base device
        /// could not be locked in time
        /// </summary>
        public bool IsAlive()
        {
            bool alive = false;
            // The base device's synchronizer is tried for 1400. A false result therefore means
            // either that the device did not answer or that the lock was busy.
            using (ObjectLocker objLocker = new ObjectLocker(this.BaseDevice.Synchronizer, 1400))
            {
                if (objLocker.IsLocked())
                {
                    alive = this.BaseDeviceIsAlive();
                }
            }
            return alive;
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region device capabilities

        public DeviceCapabilities Capabilities
        {
            get
            {
                // CreateDeviceCapabilities runs on the first read after each connect, because
                // OnDeviceConnected clears the cache. No lock guards this check.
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
        /// default implementation
        /// </summary>
        protected virtual DeviceCapabilities CreateDeviceCapabilities()
        {
            return new DeviceCapabilities(); // default capabilities
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region device configuration

        internal void ApplyInitialDeviceConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "device config instance must not be null instance!");
            }
            // The config is only stored here, not written to the device. The next InitializeImpl
            // applies it.
            if (IsActiveConfig(config) == false)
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
            bool result = false;
            // Configs are compared by identity. A different instance with the same content counts
            // as a new config.
            if (_actualDeviceConfig != null && ReferenceEquals(_actualDeviceConfig, config) == true)
            {
                result = true;
            }
            return result;
        }

        public void ActivateDeviceConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            // Activating the config that is already active does nothing. A new config is written
            // at once only if the base device answers. Otherwise it waits for the next
            // InitializeImpl.
            if (this.IsActiveConfig(config) == false)
            {
                _actualDeviceConfig = config;

                // immediately apply config if device is alive
                if (this.BaseDeviceIsAlive() == true)
                {
                    this.ApplyConfig(config);
                }
            }
        }

        /// <summary>
        /// The base implementation only rejects null. InitializeImpl and ActivateDeviceConfig never
        /// pass null.
        /// </summary>
        protected virtual void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
        }

        public DeviceConfig ActiveConfig
        {
            get
            {
                return _actualDeviceConfig;
            }
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region async operation handling

        /// <summary>
        /// add an item to list of async operations
        /// </summary>
        protected void AddAsyncOperation(AsyncOperation asyncOperation)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_asyncOperationsRunning, ref lockWasTaken);
                // Null and duplicate entries are ignored.
                if (asyncOperation != null && !_asyncOperationsRunning.Contains(asyncOperation))
                {
                    _asyncOperationsRunning.Add(asyncOperation);
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_asyncOperationsRunning);
            }
        }

        /// <summary>
        /// remove the given operation from the store
        /// </summary>
        protected void RemoveAsyncOperation(IAsyncResult ar)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_asyncOperationsRunning, ref lockWasTaken);
                // A result that is not an AsyncOperation, such as the read Task, is ignored.
                AsyncOperation removingOperation = ar as AsyncOperation;
                if (removingOperation != null)
                {
                    if (_asyncOperationsRunning.Contains(removingOperation))
                    {
                        _asyncOperationsRunning.Remove(removingOperation);
                    }
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_asyncOperationsRunning);
            }
        }

        /// <summary>
        /// remove the given operation from the store
        /// </summary>
        protected void RemoveAsyncOperation(AsyncOperation asyncOperation)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_asyncOperationsRunning, ref lockWasTaken);
                if (asyncOperation != null && _asyncOperationsRunning.Contains(asyncOperation))
                {
                    _asyncOperationsRunning.Remove(asyncOperation);
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_asyncOperationsRunning);
            }
        }

        /// <summary>
        /// remove all finished operations from the store
        /// </summary>
        private void RemoveAllFinishedAsyncOperations()
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_asyncOperationsRunning, ref lockWasTaken);
                if (_asyncOperationsRunning.Count > 0)
                {
                    // The loop runs over a copy because RemoveAsyncOperation changes the list.
                    // Re-entering the list's lock inside the loop is allowed.
                    AsyncOperation[] operations = new AsyncOperation[_asyncOperationsRunning.Count];
                    _asyncOperationsRunning.CopyTo(operations);
                    foreach (AsyncOperation asyncOperation in operations)
                    {
                        if (asyncOperation.IsCompleted)
                        {
                            this.RemoveAsyncOperation(asyncOperation);
                            // The Disposed check avoids a second Dispose, because EndInitialize
                            // disposes an operation while it is still listed.
                            if (asyncOperation.Disposed == false)
                            {
                                asyncOperation.Dispose();
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_asyncOperationsRunning);
            }
        }

        /// <summary>
        /// signal all async operations to finish
        /// </summary>
        private void SignalAllAsyncOperationsToFinish()
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_asyncOperationsRunning, ref lockWasTaken);
                // This enumerates the live list under its lock. CancelAsnyc must not add
                // operations to or remove them from this list, or the enumeration throws.
                foreach (AsyncOperation asyncOperation in _asyncOperationsRunning)
                {
                    // sets wait handle signal if exists
                    asyncOperation.CancelAsnyc();
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_asyncOperationsRunning);
            }
        }

        /// <summary>
        /// wait until all operations has finished
        /// </summary>
        private void WaitUntilAllAsyncOperationsFinished()
        {
            // This polls every 50 ms and releases the lock between polls so that operations can
            // complete. It has no timeout and returns only when every listed operation reports
            // IsCompleted.
            while (true)
            {
                int asyncRunningCount = 0;
                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(_asyncOperationsRunning, ref lockWasTaken);
                    asyncRunningCount = 0;
                    foreach (AsyncOperation asyncOperation in _asyncOperationsRunning)
                    {
                        if (asyncOperation.IsCompleted == false)
                        {
                            asyncRunningCount++;
                        }
                    }
                    if (asyncRunningCount == 0)
                    {
                        break;
                    }
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_asyncOperationsRunning);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// remove all finished async operations from the list 
        /// if they have finished some time ago.
        /// </summary>
        private void ReleaseFinishedAsyncOperations(int leaseTime)
        {
            // A completed operation stays listed until leaseTime has passed since its
            // CompletedTimeStamp. The timer passes 15000. Until then EndInitialize can still end
            // and dispose it.
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_asyncOperationsRunning, ref lockWasTaken);
                if (_asyncOperationsRunning.Count > 0)
                {
                    // create a copy of the list to let the list alone
                    // while query on it
                    AsyncOperation[] operations = new AsyncOperation[_asyncOperationsRunning.Count];
                    _asyncOperationsRunning.CopyTo(operations);
                    DateTime now = DateTime.Now;
                    foreach (AsyncOperation asyncOperation in operations)
                    {
                        if (asyncOperation.IsCompleted)
                        {
                            DateTime completedTimeStamp = asyncOperation.CompletedTimeStamp;
                            if (TimeHelper.IsTimeExpired(completedTimeStamp, leaseTime))
                            {
                                RemoveAsyncOperation(asyncOperation);
                                if (asyncOperation.Disposed == false)
                                {
                                    asyncOperation.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_asyncOperationsRunning);
            }
        }

        /// <summary>
        /// OVERWRITTEN
        /// </summary>
        protected virtual void EndAllRunningAsyncOperations()
        {
            // The read task is a Task, not an AsyncOperation, and is not in the operations list.
            // It is therefore stopped separately, before the listed operations.
            EndStillRunningReadTicketAsyncOperation();
            this.EndAllStillRunningAsyncOperations();
        }

        internal void EndAllStillRunningAsyncOperations()
        {
            this.SignalAllAsyncOperationsToFinish();
            this.WaitUntilAllAsyncOperationsFinished();
            this.RemoveAllFinishedAsyncOperations();
        }

        #endregion
        //++++++++++++++++++++++++++++++++++++++++++++++
        #region start read ticket stuff

        /// <summary>
        /// starts reading a ticket within a background task
        /// </summary>
        protected IAsyncResult StartReadTicketImpl(TicketFeedParams feedParams, DataCarrierReadParams readParams, Action<DataCarrierReadEventArgs> finishedAction)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            // Ticket reading requires the derived class itself to implement IDataCarrierReader.
            // The task calls back into this instance.
            if (!(this is IDataCarrierReader))
            {
                throw new InvalidOperationException("device is not a data carrier reader!");
            }

            Trace.Write("DeviceSO.StartReadTicketImpl() entered", TraceLevel.Info, "DeviceSO", "CDL");

            CancellationTokenSource tokenSource;
            Task<DataCarrier> task;

            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_readTaskSynchronizer, ref lockWasTaken);
                // Only one read task exists at a time. While one is stored, this call starts
                // nothing, ignores the new parameters and finishedAction, and returns the stored
                // task.
                if (_readTask == null)
                {
                    // Busy is set before the task starts. The read finishing on its own does not
                    // set Idle here. StopReadTicketImpl, InitializeImpl and the disconnect paths
                    // do.
                    SetDeviceBusyState(DeviceBusyState.Busy);

                    tokenSource = new CancellationTokenSource();
                    task = this.CreateReadTicketTask((IDataCarrierReader)this, tokenSource, feedParams, readParams, finishedAction);
                    task.Start();
                    Thread.Sleep(1);

                    _readTask = task;
                    _readTaskCancelTokenSource = tokenSource;

                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_readTaskSynchronizer);
            }

            Trace.Write("DeviceSO.StartReadTicketImpl() entered", TraceLevel.Info, "DeviceSO", "CDL");

            return _readTask;
        }

        /// <summary>
        /// Create read ticket task which does token cancel check and read
        /// </summary>
        private Task<DataCarrier> CreateReadTicketTask(IDataCarrierReader reader, CancellationTokenSource cancelTokenSource, TicketFeedParams feedParams, DataCarrierReadParams readParams, Action<DataCarrierReadEventArgs> finishedAction)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (cancelTokenSource == null)
            {
                throw new ArgumentNullException("cancelTokenSource");
            }

            Trace.Write("DeviceSO.CreateReadTicketTask() entered", TraceLevel.Info, "DeviceSO", "CDL");

            Task<DataCarrier> task = new Task<DataCarrier>(() =>
            {
                DataCarrier readCarrier = null;
                // The read is retried until it succeeds or cancellation is requested. Read
                // exceptions never leave the task, so its result is a carrier or null.
                while (!cancelTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        var result = reader.ReadDataCarrier(feedParams, readParams, 777);
                        readCarrier = result.DataCarrier;
                        break;
                    }
                    catch (DeviceException dex)
                    {
                        // After a DeviceException the next attempt waits 22 ms if no ticket was
                        // present and 200 ms for any other error. Communication and other
                        // exceptions wait 300 ms.
                        if (dex.Error == DeviceErrorCode.NoTicket)
                        {
                            Thread.Sleep(22);
                        }
                        else
                        {
                            Thread.Sleep(200);
                        }
                    }
                    catch (CommunicationException)
                    {
                        // This clause has to stay above catch (Exception), which would otherwise
                        // shadow it.
                        Thread.Sleep(300);
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(300);
                    }
                }
                // The result is null when cancellation was requested before any read succeeded.
                return readCarrier;
            }, cancelTokenSource.Token);

            // create continuation method which gets called when read is finished
            task.ContinueWith((Task obj) =>
            {
                // The callback gets null as the first argument and the task result, which may
                // be null. Afterwards the stored task and token source are released, so the
                // next StartReadTicketImpl can start a new read.
                if (finishedAction != null)
                {
                    finishedAction.Invoke(new DataCarrierReadEventArgs(null, task.Status == TaskStatus.RanToCompletion ? task.Result : null));
                }
                lock (_readTaskSynchronizer)
                {
                    DisposeTaskAndCancelTokenSource();
                }
            });

            Trace.Write("DeviceSO.CreateReadTicketTask() finished", TraceLevel.Info, "DeviceSO", "CDL");

            return task;
        }

        /// <summary>
        /// This method takes no lock of its own.
        /// </summary>
        private void DisposeTaskAndCancelTokenSource()
        {
            if (_readTask != null)
            {
                this._readTask.Dispose();
                this._readTask = null;
            }
            if (_readTaskCancelTokenSource != null)
            {
                this._readTaskCancelTokenSource.Dispose();
                this._readTaskCancelTokenSource = null;
            }
        }

        /// <summary>
        /// cancels the running read ticket task and waits until it has finished
        /// </summary>
        protected void StopReadTicketImpl()
        {
            Trace.Write("DeviceSO.StopReadTicketImpl() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            bool lockWasTaken = false;
            try
            {
                // EndStillRunningReadTicketAsyncOperation already holds this lock when it calls
                // in. Monitor reentrancy makes the second Enter succeed.
                Monitor.Enter(_readTaskSynchronizer, ref lockWasTaken);
                
                try
                {
                    if (_readTaskCancelTokenSource != null)
                    {
                        // After Cancel, Wait returns only once the loop sees the token, that is,
                        // after the current ReadDataCarrier call has returned. Any exception from
                        // Wait is traced, and Idle is set regardless.
                        _readTaskCancelTokenSource.Cancel();
                    }
                    if (_readTask != null)
                    {
                        _readTask.Wait();
                    }
                    
                }
                catch (Exception exc)
                {
                    Trace.Write("DeviceSO.StopReadTicketImpl() error - " + exc.Message, TraceLevel.Error, this.TraceGroup, "CDL");
                }
                finally
                {
                    this.SetDeviceBusyState(DeviceBusyState.Idle);
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_readTaskSynchronizer);
            }
            Trace.Write("DeviceSO.StopReadTicketImpl() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
        }

        protected IAsyncResult ReadTicketAsyncOperationImpl
        {
            get 
            {
                bool lockWasTaken = false;
                IAsyncResult result;
                try
                {
                    Monitor.Enter(_readTaskSynchronizer, ref lockWasTaken);
                    // The read Task is returned as its IAsyncResult, or null if no read is stored.
                    result = this._readTask;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_readTaskSynchronizer);
                }
                return result;
            }
        }

        /// <summary>
        /// Every exception is swallowed so that shutdown continues even when stopping the read
        /// fails.
        /// </summary>
        internal void EndStillRunningReadTicketAsyncOperation()
        {
            try
            {
                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(_readTaskSynchronizer, ref lockWasTaken);
                    StopReadTicketImpl();
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_readTaskSynchronizer);
                }
            }
            catch
            {
            }
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region IDisposable Membera

        protected bool Disposed
        {
            get
            {
                return this._disposed;
            }
        }

        /// <summary>
        /// cleanup
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// cleanup
        /// </summary>
        /// <param name="disposing">true for disposing member, not for finalization</param>
        protected virtual void Dispose(bool disposing)
        {
            // The timer is stopped first, and StopTimer waits for a running tick, so no connection
            // check touches the base device while it is being disposed. This object disposes the
            // base device it exposes.
            if (this._disposed == false)
            {
                if (disposing)
                {
                    // free managed resources and event handlers
                    this.StopTimer();
                    ClearAllIncidents();

                    if (BaseDevice != null)
                    {
                        BaseDevice.Dispose();
                    }
                }
            }
            // The flag is set on both paths, so a later Dispose or the finalizer does nothing
            // more.
            _disposed = true;
        }

        /// <summary>
        /// cleanup
        /// </summary>
        ~DeviceSO()
        {
            // The finalizer path releases nothing. Managed members are left to their own
            // finalizers.
            this.Dispose(false);
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region common content of device notification events        

        public event EventHandler<NotifySentEventArgs> NotifySent;

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public event EventHandler<ErrorDetectedEventArgs> ErrorDetected;

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region common device notification events - fire events
        
        /// <summary>
        /// overwritten
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected virtual void OnNotifySent(NotifySentEventArgs args)
        {
            EventsHelper.FireAsync(this.NotifySent, this, args);
        }

        /// <summary>
        /// fire event <see cref="StateChanged"/>
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected virtual void OnStateChanged(StateChangedEventArgs args)
        {
            EventsHelper.FireAsync(this.StateChanged, this, args);
        }

        /// <summary>
        /// fire event <see cref="ErrorDetected"/>
        /// </summary>
        protected virtual DialogResult OnErrorDetected(ErrorDetectedEventArgs args)
        {
            // This uses Fire rather than FireAsync because args.DialogResult is read right
            // afterwards. That is how a handler's answer gets back to the caller.
            EventsHelper.Fire(this.ErrorDetected, this, args);
            return args.DialogResult;
        }

        #endregion
        //++++++++++++++++++++++++++++++++++++++++++++++
        #region event handling - forwardings from base device

        /// <summary>
        /// OVERWRITTEN
        /// </summary>
        private void BaseDevice_ErrorDetected(object sender, ErrorDetectedEventArgs args)
        {
            this.OnErrorDetected(args);
        }

        /// <summary>
        /// OVERWRITTEN
        /// </summary>
        private void BaseDevice_NotifySent(object sender, NotifySentEventArgs args)
        {
            this.OnNotifySent(args);
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region properties

        /// <summary>
        /// readonly <see cref="IDevice.Communication"/>
        /// </summary>
        public Communication Communication
        {
            get
            {
                return this.BaseDevice.Communication;
            }
        }

        /// <summary>
        /// this method has to be overwritten by derived device classes to accept
        /// different interface or not. e.g. a device may be accepted on a CaasCommunication
        /// only and does not accepted on a SimpleCommunication interface
        /// </summary>
        public virtual bool IsValidDeviceComm(Communication comm)
        {
            // The default accepts any communication.
            return true;
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region connection checks        

        /// <summary>
        /// provides abilite do derive from this class and use the connection check methods below
        /// </summary>
        protected TimeSpan ConnectionCheckInterval
        {
            get
            {
                bool lockWasTaken = false;
                TimeSpan result;
                try
                {
                    Monitor.Enter(_connectionCheckSynchronizer, ref lockWasTaken);
                    result = _connectionCheckInterval;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_connectionCheckSynchronizer);
                }
                return result;
            }
        }

        /// <summary>
        /// sets the last check time to now
        /// </summary>
        protected void SetDeviceChecked()
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_connectionCheckSynchronizer, ref lockWasTaken);
                _connectionCheckLastCheck = DateTime.Now;
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_connectionCheckSynchronizer);
            }
        }

        /// <summary>
        /// compares current (now) date and time with the date and time from last check
        /// </summary>
        protected bool IsConnectionCheckIntervalElapsed()
        {
            TimeSpan spanSinceLastCheck;
            bool lockWasTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_connectionCheckSynchronizer, ref lockWasTaken);
                // _connectionCheckLastCheck starts at DateTime.MinValue, so the first check is
                // always due. With the 2345 ms interval and the 2500 ms timer period, a check
                // recorded at tick n is 2500 ms old at tick n+1, so a check falls due on every
                // tick.
                spanSinceLastCheck = DateTime.Now - _connectionCheckLastCheck;
                result = spanSinceLastCheck > _connectionCheckInterval;
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_connectionCheckSynchronizer);
            }
            return result;
        }

        internal bool IsConnectionCheckEnabled()
        {
            bool lockWasTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_connectionCheckSynchronizer, ref lockWasTaken);
                result = _connectionCheckEnabled;
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_connectionCheckSynchronizer);
            }
            return result;
        }

        internal void SetConnectionCheckEnabled(bool enabled)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_connectionCheckSynchronizer, ref lockWasTaken);
                _connectionCheckEnabled = enabled;
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_connectionCheckSynchronizer);
            }
        }

        /// <summary>
        /// if a check is due and the locks can be acquired, performs the connection check
        /// </summary>
        private void CheckDeviceConnection()
        {
            // check if device service object is to enabled to do this now
            if (!IsConnectionCheckEnabled())
            {
                return;
            }

            if (!IsConnectionCheckIntervalElapsed())
            {
                return;
            }
            // Both locks are only tried briefly, for 10 and 100. If Initialize, Shutdown or a
            // low-level command holds them, this tick is skipped without updating the last-check
            // time, so the check is tried again on the next tick.
            using (ObjectLocker objLocker = new ObjectLocker(this, 10))
            {
                if (objLocker.IsLocked())
                {
                    // we want to only do the check if the device's low
                    // level services are not busy, immediately test this now and call return 
                    // if not possible to lock
                    using (ObjectLocker localObjLocker = new ObjectLocker(this.BaseDevice.Synchronizer, 100))
                    {
                        if (localObjLocker.IsLocked())
                        {
                            Trace.Write("DeviceSO.CheckDeviceConnection() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
                            try
                            {
                                Trace.Write("DeviceSO.CheckDeviceConnection() now for " + this.BaseDevice.DeviceName, TraceLevel.Verbose, this.BaseDevice.TraceGroup, "CDL");
                                this.CheckDeviceConnectionImpl();
                            }
                            catch (Exception e)
                            {
                                Trace.Write("DeviceSO.CheckDeviceConnection() failed for " + this.BaseDevice.DeviceName + ": " + e.Message, TraceLevel.Info, this.BaseDevice.TraceGroup, "CDL");
                            }
                            finally
                            {
                                // The check time is recorded even when the check or reconnect
                                // throws. A failing reconnect is therefore retried only after
                                // ConnectionCheckInterval, not on every tick.
                                SetDeviceChecked();
                            }
                        }
                        else
                        {
                            Trace.Write("DeviceSO.CheckDeviceConnection() failed - any low level commands are still running for " + this.BaseDevice.DeviceName, TraceLevel.Info, this.BaseDevice.TraceGroup, "CDL");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// we only test if the device is alive. if not we try to reconnect and update state
        /// </summary>
        private void CheckDeviceConnectionImpl()
        {
            // This calls InitializeImpl directly, bypassing Initialize's PowerState guard and its
            // exception rewrapping. A failed reconnect leaves PowerState at OffOrOffline and
            // throws into CheckDeviceConnection, which only traces it.
            bool deviceIsAlive = this.BaseDeviceIsAlive();
            if (deviceIsAlive == false)
            {
                Trace.Write("DeviceSO.CheckDeviceConnectionImpl() is forcing a reconnect now!", TraceLevel.Info, this.BaseDevice.TraceGroup, "CDL");
                
                OnDeviceDisconnecting();
                BaseDeviceDisconnect();
                SetDeviceState(DeviceState.Unknown);
                SetDeviceBusyState(DeviceBusyState.Idle);
                // OffOrOffline is set before OnDeviceDisconnectFinished, so the Offline fault is
                // added. A successful InitializeImpl then sets Online and removes it again.
                SetPowerState(PowerState.OffOrOffline);
                OnDeviceDisconnectFinished();
                // The pause separates the disconnect from the new connect attempt by 300.
                Thread.Sleep(300);
                this.InitializeImpl();
            }
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region client objects

        public void ActivateKeepAliveService()
        {
            // This only switches the flag. The timer keeps ticking and simply skips the connection
            // check while the flag is off.
            SetConnectionCheckEnabled(true);
        }

        public void DeactivateKeepAliveService()
        {
            SetConnectionCheckEnabled(false);
        }

        /// <summary>
        /// returns the client devices connected to this service object
        /// </summary>
        public ICollection ConnectedClients
        {
            get
            {
                bool lockWasTaken = false;
                ICollection result;
                try
                {
                    Monitor.Enter(_connectedClients, ref lockWasTaken);
                    // The live list is returned. Code that enumerates it must lock on the returned
                    // object, which is the same lock target used here.
                    result = _connectedClients;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_connectedClients);
                }
                return result;
            }
        }

        /// <summary>
        /// adds an instance
        /// </summary>
        public void AddToObjectTable(IDevice deviceToAdd)
        {
            if (deviceToAdd == null)
            {
                throw new ArgumentNullException("deviceToAdd");
            }
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_connectedClients, ref lockWasTaken);
                // The same client may be added more than once. Each RemoveFromObjectTable call
                // removes one occurrence.
                _connectedClients.Add(deviceToAdd);
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_connectedClients);
            }
        }

        /// <summary>
        /// removes instance
        /// </summary>
        public void RemoveFromObjectTable(IDevice deviceToRemove)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_connectedClients, ref lockWasTaken);
                if (_connectedClients.Contains(deviceToRemove))
                {
                    _connectedClients.Remove(deviceToRemove);
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_connectedClients);
            }
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region claim handling        

        public bool ClaimDevice(object claimingDevice, int timeout)
        {
            bool result = false;
            // WaitUntilReleased only polls, and another client can claim in the meantime. The
            // check under the claim lock decides, and a lost race returns false.
            bool aquiredLock = this.WaitUntilReleased(timeout);
            if (aquiredLock == true)
            {
                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(_claimingDeviceSynchronizer, ref lockWasTaken);
                    // A claim is not reentrant. A client that already holds the claim and calls
                    // again waits the full timeout and gets false.
                    if (_claimingDevice == null)
                    {
                        _claimingDevice = claimingDevice;
                        result = true;
                    }
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_claimingDeviceSynchronizer);
                }
            }
            else
            {
                Trace.Write("DeviceSO.ClaimDevice() failed - could not acquire lock within timeout", TraceLevel.Warning, this.TraceGroup, "CDL");
            }

            if (result == false) Trace.Write("DeviceSO.ClaimDevice() failed - service object not claimed", TraceLevel.Warning, this.TraceGroup, "CDL");
            else Trace.Write("DeviceSO.ClaimDevice() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");

            return result;
        }

        public void ReleaseDevice(object claimingDevice)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_claimingDeviceSynchronizer, ref lockWasTaken);
                // Only the current claimant, compared by reference, can release. Calls from anyone
                // else are ignored without any message.
                if (_claimingDevice != null && _claimingDevice == claimingDevice)
                {
                    _claimingDevice = null;
                    Trace.Write("DeviceSO.ReleaseDevice() finished - service object released", TraceLevel.Verbose, this.TraceGroup, "CDL");
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_claimingDeviceSynchronizer);
            }
        }

        public bool IsClaimed()
        {
            bool lockWasTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_claimingDeviceSynchronizer, ref lockWasTaken);
                result = _claimingDevice != null;
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_claimingDeviceSynchronizer);
            }
            return result;
        }

        public bool IsClaimed(object clientDevice)
        {
            bool lockWasTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_claimingDeviceSynchronizer, ref lockWasTaken);
                result = (_claimingDevice != null && _claimingDevice == clientDevice);
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_claimingDeviceSynchronizer);
            }
            return result;
        }

        private bool WaitUntilReleased(int timeout)
        {
            bool result = false;
            DateTime startCheckTime = DateTime.Now;
            // The claim state is polled every 222 ms, so a release may be noticed up to 222 ms
            // late.
            while (!TimeHelper.IsTimeExpired(startCheckTime, timeout))
            {
                if (this.IsClaimed())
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
        //++++++++++++++++++++++++++++++++++++++++++++++
        #region global state and state changes

        /// <summary>
        /// obtain the current power state of the device
        /// </summary>
        public PowerState PowerState
        {
            get
            {
                bool lockWasTaken = false;
                PowerState result;
                try
                {
                    Monitor.Enter(_devicePowerStateSynchronizer, ref lockWasTaken);
                    result = _devicePowerState;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_devicePowerStateSynchronizer);
                }
                return result;
            }
        }

        /// <summary>
        /// update the power state of the device
        /// </summary>
        public void SetPowerState(PowerState newPowerState)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_devicePowerStateSynchronizer, ref lockWasTaken);
                // A state change is raised only when the value actually changes, and it is raised
                // while the power state lock is held. The trace text names BaseDevice.SetOnline
                // for every power state.
                if (_devicePowerState != newPowerState)
                {
                    Trace.Write("BaseDevice.SetOnline: from " + _devicePowerState.ToString() + " -> " + newPowerState.ToString(), TraceLevel.Verbose, this.TraceGroup, "CDL");
                    _devicePowerState = newPowerState;
                    OnStateChanged(new PowerStateChangedEventArgs(this, _devicePowerState));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_devicePowerStateSynchronizer);
            }
        }

        /// <summary>
        /// returns true if the power state of the device is online
        /// </summary>
        public bool IsOnline()
        {
            bool lockWasTaken = false;
            bool result;
            try
            {
                Monitor.Enter(_devicePowerStateSynchronizer, ref lockWasTaken);
                // Only Online counts as online. Unknown and OffOrOffline both give false.
                result = (_devicePowerState == PowerState.Online);
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_devicePowerStateSynchronizer);
            }
            return result;
        }

        /// <summary>
        /// obtain the current busy device state which relfects if the device class is
        /// waiting for receiving responses or does request processing in progress.
        /// </summary>
        public DeviceBusyState DeviceBusyState
        {
            get
            {
                bool lockWasTaken = false;
                DeviceBusyState result;
                try
                {
                    Monitor.Enter(_deviceBusyStateSynchronizer, ref lockWasTaken);
                    result = _deviceBusyState;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_deviceBusyStateSynchronizer);
                }
                return result;
            }
        }

        /// <summary>
        /// update the busy state of the device
        /// </summary>
        public void SetDeviceBusyState(DeviceBusyState newState)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_deviceBusyStateSynchronizer, ref lockWasTaken);
                // A busy state change is raised only when the value changes.
                if (newState != _deviceBusyState)
                {
                    Trace.Write("DeviceSO.SetBusyDeviceState: from " + _deviceBusyState.ToString() + " -> " + newState.ToString(), TraceLevel.Verbose, this.TraceGroup, "CDL");
                    _deviceBusyState = newState;
                    OnStateChanged(new ActivityStateChangedEventArgs(this, newState));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_deviceBusyStateSynchronizer);
            }
        }

        /// <summary>
        /// obtain the current device state which reflects the device mode instead of eg the paper sensor
        /// </summary>
        public DeviceState DeviceState
        {
            get
            {
                bool lockWasTaken = false;
                try
                {
                    Monitor.Enter(_deviceStateSynchronizer, ref lockWasTaken);
                    return _deviceState;
                }
                finally
                {
                    if (lockWasTaken) Monitor.Exit(_deviceStateSynchronizer);
                }
            }
        }

        /// <summary>
        /// update the device state
        /// </summary>
        public void SetDeviceState(DeviceState newState)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_deviceStateSynchronizer, ref lockWasTaken);
                // A device state change is raised only when the value changes.
                if (newState != _deviceState)
                {
                    Trace.Write("DeviceSO.SetDeviceState: from " + _deviceState.ToString() + " -> " + newState.ToString(), TraceLevel.Verbose, this.TraceGroup, "CDL");
                    _deviceState = newState;
                    OnStateChanged(new DeviceStateChangedEventArgs(this, newState));
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_deviceStateSynchronizer);
            }
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region simple state interface

        /// <summary>
        /// subscribes to the notifications of the base device
        /// </summary>
        protected virtual void OnDeviceCreated()
        {
            // This class subscribes only when RaiseDeviceCreatedEvent is called.
            // OnDeviceDestroying removes the handlers with new delegate instances, which works
            // because delegates compare equal by target and method.
            BaseDevice.NotifySent += new EventHandler<NotifySentEventArgs>(BaseDevice_NotifySent);
            BaseDevice.ErrorDetected += new EventHandler<ErrorDetectedEventArgs>(BaseDevice_ErrorDetected);            
        }

        protected virtual void OnDeviceConnected()
        {
            // clears cache to force a new device information retrieval
            // next time device capabilities property is accessed
            this.ClearCapabilitiesCache();
        }

        protected virtual void OnDeviceInitialized()
        {
        }

        protected virtual void OnDeviceConnectFinished()
        {
            // InitializeImpl sets the power state before calling this. Overrides must call the
            // base method to keep the Offline fault in line with PowerState.
            HandlePowerStateIncidents(this.PowerState);
        }

        protected virtual void OnDeviceDisconnecting()
        {
        }

        protected virtual void OnDeviceDisconnectFinished()
        {
            // The disconnect paths set PowerState before calling this, so OffOrOffline adds the
            // Offline fault and Unknown removes it.
            HandlePowerStateIncidents(this.PowerState);
        }

        /// <summary>
        /// unsubscribes from the notifications of the base device
        /// </summary>
        public virtual void OnDeviceDestroying()
        {
            BaseDevice.NotifySent -= new EventHandler<NotifySentEventArgs>(BaseDevice_NotifySent);
            BaseDevice.ErrorDetected -= new EventHandler<ErrorDetectedEventArgs>(BaseDevice_ErrorDetected);
        }

        /// <summary>
        /// calls <see cref="OnDeviceCreated"/>
        /// </summary>
        public void RaiseDeviceCreatedEvent()
        {
            this.OnDeviceCreated();
        }

        #endregion

        //++++++++++++++++++++++++++++++++++++++++++++++
        #region timer handling

        protected void StartTimer(int dueTime, int interval)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_timerSynchronizer, ref lockWasTaken);
                // The first call creates the timer with dueTime. Later calls ignore dueTime and
                // restart with interval as the due time as well. The constructor's
                // StartTimer(8500, 2500) gives a first tick at 8.5 s and then one every 2.5 s.
                if (_timer == null)
                {
                    _timer = new Timer(new TimerCallback(this.Timer_Elapsed), null, dueTime, interval);
                    _timerEnabled = true;
                }
                else
                {
                    _timer.Change(interval, interval);
                    _timerEnabled = true;
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_timerSynchronizer);
            }
        }

        protected void StopTimer()
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_timerSynchronizer, ref lockWasTaken);
                // The flag is cleared under the same lock that Timer_Elapsed takes. A callback
                // already queued by the timer therefore sees false and does nothing once this
                // method returns.
                _timerEnabled = false;
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_timerSynchronizer);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The whole callback holds _timerSynchronizer, so
        /// overlapping ticks run one after another, and StopTimer blocks until a running tick,
        /// including a slow reconnect, has finished.
        /// </summary>
        private void Timer_Elapsed(object state)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_timerSynchronizer, ref lockWasTaken);
                if (_timerEnabled)
                {
                    try
                    {
                        // Both steps run every tick while the timer is enabled. Completed async
                        // operations are dropped 15000 after completion, then the keep-alive check
                        // runs. Every exception is swallowed here because an exception escaping a
                        // thread-pool timer callback would end the process.
                        ReleaseFinishedAsyncOperations(15000);
                        CheckDeviceConnection();
                    }
                    catch
                    {
                    }   
                }
            }
            finally
            {                
                if (lockWasTaken) Monitor.Exit(_timerSynchronizer);
            }
        }

        #endregion
    }
}
