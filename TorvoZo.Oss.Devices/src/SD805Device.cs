using System;
using Bll4 = TorvoZo.Oss.Devices.Bll4;
using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This device class serves generic access to a SD805 device.
    /// </summary>
    public class SD805Device : TicketReaderFamilyDevice, ISD805Device
    {
        /// <summary>
        /// Constructs a logical device instance that is initialized with
        /// a default (empty) configuration. If this constructor is called
        /// the logical device will not be complete until either
        /// <see cref="Device.Configuration">Configuration</see> property has been set or
        /// a complete <see cref="DeviceConfig">DeviceConfig</see> has been installed
        /// with a call to <see cref="Device.ApplyConfig">ApplyConfig</see> method.
        /// </summary>
        public SD805Device()
        {
        }

        /// <summary>
        /// Constructor for creating a logical device instance from the appropriate device configuration object.
        /// </summary>
        /// <param name="config"></param>
        public SD805Device(SD805Config config)
        {
            // A null config is rejected before any property is set, so a half-made device is never
            // left behind.
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            Configuration = config;
            Name = config.Name;
        }

        /// <summary>
        /// Creates a SD805 specific configuration instance.
        /// </summary>
        /// <returns>Returns a newly created instance of type SD805Config.</returns>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new SD805Config();
        }

        /// <summary>
        /// Creates an appropriate device service object (a.k.a. FACADE) for current device.
        /// </summary>
        /// <param name="comm">Communication object</param>
        /// <param name="config">Device configuration object</param>
        /// <returns>Device service object</returns>
        public override DeviceSO CreateServiceObject(Communications.Communication comm, DeviceConfig config)
        {
            // The comm argument is ignored; the service object is built from the config alone and
            // connects later.
            return new SD805DeviceSO(config);
        }

        #region Attach/Release

        private SD805DeviceSO SO
        {
            // Throws InvalidCastException unless an SD805DeviceSO is attached; OnDeviceAttach
            // allows only that type.
            get { return (SD805DeviceSO)DeviceSO; }
        }

        /// <summary>
        /// Called by framework after device has been attached.
        /// </summary>
        /// <param name="deviceSO">The device service object to attach.</param>
        protected override void OnDeviceAttach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            // Only an SD805 service object may be attached; any other type is rejected before the
            // base attach runs.
            if (!(deviceSO is SD805DeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type SD805DeviceSO",
                    "deviceSO");
            }

            // The base attach runs only after both checks pass.
            base.OnDeviceAttach(deviceSO);

            SD805DeviceSO nativeDeviceSO = (SD805DeviceSO)deviceSO;
        }

        /// <summary>
        /// Called by framework when attainment of device is cancelled.
        /// </summary>
        /// <param name="deviceSO">The device service object to detach.</param>
        protected override void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            if (!(deviceSO is SD805DeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type SD805DeviceSO",
                    "deviceSO");
            }

            SD805DeviceSO nativeDeviceSO = (SD805DeviceSO)deviceSO;

            // The type checks run before the base detach, so a wrong object never reaches it.
            base.OnDeviceDetach(deviceSO);
        }

        /// <summary>
        /// Called by framework after device has been successfully claimed.
        /// </summary>
        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        }

        /// <summary>
        /// Called by framework after device has been withdrawn/released.
        /// </summary>
        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased();
        }
        #endregion
    }
}
