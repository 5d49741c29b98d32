/*
 * Wraps one Device for ticket production. The constructors subscribe to the device's NotifySent,
 * StateChanged and ErrorDetected events, and each is raised again as this object's own event with
 * this object as sender. Claim, release and status queries go straight to the device, and
 * TicketProducerConfig supplies the claim timeout and the AutoClaiming flag. When the instance
 * owns the device and AutoClaiming is set, the device is claimed in the constructor and released
 * again in Dispose. Dispose removes the handlers, and in every case it drops the device reference;
 * it shuts the device down and disposes it only when the instance owns it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;

namespace TorvoZo.Oss.TicketProduction
{

    /// <summary>
    /// A base class for the TicketProducer class
    /// </summary>
    public class TicketProducerBase : IDisposable
    {
        /// <summary>
        /// Null after the parameterless constructor and after Dispose. Claim and IsClaimed check
        /// for null and throw InvalidOperationException, but the Retrieve methods use the field
        /// without a check.
        /// </summary>
        protected Device _device;
        /// <summary>
        /// The default instance has AutoClaiming false and ClaimTimeout 7000 ms. The three-argument
        /// constructor or ApplyConfig replaces it.
        /// </summary>
        protected TicketProducerConfig _config = new TicketProducerConfig();
        /// <summary>
        /// Defaults to true, so an instance made with the one-argument constructor shuts down and
        /// disposes the device in Dispose.
        /// </summary>
        protected bool _deviceOwnership = true;
        private bool _disposed;

        /// <summary>
        /// Static, so one instance is shared by every TicketProducerBase and every subclass in the
        /// process.
        /// </summary>
        protected static Synchronizer _printImageSynchronizer = new Synchronizer();

        #region Constructors, destructor

        /// <summary>
        /// Subscribes to no events and leaves _device null, so Claim, IsClaimed and CheckClaimed
        /// throw until a subclass assigns _device.
        /// </summary>
        protected TicketProducerBase() { }
       
        protected TicketProducerBase(Device device)
        {
            // Keeps the default config, so AutoClaiming is false and this constructor never
            // claims, while ownership stays true.
            if (device == null)
            {
                throw new ArgumentNullException("device", "specified device instance must not be null! ");
            }

            _device = device;
            // Dispose removes each of these three subscriptions. Delegates built from the same
            // method and target compare equal, so the removal finds them.
            _device.NotifySent += new EventHandler<NotifySentEventArgs>(Device_NotifySent);
            _device.StateChanged += new EventHandler<StateChangedEventArgs>(Device_StateChanged);
            _device.ErrorDetected += new EventHandler<ErrorDetectedEventArgs>(Device_ErrorDetected);
        }
        
        
        /// <summary>
        /// Constructor of the base class for TicketProducer
        /// </summary>
        /// <param name="device"></param>
        /// <param name="takeOwnership"></param>
        /// <param name="config"></param>
        protected TicketProducerBase(Device device, bool takeOwnership, TicketProducerConfig config)
        {
            // Both arguments are checked before any field is set or any handler is attached, so a
            // failed call leaves nothing subscribed on the device.
            if (device == null)
            {
                throw new ArgumentNullException("device", "specified device instance must not be null! ");
            }

            if (config == null)
            {
                throw new ArgumentNullException("config", "config instance must not be null! ");
            }
            _device = device;
            _deviceOwnership = takeOwnership;
            _config = config;

            _device.NotifySent += new EventHandler<NotifySentEventArgs>(Device_NotifySent);
            _device.StateChanged += new EventHandler<StateChangedEventArgs>(Device_StateChanged);
            _device.ErrorDetected += new EventHandler<ErrorDetectedEventArgs>(Device_ErrorDetected);

            // Uses the device's parameterless Claim, not ClaimTimeout from the config. An instance
            // that does not own the device never claims here.
            if (this._config.AutoClaiming && (_deviceOwnership))
            {
                _device.Claim();
            }
        }
        
        #endregion

        /// <summary>
        /// Retrive the status of the underlying device.
        /// </summary>
        /// <returns>
        /// Device status as an instance of the TorvoZo.Oss.Devices.PowerState enumerable.
        /// </returns>
        public PowerState RetrieveCodingDeviceStatus()
        {
            // Like the other Retrieve methods, this reads the device without a null check, so a
            // call after Dispose throws NullReferenceException.
            return _device.PowerState;
        }

        /// <summary>
        /// Get device version
        /// </summary>
        /// <returns></returns>
        public Version RetrieveCodingDeviceVersion()
        {
            return _device.Version;
        }

        /// <summary>
        /// Version string of device
        /// </summary>
        /// <returns></returns>
        public string RetrieveCodingDeviceVersionString()
        {
            return _device.VersionString;
        }

        /// <summary>
        /// Get serial number of device
        /// </summary>
        /// <returns></returns>
        public string RetrieveCodingDeviceSerialNumber()
        {
            return _device.SerialNumber;
        }

        /// <summary>
        /// Returns the number of trays of the coding device.
        /// </summary>
        /// <returns>
        /// Number of trays of the coding device.
        /// </returns>
        public int RetrieveCodingDeviceTrayCount()
        {
            // Reads Capabilities once and returns only its TrayCount.
            DeviceCapabilities cap = _device.Capabilities;
            return cap.TrayCount;
        }

        /// <summary>
        /// Retrieve coding device capabilities
        /// </summary>
        /// <returns></returns>
        public DeviceCapabilities RetrieveCodingDeviceCapabilities()
        {
            return _device.Capabilities;
        }

        /// <summary>
        /// Returns the configuration of the ticket producer device.
        /// </summary>
        public TicketProducerConfig Config
        {
            get { return _config; }
        }

        /// <summary>
        /// Replaces the whole config object. Later Claim() calls and Dispose read ClaimTimeout and
        /// AutoClaiming from the new one, but no claim or release happens here.
        /// </summary>
        protected void ApplyConfig(TicketProducerConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            _config = config;
        }
       
        /// <summary>
        /// If TicketProducer uses take ownership of the underlying device this methods claims the device for this instance.
        /// </summary>
        /// <returns>
        /// True if claim was successful, otherwise it returns false.
        /// </returns>
        public bool Claim()
        {
            // Uses the configured ClaimTimeout, which is 7000 ms for a default config.
            return Claim(_config.ClaimTimeout);
        }

        public bool Claim(int timeout)
        {
            if (_device == null)
            {
                throw new InvalidOperationException("device must be defined!");
            }

            // Returns the device's own result unchanged.
            return _device.Claim(timeout);
        }

        public bool IsClaimed()
        {
            if (_device == null)
            {
                throw new InvalidOperationException("device must be defined!");
            }

            return _device.IsClaimed();
        }

        /// <summary>
        /// A false result from IsClaimed becomes a DeviceException with DeviceNotClaimed. When
        /// there is no device, the InvalidOperationException from IsClaimed propagates instead.
        /// </summary>
        public void CheckClaimed()
        {
            if (!IsClaimed())
            {
                throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
            }
        }

        /// <summary>
        /// If TicketProducer base class takes ownership of the underlying coding device
        /// this method releases the exclusive usage of the coding device of this instance.
        /// </summary>
        public void Release()
        {
            // With no device the call does nothing, unlike Claim, which throws.
            if (_device != null)
            {
                _device.Release();
            }
        }

        public Device Device
        {
            get { return _device; }
        }

        public bool DeviceOwnership
        {
            get { return _deviceOwnership; }
        }

        /// <summary>
        /// Static method to retrun a device's ready state
        /// </summary>
        /// <param name="device"></param>
        /// <returns>True if device is online and idle</returns>
        public static bool IsDeviceReady(Device device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Both conditions must hold. For example, a device that is Online but busy gives
            // false.
            bool isReady = (device.PowerState == PowerState.Online)
                  && (device.DeviceBusyState == DeviceBusyState.Idle);
            return isReady;
        }

        public void CheckDeviceReady()
        {
            if (!IsDeviceReady(_device))
            {
                throw new DeviceException(DeviceErrorCode.DeviceNotReady);
            }
        }

        /// <summary>
        /// Polls IsDeviceReady every 15 ms until it returns true or the timeout runs out. Because
        /// the loop is do-while, one check always runs, even with a zero timeout, and a device that
        /// is already ready returns true without sleeping. A null device throws
        /// ArgumentNullException from IsDeviceReady.
        /// </summary>
        protected static bool WaitForDeviceReadyState(Device device, int timeout)
        {
            TorvoZo.Common.Trace.Trace.Write("TicketProducer.WaitForDeviceReadyState() entered",
                System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");
            bool ret = false;

            DateTime start = DateTime.Now;
            do
            {
                if (IsDeviceReady(device))
                {
                    ret = true;
                    break;
                }
                System.Threading.Thread.Sleep(15);
            } while (!TimeHelper.IsTimeExpired(start, timeout));

            TorvoZo.Common.Trace.Trace.Write("TicketProducer.WaitForDeviceReadyState() finished - ready=" + ret.ToString(),
                System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");
            return ret;
        }

        /// <summary>
        /// Decides from the device's concrete type whether the carrier's ReadPosition counts as the
        /// print position. Types are tested in the order shown, so a derived type matches its first
        /// listed base, and any type that is not listed keeps the initial true.
        /// </summary>
        protected bool IsDataCarrierInPrintPosition(DataCarrier dataCarrier)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            if (_device == null)
            {
                throw new InvalidOperationException();
            }

            bool ret = true;

            // The simulator and the Windows printer accept every position.
            if (_device is CoderSimulatorDevice)
            {
                ret = true;
            }
            else if (_device is WindowsPrinterDevice)
            {
                ret = true;
            }
            else if (_device is Cox70TDMDevice)
            {
                // Accepts every position except Position2Rfid.
                ret = (dataCarrier.ReadPosition != DataCarrierReadWritePosition.Position2Rfid);
            }
            else if (_device is CoderLightDevice)
            {
                ret = (dataCarrier.ReadPosition != DataCarrierReadWritePosition.Position2Rfid);
            }
            else if (_device is KeyDetectorDuoDevice)
            {
                // The key detector, gate reader, SD705 and SD805 types always give false.
                ret = false;
            }
            else if (_device is KeyDetectorGateDevice)
            {
                ret = false;
            }
            else if (_device is MobileReaderGateDevice)
            {
                ret = false;
            }
            else if (_device is SD705Device)
            {
                ret = false;
            }
            else if (_device is SD805Device)
            {
                ret = false;
            }
            else if (_device is Cox70TxDevice)
            {
                // Only Position1 or PositionAny count as the print position.
                ret = ((dataCarrier.ReadPosition == DataCarrierReadWritePosition.Position1)
                      || (dataCarrier.ReadPosition == DataCarrierReadWritePosition.PositionAny));
            }
            else if (_device is Co460Device)
            {
                // Same as the previous case, with Position1Back also accepted.
                ret = ((dataCarrier.ReadPosition == DataCarrierReadWritePosition.Position1)
                      || (dataCarrier.ReadPosition == DataCarrierReadWritePosition.PositionAny)
                      || (dataCarrier.ReadPosition == DataCarrierReadWritePosition.Position1Back));
            }
            else if (_device is EvolisPrinterDevice)
            {
                ret = ((dataCarrier.ReadPosition == DataCarrierReadWritePosition.Position1)
                      || (dataCarrier.ReadPosition == DataCarrierReadWritePosition.PositionAny));
            }
            else if (_device.GetType().ToString() == "TorvoZo.Oss.Devices.Ski370Device")
            {
                // same position as Co460.
                ret = ((dataCarrier.ReadPosition == DataCarrierReadWritePosition.Position1)
                      || (dataCarrier.ReadPosition == DataCarrierReadWritePosition.PositionAny)
                      || (dataCarrier.ReadPosition == DataCarrierReadWritePosition.Position1Back));
            }
            // The Ski370 test compares the exact full type name, so a type derived from it skips
            // that test and ends here with true.
            return ret;
        }


        /// <summary>
        /// Returns true only for a non-null carrier whose Identification is a DataCarrierDescriptor
        /// or RfidTicketIdentification, including derived types. A null carrier gives false rather
        /// than an exception.
        /// </summary>
        public static bool DataCarrierIsRestoreable(DataCarrier dataCarrier)
        {
            bool ret = false;
            if (dataCarrier != null)
            {
                if (dataCarrier.Identification is DataCarrierDescriptor
                    || dataCarrier.Identification is RfidTicketIdentification)
                {
                    ret = true;
                }
            }
            return ret;
        }

        protected bool Disposed
        {
            get { return _disposed; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup runs once. When called from the finalizer, disposing is false, so no managed
        /// objects are touched and the instance is only marked disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_device != null)
                    {
                        // Uses the same condition as the constructor's claim, but reads the
                        // current config, which ApplyConfig may have replaced since then.
                        if (this._config.AutoClaiming && (_deviceOwnership))
                        {
                            _device.Release();
                        }
                        _device.NotifySent -= new EventHandler<NotifySentEventArgs>(Device_NotifySent);
                        _device.StateChanged -= new EventHandler<StateChangedEventArgs>(Device_StateChanged);
                        _device.ErrorDetected -= new EventHandler<ErrorDetectedEventArgs>(Device_ErrorDetected);
                        // An owning instance shuts the device down before disposing it. A
                        // non-owning instance only drops its reference and leaves the device
                        // running for the caller.
                        if (_deviceOwnership)
                        {
                            _device.Shutdown();
                            _device.Dispose();
                            _device = null;
                        }
                        else
                        {
                            // leave and do nothing, since the caller has the device's ownership
                            _device = null;
                        }
                    }
                }
            }
            // Set on both paths, so any later call skips the cleanup.
            _disposed = true;
        }

        ~TicketProducerBase()
        {
            // Passes false, so the device is neither released, shut down nor disposed from the
            // finalizer.
            Dispose(false);
        }
      
        public event EventHandler<StateChangedEventArgs> DeviceStateChangedEvent;
        /// <summary>
        /// Raised with this producer as sender instead of the device. Subclasses can override it to
        /// intercept the event.
        /// </summary>
        protected virtual void OnDeviceStateChangedEvent(StateChangedEventArgs args)
        {
            if (DeviceStateChangedEvent != null)
            {
                DeviceStateChangedEvent(this, args);
            }
        }

        /// <summary>
        /// Attached to the device in the constructors, and forwards its arguments unchanged.
        /// </summary>
        void Device_StateChanged(object sender, StateChangedEventArgs args)
        {
            OnDeviceStateChangedEvent(args);
        }
        
        public event EventHandler<NotifySentEventArgs> DeviceNotificationEvent;
        protected virtual void OnDeviceNotificationEvent(NotifySentEventArgs args)
        {
            if (DeviceNotificationEvent != null)
            {
                DeviceNotificationEvent(this, args);
            }
        }

        void Device_NotifySent(object sender, NotifySentEventArgs args)
        {
            OnDeviceNotificationEvent(args);
        }

        public event EventHandler<ErrorDetectedEventArgs> DeviceErrorDetectedEvent;
        protected virtual void OnDeviceErrorDetectedEvent(ErrorDetectedEventArgs args)
        {
            if (DeviceErrorDetectedEvent != null)
            {
                DeviceErrorDetectedEvent(this, args);
            }
        }

        void Device_ErrorDetected(object sender, ErrorDetectedEventArgs args)
        {
            OnDeviceErrorDetectedEvent(args);
        }
    }
}
