/*
 * Sales device profile carrying a list of CustomizedPicture entries. The list is created empty
 * with the profile, and the getter returns that same instance, so callers add to it directly.
 */
using System;
using System.Collections.Generic;

using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class CustomizedPictureProfile : SalesDeviceProfile
  {
    public CustomizedPictureProfile( string name ) 
      : base( name )
    { }

    public IList<CustomizedPicture> CustomizedPictures { get { return _customizedPictures; } }

    #region private_section

    private IList<CustomizedPicture> _customizedPictures = new List<CustomizedPicture>();

    #endregion
  }
}
