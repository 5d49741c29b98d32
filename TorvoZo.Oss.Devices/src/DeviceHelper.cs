using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices.Barcodes;

using DataCarrier = TorvoZo.Oss.DataCarriers.DataCarrier;
using BarcodeSymbology = TorvoZo.Oss.Common.Identifications.BarcodeSymbology;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Provides various device support methods.
    /// </summary>
    public static class DeviceHelper
    {
        /// <summary>
        /// Converts the point given in millimeter to the device specific point rounded towards the closest integer number.
        /// </summary>
        /// <param name="pointMM">Point given in millimeter.</param>
        /// <param name="printingCaps">Device data about printing capabilities.</param>
        /// <returns>Device specific point.</returns>
        public static Point ConvertToDevicePoint(PointF pointMM, TicketPrinterCapabilities printingCaps)
        {
            if (printingCaps == null)
                throw new ArgumentNullException("printingCaps");

            int x = Convert.ToInt32(pointMM.X * printingCaps.HorizontalResolution / 25.4f);
            int y = Convert.ToInt32(pointMM.Y * printingCaps.HorizontalResolution / 25.4f);
            return new Point(x, y);
        }

        /// <summary>
        /// Converts the point given in millimeter to the device specific point rounded towards the closest integer number.
        /// </summary>
        /// <param name="x">Point given in millimeter (x value).</param>
        /// <param name="y">Point given in millimeter (y value).</param>
        /// <param name="printingCaps">Device data about printing capabilities.</param>
        /// <returns>Device specific point.</returns>
        public static Point ConvertToDevicePoint(float x, float y, TicketPrinterCapabilities printingCaps)
        {
            if (printingCaps == null)
                throw new ArgumentNullException("printingCaps");

            int xx = Convert.ToInt32(x * printingCaps.HorizontalResolution / 25.4f);
            int yy = Convert.ToInt32(y * printingCaps.HorizontalResolution / 25.4f);
            return new Point(xx, yy);
        }

        /// <summary>
        /// Converts the size given in millimeter to the device size rounded towards the closest integer number.
        /// </summary>
        /// <param name="width">Width given in millimeter.</param>
        /// <param name="height">Height given in millimeter.</param>
        /// <param name="printingCaps">Device data about printing capabilities.</param>
        /// <returns>Device specific size.</returns>
        public static Size ConvertToDeviceSize(float width, float height, TicketPrinterCapabilities printingCaps)
        {
            if (printingCaps == null)
                throw new ArgumentNullException("printingCaps");

            int x = Convert.ToInt32(width * printingCaps.HorizontalResolution / 25.4f);
            int y = Convert.ToInt32(height * printingCaps.HorizontalResolution / 25.4f);
            return new Size(x, y);
        }


        /// <summary>
        /// Creates a data carrier with an empty identification that matches the specified ticket media type (reference index 0).
        /// </summary>
        /// <param name="ticketMediaType">Type of the ticket medium.</param>
        /// <returns>Data carrier that contains an ID that does not contain any meaningful information.</returns>
        public static Oss.DataCarriers.DataCarrier CreateEmptyDataCarrier(TicketMediaType ticketMediaType)
        {
            // create an empty RFID ticket identification as default value (should never happen)
            DataCarrier dataCarrier = new DataCarrier(new Oss.Common.Identifications.RfidTicketIdentification(0), DataCarrierReadWritePosition.InternalAntenna);

            if (ticketMediaType == TicketMediaType.Barcode)
            {
                dataCarrier = new DataCarrier(Oss.Common.Identifications.IdentificationHelper.CreateEmptyBarcodeTicketIdentification(), DataCarrierReadWritePosition.BarcodeScanner);
            }
            else if (ticketMediaType == TicketMediaType.Magnetic)
            {
                dataCarrier = new DataCarrier(Oss.Common.Identifications.IdentificationHelper.CreateEmptyMagnetTicketIdentification(), DataCarrierReadWritePosition.MagnetReader);
            }
            return dataCarrier;
        }



        /// <summary>
        /// Extracts the params specified by the specified production params type.
        /// </summary>
        /// <typeparam name="T">Specified subtype of <see cref="ProductionParamsBase"/>.</typeparam>
        /// <param name="paramsList">The list of production paramater objects, from which to extract the parameter of the specified sub type.</param>
        public static T ExtractParams<T>(ProductionParamsBase[] paramsList) where T : ProductionParamsBase
        {
            T result;
            result = null;
            if (paramsList != null)
            {
                foreach (ProductionParamsBase iterParam in paramsList)
                {
                    result = iterParam as T;
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// COM port number comparison.
        /// </summary>
        /// <param name="comPort1">1st COM port as string.</param>
        /// <param name="comPort2">2nd COM port as string.</param>
        /// <returns>
        /// Less than zero: 1st COM port less equal than 2nd one.<br/>
        /// 0: 1st COM port equal to 2nd one.<br/>
        /// Greater than zero: 1st COM port greater equal than 2nd one.
        /// </returns>
        public static int ComPortNameSorter(string comPort1, string comPort2)
        {
            string num1 = comPort1;
            string num2 = comPort2;
            try
            {
                if (comPort1.IndexOf("COM") == 0)
                    num1 = comPort1.Substring(3);
                if (comPort2.IndexOf("COM") == 0)
                    num2 = comPort2.Substring(3);
                int result1 = 0;
                if (!int.TryParse(num1, out result1))
                    return comPort1.CompareTo(comPort2);
                int result2 = 0;
                if (!int.TryParse(num2, out result2))
                    return comPort1.CompareTo(comPort2);
                return result1.CompareTo(result2);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Creates the magnetic identification.
        /// </summary>
        /// <param name="magneticData">The magnetic data.</param>
        public static string CreateMagneticIdentification(byte[] magneticData)
        {
            byte[] idBytes = new byte[magneticData.Length];
            Array.Copy(magneticData, idBytes, idBytes.Length);

            // encrypt magnetic ID
            RC4 rc4 = new RC4();
            rc4.Init(Encoding.ASCII.GetBytes("MAGNETIC_ID_ENCRYPTION_KEY_PLACEHOLDER"));
            rc4.Crypt(ref idBytes, 0, idBytes.Length);
            idBytes = ExpandToAscii(idBytes);

            return Encoding.ASCII.GetString(idBytes);
        }

        /// <summary>
        /// Expands the high and low nibbles of given binary data to separate hex characters.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>Expanded binary data in BCD format.</returns>
        /// <example>Binary data AB 79 is expanded ASCII "AB79".</example>
        public static byte[] ExpandToAscii(byte[] data)
        {
            int j, idx;
            byte[] list = new byte[data.Length * 2];
            for (j = 0; j < data.Length; j++)
            {
                idx = j * 2;
                list[idx] = (byte)(((data[j] >> 4) & 0x0F) + 0x30);
                list[idx] = (byte)(list[idx] > '9' ? list[idx] + 0x07 : list[idx]);
                idx++;
                list[idx] = (byte)((data[j] & 0x0F) + 0x30);
                list[idx] = (byte)(list[idx] > '9' ? list[idx] + 0x07 : list[idx]);
            }
            return list;
        }

        /// <summary>
        /// Shrinks the high and low nibbles of given binary data to one ASCII byte.
        /// </summary>
        /// <param name="expandedTelegram">The expanded telegram.</param>
        /// <returns>Shrinked ascii bytes to the correct values.</returns>
        /// <example>Binary data AB 79 is expanded ASCII "AB79".</example>
        public static byte[] ShrinkFromAscii(byte[] expandedTelegram)
        {
            byte h, l;
            byte[] list = new byte[expandedTelegram.Length / 2];
            int i = 0, j = 0;
            while (i < expandedTelegram.Length)
            {
                h = (byte)(expandedTelegram[i++] - 0x30);
                h = (byte)((h > 9) ? (h - 0x07) : h);
                h <<= 4;
                l = (byte)(expandedTelegram[i++] - 0x30);
                l = (byte)((l > 9) ? (l - 0x07) : l);
                h += l;
                list[j] = h;
                j++;
            }
            return list;
        }

        /// <summary>
        /// Attaches the specified data carrier write parameters to the data carrier read result.
        /// </summary>
        /// <param name="result">Result of reading a data carrier.</param>
        /// <param name="readParams">Read context which should be attached to the result.</param>
        public static void AttachReadingContextToDataCarrier(DataCarrierReadResult result, DataCarrierReadParams readParams)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            if (result.DataCarrier != null)
                AttachReadingContextToDataCarrier(result.DataCarrier, readParams);
        }

        /// <summary>
        /// Attaches the specified data carrier write parameters to the specified data carrier.
        /// Data carrier write stages shall not re-read 7-bit data because data from a wrong issuer may have been written by the preceeding production stage.
        /// The exemption is that data to be written are empty. In this case, the data carrier is treated like a non-intelligent data carrier, which ignores any re-read data.
        /// </summary>
        /// <param name="dataCarrier">Objekt of read/write params.</param>
        /// <param name="readParams">The data container to be filled by the device with read data.</param>
        public static void AttachReadingContextToDataCarrier(DataCarrier dataCarrier, DataCarrierReadParams readParams)
        {
            if (dataCarrier == null)
                throw new ArgumentNullException("dc");

            if (readParams != null)
            {
                DataCarrierReadParams readParams2 = new DataCarrierReadParams();
                readParams2.ReadPositions = readParams.ReadPositions;
                readParams2.ReadOption = readParams.ReadOption;
                readParams2.Technology = readParams.Technology;
                readParams2.Iso14443AUidStandard = readParams.Iso14443AUidStandard;
                readParams2.SecureReadOptions = readParams.SecureReadOptions;
                readParams2.AllowedRfidTicketManufacturersCheckAlgorithm = AllowedManufacturersCheckAlgorithm.NoCheck;
                readParams2.UseRfidOrientationBarcode = false;
                readParams2.RetriesOnError = 0;                 // readParams better set as non-retriable as reading to avoid message doubling
                readParams2.CreateOnly = false;
                readParams2.Eject = false;                      // normally we don't want to eject, but keep the ticket for subsequent write operation
                // if the read position is undefined, use this device's default position(s) for reading
                if (dataCarrier != null && dataCarrier.ReadPosition != DataCarrierReadWritePosition.None)
                {
                    //we return results from the position where it was read
                    readParams2.ReadPositions = new DataCarrierReadWritePosition[] { dataCarrier.ReadPosition };
                }
                dataCarrier.UserData = readParams2;
            }
        }

        /// <summary>
        /// Extracts user data from the message and casts it into a data reader params object.
        /// </summary>
        /// <param name="dc">Identification read from the read/write data carrier.</param>
        /// <returns>The extracted data container from the message or null if no user data were specified specified.</returns>
        public static DataCarrierReadParams ExtractReadingContextFromDataCarrier(Oss.DataCarriers.DataCarrier dc)
        {
            if (dc == null)
                throw new ArgumentNullException("dc");

            DataCarrierReadParams dReaderParams = null;
            if (dc.UserData != null)
                dReaderParams = (dc.UserData as DataCarrierReadParams);
            return dReaderParams;
        }

        /// <summary>
        /// Create dataReaderParams from passed dataCarrier.
        /// </summary>
        /// <param name="dc">Identification read from the read/write data carrier.</param>
        /// <returns>The created dataReaderParam.</returns>
        public static DataCarrierReadParams CreateDataCarrierReadParams(DataCarrier dc)
        {
            if (dc == null)
                throw new ArgumentNullException("dc");

            DataCarrierReadParams dataReaderParams = new  DataCarrierReadParams();
            dataReaderParams.ReadPositions = new DataCarrierReadWritePosition[] { dc.ReadPosition };
            if (dc.UserData !=null && dc.UserData is DataCarrierReadParams)
            {
                DataCarrierReadParams userDataParams = (DataCarrierReadParams)dc.UserData;
                dataReaderParams.Technology = userDataParams.Technology;
                dataReaderParams.ReadOption = userDataParams.ReadOption;
                dataReaderParams.SecureReadOptions = userDataParams.SecureReadOptions;
            }
            return dataReaderParams;
        }

        /// <summary>
        /// Byte array compare function.
        /// </summary>
        /// <param name="data1">First byte array.</param>
        /// <param name="data2">Second byte array.</param>
        /// <returns>True if both byte arrays are equal.</returns>
        public static bool ByteArraysAreEqual(byte[] data1, byte[] data2)
        {
            if (data1.Length != data2.Length)
                return false;

            for (int i = 0; i < data1.Length; ++i)
            {
                if (data1[i] != data2[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether [the array contains the given element] [the specified array].
        /// </summary>
        /// <typeparam name="T">Generic type</typeparam>
        /// <param name="array">The array.</param>
        /// <param name="element">The element.</param>
        /// <returns>True if [the array contains the given element] [the specified array]; otherwise, false.</returns>
        public static bool ArrayContainsElement<T>(T[] array, T element)
        {
            bool result = false;
            foreach (T item in array)
            {
                if (item.Equals(element))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Calculates the width of the I2/5 barcode.
        /// </summary>
        /// <param name="barcode">The barcode.</param>
        /// <returns>The width of the I2/5 barcode.</returns>
        public static float CalculateI2Of5BarcodeWidth(string barcode)
        {
            if (string.IsNullOrEmpty(barcode))
                throw new ArgumentNullException("barcode");

            // default values taken from SR stamped ticket standard
            float barWidthNarrow = 0.254f; // INCH_0_0100 (see item 12.3.2.2 d))
            float multipleWideToNarrowRatio = 2.3333333f; // default ratio taken from reference design

            return DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcode.Length, barWidthNarrow, multipleWideToNarrowRatio);
        }

        /// <summary>
        /// Generates an ulong out of two uints
        /// </summary>
        public static ulong MakeULong(uint lowVal, uint highVal)
        {
            return (ulong)lowVal | (ulong)highVal << 32;
        }

        /// <summary>
        /// Extracts the version information from firmware file name.
        /// </summary>
        /// <param name="fullFileName">The full pathname to the firmware file.</param>
        /// <param name="prefix">Prefix of the firmware file name that shall be checked for.</param>
        /// <param name="extension">The extension of the firmware file name that shall be checked for.</param>
        /// <returns>Version that was extracted for the specified firmware file or
        /// <see langword="null"/> if file name has not been recognized.</returns>
        public static Version GetVersionFromFirmwareFileName(string fullFileName, string prefix, string extension)
        {
            if (string.IsNullOrEmpty(fullFileName))
                throw new ArgumentNullException("fullFileName");

            if (prefix == null)
                throw new ArgumentNullException("prefix");

            if (string.IsNullOrEmpty(extension))
                throw new ArgumentNullException("extension");

            Version fileVersion = null;

            if (extension.Equals(".p70", StringComparison.OrdinalIgnoreCase))
            {
                string fileName = System.IO.Path.GetFileName(fullFileName);

                // p70 file naming conventions
                // BARbi_xx_yy_zz.P70
                // 012345678901234567890
                //            1
                // determine file name request parameters
                // 1st check length
                if (fileName.Length - 6 - extension.Length < 6)
                {
                    // file name is too short
                    return null;
                }

                int Xpos = 6;
                string AA = fileName.Substring(Xpos, 2);
                string BB = fileName.Substring(Xpos + 2, 2);
                string CC = fileName.Substring(Xpos + 4, 2);

                fileVersion = new Version(int.Parse(AA, CultureInfo.InvariantCulture),
                    int.Parse(BB, CultureInfo.InvariantCulture), int.Parse(CC, CultureInfo.InvariantCulture));
            }
            else if (extension.Equals(".bin", StringComparison.OrdinalIgnoreCase))
            {
                string fileName = System.IO.Path.GetFileName(fullFileName);

                //E.g. P3.KASSE.247.10.092_misc.bin
                //or   P3.KASSE.247.10.092.bin
                var versionInfo = fileName.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries)[0];
                fileVersion = PrintAtHomeReader.CreateVersionFromVersionInfo(versionInfo);
            }
            else
            {

                string fileName = System.IO.Path.GetFileName(fullFileName);

                // file naming conventions (prefix id determined by caller)
                // BaaCCCDDD.bin
                // 0         1
                // 012345678901234567890
                // determine file name request parameters
                // 1st check length
                if (fileName.Length - prefix.Length - extension.Length < 6)
                {
                    // file name is too short
                    return null;
                }

                // 2nd check prefix
                if (!prefix.Equals(fileName.Substring(0, prefix.Length), StringComparison.OrdinalIgnoreCase))
                {
                    // file name does not begin with correct prefix
                    return null;
                }

                // 3rd check extension
                if (!extension.Equals(System.IO.Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase))
                {
                    // file name does not have correct extension
                    return null;
                }

                int cccpos = prefix.Length;
                string BB = fileName.Substring(cccpos, 2);
                string CC = fileName.Substring(cccpos + 2, 2);
                string DD = fileName.Substring(cccpos + 4, 2);

                fileVersion = new Version(int.Parse(BB, CultureInfo.InvariantCulture),
                    int.Parse(CC, CultureInfo.InvariantCulture), int.Parse(DD, CultureInfo.InvariantCulture));

            }
            return fileVersion;
        }



        /// <summary>
        /// Creates a device serial number taken from a serial number info list.
        /// </summary>
        /// <param name="serialNumberInfoList">List with serial number infos.</param>
        /// <returns>Composite serial number.</returns>
        public static string CreateCompleteDeviceSerialNumber(IList<SerialNumberInfo> serialNumberInfoList)
        {
            if (serialNumberInfoList == null)
                throw new ArgumentNullException("serialNumberInfoList");

            string completeSerialNumber = "0000";

            if (serialNumberInfoList.Count == 1)
            {
                completeSerialNumber = serialNumberInfoList[0].SerialNumber;
            }
            else
            {
                // construct device serial number
                StringBuilder serialNumberBuilder = new StringBuilder();

                foreach (SerialNumberInfo serialNumberInfo in serialNumberInfoList)
                {
                    serialNumberBuilder.Append(serialNumberInfo.ComponentCategory);
                    serialNumberBuilder.Append("-");
                    serialNumberBuilder.Append(serialNumberInfo.SerialNumber);
                    serialNumberBuilder.Append(" ");
                }
                completeSerialNumber = serialNumberBuilder.ToString().Trim();
            }
            return completeSerialNumber;
        }

        /// <summary>
        /// Creates the device version string taken from a version info list.
        /// </summary>
        /// <param name="versionInfoList">List with version infos.</param>
        /// <returns>Composite version string.</returns>
        public static string CreateDeviceVersionString(IList<VersionInfo> versionInfoList)
        {
            if (versionInfoList == null)
                throw new ArgumentNullException("versionInfoList");

            string deviceVersionString = "(no version info)";

            // create version strings of all device components
            if (versionInfoList.Count > 0)
            {
                // needed to distinguish between sop-board and non-sop-board devices
                bool forceDisplayOfComponentCategory = false;
                string firstCategory = versionInfoList[0].ComponentCategory;
                for (int i = 1; i < versionInfoList.Count; ++i)
                {
                    if (versionInfoList[i].ComponentCategory != firstCategory)
                    {
                        forceDisplayOfComponentCategory = true;
                        break;
                    }
                }

                StringBuilder versionStringBuilder = new StringBuilder();
                string lastComponentCategory = string.Empty;
                foreach (VersionInfo versionInfo in versionInfoList)
                {
                    if (forceDisplayOfComponentCategory && versionInfo.ComponentCategory != lastComponentCategory)
                    {
                        versionStringBuilder.Append("  ");
                        versionStringBuilder.Append(versionInfo.ComponentCategory);
                        versionStringBuilder.Append(": ");
                        lastComponentCategory = versionInfo.ComponentCategory;
                    }

                    versionStringBuilder.Append(versionInfo.FirmwareCategory);
                    versionStringBuilder.Append(" ");
                    if (versionInfo.FirmwareCategory == "Script")
                    {
                        versionStringBuilder.Append(versionInfo.FirmwareFilePrefix);
                        versionStringBuilder.Append(" ");
                    }
                    versionStringBuilder.Append(versionInfo.FirmwareVersion);
                    versionStringBuilder.Append(" ");
                }
                deviceVersionString = versionStringBuilder.ToString();
                deviceVersionString = deviceVersionString.Trim();
            }
            return deviceVersionString;
        }

        /// <summary>
        /// Collect firmware update information.
        /// </summary>
        /// <param name="deviceType">Device type as string.</param>
        /// <param name="directoryName">Directory that contains the firmware files.</param>
        /// <param name="filePrefix">File name prefix.</param>
        /// <param name="fileVersionFilter">File version filter.</param>
        /// <param name="fileExtension">File name extension.</param>
        /// <param name="searchOption">Search option.</param>
        /// <param name="mimimumFileVersion">Minimum version that the firmware file must have.</param>
        /// <param name="installedFirmwareVersion">Version of device's installed firmware.</param>
        /// <returns>FirmwareUpdate collection.</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string deviceType, string directoryName, string filePrefix, string fileVersionFilter, string fileExtension, System.IO.SearchOption searchOption, Version mimimumFileVersion, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(deviceType, null, directoryName, filePrefix, fileVersionFilter, fileExtension, searchOption, mimimumFileVersion, installedFirmwareVersion);
        }

        /// <summary>
        /// Collect firmware update information without version filter.
        /// </summary>
        /// <param name="deviceType">Device type as string.</param>
        /// <param name="filePrefix">File name prefix.</param>
        /// <param name="fileExtension">File name extension.</param>
        /// <param name="directoryName">Directory that contains the firmware files.</param>
        /// <param name="searchOption">Search option.</param>
        /// <param name="installedFirmwareVersion">Version of device's installed firmware.</param>
        /// <returns>FirmwareUpdate collection.</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string deviceType, string filePrefix, string fileExtension,
            string directoryName, System.IO.SearchOption searchOption, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(deviceType, null, directoryName, filePrefix, "??????*", fileExtension, searchOption, new Version(0, 0, 0), installedFirmwareVersion);
        }

        /// <summary>
        /// Collect firmware update information without version filter.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="filePrefix">File name prefix.</param>
        /// <param name="versionFilter">File version filter.</param>
        /// <param name="fileExtension">File name extension.</param>
        /// <param name="directoryName">Directory that contains the firmware files.</param>
        /// <param name="searchOption">Search option.</param>
        /// <param name="installedFirmwareVersion">Version of device's installed firmware.</param>
        /// <returns>FirmwareUpdate collection.</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string description, string filePrefix, string versionFilter, string fileExtension,
            string directoryName, System.IO.SearchOption searchOption, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(description, null, directoryName, filePrefix, versionFilter, fileExtension, searchOption, new Version(0, 0, 0), installedFirmwareVersion);
        }

        /// <summary>
        /// Collect firmware update information with sub device id.
        /// </summary>
        /// <param name="subDeviceType">Sub Device Type as string, e.g. "LCD", "Payment device", "COIN", "BILL"</param>
        /// <param name="subDeviceId">Id of sub device</param>
        /// <param name="filePrefix">File name prefix.</param>
        /// <param name="versionFilter">File version filter.</param>
        /// <param name="fileExtension">File name extension.</param>
        /// <param name="directoryName">Directory that contains the firmware files.</param>
        /// <param name="searchOption">Search option.</param>
        /// <param name="installedFirmwareVersion">Version of device's installed firmware.</param>
        /// <returns>FirmwareUpdate collection.</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string subDeviceType, int subDeviceId, string filePrefix,
            string versionFilter, string fileExtension, string directoryName, System.IO.SearchOption searchOption, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(subDeviceType, subDeviceId, directoryName, filePrefix, versionFilter, fileExtension, searchOption, new Version(0, 0, 0), installedFirmwareVersion);
        }

        /// <summary>
        /// Collect firmware update information without version filter.
        /// </summary>
        /// <param name="subDeviceType">Sub Device Type as string, e.g. "LCD", "Payment device", "COIN", "BILL"</param>
        /// <param name="subDeviceId">Id of sub device</param>
        /// <param name="filePrefix">File name prefix.</param>
        /// <param name="fileExtension">File name extension.</param>
        /// <param name="directoryName">Directory that contains the firmware files.</param>
        /// <param name="searchOption">Search option.</param>
        /// <param name="installedFirmwareVersion">Version of device's installed firmware.</param>
        /// <returns>FirmwareUpdate collection.</returns>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string subDeviceType, int subDeviceId, string filePrefix,
            string fileExtension, string directoryName, System.IO.SearchOption searchOption, Version installedFirmwareVersion)
        {
            return CollectFirmwareUpdateImpl(subDeviceType, subDeviceId, directoryName, filePrefix, "??????*", fileExtension, searchOption, new Version(0, 0, 0), installedFirmwareVersion);
        }

        /// <summary>
        /// Collects the firmware update.
        /// </summary>
        /// <param name="description">Device type as string.</param>
        /// <param name="subDeviceId">Devices sub device id e.g. LCD Panel.</param>
        /// <param name="directoryName">Directory that contains the firmware files.</param>
        /// <param name="filePrefix">Prefix of update files that shall be collected.</param>
        /// <param name="versionFilter">File version mast that shall be used for file collection.</param>
        /// <param name="fileExtension">File extension of update files that shall be collected.</param>
        /// <param name="searchOption">Search option, one if <see cref="System.IO.SearchOption.AllDirectories"/> or <see cref="System.IO.SearchOption.TopDirectoryOnly"/> </param>
        /// <param name="minimumFileVersion">Minimal file version of files that should be considered.</param>
        /// <param name="deviceFirmwareVersion">Current firmware version of the device that comes with this firmware update related to the filtering purpose.</param>
        private static Collection<FirmwareUpdate> CollectFirmwareUpdateImpl(string description, int? subDeviceId, string directoryName, string filePrefix, string versionFilter, string fileExtension,
            System.IO.SearchOption searchOption, Version minimumFileVersion, Version deviceFirmwareVersion)
        {
            if (string.IsNullOrEmpty(description))
                throw new ArgumentNullException("deviceType");
            if (string.IsNullOrEmpty(directoryName))
                throw new ArgumentNullException("directoryName");
            if (filePrefix == null)
                throw new ArgumentNullException("filePrefix");
            if (versionFilter == null)
                throw new ArgumentNullException("versionFilter");
            if (string.IsNullOrEmpty(fileExtension))
                throw new ArgumentNullException("fileExtension");
            if (minimumFileVersion == null)
                throw new ArgumentNullException("minimumFileVersion");
            if (deviceFirmwareVersion == null)
                throw new ArgumentNullException("deviceFirmwareVersion");

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();
            string searchPattern = filePrefix + versionFilter + fileExtension;

            string[] fileNames = System.IO.Directory.GetFiles(directoryName, searchPattern, searchOption);
            Array.Sort<string>(fileNames);

            // create FirmwareUpdate collection
            foreach (var fileName in fileNames)
            {
                Version fileVersion = DeviceHelper.GetVersionFromFirmwareFileName(fileName, filePrefix, fileExtension);
                // check file version (must not be null and must be greater than specified minimum file version
                if (fileVersion != null && fileVersion >= minimumFileVersion)
                {
                    FirmwareUpdate firmwareUpdate = new FirmwareUpdate(description, subDeviceId, deviceFirmwareVersion, fileName, fileVersion);
                    firmwareUpdates.Add(firmwareUpdate);
                }
            }

            return firmwareUpdates;
        }

        /// <summary>
        /// Filters FirmwareUpdates to be stored in the filteredFirmwareUpdates collection.
        /// Is filtering out those with file version lower than installed firmware version.
        /// </summary>
        /// <param name="allFirmwareUpdates">Stores all the FirmwareUpdates.</param>
        /// <returns>FirmwareUpdates to be updated.</returns>
        public static Collection<FirmwareUpdate> FilterFirmwareUpdates(Collection<FirmwareUpdate> allFirmwareUpdates)
        {
            return FilterFirmwareUpdates(allFirmwareUpdates, false);
        }

        /// <summary>
        /// Filters FirmwareUpdates to be stored in the filteredFirmwareUpdate collection.
        /// Is filtering out those with file version lower or equal than installed firmware version.
        /// </summary>
        /// <param name="allFirmwareUpdates">Stores all the FirmwareUpdates.</param>
        /// <param name="useDirectoryVersion">Indicates, whether the firmware folder only shall be checked for updated files.</param>
        /// <returns>FirmwareUpdates to be updated.</returns>
        public static Collection<FirmwareUpdate> FilterFirmwareUpdates(Collection<FirmwareUpdate> allFirmwareUpdates, bool useDirectoryVersion)
        {
            Collection<FirmwareUpdate> firmwareUpdateCollection = new Collection<FirmwareUpdate>();
            FirmwareUpdate highestFirmwareUpdate = null;

            // find firmware updates with a higher version than currently installed version is and find highest version of available updates
            foreach (FirmwareUpdate firmwareUpdate in allFirmwareUpdates)
            {
                // check whether file version is higher than the current installed firmware version of device
                if (!useDirectoryVersion && firmwareUpdate.FileVersion > firmwareUpdate.InstalledFirmwareVersion)
                {
                    if (highestFirmwareUpdate == null || firmwareUpdate.FileVersion > highestFirmwareUpdate.FileVersion)
                        highestFirmwareUpdate = firmwareUpdate;
                }
                else if (useDirectoryVersion)
                {
                    if (highestFirmwareUpdate == null || firmwareUpdate.FileVersion > highestFirmwareUpdate.FileVersion)
                        highestFirmwareUpdate = firmwareUpdate;
                }
            }

            if (highestFirmwareUpdate != null && highestFirmwareUpdate.FileVersion != highestFirmwareUpdate.InstalledFirmwareVersion)
            {
                firmwareUpdateCollection.Add(highestFirmwareUpdate);
            }

            return firmwareUpdateCollection;
        }

        /// <summary>
        /// Extracts the highest firmware update.
        /// </summary>
        /// <param name="allFirmwareUpdates">All firmware updates.</param>
        /// <returns>Firmware update collection which contains highest firmware update.</returns>
        public static FirmwareUpdate ExtractHighestFirmwareUpdate(Collection<FirmwareUpdate> allFirmwareUpdates)
        {
            if (allFirmwareUpdates == null)
                throw new ArgumentNullException("allFirmwareUpdates");

            FirmwareUpdate highestFirmwareUpdate = null;
            // find firmware updates with a higher version than currently installed version is and find highest version of available updates
            Version firmwareVersion = new Version(0, 0, 0);
            foreach (FirmwareUpdate firmwareUpdate in allFirmwareUpdates)
            {
                if (firmwareUpdate.FileVersion > firmwareVersion)
                {
                    firmwareVersion = firmwareUpdate.FileVersion;
                    highestFirmwareUpdate = firmwareUpdate;
                }
            }
            return highestFirmwareUpdate;
        }

        /// <summary>
        /// Tests whether a specified bit in a <see cref="long"/> (64-bit integer) is set.
        /// </summary>
        /// <param name="value">Value to be checked for bit setting.</param>
        /// <param name="bitNumber">Number of bit to be checked for.</param>
        /// <returns>True if bit is set, false otherwise.</returns>
        /// <remarks>If the specified bit number exceeds the valid range of bits of the KST integer, typically 0-63,
        /// an exception of type <see cref="ArgumentOutOfRangeException"/> is thrown.</remarks>
        public static bool TestBit(long value, int bitNumber)
        {
            if (bitNumber > 63)
            {
                throw new ArgumentOutOfRangeException("bitNumber", "bit number exceeds the range of the value");
            }
            return ((value & ((long)1 << bitNumber)) != 0);
        }

        /// <summary>
        /// Tests whether a specified bit in a 16 bit <see cref="short"/> integer is set.
        /// </summary>
        /// <param name="value">Value to be checked for bit setting.</param>
        /// <param name="bitNumber">Number of bit to be checked for.</param>
        /// <returns>True if bit is set, false otherwise.</returns>
        /// <remarks>If the specified bit number exceeds the valid range of bits of the KST integer, typically 0-15, an exception of type <see cref="ArgumentOutOfRangeException"/> is thrown.</remarks>
        public static bool TestBit(short value, int bitNumber)
        {
            if (bitNumber > 31)
            {
                throw new ArgumentOutOfRangeException("bitNumber", "bit number exceeds the range of the value");
            }
            return ((value & (1 << bitNumber)) != 0);
        }

        /// <summary>
        /// Tests whether a specified bit in a 8 bit <see cref="byte"/> is set.
        /// </summary>
        /// <param name="value">Value to be checked for bit setting.</param>
        /// <param name="bitNumber">Number of bit to be checked for.</param>
        /// <returns>True if bit is set, false otherwise.</returns>
        public static bool TestBit(byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentOutOfRangeException("bitNumber", "bit number exceeds the range of the value");
            }
            return ((value & (1 << bitNumber)) != 0);
        }

        /// <summary>
        /// Sets the specified bit set inside an unsigned byte value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="bitNumber">The bit number.</param>
        public static void SetBit(ref byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentException("Position out of range", "bitNumber");
            }
            byte argument = (byte)(((byte)1) << bitNumber);
            value = (byte)(value | argument);
        }

        /// <summary>
        /// Flips the bit that has been specified as bit number (parameter).
        /// </summary>
        /// <param name="value">Bit value to flip.</param>
        /// <param name="bitNumber">Number of bit (relates to parameter <paramref name="value"/>) to flip.</param>
        /// <exception cref="System.ArgumentException">bitNumber specifies a bit number that is not inside byte</exception>
        public static void FlipBit(ref byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentException("Position out of range", "bitNumber");
            }
            byte argument = (byte)(((byte)1) << bitNumber);
            value = (byte)(value ^ argument);
        }

        /// <summary>
        /// Clears the specified bit set inside an unsigned byte value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="bitNumber">The bit number.</param>
        public static void ClearBit(ref byte value, int bitNumber)
        {
            if (bitNumber > 7)
            {
                throw new ArgumentException("Position out of range", "bitNumber");
            }
            byte negatedValue = (byte)~(((byte)1) << bitNumber);
            value = (byte)(value & negatedValue);
        }

        /// <summary>
        /// Calculates the checksum of a one's complemented sum of a data block.
        /// </summary>
        /// <param name="buffer">byte array with data to be checked.</param>
        /// <param name="start">position of first date byte in array to be checked.</param>
        /// <param name="length">number of bytes to be checked.</param>
        /// <returns>Calculated sum byte.</returns>
        public static byte CalculateChecksum(byte[] buffer, int start, int length)
        {
            int sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum += buffer[start + i];
            }
            return (byte)(~(byte)(sum % 256));
        }

        /// <summary>
        /// Calculates the checksum of a one's complemented sum of a data block.
        /// </summary>
        /// <param name="buffer">byte array with data to be checked.</param>
        /// <param name="start">position of first date byte in array to be checked.</param>
        /// <param name="length">number of bytes to be checked.</param>
        /// <returns>Calculated sum byte.</returns>
        public static byte CalculateChecksum(System.Collections.Generic.List<byte> buffer, int start, int length)
        {
            int sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum += buffer[start + i];
            }
            return (byte)(~(byte)(sum % 256));
        }



        const string DEFAULT_TRACE_GROUP = "CDL-Comm";

        /// <summary>
        /// Dump output of the complete input buffer starting with offset 0.
        /// </summary>
        /// <param name="message">The message to be traced.</param>
        public static void TraceData(byte[] message)
        {
            TraceData(message, 0, message.Length, 8, DEFAULT_TRACE_GROUP);
        }

        /// <summary>
        /// Dump output of the complete input buffer starting with offset 0.
        /// </summary>
        /// <param name="message">The message to be traced.</param>
        /// <param name="traceGroup">Assigns the message data to the specified trace group.</param>
        public static void TraceData(byte[] message, string traceGroup)
        {
            TraceData(message, 0, message.Length, 8, traceGroup);
        }

        /// <summary>
        /// Dump output of the input buffer using the specified number of bytes starting with offset 0.
        /// </summary>
        /// <param name="message">The message to be traced.</param>
        /// <param name="size">Number of bytes to be traced.</param>
        public static void TraceData(byte[] message, int size)
        {
            TraceData(message, 0, size, 8, DEFAULT_TRACE_GROUP);
        }

        /// <summary>
        /// Dump output of the input buffer using the specified number of bytes starting with offset 0.
        /// </summary>
        /// <param name="message">The message to be traced.</param>
        /// <param name="size">Number of bytes to be traced.</param>
        /// <param name="traceGroup">Assigns the message data to the specified trace group.</param>
        public static void TraceData(byte[] message, int size, string traceGroup)
        {
            TraceData(message, 0, size, 8, traceGroup);
        }

        /// <summary>
        /// Dump output of the input buffer using the specified number of bytes starting with the given offset.
        /// </summary>
        /// <param name="message">The message to be traced.</param>
        /// <param name="offset">Offset inside buffer where trace output shall be started.</param>
        /// <param name="size">Number of bytes to be traced.</param>
        public static void TraceData(byte[] message, int offset, int size)
        {
            TraceData(message, offset, size, 8, DEFAULT_TRACE_GROUP);
        }

        /// <summary>
        /// Dump output of array of bytes using the specified number of bytes starting with the given offset.
        /// </summary>
        /// <param name="message">The message to be traced.</param>
        /// <param name="offset">Offset inside message where trace output shall be started.</param>
        /// <param name="size">Number of bytes to be traced.</param>
        /// <param name="maxTraceLines">Number of rows to be traced.</param>
        /// <param name="group">Output of data assigned to trace group.</param>
        public static void TraceData(byte[] message, int offset, int size, int maxTraceLines, string group)
        {
            const int BYTES_PER_LINE = 32;

            StringBuilder sbData = new StringBuilder(256, 256);

            // lines are 32 bytes => round to next multiple of 32
            // e.g. 33 -> 2

            var numLines = ((size + BYTES_PER_LINE - 1) / BYTES_PER_LINE);

            // for time being: data are traced with HEX ASCII as well as ASCII.

            int pos = 0;
            int curLineNoToTrace = 0;
            int maxTraceLinesBefore = maxTraceLines / 2;
            while (pos < size)
            {
                // Create complete trace line of hex data in RAM as string.

                sbData.Length = 0;
                sbData.Append(string.Format(CultureInfo.InvariantCulture, "\t{0,4:X4}H ({1,5:d}):", offset + pos, offset + pos));

                int i = 0;
                while (i < BYTES_PER_LINE)
                {
                    if (pos + i < size)
                    {
                        sbData.Append(string.Format(CultureInfo.InvariantCulture, " {0,02:X2}", message[offset + pos + i]));
                    }
                    else
                    {
                        sbData.Append("   ");
                    }
                    if ((++i) % 8 == 0)
                        sbData.Append(" ");
                }

                // append ASCII data part
                sbData.Append(" ");
                int j = 0;
                while (j < BYTES_PER_LINE && pos + j < size)
                {
                    byte index = message[offset + pos + j];
                    if (index >= 32 && index < 128)
                        sbData.Append((char)index);
                    else
                        sbData.Append('.');
                    if ((++j) % 8 == 0)
                        sbData.Append(" ");
                }

                // debugging log HEX and ASCII mixed
                Trace.Write(sbData.ToString(), TraceLevel.Verbose, group, "CDL");
                // guarantee first line and last block to be printed.
                if (++curLineNoToTrace > maxTraceLinesBefore && curLineNoToTrace + maxTraceLinesBefore < numLines)
                {
                    // just a migration of Lines gap without need to go to start more often, to maintain assuming FIFO
                    curLineNoToTrace = numLines - maxTraceLinesBefore;
                    // as the increment is done too, the difference of 1 between pos and Line must NOT be repeated here.
                    pos = (curLineNoToTrace - 1) * BYTES_PER_LINE;
                    Trace.Write("...", TraceLevel.Verbose, group, "CDL");
                }

                pos += BYTES_PER_LINE;
            }
        }

        /// <summary>
        /// Traces exception message to output window.
        /// </summary>
        /// <param name="message">Message to be prefixed to the exception text.</param>
        /// <param name="exc">Exception that has occurred.</param>
        /// <param name="group">Trace group that shall be used.</param>
        /// <param name="category">Category that shall be used.</param>
        public static void TraceException(string message, Exception exc, string group, string category)
        {
            if (exc == null)
                throw new ArgumentNullException("exc");

            Trace.Write(string.Format(CultureInfo.InvariantCulture, "{0}: {1} occurred: source: {2} msg: {3}", message, exc.GetType(), exc.Source, exc.Message), TraceLevel.Error, group, category);
            Trace.Write(CreateErrorMessage(exc), TraceLevel.Error, group, category);
        }

        /// <summary>
        /// Traces device version info to output window.
        /// </summary>
        /// <param name="device">Device to be traced.</param>
        /// <param name="level">Trace level that shall be used.</param>
        /// <param name="group">Trace group that shall be used.</param>
        /// <param name="assembly">Assembly that shall be used.</param>
        public static void TraceDeviceVersionInfo(Bll4BaseDevice device, TraceLevel level, string group, string assembly)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("BLL4-Device: ");
            sb.Append(device.BoardId);
            sb.Append(" / ");
            sb.Append(device.Version.ToString());

            // display version string
            sb.Append(" / ");
            sb.Append(device.VersionString);   // deviceVersion;

            // display detailed version info
            sb.Append(" / ");
            sb.Append(DeviceHelper.CreateDeviceVersionString(device.VersionInfo));

            Trace.Write(sb.ToString(), TraceLevel.Info, group, assembly);
        }

        /// <summary>
        /// Traces device version info to output window.
        /// </summary>
        /// <param name="device">Devce to be traced.</param>
        /// <param name="level">Trace level that shall be used.</param>
        /// <param name="group">Trace group that shall be used.</param>
        /// <param name="assembly">Assembly that shall be used.</param>
        public static void TraceDeviceVersionInfo(BaseDevice device, TraceLevel level, string group, string assembly)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Device: ");
            sb.Append(device.DeviceType);
            sb.Append(" / ");
            sb.Append(device.Version.ToString());

            // display version string
            sb.Append(" / ");
            sb.Append(device.VersionString);   // deviceVersion;

            // display detailed version info
            sb.Append(" / ");
            sb.Append(DeviceHelper.CreateDeviceVersionString(device.VersionInfo));

            Trace.Write(sb.ToString(), TraceLevel.Info, group, assembly);
        }

        /// <summary>
        /// Creates the error message.
        /// </summary>
        /// <param name="exc">The exception.</param>
        public static string CreateErrorMessage(Exception exc)
        {
            if (exc == null)
                throw new ArgumentNullException("exc");

            StringBuilder sb = new StringBuilder();
            sb.Append(exc.Message);

            while (exc.InnerException != null)
            {
                sb.Append(Environment.NewLine);
                sb.Append(exc.InnerException.Message);
                exc = exc.InnerException;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Converts byte array to hex ASCII formatted string.
        /// </summary>
        /// <param name="buffer">Buffer with data to be converted.</param>
        /// <returns>Data converted to hex ASCII formatted string.</returns>
        public static string ConvertByteArrayToHexString(byte[] buffer)
        {
            return ConvertByteArrayToHexString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Converts byte array to hex ASCII formatted string.
        /// </summary>
        /// <param name="buffer">Buffer with data to be converted.</param>
        /// <param name="start">Start position of data to be converted.</param>
        /// <param name="length">Length of data to be converted.</param>
        /// <returns>Data converted to hex ASCII formatted string.</returns>
        public static string ConvertByteArrayToHexString(byte[] buffer, int start, int length)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0,02:X2}", (int)(buffer[start + i])));
                if (i < length - 1)
                {
                    sb.Append(" ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Converts string to byte array, where each byte in the string is treated as two hexadecimal characters.
        /// </summary>
        /// <param name="str">data string to be converted.</param>
        /// <returns>Byte array.</returns>
        public static byte[] ConvertHexStringToByteArray(string str)
        {
            if (str == null)
                throw new ArgumentNullException("str");

            List<byte> buffer = new List<byte>();
            string[] items = str.Trim().Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in items)
            {
                buffer.Add(byte.Parse(item, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
            }
            return buffer.ToArray();
        }

        /// <summary>
        /// Converts specified byte array to hex ASCII formatted string.
        /// </summary>
        /// <param name="data">Buffer with data to be converted.</param>
        /// <returns>Data converted to hex ASCII formatted string.</returns>
        public static string ByteArrayToDisplayString(byte[] data)
        {
            return DataCarrierHelper.ByteArrayToDisplayString(data);
        }

        /// <summary>
        /// Restricts the value to range.
        /// </summary>
        /// <param name="val">The value.</param>
        /// <param name="minVal">The min value.</param>
        /// <param name="maxVal">The max value.</param>
        public static int RestrictValueToRange(int val, int minVal, int maxVal)
        {
            if (val < minVal)
            {
                return minVal;
            }
            else if (val > maxVal)
            {
                return maxVal;
            }

            return val;
        }

        /// <summary>
        /// Swap sequence of bytes.
        /// </summary>
        /// <param name="data">Array of bytes.</param>
        /// <param name="offset">Start offset.</param>
        /// <param name="count">Number of bytes.</param>
        public static void SwapBytes(byte[] data, int offset, int count)
        {
            // swap first and last, 2nd and "...", and so on
            int first = offset;
            int last = first + count - 1;
            while (first < last)
            {
                byte swap = data[last];
                data[last] = data[first];
                data[first] = swap;

                first++;
                last--;
            }
            return;
        }

        /// <summary>
        /// Reverses the order of a given number of bytes as a copy.
        /// </summary>
        /// <param name="data">Array with bytes to be reversed.</param>
        /// <param name="start">Offset of first byte.</param>
        /// <param name="count">Number of bytes to be reversed.</param>
        /// <returns>Byte array with reversed bytes.</returns>
        public static byte[] ReverseByteOrder(byte[] data, int start, int count)
        {
            byte[] result = new byte[count];
            int pos = start + count - 1;
            for (int i = 0; i < count; i++)
            {
                result[i] = data[pos--];
            }
            return result;
        }


        /// <summary>
        /// Resize bmp to new size with given dpi.
        /// </summary>
        /// <param name="bmp">Bitmap to be resized.</param>
        /// <param name="width">New width.</param>
        /// <param name="height">New height.</param>
        /// <param name="dpiX">Horizontal resolution.</param>
        /// <param name="dpiY">Vertical resolution.</param>
        /// <returns>New bitmap.</returns>
        public static Bitmap ResizeImage(Bitmap bmp, int width, int height, float dpiX, float dpiY)
        {
            if (bmp == null)
                throw new ArgumentNullException("bmp");

            Bitmap newBitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            newBitmap.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(newBitmap))
            {
                g.Clear(Color.White);
                g.DrawImage(bmp, 0, 0, width, height);
            }
            return newBitmap;
        }

        /// <summary>
        /// Resize bmp to new size.
        /// </summary>
        /// <param name="bmp">Bitmap to be resized.</param>
        /// <param name="newSize">New size.</param>
        /// <returns>New bitmap.</returns>
        public static Bitmap ResizeImage(Bitmap bmp, Size newSize)
        {
            if (bmp == null)
                throw new ArgumentNullException("bmp");

            Bitmap newBitmap = new Bitmap(newSize.Width, newSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(newBitmap))
            {
                g.Clear(Color.White);
                g.DrawImage(bmp, 0, 0, newSize.Width, newSize.Height);
            }
            return newBitmap;
        }

        /// <summary>
        /// Crops the image.
        /// </summary>
        /// <param name="bmp">The BMP.</param>
        /// <param name="newPoint">The new point.</param>
        /// <param name="newSize">New size.</param>
        public static Bitmap CropImage(Bitmap bmp, Point newPoint, Size newSize)
        {
            Bitmap newBitmap = new Bitmap(newSize.Width, newSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(newBitmap))
            {
                g.Clear(Color.White);
                g.DrawImage(bmp, 0, 0, new Rectangle(newPoint.X, newPoint.Y, newSize.Width, newSize.Height), GraphicsUnit.Pixel);
            }
            return newBitmap;
        }

        /// <summary>
        /// Rotates the image 180°.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <exception cref="T:System.ArgumentNullException">if image is null</exception>
        public static void RotateImage(Image image)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            image.RotateFlip(RotateFlipType.Rotate180FlipNone);
        }



        /// <summary>
        /// Private structure to hold color information from image.
        /// </summary>
        private struct ColorData
        {
            byte _blue;
            byte _green;
            byte _red;

            public byte Blue { get => _blue; set => _blue = value; }
            public byte Green { get => _green; set => _green = value; }
            public byte Red { get => _red; set => _red = value; }

            public static bool operator ==(ColorData a, ColorData b)
            {
                return ((a._blue == b._blue) && (a._green == b._green) && (a._red == b._red));
            }

            public static bool operator !=(ColorData a, ColorData b)
            {
                return !(a == b);
            }

            public override bool Equals(Object obj)
            {
                // Check for null values and compare run-time types.
                if (obj == null)
                    return false;

                if (!(obj is ColorData))
                    return false;

                return _blue == ((ColorData)obj)._blue && _green == ((ColorData)obj)._green && _red == ((ColorData)obj)._red;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Dithers the bitmap to get a valid bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        /// <param name="traceGroup">the trace Group</param>
        public static void DitherBitmap(Bitmap bitmap, string traceGroup)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");

            Trace.Write("DeviceHelper.DitherBitmap()", TraceLevel.Verbose, traceGroup, "CDL");
            // only convert bitmap if it is not already in bb 1bpp format
            DateTime startTime = DateTime.Now;
            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
            {
                Common.BitmapDither.FloydSteinbergDither(bitmap, 1);
            }

            Trace.Write("### DeviceHelper.DitherBitmap() takes " + Common.Time.TimeHelper.GetElapsedTime(startTime),
                TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// Perform a pseudo-subtraction of two bitmaps using unsafe pointer arithmetic.
        /// The first and second bitmaps can have defined rectangles to retrieve values from
        /// </summary>
        /// <param name="bitmap1">The first bitmap.</param>
        /// <param name="bitmap2">The second bitmap.</param>
        /// <param name="rect">The rect from which to extract the bitmap data.</param>
        /// <returns>The per row subtracted bitmap.</returns>
        public static unsafe int[] CalculateDifferenceOfBitmaps(Bitmap bitmap1, Bitmap bitmap2, Rectangle rect)
        {
            if (rect.Height == 0)
            {
                throw new InvalidOperationException("Height of defined rectangle must be greater than null!");
            }

            int[] deviationsPerLine = new int[rect.Height];

            BitmapData firstBitmapData = null;
            BitmapData secondBitmapData = null;
            try
            {
                firstBitmapData = bitmap1.LockBits(new Rectangle(0, 0, bitmap1.Width, bitmap1.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                var firstBitmapPointer = firstBitmapData.Scan0;
                var firstBitmapStride = firstBitmapData.Stride;
                var firstBitmapColorStride = firstBitmapData.Stride / firstBitmapData.Width;

                ColorData* firstBitmapColorData;
                ColorData* firstBitmapDataStart = (ColorData*)firstBitmapPointer.ToPointer();
                firstBitmapColorData = firstBitmapDataStart;

                secondBitmapData = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                var secondBitmapPointer = secondBitmapData.Scan0;
                var secondBitmapStride = secondBitmapData.Stride;
                var secondBitmapColorStride = secondBitmapData.Stride / secondBitmapData.Width;

                ColorData* secondBitmapColorData;
                ColorData* secondBitmapDataStart = (ColorData*)secondBitmapPointer.ToPointer();
                secondBitmapColorData = secondBitmapDataStart;

                //// Iterate through the image using the pointer arithmetic, scanning every GreyColor and saving it into every pointer
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        firstBitmapColorData = (ColorData*)((byte*)firstBitmapDataStart + firstBitmapStride * y + firstBitmapColorStride * x);
                        secondBitmapColorData = (ColorData*)((byte*)secondBitmapDataStart + secondBitmapStride * y + secondBitmapColorStride * x);

                        if (*firstBitmapColorData != *secondBitmapColorData)
                        {
                            deviationsPerLine[y - rect.Top]++;
                        }
                    }
                }
            }
            finally
            {
                if (firstBitmapData != null)
                {
                    bitmap1.UnlockBits(firstBitmapData);
                }

                if (secondBitmapData != null)
                {
                    bitmap2.UnlockBits(secondBitmapData);
                }
            }

            return deviationsPerLine;
        }

        /// <summary>
        /// Performs a pseudo-subtraction of two bitmaps using unsafe pointer arithmetic.
        /// The first and second bitmaps can have defined rectangles to retrieve values from
        /// </summary>
        /// <param name="bitmap1">The first bitmap.</param>
        /// <param name="bitmap2">The second bitmap.</param>
        /// <param name="rect">The rect from which to extract the bitmap data.</param>
        /// <returns>The literal truth value for each line of the bitmap, if there is any difference.</returns>
        public static unsafe int[] CheckLineDifferencesOfBitmaps(Bitmap bitmap1, Bitmap bitmap2, Rectangle rect)
        {
            if (rect.Height == 0)
            {
                throw new InvalidOperationException("Height of defined rectangle must be greater than null!");
            }

            int[] deviationsPerLine = new int[rect.Height];

            BitmapData firstBitmapData = null;
            BitmapData secondBitmapData = null;
            try
            {
                firstBitmapData = bitmap1.LockBits(new Rectangle(0, 0, bitmap1.Width, bitmap1.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
                var firstBitmapPointer = firstBitmapData.Scan0;
                var firstBitmapStride = firstBitmapData.Stride;
                var firstBitmapColorStride = firstBitmapData.Stride / firstBitmapData.Width;

                ColorData* firstBitmapColorData;
                ColorData* firstBitmapDataStart = (ColorData*)firstBitmapPointer.ToPointer();
                firstBitmapColorData = firstBitmapDataStart;

                secondBitmapData = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
                var secondBitmapPointer = secondBitmapData.Scan0;
                var secondBitmapStride = secondBitmapData.Stride;
                var secondBitmapColorStride = secondBitmapData.Stride / secondBitmapData.Width;

                ColorData* secondBitmapColorData;
                ColorData* secondBitmapDataStart = (ColorData*)secondBitmapPointer.ToPointer();
                secondBitmapColorData = secondBitmapDataStart;

                // Iterate through the image using the pointer arithmetic, scanning every GreyColor and saving it into every pointer
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        firstBitmapColorData = (ColorData*)((byte*)firstBitmapDataStart + firstBitmapStride * y + firstBitmapColorStride * x);
                        secondBitmapColorData = (ColorData*)((byte*)secondBitmapDataStart + secondBitmapStride * y + secondBitmapColorStride * x);

                        // if there is at least one pixel that is different in both bitmaps, then we set this row as different:
                        if (*firstBitmapColorData != *secondBitmapColorData)
                        {
                            deviationsPerLine[y - rect.Top] = 1;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (firstBitmapData != null)
                {
                    bitmap1.UnlockBits(firstBitmapData);
                }

                if (secondBitmapData != null)
                {
                    bitmap2.UnlockBits(secondBitmapData);
                }
            }

            return deviationsPerLine;
        }

        /// <summary>
        /// Checks and updates config record collection.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="bll4Device">The BLL4 device.</param>
        /// <param name="traceGroup">The trace group.</param>
        /// <exception cref="System.ArgumentNullException">Exception thrown if parameters <paramref name="config"/> or <paramref name="bll4Device"/> are null.</exception>
        internal static void CheckAndUpdateConfigRecordCollection(DeviceConfig config, Bll4 bll4Device, string traceGroup)
        {
            if (config == null)
                throw new ArgumentNullException("config");

            if (bll4Device == null)
                throw new ArgumentNullException("bll4Device");

            Trace.Write("DeviceHelper.CheckAndUpdateConfigRecordCollection() entered", TraceLevel.Verbose,
                traceGroup, "CDL");

            if (config.ConfigRecordsUpdateOption == ConfigRecordsUpdateOption.None)
                return;

            bool update = (config.ConfigRecordsUpdateOption & ConfigRecordsUpdateOption.Update) != 0;

            if ((config.ConfigRecordsUpdateOption & ConfigRecordsUpdateOption.Clear) != 0)
                bll4Device.ClearConfigRecords();

            // Update config records if there are some
            if (update && ((config.ConfigRecords.Count) > 0))
            {
                Trace.Write("DeviceHelper.CheckAndUpdateConfigRecordCollection() - update the list of config records ...", TraceLevel.Info, traceGroup, "CDL");

                bll4Device.SetConfigRecords(config.ConfigRecords.ToArray());

                Trace.Write("DeviceHelper.CheckAndUpdateConfigRecordCollection() - update the list of config records successfully finished", TraceLevel.Info, traceGroup, "CDL");
            }

            Trace.Write("DeviceHelper.CheckAndUpdateConfigRecordCollection() finished", TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// Checks and updates chip id collection.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="bll4Device">The BLL4 device.</param>
        /// <param name="traceGroup">The trace group.</param>
        /// <exception cref="System.ArgumentNullException">Exception thrown if parameters <paramref name="config"/> or <paramref name="bll4Device"/> are null.</exception>
        public static void CheckAndUpdateChipIdCollection(DeviceConfig config, Bll4 bll4Device, string traceGroup)
        {
            if (config == null)
                throw new ArgumentNullException("config");

            if (bll4Device == null)
                throw new ArgumentNullException("bll4Device");

            Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() entered", TraceLevel.Verbose,
                traceGroup, "CDL");

            if (config.ChipIdsUpdateOption == ChipIdsUpdateOption.None)
                return;

            bool update = (config.ChipIdsUpdateOption & ChipIdsUpdateOption.Update) != 0;

            if ((config.ChipIdsUpdateOption & ChipIdsUpdateOption.Clear) != 0)
                bll4Device.ClearChipIds();

            // Update chip ids if there are some
            if (update && (config.ChipIds.Count > 0))
            {
                Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() - update the list of chip ids ...", TraceLevel.Info, traceGroup, "CDL");

                bll4Device.SpecifyChipIds(config.ChipIds);

                Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() - update the list of chip ids successfully finished", TraceLevel.Info, traceGroup, "CDL");
            }

            Trace.Write("DeviceHelper.CheckAndUpdateChipIdCollection() finished", TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// Checks and update permission table.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="bll4Device">The bll4Device.</param>
        /// <param name="deviceSerialNumber">The device serial number.</param>
        /// <param name="traceGroup">The trace group.</param>
        /// <exception cref="System.ArgumentNullException">Exception thrown if parameters <paramref name="config"/> or <paramref name="bll4Device"/> are null.</exception>
        public static void CheckAndUpdatePermissionTable(DeviceConfig config, Bll4 bll4Device,
            string deviceSerialNumber, string traceGroup)
        {
            if (config == null)
                throw new ArgumentNullException("config");

            if (bll4Device == null)
                throw new ArgumentNullException("bll4Device");

            Trace.Write("DeviceHelper.CheckAndUpdatePermissionTable() entered", TraceLevel.Verbose,
                traceGroup, "CDL");

            if (config.PermissionTableUpdateOption == PermissionTableUpdateOption.NoChange)
                return;

            // evaluate table update option
            bool update = (config.PermissionTableUpdateOption & PermissionTableUpdateOption.Update) != 0;

            // evaluate whether the table shall be cleared first
            if ((config.PermissionTableUpdateOption & PermissionTableUpdateOption.Clear) != 0)
                bll4Device.ClearPermissionTable();

            // Update permission table if there are some entries
            if (update)
            {
                // create empty permission table
                Bll4PermissionTable bll4PermissionTable = new Bll4PermissionTable();

                // create bll4 permission table from permission list
                if (config.AccessSystemConfig == AccessSystemConfig.PermissionTable)
                {
                    // use the already specified permission table
                    bll4PermissionTable = config.PermissionTable;
                }
                else
                {
                    // create permission table with access system configuration
                    bll4PermissionTable = Bll4.CreatePermissionTable(config.AccessSystemConfig);
                }

                if (bll4PermissionTable.GetEntries().Count > 0)
                {
                    Trace.Write("DeviceHelper.CheckAndUpdatePermissionTable() - update bll4 permission table ...", TraceLevel.Info, traceGroup, "CDL");

                    bll4Device.SetPermissionTable(bll4PermissionTable, false);

                    Trace.Write("DeviceHelper.CheckAndUpdatePermissionTable() - update of bll4 permission table successfully finished", TraceLevel.Info, traceGroup, "CDL");
                }
            }

            Trace.Write("DeviceHelper.CheckAndUpdatePermissionTable() finished", TraceLevel.Verbose, traceGroup, "CDL");
        }

        /// <summary>
        /// Creates the permission table.
        /// </summary>
        /// <param name="deviceConfig">The device config.</param>
        public static Bll4PermissionTable CreatePermissionTable(DeviceConfig deviceConfig)
        {
            // create empty permission table
            Bll4PermissionTable bll4PermissionTable = new Bll4PermissionTable();

            // create bll4 permission table from permission list
            if (deviceConfig.AccessSystemConfig == AccessSystemConfig.PermissionTable)
            {
                // use the already specified permission table
                bll4PermissionTable = deviceConfig.PermissionTable;
            }
            else
            {
                // create permission table with access system configuration
                bll4PermissionTable = Bll4.CreatePermissionTable(deviceConfig.AccessSystemConfig);
            }
            return bll4PermissionTable;
        }

        /// <summary>
        /// Gets the last connection from properties.
        /// </summary>
        /// <param name="deviceUserProps">The device user props.</param>
        public static string GetLastConnectionFromProperties(StringDictionary deviceUserProps)
        {
            string? lastConnection = null;
            if (deviceUserProps != null)
            {
                if (deviceUserProps.ContainsKey("LastConnection"))
                {
                    lastConnection = deviceUserProps["LastConnection"];
                }
            }

            return lastConnection;
        }

        /// <summary>
        /// Sets the last connection to properties if available.
        /// </summary>
        /// <param name="deviceUserProps">The device user props.</param>
        /// <param name="currentConnection">The current connection.</param>
        public static void SetCurrentConnectionToProperties(StringDictionary deviceUserProps, string currentConnection)
        {
            if (deviceUserProps != null && !String.IsNullOrEmpty(currentConnection))
            {
                if (deviceUserProps.ContainsKey("LastConnection"))
                {
                    deviceUserProps["LastConnection"] = currentConnection;
                }
                else
                {
                    deviceUserProps.Add("LastConnection", currentConnection);
                }
            }
        }

        /// <summary>
        /// Creates a resulting imprint from gathered imprints.
        /// </summary>
        /// <param name="printingCaps">The printing caps.</param>
        /// <param name="imprints">The imprints list.</param>
        /// <param name="barcodeLayers">The barcode layers list.</param>
        /// <param name="printTicketBorder">if set to <c>true</c> [print ticket border].</param>
        /// <returns>
        /// Resulting print image created from imprints list.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">Exception thrown if the parameter <paramref name="printingCaps"/> is null.</exception>
        public static Bitmap CreateResultingImprint(TicketPrinterCapabilities printingCaps, List<Bitmap> imprints, List<BarcodeLayer> barcodeLayers, bool printTicketBorder)
        {
            if (printingCaps == null)
            {
                throw new ArgumentNullException("printingCaps");
            }

            return CreateResultingImprint(printingCaps.PrintableArea, printingCaps.PrintableResolution, imprints, barcodeLayers, printTicketBorder);
        }

        /// <summary>
        /// Creates a resulting imprint from gathered imprints.
        /// </summary>
        /// <param name="targetSize">Target size to select.</param>
        /// <param name="targetResolution">Target resolution.</param>
        /// <param name="imprints">The imprints.</param>
        /// <param name="barcodeLayers">The barcode layers.</param>
        /// <param name="printTicketBorder">if set to <c>true</c> [print ticket border].</param>
        /// <returns>
        /// Resulting print image created from imprints list.
        /// </returns>
        public static Bitmap CreateResultingImprint(SizeF targetSize, Barcodes.BarcodeGenerator.Resolution targetResolution, List<Bitmap> imprints, List<BarcodeLayer> barcodeLayers, bool printTicketBorder)
        {
            if (targetResolution == null)
                throw new ArgumentNullException("targetResolution");

            int pixelWidth = Convert.ToInt32(targetSize.Width / 25.4f * targetResolution.X);
            int pixelHeight = Convert.ToInt32(targetSize.Height / 25.4f * targetResolution.X);
            float targetResolutionX = targetResolution.X;
            float targetResolutionY = targetResolution.Y;

            var resultingImprint = new Bitmap(pixelWidth, pixelHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            resultingImprint.SetResolution(targetResolutionX, targetResolutionY);

            using (var keyAttributes = new System.Drawing.Imaging.ImageAttributes())
            using (var gfx = Graphics.FromImage(resultingImprint))
            {
                // set a color key for the image attributes to keep white color transparent for drawing
                keyAttributes.SetColorKey(System.Drawing.Color.White, System.Drawing.Color.White);

                gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

                gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

                gfx.Clear(Color.White);

                if (imprints != null && imprints.Count > 0)
                {
                    // set graphics units for paint processing to pixels
                    gfx.PageUnit = GraphicsUnit.Pixel;

                    // draw every image of imprint list one over the other
                    foreach (Bitmap img in imprints)
                    {
                        gfx.DrawImage(img, new System.Drawing.Rectangle(0, 0, pixelWidth, pixelHeight), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, keyAttributes);
                    }
                }

                // print ticket border only for development and test purposes!
                if (printTicketBorder)
                {
                    // paint ticket border as indicator on the ticket
                    gfx.PageUnit = GraphicsUnit.Pixel;
                    gfx.DrawRectangle(Pens.Black, 0, 0, pixelWidth - 1, pixelHeight - 1);
                }

                // print barcodes
                if (barcodeLayers != null && barcodeLayers.Count > 0)
                {
                    // paint barcode data
                    gfx.PageUnit = GraphicsUnit.Pixel;

                    foreach (BarcodeLayer barcodeLayer in barcodeLayers)
                    {
                        if (barcodeLayer.Data.Length == 0)
                        {
                            // ignore barcode with empty data
                        }
                        else
                        {
                            BarcodeSymbology barcodeSymbology = barcodeLayer.BarcodeSymbology;

                            Barcodes.BarcodeGenerator.Resolution resolution = new Barcodes.BarcodeGenerator.Resolution(targetResolutionX, targetResolutionY);

                            PointF position = new PointF(1, 63);
                            SizeF size = new SizeF(53f, 10f);
                            float angle = 0;
                            StringAlignment alignmnet = StringAlignment.Center;

                            if (barcodeLayer.WritePosition != null)
                            {
                                BarcodePosition barcodePosition = barcodeLayer.WritePosition;

                                if (!(barcodePosition.X == 0 && barcodePosition.Y == 0))
                                {
                                    position = new PointF(barcodePosition.X, barcodePosition.Y);
                                }

                                if (barcodePosition.Width != 0 && barcodePosition.Height != 0)
                                {
                                    size = new SizeF(barcodePosition.Width, barcodePosition.Height);
                                }

                                angle = barcodePosition.Angle;

                                alignmnet = barcodePosition.Alignment;
                            }

                            // convert position from millimeter to pixel
                            Point barcodePixelPoint = new Point();
                            barcodePixelPoint.X = (int)(targetResolutionX * (position.X / 25.4f));
                            barcodePixelPoint.Y = (int)(targetResolutionY * (position.Y / 25.4f));

                            // convert size from millimeter to pixel.
                            Size barcodePixelSize = new Size();
                            barcodePixelSize.Width = (int)(targetResolutionX * (size.Width / 25.4f));
                            barcodePixelSize.Height = (int)(targetResolutionY * (size.Height / 25.4f));

                            // create barcode image pixel rectangle
                            Rectangle barcodePixelRect = new Rectangle();
                            barcodePixelRect.X = barcodePixelPoint.X;
                            barcodePixelRect.Y = barcodePixelPoint.Y;
                            barcodePixelRect.Width = barcodePixelSize.Width;
                            barcodePixelRect.Height = barcodePixelSize.Height;

                            string barcodeString = Encoding.ASCII.GetString(barcodeLayer.GetData());
                            Barcodes.BarcodeGenerator barcodeGenerator = new Barcodes.BarcodeGenerator();

                            if (barcodeSymbology == BarcodeSymbology.Interleaved_2Of5)
                            {
                                using (Image barcodeImage = barcodeGenerator.EncodeInterleaved2of5(barcodeString, resolution, size, alignmnet))
                                {
                                    GraphicsHelper.DrawBitmap(gfx, barcodeImage, barcodePixelRect, angle, RotationMode.TopLeft);
                                }
                            }
                            else if (barcodeSymbology == BarcodeSymbology.Code_128)
                            {
                                using (Image barcodeImage = barcodeGenerator.EncodeCode128(barcodeString, resolution, size, alignmnet))
                                {
                                    GraphicsHelper.DrawBitmap(gfx, barcodeImage, barcodePixelRect, angle, RotationMode.TopLeft);
                                }
                            }
                        }
                    }
                }

                return resultingImprint;
            }
        }
    }
} // end of namespace
