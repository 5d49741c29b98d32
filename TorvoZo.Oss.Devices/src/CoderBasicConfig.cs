using System;
using System.Xml.Serialization;

using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Implements configuration for <see cref="CoderBasic"/> based devices.
  /// </summary>
  [Serializable]
  public class CoderBasicConfig : Co460Config
	{
    /// <summary>
    /// Complete <see cref="UsbDeviceInfo"/> info with <see cref="CoderBasicDevice"/> specific settings.
    /// </summary>
    protected override void CompleteUsbDeviveInfo()
    {
      // set 'wildcard' serial number that matches attached devices
      this._usbDeviceInfo.SerialNumber = "(auto)";
      // VendorId = 1411 hex
      this._usbDeviceInfo.VendorId = "1411";
      // CoderBasic ProductId = 0009 hex
      this._usbDeviceInfo.ProductId = "0009";
      // this Device requires Winusb driver - specified by driver guid
      this._usbDeviceInfo.DriverGuid = TorvoZo.Oss.Devices.UsbConstants.TorvozoCo460.WinUsbDriverGuid;
    }

    ///<<summary>
    /// Construct instance with full configuration information
    ///</<summary>
    public CoderBasicConfig(string name, string description, string deviceSerialNr, bool secureComm)
      : base(name, description, deviceSerialNr, secureComm)
    {
      // finish setting USB device info
      CompleteUsbDeviveInfo();
      // modify defaults
      this.CommConfigs = Co460Config.CreateCommConfigCollection(UsbDeviceInfo, this.SecureCommunication, this.CommunicationBufferSize);
    }

    ///<<summary>
    /// Construct instance with limited configuration information
    ///</<summary>
    public CoderBasicConfig(string name, string description) 
      : base(name, description)
    {
      // finish setting USB device info
      CompleteUsbDeviveInfo();
      // modify defaults
      this.CommConfigs = Co460Config.CreateCommConfigCollection(UsbDeviceInfo, this.SecureCommunication, this.CommunicationBufferSize);
    }

    ///<<summary>
    /// Construct instance with minimum configuration information
    ///</<summary>
    public CoderBasicConfig() 
      : base("Coder Basic")
    {
      // finish setting USB device info
      CompleteUsbDeviveInfo();
      // modify defaults
      this.CommConfigs = Co460Config.CreateCommConfigCollection(UsbDeviceInfo, this.SecureCommunication, this.CommunicationBufferSize);
    }
 }
}
