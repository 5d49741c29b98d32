using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class DeviceOperationProfile : SalesDeviceProfile
  {
    /// <summary>
    /// Every operation set is required, and an empty DeviceOperation is allowed.
    /// </summary>
    public DeviceOperationProfile(
      string name,
      DeviceOperationWithOutOfOrderDefinition deviceOperationForAllFunctions,
      DeviceOperation deviceOperationForVending,
      DeviceOperation deviceOperationForReload,
      DeviceOperation deviceOperationForPickup,
      DeviceOperation deviceOperationForRefund,
      DeviceOperation deviceOperationForParking)
      : base(name)
    {
      if (deviceOperationForAllFunctions == null)
      {
        throw new NullReferenceException("deviceOperationForAllFunctions");
      }

      if (deviceOperationForVending == null)
      {
        throw new NullReferenceException("deviceOperationForVending");
      }

      if (deviceOperationForReload == null)
      {
        throw new NullReferenceException("deviceOperationForReload");
      }

      if (deviceOperationForPickup == null)
      {
        throw new NullReferenceException("deviceOperationForPickup");
      }

      if (deviceOperationForRefund == null)
      {
        throw new NullReferenceException("deviceOperationForRefund");
      }

      if (deviceOperationForParking == null)
      {
        throw new NullReferenceException("deviceOperationForParking");
      }

      // Assigned only after all checks pass, so a failing call leaves no half-initialised profile
      // behind.
      this.DeviceOperationForAllFunctions = deviceOperationForAllFunctions;
      this.DeviceOperationForVending = deviceOperationForVending;
      this.DeviceOperationForReload = deviceOperationForReload;
      this.DeviceOperationForPickup = deviceOperationForPickup;
      this.DeviceOperationForRefund = deviceOperationForRefund;
      this.DeviceOperationForParking = deviceOperationForParking;
    }

    /// <summary>
    /// Gets a value representing the device operation for all functions (Sale, Reload, Pickup, Refund).
    /// </summary>
    public DeviceOperationWithOutOfOrderDefinition DeviceOperationForAllFunctions { get; private set; }

    /// <summary>
    /// Gets a value representing the device operation for vending only.
    /// </summary>
    public DeviceOperation DeviceOperationForVending { get; private set; }

    /// <summary>
    /// Gets a value representing the device operation for reload only.
    /// </summary>
    public DeviceOperation DeviceOperationForReload { get; private set; }

    /// <summary>
    /// Gets a value representing the device operation for pickup only.
    /// </summary>
    public DeviceOperation DeviceOperationForPickup { get; private set; }

    /// <summary>
    /// Gets a value representing the device operation for refund only.
    /// </summary>
    public DeviceOperation DeviceOperationForRefund { get; private set; }

    /// <summary>
    /// Gets a value representing the device operation for parking ticket only.
    /// </summary>
    public DeviceOperation DeviceOperationForParking { get; private set; }
  }
}
