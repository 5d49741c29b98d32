using System;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Provides a basic coder device based on the CO460 device.
    /// </summary>
    public class CoderBasicDevice : Co460Device
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CoderBasicDevice()
        {

        }

        /// <summary>
        /// Constructor for use with <see cref="DeviceService"/>.
        /// </summary>
        /// <param name="config">Configuration data.</param>
        public CoderBasicDevice(CoderBasicConfig config)
        {
            // A null config is rejected before anything is assigned, so the device never receives
            // a partial configuration.
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            this.Configuration = config;
            this.Name = config.Name;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Creates and returns an object to invoke device operations from a SO. 
        /// </summary>
        /// <param name="primaryComm">The primary communication channel to the device.</param>
        /// <param name="config">Configuration data; not used by this device.</param>
        public override DeviceSO CreateServiceObject(Communication primaryComm, DeviceConfig config)
        {
            // The config argument is ignored; the service object depends only on the primary
            // channel, so configuration has no effect here.
            return new Co460DeviceSO(primaryComm);
        }

        /// <summary>
        /// Supplies a CoderBasicConfig, the same type the configuring constructor accepts.
        /// </summary>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new CoderBasicConfig();
        }

        #endregion
    }
}
