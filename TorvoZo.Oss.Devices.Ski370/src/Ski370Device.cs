/*
 * Drives a combined ticket coding and printing unit through the CoUnit device objects, exposing it
 * as a data-carrier reader and writer, ticket printer, eraser, positioner and producer. Initialize
 * finds the coding and printing devices and connects. Claim then creates the printing and coding
 * jobs that ticket operations use, and Release or Shutdown frees them. Cards read by
 * ReadDataCarrier go into a cache keyed by the carrier's identification text, so WriteDataCarrier
 * can write them back; the production calls (InitProduction, ReadTicket, SetImprint or
 * SetDataCarrier, Produce, EndProduction) keep their card and jobs in one production context
 * instead. A background timer expires cached cards and periodically re-checks the connection,
 * reconnecting after a dropout. State setters change values under small locks and raise change
 * events only on a real change.
 */
using CoUnit;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace TorvoZo.Oss.Devices
{
	public partial class Ski370Device : Device, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice, ITicketEraser, ITicketPositioner, ITicketProducer2
	{
		/// <summary>
		/// TraceGroup returns this name and nearly every Trace call in the class passes it, so
		/// changing it moves the class's output to another trace group; DitherBitmap writes under
		/// its own literal group instead.
		/// </summary>
		private const string TraceGroupName = "Ski370";
		private const string TraceCategory = "CDL";

		/// <summary>
		/// A static constructor runs once, before the first instance is created or a static member
		/// such as DitherBitmap is used, so the initializer check comes before any device access.
		/// </summary>
		static Ski370Device ()
		{
			Ski370DeviceInitializer.CheckInitialization();
		}

		public Ski370Device ()
		: base()
		{
		}

		/// <summary>
		/// Takes over the given configuration and its name; a null config is rejected at once
		/// instead of leaving MyActiveConfig to fall back to defaults.
		/// </summary>
		public Ski370Device (Ski370DeviceConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config");
			}

			this.Configuration = config;
			this.Name = config.Name;
		}


		// IDevice declarations (from DeviceBase)

		protected override DeviceConfig CreateDefaultConfig ()
		{
			// Supplies the configuration type for this device; MyActiveConfig also builds its
			// fallback from it.
			return new Ski370DeviceConfig();
		}

		protected override string TraceGroup
		{
			get { return TraceGroupName; }
		}

		/// <summary>
		/// Exposes the lock object that Initialize, Connect, Disconnect, the claim methods and the
		/// ticket operations take, so code that locks on it is serialized with device I/O;
		/// CheckDeviceConnection takes it through ObjectLocker with a bounded wait.
		/// </summary>
		protected Synchronizer Synchronizer
		{
			get { return _dcomDeviceSynchronizer; }
		}

		/// <summary>
		/// When Configuration is null, a new default object is built on every access, so changes
		/// made to the returned object are not kept. Otherwise the configured instance itself is
		/// returned, and the cast throws InvalidCastException if it holds another config type.
		/// </summary>
		private Ski370DeviceConfig MyActiveConfig
		{
			// Gets the active config of the device.
			// This property returns always a valid value.

			get
			{
				Ski370DeviceConfig act = (Ski370DeviceConfig) CreateDefaultConfig();
				if (this.Configuration != null)
				{
					act = (Ski370DeviceConfig) this.Configuration;
				}

				return act;
			}
		}

		public override string PortName
		{
			get { return "SKI370"; }
		}


		// Internal and private methods
        protected void StartTimer(int dueTime, int interval)
        {
            // Creates the timer on first use, with dueTime as the first delay and interval as the
            // period. Initialize passes 10000 and 3750, so the first tick comes after 10 s and
            // then every 3.75 s. When a timer already exists, it is rescheduled with interval as
            // both first delay and period, so dueTime only affects a newly created timer.
            lock (_timerSynchronizer)
            {
                if (_timer == null)
                {
                    _timer = new Timer(
                        new TimerCallback(Timer_Elapsed),
                        null,
                        dueTime,
                        interval
                    );

                    _timerEnabled = true;
                }
                else
                {
                    _timer.Change(interval, interval);
                    _timerEnabled = true;
                }
            }
        }

        /// <summary>
        /// The flag is cleared before disposing because Timer.Dispose does not wait for a callback
        /// already queued on the thread pool. Such a callback takes the same lock, sees the flag
        /// off and does nothing. A callback that is already running holds the lock, so StopTimer
        /// waits until that tick's check has finished.
        /// </summary>
        protected void StopTimer()
        {
            lock (_timerSynchronizer)
            {
                _timerEnabled = false;
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }

        /// <summary>
        /// Each tick first drops cached data cards older than ten minutes, then runs the connection
        /// check, which decides for itself whether enough time has passed. Holding the timer lock
        /// for the whole tick keeps overlapping ticks from running together. Errors are swallowed
        /// so that one failed tick does not leave an unhandled exception on the timer thread.
        /// </summary>
        private void Timer_Elapsed(object state)
        {
            lock (_timerSynchronizer)
            {
                if (_timerEnabled)
                {
                    try
                    {
                        // Ten minutes is the lease. After it, RetrieveDataCard no longer finds a
                        // card read more than ten minutes ago, and WriteDataCarrier for that
                        // carrier fails with WriteFailed.
                        ReleaseDataCards (new TimeSpan (0, 10, 0));

                        CheckDeviceConnection();
                    }
                    catch { /* ignore any error here */ }
                }
            }
        }

        /// <summary>
        /// Read under the check lock; the field starts at 7777 ms.
        /// </summary>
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
        /// Records when the last connection check ended; IsConnectionCheckIntervalElapsed measures
        /// from this moment.
        /// </summary>
        protected void SetDeviceChecked()
        {
            lock (_connectionCheckSynchronizer)
            {
                _connectionCheckLastCheck = DateTime.Now;
            }
        }

        /// <summary>
        /// True once strictly more than the interval has passed since the last recorded check. With
        /// a 3750 ms tick and a 7777 ms interval, a check finished at one tick is not due at the
        /// next tick (3.75 s) or the one after (7.5 s), only at the third (11.25 s).
        /// </summary>
        protected bool IsConnectionCheckIntervalElapsed()
        {
            lock (_connectionCheckSynchronizer)
            {
                return (DateTime.Now - _connectionCheckLastCheck) > _connectionCheckInterval;
            }
        }

        /// <summary>
        /// The keep-alive switch read on every tick; ActivateKeepAliveService and
        /// DeactivateKeepAliveService flip it through SetConnectionCheckEnabled.
        /// </summary>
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

        /// <summary>
        /// Runs at most one reconnect attempt per interval, and only while the keep-alive switch is
        /// on. If ObjectLocker cannot take the device lock within its wait, for example because a
        /// read, write or print holds it, the check is skipped without updating the check time, so
        /// the next tick tries again. Errors from the reconnect are traced, not thrown, because
        /// this runs on the timer thread.
        /// </summary>
        private void CheckDeviceConnection()
        {
            // do not check periodically if not enabled (thus deactivated)
            if (!this.IsConnectionCheckEnabled())
            {
                return;
            }

            // do not check periodically if not expired
            if (!this.IsConnectionCheckIntervalElapsed())
            {
                return;
            }

            // Locking cannot be done with lock() directly as it would block.
            // Therefore the own locker class ObjectLocker is used which is able to timeout.

            using (ObjectLocker objLock = new ObjectLocker(Synchronizer, 10))
            {
                if (objLock.IsLocked())
                {
                    Trace.Write("Ski370Device.CheckDeviceConnection() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

                    try
                    {
                        CheckDeviceConnectionImpl();
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteException("Ski370Device.CheckDeviceConnection() failed", exc, TraceGroupName, TraceCategory);
                    }
                    finally
                    {
                        // setting this flag here (instead setDeviceChecked()) prevents an 'error in error flooding'
                        // that is, if there are too many successive errors
                        SetDeviceChecked();
                    }

                    Trace.Write("Ski370Device.CheckDeviceConnection() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                }
            }
        }

        /// <summary>
        /// A device that is connected and still answers needs nothing. Otherwise the states are
        /// forced to Deactivated, Available and PowerOff, raising the matching change events. After
        /// a 300 ms pause a fresh Connect is tried. On success the states go back to Activated,
        /// Available and Online; a failed attempt restores the off states and rethrows to
        /// CheckDeviceConnection, which traces it.
        /// </summary>
        private void CheckDeviceConnectionImpl()
        {
            // check connection
            if (IsConnected() && IsAlive())
            {
                // This part of code makes also sure that, after power loss, the power state of the device
                // recovers to online and the device state to activated (see method connect()).
                return;
            }

            // If e.g. power was interrupted, a reset on the device ensures that the device returns to a running state afterwards.
            Disconnect();
            // Disconnect has already emptied the data card cache, so carriers read before the
            // outage can no longer be written back with WriteDataCarrier.
            SetDeviceState(DeviceState.Deactivated);
            SetDeviceBusyState(DeviceBusyState.Available);
            SetPowerState(PowerState.PowerOff);

            Thread.Sleep(300);  // to give the device the time to initialize

            try
            {
                Connect();
                SetDeviceState(DeviceState.Activated);
                SetDeviceBusyState(DeviceBusyState.Available);
                SetPowerState(PowerState.Online);

                // Traces the type and the version text that Connect has just rebuilt through
                // ApplyVersionInformation.
                Trace.Write(GetType().ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                Trace.Write(VersionString.Replace("\r\n", " "), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            }
            catch (Exception)
            {
                // device might be still 'down'
                Disconnect();
                SetPowerState(PowerState.PowerOff);
                SetDeviceBusyState(DeviceBusyState.Available);
                SetDeviceState(DeviceState.Deactivated);
                throw;
            }
        }


        // Destructor and IDisposable support


        protected override void Dispose(bool disposing)
        {
            // Following the dispose pattern, Shutdown, which calls into the device objects, runs
            // only for an explicit dispose of a device not yet disposed, never from a finalizer.
            // The finally block hands over to base.Dispose even when Shutdown throws, so the base
            // cleanup always runs.
            try
            {
                if (!this.Disposed)
                {
                    // free managed resources

                    if (disposing)
                    {
                        // shutdown device gracefully
                        this.Shutdown();
                    }
                }
            }
            finally
            {
                // now pass the handling over to the base class for cleaning up the rest
                base.Dispose(disposing);
            }
        }

        // IDevice declarations (DeviceBase)

        public override void Initialize(DeviceInitializeOptions deviceInitOptions)
        {
            // Runs in four steps: find the coding and printing devices, optionally Claim, Connect,
            // then enable keep-alive and start the timer. Only a failed device lookup or a failed
            // claim makes Initialize throw. A failed Connect leaves the device initialized but
            // Deactivated and PowerOff, and the timer's connection check can bring it online
            // later. A second call while initialized throws YetInitialized.
            if (IsInitialized())
            {
                throw new DeviceException(DeviceErrorCode.YetInitialized);
            }

            Trace.Write("Ski370Device.Initialize() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            lock (_dcomDeviceSynchronizer)
            {
                // remember initialize properties
                _deviceInitOptions = deviceInitOptions;

                // find and map devices
                try
                {
                    ISDCodingDevice codingDevice;
                    ISDTicketPrinterDevice printingDevice;
                    // The lookup receives the configured Ski370DeviceConfig, and both devices must
                    // be found; a single missing one ends in InitializeFailed.
                    Ski370DeviceFactory.FindDCOMDevices((Ski370DeviceConfig)this.Configuration, out codingDevice, out printingDevice);
                    if (codingDevice == null || printingDevice == null)
                    {
                        throw new DeviceException(DeviceErrorCode.InitializeFailed);
                    }
                    // Both fields are assigned only after both devices were found. IsInitialized
                    // tests _dcomCodingDevice, so a half-found pair never counts as initialized.
                    _dcomCodingDevice  = codingDevice;
                    _dcomPrintingDevice = printingDevice;
                }
                catch (Exception exc)
                {
                    _dcomCodingDevice  = null;
                    _dcomPrintingDevice = null;
                    throw new DeviceException(DeviceErrorCode.InitializeFailed, exc);
                }
            }

            // claim device, if claim option has been set
            if ((_deviceInitOptions & DeviceInitializeOptions.Claimed) != 0)
            {
                try
                {
                    // If the claim throws, the steps so far are undone and both device fields are
                    // cleared, so the device ends uninitialized and the caller gets
                    // InitializeFailed. The init options stored above stay, and Shutdown later
                    // reads their Claimed flag to decide how to release.
                    Claim();
                }
                catch (Exception exc)
                {
                    Release();
                    Disconnect();
                    SetDeviceBusyState(DeviceBusyState.Available);
                    SetDeviceState(DeviceState.Deactivated);
                    SetPowerState(PowerState.PowerOff);
                    _dcomCodingDevice = null;
                    _dcomPrintingDevice = null;
                    throw new DeviceException(DeviceErrorCode.InitializeFailed, exc);
                }
            }

            // connect device
            try
            {
                // Power goes Online before the busy and device states are set.
                // WaitUntilInitialized polls power first and busy state second, so a waiter sees
                // these changes in that order.
                Connect();
                SetPowerState(PowerState.Online);
                SetDeviceBusyState(DeviceBusyState.Available);
                SetDeviceState(DeviceState.Activated);
            }
            catch (Exception)
            {
                Disconnect();
                // the connection couldn't be established because the COUNIT was down
                // but we allow initializing and thus try to activate the keep-alive service afterwards (see below)
                SetDeviceBusyState(DeviceBusyState.Available);
                SetDeviceState(DeviceState.Deactivated);
                SetPowerState(PowerState.PowerOff);
            }

            // try working with keep alive service: means checking periodically whether the device is connected
            ActivateKeepAliveService();

            // set timer to toggle connection check flag (among other things)
            StartTimer(10000, 3750);
        }

        /// <summary>
        /// Stops the timer before taking the device lock, so no connection check can reconnect
        /// while the device is torn down. If the claim came from Initialize's Claimed option, the
        /// count is forced to 1 so the following Release reaches 0 and frees the jobs, however many
        /// Claim calls came before. Otherwise the jobs are released directly, any production
        /// context is disposed and the count reset. The device then ends Unknown, Deactivated and
        /// Offline, with its device fields nulled so IsInitialized is false.
        /// </summary>
        public override void Shutdown()
        {
            Trace.Write("Ski370Device.Shutdown() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            StopTimer();

            lock (_dcomDeviceSynchronizer)
            {
                if (IsClaimed())
                {
                    if ((_deviceInitOptions & DeviceInitializeOptions.Claimed) != 0)
                    {
                        _claimCount = 1;
                        Release();
                    }
                    else
                    {
                        // this device has been claimed directly, thus release it directly
                        CoUnitDevice.ReleaseCodingJob(ref _dcomCodingJob);
                        CoUnitDevice.ReleasePrintingJob(ref _dcomPrintingJob);
                        ClearProductionContext();
                        _claimCount = 0;
                    }
                }

                Disconnect();
                SetDeviceBusyState(DeviceBusyState.Unknown);
                SetDeviceState(DeviceState.Deactivated);
                SetPowerState(PowerState.Offline);

                _dcomCodingDevice = null;
                _dcomPrintingDevice = null;

                // The version fields go back to their start values. Capabilities are dropped and
                // built again on the next access.
                ResetDeviceInformation();
            }

            Trace.Write("Ski370Device.Shutdown() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }

        /// <summary>
        /// Initialization runs synchronously on the caller's thread, and the returned operation is
        /// already complete. An error is only traced, and the device is left Deactivated and
        /// PowerOff. A lookup or claim failure therefore shows up later: EndInitialize throws
        /// NotInitialized, or WaitUntilInitialized returns false.
        /// </summary>
        public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback)
        {
            if (IsInitialized())
            {
                throw new DeviceException(DeviceErrorCode.YetInitialized);
            }

            try
            {
                Initialize (deviceInitOptions);
            }
            catch (Exception exc)
            {
                Trace.WriteException("Error when initializing device", exc, TraceGroupName, TraceCategory);

                // set default device states
                SetDeviceBusyState(DeviceBusyState.Available);
                SetDeviceState(DeviceState.Deactivated);
                SetPowerState(PowerState.PowerOff);
            }

            // construct a dummy async operation that for sure has ended (because initialize() is synchronous)
            return new DummyAsyncOperation (finishedCallback);
        }

        /// <summary>
        /// Accepts only an AsyncOperation, such as the one BeginInitialize returns; any other
        /// IAsyncResult gives InvalidOperationException. The operation is disposed whether or not
        /// EndOperation throws, and an error from it is wrapped as InitializeFailed.
        /// </summary>
        public override void EndInitialize(IAsyncResult ar)
        {
            if (!IsInitialized())
            {
                throw new DeviceException(DeviceErrorCode.NotInitialized);
            }

            AsyncOperation asyncOp = ar as AsyncOperation;
            if (asyncOp == null)
            {
                throw new InvalidOperationException("Wrong async result!");
            }

            try
            {
                asyncOp.EndOperation ();
            }
            catch (Exception exc)
            {
                Trace.WriteException("ClientDevice.EndInitialize() failed", exc, TraceGroup, TraceCategory);
                throw new DeviceException(DeviceErrorCode.InitializeFailed, exc);
            }
            finally
            {
                asyncOp.Dispose();
                asyncOp = null;
            }
        }

        /// <summary>
        /// Polls every 150 ms, first for PowerState Online and then for DeviceBusyState Available.
        /// Both phases share one timeout counted from the start, so time spent in the first phase
        /// is taken from the second. The do-while loops check at least once even when the timeout
        /// is already over. The result stays false after an Initialize whose Connect failed, until
        /// the timer's connection check reconnects.
        /// </summary>
        public override bool WaitUntilInitialized(int timeout)
        {
            bool waitSuccess = false;
            bool connectSuccess = false;

            DateTime startTime = DateTime.Now;

            // check connect state
            do
            {
                if (PowerState == PowerState.Online)
                {
                    connectSuccess = true;
                    break;
                }
                Thread.Sleep(150);
            } while (TimeHelper.IsTimeExpired(startTime, timeout) == false);

            // check busy state
            if (connectSuccess)
            {
                do
                {
                    if (DeviceBusyState == DeviceBusyState.Available)
                    {
                        waitSuccess = true;
                        break;
                    }
                    Thread.Sleep(150);
                } while (TimeHelper.IsTimeExpired(startTime, timeout) == false);
            }

            return connectSuccess && waitSuccess;
        }

        /// <summary>
        /// Initialization is judged by the coding device alone. Initialize sets it only together
        /// with the printing device, and Shutdown clears both.
        /// </summary>
        public override bool IsInitialized()
        {
            lock (_dcomDeviceSynchronizer)
            {
                return (_dcomCodingDevice != null);
            }
        }

        /// <summary>
        /// IsInitialized takes the same lock again. Monitor locks are re-entrant for the owning
        /// thread, so the nested lock does not block.
        /// </summary>
        public override void CheckInitialized()
        {
            lock (_dcomDeviceSynchronizer)
            {
                if (!IsInitialized())
                {
                    throw new DeviceException(DeviceErrorCode.NotInitialized);
                }
            }
        }

        // IDevice declarations (ClientDevice)

        public override void ActivateKeepAliveService()
        {
            // Requires an initialized device and only turns on the switch the timer reads, so
            // checks resume at the next tick whose interval has elapsed.
            CheckInitialized();
            SetConnectionCheckEnabled(true);
        }

        public override void DeactivateKeepAliveService()
        {
            // Stops reconnect attempts but not the timer, whose ticks keep expiring cached cards.
            CheckInitialized();
            SetConnectionCheckEnabled(false);
        }


        // IDevice declarations (IDevice2)

        private void Connect()
        {
            // Returns at once when already connected. Otherwise it asks the coding device for its
            // board type and version; the placeholder "??.??.??", compared without case, means no
            // device answered and leads to DeviceNotAvailable. With a real version, type and
            // version information are refreshed, DeviceState becomes Activated and the connection
            // is marked Connected. Any failure disconnects, which also empties the data card
            // cache, and is rethrown as DeviceConnectionFailed.
            Trace.Write("Ski370Device.Connect() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            lock (_dcomDeviceSynchronizer)
            {
                if (ConnectionState == ConnectionState.Connected)
                {
                    return;
                }

                try
                {
                    Trace.Write("Ski370Device.Connect() - connecting now ...", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

                    // the coding device responds with a version that has to be <> "??.??"
                    //                                 or, in DES the board type name has to be "Co660"
                    string boardType = "???";
                    string version = "0.0.0";
                    CoUnitDevice.GetDeviceVersionString(_dcomCodingDevice, out boardType, out version);
                    if (string.Compare(version, "??.??.??", true) == 0)
                    {
                        throw new DeviceException(DeviceErrorCode.DeviceNotAvailable);
                    }

                    // device is connected here!
                    ApplyTypeInformation();
                    ApplyVersionInformation();
                    SetDeviceState(DeviceState.Activated);
                    SetConnectionState(ConnectionState.Connected);
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.Connect(): Error when connecting to Ski370Device", exc, TraceGroupName, TraceCategory);
                    Disconnect();
                    // exception wrapping
                    throw new DeviceException(DeviceErrorCode.DeviceConnectionFailed, exc);
                }

                Trace.Write("Ski370Device.Connect() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            }
        }

        /// <summary>
        /// Marks the connection Disconnected and empties the data card cache. Errors are swallowed,
        /// so it can run inside catch blocks and Shutdown without hiding the exception being
        /// handled. Power, busy and device states are left to the caller.
        /// </summary>
        private void Disconnect()
        {
            lock (_dcomDeviceSynchronizer)
            {
                try
                {
                    SetConnectionState(ConnectionState.Disconnected);
                    ClearAllDataCards ();
                }
                catch 
                { 
                    // ignore any error here 
                }
            }
        }

        /// <summary>
        /// Queries the device version on every call under the device lock, so it can wait behind a
        /// running device operation. Any exception, or the placeholder version, counts as not
        /// alive. Without a coding device (before Initialize or after Shutdown) the result is false
        /// without any device call.
        /// </summary>
        public override bool IsAlive()
        {
            // if no version is communicated or version = "??.??" the device is not alive

            bool isAlive = false;

            lock (_dcomDeviceSynchronizer)
            {
                if (_dcomCodingDevice != null)
                {
                    try
                    {
                        // the coding device responds with a version that has to be <> "??.??"
                        //                                 or, in DES the board type name has to be "Co660"
                        string boardType = "???";
                        string version = "0.0.0";
                        CoUnitDevice.GetDeviceVersionString(_dcomCodingDevice, out boardType, out version);
                        Trace.Write("Ski370Device.isAlive() - version received is " + version, System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                        isAlive = (string.Compare(version, "??.??.??", true) != 0);
                    }
                    catch
                    {
                        // error: device not alive
                    }
                }
            }

            return isAlive;
        }

        // incidents

        public Synchronizer IncidentsSynchronizer
        {
            get { return _incidentsSynchronizer; }
        }

        /// <summary>
        /// The lock covers only reading the field. The list itself is handed out, not a copy, so a
        /// caller enumerating it while another thread changes it can hold IncidentsSynchronizer for
        /// that time.
        /// </summary>
        public override ICollection<DeviceFault> Faults
        {
            get
            {
                lock (_incidentsSynchronizer)
                {
                    return _faults;
                }
            }
        }

        public override ICollection<DeviceWarning> Warnings
        {
            get
            {
                lock (_incidentsSynchronizer)
                {
                    return _warnings;
                }
            }
        }

        // device info

        public override string DeviceType
        {
            get
            {
                return _deviceTypeName;
            }
        }

        public override string BoardId
        {
            get
            {
                return _deviceBoardId;
            }
        }

        public override System.Version Version
        {
            get
            {
                return _version;
            }
        }

        public override DateTime VersionDate
        {
            get
            {
                return _versionDate;
            }
        }

        public override string VersionString
        {
            get
            {
                return _versionString;
            }
        }

        public override string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
        }

        public override DeviceTypeInformation TypeInformation
        {
            get
            {
                return _typeInformation;
            }
        }

        /// <summary>
        /// Built anew on each access. An empty serial number gives an empty list rather than an
        /// entry without a number.
        /// </summary>
        public override IList<SerialNumberInfo> SerialNumberInfo
        {
            get
            {
                List<SerialNumberInfo> snList = new List<SerialNumberInfo>();

                if (!String.IsNullOrEmpty(_serialNumber))
                    snList.Add(new SerialNumberInfo(_typeInformation.Type, "Main", _serialNumber));

                return snList;
            }
        }

        /// <summary>
        /// Always one entry, named from the device ID text. Before the first Connect the name is
        /// empty and the version is 0.0.0.
        /// </summary>
        public override IList<VersionInfo> VersionInfo
        {
            get
            {
                List<VersionInfo> versionInfoList = new List<VersionInfo>();
                versionInfoList.Add(new VersionInfo(_deviceTypeName, "Main", string.Empty, "Appl", _version));
                return versionInfoList;
            }
        }

        public override UInt64 UniqueId
        {
            get
            {
                return (UInt64)_uniqueId;
            }
        }

        /// <summary>
        /// Reads the ID from the coding device on each access, so it throws NullReferenceException
        /// before Initialize or after Shutdown. IDs other than COx70TX and CO460 map to Any.
        /// </summary>
        public Ski370DeviceType Ski370DeviceType
        {
            get
            {
                Ski370DeviceType deviceType = Ski370DeviceType.Any;
                DeviceID ski370DeviceId = (DeviceID)_dcomCodingDevice.DeviceID;
                switch (ski370DeviceId)
                {
                    case DeviceID.COx70TX:
                        deviceType = Ski370DeviceType.COx70TX;
                        break;
                    case DeviceID.CO460:
                        deviceType = Ski370DeviceType.CO460;
                        break;
                }
                return deviceType;
            }
        }

        // Capabilities

        private DeviceCapabilities CreateDeviceCapabilities()
        {
            // Derives capabilities from what the coding device reports: its medium masks (index 1
            // for reading, index 0 for writing), the Leporello property, the supported medium and
            // IO positions, and the chip IDs. Without a coding device the result is an empty
            // DeviceCapabilities, which Capabilities then caches until Shutdown resets it.
            DeviceCapabilities caps = new DeviceCapabilities();

            // analyze device type to define capabilities

            if (_dcomCodingDevice != null)
            {
                // get capabilities from device
                int propLeporello = _dcomCodingDevice.get_Property ((int)Property.Leporello);
                // Each read bit becomes one or two read functionalities: Track2 means magnetic,
                // ContactLess both RFID kinds, CardBarcodeNative the barcode box and Barcode1D
                // plain barcode. The write block below follows the same pattern.
                DataMedium dataMediumForRead = (DataMedium) _dcomCodingDevice[ 1 ];
                DataMedium dataMediumForWrite = (DataMedium) _dcomCodingDevice[ 0 ];


                // apply capabilities for read/write

                // Mag. strip
                if ((dataMediumForRead & DataMedium.Track2) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.ReadDataCarrier, TicketMediaType.Magnetic);
                }

                // Contactless (Ticket)
                if ((dataMediumForRead & DataMedium.ContactLess) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.ReadDataCarrier, TicketMediaType.RFID);
                    caps.AddDeviceFunctionality (DeviceFunction.ReadDataCarrier, TicketMediaType.RFID_Barcode);
                }

                // Contactless (Card)
                if ((dataMediumForRead & DataMedium.CardBarcodeNative) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.ReadDataCarrier, TicketMediaType.RFID_BarcodeBox);
                }

                // 1DBarcode
                if ((dataMediumForRead & DataMedium.Barcode1D) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.ReadDataCarrier, TicketMediaType.Barcode);
                }

                // Mag. strip
                if ((dataMediumForWrite & DataMedium.Track2) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.WriteDataCarrier, TicketMediaType.Magnetic);
                }

                // Contactless (Ticket)
                if ((dataMediumForWrite & DataMedium.ContactLess) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.WriteDataCarrier, TicketMediaType.RFID);
                    caps.AddDeviceFunctionality (DeviceFunction.WriteDataCarrier, TicketMediaType.RFID_Barcode);
                }

                // Contactless (Card)
                if ((dataMediumForRead & DataMedium.CardBarcodeNative) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.WriteDataCarrier, TicketMediaType.RFID_BarcodeBox);
                }

                // 1DBarcode
                if ((dataMediumForWrite & DataMedium.Barcode1D) != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.WriteDataCarrier, TicketMediaType.Barcode);
                }

                // Erase support is reported by the printing device and recorded for RFID media
                // only.
                if (this._dcomPrintingDevice.EraseTicketSupported != 0)
                {
                    caps.AddDeviceFunctionality (DeviceFunction.EraseDataCarrier, TicketMediaType.RFID);
                }

                CoUnit.MediumPosition[] posList = CoUnitHelper.DecodeSupportedMediumPositions (_dcomCodingDevice.SupportedMediumPositions);
                TrayEquipment trayEquipment = TrayEquipment.None;

                // With Leporello 0, each of Tray1 to Tray3 that is present sets its FeedModule
                // flag. A nonzero Leporello leaves TrayEquipment at None, and further down it adds
                // TrayDoor to the equipment instead.
                if (propLeporello == 0)
                {
                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray1))
                    {
                        trayEquipment |= TrayEquipment.FeedModule1;
                    }

                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray2))
                    {
                        trayEquipment |= TrayEquipment.FeedModule2;
                    }

                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray3))
                    {
                        trayEquipment |= TrayEquipment.FeedModule3;
                    }
                }

                caps.TrayEquipment = trayEquipment;

                // TrayCount is the highest tray number found, not the number of trays: Tray1 and
                // Tray3 give 3, and Tray2 alone gives 2. With a nonzero Leporello it stays 0,
                // which also keeps FeedModule out of the equipment below.
                int trayCount = 0;

                if (propLeporello == 0)
                {
                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray1))
                    {
                        trayCount = 1;
                    }

                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray2))
                    {
                        trayCount = 2;
                    }

                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray3))
                    {
                        trayCount = 3;
                    }
                }

                caps.TrayCount = trayCount;

                // Feed positions begin with Reader when supported. Trays then appear as Tray1 to
                // Tray3 for Leporello 0, or as ReaderTray1 and ReaderTray2 otherwise, with no
                // third tray in that mode. AvailablePositions repeats these rules against live
                // device values.
                List<TicketPosition> feedPositions = new List<TicketPosition>();
                if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Reader))
                {
                    feedPositions.Add (TicketPosition.Reader);
                }

                if (propLeporello == 0)
                {
                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray1))
                    {
                        feedPositions.Add (TicketPosition.Tray1);
                    }

                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray2))
                    {
                        feedPositions.Add (TicketPosition.Tray2);
                    }

                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray3))
                    {
                        feedPositions.Add (TicketPosition.Tray3);
                    }
                }
                else
                {
                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray1))
                    {
                        feedPositions.Add (TicketPosition.ReaderTray1);
                    }

                    if (CoUnitHelper.MediumPositionListContains (posList, MediumPosition.Tray2))
                    {
                        feedPositions.Add (TicketPosition.ReaderTray2);
                    }
                }

                caps.TicketFeedPositions = feedPositions;

                // Eject is the single eject position, the same as DefaultEjectPosition.
                List<TicketPosition> ejectPositions = new List<TicketPosition>();
                ejectPositions.Add (TicketPosition.Eject);
                caps.TicketEjectPositions = ejectPositions;

                // Equipment flags are ORed from two sources, the IO positions and the read mask,
                // so a flag reached both ways, such as RFIDReader from IO Left and from
                // ContactLess, appears once. Encoder is set when the write mask has Track2 or
                // Track3.
                DeviceEquipment equp = DeviceEquipment.None;

                CoUnit.IOPosition[] iopList = CoUnitHelper.DecodeSupportedIOPositions (_dcomCodingDevice.SupportedIOPositions);
                if (CoUnitHelper.IOPositionListContains (iopList, IOPosition.Left))
                {
                    equp |= DeviceEquipment.RFIDReader;
                }

                if (CoUnitHelper.IOPositionListContains (iopList, IOPosition.Right))
                {
                    equp |= DeviceEquipment.CardReader;
                }

                if ((dataMediumForRead & DataMedium.Track2) != 0)
                {
                    equp |= DeviceEquipment.MagStripeReader;
                }

                if ((dataMediumForRead & DataMedium.ContactLess) != 0)
                {
                    equp |= DeviceEquipment.RFIDReader;
                }

                if ((dataMediumForRead & DataMedium.CardBarcodeNative) != 0)
                {
                    equp |= DeviceEquipment.CardReader;
                }

                if ((dataMediumForRead & DataMedium.Barcode1D) != 0)
                {
                    equp |= DeviceEquipment.BarcodeReader;
                }

                if ((dataMediumForWrite & DataMedium.Track3) != 0 || (dataMediumForWrite & DataMedium.Track2) != 0)
                {
                    equp |= DeviceEquipment.Encoder;
                }

                if (propLeporello != 0)
                {
                    equp |= DeviceEquipment.TrayDoor;
                }

                if (trayCount > 0)
                {
                    equp |= DeviceEquipment.FeedModule;
                }

                caps.Equipment = equp;

                // Each decoded chip ID is cast to ChipId as it is, whether or not the enum names
                // that value.
                int[] chipIds = CoUnitHelper.DecodeSupportedChipIds (_dcomCodingDevice.SupportedChipIDs);

                ChipIdCollection supportedChipIds = new ChipIdCollection();
                foreach (int chipId in chipIds)
                {
                    supportedChipIds.Add ((ChipId)chipId);
                }

                caps.SupportedChipIds = supportedChipIds;

                caps.PaperType = PaperType.Paper;

                // The printing part is the fixed set from CreateTicketPrinterCapabilities.
                caps.PrintingCaps = CreateTicketPrinterCapabilities();
            }

            return caps;
        }

        /// <summary>
        /// Returns fixed values instead of asking the device: a 640 by 1024 pixel, 1-bit surface at
        /// 300 dpi, about 54.2 by 86.7 mm. The 50 to 150 percent intensity ranges match the mapping
        /// in EraseTicket, PrintTicket and CreateProductionContext, where 50 becomes the device
        /// value -1000 and 150 becomes 1000. Each call, including every TicketPrinterCapabilities
        /// access, builds a new object.
        /// </summary>
        private TicketPrinterCapabilities CreateTicketPrinterCapabilities()
        {
            uint deviceType = _dcomCodingDevice.DeviceID;
            TicketPrinterCapabilities caps = new TicketPrinterCapabilities();

            caps.BitsPerPixel = 1;
            caps.Width = 640;
            caps.Height = 1024;
            caps.HorizontalResolution = 300;
            caps.VerticalResolution = 300;
            caps.HorizontalOffset = 0;
            caps.VerticalOffset = 0;

            caps.ValidPrintIntensities = new Range<float>(50, 150);
            caps.ValidEraseIntensities = new Range<float>(50, 150);
            caps.ValidPrintHeadPressures = new Range<int>(1, 4);

            return caps;
        }

        /// <summary>
        /// Built on first access and cached. ResetDeviceInformation nulls the cache at Shutdown, so
        /// the first access after the next Initialize asks the device again.
        /// </summary>
        public override DeviceCapabilities Capabilities
        {
            get
            {
                if (_capabilities == null)
                {
                    _capabilities = CreateDeviceCapabilities();
                }

                return _capabilities;
            }
        }

        /// <summary>
        /// Matches through Type.GetInterface by the interface's simple name, so the namespace of
        /// interfaceType is not compared; an implemented interface with the same name from another
        /// namespace also counts.
        /// </summary>
        public override bool SupportsInterface(Type interfaceType)
        {
            if (interfaceType == null)
            {
                throw new ArgumentNullException("interfaceType");
            }

            return ((this.GetType().GetInterface(interfaceType.Name) != null));
        }

        public override string RetrieveXmlData()
        {
            return null;
        }

        protected ConnectionState ConnectionState
        {
            get
            {
                lock (_deviceConnectionStateSynchronizer)
                {
                    return _deviceConnectionState;
                }
            }
        }

        /// <summary>
        /// Traces and stores only real changes; unlike the other state setters, it raises no event.
        /// </summary>
        protected void SetConnectionState(ConnectionState newState)
        {
            lock (_deviceConnectionStateSynchronizer)
            {
                if (_deviceConnectionState != newState)
                {
                    Trace.Write("Ski370Device.SetConnectionState: from " + _deviceConnectionState.ToString() + " -> " + newState.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                    _deviceConnectionState = newState;
                }
            }
        }

        /// <summary>
        /// Reflects only the stored state set by Connect and Disconnect. IsAlive is the method that
        /// actually talks to the device.
        /// </summary>
        public bool IsConnected()
        {
            lock (_deviceConnectionStateSynchronizer)
            {
                return (_deviceConnectionState == ConnectionState.Connected);
            }
        }

        public override DeviceState DeviceState
        {
            // Gets the device state (as defined in EnumDeviceState)

            get
            {
                lock (_deviceStateSynchronizer)
                {
                    return _deviceState;
                }
            }
        }

        /// <summary>
        /// The value is compared and stored under a lock, but the event is raised after leaving it,
        /// so handlers do not run while the lock is held. The event argument reads DeviceState
        /// again, which gives the newest value if another thread changed it in between.
        /// </summary>
        protected void SetDeviceState(DeviceState deviceState)
        {
            bool changed = false;
            lock (_devicePowerStateSynchronizer)
            {
                if (_deviceState != deviceState)
                {
                    Trace.Write("Ski370Device.SetDeviceState: from " + _deviceState.ToString() + " -> " + deviceState.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                    _deviceState = deviceState;
                    changed = true;
                }
            }

            // fire event
            if (changed)
            {
                OnStateChanged(new DeviceStateChangedEventArgs(this, this.DeviceState));
            }
        }

        public override PowerState PowerState
        {
            // Gets the power state (as defined in EnumPowerState)

            get
            {
                lock (_devicePowerStateSynchronizer)
                {
                    return _devicePowerState;
                }
            }
        }


        /// <summary>
        /// Follows the same change-only pattern as SetDeviceState with PowerStateChangedEventArgs.
        /// Repeated PowerOff calls from failed reconnect ticks raise one event, not one per tick.
        /// </summary>
        protected void SetPowerState(PowerState newPowerState)
        {
            bool changed = false;
            lock (_devicePowerStateSynchronizer)
            {
                if (_devicePowerState != newPowerState)
                {
                    Trace.Write("Ski370Device.SetOnline: from " + _devicePowerState.ToString() + " -> " + newPowerState.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                    _devicePowerState = newPowerState;
                    changed = true;
                }
            }

            // fire event
            if (changed)
            {
                OnStateChanged(new PowerStateChangedEventArgs(this, this.PowerState));
            }
        }

        /// <summary>
        /// Online is only the stored power state: successful connects set Online, failed connects
        /// set PowerOff, and Shutdown sets Offline.
        /// </summary>
        public override bool IsOnline()
        {
            return (PowerState == PowerState.Online);
        }

        protected void CheckOnline()
        {
            if (!IsOnline())
            {
                throw new DeviceException(DeviceErrorCode.DeviceOffline);
            }
        }

        public override DeviceBusyState DeviceBusyState
        {
            get
            {
                lock (_deviceBusyStateSynchronizer)
                {
                    return _deviceBusyState;
                }
            }
        }

        /// <summary>
        /// Being public, it can also be called from outside the class. Only real changes are traced
        /// and announced with ActivityStateChangedEventArgs, and the event is raised outside the
        /// lock.
        /// </summary>
        public override void SetDeviceBusyState(DeviceBusyState newState)
        {
            bool changed = false;
            lock (_deviceBusyStateSynchronizer)
            {
                if (newState != _deviceBusyState)
                {
                    Trace.Write("Ski370Device.SetDeviceState: from " + _deviceBusyState.ToString() + " -> " + newState.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                    _deviceBusyState = newState;
                    changed = true;
                }
            }

            // fire event
            if (changed)
            {
                OnStateChanged(new ActivityStateChangedEventArgs(this, this.DeviceBusyState));
            }
        }


        // device information

        private void ApplyVersionInformation()
        {
            // The type name is the DeviceID enum name. The version string joins that name, the
            // board name and the version text with newline characters, for example "CO460", the
            // board name and the version on three lines. Connect calls this after the version
            // check, so the values describe the device currently connected.
            DeviceID ski370DeviceId = (DeviceID)_dcomCodingDevice.DeviceID;

            string boardName = "???";
            string version = "0.0.0";
            _dcomCodingDevice.GetVersionString(out boardName, out version);

            _deviceTypeName = ski370DeviceId.ToString();
            _versionString = string.Format("{0}\n{1}\n{2}",
                ski370DeviceId.ToString(), boardName, version);
        }

        /// <summary>
        /// Maps four known device IDs to a type descriptor. An unknown ID leaves the previous
        /// _typeInformation in place, which on a first connect is the empty default.
        /// SerialNumberInfo takes its Type from this descriptor.
        /// </summary>
        private void ApplyTypeInformation()
        {
            DeviceID ski370DeviceId = (DeviceID)_dcomCodingDevice.DeviceID;

            if (ski370DeviceId == DeviceID.CO460)
            {
                _typeInformation = new DeviceTypeInformation ("Ski370Device", "Main", "CO460");
            }
            else if(ski370DeviceId == DeviceID.COx70TX)
            {
                _typeInformation = new DeviceTypeInformation("Ski370Device", "Main", "COx70");
            }
            else if (ski370DeviceId == DeviceID.Duo)
            {
                _typeInformation = new DeviceTypeInformation("Ski370Device", "Main", "KDDuo");
            }
            else if (ski370DeviceId == DeviceID.OPOS)
            {
                _typeInformation = new DeviceTypeInformation("Ski370Device", "Main", "Opos");
            }
        }

        /// <summary>
        /// Called from Shutdown under the device lock. Clearing _capabilities makes the next
        /// Capabilities access run CreateDeviceCapabilities again; the other fields return to the
        /// same start values as their declarations.
        /// </summary>
        private void ResetDeviceInformation()
        {
            _capabilities = null;
            _version = new Version(0, 0, 0);
            _versionDate = new DateTime(1970, 1, 1);
            _versionString = String.Empty;
            _serialNumber = string.Empty;
            _uniqueId = 0;
        }

        // IDataReader

        public DataCarrierReadWritePosition[] DetermineSingleReadPosition (TicketMediaType ticketMediaType)
        {
            // Returns an empty array or a single position for the requested medium, depending on
            // the equipment flags of the cached capabilities. A single position is the shape
            // GetSki370DataMedium needs to pick a medium. RFID and RFID_Barcode share the RFID
            // position, and media types not listed get an empty array.
            DataCarrierReadWritePosition[] positions = new DataCarrierReadWritePosition[0];

            switch (ticketMediaType)
            {
                case TicketMediaType.Magnetic:
                    {
                        if ((Capabilities.Equipment & DeviceEquipment.MagStripeReader) != 0 || (Capabilities.Equipment & DeviceEquipment.MagStripeWriter) != 0)
                            positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.CardSlot };
                        break;
                    }
                case TicketMediaType.Barcode:
                    {
                        if ((Capabilities.Equipment & DeviceEquipment.BarcodeReader) != 0)
                            positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.BarcodeReaderPESR };
                        break;
                    }
                case TicketMediaType.RFID:
                case TicketMediaType.RFID_Barcode:
                    {
                        if ((Capabilities.Equipment & DeviceEquipment.RFIDReader) != 0)
                            positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.RFID };
                        break;
                    }
                case TicketMediaType.RFID_BarcodeBox:
                    {
                        if ((Capabilities.Equipment & DeviceEquipment.CardReader) != 0)
                            positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.CardReaderThreeTrack };
                        break;
                    }
            }

            return positions;
        }

        /// <summary>
        /// Probes by doing a real read at the given position with a 1000 timeout and no eject. Any
        /// exception, including not being claimed or finding no carrier, is reported as false. A
        /// successful probe goes through ReadDataCarrier and so also leaves the card in the
        /// write-back cache.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            bool isPresent = false;

            try
            {
                DataCarrierReadParams readParams = new DataCarrierReadParams (antenna);
                readParams.Eject = false;
                readParams.CreateOnly = false;
                readParams.ReadOption = DataCarrierReadOption.AssociatedDataRead;
                DataCarrierReadResult result = ReadDataCarrier (readParams, 1000);     // hardcoded timeout here

                isPresent = (result.DataCarrier != null) ? true : false;
            }
            catch
            {
            }

            return isPresent;
        }

        /// <summary>
        /// Requires the device initialized, online and claimed, then feeds a ticket if needed and
        /// reads it at the reader, all under the device lock. Feeding happens only for a source
        /// other than Coder, Discard or Reader. The card is converted to a DataCarrier and cached
        /// under its identification for a later WriteDataCarrier. If Eject is requested and a
        /// ticket sits in the coder, it is ejected. Only CoUnitException is wrapped as ReadFailed;
        /// DeviceExceptions raised here pass through unchanged.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }

            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            DataCarrierReadResult readResult = new DataCarrierReadResult();

            Trace.Write("Ski370Device.ReadDataCarrier() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            CheckClaimed();

            // map read positions
            DataMedium dataMedium = GetSki370DataMedium(readParams.ReadPositions);

            // The medium is worked out before locking. Two or more read positions give
            // DataMedium.None, which is passed on to the feed and read calls as it is.
            lock (Synchronizer)
            {
                // execute ticket feeding operation (if requested)
                if ((feedParams.FeedPosition != TicketPosition.Coder) && (feedParams.FeedPosition != TicketPosition.Discard) &&
                    (feedParams.FeedPosition != TicketPosition.Reader))
                {
                    try
                    {
                        // Leporello is read from the claimed coding job, and
                        // GetSki370MediumPosition maps both tray naming schemes, so ReaderTray2
                        // and Tray2 both become MediumPosition.Tray2.
                        int propLeporello = CoUnitDevice.GetProperty(_dcomCodingJob, Property.Leporello);
                        MediumPosition feedPosition = GetSki370MediumPosition(feedParams.FeedPosition, propLeporello);
                        CoUnitDevice.FeedTicket(_dcomCodingJob, dataMedium, feedPosition, propLeporello);
                    }
                    catch (Exception exc)
                    {
                        throw new DeviceException(DeviceErrorCode.PositionDataCarrierFailed, exc);
                    }
                }

                // read ticket at reader position
                try
                {
                    // The chosen readOptions also go to CreateDataCarrier, so the carrier is built
                    // with the same options the card was read with.
                    ReadWriteOptions readOptions = 0;
                    if (dataMedium != DataMedium.Track2)
                    {
                        // for magnetic stripes, do not read with ASSO_SET
                        readOptions = ReadWriteOptions.ASSO_SET;
                    }
                    IDataMedium dataCard = CoUnitDevice.ReadDataCard(_dcomCodingJob, dataMedium, readOptions );
                    if (dataCard == null)
                    {
                        throw new DeviceException(DeviceErrorCode.NoDataCarrierFound);
                    }

                    // The card dump is built only when verbose tracing is active for this group.
                    if (Trace.IsActiveLevel(TraceGroupName, System.Diagnostics.TraceLevel.Verbose))
                    {
                        TraceDataCard (dataCard);
                    }

                    // create equivalents
                    DataCarrier dataCarrier = CreateDataCarrier(dataCard, readOptions);
                    if (dataCarrier == null)
                    {
                        throw new DeviceException(DeviceErrorCode.NoDataCarrierFound);
                    }

                    // attach data card to internal cache
                    this.AttachDataCard (dataCard, dataCarrier.Identification);

                    // assign device and medium containers
                    readResult.AssignDataCarrier(dataCarrier);
                    readResult.ReadingDevice = this;

                    // eject device if required 
                    if (readParams.Eject && this.IsTicketInPosition(TicketPosition.Coder))
                    {
                        // Eject only traces its own errors, so a failed eject still returns a
                        // successful read result.
                        Eject();
                    }
                }
                catch (CoUnitException cuexc)
                {
                    throw new DeviceException(DeviceErrorCode.ReadFailed, cuexc);
                }
            }

            Trace.Write("Ski370Device.ReadDataCarrier() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            return readResult;
        }

        /// <summary>
        /// Reads a ticket already at a read position, without feeding. A read technology of None is
        /// rejected first. Unlike the overload with feed parameters, it reads every medium with
        /// ASSO_SET, Track2 included, and attaches the reading context from readParams to the
        /// carrier. A null ReadPositions array gives ArgumentNullException, which leaves the try
        /// unchanged because only CoUnitException is wrapped as ReadFailed.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            if (readParams.Technology == DataCarrierTechnology.None)
            {
                throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
            }

            DataCarrierReadResult readResult = new DataCarrierReadResult();

            Trace.Write("Ski370DeviceSO.ReadDataCarrier() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            CheckClaimed();

            lock (Synchronizer)
            {
                try
                {
                    // map read positions
                    DataMedium dataMedium = GetSki370DataMedium(readParams.ReadPositions);
                    ReadWriteOptions readOptions = ReadWriteOptions.ASSO_SET;
                    IDataMedium dataCard = CoUnitDevice.ReadDataCard(_dcomCodingJob, dataMedium, readOptions);
                    if (dataCard == null)
                        throw new DeviceException(DeviceErrorCode.NoDataCarrierFound);

                    // create equivalents
                    DataCarrier dataCarrier = CreateDataCarrier(dataCard, readOptions);
                    if (dataCarrier == null)
                        throw new DeviceException(DeviceErrorCode.NoDataCarrierFound);

                    // Attach data card to internal cache
                    this.AttachDataCard (dataCard, dataCarrier.Identification);

                    // Caution: assigning the reading context works differently here, cause my position string is completelly different
                    DeviceHelper.AttachReadingContextToDataCarrier (dataCarrier, readParams);

                    // assign device and medium containers
                    readResult.AssignDataCarrier(dataCarrier);
                    readResult.ReadingDevice = this;

                    // Eject device if required 
                    if (readParams.Eject && this.IsTicketInPosition(TicketPosition.Coder))
                    {
                        Eject();
                    }
                }
                catch (CoUnitException cuexc)
                {
                    Trace.WriteException("Ski370Device.ReadDataCarrier() error", cuexc, TraceGroupName, TraceCategory);
                    throw new DeviceException(DeviceErrorCode.ReadFailed, cuexc);
                }
            }

            Trace.Write("Ski370DeviceSO.ReadDataCarrier() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            return readResult;
        }

        /// <summary>
        /// Writes back a carrier that ReadDataCarrier read earlier on this device. The cached card
        /// is found by the identification's text and updated from the carrier for the configured
        /// system type. It is then written with ASSO_SET and dropped from the cache. A card evicted
        /// after ten minutes or cleared by a reconnect is not found, and the write fails. After a
        /// failed write the cache entry stays, so a retry within the lease can find it. Every
        /// exception is wrapped again as WriteFailed.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            if (writeParams == null)
            {
                throw new ArgumentNullException("writeParams");
            }


            Trace.Write("Ski370Device.WriteDataCarrier() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            Ski370SystemType sysType = this.MyActiveConfig.SystemType;

            lock (Synchronizer)
            {
                try
                {
                    // find back data card associated to identification of data carrier
                    IDataMedium dataCard = this.RetrieveDataCard(dataCarrier.Identification);
                    if (dataCard == null)
                    {
                        throw new DeviceException(DeviceErrorCode.WriteFailed, "associated 'ski370 data card' could not be found!");
                    }

                    // update data card with relevant data from data carrier
                    this.UpdateDataCard(dataCard, dataCarrier, sysType);

                    // execute write cmd
                    bool keepTicket = !writeParams.Eject;
                    // KeepTicket is the inverse of Eject and is set on the coding job just before
                    // the write so this write's eject choice applies; EraseTicket, PrintTicket and
                    // Produce set the same property for their own calls.
                    CoUnitDevice.SetProperty(_dcomCodingJob, CoUnit.Property.KeepTicket, keepTicket);
                    CoUnitDevice.WriteDataCard(_dcomCodingJob, dataCard, ReadWriteOptions.ASSO_SET);

                    // remove data card from internal cache
                    this.RemoveDataCard (dataCarrier.Identification);
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.WriteDataCarrier() error", exc, TraceGroupName, TraceCategory);
                    throw new DeviceException(DeviceErrorCode.WriteFailed, exc);
                }
            }
            Trace.Write("Ski370Device.WriteDataCarrier() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }

        /// <summary>
        /// Uses default DataCarrierWriteParams, whose Eject value then decides whether the ticket
        /// is kept.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            WriteDataCarrier (dataCarrier, new DataCarrierWriteParams());
        }


        //
        // caching mechanism 
        //

        private void AttachDataCard (IDataMedium dataCard, TorvoZo.Oss.Common.Identifications.Identification identification)
        {
            // Stamps the entry with the current time, which starts its ten-minute lease in
            // ReleaseDataCards.
            this.AttachDataCard (dataCard, identification, System.DateTime.Now);
        }

        /// <summary>
        /// Keys the cache by identification.ToString(), so two identifications with the same text
        /// share one entry. Attaching again under an existing key replaces the card and restarts
        /// the lease. The dictionary itself serves as the lock for every cache method.
        /// </summary>
        private void AttachDataCard (IDataMedium dataCard, TorvoZo.Oss.Common.Identifications.Identification identification,
            DateTime time)
        {
            lock (_mapIdentificationToDataCard)
            {
                string keyString = identification.ToString();
                if (_mapIdentificationToDataCard.ContainsKey (keyString))
                {
                    _mapIdentificationToDataCard [keyString] =
                        new Ski370Device.DataCardContext(dataCard, time);
                }
                else
                {
                    _mapIdentificationToDataCard.Add (identification.ToString(),
                        new Ski370Device.DataCardContext(dataCard, time));
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is cached under the identification's text; a found entry stays
        /// in the cache.
        /// </summary>
        private IDataMedium RetrieveDataCard (TorvoZo.Oss.Common.Identifications.Identification identification)
        {
            IDataMedium dataCard = null;

            lock (_mapIdentificationToDataCard)
            {
                string keyString = identification.ToString();
                if (_mapIdentificationToDataCard.ContainsKey (keyString))
                {
                    dataCard = _mapIdentificationToDataCard [keyString].DataCard;
                }
            }

            return dataCard;
        }

        /// <summary>
        /// Removing a key that is not present does nothing, so a second removal has no effect.
        /// </summary>
        private void RemoveDataCard (TorvoZo.Oss.Common.Identifications.Identification identification)
        {
            lock (_mapIdentificationToDataCard)
            {
                string keyString = identification.ToString();
                if (_mapIdentificationToDataCard.ContainsKey (keyString))
                {
                    _mapIdentificationToDataCard.Remove (keyString);
                }
            }
        }

        /// <summary>
        /// Collects the expired keys first and removes them in a second pass, so the dictionary is
        /// not changed while its Keys are being enumerated. An entry expires once strictly more
        /// than leaseDuration has passed since it was attached.
        /// </summary>
        private void ReleaseDataCards (TimeSpan leaseDuration)
        {
            lock (_mapIdentificationToDataCard)
            {
                // do this the ugly way because we want to avoid linq exists
                List<string> dataCardsToRelease = new List<string>();
                foreach (string key in _mapIdentificationToDataCard.Keys)
                {
                    if (_mapIdentificationToDataCard [key].IsExpired (leaseDuration))
                    {
                        dataCardsToRelease.Add (key);
                    }
                }
                
                foreach (string key in dataCardsToRelease)
                {
                    _mapIdentificationToDataCard.Remove (key);
                }
            }
        }

        /// <summary>
        /// Disconnect calls this, so every cached card is lost whenever the connection is dropped
        /// or re-established.
        /// </summary>
        private void ClearAllDataCards ()
        {
            lock (_mapIdentificationToDataCard)
            {
                _mapIdentificationToDataCard.Clear();
            }
        }




        //
        // static methods
        //

        public static Bitmap DitherBitmap (Bitmap bitmap)
        {
            // Works on a copy, so the caller's bitmap is left unchanged. The copy is
            // error-diffusion dithered and converted to 1 bit per pixel, and the converted bitmap
            // is returned while the using block disposes the copy. The callers in this class
            // dispose the returned bitmap. No scaling takes place.
            if (bitmap == null)
            {
                throw new ArgumentNullException("imprint");
            }

            Trace.Write("Ski370Device.DitherBitmap()", System.Diagnostics.TraceLevel.Verbose, "SKI370", TraceCategory);
                
            using (Bitmap lbmp = new Bitmap(bitmap))
            {
                BitmapDither.FloydSteinbergDither(lbmp, 1);
                Bitmap dwbmp = BitmapDither.ConvertTo1bpp(lbmp);

                return dwbmp;
            }

        }

        /// <summary>
        /// Maps exactly one read position to a device medium: CardSlot to Track2, BarcodeReaderPESR
        /// to Barcode1D, CardReaderThreeTrack to CardBarcodeNative and RFID to ContactLess. An
        /// empty array, several positions, or any other position give DataMedium.None; for example
        /// { CardSlot, RFID } yields None, not a combined mask.
        /// </summary>
        private static DataMedium GetSki370DataMedium(DataCarrierReadWritePosition[] positions)
        {
            if (positions == null)
            {
                throw new ArgumentNullException("positions");
            }

            DataMedium medium = DataMedium.None;
            if (positions.Length == 1)
            {
                if (positions[0] == DataCarrierReadWritePosition.CardSlot)
                {
                    medium = DataMedium.Track2;
                }
                else if (positions[0] == DataCarrierReadWritePosition.BarcodeReaderPESR)
                {
                    medium = DataMedium.Barcode1D;
                }
                else if (positions[0] == DataCarrierReadWritePosition.CardReaderThreeTrack)
                {
                    medium = DataMedium.CardBarcodeNative;
                }
                else if (positions[0] == DataCarrierReadWritePosition.RFID)
                {
                    medium = DataMedium.ContactLess;
                }
            }

            return medium;
        }

        /// <summary>
        /// Both tray naming schemes map to the same device trays, ReaderTray1 to Tray1 and
        /// ReaderTray2 to Tray2. Positions without a case, such as Coder, Eject or Discard, give
        /// MediumPosition.Invalid.
        /// </summary>
        private static CoUnit.MediumPosition GetSki370MediumPosition(TicketPosition position, int propLeporello)
        {
            CoUnit.MediumPosition medPos = CoUnit.MediumPosition.Invalid;

            switch (position)
            {
                case TicketPosition.Reader:
                    medPos = CoUnit.MediumPosition.Reader;
                    break;
                case TicketPosition.Tray1:
                    medPos = CoUnit.MediumPosition.Tray1;
                    break;
                case TicketPosition.Tray2:
                    medPos = CoUnit.MediumPosition.Tray2;
                    break;
                case TicketPosition.Tray3:
                    medPos = CoUnit.MediumPosition.Tray3;
                    break;
                case TicketPosition.ReaderTray1:
                    medPos = CoUnit.MediumPosition.Tray1;
                    break;
                case TicketPosition.ReaderTray2:
                    medPos = CoUnit.MediumPosition.Tray2;
                    break;
            }

            return medPos;
        }

        private static Exception CreateSki370DeviceException(System.Runtime.InteropServices.COMException exc)
        {
            // The message is built from the HRESULT of the COM exception, and the COM exception is
            // kept as the inner exception.
            return new Ski370DeviceException(CoUnitHelper.CreatetMessageFromHResult(exc.ErrorCode), exc);
        }

        /// <summary>
        /// Tests the read-unit bits in a fixed order, and the first match decides; a value with
        /// none of the tested bits yields None.
        /// </summary>
        private DataCarrierReadWritePosition CreateDataCarrierReadPosition(CoUnit.ReadUnit ski370ReadUnit)
        {
            DataCarrierReadWritePosition pos = DataCarrierReadWritePosition.None;

            if (((int)ski370ReadUnit & (int)(ReadUnit.CardSlot | ReadUnit.CardSlotOutside)) != 0)
            {
                pos = DataCarrierReadWritePosition.RFID;
            }
            else if (((int)ski370ReadUnit & (int)(ReadUnit.CardReaderThreeTrack)) != 0)
            {
                pos = DataCarrierReadWritePosition.CardReaderThreeTrack;
            }
            else if (((int)ski370ReadUnit & (int)(ReadUnit.Reader)) != 0)
            {
                pos = DataCarrierReadWritePosition.CardReaderThreeTrack;
            }
            else if (((int)ski370ReadUnit & (int)(ReadUnit.RFID)) != 0)
            {
                pos = DataCarrierReadWritePosition.CardReaderThreeTrack;
            }

            return pos;
        }

        /// <summary>
        /// Reads the card's chip ID and chooses a builder. A chip ID of 12 is built as a barcode
        /// carrier, every other nonzero value as an RFID carrier. The null result for 0 makes
        /// ReadDataCarrier throw NoDataCarrierFound.
        /// </summary>
        private DataCarrier CreateDataCarrier(CoUnit.IDataMedium dataCard, CoUnit.ReadWriteOptions readOptions)
        {
            if (dataCard == null)
            {
                throw new ArgumentNullException("dataCard");
            }

            DataCarrier dataCarrier = null;

            uint chipId = 0;
            dataCard.GetChipID(out chipId);

            // A chip ID of 0 yields no carrier.
            if (chipId != 0)
            {
                if (chipId == 12)
                {
                    dataCarrier = this.CreateBarcodeDataCarrier(dataCard, readOptions);
                }
                else
                {
                    dataCarrier = this.CreateRFIDDataCarrier(dataCard, readOptions);
                }
            }

            return dataCarrier;
        }

        /// <summary>
        /// Writes the carrier's main barcode layer, as chosen by
        /// DataCarrierHelper.FindMainBarcodeLayerToWrite, to the card through the layer overload; a
        /// carrier without such a layer leaves the card unchanged.
        /// </summary>
        private void UpdateDataCardCreateBarcodeLayer(CoUnit.IDataMedium dataCard, DataCarrier dataCarrier)
        {
            BarcodeLayer barcodeLayer = DataCarrierHelper.FindMainBarcodeLayerToWrite(dataCarrier);
            if (barcodeLayer != null)
            {
                this.UpdateDataCardCreateBarcodeLayer(dataCard, barcodeLayer);
            }
        }

        // IEraser declarations

        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            // Erases the ticket in the coder with no claim or online check of its own. Every
            // failure, a null eraseParams included, is wrapped as PrintFailed. The order is
            // KeepTicket, the erase intensity with print intensity 0, ClearTicketSurface on the
            // coding job, and only then the erase call on the printing job.
            TicketEraseResult result = new TicketEraseResult();

            lock (Synchronizer)
            {
                try
                {
                    // translate eject and eject position parameter into prop Property.KeepTicket
                    bool keepTicket = !eraseParams.Eject;
                    CoUnitDevice.SetProperty(_dcomCodingJob, Property.KeepTicket, keepTicket);

                    // calc relative value for erase intensity
                    float eraseIntensity = MyActiveConfig.EraseIntensityPercent;
                    if (eraseParams.EraseIntensity.HasValue)
                    {
                        eraseIntensity = (float)eraseParams.EraseIntensity;
                    }
                    // The percent is truncated to int and scaled around 100: 75 gives (75 - 100) *
                    // 20 = -500, 150 gives 1000, and 160 gives 1200, which the clamps cut to 1000.
                    short relEraseIntensity = (short)(((int)eraseIntensity - 100) * 20);   // 0..+/-1000 correspond to 50..150 percent
                    relEraseIntensity = Math.Max(relEraseIntensity, (short)-1000);
                    relEraseIntensity = Math.Min(relEraseIntensity, (short)1000);

                    // pass print/erase params to device
                    CoUnitDevice.PrintEraseParams pep = new CoUnitDevice.PrintEraseParams(0, relEraseIntensity);
                    CoUnitDevice.SetPrintEraseParams(_dcomPrintingJob, pep);

                    // clear the print surface
                    CoUnitDevice.SetProperty(_dcomCodingJob, Property.ClearTicketSurface, 1);

                    // erase ticket
                    CoUnitDevice.EraseTicket(_dcomPrintingJob);

                    // apply external states
                    result.Ejected = eraseParams.Eject;
                }
                catch (Exception exc)
                {
                    throw new DeviceException(DeviceErrorCode.PrintFailed, exc);
                }
            }

            return result;
        }

        // ITicketPositioner declarations

        public TicketPosition DefaultEjectPosition
        {
            get { return TicketPosition.Eject; }
        }

        public TicketPosition[] SupportedTicketPositions
        {
            // Only Coder is offered, the one position IsTicketInPosition actually asks the device
            // about.
            get
            {
                TicketPosition[] supPos = new TicketPosition[]
                {
					TicketPosition.Coder,  // required to be positioned at RFID, barcode reader or card reader
                };

                return supPos;
            }
        }

        public TicketPosition[] AvailablePositions
        {
            // Asked from the coding device on every call, unlike the cached Capabilities, using
            // the same rules as the feed positions built there; it throws NullReferenceException
            // while the device is not initialized.
            get
            {
                List<TicketPosition> available = new List<TicketPosition>();

                int propLeporello = _dcomCodingDevice.get_Property((int)Property.Leporello);
                CoUnit.MediumPosition[] posList = CoUnitHelper.DecodeSupportedMediumPositions(_dcomCodingDevice.SupportedMediumPositions);
                if (CoUnitHelper.MediumPositionListContains(posList, MediumPosition.Reader))
                {
                    available.Add(TicketPosition.Reader);
                }

                if (propLeporello == 0)
                {
                    if (CoUnitHelper.MediumPositionListContains(posList, MediumPosition.Tray1))
                    {
                        available.Add(TicketPosition.Tray1);
                    }

                    if (CoUnitHelper.MediumPositionListContains(posList, MediumPosition.Tray2))
                    {
                        available.Add(TicketPosition.Tray2);
                    }

                    if (CoUnitHelper.MediumPositionListContains(posList, MediumPosition.Tray3))
                    {
                        available.Add(TicketPosition.Tray3);
                    }
                }
                else
                {
                    if (CoUnitHelper.MediumPositionListContains(posList, MediumPosition.Tray1))
                    {
                        available.Add(TicketPosition.ReaderTray1);
                    }

                    if (CoUnitHelper.MediumPositionListContains(posList, MediumPosition.Tray2))
                    {
                        available.Add(TicketPosition.ReaderTray2);
                    }
                }

                return available.ToArray();
            }
        }

        public void Feed (TicketFeedParams feedParams)
		{
			// Passes on only the feed position from the parameters.
			Feed (feedParams.FeedPosition);
		}

		public void Feed(TicketPosition source, int timeout)
		{
			Feed (source);
		}

		/// <summary>
		/// Moves a ticket from the given source with no data medium. Errors are classified by
		/// message text: a message that starts with the device's 'NoDataMediumError' prefix,
		/// compared without case, becomes NoDataCarrierPresent, and anything else becomes
		/// PositionDataCarrierFailed. A change in that message wording therefore changes the error
		/// code callers get.
		/// </summary>
		public void Feed (TicketPosition source)
		{
            Trace.Write("Ski370Device.Feed() entered - feed position is " + source.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            CheckClaimed();

            lock (Synchronizer)
            {
                try
                {
                    int propLeporello = CoUnitDevice.GetProperty(_dcomCodingJob, Property.Leporello);
                    MediumPosition medPos = GetSki370MediumPosition(source, propLeporello);
                    CoUnitDevice.FeedTicket(_dcomCodingJob, DataMedium.None, medPos, propLeporello);
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.Feed()", exc, TraceGroupName, TraceCategory);

                    // exception mapping
                    if (exc.Message.StartsWith("TorvoZo-CoUnit-SDIODEV-Error: 'NoDataMediumError'", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.NoDataCarrierPresent, exc);
                    }
                    else
                    {
                        throw new DeviceException(DeviceErrorCode.PositionDataCarrierFailed, exc);
                    }
                }
            }

            Trace.Write("Ski370Device.Feed() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
		}

		public void Eject()
		{
			// Ejects from whatever position the ticket is in. Failures are only traced, so callers
			// cannot tell a failed eject from a successful one; the three methods that follow make
			// the same single call.
			CheckClaimed();

			lock (Synchronizer)
			{
				// eject ticket from any position
				try
				{
                    CoUnitDevice.EjectTicket(_dcomCodingJob);
				}
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.Eject()", exc, TraceGroupName, TraceCategory);
                }
            }
		}

        public void Eject(TicketPosition destination)
        {
            CheckClaimed();

            lock (Synchronizer)
            {
                try
                {
                    CoUnitDevice.EjectTicket(_dcomCodingJob);
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.Eject()", exc, TraceGroupName, TraceCategory);
                }
            }
        }

        public void Eject(TicketEjectParams ejectParams)
        {
            CheckClaimed();

            lock (Synchronizer)
            {
                try
                {
                    CoUnitDevice.EjectTicket(_dcomCodingJob);
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.Eject()", exc, TraceGroupName, TraceCategory);
                }
            }
        }

        public void EjectTicket()
        {
            CheckClaimed();

            lock (Synchronizer)
            {
                // eject ticket from any position
                try
                {
                    CoUnitDevice.EjectTicket(_dcomCodingJob);
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.EjectTicket()", exc, TraceGroupName, TraceCategory);
                }
            }
        }

        public bool IsTicketInPosition(TicketPosition position)
        {
            // Only Coder is asked on the device. Any other position returns false after the claim
            // check, without a device call.
            CheckClaimed();

            bool medium = false;

			lock (Synchronizer)
			{
                // check ticket in reader only
                if (position == TicketPosition.Coder)
                {
                    medium = CoUnitDevice.IsTicketInserted(_dcomCodingJob);
                }
			}

            return medium;
        }

        // ISupportsTicketPositionDetection declarations

        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            // Runs the initialized, online and claimed checks itself, so with suppressException
            // set these failures are traced as warnings and answered with false. Only
            // DeviceException is caught; other exceptions from the device call always propagate.
            bool medium = false;

            try
            {
                this.CheckInitializedAndOnlineAndClaimed();
                medium = this.IsTicketInPosition (position);
            }
            catch (DeviceException exc)
            {
                if (suppressException)
                {
                    Trace.Write("Ski370Device.IsTicketInPosition() error: " + exc.Message, System.Diagnostics.TraceLevel.Warning, TraceGroupName, TraceCategory);
                }
                else
                {
                    throw;
                }
            }

            return medium;
        }

        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            // Tries the positions in order and stops at the first that holds a ticket; an empty
            // list gives false. Each inner call receives the same suppressException, so with it
            // set a failing position answers false and the loop moves on to the next.
            bool medium = false;

            try
            {
                this.CheckInitializedAndOnlineAndClaimed();
                foreach (TicketPosition position in positionList)
                {
                    medium = this.IsTicketInPosition (position, suppressException);
                    if (medium)
                    {
                        break;
                    }
                }
            }
            catch (DeviceException exc)
            {
                if (suppressException)
                {
                    Trace.Write("Ski370Device.IsTicketInPosition() error: " + exc.Message, System.Diagnostics.TraceLevel.Warning, TraceGroupName, TraceCategory);
                }
                else
                {
                    throw;
                }
            }

            return medium;
        }

        // ITicketPrinter declarations

        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get { return this.CreateTicketPrinterCapabilities(); }
        }

        /// <summary>
        /// Prints a whole bitmap in one call. KeepTicket is the inverse of Eject, and the print
        /// intensity comes from the parameters or the configuration, mapped as in EraseTicket with
        /// erase intensity 0. The dithered 1-bit image is then placed at the origin at its own
        /// size. Every failure, dithering included, is wrapped as PrintFailed.
        /// </summary>
        public void PrintTicket(Bitmap bitmap, TicketPrintParams printParams)
		{		
			if (bitmap == null)
			{
				throw new ArgumentNullException("imprint");
			}

            if (printParams == null)
            {
                throw new ArgumentNullException("printParams");
            }

			lock (Synchronizer)
			{
				try
				{
                    // translate eject and eject position parameter into prop Property.KeepTicket
                    bool keepTicket = !printParams.Eject;
                    CoUnitDevice.SetProperty(_dcomCodingJob, Property.KeepTicket, keepTicket);

                    // calc relative value for print intensity
                    float printIntensity = this.MyActiveConfig.PrintIntensityPercent;
                    // A requested PrintIntensity of 120 becomes (120 - 100) * 20 = 400 in the
                    // expression below; without a requested value the configured percent is used.
                    if (printParams.PrintIntensity != null)
                    {
                        printIntensity = (float)printParams.PrintIntensity;
                    }

                    // erase intensity not yet supported (always leaving older impressions unchanged)

					// pass print/erase params to device
                    CoUnitDevice.PrintEraseParams pep = new CoUnitDevice.PrintEraseParams(
                        Math.Min(Math.Max((short)(((int)printIntensity - 100) * 20), (short)-1000), (short)1000),
                        0);
					CoUnitDevice.SetPrintEraseParams(_dcomPrintingJob, pep);

                    using (Bitmap dwbmp = DitherBitmap(bitmap))
                    {
                        // setup imprint for device
                        BitmapItemInfo bii = new BitmapItemInfo();
                        // The rectangle starts at 0,0 and takes the dithered bitmap's size
                        // unchanged, so positioning and scaling have to be done in the bitmap
                        // beforehand.
                        bii.Rect = new System.Drawing.Rectangle(0, 0, dwbmp.Width, dwbmp.Height);

                        // execute print job now
                        CoUnitDevice.PrintTicket(_dcomPrintingJob, bii, dwbmp);
                    }
				}
				catch (Exception exc)
				{
					throw new DeviceException(DeviceErrorCode.PrintFailed, exc);
				}
			}
		}

        public void PrintTestCard (TicketTestCardParams printParams)
        {
            lock (Synchronizer)
            {
            }
        }

        // internal methods concerning production

        private Ski370DeviceProductionContext CreateProductionContext (ProductionParamsBase[] prodParamsList,
            SDTicketPrintJob printingJob, SDCodingJob codingJob)
        {
            // Sorts the mixed parameter list by type. When a type occurs more than once the last
            // one wins, so two TicketPrintParams leave the second in effect; items of other types
            // are ignored. Parameter kinds not in the list stay null in the context.
            if (prodParamsList == null)
            {
                throw new ArgumentNullException("prodParamsList");
            }

            if (printingJob == null)
            {
                throw new ArgumentNullException("printingJob");
            }
            
            if (codingJob == null)
            {
                throw new ArgumentNullException("codingJob");
            }

            ProductionParams prodParams = null;
            DataCarrierWriteParams writeParams = null;
            TicketPrintParams printParams = null;
            TicketEraseParams eraseParams = null;
            for (int loop = 0; loop < prodParamsList.Length; loop++)
            {
                if (prodParamsList [loop] is ProductionParams)
                {
                    prodParams = prodParamsList [loop] as ProductionParams;
                }
                else if (prodParamsList [loop] is DataCarrierWriteParams)
                {
                    writeParams = prodParamsList [loop] as DataCarrierWriteParams;
                }
                else if (prodParamsList [loop] is TicketPrintParams)
                {
                    printParams = prodParamsList [loop] as TicketPrintParams;
                }
                else if(prodParamsList[loop] is TicketEraseParams)
                {
                    eraseParams = prodParamsList[loop] as TicketEraseParams;
                }
            }

            Ski370DeviceProductionContext context = new Ski370DeviceProductionContext (codingJob, printingJob,
                prodParams, writeParams, printParams, eraseParams);

            // map print and erase intensity into context

            // if no printparams are available or activ config yields default print intensity (= 100 percent)
            // then the print intensity is automatically set to ((int)intensity-100)*20 a.k.a. 0%

            float printIntensity = this.MyActiveConfig.PrintIntensityPercent;
            if (printParams != null)
            {
                if (printParams.PrintIntensity.HasValue)
                {
                    printIntensity = (float)printParams.PrintIntensity;
                }
            }
            // A request of 50.9 percent is truncated to 50 and gives -1000, a request of 140 gives
            // 800, and anything above 150 is held at 1000.
            short relPrintIntensity = (short)(((int)printIntensity - 100) * 20);   // 0..+/-1000 correspond to 50..150 percent
            relPrintIntensity = Math.Max(relPrintIntensity, (short)-1000);
            relPrintIntensity = Math.Min(relPrintIntensity, (short)1000);
            context.RelativePrintIntensity = relPrintIntensity;

            float eraseIntensity = this.MyActiveConfig.EraseIntensityPercent;
            if (eraseParams != null)
            {
                if (eraseParams.EraseIntensity.HasValue)
                {
                    eraseIntensity = (float)eraseParams.EraseIntensity;
                }
            }
            // Erase uses the same mapping: 90 percent gives -200, and 50 or less gives -1000.
            short relEraseIntensity = (short)(((int)eraseIntensity - 100) * 20);   // 0..+/-1000 correspond to 50..150 percent
            relEraseIntensity = Math.Max(relEraseIntensity, (short)-1000);
            relEraseIntensity = Math.Min(relEraseIntensity, (short)1000);
            context.RelativeEraseIntensity = relEraseIntensity;

            return context;
        }

        private void AssignNewProductionContext (Ski370DeviceProductionContext productionContext)
        {
            // The previous context is disposed before the new one is stored, so at most one
            // context is alive at a time and an old one is disposed rather than dropped.
            if (productionContext == null)
            {
                throw new ArgumentNullException("productionContext");
            }

            lock (_productionContextSynchronizer)
            {
                if (_productionContext != null)
                {
                    _productionContext.Dispose();
                    _productionContext = null;
                }

                _productionContext = productionContext;
            }
        }

        /// <summary>
        /// Disposes and forgets the current context, and does nothing when none is set.
        /// EndProduction calls it, and so does Shutdown's direct-release path.
        /// </summary>
        private void ClearProductionContext()
        {
            lock (_productionContextSynchronizer)
            {
                if (_productionContext != null)
                {
                    _productionContext.Dispose();
                    _productionContext = null;
                }
            }
        }

        /// <summary>
        /// Production mode means a context is stored. InitProduction refuses to start while one is
        /// stored, and SetImprint, SetDataCarrier and Produce refuse to run without one.
        /// </summary>
        private bool InProductionMode()
        {
            lock (_productionContextSynchronizer)
            {
                return _productionContext != null;
            }
        }

        private Ski370DeviceProductionContext GetProductionContext()
        {
            lock (_productionContextSynchronizer)
            {
                return _productionContext;
            }
        }

        // ITicketProducer2 declarations

        public void InitProduction(params ProductionParamsBase[] prodParamsList)
        {
            // Starts a production cycle on the jobs Claim created. Without a claim the jobs are
            // null, CreateProductionContext throws ArgumentNullException, and the caller gets
            // InitProductionError. The context is stored before AllowReadOnly is set. If setting
            // the property fails, the device stays in production mode, and every later
            // InitProduction gets YetInProduction until EndProduction is called.
            if (prodParamsList == null)
            {
                throw new ArgumentNullException("prodParamsList");
            }

            Trace.Write("Ski370Device.InitProduction()", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            if (this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.YetInProduction);
            }

            try
            {
                Ski370DeviceProductionContext context = this.CreateProductionContext(
                    prodParamsList, this._dcomPrintingJob, this._dcomCodingJob);

                this.AssignNewProductionContext(context);

                // Caution: this is no plain toggle switch; we have to reset the property each and every time!
                CoUnitDevice.SetProperty(context.CodingJob, Property.AllowReadOnly, true);

                // leaving the Co460 device a very short amount of time to process the
                // property change (there is no callback in the .net-callback api)
                Thread.Sleep(20);
            }
            catch (Exception exc)
            {
                Trace.WriteException("Ski370Device.InitProduction()", exc, TraceGroupName, TraceCategory);
                throw new DeviceException(DeviceErrorCode.InitProductionError, exc);
            }

            Trace.Write("Ski370Device.InitProduction() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }

        /// <summary>
        /// Works like ReadDataCarrier but for production. It uses the production context's coding
        /// job and feeds and reads in two separately locked sections. The card is stored in the
        /// context, replacing any card read earlier in the cycle, and not in the write-back cache.
        /// It needs a prior InitProduction and at least one read position. CreateOnly adds
        /// NEW_CARD_ONLY to the read. Read errors are sorted by message text as in Feed, into
        /// NoDataCarrierPresent or ReadFailed.
        /// </summary>
        public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }

            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            // Only an empty array is rejected here; two or more positions pass and map to
            // DataMedium.None below.
            if (readParams.ReadPositions.Length == 0)
            {
                throw new ArgumentException("The length of the read position array in the readParams must not be 0!", "readParams");
            }

            Trace.Write("Ski370Device.ReadTicket() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            DataCarrier dataCarrier = null;

            SDCodingJob codingJob = this._productionContext.CodingJob;
            DataMedium dataMedium = GetSki370DataMedium(readParams.ReadPositions);

            lock (Synchronizer)
            {
                // Uses the same feed rule as ReadDataCarrier: a source of Coder, Discard or Reader
                // is not fed.
                if ((feedParams.FeedPosition != TicketPosition.Coder) &&
                    (feedParams.FeedPosition != TicketPosition.Discard) &&
                    (feedParams.FeedPosition != TicketPosition.Reader))
                {
                    try
                    {
                        int propLeporello = CoUnitDevice.GetProperty(codingJob, CoUnit.Property.Leporello);
                        MediumPosition feedPosition = GetSki370MediumPosition(feedParams.FeedPosition, propLeporello);
                        CoUnitDevice.FeedTicket(codingJob, dataMedium, feedPosition, propLeporello);
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteException("Ski370Device.ReadTicket()", exc, TraceGroupName, TraceCategory);
                        throw new DeviceException(DeviceErrorCode.PositionDataCarrierFailed, exc);
                    }
                }
            }

            // read ticket at reader position
            lock (Synchronizer)
            {
                // The device lock is released between feeding and reading, so another thread's
                // device call can run in between.
                try
                {
                    // read data card from reader
                    ReadWriteOptions readOptions = ReadWriteOptions.ASSO_SET;
                    if (readParams.CreateOnly)
                    {
                        readOptions |= ReadWriteOptions.NEW_CARD_ONLY;
                    }
                    IDataMedium dataCard = CoUnitDevice.ReadDataCard(codingJob, dataMedium, readOptions);
                    if (dataCard == null)
                    {
                        throw new DeviceException(DeviceErrorCode.NoDataCarrierFound);
                    }

                    // create data carrier equivalent
                    DataCarrier newDataCarrier = this.CreateDataCarrier(dataCard, readOptions);

                    // map data card to production context
                    this.GetProductionContext().DataCard = dataCard;

                    // assign created readCarrier to readResult
                    dataCarrier = newDataCarrier;
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.ReadTicket()", exc, TraceGroupName, TraceCategory);

                    // The NoDataCarrierFound exception thrown in the try also lands in this catch
                    // and is wrapped like any other error, with the caught exception kept as inner
                    // exception.
                    if (exc.Message.StartsWith("TorvoZo-CoUnit-SDIODEV-Error: 'NoDataMediumError'", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.NoDataCarrierPresent, exc);
                    }
                    else
                    {
                        throw new DeviceException(DeviceErrorCode.ReadFailed, exc);
                    }
                }
            }

            Trace.Write("Ski370Device.ReadTicket() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            return dataCarrier;
        }

        /// <summary>
        /// Loads the dithered imprint into the production printing job; Produce later writes the
        /// card and, if that fails, clears the print buffer. Outside production mode it throws
        /// InitProductionError, and device or dithering failures become PrintFailed.
        /// </summary>
        public void SetImprint(Bitmap bitmap)
        {
            Trace.Write("Ski370Device.SetImprint() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            if (!this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.InitProductionError, "Device ticket production is not initialized!");
            }

            lock (Synchronizer)
            {
                try
                {
                    using (Bitmap dwbmp = DitherBitmap (bitmap))
                    {
                        SDTicketPrintJob printingJob = this.GetProductionContext().PrintingJob;
                        BitmapItemInfo bii = new BitmapItemInfo();
                        bii.Rect = new System.Drawing.Rectangle(0, 0, dwbmp.Width, dwbmp.Height);
                        CoUnitDevice.SetImprint(printingJob, bii, dwbmp);
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.SetImprint()", exc, TraceGroupName, TraceCategory);
                    throw new DeviceException(DeviceErrorCode.PrintFailed, exc);
                }
            }

            Trace.Write("Ski370Device.SetImprint() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }

        public void SetImprint(Bitmap imprint, SizeF originalSize)
        {
            this.SetImprint(imprint);
        }

        public void SetImprint(Bitmap imprint, TicketPrintParams printParams)
        {
            this.SetImprint(imprint);
        }

        public void SetDataCarrier(DataCarrier dataCarrier)
        {
            // Uses default write parameters.
            this.SetDataCarrier (dataCarrier, new DataCarrierWriteParams());
        }

        /// <summary>
        /// Puts the carrier's data on the card that ReadTicket stored in the production context. A
        /// carrier identified by a BarcodeTicketIdentification has each barcode layer to be written
        /// placed on the print job and added to the card. Any other carrier updates the card
        /// through UpdateDataCard with the configured system type. Outside production mode this
        /// throws InitProductionError, and any error inside becomes PrintFailed.
        /// </summary>
        public void SetDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            Trace.Write("Ski370Device.SetDataCarrier() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            if (!this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.InitProductionError, "Device ticket production is not initialized!");
            }

            Ski370SystemType sysType = this.MyActiveConfig.SystemType;
            // The positions below are converted from millimetres to printer pixels with the fixed
            // printing capabilities, 300 dpi and a height of 1024 pixels, as mm * dpi / 25.4.
            TicketPrinterCapabilities prodCaps = this.Capabilities.PrintingCaps;

            lock (Synchronizer)
            {
                try
                {
                    IDataMedium dataCard = this.GetProductionContext().DataCard;

                    if (dataCarrier.Identification is BarcodeTicketIdentification)
                    {
                        // Caution: mitiges the problem with the correctly positioned barcode; the positioning is "done
                        // by hand" in this sub routine here and is independent from the original definition of the layer
                        // into the source dat carrier.

                        IEnumerable<BarcodeLayer> barcodeLayers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Write);
                        foreach (BarcodeLayer ld in barcodeLayers)
                        {
                            // A layer without a write position gets a fixed default position,
                            // printed upward and centred.
                            BarcodePosition barcodePos = ld.WritePosition;
                            if (ld.WritePosition == null)
                                barcodePos = new BarcodePosition(0, 65f, 55f, 10f, BarcodeDirection.Up, StringAlignment.Center);

                            SDTicketPrintJob printingJob = this.GetProductionContext().PrintingJob;

                            // barcodeWidth is the printed width computed from the length of the
                            // layer data and converted to pixels; bcAbsWidth and bcAbsHeight are
                            // the size of the target box. At 300 dpi a 50 mm box is (int)(50 * 300
                            // / 25.4) = 590 pixels wide, and a 10 mm height gives 118 pixels.
                            int barcodeWidth = (int)(DataCarrierHelper.CalculateI2Of5BarcodeWidth(ld.GetData().Length, 0.254f, 7f / 3f) * prodCaps.HorizontalResolution / 25.4f);
                            int bcAbsWidth = (int)(barcodePos.Width * prodCaps.HorizontalResolution / 25.4f);
                            int bcAbsHeight = (int)(barcodePos.Height * prodCaps.VerticalResolution / 25.4f);

                            // For upward barcodes X is the box's left edge: Near starts there,
                            // Center adds half the spare width and Far adds all of it. With X = 5
                            // mm (59 pixels), a 590-pixel box and a 400-pixel barcode, Center
                            // gives (int)(59.06 + 95) = 154 and Far gives 249.
                            if (barcodePos.PrintDirection == BarcodeDirection.Up)
                            {
                                int x = 0;
                                if (barcodePos.Alignment == StringAlignment.Near)
                                {
                                    x = (int)(barcodePos.X * prodCaps.HorizontalResolution / 25.4f);
                                }
                                else if (barcodePos.Alignment == StringAlignment.Center)
                                {
                                    x = (int)(barcodePos.X * prodCaps.HorizontalResolution / 25.4f + (bcAbsWidth - barcodeWidth) / 2);
                                }
                                else if (barcodePos.Alignment == StringAlignment.Far)
                                {
                                    x = (int)(barcodePos.X * prodCaps.HorizontalResolution / 25.4f + (bcAbsWidth - barcodeWidth));
                                }

                                // Y counts from the bottom edge of the print area: y = 1024 -
                                // (int)(Y * 300 / 25.4) - box height - 30. With Y = 20 mm and a
                                // 118-pixel box, y = 1024 - 236 - 118 - 30 = 640.
                                int y = prodCaps.Height - (int)(barcodePos.Y * prodCaps.VerticalResolution / 25.4f) - bcAbsHeight - 30;

                                BarcodeItemInfo binfo = new BarcodeItemInfo();
                                binfo.Rotation = 0;
                                binfo.Rect = new System.Drawing.Rectangle(x, y, barcodeWidth, bcAbsHeight);
                                binfo.Coeff = 3;
                                binfo.Ratio = 7;
                                // The barcode text goes to the device as UTF-16 bytes. After
                                // placing it, the layer is also written to the card through
                                // UpdateDataCardCreateBarcodeLayer.
                                string barcodeContent = ld.ReadData;
                                byte[] barcodeData = Encoding.Unicode.GetBytes(barcodeContent);
                                CoUnitDevice.SetBarcodePosition(printingJob, binfo, barcodeData);
                                this.UpdateDataCardCreateBarcodeLayer(dataCard, ld);
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.Down)
                            {
                                // For downward barcodes X marks the box's right edge, so Near
                                // subtracts the box width and Far subtracts the barcode width.
                                // With X = 60 mm (708.66 pixels) and the 590 and 400 pixel sizes
                                // above, Near gives 118, Center gives 213 and Far gives 708 - 400
                                // = 308; y here leaves out the box height.
                                int x = 0;
                                if (barcodePos.Alignment == StringAlignment.Near)
                                {
                                    x = (int)(barcodePos.X * prodCaps.HorizontalResolution / 25.4f - bcAbsWidth);
                                }
                                else if (barcodePos.Alignment == StringAlignment.Center)
                                {
                                    x = (int)(barcodePos.X * prodCaps.HorizontalResolution / 25.4f - bcAbsWidth + (bcAbsWidth - barcodeWidth) / 2);
                                }
                                else if (barcodePos.Alignment == StringAlignment.Far)
                                {
                                    x = (int)(barcodePos.X * prodCaps.HorizontalResolution / 25.4f) - barcodeWidth; ;
                                }

                                int y = prodCaps.Height - (int)(barcodePos.Y * prodCaps.VerticalResolution / 25.4f) - 30;

                                BarcodeItemInfo barcodeInfo = new BarcodeItemInfo();
                                barcodeInfo.Rotation = 1800;
                                barcodeInfo.Rect = new System.Drawing.Rectangle(x, y, barcodeWidth, bcAbsHeight);
                                barcodeInfo.Coeff = 3;
                                barcodeInfo.Ratio = 7;
                                string barcodeContent = ld.ReadData;
                                byte[] barcodeData = Encoding.Unicode.GetBytes(barcodeContent);
                                CoUnitDevice.SetBarcodePosition(printingJob, barcodeInfo, barcodeData);
                                this.UpdateDataCardCreateBarcodeLayer(dataCard, ld);
                            }
                            else
                            {
                                // A layer with any other direction is skipped with a warning, and
                                // the remaining layers are still placed.
                                Trace.Write($"Ski370Device.SetDataCarrier() - '{barcodePos.PrintDirection}' barcodes cannot be transferred", System.Diagnostics.TraceLevel.Warning, TraceGroupName, TraceCategory);
                            }
                        }
                    }
                    else
                    {
                        // Other carriers update the card as in WriteDataCarrier, but nothing is
                        // written here; Produce writes the card.
                        this.UpdateDataCard(dataCard, dataCarrier, sysType);
                    }

                    if (Trace.IsActiveLevel(TraceGroupName, System.Diagnostics.TraceLevel.Verbose))
                    {
                        TraceDataCard(dataCard);
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.SetDataCarrier()", exc, TraceGroupName, TraceCategory);
                    throw new DeviceException(DeviceErrorCode.PrintFailed, exc);
                }
            }

            Trace.Write("Ski370Device.SetDataCarrier() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }

        /// <summary>
        /// Ends a production cycle with WriteDataCard on the production coding job, which Claim
        /// created together with the printing job. Before that it applies the context's print and
        /// erase intensities, its ClearTicketSurface value and its KeepTicket flag, then pauses 10
        /// ms. On failure the production job's print buffer is cleared and the error becomes
        /// PrintFailed. The context stays either way, so EndProduction is still needed to leave
        /// production mode.
        /// </summary>
        public void Produce()
        {
            Trace.Write("Ski370Device.Produce() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            if (!this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.InitProductionError, "Device ticket production is not initialized!");
            }

            lock (Synchronizer)
            {
                try
                {
                    Ski370DeviceProductionContext prodContext = this.GetProductionContext();

					// pass print/erase params to device
					CoUnitDevice.PrintEraseParams pep = new CoUnitDevice.PrintEraseParams(
						prodContext.RelativePrintIntensity,
						prodContext.RelativeEraseIntensity);
					CoUnitDevice.SetPrintEraseParams(prodContext.PrintingJob, pep);

                    // set print surface clearance
                    int clearSurfaceValue = prodContext.ClearSurfaceValue;
                    CoUnitDevice.SetProperty(prodContext.CodingJob, Property.ClearTicketSurface, clearSurfaceValue);

                    // set keep-ticket flag
                    bool keepTicket = prodContext.KeepTicket;
                    CoUnitDevice.SetProperty(prodContext.CodingJob, Property.KeepTicket, keepTicket);

                    if (Trace.IsActiveLevel(TraceGroupName, System.Diagnostics.TraceLevel.Verbose))
                    {
                        Trace.Write($"Ski370Device.Produce() - flags used: keep-ticket={keepTicket}, clear-surface={clearSurfaceValue}", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                        Trace.Write($"                         intensities used: print={prodContext.RelativePrintIntensity}, erase={prodContext.RelativeEraseIntensity}", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
                    }

                    // give Co460 device some time to adjust to new imprinting
                    Thread.Sleep(10);

                    // write data card via ticket printer and coding device
                    SDCodingJob codingJob = prodContext.CodingJob;
                    // The card is the one ReadTicket stored in the context and SetDataCarrier
                    // filled.
                    IDataMedium dataCard = prodContext.DataCard;
                    CoUnitDevice.WriteDataCard(codingJob, dataCard, ReadWriteOptions.ASSO_SET);
                }
                catch (Exception exc)
                {
                    Trace.WriteException("Ski370Device.Produce()", exc, TraceGroupName, TraceCategory);
                    // on error clear the unflushed print buffer
                    CoUnitDevice.ClearPrintBuffer(GetProductionContext().PrintingJob);
                    throw new DeviceException(DeviceErrorCode.PrintFailed, exc);
                }
            }

            Trace.Write("Ski370Device.Produce() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }

        /// <summary>
        /// Disposes the context and leaves production mode. Errors are only traced, and with no
        /// context it does nothing, so it can be called at any point to end the cycle.
        /// </summary>
        public void EndProduction()
        {
            Trace.Write("Ski370Device.EndProduction() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            try
            {
                this.ClearProductionContext();
            }
            catch (Exception exc)
            {
                Trace.WriteException("Sk370Device.EndProduction()", exc, TraceGroupName, TraceCategory);
            }

            Trace.Write("Ski370Device.EndProduction() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }


		// Global members
        private Synchronizer _dcomDeviceSynchronizer = new Synchronizer();
        private Synchronizer _dcomJobSynchronizer = new Synchronizer();
        /// <summary>
        /// Kept from Initialize so that Shutdown can tell whether the Claimed option made the
        /// claim.
        /// </summary>
        private DeviceInitializeOptions _deviceInitOptions;
        /// <summary>
        /// Returned by UniqueId and reset to 0 by ResetDeviceInformation.
        /// </summary>
        private ulong _uniqueId;

        /**
         * Claim management
         */ 
        #region ClaimManagment

        private int _claimCount = 0;
        
        /// <summary>
        /// Counts nested claims under the device lock, which Claim and Release already hold;
        /// Monitor locks are re-entrant, so this does not block.
        /// </summary>
        private void IncrementClaimCount()
        {
            lock (_dcomDeviceSynchronizer)
            {
                _claimCount++;
                Trace.Write("Ski370Device.IncrementClaimCount(): claim count is now " + _claimCount.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            }
        }

        /// <summary>
        /// Never drops below zero, so extra Release calls leave the count at 0.
        /// </summary>
        private void DecrementClaimCount()
        {
            lock (_dcomDeviceSynchronizer)
            {
                if (_claimCount > 0)
                {
                    _claimCount--;
                }
                Trace.Write("Ski370Device.DecrementClaimCount(): claim count is now " + _claimCount.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            }
        }

        /// <summary>
        /// Each call raises the claim count before trying, even when the device is already claimed
        /// or the attempt fails, so each Claim call takes one Release to balance. Two successful
        /// calls give count 2: the first Release drops it to 1 and keeps the jobs, the second
        /// reaches 0 and frees them. A failed ClaimImpl returns false. An exception, which can only
        /// come from OnDeviceClaimed because ClaimImpl catches its own, becomes DeviceClaimFailed.
        /// </summary>
        public override bool Claim(int timeout)
        {
            Trace.Write("Ski370Device.Claim() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            bool claimed = false;
            
            CheckInitialized();

            lock (_dcomDeviceSynchronizer)
            {
                IncrementClaimCount();
                
                // check if device is claimed yet
                if (IsClaimed())
                {
                    claimed = true;
                }
                else
                {
                    try
                    {
                        bool isClaimed = ClaimImpl(timeout);

                        if (isClaimed)
                        {
                            OnDeviceClaimed();
                        }

                        claimed = isClaimed;
                    }
                    catch (Exception exc)
                    {
                        DeviceHelper.TraceException("Error claiming device", exc, TraceGroupName, TraceCategory);
                        throw new DeviceException(DeviceErrorCode.DeviceClaimFailed, exc);
                    }
                }
            }

            Trace.Write("Ski370Device.Claim(...) finished, claim state is " + claimed.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            return claimed;
        }

        /// <summary>
        /// The printing job is created first because the coding job is created on top of it. The
        /// fields are assigned only after both succeed, so IsClaimed never sees half a pair. On any
        /// failure both locals are released and false is returned instead of an exception.
        /// </summary>
        private bool ClaimImpl(int timeout)
        {
            bool isClaimed = false;

            SDTicketPrintJob printingJob = null;
            SDCodingJob codingJob = null;
            try
            {
                printingJob = CoUnitDevice.CreatePrintingJob(_dcomPrintingDevice, timeout);
                codingJob = CoUnitDevice.CreateCodingJob(_dcomCodingDevice, printingJob);

                // everything went well on device 
                _dcomPrintingJob = printingJob;
                _dcomCodingJob = codingJob;

                // assign output
                isClaimed = true;
            }
            catch
            {
                // release any existing job
                CoUnitDevice.ReleaseCodingJob(ref codingJob);
                CoUnitDevice.ReleasePrintingJob(ref printingJob);
            }

            return isClaimed;
        }

        /// <summary>
        /// Decrements the count and frees the jobs only when it reaches zero while claimed;
        /// ReleaseImpl then raises OnDeviceReleased.
        /// </summary>
        public override void Release()
        {
            Trace.Write("Ski370Device.Release() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            lock (_dcomDeviceSynchronizer)
            {
                DecrementClaimCount();

                if (IsClaimed() && _claimCount == 0)
                {
                    ReleaseImpl();
                }
            }

            Trace.Write("Ski370Device.Release() finished, claim state is " + IsClaimed(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
        }

        /// <summary>
        /// Releases the coding job before the printing job, the reverse of their creation. Errors
        /// are swallowed so that Release and Shutdown carry on.
        /// </summary>
        private void ReleaseImpl()
        {
            try
            {
                CoUnitDevice.ReleaseCodingJob(ref _dcomCodingJob);
                CoUnitDevice.ReleasePrintingJob(ref _dcomPrintingJob);

                OnDeviceReleased();
            }
            catch
            {
                // ignore any error here 
            }
        }

        /// <summary>
        /// Claimed means both jobs exist. This does not depend on _claimCount, which only decides
        /// when Release frees them.
        /// </summary>
        public override bool IsClaimed()
        {
            lock (_dcomDeviceSynchronizer)
            {
                return (_dcomPrintingJob != null && _dcomCodingJob != null);
            }
        }

        public override void CheckClaimed()
        {
            // Checks in the order initialized, online, claimed, so the first unmet condition
            // decides the error code; CheckInitializedAndOnlineAndClaimed runs the same three
            // checks in the same order.
            if (!IsInitialized())	// only members _dcom* allowed here, due to locking!!
            {
                throw new DeviceException(DeviceErrorCode.NotInitialized);
            }

            if (!IsOnline())
            {
                throw new DeviceException(DeviceErrorCode.DeviceOffline);
            }

            if (!IsClaimed())
            {
                throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
            }
        }

		public override void CheckInitializedAndOnlineAndClaimed()
		{
			if (!IsInitialized())
			{
				throw new DeviceException(DeviceErrorCode.NotInitialized);
			}

			if (!IsOnline())
			{
				throw new DeviceException(DeviceErrorCode.DeviceOffline);
			}

			if (!IsClaimed())
			{
				throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
			}
		}

        #endregion

        /**
         * Callbacks
         */ 
        #region Callbacks

        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed ();
        }

        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased ();
        }

        #endregion

        /**
         * Incident management and maintainance
         */ 
        #region Faults

        private class DataCardContext
        {
            /// <summary>
            /// Pairs a cached card with the time it was attached. The private parameterless
            /// constructor leaves only the two-argument one for creating entries.
            /// </summary>
            private CoUnit.IDataMedium _dataCard;
            private System.DateTime _creationTime;

            private DataCardContext() { }

            public DataCardContext (CoUnit.IDataMedium dataCard, DateTime creationTime)
            {
                _dataCard = dataCard;
                _creationTime = creationTime;
            }

            public bool IsExpired (TimeSpan leaseDuration)
            {
                // The comparison is strictly greater, so an entry exactly leaseDuration old is
                // kept until a later tick.
                return (DateTime.Now - _creationTime > leaseDuration);
            }

            public CoUnit.IDataMedium DataCard
            {
                get
                {
                    return _dataCard;
                }
            }

            public DateTime Time
            {
                get
                {
                    return _creationTime;
                }
            }
        }

        /// <summary>
        /// Off until ActivateKeepAliveService runs at the end of Initialize.
        /// </summary>
        private bool _connectionCheckEnabled;
        /// <summary>
        /// About 7.8 s between connection checks.
        /// </summary>
        TimeSpan _connectionCheckInterval = new TimeSpan (0, 0, 0, 0, 7777);
        /// <summary>
        /// Starting at MinValue makes the first check after activation due at once.
        /// </summary>
        DateTime _connectionCheckLastCheck = DateTime.MinValue;

        private List<DeviceFault> _faults = new List<DeviceFault>();
        private List<DeviceWarning> _warnings = new List<DeviceWarning>();
        private Synchronizer _incidentsSynchronizer = new Synchronizer();

        #endregion

        #region Information

        // device information
        private string _deviceTypeName = string.Empty;
        private string _deviceBoardId = string.Empty;
        /// <summary>
        /// These start values match the ones ResetDeviceInformation restores at Shutdown.
        /// </summary>
        private Version _version = new Version (0, 0, 0);
        private DateTime _versionDate = new DateTime (1970, 01, 01);
        private string _versionString = string.Empty;
        private string _serialNumber = string.Empty;
        private DeviceTypeInformation _typeInformation = new DeviceTypeInformation();

        #endregion

        #region States and capabilities

        // device states
        private Synchronizer _deviceConnectionStateSynchronizer = new Synchronizer();
        /// <summary>
        /// Each state getter takes only its own small lock, so reading a state never waits for a
        /// device call holding the device lock.
        /// </summary>
        private Synchronizer _deviceStateSynchronizer = new Synchronizer();
        private Synchronizer _devicePowerStateSynchronizer = new Synchronizer();
        private Synchronizer _deviceBusyStateSynchronizer = new Synchronizer();

        private ConnectionState _deviceConnectionState;
        private DeviceState _deviceState;
        private PowerState _devicePowerState;
        private DeviceBusyState _deviceBusyState;

        /// <summary>
        /// Null means not yet built; Capabilities fills it on first access.
        /// </summary>
        private DeviceCapabilities _capabilities;

        #endregion

        /**
         * Timer management
         */ 
        #region Timer

        private Timer _timer;
        private bool _timerEnabled;

        private Synchronizer _timerSynchronizer = new Synchronizer();
        /// <summary>
        /// Guards the keep-alive switch, the interval and the last-check time together.
        /// </summary>
        private Synchronizer _connectionCheckSynchronizer = new Synchronizer();

        #endregion
        
        #region CDL

        // CDL objects
        private ISDCodingDevice _dcomCodingDevice;
        /// <summary>
        /// The two device fields are set by Initialize and cleared by Shutdown. The two job fields
        /// below exist only while claimed and are the handles that ticket operations outside
        /// production use.
        /// </summary>
        private ISDTicketPrinterDevice _dcomPrintingDevice;
        private SDTicketPrintJob _dcomPrintingJob;
        private SDCodingJob _dcomCodingJob;

		#endregion

		#region Query Management

		/// <summary>
		/// Write-back cache from identification text to data card; the cache methods also lock on
		/// this dictionary itself.
		/// </summary>
		private Dictionary<string, DataCardContext> _mapIdentificationToDataCard = new Dictionary<string, DataCardContext>();

		#endregion

		#region Production

        /// <summary>
        /// Non-null while a production cycle runs; set and cleared under
        /// _productionContextSynchronizer.
        /// </summary>
        private Ski370DeviceProductionContext _productionContext;
        private Synchronizer _productionContextSynchronizer = new Synchronizer();

		#endregion
	}
}
