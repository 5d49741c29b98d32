using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Factory class for Cox70TDM class devices.
    /// </summary>
    public class Cox70TDMDevice : OposDevice
    {
        /// <summary>
        /// Initializes a new instance of the Cox70TDMDevice class. 
        /// </summary>
        public Cox70TDMDevice()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cox70TDMDevice"/> class
        /// with a certain device configuration.
        /// </summary>
        /// <param name="config">Device configuration</param>
        public Cox70TDMDevice(Cox70TDMConfig config)
        {
            if (config == null)
            {
	            throw new System.ArgumentNullException(nameof(config));
            }

            // save the config
            Configuration = config;

            // create a name for this device.
            Name = config.Name;
        }

        /// <summary>
        /// Creates the default device configuration.
        /// </summary>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new Cox70TDMConfig();
        }

        /// <summary>
        /// Creates the device service object.
        /// </summary>
        /// <param name="comm">Communication stack object.</param>
        /// <param name="config">Service object configuration.</param>
        /// <returns>A device service object.</returns>
        public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
        {
            // The comm argument is ignored; the service object is built from the config alone.
            return new Cox70TDMDeviceSO(config);
        }
    }
}
