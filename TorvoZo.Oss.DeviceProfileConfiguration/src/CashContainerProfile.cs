using System;
using System.Collections.Generic;

using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  /// <summary>
  /// Profile holding one configuration per cash container of a cash payment device.
  /// </summary>
  [Serializable]
  public class CashContainerProfile : SalesDeviceProfile
  {
    /// <summary>
    /// Initialises a profile describing configurations for payment deivces denominated by cash.
    /// </summary>
    public CashContainerProfile
      ( string name ) 
      : base( name ) 
    { }

    /// <summary>
    /// Gets a list contianing configurations for cash containers of 
    /// a payment device denomiated by cash.
    /// </summary>
    public IList<CashContainerConfiguration> CashContainers { get { return _cashContainers; } }

    #region private_section

    /// <summary>
    /// Exposed through an IList getter, so callers add and remove entries in place; the list itself
    /// is never replaced.
    /// </summary>
    private List<CashContainerConfiguration> _cashContainers = new List<CashContainerConfiguration>();

    #endregion
  }
}
