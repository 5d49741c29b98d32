#define CODE_ANALYSIS

namespace TorvoZo.Oss.Devices
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using TorvoZo.Common.Trace;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Identifications;
    using TorvoZo.Oss.Common.Time;
    using TorvoZo.Oss.DataCarriers;
    using Trace = TorvoZo.Common.Trace.Trace;

    /// <summary>
    /// provides some usful device helper methods
    /// </summary>
    public sealed class DeviceHelper
    {
        /// <summary>
        /// the current imprint session
        /// </summary>
        private static string _session = string.Empty;

        /// <summary>
        /// extract the concrete product definition parameters from the specified param list
        /// </summary>
        /// <typeparam name="T">concreate type of product parameters object</typeparam>
        /// <param name="paramsList">the param list</param>
        /// <returns>product specific parameters</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="params")]
        public static T ExtractParams<T>(ProductionParamsBase[] paramsList) where T : ProductionParamsBase
        {
            T specificDeviceDescription = null;
            if (paramsList != null)
            {
                // Returns the first entry that is a T or derives from T. Null entries are passed
                // over because 'as' yields null. A null list or no match gives null.
                foreach (ProductionParamsBase productionParams in paramsList)
                {
                    specificDeviceDescription = productionParams as T;
                    if (specificDeviceDescription != null)
                    {
                        break;
                    }
                }
            }

            return specificDeviceDescription;
        }

        /// <summary>
        /// comparer for com port names
        /// </summary>
        /// <param name="comPort1">port 1</param>
        /// <param name="comPort2">port 2</param>
        /// <returns>the order</returns>
        public static int ComPortNameSorter(string comPort1, string comPort2)
        {
            string port1 = comPort1;
            string port2 = comPort2;
            try
            {
                // Names starting with "COM" compare by their number, so "COM2" sorts before
                // "COM10"; a plain string comparison would put "COM10" first.
                if (comPort1.IndexOf("COM") == 0)
                {
                    port1 = comPort1.Substring(3);
                }
                if (comPort2.IndexOf("COM") == 0)
                {
                    port2 = comPort2.Substring(3);
                }
                int port1Value = 0;
                if (!int.TryParse(port1, out port1Value))
                {
                    // If either number part is not an integer, the full original names are
                    // compared as strings, for example "COM1" against "LPT1".
                    return comPort1.CompareTo(comPort2);
                }

                int port2Value = 0;
                if (!int.TryParse(port2, out port2Value))
                {
                    return comPort1.CompareTo(comPort2);
                }

                return port1Value.CompareTo(port2Value);
            }
            catch
            {
                // A null name throws inside the try, and the pair is reported as equal.
                return 0;
            }
        }

        /// <summary>
        /// byte array comparison
        /// </summary>
        /// <param name="data1">first array</param>
        /// <param name="data2">2nd array</param>
        /// <returns>true when data is equal</returns>
        /// <remarks>caller should care about exceptions!</remarks>
        [Obsolete("use method 'ByteArraysAreEqual()' instead!")]
        public static bool ByteArrayAreEqual(byte[] data1, byte[] data2)
        {
            return ByteArraysAreEqual(data1, data2);
        }

        /// <summary>
        /// byte array comparison
        /// </summary>
        /// <param name="data1">first array</param>
        /// <param name="data2">2nd array</param>
        /// <returns>true when data is equal</returns>
        /// <remarks>caller should care about exceptions!</remarks>
        public static bool ByteArraysAreEqual(byte[] data1, byte[] data2)
        {
// ReSharper disable PossibleNullReferenceException
            if (data1.Length != data2.Length)
            {
                return false;
            }

            // Null arrays throw NullReferenceException. Two empty arrays are equal. The loop stops
            // at the first differing byte.
            for (int cnt = 0; cnt < data1.Length; cnt++)
            {
                if (data1[cnt] != data2[cnt])
                {
                    return false;
                }
            }

            return true;
// ReSharper restore PossibleNullReferenceException
        }

        /// <summary>
        /// identification-string from magnetic data
        /// </summary>
        /// <param name="magneticData">the magnetic data</param>
        /// <returns>the identification string</returns>
        /// <remarks>result was renamed from 'ticket id' to 'identification'</remarks>
        public static string CreateMagneticIdentification(byte[] magneticData)
        {
            // Crypt is handed this copy, so magneticData itself is never passed to it. A null
            // magneticData throws NullReferenceException here.
            byte[] data = new byte[magneticData.Length];

            Array.Copy(magneticData, data, magneticData.Length);

            RC4 rc4 = new RC4();

            // RC4 output depends only on key and data. The same magnetic data therefore yields the
            // same identification only while these key bytes stay unchanged; changing them changes
            // every identification.
            rc4.Init(Encoding.ASCII.GetBytes("<ID_GENERATION_KEY>"));
            rc4.Crypt(ref data, 0, data.Length);

            // The identification is the hex text of the encrypted bytes, so it has two characters
            // for every byte of magneticData.
            data = ExpandToAscii(data);

            string identification = Encoding.ASCII.GetString(data);

            return identification;
        }

        /// <summary>
        /// expands the byte array to its ascii reprentation
        /// this means that each incomming byte value is expanded
        /// to its ascii value representation
        /// </summary>
        /// <param name="data">the incomming data</param>
        /// <returns>the expanded data representations</returns>
        /// <example>
        /// the input string "{I{T" after RC4 encoding was "52151EAF"
        /// if "{I{T" is directly interpreted by the string encoding, the result
        /// is "-103123" but in processing the ticket id generation we NEED the 
        /// result "{I{T". "52151EAF" is done by this function
        /// </example>
        public static byte[] ExpandToAscii(byte[] data)
        {
            int iBuf2;
            int iCounter;

            // The output is always twice the input length; an empty input gives an empty output.
            byte[] outdata = new byte[data.Length * 2];

            for (iCounter = 0; iCounter < data.Length; iCounter++)
            {
                iBuf2 = iCounter * 2;
                // Each input byte becomes two uppercase hex digit characters, high nibble first.
                // Nibbles 0 to 9 map to 0x30..0x39 ('0'..'9'). Nibbles 10 to 15 land on
                // 0x3A..0x3F, and adding 7 moves them to 'A'..'F'. Example: 0x5A gives '5' (0x35)
                // and 'A' (0x3A + 7 = 0x41).
                outdata[iBuf2] = (byte)((data[iCounter] >> 4) + 0x30);
                outdata[iBuf2] = (byte)((outdata[iBuf2] > 0x39) ? outdata[iBuf2] + 7 : outdata[iBuf2]);

                iBuf2++;
                outdata[iBuf2] = (byte)((data[iCounter] & 0x0f) + 0x30);
                outdata[iBuf2] = (byte)((outdata[iBuf2] > 0x39) ? outdata[iBuf2] + 7 : outdata[iBuf2]);
            }

            return outdata;
        }

        /// <summary>
        /// added: request from fare collection
        /// </summary>
        /// <param name="result">the data carrier result</param>
        /// <param name="readParams">the read params</param>
        /// <exception cref="ArgumentNullException">when one arguments is null</exception>
        public static void AttachReadingContextToDataCarrier(DataCarrierReadResult result, DataCarrierReadParams readParams)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // A result without a data carrier is left alone without error. A null readParams
            // clears any context stored earlier.
            if (result.DataCarrier != null)
            {
                result.DataCarrier.UserData = readParams;
            }
        }

        /// <summary>
        /// added: request from fare collection
        /// </summary>
        /// <param name="dc">the data carrier</param>
        /// <param name="readParams">the read params</param>
        /// <exception cref="ArgumentNullException">when one arguments is null</exception>
        public static void AttachReadingContextToDataCarrier(DataCarrier dc, DataCarrierReadParams readParams)
        {
            if (dc == null)
            {
                throw new ArgumentNullException("dc");
            }

            // A null readParams clears any context stored earlier.
            dc.UserData = readParams;
        }

        /// <summary>
        /// added: request from fare collection
        /// </summary>
        /// <param name="dc">the data carrier</param>
        /// <returns>the reaading context</returns>
        /// <exception cref="ArgumentNullException">when one arguments is null</exception>
        public static DataCarrierReadParams ExtractReadingContextFromDataCarrier(DataCarrier dc)
        {
            if (dc == null)
            {
                throw new ArgumentNullException("dc");
            }

            DataCarrierReadParams readParams = null;
            if (dc.UserData != null)
            {
                // UserData of another type yields null instead of throwing.
                readParams = dc.UserData as DataCarrierReadParams;
            }

            return readParams;
        }

        /// <summary>
        /// added: request from fare collection
        /// </summary>
        /// <param name="dc">the data carrier</param>
        /// <returns>the reaading context</returns>
        /// <exception cref="ArgumentNullException">when one arguments is null</exception>
        public static DataCarrierReadParams CreateDataCarrierReadParams(DataCarrier dc)
        {
            if (dc == null)
            {
                throw new ArgumentNullException("dc");
            }

            DataCarrierReadParams readParams = new DataCarrierReadParams();
            // The read position always comes from the carrier itself.
            readParams.ReadPositions = new[] { dc.ReadPosition };

            // check userdata of carrier in order to get more params for the next read process
            if (dc.UserData != null && dc.UserData is DataCarrierReadParams)
            {
                // Technology and both read options come from a context stored by
                // AttachReadingContextToDataCarrier. Without one they keep the defaults of a new
                // DataCarrierReadParams.
                DataCarrierReadParams usersProps = (DataCarrierReadParams)dc.UserData;
                readParams.Technology = usersProps.Technology;
                readParams.ReadOption = usersProps.ReadOption;
                readParams.SecureReadOptions = usersProps.SecureReadOptions;
            }

            return readParams;
        }

        /// <summary>
        /// It checks whether a array contains a specified element and returns true
        /// if the element is included in array.
        /// </summary>
        /// <typeparam name="T">type of array elements</typeparam>
        /// <param name="array">the array which will be checked</param>
        /// <param name="element">the element which should be contained</param>
        /// <returns>true when the array contains the element otherwise fals</returns>
        public static bool ArrayContainsElement<T>(T[] array, T element)
        {
            bool contains = false;

            // ReSharper disable ForCanBeConvertedToForeach
// ReSharper disable LoopCanBeConvertedToQuery
            foreach (T item in array)
            {
                // A null array or a null item of reference type throws NullReferenceException. The
                // search stops at the first match.
                if (item.Equals(element))
                {
                    contains = true;
                    break;
                }
            }

// ReSharper restore LoopCanBeConvertedToQuery
// ReSharper restore ForCanBeConvertedToForeach
            return contains;
        }

        /// <summary>
        /// calculate the needed width of an I2 of 5 barcode
        /// </summary>
        /// <param name="barcode">the barcode</param>
        /// <returns>the calculated width in [inch]</returns>
        public static float CalculateI2Of5BarcodeWidth(string barcode)
        {
            // An empty barcode is rejected with ArgumentNullException just like null.
            if (string.IsNullOrEmpty(barcode))
            {
                throw new ArgumentNullException("barcode");
            }

            float narrowBarWidth = 0.254F; // [mm] => [inch] = 0.254
            float ratio = 7.0F / 3.0F; 
            return DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcode.Length, narrowBarWidth, ratio);
        }

        /// <summary>
        /// Make a long value from two uint values
        /// </summary>
        /// <param name="lowVal">lower uint</param>
        /// <param name="highVal">upper uint</param>
        /// <returns>ulong value</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "ulong")]
        public static ulong MakeULong(uint lowVal, uint highVal)
        {
            // The cast to ulong must come before the shift. C# masks a uint shift count to five
            // bits, so shifting a uint by 32 would shift by 0 and mix highVal into the low half.
            // Example: low 0x00000001 and high 0x00000002 give 0x0000000200000001.
            ulong newVal = ((ulong)highVal << 32) | lowVal;
            return newVal;
        }

        /// <summary>
        /// extracts the version from firmware filename
        /// </summary>
        /// <param name="fullFileName">the full name</param>
        /// <param name="prefix">the file prefix</param>
        /// <param name="extension">the file extension</param>
        /// <returns>the version</returns>
        /// <exception cref="ArgumentException">when extracting fails</exception>
        public static Version GetVersionFromFirmwareFileName(string fullFileName, string prefix, string extension)
        {
            if (string.IsNullOrEmpty(fullFileName))
            {
                throw new ArgumentNullException("fullFileName");
            }

            if (prefix == null)
            {
                throw new ArgumentNullException("prefix");
            }

            if (string.IsNullOrEmpty(extension))
            {
                throw new ArgumentNullException("extension");
            }

            // format: zzzzzz...zzzzzzxx??
            Version version = null;
            if (extension.Equals(".p70", StringComparison.OrdinalIgnoreCase))
            {
                // The .p70 branch never looks at prefix and does not compare the file's own
                // extension. It always reads the version from characters 6 to 11 of the file name,
                // so the name needs at least 12 characters before the extension. Example:
                // "ABCDEF010203.p70" gives 1.2.3.
                string fileName1 = Path.GetFileName(fullFileName);
                int nameLength = fileName1.Length - 6 - extension.Length;
                if (nameLength < 6)
                {
                    // Too short for three two-digit fields. A null result makes
                    // CollectFirmwareUpdateImpl skip the file.
                    return null;
                }

                int start = 6;

                string subStr1 = fileName1.Substring(start, 2);
                string subStr2 = fileName1.Substring(start + 2, 2);
                string subStr3 = fileName1.Substring(start + 4, 2);

                version = new Version(int.Parse(subStr1, CultureInfo.InvariantCulture), int.Parse(subStr2, CultureInfo.InvariantCulture), int.Parse(subStr3, CultureInfo.InvariantCulture));
            }
            else
            {
                string fileName = Path.GetFileName(fullFileName);
                // Expected layout: prefix, then three two-digit fields, then anything, then
                // extension. Example with prefix "FW_" and extension ".bin": "FW_010203.bin" gives
                // 1.2.3, and so does "FW_010203_beta.bin".
                int nameLength = fileName.Length - prefix.Length - extension.Length;
                if (nameLength < 6)
                {
                    return null;
                }

                if (!prefix.Equals(fileName.Substring(0, prefix.Length), StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                // Path.GetExtension returns only the last extension with its dot. extension must
                // therefore include the dot and cannot span two extensions.
                if (!extension.Equals(Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                int pos = prefix.Length;
                // Only the length, prefix and extension checks return null. A field that int.Parse
                // cannot read, such as "0A", throws FormatException to the caller.
                string subStr1 = fileName.Substring(pos, 2);
                string subStr2 = fileName.Substring(pos + 2, 2);
                string subStr3 = fileName.Substring(pos + 4, 2);

                version = new Version(int.Parse(subStr1, CultureInfo.InvariantCulture), int.Parse(subStr2, CultureInfo.InvariantCulture), int.Parse(subStr3, CultureInfo.InvariantCulture));
            }

            return version;
        }

        /// <summary>
        /// creates the complete device serial number from all serial numbers
        /// if the board contains only one serial number it will be returned. if the
        /// board contains more than one serial number the component category and
        /// the serial number are concatenated
        /// </summary>
        /// <param name="serialNumberInfoList">the whole serial number list</param>
        /// <returns>the complete device serial number</returns>
        public static string CreateCompleteDeviceSerialNumber(IList<SerialNumberInfo> serialNumberInfoList)
        {
            if (serialNumberInfoList == null)
            {
                throw new ArgumentNullException("serialNumberInfoList");
            }

            string deviceSerialNumber = "0000";
            // An empty list takes the else branch and returns an empty string, so "0000" is never
            // returned.
            if (serialNumberInfoList.Count == 1)
            {
                deviceSerialNumber = serialNumberInfoList[0].SerialNumber;
            }
            else
            {
                // Each entry becomes "category-serial", with entries joined by single spaces.
                // Example: ("A", "123") and ("B", "456") give "A-123 B-456".
                StringBuilder sb = new StringBuilder();
                foreach (SerialNumberInfo info in serialNumberInfoList)
                {
                    sb.Append(info.ComponentCategory);
                    sb.Append("-");
                    sb.Append(info.SerialNumber);
                    sb.Append(" ");
                }

                deviceSerialNumber = sb.ToString().Trim();
            }

            return deviceSerialNumber;
        }

        /// <summary>
        /// creates the device version string (may contains more than one firmware)
        /// </summary>
        /// <param name="versionInfoList">the version info list</param>
        /// <returns>the device version string</returns>
        /// <exception cref="ArgumentNullException">if one parameter is null</exception>
        public static string CreateDeviceVersionString(IList<VersionInfo> versionInfoList)
        {
            if (versionInfoList == null)
            {
                throw new ArgumentNullException("versionInfoList");
            }

            // An empty list returns this placeholder text, not an empty string.
            string deviceVersionString = "(no version info)";
            if (versionInfoList.Count > 0)
            {
                bool writeCategory = false;
                var firstCat = versionInfoList[0].ComponentCategory;
                // Category labels are written only when the list holds at least two different
                // component categories. A single-category list gives bare text such as "App 1.2
                // Boot 0.9".
                for (int cnt = 1; cnt < versionInfoList.Count; cnt++)
                {
                    if (versionInfoList[cnt].ComponentCategory != firstCat)
                    {
                        writeCategory = true;
                        break;
                    }
                }

                StringBuilder sb = new StringBuilder();
                string category = string.Empty;
                foreach (VersionInfo versionInfo in versionInfoList)
                {
                    // A label is written whenever the category differs from the previous entry, so
                    // an unsorted list repeats labels. Example: (Main, App, 1.2), (Main, Boot,
                    // 0.9), (Io, App, 2.0) gives "Main: App 1.2 Boot 0.9   Io: App 2.0". An empty
                    // category met before any other gets no label, because category starts empty.
                    if (writeCategory && versionInfo.ComponentCategory != category)
                    {
                        sb.Append("  ");
                        sb.Append(versionInfo.ComponentCategory);
                        sb.Append(": ");
                        category = versionInfo.ComponentCategory;
                    }

                    sb.Append(versionInfo.FirmwareCategory);
                    sb.Append(" ");
                    // Only entries whose firmware category is exactly "Script" (ordinal,
                    // case-sensitive) carry their file prefix between category and version.
                    if (versionInfo.FirmwareCategory == "Script")
                    {
                        sb.Append(versionInfo.FirmwareFilePrefix);
                        sb.Append(" ");
                    }

                    sb.Append(versionInfo.FirmwareVersion);
                    sb.Append(" ");
                }

                deviceVersionString = sb.ToString();
                deviceVersionString = deviceVersionString.Trim();
            }

            return deviceVersionString;
        }

        /// <summary>
        /// the firmware file will be searched including the required firmware version
        /// </summary>
        /// <param name="deviceType">the device type</param>
        /// <param name="filePrefix">the file prefix</param>
        /// <param name="fileExtension">the file extension</param>
        /// <param name="directoryName">the folder in that the firmware files are</param>
        /// <param name="searchOption">the search option (subfolders yes / no)</param>
        /// <param name="installedFirmwareVersion">the installed firmware version</param>
        /// <returns>the firmware updates collection</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string deviceType, string filePrefix, string fileExtension, string directoryName, SearchOption searchOption, Version installedFirmwareVersion)
        {
            // The default version filter is six single-character wildcards for the three two-digit
            // fields, followed by anything.
            return CollectFirmwareUpdateImpl(deviceType, null, filePrefix, "??????*", fileExtension, directoryName, searchOption, installedFirmwareVersion);
        }

        /// <summary>
        /// the firmware file will be searched including the required firmware version
        /// </summary>
        /// <param name="description">the device description</param>
        /// <param name="filePrefix">the file prefix</param>
        /// <param name="versionFilter">the version filter</param>
        /// <param name="fileExtension">the file extension</param>
        /// <param name="directoryName">the folder in that the firmware files are</param>
        /// <param name="searchOption">the search option (subfolders yes / no)</param>
        /// <param name="installedFirmwareVersion">the installed firmware version</param>
        /// <returns>the firmware updates collection</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string description, string filePrefix, string versionFilter, string fileExtension, string directoryName, SearchOption searchOption, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(description, null, filePrefix, versionFilter, fileExtension, directoryName, searchOption, installedFirmwareVersion);
        }

        /// <summary>
        /// the firmware file will be searched including the required firmware version
        /// </summary>
        /// <param name="subDeviceType">the sub device type</param>
        /// <param name="subDeviceId">the sub device id</param>
        /// <param name="filePrefix">the file prefix</param>
        /// <param name="versionFilter">the version filter</param>
        /// <param name="fileExtension">the file extension</param>
        /// <param name="directoryName">the folder in that the firmware files are</param>
        /// <param name="searchOption">the search option (subfolders yes / no)</param>
        /// <param name="installedFirmwareVersion">the installed firmware version</param>
        /// <returns>the firmware updates collection</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string subDeviceType, int subDeviceId, string filePrefix, string versionFilter, string fileExtension, string directoryName, SearchOption searchOption, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(subDeviceType, subDeviceId, filePrefix, versionFilter, fileExtension, directoryName, searchOption, installedFirmwareVersion);
        }

        /// <summary>
        /// the firmware file will be searched including the required firmware version
        /// </summary>
        /// <param name="subDeviceType">the sub device type</param>
        /// <param name="subDeviceId">the sub device id</param>
        /// <param name="filePrefix">the file prefix</param>
        /// <param name="fileExtension">the file extension</param>
        /// <param name="directoryName">the folder in that the firmware files are</param>
        /// <param name="searchOption">the search option (subfolders yes / no)</param>
        /// <param name="installedFirmwareVersion">the installed firmware version</param>
        /// <returns>the firmware updates collection</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string subDeviceType, int subDeviceId, string filePrefix, string fileExtension, string directoryName, SearchOption searchOption, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(subDeviceType, subDeviceId, filePrefix, "??????*", fileExtension, directoryName, searchOption, installedFirmwareVersion);
        }

        /// <summary>
        /// the firmware file will be searched including the required firmware version
        /// </summary>
        /// <param name="description">the device type</param>
        /// <param name="subDeviceId">the sub device id</param>
        /// <param name="filePrefix">the file prefix</param>
        /// <param name="versionFilter">the version filter</param>
        /// <param name="fileExtension">the file extension</param>
        /// <param name="directoryName">the folder in that the firmware files are</param>
        /// <param name="searchOption">the search option (subfolders yes / no)</param>
        /// <param name="deviceFirmwareVersion">the device firmware version</param>
        /// <returns>the firmware updates collection</returns>
        private static Collection<FirmwareUpdate> CollectFirmwareUpdateImpl(string description, int? subDeviceId, string filePrefix, string versionFilter, string fileExtension, string directoryName, SearchOption searchOption, Version deviceFirmwareVersion)
        {
            if (string.IsNullOrEmpty(description))
            {
                throw new ArgumentNullException("deviceType");
            }

            if (filePrefix == null)
            {
                throw new ArgumentNullException("filePrefix");
            }

            if (versionFilter == null)
            {
                throw new ArgumentNullException("versionFilter");
            }

            if (string.IsNullOrEmpty(fileExtension))
            {
                throw new ArgumentNullException("fileExtension");
            }

            if (string.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            }

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            // Example: "FW_" + "??????*" + ".bin" gives the pattern "FW_??????*.bin".
            string fileFilter = filePrefix + versionFilter + fileExtension;

            // A missing folder throws DirectoryNotFoundException; a folder without matches yields
            // an empty collection.
            string[] fullFileNames = Directory.GetFiles(directoryName, fileFilter, searchOption);
            // With fixed-width two-digit fields, name order within one folder equals version
            // order, for example FW_010203 before FW_011000. Across subfolders, paths sort by
            // folder first.
            Array.Sort(fullFileNames); //// ATTENTION: needed to sort for select the highest version!!!
            foreach (string fullFileName in fullFileNames)
            {
                // Names that do not fit the layout give null and are dropped. A non-numeric
                // version field throws FormatException out of this method.
                Version fileVersion = GetVersionFromFirmwareFileName(fullFileName, filePrefix, fileExtension);
                if (fileVersion != null)
                {
                    FirmwareUpdate fwu = new FirmwareUpdate(description, subDeviceId, deviceFirmwareVersion, fullFileName, fileVersion);

                    firmwareUpdates.Add(fwu);
                }
            }

            return firmwareUpdates;
        }

        /// <summary>
        /// filters a sorted firmware update list --> take the highest one, that is greater
        /// than the device sw-version
        /// </summary>
        /// <param name="allFirmwareUpdates">the sorted firmware update list</param>
        /// <returns>the filtered firmware update list</returns>
        /// <remarks>when there is no firmware file with higher version then the device ff-version
        /// the result will be an emptyzy list
        /// </remarks>
        public static Collection<FirmwareUpdate> FilterFirmwareUpdates(Collection<FirmwareUpdate> allFirmwareUpdates)
        {
            return FilterFirmwareUpdates(allFirmwareUpdates, false);
        }

        /// <summary>
        /// filters a sorted firmware update list --> take the highest one, that is greater
        /// than the device sw-version
        /// </summary>
        /// <param name="allFirmwareUpdates">the sorted firmware update list</param>
        /// <param name="useDirectoryVersion">true means: the select algorithm selects the highest version in list and use this as active firmware version</param>
        /// <returns>the filtered firmware update list</returns>
        public static Collection<FirmwareUpdate> FilterFirmwareUpdates(Collection<FirmwareUpdate> allFirmwareUpdates, bool useDirectoryVersion)
        {
            Collection<FirmwareUpdate> filtered = new Collection<FirmwareUpdate>();

            FirmwareUpdate bestVersion = null;

            // A null collection throws NullReferenceException here.
            foreach (FirmwareUpdate fu in allFirmwareUpdates)
            {
                // In normal mode only files newer than the installed version are candidates.
                if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                {
                    // The strict comparison keeps the first of several equal versions; list order
                    // matters only for such ties.
                    if (bestVersion == null || fu.FileVersion > bestVersion.FileVersion)
                    {
                        bestVersion = fu;
                    }
                }
                else if (useDirectoryVersion)
                {
                    if (bestVersion == null || fu.FileVersion > bestVersion.FileVersion)
                    {
                        bestVersion = fu;
                    }
                }
            }

            // A best version equal to the installed one is never returned, so the result holds
            // zero or one entry.
            if (bestVersion != null && bestVersion.FileVersion != bestVersion.InstalledFirmwareVersion)
            {
                filtered.Add(bestVersion);
            }

            return filtered;
        }

        /// <summary>
        /// returns the highest version available in the list or null
        /// </summary>
        /// <param name="allFirmwareUpdates">list of firmware updates</param>
        /// <returns>the highes firmware update or null</returns>
        public static FirmwareUpdate ExtractHighestFirmwareUpdate(Collection<FirmwareUpdate> allFirmwareUpdates)
        {
            if (allFirmwareUpdates == null)
            {
                throw new ArgumentNullException("allFirmwareUpdates");
            }

            FirmwareUpdate highestFirmwareUpdate = null;

            // Starting at 0.0.0 with a strict comparison means an entry with version 0.0.0 is
            // never returned. An empty list, or one holding only 0.0.0 entries, yields null.
            Version highestVersion = new Version(0, 0, 0);
            foreach (FirmwareUpdate fu in allFirmwareUpdates)
            {
                if (fu.FileVersion > highestVersion)
                {
                    highestVersion = fu.FileVersion;
                    highestFirmwareUpdate = fu;
                }
            }

            return highestFirmwareUpdate;
        }

        /// <summary>
        /// tests the specified bit
        /// </summary>
        /// <param name="value">the long value</param>
        /// <param name="bitNumber">the bit number</param>
        /// <returns>true when set otherwise false</returns>
        /// <exception cref="ArgumentOutOfRangeException">when the given bit number exceeds the range of the value type</exception>
        public static bool TestBit(long value, int bitNumber)
        {
            if (bitNumber > 63)
            {
                throw new ArgumentOutOfRangeException("bitNumber", "bit number exceeds the range of the value");
            }

            // Bit 0 is the least significant bit. The 0x01L literal keeps the shift in 64 bits so
            // the sign bit is reachable: TestBit(-1L, 63) is true.
            return !((value & (0x01L << bitNumber)) == 0);
        }

        /// <summary>
        /// tests the specified bit
        /// </summary>
        /// <param name="value">the long value</param>
        /// <param name="bitNumber">the bit number</param>
        /// <returns>true when set otherwise false</returns>
        /// <exception cref="ArgumentOutOfRangeException">when the given bit number exceeds the range of the value type</exception>
        public static bool TestBit(short value, int bitNumber)
        {
            if (bitNumber > 31)
            {
                throw new ArgumentOutOfRangeException("bitNumber", "bit number exceeds the range of the value");
            }

            return !((value & (0x01 << bitNumber)) == 0);
        }

        /// <summary>
        /// tests the specified bit
        /// </summary>
        /// <param name="value">the long value</param>
        /// <param name="bitNumber">the bit number</param>
        /// <returns>true when set otherwise false</returns>
        /// <exception cref="ArgumentOutOfRangeException">when the given bit number exceeds the range of the value type</exception>
        public static bool TestBit(byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentOutOfRangeException("bitNumber", "bit number exceeds the range of the value");
            }

            // Example: TestBit(0x80, 7) is true and TestBit(0x80, 6) is false.
            return !((value & (0x01 << bitNumber)) == 0);
        }

        /// <summary>
        /// sets the bit at the specified position
        /// </summary>
        /// <param name="value">the value container</param>
        /// <param name="bitNumber">the bit number where the bit will be set</param>
        /// <exception cref="ArgumentException">when the position is greater than 8</exception>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        public static void SetBit(ref byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentException("Position out of range", "bitNumber");
            }

            // The shift happens in int and is then narrowed; for bits 0 to 7 the mask runs from
            // 0x01 to 0x80.
            byte mask = (byte)(0x01 << bitNumber);

            value = (byte)(value | mask);
        }

        /// <summary>
        /// flips the bit at the specified position
        /// </summary>
        /// <param name="value">the value container</param>
        /// <param name="bitNumber">the bit number where the bit will be set</param>
        /// <exception cref="ArgumentException">when the position is greater than 8</exception>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        public static void FlipBit(ref byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentException("Position out of range", "bitNumber");
            }

            byte mask = (byte)(0x01 << bitNumber);

            // XOR toggles the bit. Example: 0x0F with bit 2 gives 0x0B, and a second call restores
            // 0x0F.
            value = (byte)(value ^ mask);
        }

        /// <summary>
        /// clears the bit at the specified position
        /// </summary>
        /// <param name="value">the value container</param>
        /// <param name="bitNumber">the bit number where the bit will be set</param>
        /// <exception cref="ArgumentException">when the position is greater than 8</exception>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        public static void ClearBit(ref byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentException("Position out of range", "bitNumber");
            }

            byte mask = (byte)(0x01 << bitNumber);

            // ~ on a byte yields an int, hence the cast back. Example: 0x0F with bit 2 gives mask
            // 0x04, ~mask 0xFB, result 0x0B.
            value = (byte)(value & (byte)~mask);
        }

        /// <summary>
        /// calculates the checksum
        /// </summary>
        /// <param name="buffer">the data buffer</param>
        /// <param name="start">the calculation start position</param>
        /// <param name="length">the calculation end position</param>
        /// <returns>the checksum</returns>
        /// <remarks>
        /// -------------------------------------------------------------------------------------------------------
        /// ATTENTION:
        /// 1) calculation without caring about overflows!!!
        /// 2) the whole computation is done in integer: mod to cast it into a byte is done at the end
        /// -------------------------------------------------------------------------------------------------------
        /// </remarks>
        public static byte CalculateChecksum(byte[] buffer, int start, int length)
        {
            int checkSum = 0;
            // length is the number of bytes taken from start, and start + length must stay within
            // buffer. The int sum cannot overflow below about 8.4 million bytes (int.MaxValue /
            // 255).
            for (int cnt = 0; cnt < length; cnt++)
            {
                checkSum += buffer[start + cnt];
            }

            // The low byte of the sum is inverted. Example: 0x10 + 0x20 + 0xF0 = 0x120, low byte
            // 0x20, result 0xDF. A length of 0 gives 0xFF.
            byte crc = (byte)(checkSum % 256);
            crc = (byte)~crc;

            return crc;
        }

        /// <summary>
        /// calculates the checksum
        /// </summary>
        /// <param name="buffer">the data buffer</param>
        /// <param name="start">the calculation start position</param>
        /// <param name="length">the calculation end position</param>
        /// <returns>the checksum</returns>
        /// <remarks>
        /// -------------------------------------------------------------------------------------------------------
        /// ATTENTION:
        /// 1) calculation without caring about overflows!!!
        /// 2) the whole computation is done in integer: mod to cast it into a byte is done at the end
        /// -------------------------------------------------------------------------------------------------------
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static byte CalculateChecksum(List<byte> buffer, int start, int length)
        {
            // Same rule as the array overload: a byte count from start, with the low byte of the
            // sum inverted.
            int checkSum = 0;
            for (int cnt = 0; cnt < length; cnt++)
            {
                checkSum += buffer[start + cnt];
            }

            byte crc = (byte)(checkSum % 256);
            crc = (byte)~crc;

            return crc;
        }

        /// <summary>
        /// dump a received or sent message to the trace
        /// </summary>
        /// <param name="message">the message to dump</param>
        public static void TraceData(byte[] message)
        {
            // Defaults: at most 8 lines in the group "CDL-Comm". A null message throws
            // NullReferenceException.
            TraceData(message, 0, message.Length, 8, "CDL-Comm");
        }

        /// <summary>
        /// dump a received or sent message to the trace
        /// </summary>
        /// <param name="message">the message to dump</param>
        /// <param name="traceGroup">the trace group</param>
        public static void TraceData(byte[] message, string traceGroup)
        {
            TraceData(message, 0, message.Length, 8, traceGroup);
        }

        /// <summary>
        /// dump a received or sent message to the trace
        /// </summary>
        /// <param name="message">the message to dump</param>
        /// <param name="size">the message size to dump</param>
        public static void TraceData(byte[] message, int size)
        {
            TraceData(message, 0, size, 8, "CDL-Comm");
        }

        /// <summary>
        /// dump a received or sent message to the trace
        /// </summary>
        /// <param name="message">the message to dump</param>
        /// <param name="size">the message size to dump</param>
        /// <param name="traceGroup">the trace group</param>
        public static void TraceData(byte[] message, int size, string traceGroup)
        {
            TraceData(message, 0, size, 8, traceGroup);
        }

        /// <summary>
        /// dump a received or sent message to the trace
        /// </summary>
        /// <param name="message">the message to dump</param>
        /// <param name="offset">an offset in the buffer</param>
        /// <param name="size">the message size to dump</param>
        public static void TraceData(byte[] message, int offset, int size)
        {
            TraceData(message, offset, size, 8, "CDL-Comm");
        }

        /// <summary>
        /// dump a received or sent message to the trace
        /// </summary>
        /// <param name="message">the message to dump</param>
        /// <param name="offset">an offset in the buffer</param>
        /// <param name="size">the message size to dump</param>
        /// <param name="maxTraceLines">the maximum of display lines (one line: 32 bytes)</param>
        /// <param name="group">the trace group</param>
        public static void TraceData(byte[] message, int offset, int size, int maxTraceLines, string group)
        {
            // offset + size must stay within message; both loops index message directly and throw
            // IndexOutOfRangeException past its end.
            const int BytesInLine = 32;
            int traceLines;
            int bufferIndex;
            int byteCounter;

            // One line is about 152 characters: 15 for the address, 100 for the hex pane and 37
            // for the text pane. The fixed maximum of 256 makes Append throw if a line is ever
            // made longer than that.
            StringBuilder traceMessage = new StringBuilder(256, 256);

            // This rounds up, so a partial last line counts: 33 bytes give 2 lines, and 0 bytes
            // give 0 lines and nothing is traced.
            traceLines = (size + (BytesInLine - 1)) / BytesInLine;
            bufferIndex = 0;
            int halfTraceLines = maxTraceLines / 2;
            int showUntil = 0;

            while (bufferIndex < size)
            {
                traceMessage.Length = 0;
                // The address includes offset, shown in hex and in decimal, so it matches
                // positions in the whole buffer rather than in the dumped part.
                traceMessage.Append(string.Format(CultureInfo.InvariantCulture, "\t{0,4:X4}H ({1,5:d}):", offset + bufferIndex, offset + bufferIndex));
                for (byteCounter = 0; byteCounter < BytesInLine; byteCounter++)
                {
                    if (((bufferIndex + byteCounter) < size))
                    {
                        traceMessage.Append(string.Format(CultureInfo.InvariantCulture, " {0,02:X2}", message[offset + bufferIndex + byteCounter]));
                    }
                    else
                    {
                        // Padding keeps the text pane in the same column when the last line is
                        // short.
                        traceMessage.Append("   ");
                    }

                    if (((byteCounter + 1) % 8) == 0)
                    {
                        traceMessage.Append(" ");
                    }
                }

                traceMessage.Append(" ");
                for (byteCounter = 0; byteCounter < BytesInLine && ((bufferIndex + byteCounter) < size); byteCounter++)
                {
                    byte readValue = message[offset + bufferIndex + byteCounter];
                    // Bytes below 0x20 and from 0x80 upward are shown as '.', so the text pane
                    // holds only printable ASCII.
                    traceMessage.Append((char)((readValue < 0x20 || readValue >= 0x80) ? 0x2E : readValue));

                    if (((byteCounter + 1) % 8) == 0)
                    {
                        traceMessage.Append(" ");
                    }
                }

                Trace.Write(traceMessage.ToString(), TraceLevel.Verbose, group, "CDL");
                if (++showUntil > halfTraceLines && showUntil + halfTraceLines < traceLines)
                {
                    showUntil = traceLines - halfTraceLines;
                    // bufferIndex is set one line short because the increment at the end of the
                    // loop adds the missing BytesInLine. The next line written therefore starts at
                    // byte (traceLines - halfTraceLines) * 32.
                    bufferIndex = (showUntil - 1) * BytesInLine;

                    Trace.Write("...", TraceLevel.Verbose, group, "CDL");
                }

                bufferIndex += BytesInLine;
            }
        }

        /// <summary>
        /// traces the exception -> content and inner content
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="exc">exception</param>
        /// <param name="group">trace group</param>
        /// <param name="category">trace category</param>
        /// <exception cref="ArgumentNullException">if the passed exception is null</exception>
        public static void TraceException(string message, Exception exc, string group, string category)
        {
            if (exc == null)
            {
                throw new ArgumentNullException("exc");
            }

            // Two entries are written, both at Error level: a summary with type and source, then
            // the full message chain.
            Trace.Write(string.Format(CultureInfo.InvariantCulture, "{0}: {1} occurred: source: {2} msg: {3}", message, exc.GetType(), exc.Source, exc.Message), TraceLevel.Error, group, category);
            string errorMessage = CreateErrorMessage(exc);
            Trace.Write(errorMessage, TraceLevel.Error, group, category);
        }

        /// <summary>
        /// traces the device firmware version
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="level">the trace level</param>
        /// <param name="group">the trace group</param>
        /// <param name="assembly">the assembly</param>
        public static void TraceDeviceVersionInfo(Bll4BaseDevice device, TraceLevel level, string group, string assembly)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("BLL4-Device: ");
            // A null device throws NullReferenceException, and null VersionInfo makes
            // CreateDeviceVersionString throw ArgumentNullException. The entry is always written
            // at Info level.
            sb.Append(device.BoardId);
            sb.Append(" / ");
            sb.Append(device.VersionString);
            sb.Append(" / ");
            sb.Append(DeviceHelper.CreateDeviceVersionString(device.VersionInfo));
            Trace.Write(sb.ToString(), TraceLevel.Info, group, assembly);
        }

        /// <summary>
        /// traces the device firmware version
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="level">the trace level</param>
        /// <param name="group">the trace group</param>
        /// <param name="assembly">the assembly</param>
        public static void TraceDeviceVersionInfo(BaseDevice device, TraceLevel level, string group, string assembly)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Device: ");
            sb.Append(device.DeviceType);
            sb.Append(" / ");
            sb.Append(device.VersionString);
            sb.Append(" / ");
            sb.Append(DeviceHelper.CreateDeviceVersionString(device.VersionInfo));
            Trace.Write(sb.ToString(), TraceLevel.Info, group, assembly);
        }

        /// <summary>
        /// creates the complete error message from an exception
        /// </summary>
        /// <param name="exc">the exception</param>
        /// <returns>the complete message</returns>
        /// <exception cref="ArgumentNullException">when the exception is null</exception>
        public static string CreateErrorMessage(Exception exc)
        {
            if (exc == null)
            {
                throw new ArgumentNullException("exc");
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(exc.Message);
            while (exc.InnerException != null)
            {
                // The outer message comes first, then each inner exception's message on its own
                // line, innermost last. Reassigning exc affects only the local variable.
                sb.Append(Environment.NewLine);
                sb.Append(exc.InnerException.Message);

                exc = exc.InnerException;
            }

            return sb.ToString();
        }

        /// <summary>
        /// converts the byte array to a trace string
        /// </summary>
        /// <param name="buffer">the input buffer</param>
        /// <returns>the result string</returns>
        public static string ConvertByteArrayToHexString(byte[] buffer)
        {
            return ConvertByteArrayToHexString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// converts the byte array to a trace string
        /// </summary>
        /// <param name="buffer">the input buffer</param>
        /// <param name="start">start position in input buffer</param>
        /// <param name="length">valid bytes in input buffer</param>
        /// <returns>the result string</returns>
        public static string ConvertByteArrayToHexString(byte[] buffer, int start, int length)
        {
            StringBuilder sb = new StringBuilder();
            for (int idx = 0; idx < length; idx++)
            {
                // Each byte becomes two uppercase digits, with single spaces between and none
                // trailing. Example: {0x9A, 0x48, 0x1B} gives "9A 48 1B", and an empty range gives
                // "". ConvertHexStringToByteArray reads this format back.
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0,02:X2}", buffer[start + idx]));
                if (idx < length - 1)
                {
                    sb.Append(" ");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// convert a hex string  (input sample: "9A 48 1B 3C") to a byte array
        /// </summary>
        /// <param name="str">the string representation of bbyte values in hextecimal</param>
        /// <returns>the byte array</returns>
        /// <exception cref="ArgumentNullException">when the string parameter is null</exception>
        /// <exception cref="FormatException">may be the format exception</exception>
        public static byte[] ConvertHexStringToByteArray(string str)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str");
            }

            List<byte> byteList = new List<byte>();
            string parameterList = str;
            parameterList = parameterList.Trim();
            // Only spaces separate tokens, and runs of spaces are fine. Tabs or commas stay inside
            // a token and make byte.Parse throw FormatException, as does a "0x" prefix. Values
            // above FF throw OverflowException. Blank input yields an empty array.
            string[] splittedStrings = parameterList.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string splittedParam in splittedStrings)
            {
                byteList.Add(byte.Parse(splittedParam, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
            }

            return byteList.ToArray();
        }

        /// <summary>
        /// converts a byte array to a display message
        /// </summary>
        /// <param name="data">the data</param>
        /// <returns>the display string</returns>
        public static string ByteArrayToDisplayString(byte[] data)
        {
            return DataCarrierHelper.ByteArrayToDisplayString(data);
        }

        /// <summary>
        /// restricts the value to the specified limits
        /// </summary>
        /// <param name="val">the value</param>
        /// <param name="minVal">min value</param>
        /// <param name="maxVal">max value</param>
        /// <returns>the restricted value</returns>
        public static int RestrictValueToRange(int val, int minVal, int maxVal)
        {
            // minVal is tested first. If minVal > maxVal, values below minVal return minVal and
            // every other value above maxVal returns maxVal.
            if (val < minVal)
            {
                return minVal;
            }

            if (val > maxVal)
            {
                return maxVal;
            }

            return val;
        }

        /// <summary>
        /// swaps two bytes (start and count) inside the given Array
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="offset">the offset to the start position</param>
        /// <param name="count">the number of bytes to swap</param>
        /// <remarks>
        /// give 0x12 0x34 -> result 0x34 0x12
        /// give 0x34 0x56 -> result 0x56 0x34
        /// give 0x12 0x34 0x56 0x78 -> result 0x78 0x56 0x34 0x12
        /// give 0xFF 0x00 -> result 0x00 0xFF
        /// </remarks>
        public static void SwapBytes(byte[] data, int offset, int count)
        {
           int goUp = offset;
           int end = goUp + count - 1;

           // Reverses count bytes in place starting at offset. A count of 0 or 1 leaves data
           // unchanged, and an odd count leaves the middle byte in place.
           while (goUp < end)
           {
              byte swapHelper = data[end];
              data[end] = data[goUp];
              data[goUp] = swapHelper;
              ++goUp;
              --end;
           }
        }

        /// <summary>
        /// reverse the byte order of a byte buffer
        /// </summary>
        /// <param name="data">the byte buffer</param>
        /// <param name="start">start position of the byte buffer</param>
        /// <param name="count">length of the byte buffer</param>
        /// <returns>the reversed bytes</returns>
        public static byte[] ReverseByteOrder(byte[] data, int start, int count)
        {
            // Writes into a new array and leaves data unchanged. Example: {1, 2, 3, 4} with start
            // 1 and count 2 gives {3, 2}.
            byte[] result = new byte[count];
            int readPosition = start + count - 1;
            for (int idx = 0; idx < count; idx++)
            {
                result[idx] = data[readPosition--];
            }

            return result;
        }

        /// <summary>
        /// resizes a bitmap to the desired resolution 300x300 DPI -> 203x203 DPI
        /// </summary>
        /// <param name="bmp">passed Bitmap which will be resized</param>
        /// <param name="width">desired new width</param>
        /// <param name="height">desired new height</param>
        /// <param name="dpiX">x resolution</param>
        /// <param name="dpiY">y resolution</param>
        /// <returns>resized Bitmap</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static Bitmap ResizeImage(Bitmap bmp, int width, int height, float dpiX, float dpiY)
        {
            if (bmp == null)
            {
                throw new ArgumentNullException("bmp");
            }

            // The result is always 24 bit with no alpha and is cleared to white, so transparent
            // source areas come out white. The caller owns and must dispose the returned bitmap;
            // bmp is not changed.
            Bitmap bitmapRet = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bitmapRet.SetResolution(dpiX, dpiY);

            using (Graphics g = Graphics.FromImage(bitmapRet))
            {
                g.Clear(Color.White);
                g.DrawImage(bmp, 0, 0, width, height);
            }

            return bitmapRet;
        }

        /// <summary>
        /// resizes a bitmap to the desired resolution 300x300 DPI -> 203x203 DPI
        /// </summary>
        /// <param name="bmp">passed Bitmap which will be resized</param>
        /// <param name="newSize">desired new size</param>
        /// <returns>resized Bitmap</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static Bitmap ResizeImage(Bitmap bmp, Size newSize)
        {
            if (bmp == null)
            {
                throw new ArgumentNullException("bmp");
            }

            // Unlike the other overload, no resolution is set here.
            Bitmap bitmapRet = new Bitmap(newSize.Width, newSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            using (Graphics g = Graphics.FromImage(bitmapRet))
            {
                g.Clear(Color.White);
                g.DrawImage(bmp, 0, 0, newSize.Width, newSize.Height);
            }

            return bitmapRet;
        }

        /// <summary>
        /// crop a bitmap
        /// </summary>
        /// <param name="bmp">passed Bitmap which will be cut out</param>
        /// <param name="newPoint">desired new start point</param>
        /// <param name="newSize">desired new size</param>
        /// <returns>cromped Bitmap</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public Bitmap CropImage(Bitmap bmp, Point newPoint, Size newSize)
        {
            Bitmap bitmapRet = new Bitmap(newSize.Width, newSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            using (Graphics g = Graphics.FromImage(bitmapRet))
            {
                g.Clear(Color.White);
                g.DrawImage(bmp, 0, 0, new Rectangle(newPoint.X, newPoint.Y, newSize.Width, newSize.Height), GraphicsUnit.Pixel);
            }

            return bitmapRet;
        }

        /// <summary>
        /// rotates the image 180°
        /// </summary>
        /// <param name="image">image instance</param>
        /// <exception cref="ArgumentNullException">when the image instance is null</exception>
        internal static void RotateImage(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            // Rotates the passed image itself; no copy is made.
            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
        }

        /// <summary>
        /// dither a bitmap file
        /// </summary>
        /// <param name="bitmap">the bitmap file</param>
        /// <param name="traceGroup">trace group</param>
        public static void DitherBitmap(Bitmap bitmap, string traceGroup)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap");
            }

            Trace.Write("DeviceHelper.DitherBitmap()", TraceLevel.Verbose, traceGroup, "CDL");
            DateTime startTime = DateTime.Now;
            // A bitmap that is already 1 bit indexed is left untouched; the elapsed time is traced
            // either way.
            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
            {
                BitmapDither.FloydSteinbergDither(bitmap, 1);
            }

            Trace.Write("### DeviceHelper.DitherBitmap() takes " + TimeHelper.GetElapsedTime(startTime), TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// calculate the difference of two bitmaps
        /// </summary>
        /// <param name="bitmap1">first bitmap</param>
        /// <param name="bitmap2">second bitmap</param>
        /// <param name="rect">rectangle in bitmaps to check (must be in bounds of bitmaps)</param>
        /// <returns>array with the difference values for every line</returns>
        /// <remarks>
        /// Must be optimized for performance. Used trick: cast image pointer to a struct. This
        /// enables the compare of three components at once with an '==' operator..
        /// </remarks>
        public static unsafe int[] CalculateDifferenceOfBitmaps(Bitmap bitmap1, Bitmap bitmap2, Rectangle rect)
        {
            if (rect.Height == 0)
            {
                throw new InvalidOperationException("Height of defined rectangle must be greater than null!");
            }

            int[] linesDifferences = new int[rect.Height];

            BitmapData bitmapData1 = null;
            BitmapData bitmapData2 = null;

            // Both bitmaps are locked as 24 bit RGB whatever their own pixel format, so pixels are
            // compared by color. rect must lie inside both bitmaps, since the pointer arithmetic
            // below is not bounds-checked.
            try
            {
                ////* Format24bppRgb */
                bitmapData1 = bitmap1.LockBits(new Rectangle(0, 0, bitmap1.Width, bitmap1.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                IntPtr scan01 = bitmapData1.Scan0;
                int stride1 = bitmapData1.Stride;
                int nOffset1 = bitmapData1.Stride / bitmapData1.Width;

                PixelData* p1 = (PixelData*)scan01.ToPointer();
                PixelData* curPos1 = p1;

                ////* Format24bppRgb */
                bitmapData2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                IntPtr scan02 = bitmapData2.Scan0;
                int stride2 = bitmapData2.Stride;
                int nOffset2 = bitmapData2.Stride / bitmapData2.Width;

                PixelData* p2 = (PixelData*)scan02.ToPointer();
                PixelData* curPos2 = p2;

                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        curPos1 = (PixelData*)((byte*)p1 + ((stride1 * y) + (nOffset1 * x)));
                        curPos2 = (PixelData*)((byte*)p2 + ((stride2 * y) + (nOffset2 * x)));
                        if (*curPos1 != *curPos2)
                        {
                            // Counts every differing pixel in the row; index 0 of the result is
                            // rect.Top.
                            ++linesDifferences[y - rect.Top];
                        }
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases the first bitmap even when locking the second one
                // or the comparison throws.
                if (bitmapData1 != null)
                {
                    bitmap1.UnlockBits(bitmapData1);
                }

                if (bitmapData2 != null)
                {
                    bitmap2.UnlockBits(bitmapData2);
                }
            }

            return linesDifferences;
        }

        /// <summary>
        /// calculate the difference of two bitmaps
        /// </summary>
        /// <param name="bitmap1">first bitmap</param>
        /// <param name="bitmap2">second bitmap</param>
        /// <param name="rect">rectangle in bitmaps to check (must be in bounds of bitmaps)</param>
        /// <returns>array with the difference values for every line</returns>
        /// <remarks>
        /// Must be optimized for performance. Used trick: cast image pointer to a struct. This
        /// enables the compare of three components at once (alpha channel ignored) with an '==' operator..
        /// </remarks>
        public static unsafe int[] CheckLineDifferencesOfBitmaps(Bitmap bitmap1, Bitmap bitmap2, Rectangle rect)
        {
            if (rect.Height == 0)
            {
                throw new InvalidOperationException("Height of defined rectangle must be greater than null!");
            }

            int[] linesDifferences = new int[rect.Height];

            BitmapData bitmapData1 = null;
            BitmapData bitmapData2 = null;

            // Locked as 32 bit, so each pixel occupies four bytes and PixelData reads only the
            // first three.
            try
            {
                ////* Format32bppRgb */
                bitmapData1 = bitmap1.LockBits(new Rectangle(0, 0, bitmap1.Width, bitmap1.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

                IntPtr scan01 = bitmapData1.Scan0;
                int stride1 = bitmapData1.Stride;
                int nOffset1 = stride1 / bitmapData1.Width;

                PixelData* p1 = (PixelData*)scan01.ToPointer();
                PixelData* curPos1 = p1;

                ////* Format32bppRgb */
                bitmapData2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

                IntPtr scan02 = bitmapData2.Scan0;
                int stride2 = bitmapData2.Stride;
                int nOffset2 = stride2 / bitmapData2.Width;

                PixelData* p2 = (PixelData*)scan02.ToPointer();
                PixelData* curPos2 = p2;

                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        curPos1 = (PixelData*)((byte*)p1 + ((stride1 * y) + (nOffset1 * x)));
                        curPos2 = (PixelData*)((byte*)p2 + ((stride2 * y) + (nOffset2 * x)));
                        if (*curPos1 != *curPos2)
                        {
                            // Each row gets only a 0/1 flag, and the scan leaves the row at its
                            // first difference. This is cheaper than counting but gives no amount.
                            linesDifferences[y - rect.Top] = 1;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (bitmapData1 != null)
                {
                    bitmap1.UnlockBits(bitmapData1);
                }

                if (bitmapData2 != null)
                {
                    bitmap2.UnlockBits(bitmapData2);
                }
            }

            return linesDifferences;
        }

        /// <summary>
        /// checks whether the bll4 device contains outdated config records and if so
        /// it updates these records
        /// </summary>
        /// <param name="config">the config</param>
        /// <param name="bll4Device">the bll4 device object</param>
        /// <param name="traceGroup">trace-group</param>
        /// <exception cref="ArgumentNullException">when config or bll4 device is null</exception>
        internal static void CheckAndUpdateConfigRecordCollection(DeviceConfig config, Bll4 bll4Device, string traceGroup)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }

            Trace.Write("DeviceHelper.CheckAndUpdateConfigRecordCollection() entered", TraceLevel.Verbose, traceGroup, "CDL");
            // With None the method returns right after the "entered" trace, so "finished" is not
            // traced.
            if (config.ConfigRecordsUpdateOption == ConfigRecordsUpdateOption.None)
            {
                return;
            }

            bool updateRecords = (config.ConfigRecordsUpdateOption & ConfigRecordsUpdateOption.Update) != 0;
            bool clearRecords = (config.ConfigRecordsUpdateOption & ConfigRecordsUpdateOption.Clear) != 0;

            // in case of clear option, wipe out all old config records regardless if any new are defined for the update
            // ==> clear config records is a separate user option not forced by update option
            if (clearRecords)
            {
                // Clearing runs before the update, so with both flags set the device ends up with
                // exactly the configured records.
                bll4Device.ClearConfigRecords();
            }

            // Update with an empty list sends nothing. Without the Clear flag, the old records
            // then stay on the device.
            if (updateRecords && config.ConfigRecords.Count > 0)
            {
                Trace.Write(
                    "DeviceHelper.CheckAndUpdateConfigRecordCollection() - update the list of config records ...",
                    TraceLevel.Info,
                    traceGroup,
                    "CDL");

                bll4Device.SetConfigRecords(config.ConfigRecords.ToArray());

                Trace.Write(
                    "DeviceHelper.CheckAndUpdateConfigRecordCollection() - update the list of config records successfully finished",
                    TraceLevel.Info,
                    traceGroup,
                    "CDL");
            }

            Trace.Write("DeviceHelper.CheckAndUpdateConfigRecordCollection() finished", TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// checks whether the bll4 device contains outdated chip ids and if so
        /// it updates these records
        /// </summary>
        /// <param name="config">the config</param>
        /// <param name="bll4Device">the bll4 device object</param>
        /// <param name="traceGroup">trace-group</param>
        /// <exception cref="ArgumentNullException">when config or bll4 device is null</exception>
        internal static void CheckAndUpdateChipIdCollection(DeviceConfig config, Bll4 bll4Device, string traceGroup)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }

            Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() entered", TraceLevel.Verbose, traceGroup, "CDL");
            if (config.ChipIdsUpdateOption == ChipIdsUpdateOption.None)
            {
                return;
            }

            bool updateRecords = (config.ChipIdsUpdateOption & ChipIdsUpdateOption.Update) != 0;
            bool clearRecords = (config.ChipIdsUpdateOption & ChipIdsUpdateOption.Clear) != 0;

            // in case of clear option, wipe out all old chip ids regardless if any new are defined for the update
            // ==> clear chip ids is a separate user option not forced by update option
            if (clearRecords)
            {
                // Clearing runs before the update, so with both flags set the device ends up with
                // exactly the configured chip ids.
                bll4Device.ClearChipIds();
            }

            // Update with an empty list sends nothing. Without the Clear flag, the old chip ids
            // then stay on the device.
            if (updateRecords && config.ChipIds.Count > 0)
            {
                Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() - update the list of chip ids ...", TraceLevel.Info, traceGroup, "CDL");

                bll4Device.SpecifyChipIds(config.ChipIds);

                Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() - update the list of chip ids successfully finished", TraceLevel.Info, traceGroup, "CDL");
            }

            Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() finished", TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// checks whether the bll4 device contains outdated chip ids and if so
        /// it updates these records
        /// </summary>
        /// <param name="config">the config</param>
        /// <param name="bll4Device">the bll4 device object</param>
        /// <param name="deviceSerialNumber">serial number of device, maybe used to calculate permission table</param>
        /// <param name="traceGroup">the trace group</param>
        /// <exception cref="ArgumentNullException">when the config or bll4 device is null</exception>
        internal static void CheckAndUpdatePermissionTable(DeviceConfig config, Bll4 bll4Device, string deviceSerialNumber, string traceGroup)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }

            Trace.Write("DeviceHelper.CheckAndUpdatePermissionTable() entered", TraceLevel.Verbose, traceGroup, "CDL");
            if (config.PermissionTableUpdateOption == PermissionTableUpdateOption.None)
            {
                return;
            }

            bool updateRecords = (config.PermissionTableUpdateOption & PermissionTableUpdateOption.Update) != 0;
            bool clearRecords = (config.PermissionTableUpdateOption & PermissionTableUpdateOption.Clear) != 0;

            // in case of clear option, wipe out all old permission table entries regardless if any new are defined for the update
            // ==> clear entries is a separate user option not forced by update option
            if (clearRecords)
            {
                bll4Device.ClearPermissionTable();
            }

            if (updateRecords)
            {
                // The table either comes straight from the config or is built from
                // AccessSystemConfig; CreatePermissionTable below makes the same choice, and the
                // two must stay in step.
                Bll4PermissionTable permissionTable = new Bll4PermissionTable();
                if (config.AccessSystemConfig == AccessSystemConfig.PermissionTable)
                {
                    permissionTable = config.PermissionTable;
                }
                else
                {
                    permissionTable = Bll4.CreatePermissionTable(config.AccessSystemConfig);
                }

                // An empty table is never sent. Without the Clear flag, the old entries then stay
                // on the device.
                if (permissionTable.GetEntries().Count > 0)
                {
                    Trace.Write("DeviceHelper.CheckAndUpdatePermissionTable() - update bll4 permission table ...", TraceLevel.Info, traceGroup, "CDL");
                    bll4Device.SetPermissionTable(permissionTable, false);
                    Trace.Write(
                        "DeviceHelper.CheckAndUpdatePermissionTable() - update of bll4 permission table successfully finished",
                        TraceLevel.Info,
                        traceGroup,
                        "CDL");
                }
            }

            Trace.Write("DeviceHelper.CheckAndUpdatePermissionTable() finished", TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// creates permission table
        /// </summary>
        /// <param name="deviceConfig">the device config</param>
        /// <returns>the permission table</returns>
        public static Bll4PermissionTable CreatePermissionTable(DeviceConfig deviceConfig)
        {
            Bll4PermissionTable permissionTable = new Bll4PermissionTable();
            // A null deviceConfig throws NullReferenceException.
            if (deviceConfig.AccessSystemConfig == AccessSystemConfig.PermissionTable)
            {
                permissionTable = deviceConfig.PermissionTable;
            }
            else
            {
                permissionTable = Bll4.CreatePermissionTable(deviceConfig.AccessSystemConfig);
            }

            return permissionTable;
        }

        /// <summary>
        /// reset the device user config
        /// </summary>
        [Obsolete("do not use any more!!!")]
        public static void ResetDeviceUserSettings()
        {
        }

        /// <summary>
        /// extracts the last connection from device user property dictionary
        /// </summary>
        /// <param name="deviceUserProps">the device user properties</param>
        /// <returns>the last used connection (may be null: see remarks)</returns>
        /// <remarks>
        /// when managed by Device framework this will be != null. But when managed by any other tool
        /// e.g. Device Test Framework this may be null.
        /// </remarks>
        public static string GetLastConnectionFromProperties(StringDictionary deviceUserProps)
        {
            string lastConnection = null;
            // StringDictionary keys are case-insensitive. A null dictionary or a missing key
            // yields null.
            if (deviceUserProps != null && deviceUserProps.ContainsKey("LastConnection"))
            {
                lastConnection = deviceUserProps["LastConnection"];
            }

            return lastConnection;
        }

        /// <summary>
        /// sets the current connection to device user property dictionary
        /// </summary>
        /// <param name="deviceUserProps">the device user properties</param>
        /// <param name="currentConnection">the current used connection</param>
        /// <remarks>
        /// when managed by Device framework this will be set by framework. But when managed by any other tool
        /// e.g. Device Test Framework this must be set to keep the user properties in sync.
        /// </remarks>
        public static void SetCurrentConnectionToProperties(StringDictionary deviceUserProps, string currentConnection)
        {
            // A null or empty connection leaves the stored value unchanged.
            if (deviceUserProps != null && !string.IsNullOrEmpty(currentConnection))
            {
                if (deviceUserProps.ContainsKey("LastConnection"))
                {
                    // An existing key is overwritten through the indexer, because Add throws
                    // ArgumentException for a key that is already present.
                    deviceUserProps["LastConnection"] = currentConnection;
                }
                else
                {
                    deviceUserProps.Add("LastConnection", currentConnection);
                }
            }
        }

        /// <summary>
        /// saves the imprint to a file
        /// </summary>
        /// <param name="imprint">the imprint</param>
        public static void SaveImprintToFile(Bitmap imprint)
        {
        }

        /// <summary>
        /// dlls not usefullled for the user
        /// </summary>
        private DeviceHelper()
        {
        }

        /// <summary>
        /// Pixel data for comparing the pixels
        /// </summary>
        private struct PixelData
        {
            /// <summary>
            /// Color-Value in bitmap for 'Blue'
            /// </summary>
            private byte _blue;

            /// <summary>
            /// Color-Value in bitmap for 'Green'
            /// </summary>
            private byte _green;

            /// <summary>
            /// Color-Value in bitmap for 'Red'
            /// </summary>
            private byte _red;

            #region Properties
            /// <summary>
            /// Gets or sets the value for blue
            /// </summary>
            public byte Blue
            {
                get
                {
                    return this._blue;
                }

                set
                {
                    this._blue = value;
                }
            }

            /// <summary>
            /// Gets or sets the value for green
            /// </summary>
            public byte Green
            {
                get
                {
                    return this._green;
                }

                set
                {
                    this._green = value;
                }
            }

            /// <summary>
            /// Gets or sets the value for red
            /// </summary>
            public byte Red
            {
                get
                {
                    return this._red;
                }

                set
                {
                    this._red = value;
                }
            }

            #endregion Properties

            #region Operations
            /// <summary>
            /// checks for '=='
            /// </summary>
            /// <param name="a">a struct</param>
            /// <param name="b">b struct</param>
            /// <returns>true when the color rgb values are equal</returns>
            public static bool operator ==(PixelData a, PixelData b)
            {
                // Only the three color bytes are compared. The fields are declared blue, green,
                // red because GDI+ lays out 24 and 32 bit pixels in memory as B, G, R (then A),
                // and the struct is laid over those bytes by pointer. In 32 bit data the fourth
                // byte is never read.
                bool result = (a._blue == b._blue) && (a._green == b._green) && (a._red == b._red);
                return result;
            }

            /// <summary>
            /// checks for '!='
            /// </summary>
            /// <param name="a">a struct</param>
            /// <param name="b">b struct</param>
            /// <returns>true when the color rgb values are unequal</returns>
            public static bool operator !=(PixelData a, PixelData b)
            {
                return !(a == b);
            }

            /// <summary>
            /// overriden object equals
            /// </summary>
            /// <param name="obj">the possible PixelData to compare with</param>
            /// <returns>true when equal</returns>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (!(obj is PixelData))
                {
                    return false;
                }

                // Uses the same three-byte rule as ==. Anything that is not a PixelData, including
                // null, is unequal.
                bool result = (this._blue == ((PixelData)obj)._blue) && (this._green == ((PixelData)obj)._green) && (this._red == ((PixelData)obj)._red);
                return result;
            }

            /// <summary>
            /// overriden hash code calculation
            /// </summary>
            /// <returns>the hash code</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #endregion Operations
        }
    }
}
