using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Provides the base implementation for device handling.
    /// </summary>
    
    public 
        abstract 
        class BaseDevice 
        : IDisposable
    {
        #region Attributes

        private DeviceConfig _config;
        private Communication _comm;
        private bool _disposed;
        private DeviceState _deviceState;
        private ConnectionState _connectionState;
        private bool _bootKernel;
        /// <summary>
        /// Zero marks the ID as not yet created, so an ID that really is 0 is never kept and
        /// CreateUniqueID runs again on every read of UniqueID.
        /// </summary>
        private ulong _uniqueIdCache;

        #endregion
        #region Virtual methods

        /// <summary>
        /// Factory method for creating the device type information.
        /// </summary>
        /// <returns>The newly created DeviceTypeInfo instance.</returns>
        protected abstract DeviceTypeInformation CreateTypeInformation();

        /// <summary>
        /// Factory method for creating the serial number information. This abstract method will be called on 
        /// device demand (on getter property <see cref="SerialNumberInfo"/>.
        /// </summary>
        /// <returns>The collection of serial number informations.</returns>
        protected abstract 
            IList<SerialNumberInfo> CreateSerialNumberInfoCollection();

        /// <summary>
        /// Factory method for creating the version info collection. This abstract method will be called on 
        /// device demand (on getter property <see cref="VersionInfo"/>.
        /// </summary>
        /// <returns>The collection interface of the version infos.</returns>
        protected abstract 
            IList<VersionInfo> CreateVersionInfoCollection();

        /// <summary>
        /// Checks whether the device is really accessible, also if the internal indicator
        /// of being connected is still active.
        /// </summary>
        /// <returns>
        ///		<c>True</c> if the device is really alive, otherwise <c>false</c>.
        /// </returns>
        public abstract bool IsAlive();

        /// <summary>
        /// It connects the communication stack and initialises device state and types.
        /// </summary>
        public abstract void Connect();

        public abstract void ConnectImpl();

        /// <summary>
        /// It disconnects the device.
        /// </summary>
        public abstract void Disconnect();

        #endregion
        #region Protected methods 

        /// <summary>
        /// Returns the trace group of the device
        /// </summary>
        /// <returns>The trace group</returns>
        public abstract string TraceGroup
        {
            get;
        }
        
        /// <summary>
        /// This abstract method is used to create a universal unique device ID that can be used to compare instances.
        /// This method is enforced to be called only once during creation of an instance!
        /// So it should be possible to ignore the current state of the device and just focus on the settings. This may
        /// be especially true for types that overwrite the notifier flag option!
        /// The main purpose of this ID is to be able to compare device instances that can be activated on different
        /// pieces of hardware so that not only does the settings and the type have to match. The hardware in fact 
        /// has to be equal too - but read just once in order to optimize performance.
        /// 
        /// This UniqueId is wanted due to the issue that there is the possibilty having more than one SDM for example
        /// running with COM1 as comm-port. But the overall system can only handle one device running via COM1 and also
        /// this device is the only one that has to be used any other ones have to be rejected. But of course a new one
        /// with different ports or differen hardware is okay.
        /// </summary>
        /// <returns>The created UniqueId. It will get cached, so the method above will be called only once!</returns>
        public abstract ulong CreateUniqueID();

        #endregion
        #region Virtual event handler

        /// <summary>
        /// This event is fired, when an error situation will be recognized (inside as exception or outside a device request).
        /// How event subscribers should handle this error is up to each individual device (application) instance.
        /// 
        /// If an application of any sort subscribes to this event, that application has to process the args
        /// object completley. The processing includes also to reset the marker 'Handled' if all actions
        /// have finished executing.
        /// </summary>
        public event EventHandler<ErrorDetectedEventArgs> ErrorDetected;

        /// <summary>
        /// This event is fired if a notifying message has been sent to the notify service.
        /// </summary>
        public event EventHandler<NotifySentEventArgs> NotifySent;

        #endregion
        #region Public constructors

        /// <summary>
        /// Plain default (empty) constructor 
        /// </summary>
        protected BaseDevice() {}

        /// <summary>
        /// The configuration stays null on this path until ApplyConfig is called.
        /// </summary>
        protected BaseDevice(Communication comm)
        {
            if (comm == null)
                throw new ArgumentNullException("comm", 
                    "The specified communication instance must not be null!");

            _comm = comm;
        }

        protected BaseDevice(DeviceConfig config)
        {
            if (config == null) 
                throw new ArgumentNullException("config", 
                    "The specified 'device config' must not be null!");

            // ApplyConfig is virtual, so an override runs here before the derived constructor body
            // has run and cannot rely on anything that body sets. The communication stays null on
            // this path.
            ApplyConfig(config);
        }

        #endregion

        #region Object overrides

        /// <summary>
        /// Provides the name of the device as a string. This is especially
        /// used for trace infos. 
        /// </summary>
        /// <returns>
        /// The device name.
        /// </returns>
        public override string ToString()
        {
            return DeviceName;
        }

        #endregion

        #region Public properties and methods

        /// <summary>
        /// Gets the device configuration. A new configuration is set by <see cref="ApplyConfig"/>.
        /// </summary>
        public DeviceConfig DeviceConfig
        {
            get { return _config; }
        }

        /// <summary>
        /// Only the reference is replaced; the communication stack and its connection are left as
        /// they are.
        /// </summary>
        public virtual void ApplyConfig(DeviceConfig config)
        {
            if (config == null) 
                throw new ArgumentNullException("config", "config must not be a null instance");

            _config = config;
        }

        /// <summary>
        /// <para>
        ///		Sets the communication instance which will be used by device.
        /// </para>
        /// <para>
        ///		If the current communication gets replaced and was already created, it will
        ///		disposed automatically.
        /// </para>
        /// </summary>
        public Communication Communication
        {
            get { return _comm; }
            protected set
            {
                // The old stack is disposed here, unlike SwitchCommunication, which hands it back
                // to the caller undisposed.
                if (_comm != null)
                {
                    _comm.Dispose();
                    _comm = null;
                }
                _comm = value;
            }
        }

        /// <summary>
        /// property for get the most inner communication item of the communication stack
        /// </summary>
        public Communication InnermostCommunication
        {
            get {return CommunicationHelper.ExtractInnermostCommunication(_comm); }
        }
        
        /// <summary>
        /// ConnectionState, SetConnectionState and IsConnected all lock on this instance, so a
        /// state change and its trace line happen together.
        /// </summary>
        private Synchronizer _synchronizer = new Synchronizer();
        /// <summary>
        /// This synchronizer object provides a mean of synchronized access to anything that
        /// is inside the device instance or relevant for device processing or accessing.
        /// </summary>
        public Synchronizer Synchronizer
        {
            get { return _synchronizer; }
        }

        protected bool Disposed
        {
            get { return _disposed; }
        }

        /// <summary>
        /// Cleans this instance memory from any resource consumptions.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize follows the full cleanup so the finalizer does not run
            // Dispose(false) on an instance that is already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleans this instance memory from any resource consumptions.
        /// </summary>
        /// <param name="disposing">
        ///		<c>True</c> if has been called from within the user code, otherwise <c>false</c>.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the first call does any work; later calls just set the flag again.
            if (!_disposed)
            {
                // Disconnect and the stack are managed objects that may already be finalized when
                // called from the finalizer, so they are only touched when called from user code.
                if (disposing)
                {
                    // Disconnect is called while _comm is still set, before the stack is disposed
                    // and cleared below.
                    Disconnect();

                    if (_comm != null)
                    {
                        _comm.Dispose();
                        _comm = null;
                    }
                }
            }

            _disposed = true;
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~BaseDevice()
        {
            Dispose(false);
        }

        #endregion
        #region State handling
        
        /// <summary>
        /// It returns the current state of the device (bootkernel, initialized, null).
        /// </summary>
        public DeviceState DeviceState
        {
            get { return _deviceState; }
        }

        /// <summary>
        /// Sets the device state to <paramref name="bootKernel"/> if <c>true</c>. This value is only
        /// cached and not tested. This is only useful when setting the device state from within any derived
        /// class. Otherwise this information would be far to 'low level' and should stay hidden.
        /// </summary>
        /// <param name="bootKernel">
        /// <c>True</c> if the device is currently in bootkernel mode, otherwise <c>false</c>.
        /// </param>
        protected void SetDeviceState(bool bootKernel)
        {
            // Only BootKernel or Initialized can be reached through this overload.
            DeviceState state = bootKernel
                ? DeviceState.BootKernel
                : DeviceState.Initialized;
            SetDeviceState(state);

        }
        
        /// <summary>
        /// Sets the device state to a new value
        /// </summary>
        /// <param name="newState">The new state to be set</param>
        protected void SetDeviceState(DeviceState newState)
        {
            // Only real transitions are traced; setting the current state again does nothing.
            if (newState != _deviceState)
            {
                TorvoZo.Common.Trace.Trace.Write("BaseDevice.SetDeviceState(): from " + _deviceState.ToString() + " -> " + newState.ToString(),
                    TraceLevel.Verbose, TraceGroup, "CDL");
                _deviceState = newState;
            }
        }

        /// <summary>
        /// Getting the last connection state of the communication stack..
        /// </summary>
        public ConnectionState ConnectionState
        {
            get 
            {
                lock (Synchronizer) 
                {
                    return _connectionState;
                }
            }
        }

        /// <summary>
        /// Sets the connection state to a new value
        /// </summary>
        /// <param name="newState">The new state to be set</param>
        protected  void SetConnectionState(ConnectionState newState)
        {
            lock (Synchronizer) 
            {
                // Change and trace happen inside the same lock, so trace lines appear in the order
                // the state actually changed.
                if (_connectionState != newState)
                {
                    TorvoZo.Common.Trace.Trace.Write("BaseDevice.SetConnectionState(): from " + _connectionState.ToString() + " -> " + newState.ToString(), 
                        TraceLevel.Verbose, TraceGroup, "CDL");
                    _connectionState = newState;
                }
            }
        }

        /// <summary>
        /// Returns if any communication (one of the defined stacks) is connected
        /// </summary>
        /// <returns> <c>True</c> if one communication stack is connected, otherwise <c>false</c>.</returns>
        public bool IsConnected()
        {
            lock (Synchronizer) 
            {
                // This reports the cached state set through SetConnectionState, not a check of the
                // hardware; IsAlive is the live check.
                return _connectionState == ConnectionState.Connected;
            }
        }
        #region Version information handling

        /// <summary>
        /// Creates a complete string with all necessary version informations. 
        /// </summary>
        /// <remarks>
        /// This string can be used for display purposes.
        /// </remarks>
        /// <returns>The complete version string.</returns>
        protected virtual string CreateCompleteVersionString()
        {
            // Returns the stored version string, the same value as VersionString; overrides may
            // compose a longer text.
            lock (_versionInfoSynchronizer)
            {
                return _versionString;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Switching the communication stack is only possible if the old stack is not connected! But then 
        /// we give no further guarantees what effects this may have on the device object.
        /// 
        /// So it is up to the user of this method to ensure a "save" state (after the old stack has been disconnected
        /// the method <see cref="BaseDevice.ConnectImpl"/> may have to be called (after the switch of
        /// the communication)!
        /// </summary>
        /// <param name="newCommStack">The new communication stack wanted to be used.</param>
        /// <returns>Instance of the old communication stack.</returns>
        public virtual Communication SwitchCommunication(Communication newCommStack)
        {
            if (newCommStack == null)
                throw new ArgumentNullException("newCommStack");

            if (newCommStack.IsConnected())
                throw new ArgumentException("new communication stack must not be connected!", "newCommStack");

            // A null current stack is allowed, as after construction from a config.
            if (_comm != null && _comm.IsConnected())
                throw new InvalidOperationException("current communication instance must not be connected!");

            // The old stack is returned, not disposed; the caller owns it from here on. Connection
            // state, version data and the UniqueID cache are left unchanged.
            Communication oldComm = _comm;
            _comm = newCommStack;
            return oldComm;
        }

        #region Protected members

        /// <summary>
        /// Version data has its own lock, separate from Synchronizer, so reading it does not wait
        /// on the lock used for the connection state.
        /// </summary>
        private Synchronizer _versionInfoSynchronizer = new Synchronizer();
        private string _deviceName = String.Empty;
        private string _deviceTypeName = String.Empty;
        private string _deviceBoardId = String.Empty;
        private string _deviceSerialNumber = String.Empty;
        /// <summary>
        /// These defaults stand for no firmware data yet; ResetVersionInformation puts the same
        /// values back.
        /// </summary>
        private Version _firmwareVersion = new Version(0, 0, 0);
        private DateTime _firmwareVersionDate = new DateTime(1970, 1, 1);
        private string _versionString = String.Empty;
        private DeviceTypeInformation _deviceTypeInformation = new DeviceTypeInformation();

        private List<SerialNumberInfo> _serialNumberInfo = new List<SerialNumberInfo>();

        #endregion

        #region Public properties

        /// <summary>
        /// These getters read without the version lock; use ApplicationVersionInfo when the values
        /// must belong to the same update.
        /// </summary>
        public string DeviceName
        {
            get { return _deviceName; }
        }

        public string DeviceType
        {
            get { return _deviceTypeName; }
        }

        public string BoardId
        {
            get { return _deviceBoardId; }
        }

        public string SerialNumber
        {
            get { return _deviceSerialNumber; }
        }

        public Version Version
        {
            get { return _firmwareVersion; }
        }

        public DateTime VersionDate
        {
            get { return _firmwareVersionDate; }
        }

        public string VersionString
        {
            get { return _versionString; }
        }

        public DeviceTypeInformation TypeInformation
        {
            get { return _deviceTypeInformation; }
        }

        public bool BootKernel
        {
            get { return _bootKernel; }
        }

        /// <summary>
        /// Returns the <see cref="ApplicationVersionInfo"/> object.
        /// </summary>
        /// <remarks>
        /// Be aware that the version info will be retrieved only after the
        /// call to <see cref="Connect"/> - before this call all properties
        /// containing string type members with reside empty, versions are 0.
        /// </remarks>
        public virtual ApplicationVersionInfo ApplicationVersionInfo
        {
            get 
            {
                lock (_versionInfoSynchronizer)
                {
                    // The byte casts keep only the low 8 bits, so a component of 300 becomes 44. A
                    // Version built from two parts has Build -1, which becomes 255.
                    return new ApplicationVersionInfo
                        {
                            DeviceType = DeviceType,
                            BoardId = BoardId,
                            SerialNumber = SerialNumber,
                            HwVersion = (byte)Version.Major,
                            Release = (byte)Version.Major,
                            Update = (byte)Version.Minor,
                            Revision = (byte)Version.Build,
                            VersionDate = VersionDate,
                            BootKernel = BootKernel,
                            VersionString = VersionString
                        } ;
                }
            }
        }

        /// <summary>
        /// The setter is internal, so code outside this assembly can only read these.
        /// </summary>
        public BootloaderVersionInfo BootloaderVersionInfo 
        { 
            get; 
            internal set; 
        }

        public ScriptPackageVersionInfo ScriptPackageVersionInfo 
        {
            get; 
            internal set;
        }

        public virtual 
            IList<SerialNumberInfo> SerialNumberInfo
        {
            // The factory is called on every read; this class caches nothing.
            get { return CreateSerialNumberInfoCollection(); }
        }

        public virtual 
            IList<VersionInfo> VersionInfo
        {
            // Same as SerialNumberInfo: the factory runs on every read.
            get { return CreateVersionInfoCollection(); }
        }

        public string CompleteVersionString
        {
            get { return CreateCompleteVersionString(); }
        }

        public ulong UniqueID
        {
            get 
            {
                // ApplyVersionInformation and ResetVersionInformation set the cache back to 0, so
                // the ID is created again after new device data.
                if (_uniqueIdCache == 0)
                    _uniqueIdCache = CreateUniqueID();

                return _uniqueIdCache;
            }
        } 

        #endregion

        #region Protected methods

        /// <summary>
        /// Applies the results of the version info query. Usually called on
        /// successful device connect to apply the device-generic version
        /// informations.
        /// </summary>
        protected void ApplyVersionInformation(string deviceTypeName, 
            string deviceBoardId, string deviceSerialNumber, 
            Version firmwareVersion, DateTime firmwareVersionDate,
            string versionString, 
            DeviceTypeInformation typeInformation, bool bootKernel)
        {
            // The device name defaults to the type name.
            ApplyVersionInformation(deviceTypeName, deviceTypeName, 
                deviceBoardId, deviceSerialNumber, firmwareVersion, 
                firmwareVersionDate, versionString, 
                typeInformation, bootKernel);
        }

        protected void ApplyVersionInformation(string deviceName,
            string deviceTypeName, string deviceBoardId, 
            string deviceSerialNumber, Version firmwareVersion, 
            DateTime firmwareVersionDate, string versionString, 
            DeviceTypeInformation typeInformation, bool bootKernel)
        {
            // All checks run before the lock, so a rejected call leaves the previous data
            // untouched. The date is a value type and needs no check.
            if (deviceName == null)
                throw new ArgumentNullException("deviceName");
            if (deviceTypeName == null)
                throw new ArgumentNullException("deviceTypeName");
            if (deviceBoardId == null)
                throw new ArgumentNullException("deviceBoardId");
            if (deviceSerialNumber == null)
                throw new ArgumentNullException("deviceSerialNumber");
            if (firmwareVersion == null)
                throw new ArgumentNullException("firmwareVersion");
            if (versionString == null)
                throw new ArgumentNullException("versionString");
            if (typeInformation == null)
                throw new ArgumentNullException("typeInformation");

            lock (_versionInfoSynchronizer)
            {
                _deviceName = deviceName;
                _deviceTypeName = deviceTypeName;
                _deviceBoardId = deviceBoardId;
                _deviceSerialNumber = deviceSerialNumber; 
                _firmwareVersion = firmwareVersion;
                _firmwareVersionDate = firmwareVersionDate;
                _versionString = versionString;
                _deviceTypeInformation = typeInformation;
                _bootKernel = bootKernel;
                // Cleared so the next read of UniqueID calls CreateUniqueID again with the new
                // data in place.
                _uniqueIdCache = 0;
            }
        }

        protected void 
            ResetVersionInformation()
        {
            lock (_versionInfoSynchronizer)
            {
                _deviceName = String.Empty;
                _deviceTypeName = String.Empty;
                _deviceSerialNumber = String.Empty;
                _firmwareVersion = new Version(0, 0, 0);
                _firmwareVersionDate = new DateTime(1970, 1, 1);
                _versionString = String.Empty;
                _deviceTypeInformation = new DeviceTypeInformation();
                _bootKernel = false;
                // In this class these two are only ever cleared here; ApplyVersionInformation does
                // not set them.
                BootloaderVersionInfo = null;
                ScriptPackageVersionInfo = null;
                _uniqueIdCache = 0;
            }
        }

        protected virtual
            void OnNotifySent(NotifySentEventArgs args)
        {
            EventsHelper.Fire(NotifySent, this, args);
        }

        /// <summary>
        /// Creates trace output from a byte array.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="data">Array with the data</param>
        /// <param name="length">Number of bytes of the array to trace</param>
        /// <param name="level">Trace level</param>
        protected void TraceCommOperation(string prefix, byte[] data, int length,
            TraceLevel level, string group = "CDL-Comm", 
            string category = "CDL")
        {
            // length must not exceed data.Length, or the loop throws IndexOutOfRangeException;
            // with length 0 data is never read and the byte list is empty.
            StringBuilder buffer = new StringBuilder();

            for (int i = 0; i < length; i++)
                buffer.AppendFormat("0x{0:X2} ", data[i]);

            // Example: prefix TX, bytes 0x02 0x41 and length 2 give "TX - (2) 0x02 0x41 ", with a
            // trailing space.
            TorvoZo.Common.Trace.Trace.Write(String.Format("{0} - ({1}) {2}", prefix, length, buffer.ToString()), 
                level, group, category);
        }

        #endregion

    /// <summary>
    /// Offers only Retry and Cancel.
    /// </summary>
    protected IAsyncResult AsyncBeginRetryOnError(Exception exc, string msg) {
      return AsyncBeginRetryOnError(exc, msg, MessageBoxButtons.RetryCancel);
    }
    
    /// <summary>
    /// Returns null when nothing is subscribed, and AsyncEndRetryOnError rejects null. Delegate
    /// BeginInvoke needs exactly one subscriber; with several it throws ArgumentException. The args
    /// travel as AsyncState so the End call can read the answer.
    /// </summary>
    protected IAsyncResult AsyncBeginRetryOnError(Exception exc, string msg, MessageBoxButtons buttons) {
      TorvoZo.Common.Trace.Trace.Write("*** BaseDevice.AsyncBeginRetryOnError() entered", TraceLevel.Verbose, TraceGroup, "CDL");
      IAsyncResult ar = null;
      if (ErrorDetected != null) {
        ErrorDetectedEventArgs errorArgs = new ErrorDetectedEventArgs(msg, this, exc, buttons);
        ar = this.ErrorDetected.BeginInvoke(this, errorArgs, null, errorArgs);
      }
      return ar;
    }
    
    protected DialogResult AsyncEndRetryOnError(IAsyncResult ar) {
      if (ar == null) {
        throw new ArgumentNullException("ar");
      }
      TorvoZo.Common.Trace.Trace.Write("*** BaseDevice.AsyncEndRetryOnError() entered", TraceLevel.Verbose, TraceGroup, "CDL");
      DialogResult dialogResult = DialogResult.None;
      if (ErrorDetected != null) {
        // Blocks until the handler returns. Only then is the answer in the args final.
        this.ErrorDetected.EndInvoke(ar);
        ErrorDetectedEventArgs errorArgs = (ErrorDetectedEventArgs)ar.AsyncState;
        dialogResult = errorArgs.DialogResult;
      }
      return dialogResult;
    }
    }
}
