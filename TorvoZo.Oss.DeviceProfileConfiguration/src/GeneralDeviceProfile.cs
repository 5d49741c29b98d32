/*
 * Abstract DeviceProfile subtype that adds nothing beyond passing the name to its base.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public abstract class GeneralDeviceProfile : DeviceProfile
  {
    public GeneralDeviceProfile( string name )
      : base( name )
    {
    }
  }
}
