using System;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Identifies a USB device: vendor and product id, serial number and the GUID of its driver interface.
    /// </summary>
    [Serializable]
    public class UsbDeviceInfo
    {
        public UsbDeviceInfo()
        {
            VendorId = string.Empty;
            ProductId = string.Empty;
            SerialNumber = string.Empty;
            DriverGuid = Guid.Empty;
        }

        public UsbDeviceInfo(string vendorId, string productId, string serialNumber) : this()
        {
            VendorId = vendorId;
            ProductId = productId;
            SerialNumber = serialNumber;
        }

        public string VendorId { get; set; }

        public string ProductId { get; set; }

        public string SerialNumber { get; set; }

        public Guid DriverGuid { get; set; }
    }
}
