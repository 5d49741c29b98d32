/*
 * Sales device profile holding CustomizedText entries. The list starts empty and the getter hands
 * out the same instance, so entries are added through it.
 */
using System;
using System.Collections.Generic;

using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class CustomizedTextProfile : SalesDeviceProfile
  {
    public CustomizedTextProfile( string name ) 
      : base( name ) 
    { }

    public IList<CustomizedText> CustomizedTexts { get { return _customizedTexts; } }

    #region private_section

    private IList<CustomizedText> _customizedTexts = new List<CustomizedText>();

    #endregion
  }
}
