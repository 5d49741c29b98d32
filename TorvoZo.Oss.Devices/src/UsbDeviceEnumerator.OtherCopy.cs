using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Static helpers over WMI Win32_PnPEntity. The private constructor keeps the class from being
    /// instantiated.
    /// </summary>
    public class UsbDeviceEnumerator
    {
        /// <summary>
        /// Same values as UsbConstants.VendorIdProductId; a change must be made in both places.
        /// </summary>
        public class ProductId
        {
            public const string TorvozoPrintAtHomeReader = "INUSBSER_067E_0803\\COMMPORT01";

            public const string TorvozoPrintAtHomeScanner = @"VID_1411&PID_000D";
            public const string TorvozoCoderLight = @"VID_1411&PID_0019";
            public const string TorvozoMobileReaderGate = @"VID_1411&PID_001B";
            public const string TorvozoKeyDetectorGate = @"VID_1411&PID_001C";
            public const string TorvozoSD705 = @"VID_1411&PID_0004";
            public const string TorvozoSD805 = @"VID_1411&PID_001D";
            public const string TorvozoCoderUnlimited = @"VID_1411&PID_0001";
            public const string TorvozoCoderBasic = @"VID_1411&PID_0009";
        }

        private UsbDeviceEnumerator()
        {
        }

        /// <summary>
        /// Uses a WQL query to find the PnP device whose device id contains the given instance path
        /// and returns the COM port name taken from its display name.
        /// </summary>
        /// <param name="deviceInstancePath">wmi usb device id</param>
        /// <param name="findOnlyVirtualComPorts">restricts the search to devices of the Ports device class</param>
        /// <returns>COM port the device is connected to or null if the device id does not exist
        /// is not connected or is not a virtual com port provided by an usb device.</returns>
        public static string FindConnectedComPortNameByID(string deviceInstancePath, bool findOnlyVirtualComPorts = true)
        {
            // An empty path throws too, since every device id would contain it.
            if (string.IsNullOrEmpty(deviceInstancePath))
            {
                throw new ArgumentNullException("deviceInstancePath");
            }

            string comPort = null;

            // find all serial ports
            StringBuilder wqlQuerySb = new StringBuilder("Select * from Win32_PNPEntity WHERE ConfigManagerErrorCode = 0");
            // The ConfigManagerErrorCode = 0 condition already limits the search to devices that
            // report no problem.
            if (findOnlyVirtualComPorts)
            {
                // A GUID that identifies the Ports device class, a virtual class used to map devices that connect
                // via standard serial or parallel ports in such a way as to cause them to appear as if they were
                // physically attached.
                wqlQuerySb.Append(" AND ClassGuid='{4d36e978-e325-11ce-bfc1-08002be10318}'");
            }

            // search the PNP entities
            using (var searcher = new ManagementObjectSearcher(@"root\CIMV2", wqlQuerySb.ToString()))
            {
                using (var collection = searcher.Get())
                {
                    // iterate over all the instance paths and look for the one we are interested in
                    foreach (ManagementObject theInstance in collection)
                    {
                        string winName = (string)theInstance.GetPropertyValue("Name");
                        string usbInstanceId = (string)theInstance.GetPropertyValue("DeviceID");

                        // instance id shall at least the vid and pid with or without the additional serial number
                        if (usbInstanceId.Contains(deviceInstancePath))
                        {
                            // The match is a case-sensitive substring test. The first matching
                            // device that shows a COM name in its display name wins, and matches
                            // without one are passed over.
                            string serialPortName = ExtractComPort(winName);
                            if (!string.IsNullOrEmpty(serialPortName))
                            {
                                comPort = serialPortName;
                                break;
                            }
                        }
                    }
                }
            }

            return comPort;
        }

        private static string ExtractComPort(string usbDeviceName)
        {
            string comPort = string.Empty;
            try
            {
                // The com port is given in the end brackets of the device name.
                string comRegex = @"\((COM\D*\d*)\)";
                // Example: "USB Serial Device (COM7)" gives "COM7". Without a match the group
                // value is an empty string, not null. A null name makes Regex.Match throw, and the
                // catch turns that into the empty result.
                comPort = Regex.Match(usbDeviceName, comRegex).Groups[1].Value;
            }
            catch
            {
                // no exception shall be thrown here
            }

            return comPort;
        }


        /// <summary>
        /// Returns Coder Unlimited units first, then Coder Basic units, each with vendor id,
        /// product id and serial number.
        /// </summary>
        public static UsbDeviceInfo[] FindAllConnectedCo460()
        {
            List<UsbDeviceInfo> result = new List<UsbDeviceInfo>();

            var seriennummern = FindConnectedUsbDeviceSerialNumber(UsbConstants.Co460.TorvozoVendorId, UsbConstants.Co460.TorvozoCoderUnlimitedId);
            foreach (var nr in seriennummern)
            {
                result.Add(new UsbDeviceInfo(UsbConstants.Co460.TorvozoVendorId, UsbConstants.Co460.TorvozoCoderUnlimitedId, nr));
            }
            var seriennummernBasic = FindConnectedUsbDeviceSerialNumber(UsbConstants.Co460.TorvozoVendorId, UsbConstants.Co460.TorvozoCoderBasicId);
            foreach (var nr in seriennummernBasic)
            {
                result.Add(new UsbDeviceInfo(UsbConstants.Co460.TorvozoVendorId, UsbConstants.Co460.TorvozoCoderBasicId, nr));
            }

            return result.ToArray();
        }

        public static string[] FindAllConnectedCoderUnlimited()
        {
            return FindConnectedUsbDeviceSerialNumber(UsbConstants.Co460.TorvozoVendorId, UsbConstants.Co460.TorvozoCoderUnlimitedId);
        }

        public static string[] FindAllConnectedCoderBasic()
        {
            return FindConnectedUsbDeviceSerialNumber(UsbConstants.Co460.TorvozoVendorId, UsbConstants.Co460.TorvozoCoderBasicId);
        }

        /// <summary>
        /// Only devices whose DeviceID has the three-part form USB\VID_xxxx&amp;PID_yyyy\serial are
        /// usable. ExtractSerialNumber throws for any other form, and that exception leaves this
        /// method.
        /// </summary>
        public static string[] FindConnectedUsbDeviceSerialNumber(string vid, string pid)
        {
            List<string> result = new List<string>();

            List<ManagementObject> objects = FindUsbDevices(vid, pid, null);
            foreach (ManagementObject mo in objects)
            {
                string usbDeviceId = mo.Properties["DeviceID"].Value.ToString();
                string serialNumber = ExtractSerialNumber(usbDeviceId);

                if (!string.IsNullOrEmpty(serialNumber))
                {
                    result.Add(serialNumber);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Any empty argument becomes a wildcard. Example: vendor "1411", product "0001" and no
        /// serial give LIKE 'USB\\VID_1411&amp;PID_0001%'. With all three empty the query lists
        /// every USB% entity. The returned ManagementObjects are not disposed here, so the caller
        /// owns them.
        /// </summary>
        public static List<ManagementObject> FindUsbDevices(string vendorID, string productID, string serialNumber)
        {
            List<ManagementObject> result = new List<ManagementObject>();

            string wqlQuery = @"SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE 'USB%'";
            if (!string.IsNullOrEmpty(vendorID) ||
                !string.IsNullOrEmpty(productID) ||
                !string.IsNullOrEmpty(serialNumber))
            {
                StringBuilder searchStringBuilder = new StringBuilder();
                // In a WQL string a backslash is written doubled, so 'USB\\' matches the literal
                // "USB\" prefix of the device id.
                searchStringBuilder.Append(@"SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE 'USB\\");

                if (!string.IsNullOrEmpty(vendorID))
                {
                    searchStringBuilder.Append("VID_");
                    searchStringBuilder.Append(EscapeWqlValue(vendorID));
                }
                else
                {
                    searchStringBuilder.Append("VID%");
                }
                if (!string.IsNullOrEmpty(productID))
                {
                    searchStringBuilder.Append("&PID_");
                    searchStringBuilder.Append(EscapeWqlValue(productID));
                }
                else
                {
                    searchStringBuilder.Append("&PID%");
                }

                if (!string.IsNullOrEmpty(serialNumber))
                {
                    // The serial number follows the second backslash of the device id. The
                    // trailing % still lets a longer id match.
                    searchStringBuilder.Append(@"\\");
                    searchStringBuilder.Append(EscapeWqlValue(serialNumber));
                    searchStringBuilder.Append("%");
                }
                else
                {
                    searchStringBuilder.Append("%");
                }
                searchStringBuilder.Append("'");

                wqlQuery = searchStringBuilder.ToString();
            }

            using (var searcher = new ManagementObjectSearcher(@"root\CIMV2", wqlQuery))
            {
                using (var collection = searcher.Get())
                {
                    foreach (var item in collection)
                    {
                        result.Add((ManagementObject)item);
                    }
                }
            }

            return result;
        }

        private static string EscapeWqlValue(string value)
        {
            // Backslashes are doubled before quotes are escaped; the other order would also double
            // the backslash added in front of each quote.
            return value.Replace(@"\", @"\\").Replace("'", @"\'");
        }

        public static string ExtractSerialNumber(string wmiUsbDeviceId)
        {
            if (string.IsNullOrEmpty(wmiUsbDeviceId))
            {
                throw new ArgumentNullException("usbDeviceId");
            }

            if (!wmiUsbDeviceId.StartsWith(@"USB\", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("specified string does not represent an usb device id!", "usbDeviceId");
            }

            string serialNumber = null;

            // Example: "USB\VID_1411&PID_0009\ABC123" splits into three parts and yields "ABC123".
            // Ids with extra path segments or no serial part are rejected.
            string[] items = wmiUsbDeviceId.Split('\\');
            if (items.Length != 3)
            {
                throw new InvalidOperationException("specified string does not represent a wmi usb device id!");
            }
            serialNumber = items[2];
            return serialNumber;
        }
    }
}
