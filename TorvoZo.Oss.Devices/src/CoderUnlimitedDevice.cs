/*
 * Defines a Co460Device variant that keeps a CoderUnlimitedConfig as its Configuration and takes
 * its Name from it, builds a Co460DeviceSO from the config it is given, and supplies a new
 * CoderUnlimitedConfig when a default configuration is needed.
 */
using System;

using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Implements 'Coder Unlimited' Device
  /// </summary>
  public class CoderUnlimitedDevice : Co460Device
  {
    #region CTOR
    public CoderUnlimitedDevice()
    {
    }

    public CoderUnlimitedDevice(CoderUnlimitedConfig config)
    {
      if (config == null)
      {
        // Null is rejected before anything is assigned, so Configuration and Name are never left
        // half set.
        throw new ArgumentNullException("config");
      }
      this.Configuration = config;
      this.Name = config.Name;
    }

    /// <summary>
    /// Returns the service object for this device
    /// </summary>
    public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
    {
      return new Co460DeviceSO(config);
    }

    protected override DeviceConfig CreateDefaultConfig()
    {
      return new CoderUnlimitedConfig();
    }

    #endregion CTOR

  }
}
