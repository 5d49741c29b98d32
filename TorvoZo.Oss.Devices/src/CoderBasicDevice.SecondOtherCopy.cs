/*
 * Device class that takes its Configuration and Name from a CoderBasicConfig, also used as the
 * default config, and builds a Co460DeviceSO from the passed config alone.
 */
namespace TorvoZo.Oss.Devices
{
  using System;
  using TorvoZo.Communications;
  using TorvoZo.Common;

  public class CoderBasicDevice : Co460Device
  {
    public CoderBasicDevice()
    {
    }

    public CoderBasicDevice(CoderBasicConfig config)
    {
      if (config == null)
      {
        throw new ArgumentNullException("config");
      }

      Configuration = config;
      Name = config.Name;
    }

    public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
    {
      return new Co460DeviceSO(config);
    }

    protected override DeviceConfig CreateDefaultConfig()
    {
      return new CoderBasicConfig();
    }
  }
}
