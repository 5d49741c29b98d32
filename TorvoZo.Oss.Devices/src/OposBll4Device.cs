using TorvoZo.Oss.DataCarriers;
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The class <c>OposBll4Device</c> is a device class for BLL4 communication devices using the
    /// OPOS communication.
    /// </summary>
    public class OposBll4Device : Bll4BaseDevice
    {
        #region Construction and destruction

        /// <summary>
        /// Holds the version data set by ApplyVersionInformation. It stays null until then and
        /// again after ResetApplicationVersionInfo.
        /// </summary>
        ApplicationVersionInfo? _applVersionInfo;

        // added in order to avoid default constructor
        private OposBll4Device() : base() { }

        /// <summary>
        /// Constructs a new instance of <c>OposBll4Device</c> with the specified
        /// communication channel and synchronization object.
        /// </summary>
        /// <param name="msgComm">
        /// message communication interface which is used to exchange messages with the device.
        /// </param>
        /// <param name="synchronizer">
        /// The synchronizer is used to ensure that for an internal (polling) request no external
        /// request takes place.
        /// </param>
        public OposBll4Device(IBll4MessageCommunication msgComm, object synchronizer)
            : base(msgComm, synchronizer)
        { ; }
        #endregion Construction and destruction

        /// <summary>
        /// Creates the prefix of the firmware file.
        /// </summary>
        /// <param name="extVersionInfo">
        /// Version information of version which device is running.
        /// </param>
        /// <returns>File prefix of firmware file</returns>
        /// <exception cref="ArgumentNullException" />
        public override string CreateFirmwareFilePrefix(ExtendedVersionInfo extVersionInfo)
        {
            // A null version info would fail on DeviceType below. This check reports it as an
            // argument error instead.
            if (extVersionInfo == null)
            {
                throw new ArgumentNullException("versionInfo");
            }

            // An unrecognised device type gives an empty prefix, not an exception. Callers then
            // match against an empty prefix.
            string prefix = string.Empty; // default value
            // The comparison ignores case, so "sd805" and "SD805" both give "KD".
            if (extVersionInfo.DeviceType.Equals("SD605", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "KM";
            }
            else if (extVersionInfo.DeviceType.Equals("SD705", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "KX";
            }
            else if (extVersionInfo.DeviceType.Equals("SD805", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "KD";
            }

            return prefix;
        }

        /// <summary>
        /// Returns the first update in the collection that has sub-device ID 31, the given file
        /// prefix and extension (case-insensitive), and exactly the given version. Returns null if
        /// none matches, including for an empty collection.
        /// </summary>
        public override FirmwareUpdate? FindExactFirmwareUpdate(
            System.Collections.ObjectModel.Collection<FirmwareUpdate> fus, string filePrefix,
            string fileExtension, Version version)
        {
            FirmwareUpdate? firmwareUpdate = null;

            foreach (var item in fus)
            {
                // Updates without a sub-device ID are never chosen, even if their file name and
                // version match.
                if (item.SubDeviceId.HasValue)
                {
                    if (item.SubDeviceId.Value == 31)
                    {
                        if (item.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase)
                            && item.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase)
                            && item.FileVersion == version)
                        {
                            firmwareUpdate = item;
                            break;
                        }
                    }
                }
            }

            return firmwareUpdate;
        }


        #region specific for OPOS devices

        /// <summary>
        /// Create an extended version information for any BLL4 version string. 
        /// It is used for BLL4 versions > D009 of all devices.
        /// </summary>
        /// <param name="bll4VersionString">Any BLL4 version string.</param>
        /// <returns>The information about this BLL4 version using a class <c>ExtendedVersionInfo</c>.</returns>
        /// <exception cref="ArgumentNullException" />
        internal ApplicationVersionInfo CreateExtendedVersionInfo(string bll4VersionString, string bll4SerialNumber)
        {
            // The string is parsed by fixed positions below, so an empty string cannot be read. A
            // string shorter than 22 characters still makes Substring throw
            // ArgumentOutOfRangeException.
            if (string.IsNullOrEmpty(bll4VersionString))
            {
                throw new ArgumentNullException(bll4VersionString);
            }

            ApplicationVersionInfo versionInfo = new ApplicationVersionInfo();

            // Data from the BLL4 version string:
            versionInfo.DeviceType = "unknown"; // default value only
            versionInfo.BootKernel = false;     // default value only
            // Characters 11 to 13 hold the device code. For ":123VKD4096 ..." that is "VKD", which
            // maps to "SD805".
            string veKuString = bll4VersionString.Substring(11, 3); // e.g. ":123VKD4096 ..." retrieve "VKD" only
            string deviceType = string.Empty;
            if (veKuString == "VKM")
            {
                deviceType = "SD605";
            }
            else if (veKuString == "VKX")
            {
                deviceType = "SD705";
            }
            else if (veKuString == "VKD")
            {
                deviceType = "SD805";
            }
            // An unknown code leaves deviceType empty, which replaces the "unknown" default set
            // above.
            versionInfo.DeviceType = deviceType;
            versionInfo.BoardId = deviceType;
            versionInfo.SerialNumber = bll4SerialNumber;
            // Release, update and revision are two digits each, at positions 1, 4 and 7. Parsing
            // uses the invariant culture, so the result does not depend on the machine locale. A
            // non-numeric field throws FormatException.
            versionInfo.Release = byte.Parse(bll4VersionString.Substring(1, 2), System.Globalization.CultureInfo.InvariantCulture);
            versionInfo.Update = byte.Parse(bll4VersionString.Substring(4, 2), System.Globalization.CultureInfo.InvariantCulture);
            versionInfo.Revision = byte.Parse(bll4VersionString.Substring(7, 2), System.Globalization.CultureInfo.InvariantCulture);
            // For these devices the hardware version is taken to be the same as the release
            // number.
            versionInfo.HwVersion = versionInfo.Release; // KD/KX hwVersion==release
            // The boot kernel flag is true for every character at position 21 other than "O".
            versionInfo.BootKernel = bll4VersionString.Substring(21, 1) != "O";
            versionInfo.VersionString = bll4VersionString;
            // do we have a Bll4 software version which contains also release date?
            if (bll4VersionString.Length > 25)
            {
                int year = int.Parse(bll4VersionString.Substring(25, 4), System.Globalization.CultureInfo.InvariantCulture);
                int month = int.Parse(bll4VersionString.Substring(30, 2), System.Globalization.CultureInfo.InvariantCulture);
                int day = int.Parse(bll4VersionString.Substring(33, 2), System.Globalization.CultureInfo.InvariantCulture);
                versionInfo.VersionDate = new DateTime(year, month, day);
            }

            return versionInfo;
        }


        /// <summary>
        /// Apply information about available device firmware version and serial number
        /// at the OposBll4Device object.
        /// </summary>
        /// <param name="applVersionInfo">
        /// Firmware version information which corresponds to the current device class.
        /// </param>
        /// <exception cref= ArgumentNullException />
        public void ApplyVersionInformation(ApplicationVersionInfo applVersionInfo)
        {
            // Null is rejected here so that clearing the stored info is only done on purpose,
            // through ResetApplicationVersionInfo.
            if (applVersionInfo == null)
            {
                throw new ArgumentNullException("applVersionInfo");
            }

            _applVersionInfo = applVersionInfo;
        }


        /// <summary>
        /// Retrieves the information about the available device firmware version
        /// and serial number.
        /// </summary>
        public override ApplicationVersionInfo? ApplicationVersionInfo
        {
            get
            {
                return _applVersionInfo;
            }
        }

        /// <summary>
        /// Resets the information about the available device firmware version
        /// and serial number.
        /// </summary>
        public void ResetApplicationVersionInfo()
        {
            _applVersionInfo = null;
        }
        #endregion specific for OPOS devices

        #region Specific exception handling


        /// <summary>
        /// Creates information about the device type with BLL4 versions > D009 of all devices.
        /// </summary>
        /// <param name="bll4VersionString">BLL4 version string.</param>
        /// <returns>
        /// Device type info with a device type i.e. (SD805) and all available other device type names
        /// in device independent format (KDDuo)
        /// </returns>
        internal override DeviceTypeInformation CreateTypeInformation(string bll4VersionString)
        {
            // Uses the same fixed position 11 and the same code table as
            // CreateExtendedVersionInfo, so the two methods must be changed together. An unknown
            // code returns a default DeviceTypeInformation instead of throwing.
            string veKuString = bll4VersionString.Substring(11, 3); // e.g. ":123VKD4096 ..." retrieve "VKD" only
            if (veKuString == "VKM")
            {
                return new DeviceTypeInformation("SD605", "BLL4", "KDDuo");
            }
            else if (veKuString == "VKX")
            {
                return new DeviceTypeInformation("SD705", "BLL4", "KDDuo");
            }
            else if (veKuString == "VKD")
            {
                return new DeviceTypeInformation("SD805", "BLL4", "KDDuo");
            }
            else
            {
                return new DeviceTypeInformation();
            }
        }

        /// <summary>
        /// An empty response means the device did not answer. If IsErrorMessage recognises an error
        /// message, byte 1 holds the status code. Only NoError and PrintingNoError are accepted;
        /// every other code is raised as an OposDeviceException that carries the code.
        /// </summary>
        public override void CheckResponse(byte[] response)
        {
            if (response.Length == 0)
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            if (IsErrorMessage(response))
            {
                OposErrorCode status = (OposErrorCode)response[1];
                switch (status)
                {
                    case OposErrorCode.NoError:
                        break;
                    case OposErrorCode.PrintingNoError:
                        break;
                    default:
                        throw new OposDeviceException(status);
                }
            }
        }
        #endregion Specific exception handling

        #region Specific functions for non-OPOS (UNIO) devices

        /// <summary>
        /// Checks whether a single ISO data carrier is present at the given position or not.
        /// </summary>
        /// <param name="readUnit">Read unit to be checked.</param>
        /// <returns>
        /// <c>true</c> if a card is present; <c>false</c> otherwise.
        /// </returns>
        /// <exception cref="DataCarrierReaderException" />
        /// <exception cref="DeviceException" />
        /// <remarks>
        /// The command SREAD_SERIAL is used to execute this function. Since this is an unofficial
        /// feature, it isn't documented in the communication specification.
        /// </remarks>
        public override bool IsDataCarrierPresent(Bll4.ReadUnit readUnit)
        {
            bool ret = false;
            // A read of the serial number only is enough to tell whether a card is on the read
            // unit.
            try
            {
                ret = (Read(readUnit, Bll4.ReadFlags.SerialNumberOnly).Count > 0);
            }
            catch (OposDeviceException deviceExc)
            {
                // The device reports a missing card as ReadError. That case is turned into false;
                // any other device error is passed on.
                if (deviceExc.OposErrorCode != OposErrorCode.ReadError)
                {
                    throw;
                }
            }

            return ret;
        }


        /// <summary>
        /// Deletes the layer with the specified layer number in this directory.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="layerNumber">Layer number to be deleted.</param>
        /// <exception cref="DataCarrierReaderException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        public override void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            try
            {
                base.DeleteLayer(directory, layerNumber);
            }
            catch (OposDeviceException deviceExc)
            {
                // A write error does not prove that the delete failed. The directory is read
                // again, and the error is rethrown only if the layer is still listed. If the layer
                // is gone, the delete counts as done.
                if (deviceExc.OposErrorCode == OposErrorCode.WriteError)
                {
                    Bll4.ReadUnit readUnit = directory.ReadUnit;
                    Bll4.Directory dir = ReadDirectory(readUnit, Bll4.ReadFlags.None);
                    foreach (Bll4.DirectoryEntry entry in dir.DirectoryEntries)
                    {
                        if (entry.LayerNumber == layerNumber)
                        {
                            throw;
                        }
                    }
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion Specific functions for non-OPOS (UNIO) devices

        /// <summary>
        /// Reads size bytes from device memory at the given address, using command 108. The address
        /// is sent as a 16-bit value and the size as a single byte.
        /// </summary>
        public byte[] ReadFromDeviceMemory(int address, int size)
        {
            byte[] ret = new byte[0];
            byte[] addr = BitConverter.GetBytes((Int16)address);

            #region Create command
            int commandLength = 4;
            byte[] command = new byte[commandLength];
            command[0] = 108;
            // The address goes high byte first. For address 0x1234, command[1] is 0x12 and
            // command[2] is 0x34, because BitConverter gives little-endian bytes on this platform.
            command[1] = addr[1];
            command[2] = addr[0];
            command[3] = (byte)size;
            #endregion Create command

            // The lock keeps internal polling requests from being sent between this request and
            // its response.
            lock (this.Synchronizer)
            {
                // Send the message ...
                byte[] response = MsgCommunication.SendMessage(command, command.Length, 3333);

                #region Transmission check
                // CheckResponse runs first so that an empty reply or a device error code is
                // reported as such, before the format checks below.
                CheckResponse(response);
                // A valid reply echoes the command byte 108, then the byte count, then the data.
                // For size 4 the reply is at least 6 bytes long.
                if (response[0] != 108)
                {
                    throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
                }
                if (response.Length < 2)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                if (response[1] != size)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                if (response.Length < (size + 2))
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                #endregion Transmission check

                // Only the data after the two header bytes is returned. Any bytes beyond size are
                // ignored.
                ret = new byte[size];
                Array.Copy(response, 2, ret, 0, size);
            }

            return ret;
        }
    }
}
