using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// search for windows bluetooth, usb, ... devices
    /// </summary>
    public class UsbDeviceEnumerator
    {
        /// <summary>
        /// The class holds only static members, so the private constructor keeps it from being
        /// created.
        /// </summary>
        private UsbDeviceEnumerator()
        { }

        /// <summary>
        /// <para>searches for com ports claimed by an usb device.</para>
        /// <para>the com port is selected by the com port device id which is build by the vm ware driver, 
        ///       the device instance path, and the com port number</para>
        /// </summary>
        /// <param name="deviceInstancePaths">a list of device instance path that are looked for</param>
        /// <param name="searchVirtualComPortsOnly">if is set then only virtual USB serial ports </param>
        /// <returns>the com port name if found, if not a null reference</returns>
        public static string FindConnectedComPortNameByID(string[] deviceInstancePaths, bool searchVirtualComPortsOnly = true)
        {
            // Paths are tried in array order and the first one that yields a port name wins, so
            // put the preferred path first.
            string foundPortName = null;
            foreach (string instancePath in deviceInstancePaths)
            {
                string portName = FindConnectedComPortNameByID(instancePath, searchVirtualComPortsOnly);
                // An empty result from one path only moves on to the next; null is returned when
                // no path matched.
                if (!string.IsNullOrEmpty(portName))
                {
                    foundPortName = portName;
                    break;
                }
            }
            return foundPortName;
        }
        /// <summary>
        /// <para>searches for com ports claimed by an usb device.</para>
        /// <para>the com port is selected by the com port device id which is build by the vm ware driver, 
        ///       the device instance path, and the com port number</para>
        /// </summary>
        /// <param name="deviceInstancePath">the device instance path that is looked for</param>
        /// <example><para>
        ///       USB\VID_1411&amp;PID_002B\84039     or
        ///       USB\VID_1411&amp;PID_0009&amp;MI_03     or
        ///       USB\VID_1411&amp;PID_0009&amp;MI_01\6&amp;30FEA816&amp;0&amp;0001
        /// </para></example>
        /// <param name="findOnlyVirtualComPorts">if is set then only virtual USB serial ports </param>
        /// <returns>the com port name if found, if not a null reference</returns>
        public static string FindConnectedComPortNameByID(string deviceInstancePath, bool findOnlyVirtualComPorts = true)
        {
            // Both null and the empty string are rejected, because an empty path would be
            // contained in every DeviceID and match the first port found.
            if (string.IsNullOrEmpty(deviceInstancePath))
            {
                throw new ArgumentNullException("deviceInstancePath");
            }
            string foundPortName = null;
            // ConfigManagerErrorCode = 0 keeps only devices that Windows reports as working, so a
            // disabled or failed port is never returned.
            StringBuilder sbQuery = new StringBuilder("Select * from Win32_PNPEntity WHERE ConfigManagerErrorCode = 0");
            if (findOnlyVirtualComPorts)
            {
                // This GUID is the Windows setup class for ports (COM and LPT), which narrows the
                // search to serial-style port devices.
                sbQuery.Append(" AND ClassGuid='{4d36e978-e325-11ce-bfc1-08002be10318}'");
            }
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", sbQuery.ToString()))
            {
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    foreach (ManagementBaseObject objPort in collection)
                    {
                        string portName = (string)objPort.GetPropertyValue("Name");
                        string deviceId = (string)objPort.GetPropertyValue("DeviceID");
                        // Contains is a substring test, so a short path such as a bare VID/PID
                        // matches every interface of that device; the first entry whose Name holds
                        // a COM port wins.
                        if (deviceId.Contains(deviceInstancePath))
                        {
                            string comPort = ExtractComPort(portName);
                            // Entries whose Name has no "(COMn)" part are skipped, so the loop
                            // goes on to the next match.
                            if (!string.IsNullOrEmpty(comPort))
                            {
                                foundPortName = comPort;
                                break;
                            }
                        }
                    }
                }
            }
            return foundPortName;
        }

        private static string ExtractComPort(string usbDeviceName)
        {
            string comPort = string.Empty;
            try
            {
                // Takes the text inside the brackets, e.g. "USB Serial Port (COM7)" gives "COM7";
                // when nothing matches the group value is the empty string, not null.
                string strRegex = @"\((COM\D*\d*)\)";
                comPort = Regex.Match(usbDeviceName, strRegex).Groups[1].Value;
            }
            catch
            {
            }
            return comPort;
        }


        /// <summary>
        /// This searches Win32_SerialPort instead of Win32_PnPEntity and returns the DeviceID,
        /// which for that class is the port name itself.
        /// </summary>
        private static string FindConnectedVirtualComPortNameByIDStandard(string deviceInstancePath)
        {
            if (string.IsNullOrEmpty(deviceInstancePath))
            {
                throw new ArgumentNullException("deviceInstancePath");
            }
            string foundPortName = null;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "Select * from Win32_SerialPort"))
            {
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    foreach (ManagementObject objPort in collection)
                    {
                        string portName = (string)objPort.GetPropertyValue("Name");
                        string deviceId = (string)objPort.GetPropertyValue("DeviceID");
                        string pnpDeviceId = (string)objPort.GetPropertyValue("PNPDeviceID");
                        if (pnpDeviceId.Contains(deviceInstancePath))
                        {
                            foundPortName = deviceId;
                            break;
                        }
                    }
                }
            }
            return foundPortName;
        }

        /// <summary>
        /// <para>search for all connected Coder G460, which are either of type 'Unlimited' or 'Basic'</para>
        /// <para>VID: 1411</para>
        /// <para>PID: 0001 -> CodeMachine Unlimited</para>
        /// <para>PID: 0009 -> CodeMachine Standard</para>
        /// </summary>
        /// <returns>an empty array if no device found</returns>
        public static UsbDeviceInfo[] FindAllConnectedCo460()
        {
            List<UsbDeviceInfo> allInfos = new List<UsbDeviceInfo>();
            // Unlimited units are listed before Basic ones, so callers see them in that order.
            string[] serialNrsUnlimited = FindConnectedUsbDeviceSerialNumber("1411", "0001");
            foreach (string sn in serialNrsUnlimited)
            {
                allInfos.Add(new UsbDeviceInfo("1411", "0001", sn));
            }
            string[] serialNrsBasic = FindConnectedUsbDeviceSerialNumber("1411", "0009");
            foreach (string sn in serialNrsBasic)
            {
                allInfos.Add(new UsbDeviceInfo("1411", "0009", sn));
            }
            return allInfos.ToArray();
        }

        /// <summary>
        /// <para>search for all connected Coder G460 elevator units (CodeMachine Unlimited)</para>
        /// <para>VID: 1411</para>
        /// <para>PID: 0001</para>
        /// </summary>
        /// <returns>an empty array if no device found</returns>
        public static string[] FindAllConnectedCoderUnlimited()
        {
            return FindConnectedUsbDeviceSerialNumber("1411", "0001");
        }

        /// <summary>
        /// <para>search for all connected Coder G460 people counter (CodeMachine Basic)</para>
        /// <para>VID: 1411</para>
        /// <para>PID: 0009</para>
        /// </summary>
        /// <returns>an empty array if no device found</returns>
        public static string[] FindAllConnectedCoderBasic()
        {
            return FindConnectedUsbDeviceSerialNumber("1411", "0009");
        }

        /// <summary>
        /// <para>search for all connected locker/cupboard controller SD905</para>
        /// <para>VID: 1411</para>
        /// <para>PID: 002B</para>
        /// </summary>
        /// <returns>an empty array if no device found</returns>
        public static string[] FindAllConnectedSD905()
        {
            return FindConnectedUsbDeviceSerialNumber("1411", "002B");
        }

        /// <summary>
        /// extracts the serial number from wmi usb device id's on connected usb devices with the specified vid and pid 
        /// (e.g.: 'USB\VID_1411&amp;PID_001A\SN001' => SN001)
        /// </summary>
        /// <param name="vid">the vendor id, e.g VID_1411 (e.g.: '1411') - (optional)</param>
        /// <param name="pid">the product id, e.g PID 001A (e.g.: '001A') - (optional)</param>
        /// <exception cref="ArgumentNullException">if parameter 'usbDeviceId' is a null reference</exception>
        /// <exception cref="ArgumentException">if parameter 'usbDeviceId' does not start with 'USB\'</exception>
        /// <exception cref="InvalidOperationException">if parameter 'usbDeviceId' doest not consists of three different parts (divided by back slashed)</exception>
        /// <returns>an empty array if no device found</returns>
        public static string[] FindConnectedUsbDeviceSerialNumber(string vid, string pid)
        {
            List<string> serialNrs = new List<string>();
            // Only the vid and pid are given; a null serial number leaves the serial part of the
            // query open.
            List<ManagementObject> managementDevices = FindUsbDevices(vid, pid, null);
            foreach (ManagementObject mgmtObj in managementDevices)
            {
                var usbDeviceId = mgmtObj.Properties["DeviceID"].Value.ToString();
                // ExtractSerialNumber throws when a DeviceID does not have exactly three
                // backslash-separated parts, and that exception leaves this method uncaught.
                var serialnr = ExtractSerialNumber(usbDeviceId);
                if (!string.IsNullOrEmpty(serialnr))
                {
                    serialNrs.Add(serialnr);
                }
            }
            return serialNrs.ToArray();
        }

        /// <summary>
        /// search for all connected usb device using the specified vendor id, product id, and serial number
        /// </summary>
        /// <param name="vendorID">the VID part of the search, e.g.: '1411' -or- a null reference to search for no specific vid</param>
        /// <param name="productID">the PID part of the search, e.g.: '001A' -or- a null reference to search for no specific pid</param>
        /// <param name="serialNumber">the serial number part of the search, e.g.: 'SN001'  -or- a null reference to search for no specific serial number</param>
        /// <returns>an empty list if no device found</returns>
        /// <remarks>the 'IN OPERATOR' clause (e.g. MyPlayer.Genres IN ('BigBeat','TripHop') results in a wmi query failure, so we must build a
        /// more complex query</remarks>
        public static List<ManagementObject> FindUsbDevices(string vendorID, string productID, string serialNumber)
        {
            List<ManagementObject> objects = new List<ManagementObject>();
            // When all three filters are empty, this broad query returns every USB device.
            string query = "SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE 'USB%'";

            if (!string.IsNullOrEmpty(vendorID) || !string.IsNullOrEmpty(productID) || !string.IsNullOrEmpty(serialNumber))
            {
                StringBuilder sbQuery = new StringBuilder();
                // The doubled backslash in this C# literal becomes "USB\\" in WQL, where a
                // backslash has to be escaped to match one literal backslash.
                sbQuery.Append("SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE 'USB\\\\");
                if (!string.IsNullOrEmpty(vendorID))
                {
                    sbQuery.Append("VID_");
                    sbQuery.Append(EscapeWqlValue(vendorID));
                }
                else
                {
                    // A missing VID becomes a wildcard, e.g. vid null and pid "0009" gives LIKE
                    // 'USB\\VID%&PID_0009%'.
                    sbQuery.Append("VID%");
                }
                if (!string.IsNullOrEmpty(productID))
                {
                    sbQuery.Append("&PID_");
                    sbQuery.Append(EscapeWqlValue(productID));
                }
                else
                {
                    sbQuery.Append("&PID%");
                }
                if (!string.IsNullOrEmpty(serialNumber))
                {
                    sbQuery.Append("\\\\");
                    sbQuery.Append(EscapeWqlValue(serialNumber));
                    // The trailing % also matches serial numbers that only begin with the given
                    // value.
                    sbQuery.Append("%");
                }
                else
                {
                    sbQuery.Append("%");
                }
                sbQuery.Append("'");
                query = sbQuery.ToString();
            }

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", query))
            {
                using (ManagementObjectCollection moc = searcher.Get())
                {
                    foreach (ManagementObject objDevice in moc)
                    {
                        objects.Add(objDevice);
                    }
                }
            }
            return objects;
        }

        /// <summary>
        /// Backslashes and single quotes are escaped so a value cannot end the quoted WQL string.
        /// LIKE wildcards such as % and _ are not escaped and keep their meaning.
        /// </summary>
        private static string EscapeWqlValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// search for all connected usb device that ids (e.g. VID_1551&amp;PID_003F or 015C\J22025A00HJDN2FEK_04F3_4F0E_B000_302,1) match the search fragment 
        /// </summary>
        /// <param name="idfragment">the search fragment (e.g.: 'VID_1551&amp;PID_003F' or 'VID_04F3&amp;PID_4F0E')</param>
        /// <returns>an empty list if no device found</returns>
        public static List<ManagementObject> FindUsbDevices(string idfragment)
        {
            if (string.IsNullOrEmpty(idfragment))
            {
                throw new ArgumentNullException("idfragment");
            }
            List<ManagementObject> objects = new List<ManagementObject>();
            // The same escaping as EscapeWqlValue; the fragment may match anywhere in the
            // DeviceID.
            idfragment = idfragment.Replace("\\", "\\\\").Replace("'", "\\'");
            using (ManagementObjectSearcher searcher3 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '%" + idfragment + "%'"))
            {
                using (ManagementObjectCollection moc = searcher3.Get())
                {
                    ManagementObject objDevice;
                    foreach (ManagementObject objDevice_loopVariable in moc)
                    {
                        objDevice = objDevice_loopVariable;
                        objects.Add(objDevice);
                    }
                }
            }
            return objects;
        }

        /// <summary>
        /// extracts the serial number from wmi usb device id's on connected usb devices with the specified vid and pid 
        /// (e.g.: 'USB\VID_1411&amp;PID_001A\SN001' => SN001)
        /// </summary>
        /// <param name="wmiUsbDeviceId">the wmi usb device id string from a mangement object</param>
        /// <exception cref="ArgumentNullException">if parameter 'wmiUsbDeviceId' is a null reference</exception>
        /// <exception cref="ArgumentException">if parameter 'wmiUsbDeviceId' does not start with 'USB\'</exception>
        /// <exception cref="InvalidOperationException">if parameter 'wmiUsbDeviceId' doest not consists of three different parts (divided by back slashed)</exception>
        /// <returns>the serial number part of the device id</returns>
        public static string ExtractSerialNumber(string wmiUsbDeviceId)
        {
            if (string.IsNullOrEmpty(wmiUsbDeviceId))
            {
                // The parameter name in the exception text is "usbDeviceId", which differs from
                // the real parameter name.
                throw new ArgumentNullException("usbDeviceId");
            }
            if (!wmiUsbDeviceId.StartsWith("USB\\", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("specified string does not represent an usb device id!", "usbDeviceId");
            }
            // Interface IDs such as "USB\VID_1411&PID_0009&MI_01\6&30FEA816&0&0001" also split
            // into three parts, so the last part is returned even when it is an instance ID rather
            // than a serial number.
            string[] tokens = wmiUsbDeviceId.Split('\\');
            if (tokens.Length != 3)
            {
                throw new InvalidOperationException("specified string does not represent a wmi usb device id!");
            }
            return tokens[2];
        }
    }
}
