/*
 * Wraps one Device for ticket production. The constructors subscribe to the device's NotifySent
 * and StateChanged events, and each is raised again as this object's own event with this object as
 * sender. Claim, release and status queries go straight to the device, and TicketProducerConfig
 * supplies the claim timeout, the AutoClaiming flag and the device configuration. When the
 * instance owns the device and AutoClaiming is set, the device is claimed in the constructor and
 * released in Dispose, which then disposes the device only when the instance owns it.
 */
using System;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using System.Threading;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.TicketProduction
{
	public class TicketProducerBase : IDisposable
	{
		/// <summary>
		/// Null after the parameterless constructor and after Dispose. Claim and IsClaimed check
		/// for null, but the Retrieve methods use the field directly.
		/// </summary>
		protected Device _device;
		protected TicketProducerConfig _config = new TicketProducerConfig();
		/// <summary>
		/// Defaults to true, so a device passed to the one-argument constructor is shut down and
		/// disposed by Dispose.
		/// </summary>
		protected bool _deviceOwnership = true;

		private bool _disposed = false;

		/// <summary>
		/// Static, so all instances and subclasses share one Synchronizer.
		/// </summary>
		protected static Synchronizer _printImageSynchronizer = new Synchronizer();

		/// <summary>
		/// Leaves _device null and subscribes to nothing, so a subclass must set up the device
		/// before the claim and status members are used.
		/// </summary>
		protected TicketProducerBase()
		{
		}

		protected TicketProducerBase(Device device) {

			if (device == null){
                throw new ArgumentNullException("device", "specified device instance must not be null! ");
            }
			// The default config is kept, so AutoClaiming is false and this constructor never
			// claims.
			_device = device;
            _device.NotifySent += Device_NotifySent;
            _device.StateChanged += Device_StateChanged;
		}

		protected TicketProducerBase(Device device, bool takeOwnership, TicketProducerConfig config) {

			if (device == null) {
				throw new ArgumentNullException("device", "specified device instance must not be null! ");
			}

			// Both arguments are checked before any field is assigned or any handler is attached.
			if (config == null) {
				throw new ArgumentNullException("config", "config instance must not be null! ");
			}

			_device = device;
			_deviceOwnership = takeOwnership;
			_config = config;

            _device.NotifySent += Device_NotifySent;
            _device.StateChanged += Device_StateChanged;
            
            // Claims through the device's parameterless Claim, not ClaimTimeout. Dispose repeats
            // this condition to decide whether to release.
            if (_config.AutoClaiming && _deviceOwnership)
            {
                _device.Claim();
            }
		}


        #region public meta information

        /// <summary>
        /// Returns null when the config has no DeviceConfig, instead of throwing.
        /// </summary>
        public DeviceConfig RetrieveCodingDeviceConfig()
        {
            DeviceConfig ret = null;
            if ((_config != null) && (_config.DeviceConfig != null))
            {
                ret = _config.DeviceConfig;
            }
            return ret;
        }

        public PowerState RetrieveCodingDeviceStatus()
        {
            // Reads the device without a null check, as do the other Retrieve methods, so a call
            // after Dispose throws NullReferenceException.
            return _device.PowerState;
        }

        public Version RetrieveCodingDeviceVersion()
        {
            return _device.Version;
        }

        public string RetrieveCodingDeviceVersionString()
        {
            return _device.VersionString;
        }

        public string RetrieveCodingDeviceSerialNumber()
        {
            return _device.SerialNumber;
        }

        public int RetrieveCodingDeviceTrayCount()
        {
            return _device.Capabilities.TrayCount;
        }

        public DeviceCapabilities RetrieveCodingDeviceCapabilities()
        {
            return _device.Capabilities;
        }

        public string RetrieveCodingDeviceXmlData()
        {
            return _device.RetrieveXmlData();
        }

        #endregion public meta information

        public TicketProducerConfig Config
        {
            get { return _config; }
        }

        /// <summary>
        /// Swaps the whole config. Claim() and Dispose read the new values, but nothing is claimed
        /// or released here.
        /// </summary>
        protected void ApplyConfig(TicketProducerConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            _config = config;
        }

        public bool Claim()
        {
            // Uses the configured ClaimTimeout, 7000 ms by default.
            return Claim(_config.ClaimTimeout);
        }

        public bool Claim(int timeout)
        {
            if(_device == null){
                throw new InvalidOperationException("device must be defined!");
            }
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
        /// Turns a false IsClaimed into DeviceException DeviceNotClaimed.
        /// </summary>
        public void CheckClaimed()
        {
            if (!IsClaimed())
            {
                throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
            }
        }

        /// <summary>
        /// Does nothing when no device is set, unlike Claim, which throws.
        /// </summary>
        public void Release()
        {
            if(_device != null){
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

        public static bool IsDeviceReady(Device device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            // Ready means both Online and Idle. A busy online device gives false.
            return device.PowerState == PowerState.Online && device.DeviceBusyState == DeviceBusyState.Idle;
        }

        public void CheckDeviceReady()
        {
            if (!IsDeviceReady(_device))
            {
                throw new DeviceException(DeviceErrorCode.DeviceNotReady);
            }
        }

        /// <summary>
        /// Polls every 15 ms until the device is ready or the timeout expires. At least one check
        /// always runs, even when the timeout is zero or negative, and a null device throws
        /// ArgumentNullException from IsDeviceReady.
        /// </summary>
        protected static bool WaitForDeviceReadyState(Device device, int timeout) {

            Trace.Write("TicketProducer.WaitForDeviceReadyState() entered", System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");

            bool ret = false;

            var time = DateTime.Now;
            do
            {
                if(IsDeviceReady(device))
                {
                    ret = true;
                    break;
                }
                Thread.Sleep(15); //Wait
            } while (!TimeHelper.IsTimeExpired(time, timeout));

            Trace.Write("TicketProducer.WaitForDeviceReadyState() finished - ready=" + ret.ToString(), System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");

            return ret;

        }


        /// <summary>
        /// Maps the concrete device type and the carrier's ReadPosition to a yes or no. Types are
        /// tried in the order listed, and any type not listed keeps the initial true.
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

            bool printWrite = true;

            if (_device is CoderSimulatorDevice)
            {
                printWrite = true;
            }
            else if (_device is WindowsPrinterDevice)
            {
                printWrite = true;
            }
            else if (_device is Cox70TDMDevice)
            {
                // Accepts every position except ExternalAntenna.
                printWrite = dataCarrier.ReadPosition != DataCarrierReadWritePosition.ExternalAntenna;
            }
            else if (_device is CoderLightDevice)
            {
                printWrite = dataCarrier.ReadPosition != DataCarrierReadWritePosition.ExternalAntenna;
            }
			else if(_device is KeyDetectorDuoDevice)
			{
				// The key detector, gate reader and SD705, SD805 and SD905 types always give
				// false.
				printWrite = false;
			}
			else if(_device is KeyDetectorGateDevice)
			{
				printWrite = false;
			}
			else if(_device is MobileReaderGateDevice)
			{
				printWrite = false;
			}
			else if (_device is SD705Device)
			{
				printWrite = false;
			}
			else if (_device is SD805Device)
			{
				printWrite = false;
			}
			else if (_device is SD905Device)
			{
				printWrite = false;
			}
			else if (_device is Cox70TxDevice)
            {
                // Only InternalAntenna counts as the print position.
                printWrite = dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna
                              || dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna;
            }
            else if (_device is Co460Device)
            {
                printWrite = dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna
                              || dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna
                              || dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna;
            }
            else if(_device.GetType().ToString() == "TorvoZo.Oss.Devices.Ski370Device")
			{
                // Matched by exact full type name, so a type derived from it falls through with
                // true. Only InternalAntenna is accepted.
                printWrite = dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna
                              || dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna
                              || dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna;
            }
            

            return printWrite;
        }

        /// <summary>
        /// Returns false for a null carrier. Otherwise it returns true only when Identification is
        /// a DataCarrierDescriptor or RfidTicketIdentification.
        /// </summary>
        public static bool DataCarrierIsRestoreable(DataCarrier dataCarrier)
        {
            bool retval = false;

            if (dataCarrier != null)
            {
                if (dataCarrier.Identification is Common.Identifications.DataCarrierDescriptor
                    || dataCarrier.Identification is Common.Identifications.RfidTicketIdentification)
                {
                    retval = true;
                }
            }

            return retval;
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
        /// Runs once. From the finalizer, disposing is false, so only the flag is set and the
        /// device is left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_device != null)
                    {
                        // Releases only a claim the constructor could have made, judged by the
                        // current config.
                        if (_config.AutoClaiming && _deviceOwnership)
                        {
                            _device.Release();
                        }

                        _device.NotifySent -= Device_NotifySent;
                        _device.StateChanged -= Device_StateChanged;
                        
                        // An owner shuts the device down before disposing it. A non-owner just
                        // drops its reference.
                        if (_deviceOwnership)
                        {
                            _device.Shutdown();
                            _device.Dispose();
                            _device = null;
                        }
                        else
                        {
                            _device = null;
                        }

                    }
                }
            }
            _disposed = true;
        }

        ~TicketProducerBase()
        {
            Dispose(false);
        }

        #region Device events

        /// <summary>
        /// Raised with this producer as sender instead of the device. Subclasses can override the
        /// On method to intercept it.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> DeviceStateChangedEvent;

        protected virtual void OnDeviceStateChangedEvent(StateChangedEventArgs args)
        {
            if (DeviceStateChangedEvent != null)
            {
                DeviceStateChangedEvent(this, args);
            }
        }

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
        
        #endregion Device events
        
    }
}
