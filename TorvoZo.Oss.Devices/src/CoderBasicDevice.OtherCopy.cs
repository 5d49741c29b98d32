/*
 * Defines a Co460Device variant that keeps a CoderBasicConfig as its Configuration and takes its
 * Name from it, builds a Co460DeviceSO from the config it is given, and supplies a new
 * CoderBasicConfig when a default configuration is needed.
 */
using System;

using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Implements 'CoderBaisc' Device
  /// </summary>
  public class CoderBasicDevice : Co460Device
  {
    #region CTOR
    public CoderBasicDevice()
    {
    }

    public CoderBasicDevice(CoderBasicConfig config)
    {
      // Null is rejected before anything is assigned, so Configuration and Name are never left
      // half set.
      if (config == null)
      {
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
      return new CoderBasicConfig();
    }

    #endregion CTOR

  }
}
