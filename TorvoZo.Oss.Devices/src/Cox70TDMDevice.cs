/*
 * Describes a Cox70TDM device for the OPOS device layer: it holds a Cox70TDMConfig and creates the
 * Cox70TDMDeviceSO service object that runs over a given communication. The parameterless
 * constructor leaves configuration to the base class. The other constructor takes a config and
 * copies its name.
 */
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
namespace TorvoZo.Oss.Devices
{
    public class Cox70TDMDevice : OposDevice
    {

        #region obligatory constructor
        /// <summary>
        /// default constructor neccesary for serialization e.g.
        /// </summary>    
        public Cox70TDMDevice()
        {

        }
        #endregion obligatory constructor

        /// <summary>
        /// A null config is rejected before anything is assigned, so Configuration and Name always
        /// come from the same object.
        /// </summary>
        public Cox70TDMDevice(Cox70TDMConfig config)
        {
            if (config == null)
            {
                throw new System.ArgumentNullException("config");
            }
            Configuration = config;

            Name = config.Name;
        }


        /// <summary>
        /// Returns a new Cox70TDMConfig on each call, holding that class's own default values.
        /// </summary>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new Cox70TDMConfig();
        }

        /// <summary>
        /// CreateServiceObject
        /// </summary>
        /// <param name="primaryComm">default comm access</param>
        /// <param name="config">DeviceConfig, not used</param>
        /// <returns>DeviceSO</returns>
        public override DeviceSO CreateServiceObject(Communication primaryComm, DeviceConfig config)
        {
            // The config argument is ignored; only primaryComm is passed to the service object.
            return new Cox70TDMDeviceSO(primaryComm);
        }

    }
}
