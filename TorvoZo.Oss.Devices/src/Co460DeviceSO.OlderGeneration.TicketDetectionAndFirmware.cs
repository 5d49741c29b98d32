namespace TorvoZo.Oss.Devices
{
    using System;
    using System.Threading;
    using TorvoZo.Common;
    using TorvoZo.Common.Trace;
    using System.IO.Ports;
    using TorvoZo.Communication.Library;
    using System.Windows.Forms;
    using TorvoZo.Oss.DataAccess.Entities;
    using TorvoZo.Oss.DataCarriers;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using TorvoZo.Communication.Library.Protocols;
    using System.Diagnostics;
    using System.IO;
    using Trace = TorvoZo.Common.Trace.Trace;

    /// <summary>
    /// A device is a facility at the premises.
    /// </summary>
    /// <remarks>
    /// The device class represents a physical device responsible 
    /// for a specific task in context to the premises of its 
    /// lessor.  E.g. a printer to produce new tickets or a previously
    /// recodered ticket.
    /// <para>
    /// The device is an abstraction to encapsulate the physical 
    /// device and its back office implementation components.  In 
    /// the context of device management the device is seen as a
    /// black box with its physical means at the premises and its
    /// connection to xml interchange.
    /// </para>
    /// <para>
    /// The device management implies the requirements to access
    /// the device, send commands from the host to the device, 
    /// receive status from the device to the host, connect and
    /// disconnect to and from the device.  The DeviceSO class 
    /// implements these requirements
    /// </para>
    /// </remarks>
    public partial class Co460DeviceSO
        : DeviceSO, ICo460Extension, IDataCarrierReaderAsync, ITicketPrinter, ITicketEraser, ITicketPositioner,
          ITicketProducer, ITicketPrinterDevice, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter2,
          ITicketProducer2, ITicketTransporter, ITicketDetector, ICleanable, IUpdatable, IDrawer, IRFIDReader,
          IBll4Configurator
    {
        #region ITicketDetector Members

        /// <summary>TicketDetected  (implementation of ITicketDetector interface. See BaseDevice class)</summary>
        /// <param name="args">TicketDetectedEventArgs</param>
        protected virtual void OnTicketDetected(TicketDetectedEventArgs args)
        {
            // The check and the reset happen under the same lock, so one activation yields at most
            // one detection event. If two detections race, only the first one fires; later ones
            // are dropped until Activate is called again.
            lock (_ticketDetectionActiveSynchronizer)
            {
                if (_ticketDetectionActive)
                {
                    EventsHelper.FireAsync(am, this, args);
                    // The flag is cleared right after the event is handed off, so the listener has
                    // to call Activate again to receive the next ticket.
                    _ticketDetectionActive = false;
                }
            }
        }

        // ---

        internal void ResetTicketDetectionActiveFlag()
        {
            lock (_ticketDetectionActiveSynchronizer)
            {
                _ticketDetectionActive = false;
            }
        }

        // ---

        /// <summary>Activate  (implementation of ITicketDetector interface. See BaseDevice class)</summary>
        public void Activate()
        {
            lock (_ticketDetectionActiveSynchronizer)
            {
                _ticketDetectionActive = true;
            }
        }

        // ---

        /// <summary>Deactivate  (implementation of ITicketDetector interface. See BaseDevice class)</summary>
        public void Deactivate()
        {
            lock (_ticketDetectionActiveSynchronizer)
            {
                _ticketDetectionActive = false;
            }
        }

        // ---

        /// <summary>IsActivated  (implementation of ITicketDetector interface. See BaseDevice class)</summary>
        public bool IsActivated()
        {
            bool retval;
            lock (_ticketDetectionActiveSynchronizer)
            {
                retval = _ticketDetectionActive;
            }
            return retval;
        }

        /// <summary>Gets a list of tickets which are currently in the device.</summary>
        /// <returns>list of tickets actual in the device</returns>
        public List<TicketPosition> GetInsertedTickets()
        {
            // store positions to result collection
            List<TicketPosition> retval = new List<TicketPosition>();

            // Every occupied position is added, in the order Leporello1, Leporello2, ParkPosition1,
            // ParkPosition2, ReadPos, Slot. If every position is Unavailable, the list is empty.
            Co460.CardPositions cardPositions = _theDevice.GetCardPositions();

            if (cardPositions.Leporello1 != Co460.CardPosition.Unavailable)
            {
                retval.Add(TicketPosition.Leporello1);
            }
            if (cardPositions.Leporello2 != Co460.CardPosition.Unavailable)
            {
                retval.Add(TicketPosition.Leporello2);
            }
            if (cardPositions.ParkPosition1 != Co460.CardPosition.Unavailable)
            {
                retval.Add(TicketPosition.ParkPosition1);
            }
            if (cardPositions.ParkPosition2 != Co460.CardPosition.Unavailable)
            {
                retval.Add(TicketPosition.ParkPosition2);
            }
            if (cardPositions.ReadPos != Co460.CardPosition.Unavailable)
            {
                // ReadPos is reported as Internal, and Slot below is reported as Manual.
                retval.Add(TicketPosition.Internal);
            }
            if (cardPositions.Slot != Co460.CardPosition.Unavailable)
            {
                retval.Add(TicketPosition.Manual);
            }

            return retval;
        }

        #endregion // ITicketDetector Members

        /// <summary>
        /// Current device up is not connected to the LAN by network card.
        /// This is true as long as Ethernet cable is not connected to the device.
        /// </summary>
        /// <returns>false</returns>
        public bool IsWirelessConnection()
        {
            // This always returns false.
            return false;
        }

        #region IUpdatable

        /// <summary>Gets the serial number of the device.</summary>
        public string DeviceSerialNumber
        {
            get { return SerialNumber; }
        }

        /// <summary>Gets the complete serial number of the device.</summary>
        public string DeviceId
        {
            get { return DeviceHelper.CreateCompleteDeviceSerialNumber(this.SerialNumberInfo); }
        }

        /// <summary>Creates the file name filters for firmware files suitable for this device and its subdevices.</summary>
        /// <returns>a collection of file filters</returns>
        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            FileFilterCollection filters = new FileFilterCollection();

            ApplicationVersionInfo vi = _theDevice.ApplicationVersionInfo;
            // Only "Coder Basic" and "Coder Unlimited" get a main firmware filter. Any other main
            // device type adds none.
            if (vi.DeviceType == "Coder Basic")
            {
                string pattern = _theDevice.CreateMainFirmwareFilePattern();
                if (!string.IsNullOrEmpty(pattern))
                {
                    filters.Add(new FileFilter("Coder Basic firmware (CB*.o60)", pattern));
                }
            }
            else if (vi.DeviceType == "Coder Unlimited")
            {
                string pattern = _theDevice.CreateMainFirmwareFilePattern();
                if (!string.IsNullOrEmpty(pattern))
                {
                    filters.Add(new FileFilter("Coder Unlimited firmware (CE*.o60)", pattern));
                }
            }

            ApplicationVersionInfo bll4Vi = _theDevice.Bll4Device.ApplicationVersionInfo;
            if (bll4Vi != null)
            {
                // The alignment 02 and the format d2 give at least two digits. For example,
                // Release 3 gives "03????", which makes "KM03????.o70". A release of 100 or more
                // gives three digits. The Bll4 device is dereferenced above, so it must not be
                // null here.
                string fileSuffix = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "{0,02:d2}????",
                    bll4Vi.Release);
                if (bll4Vi.DeviceType == "SD605")
                {
                    filters.Add(new FileFilter("SD605 firmware (KM*.o70)", "KM" + fileSuffix + ".o70"));
                }
                else if (bll4Vi.DeviceType == "SD705")
                {
                    filters.Add(new FileFilter("SD705 firmware (KX*.o70)", "KX" + fileSuffix + ".o70"));
                }
                else if (bll4Vi.DeviceType == "SD805")
                {
                    // The SD805 patterns ignore the release, so any six characters after "KD"
                    // match. The script pattern accepts any twelve-character name with the .p70
                    // extension.
                    filters.Add(new FileFilter("SD805 firmware (KD*.o70)", "KD??????.o70"));
                    filters.Add(new FileFilter("SD805 bootloader (KD*.b70)", "KD??????.b70"));
                    filters.Add(new FileFilter("SD805 script (*.p70)", "????????????.p70"));
                }
            }

            return filters;
        }

        /// <summary>Checks whether the file name is a valid firmware file name for this device or its subdevices.</summary>
        /// <param name="fileName">a firmware file name</param>
        /// <returns>true if the file name is valid</returns>
        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            bool isCorrectMain = IsFirmwareFileNameCorrectMain(fileName);
            bool isCorrectBll4 = IsFirmwareFileNameCorrectBll4(fileName);
            // The non-short-circuit | runs both checks every time. A name is accepted if either
            // the main device or the Bll4 subdevice accepts it.
            return isCorrectMain | isCorrectBll4;
        }

        private bool IsFirmwareFileNameCorrectMain(string fileName)
        {
            bool retval = false;
            retval = _theDevice.IsMainFirmwareFileNameCorrect(fileName);
            return retval;
        }

        /// <summary>
        /// This returns false when the Bll4 version info is null or its device type is not SD605,
        /// SD705 or SD805.
        /// </summary>
        private bool IsFirmwareFileNameCorrectBll4(string fileName)
        {
            bool retval = false;
            ApplicationVersionInfo applVi = _theDevice.Bll4Device.ApplicationVersionInfo;
            if (applVi != null)
            {
                if (applVi.DeviceType == "SD605")
                {
                    retval = IsFirmwareFileNameCorrectSD605(fileName);
                }
                else if (applVi.DeviceType == "SD705")
                {
                    retval = IsFirmwareFileNameCorrectSD705(fileName);
                }
                else if (applVi.DeviceType == "SD805")
                {
                    retval = IsFirmwareFileNameCorrectSD805(fileName);
                }
            }
            return retval;
        }

        private bool IsFirmwareFileNameCorrectSD605(string fileName)
        {
            bool retval = false;
            string name = Path.GetFileName(fileName);
            // The match is case-insensitive on the "KM" prefix and on the trailing "o70" text of
            // the bare file name. The directory part is stripped first.
            if (name.StartsWith("KM", StringComparison.OrdinalIgnoreCase) &&
                name.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            return retval;
        }

        private bool IsFirmwareFileNameCorrectSD705(string fileName)
        {
            bool retval = false;
            string name = Path.GetFileName(fileName);
            if (name.StartsWith("KX", StringComparison.OrdinalIgnoreCase) &&
                name.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            return retval;
        }

        private bool IsFirmwareFileNameCorrectSD805(string fileName)
        {
            bool retval = false;
            string name = Path.GetFileName(fileName);
            if (name.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
                name.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            else if (name.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
                name.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            else if (name.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            return retval;
        }

        /// <summary>Checks whether this device or one of its subdevices can handle the firmware file.</summary>
        /// <param name="fileName">a firmware file name</param>
        /// <returns>true if the firmware file can be handled</returns>
        public bool CanHandleFirmwareFile(string fileName)
        {
            // CanHandleFirmwareFileMain returns true for every name, so this method always returns
            // true.
            bool canHandleMain = CanHandleFirmwareFileMain(fileName);
            bool canHandleBll4 = CanHandleFirmwareFileBll4(fileName);
            return canHandleMain | canHandleBll4;
        }

        private bool CanHandleFirmwareFileMain(string fileName)
        {
            return true;
        }

        /// <summary>
        /// This is false when the Bll4 version info is null. Every type except SD805 accepts any
        /// file.
        /// </summary>
        private bool CanHandleFirmwareFileBll4(string fileName)
        {
            bool retval = false;
            ApplicationVersionInfo applVi = _theDevice.Bll4Device.ApplicationVersionInfo;
            if (applVi != null)
            {
                if (_theDevice.Bll4Device.ApplicationVersionInfo.DeviceType == "SD805")
                {
                    retval = CanHandleFirmwareFileSD805(fileName);
                }
                else
                {
                    retval = true;
                }
            }
            return retval;
        }

        private bool CanHandleFirmwareFileSD805(string fileName)
        {
            bool retval = false;
            string name = Path.GetFileName(fileName);
            if (name.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            else if (name.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            else if (name.EndsWith("p70", StringComparison.OrdinalIgnoreCase) &&
                _theDevice.Bll4Device.BootloaderVersionInfo != null &&
                _theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6))
            {
                retval = true;
            }
            return retval;
        }

        /// <summary>Collects all firmware files which are an update to any subdevice reachable by the device instance.</summary>
        /// <param name="directoryName">the directory to search for suitable firmware images for this device and its subdevices</param>
        /// <param name="searchOption">determines whether subdirectories are searched or not</param>
        /// <returns>a list of firmware updates</returns>
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            // An empty string is reported as ArgumentNullException as well.
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            }
            if (!Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            }

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            // Main updates come first in the result, then the Bll4 updates. The main step throws
            // if the main device has no application version info, and then nothing is returned.
            Collection<FirmwareUpdate> firmwareUpdatesMain = CollectFirmwareUpdateMain(directoryName, searchOption);
            Collection<FirmwareUpdate> firmwareUpdatesBll4 = CollectFirmwareUpdateBll4(directoryName, searchOption);

            foreach (FirmwareUpdate fw in firmwareUpdatesMain)
            {
                firmwareUpdates.Add(fw);
            }

            foreach (FirmwareUpdate fw in firmwareUpdatesBll4)
            {
                firmwareUpdates.Add(fw);
            }

            return firmwareUpdates;
        }

        private Collection<FirmwareUpdate> CollectFirmwareUpdateMain(string directoryName, SearchOption searchOption)
        {
            if (_theDevice.ApplicationVersionInfo == null)
            {
                throw new InvalidOperationException("the main device 'application version info' does not exist");
            }

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            ApplicationVersionInfo vi = _theDevice.ApplicationVersionInfo;
            string deviceTypePrefix = string.Empty;
            if (vi.DeviceType == "Coder Basic")
            {
                deviceTypePrefix = "CB";
            }
            else if (vi.DeviceType == "Coder Unlimited")
            {
                deviceTypePrefix = "CE";
            }
            string fileExtension = ".o60";
            if (!string.IsNullOrEmpty(deviceTypePrefix))
            {
                // For example, Release 5 gives "05????*", so the main file name must continue with
                // the two-digit release.
                string filePrefix = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "{0,02:d2}????*",
                    vi.Release);
                Version installedFirmwareVersion = vi.FwVersion;
                firmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
                    vi.DeviceType,
                    deviceTypePrefix,
                    filePrefix,
                    fileExtension,
                    directoryName,
                    searchOption,
                    installedFirmwareVersion);
            }

            return firmwareUpdates;
        }

        private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4(string directoryName, SearchOption searchOption)
        {
            if (_theDevice.Bll4Device == null)
            {
                throw new InvalidOperationException("bll4 subdevice must not be null.");
            }

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            // [SD80x] (Addressable = 11) Firmware
            Collection<FirmwareUpdate> firmwareUpdatesBll4Boot = CollectFirmwareUpdateBll4Boot(directoryName, searchOption);
            Collection<FirmwareUpdate> firmwareUpdatesBll4Appl = CollectFirmwareUpdateBll4Appl(directoryName, searchOption);
            // [SD80x] (Addressable = 11) Scripts
            Collection<FirmwareUpdate> firmwareUpdatesBll4Script = CollectFirmwareUpdateBll4Script(directoryName, searchOption);

            // The result order is bootloader, then application, then scripts.
            foreach (FirmwareUpdate fw in firmwareUpdatesBll4Boot)
            {
                firmwareUpdates.Add(fw);
            }
            foreach (FirmwareUpdate fw in firmwareUpdatesBll4Appl)
            {
                firmwareUpdates.Add(fw);
            }
            foreach (FirmwareUpdate fw in firmwareUpdatesBll4Script)
            {
                firmwareUpdates.Add(fw);
            }

            return firmwareUpdates;
        }

        private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Boot(string directoryName, SearchOption searchOption)
        {
            if (_theDevice.Bll4Device == null)
            {
                throw new InvalidOperationException("bll4 subdevice must not be null.");
            }
            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            // --- Bll4 Boot
            BootloaderVersionInfo bootVi = _theDevice.Bll4Device.BootloaderVersionInfo;
            if (bootVi != null)
            {
                string filePrefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(bootVi);
                if (!string.IsNullOrEmpty(filePrefix))
                {
                    string fileSuffix = string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0,02:d2}????",
                        bootVi.Release);
                    Version installedFirmwareVersion = bootVi.FwVersion;
                    // The installed bootloader version is compared with its minor part raised by
                    // 9. For example, installed 1.0.6 is compared as 1.9.6, so a boot file of
                    // 1.5.0 does not count as newer, but 1.10.0 does. FwVersion must carry a build
                    // part here, because Version rejects a negative build and a two-part version
                    // has build -1.
                    installedFirmwareVersion = new Version(
                        installedFirmwareVersion.Major,
                        installedFirmwareVersion.Minor + 9,
                        installedFirmwareVersion.Build);
                    // Subdevice id 11 is what the Bll4 filters select on and what UpdateFirmware
                    // routes to UpdateFirmwareBll4.
                    firmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
                        bootVi.DeviceType + " Boot",
                        11,
                        filePrefix,
                        fileSuffix,
                        ".b70",
                        directoryName,
                        searchOption,
                        installedFirmwareVersion);
                }
            }
            return firmwareUpdates;
        }

        private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Appl(string directoryName, SearchOption searchOption)
        {
            if (_theDevice.Bll4Device == null)
            {
                throw new InvalidOperationException("bll4 subdevice must not be null.");
            }
            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            // --- Bll4 Appl
            ApplicationVersionInfo applVi = _theDevice.Bll4Device.ApplicationVersionInfo;
            if (applVi != null)
            {
                string filePrefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(applVi);
                if (!string.IsNullOrEmpty(filePrefix))
                {
                    string fileSuffix = string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0,02:d2}????",
                        applVi.Release);
                    Version installedFirmwareVersion = applVi.FwVersion;
                    firmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
                        applVi.DeviceType + " Appl",
                        11,
                        filePrefix,
                        fileSuffix,
                        ".o70",
                        directoryName,
                        searchOption,
                        installedFirmwareVersion);
                }
            }
            return firmwareUpdates;
        }

        private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Script(string directoryName, SearchOption searchOption)
        {
            if (_theDevice.Bll4Device == null)
            {
                throw new InvalidOperationException("bll4 subdevice must not be null.");
            }
            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            // --- Bll4 Script
            if (_theDevice.Bll4Device.ApplicationVersionInfo != null)
            {
                string deviceType = _theDevice.Bll4Device.ApplicationVersionInfo.DeviceType;
                // Scripts are only collected for SD805 with a bootloader at 1.0.6 or later. This
                // is the same rule CanHandleFirmwareFileSD805 applies.
                if (_theDevice.Bll4Device.BootloaderVersionInfo != null &&
                    _theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6) &&
                    deviceType.Equals("SD805", StringComparison.OrdinalIgnoreCase))
                {
                    // If no script package is installed, the comparison starts from 0.0.0, so any
                    // script file version counts as newer.
                    Version installedFirmwareVersion = new Version(0, 0, 0); // default
                    if (_theDevice.Bll4Device.ScriptPackageVersionInfo != null)
                    {
                        installedFirmwareVersion = _theDevice.Bll4Device.ScriptPackageVersionInfo.FwVersion;
                    }
                    firmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
                        deviceType + " Script",
                        11, // bll4 subdevice id
                        "??????", // alle Script-Dateien finden
                        "??????", // file suffix
                        ".p70",
                        directoryName,
                        searchOption,
                        installedFirmwareVersion);
                }
            }
            return firmwareUpdates;
        }

        /// <summary>Checks the firmware files for a possible firmware update.</summary>
        /// <param name="directory">a directory to search through subdirectories for firmware files</param>
        /// <returns>list of firmware updates, which are newer than the actually installed one</returns>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            return CheckFirmwareUpdate(directory, SearchOption.AllDirectories);
        }

        /// <summary>Checks the firmware files for a possible firmware update.</summary>
        /// <param name="directory">a directory to search for firmware files</param>
        /// <param name="searchOption">determines whether subdirectories are searched or not</param>
        /// <returns>list of firmware updates, which are newer than the actually installed one</returns>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
            return CheckFirmwareUpdate(directory, searchOption, false);
        }

        /// <summary>Checks the firmware files for a possible firmware update.</summary>
        /// <param name="directory">a directory to search for firmware files</param>
        /// <param name="searchOption">determines whether subdirectories are searched or not</param>
        /// <param name="useDirectoryVersion">use version information of the directory instead the version of the file</param>
        /// <returns>list of firmware updates, which are newer than the actually installed one</returns>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            // Collect all available Firmware Updates
            Collection<FirmwareUpdate> fus = CollectFirmwareUpdate(directory, searchOption);

            // --- Main FW ---
            FirmwareUpdate fuMain = FilterFirmwareUpdateMain(fus, "o60", useDirectoryVersion);
            if (fuMain != null)
            {
                firmwareUpdates.Add(fuMain);
            }

            // --- FBbo04 Application firmware (SD60x, SD70x, SD80x) (SubdeviceId 11 (bll04 device)) ---
            FirmwareUpdate fuBll4Boot = FilterFirmwareUpdateBll4(fus, "b70", useDirectoryVersion);
            FirmwareUpdate fuBll4Appl = FilterFirmwareUpdateBll4(fus, "o70", useDirectoryVersion);
            // This returns null when no script package info exists.
            FirmwareUpdate fuBll4Scr = FilterFirmwareUpdateBll4(fus, _theDevice.Bll4Device.ScriptPackageVersionInfo, useDirectoryVersion);
            ApplicationVersionInfo applVi = _theDevice.Bll4Device.ApplicationVersionInfo;
            ScriptPackageVersionInfo scrptVi = _theDevice.Bll4Device.ScriptPackageVersionInfo;
            // The final choice among the Bll4 boot, application and script updates is made by the
            // Bll4 device. Its result is appended after the main update.
            Collection<FirmwareUpdate> filteredFirmwareUpdatesSd80x = _theDevice.Bll4Device.FilterFirmwareUpdatesSd80x(applVi, scrptVi, fuBll4Boot, fuBll4Appl, fuBll4Scr, fus);
            foreach (FirmwareUpdate fw in filteredFirmwareUpdatesSd80x)
            {
                firmwareUpdates.Add(fw);
            }

            return firmwareUpdates;
        }

        private FirmwareUpdate FilterFirmwareUpdateMain(Collection<FirmwareUpdate> fus, string fileExtension, bool useDirectoryVersion)
        {
            FirmwareUpdate fuRet = null;
            FirmwareUpdate fuRetTmp = null;
            foreach (FirmwareUpdate fu in fus)
            {
                // Main updates are those without a SubDeviceId.
                if (!fu.SubDeviceId.HasValue)
                {
                    if (fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                    {
                        // For a boot kernel device, a file equal to the installed version is
                        // accepted (>=), so the same firmware can be installed again. Otherwise
                        // the file must be strictly newer.
                        if (_theDevice.ApplicationVersionInfo.BootKernel)
                        {
                            // if NOT use directory version compare FILE VERSIONS instead!
                            if (!useDirectoryVersion)
                            {
                                if (fu.FileVersion >= fu.InstalledFirmwareVersion)
                                {
                                    // The strict > keeps the first file found among files with the
                                    // same highest version.
                                    if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                                    {
                                        fuRetTmp = fu;
                                    }
                                }
                            }
                            //
                            // if USE directory version compare DIRECTORY (or VOLUME) VERSIONS instead!
                            //
                            else if (useDirectoryVersion)
                            {
                                // do not compare with 'installed firmware version' at all !!!
                                if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                                {
                                    fuRetTmp = fu;
                                }
                            }
                        }
                        else
                        {
                            // if NOT useDirectoryVersion compare FILE VERSIONS instead!
                            if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                            {
                                if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                                {
                                    fuRetTmp = fu;
                                }
                            }
                            //
                            // if USE directory version compare DIRECTORY (or VOLUME) VERSIONS instead!
                            //
                            else if (useDirectoryVersion)
                            {
                                // do not compare with 'installed firmware version' at all!
                                if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                                {
                                    fuRetTmp = fu;
                                }
                            }
                        }
                    }
                }
            }
            // fuRetTmp beinhaltet die aktuallste FU (höchste Version)
            if (fuRetTmp != null)
            {
                // A boot kernel device keeps the pick even when its version equals the installed
                // one. Other devices drop a pick whose version equals the installed one, which
                // also covers directory-version mode.
                if (_theDevice.ApplicationVersionInfo.BootKernel)
                {
                    fuRet = fuRetTmp;
                }
                else
                {
                    // nur wenn Versionsunterschied!
                    if (fuRetTmp.FileVersion != fuRetTmp.InstalledFirmwareVersion)
                    {
                        fuRet = fuRetTmp;
                    }
                }
            }
            return fuRet;
        }

        private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string fileExtension, bool useDirectoryVersion)
        {
            FirmwareUpdate fuRet = null;
            FirmwareUpdate fuRetTmp = null;
            foreach (FirmwareUpdate fu in fus)
            {
                // Only Bll4 entries with subdevice id 11 and the given extension are considered.
                // The selection rules are the same as for a non-boot-kernel main device.
                if (fu.SubDeviceId.HasValue)
                {
                    // Duft subdevice (Sub Id = 11)
                    if (fu.SubDeviceId.Value == 11 &&
                        fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                    {
                        // if NOT useDirectoryVersion compare FILE VERSIONS instead!
                        if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                        {
                            if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                            {
                                fuRetTmp = fu;
                            }
                        }
                        //
                        // if USE directory version compare DIRECTORY (or VOLUME) VERSIONS instead!
                        //
                        else if (useDirectoryVersion)
                        {
                            // do not compare with 'installed firmware version' at all!
                            if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                            {
                                fuRetTmp = fu;
                            }
                        }
                    }
                }
            }
            // fuBll-04 beinhaltet die aktuallste FU (höchste Version)
            if (fuRetTmp != null)
            {
                // nur wenn Versionsunterschied!
                if (fuRetTmp.FileVersion != fuRetTmp.InstalledFirmwareVersion)
                {
                    fuRet = fuRetTmp;
                }
            }
            return fuRet;
        }

        private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, ScriptPackageVersionInfo srcriptVersionInfo, bool useDirectoryVersion)
        {
            FirmwareUpdate fuRet = null;
            // SD80x script package only
            if (srcriptVersionInfo != null)
            {
                // Duft subdevice (Sub Id = 11)
                fuRet = FilterFirmwareUpdateBll4(fus, srcriptVersionInfo.PackagePrefix, "p70", useDirectoryVersion);
            }
            return fuRet;
        }

        private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string filePrefix, string fileExtension, bool useDirectoryVersion)
        {
            FirmwareUpdate fuRet = null;
            FirmwareUpdate fuRetTmp = null;
            foreach (FirmwareUpdate fu in fus)
            {
                if (fu.SubDeviceId.HasValue)
                {
                    // SD80x only (Subdevice Duft)
                    if (fu.SubDeviceId.Value == 11 &&
                        fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase) &&
                        fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                    {
                        // if NOT useDirectoryVersion compare FILE VERSIONS instead!
                        if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                        {
                            if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                            {
                                fuRetTmp = fu;
                            }
                        }
                        //
                        // if USE directory version compare DIRECTORY (or VOLUME) VERSIONS instead!
                        //
                        else if (useDirectoryVersion)
                        {
                            // do not compare with 'installed firmware version' at all !!!
                            if (fuRetTmp == null || fu.FileVersion > fuRetTmp.FileVersion)
                            {
                                fuRetTmp = fu;
                            }
                        }
                    }
                }
            }
            // fuRetTmp beinhaltet die aktuallste FU (höchste Version)
            if (fuRetTmp != null)
            {
                // nur wenn Versionsunterschied!
                if (fuRetTmp.FileVersion != fuRetTmp.InstalledFirmwareVersion)
                {
                    fuRet = fuRetTmp;
                }
            }
            return fuRet;
        }

        /// <summary>Updates the firmware of this or a subdevice.</summary>
        /// <param name="firmwareUpdate">a firmware update</param>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            if (firmwareUpdate == null)
            {
                throw new ArgumentNullException("firmwareUpdate");
            }

            // Id 11 goes to the Bll4 subdevice. Id 0, a missing id, or any other id goes to the
            // main device.
            if (firmwareUpdate.SubDeviceId != null &&
                firmwareUpdate.SubDeviceId.Value == 11)
            {
                UpdateFirmwareBll4(firmwareUpdate.FullFileName);
                return;
            }
            if (firmwareUpdate.SubDeviceId != null &&
                firmwareUpdate.SubDeviceId.Value == 0) // main device
            {
                UpdateFirmwareMain(firmwareUpdate.FullFileName);
                return;
            }
            // if sub device id unkown FU applies to main device
            UpdateFirmwareMain(firmwareUpdate.FullFileName);
        }

        /// <summary>Updates the firmware of a device and its subdevice.</summary>
        /// <param name="fileName">a firmware file name</param>
        public void UpdateFirmware(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("firmware file not found", fileName);
            }

            // The main check runs first, so a name that both checks accept is installed on the
            // main device. A name neither accepts throws FirmwareDownloadInvalidFileName.
            if (IsFirmwareFileNameCorrectMain(fileName))
            {
                UpdateFirmwareMain(fileName);
            }
            else if (IsFirmwareFileNameCorrectBll4(fileName))
            {
                UpdateFirmwareBll4(fileName);
            }
            else
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }
        }

        /// <summary>Updates the firmware of a subdevice.</summary>
        /// <param name="fileName">a firmware file name</param>
        /// <param name="subDeviceId">the addressable identifier of the affected subdevice</param>
        /// <exception cref="System.ArgumentNullException">if argument fileName is null</exception>
        /// <exception cref="DeviceException">if subDeviceId is unknown</exception>
        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // duft modules
            if (subDeviceId == 11)
            {
                UpdateFirmwareBll4(fileName);
                return;
            }

            // main CO460 device
            if (subDeviceId == 0)
            {
                UpdateFirmwareMain(fileName);
                return;
            }

            throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidSubDevice);
        }

        private void UpdateFirmwareMain(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("firmware file not found", fileName);
            }

            Trace.Write("Co460DeviceSO.UpdateFirmwareMain() entered", TraceLevel.Verbose, "Co460", "CDL");

            DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Co460", "CDL");

            Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "Co460", "CDL");
            // The device synchronizer is held across download, reconnect, config and state
            // updates, so other device calls cannot interleave. DeviceBusy is the error handed to
            // CheckLock, and the locker is given a 10000 value.
            using (ObjectLocker lck = new ObjectLocker(this.BaseDevice.Synchronizer, 10000))
            {
                lck.CheckLock(new DeviceException(DeviceErrorCode.DeviceBusy));
            
                try
                {
                    // Listeners see the sequence Enter, Download 0 to 100, Reconnect 0 to 100,
                    // Exit. The 100 percent and Exit notices are sent from finally blocks, so they
                    // also arrive when a step fails.
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100.0));

                    Thread.Sleep(100);

                    try
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0));

                        _theDevice.UpdateFirmwareMain(fileName);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteException("Error during firmware update!", e, "Co460", "CDL");
                        // Any download failure is wrapped as FirmwareDownloadFailed. The throw
                        // skips the reconnect block, while its finally still runs.
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
                    }
                    finally
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100.0));
                    }

                    try
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0));

                        // firmware update usually takes some time to proceed
                        // without this methodical waiting we get back an error
                        // broken serial stream cause by immediate opening the
                        // serial port instead of firmware boot phase
                        for (int count = 20; count > 0; count--)
                        {
                            try
                            {
                                // send progress information to notifier
                                double percent = ((20 - count) * 5);
                                OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, percent));

                                Thread.Sleep(500);

                                // The link is closed and reopened, with pauses before and after
                                // the connect, rather than reused across the firmware restart.
                                _theDevice.Disconnect();
                                Thread.Sleep(2000);
                                _theDevice.Connect();
                                Thread.Sleep(500);
                                OnDeviceConnected();

                                // apply configuration after reconnection by firmware updating
                                DeviceConfig conf = ActiveConfig;
                                if (conf != null)
                                {
                                    ApplyConfig(conf);
                                }

                                // 21 - count is the attempt number. For example, count 20 is
                                // attempt 1.
                                Trace.Write("Co460DeviceSO.UpdateFirmwareMain() - Reconnect success, trial count is " + (21 - count).ToString(), TraceLevel.Verbose, "Co460", "CDL");
                                break;
                            }
                            catch (Exception)
                            {
                                // try again on error!
                                if (count == 1)
                                {
                                    // throw when all retries were exhausted!
                                    throw;
                                }
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        Trace.WriteException("Co460DeviceSO.UpdateFirmwareMain() - Error during reconnect after firmware update!", e1, "Co460", "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e1);
                    }
                    finally
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100.0));
                    }
                }
                finally
                {
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100.0));
                    Thread.Sleep(100);
                }

                // if all went well get all changed infos to interface
                SetDeviceState(_theDevice.DeviceState);
                SetPowerState(PowerState.Online);
                SetDeviceBusyState(DeviceBusyState.Idle);
                // The setting is only read when an active configuration is set.
                if (ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
                {
                    // The power state goes offline and back online with a 100 ms gap, so listeners
                    // see a power state change after the update.
                    SetPowerState(PowerState.OffOrOffline);
                    Thread.Sleep(100);
                    SetPowerState(PowerState.Online);
                }
            }

            // These traces run after the synchronizer is released.
            Trace.Write("Co460DeviceSO.UpdateFirmwareMain() finished", TraceLevel.Verbose, "Co460", "CDL");

            Trace.Write("Co460DeviceSO.UpdateFirmwareMain() - Firmware update OK!", TraceLevel.Info, "Co460", "CDL");
            DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Co460", "CDL");
        }

        #endregion // IUpdatable
    }
}
