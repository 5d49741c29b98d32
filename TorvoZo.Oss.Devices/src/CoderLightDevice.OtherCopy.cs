/*
 * Device class that takes its Configuration and Name from a CoderLightConfig, also used as the
 * default config, and builds a CoderLightDeviceSO from the passed config without the communication
 * argument.
 */
namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Type class for OPOS devices.
  /// </summary>
  public class CoderLightDevice : OposDevice
  {
    public CoderLightDevice()
    {
    }

    public CoderLightDevice(CoderLightConfig config)
    {
      if (config == null)
      {
        throw new System.ArgumentNullException("config");
      }

      Configuration = config;
      Name = config.Name;
    }

    protected override DeviceConfig CreateDefaultConfig()
    {
      return new CoderLightConfig();
    }

    public override DeviceSO CreateServiceObject(TorvoZo.Communications.Communication comm, DeviceConfig config)
    {
      return new CoderLightDeviceSO(config);
    }
  }
}
