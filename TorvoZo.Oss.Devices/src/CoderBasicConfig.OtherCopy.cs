/*
 * Configures the Coder Basic variant of the CO460 settings: each constructor runs the base setup,
 * then writes this model's vendor id, product id and driver GUID from UsbConstants.Co460 into the
 * shared USB device info.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
   [Serializable]
   public class CoderBasicConfig : Co460Config
   {
      public CoderBasicConfig(string name, string description, string deviceSerialNr, bool secureComm)
         : base(name, description, deviceSerialNr, secureComm)
      {
         CompleteUsbDeviveInfo();
      }

      public CoderBasicConfig(string name, string description)
         : base(name, description)
      {
         CompleteUsbDeviveInfo();
      }

      public CoderBasicConfig()
         : base("Coder Basic")
      {
         CompleteUsbDeviveInfo();
      }

      private void CompleteUsbDeviveInfo()
      {
         _usbDeviceInfo.VendorId = "1411";
         _usbDeviceInfo.ProductId = "0009";
         _usbDeviceInfo.DriverGuid = UsbConstants.Co460.WinUsbDriverGuid;
      }
   }
}
