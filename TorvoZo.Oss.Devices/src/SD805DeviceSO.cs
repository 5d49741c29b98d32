using System.Collections.Generic;
using System.Collections.ObjectModel;
using TorvoZo.Oss.Common.Ticketing;
using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class resides within the TurnstileSoftware (TS) and encapsulates SD805 device. 
    /// Thus all services of the SD805 device can be used within the TS.
    /// </summary>
    public class SD805DeviceSO : TicketReaderFamilyDeviceSO
    {
        /// <summary>
        /// Constructs an instance of <c>SD805DeviceSO</c> that will not be complete
        /// until <see cref="SetComm"/> or <see cref="SetConfig"/> has been called.
        /// </summary>
        protected SD805DeviceSO()
            : base()
        {
        }

        /// <summary>
        /// Constructs an instance of <c>SD805DeviceSO</c> that is completely initialized
        /// and ready to use.
        /// </summary>
        /// <param name="comm">The communication object to be used for connection to the device.
        /// </param>
        public SD805DeviceSO(Communications.Communication comm)
        {
            // The comm-based constructor builds data carrier access at once; the config-based one
            // waits for BaseDeviceConnect.
            _theDevice = new SD805(comm);
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);
            // Ensures the SD805Properties settings dictionary exists before it is read.
            if (Properties.Settings.Default.SD805Properties == null)
                Properties.Settings.Default.SD805Properties = new System.Collections.Specialized.StringDictionary();
        }

        /// <summary>
        /// Constructs an instance of <c>SD805DeviceSO</c> that is completely initialized
        /// and ready to use.
        /// </summary>
        /// <param name="config">The configuration to be used
        /// </param>
        public SD805DeviceSO(DeviceConfig config)
        {
            _theDevice = new SD805(config);
            if (Properties.Settings.Default.SD805Properties == null)
                Properties.Settings.Default.SD805Properties = new System.Collections.Specialized.StringDictionary();
        }

        /// <summary>
        /// Upcasting to derived config type only
        /// </summary>
        private SD805Config MyActiveConfig
        {
            get { return (SD805Config)ActiveConfig; }
        }

        /// <summary>
        /// Called by framework after device has been successfully initialized.
        /// </summary>
        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();
        }

        #region TicketReader

        /// <summary>
        /// Called by framework after device has been successfully connected.
        /// </summary>
        protected override void OnDeviceConnected()
        {
            Trace.Write("SD805DeviceSO.OnDeviceConnected() entered", System.Diagnostics.TraceLevel.Verbose, "SD805", "CDL");
            base.OnDeviceConnected();
            // After a successful connect the device must be in Normal state; this is checked in
            // debug builds only.
            System.Diagnostics.Debug.Assert(_theDevice.DeviceState == DeviceState.Normal);
            Trace.Write("SD805DeviceSO.OnDeviceConnected() finished", System.Diagnostics.TraceLevel.Verbose, "SD805", "CDL");
        }

        #endregion
        
        /// <summary>
        /// Queries a device object if given communication stack can be used within the device.
        /// </summary>
        /// <param name="comm">Communication object</param>
        /// <returns>true if the device can be abstracted by this device service object</returns>
        public override bool IsValidDeviceComm(Communications.Communication comm)
        {
            return (comm != null);
        }

        /// <summary>
        /// Performs the actual connection to device.
        ///
        /// Other than the <see cref="DeviceSO.DeviceConnect">DeviceConnect</see> method of the base
        /// class this method takes no parameters. This is because the communication object
        /// and logic object have already been installed before connect method is called.
        /// </summary>
        protected override void BaseDeviceConnect()
        {
            Trace.Write("SD805DeviceSO.BaseDeviceConnect() entered", System.Diagnostics.TraceLevel.Verbose, "SD805", "CDL");
            // The data carrier access is rebuilt after Connect, because connecting may install a
            // new communication stack and Bll4 device.
            _theDevice.Connect();
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);
            Trace.Write("SD805DeviceSO.BaseDeviceConnect() finished", System.Diagnostics.TraceLevel.Verbose, "SD805", "CDL");
        }

        /// <summary>
        /// Apply given device configuration object. This involves configuration refresh of the "physical" logic object aka device
        /// (like SD405, SD115, ...) the this device service object is abstrating
        /// </summary>
        /// <param name="config">It must be of the correct type like SD405Config for an SD405Device etc!</param>
        protected override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new System.ArgumentNullException("config", "config must not be a null instance");
            }

            // The type is checked here so that MyActiveConfig can later cast without failing.
            if (!(config is SD805Config))
            {
                throw new System.ArgumentException("Specified configuration must be of type SD805Config", "config");
            }

            base.ApplyConfig(config);
        }

        #region Capabilities, HandlerType, Version and Firmware
        /// <summary>
        /// Creates and initializes an instance of DeviceCapabilities, a DeviceFamilyDeviceSO based property.
        /// </summary>
        /// <returns>DeviceCapabilities</returns>
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            DeviceCapabilities capabilities = new DeviceCapabilities();

            // An empty capability set is returned while the device is not alive or is in download
            // mode.
            if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download)
            {
                // All devices of type "SD805" can do BCR, MagStripe and RFID!
                capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Barcode);
                capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
                capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Magnetic);
                capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Barcode);
                capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);
                capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Magnetic);

                List<TicketPosition> ticketFeedPositions = new List<TicketPosition>();
                ticketFeedPositions.Add(TicketPosition.Manual);
                capabilities.TicketFeedPositions = ticketFeedPositions;

                DeviceEquipment equipment = DeviceEquipment.None;
                equipment |= DeviceEquipment.KeycardReader;
                equipment |= DeviceEquipment.SwatchReader;

                capabilities.Equipment = equipment;
            }

            return capabilities;
        }
        #endregion
        #region Firmware Handling "Niveau against SD805 only!"
        /// <summary>
        /// Creates the file name filter to be used in FileBascedFirmwareUpdate dialog.
        /// </summary>
        /// <returns>The filter string to be used.</returns>
        public override FileFilterCollection CreateFirmwareFileNameFilter()
        {
            // Script files are matched by twelve characters plus .p70 with no fixed prefix, as
            // their prefix comes from the package.
            return new FileFilterCollection()
            {
                new FileFilter("SD805 firmware (KD*.o70)", "KD??????.o70"),
                new FileFilter("SD805 bootloader (KD*.b70)", "KD??????.b70"),
                new FileFilter("SD805 script (*.p70)", "????????????.p70")
            };
        }

        /// <summary>
        /// Checks if given full filename argument is likely to be an appropriate
        /// firmware file.
        /// </summary>
        /// <param name="fileName">The full filename path.</param>
        /// <returns>true if given file is likely to be an appropriate firmware file,
        /// false otherwise.</returns>
        public override bool IsFirmwareFileNameCorrect(string fileName)
        {
            bool correct = false;
            string name = System.IO.Path.GetFileName(fileName);

            // Should start with "KD" (since we have KX/KD/SD003 only and the first one is not
            // longer part of SD805/SD90x portfolio we can safely split by 2 chars "KX"/"KD")!
            // SD805 bootloader files should end with ".b70"...
            if (name.StartsWith("KD", System.StringComparison.OrdinalIgnoreCase) && name.EndsWith("b70", System.StringComparison.OrdinalIgnoreCase))
            {
                correct = true;
            }
            // SD805 firmware files should end with ".o70"...
            else if (name.StartsWith("KD", System.StringComparison.OrdinalIgnoreCase) && name.EndsWith("o70", System.StringComparison.OrdinalIgnoreCase))
            {
                correct = true;
            }
            // SD805 script file names should end with ".p70"...
            else if (name.EndsWith("p70", System.StringComparison.OrdinalIgnoreCase))
            {
                correct = true;
            }

            return correct;
        }

        /// <summary>
        /// Checks if given file can be handled as firmware file by this device.
        /// </summary>
        /// <param name="fileName">Given filename of file.
        /// Check is done based on this filename only.</param>
        /// <returns>true if given file can be handled as firmware file, false otherwise.</returns>
        public override bool CanHandleFirmwareFile(string fileName)
        {
            return CanHandleFirmwareFileSD805(fileName);
        }

        /// <summary>
        /// Checks if given file can be handled as firmware file by this device.
        /// </summary>
        /// <param name="fileName">Given filename of file.
        /// Check is done based on this filename only.</param>
        /// <returns>true if given file can be handled as firmware file, false otherwise.</returns>
        private bool CanHandleFirmwareFileSD805(string fileName)
        {
            bool handled = false;
            string name = System.IO.Path.GetFileName(fileName);

            // Unlike IsFirmwareFileNameCorrect, no "KD" prefix is needed here; only the ending is
            // looked at.
            if (name.EndsWith("b70", System.StringComparison.OrdinalIgnoreCase))
            {
                handled = true;
            }
            else if (name.EndsWith("o70", System.StringComparison.OrdinalIgnoreCase))
            {
                handled = true;
            }
            // SD805 script file names should end with ".p70"...
            else if (name.EndsWith("p70", System.StringComparison.OrdinalIgnoreCase))
            {
                // Only handled if actual firmware supports new scriptpackage features!
                if ((_theDevice.BootloaderVersionInfo != null) && (_theDevice.BootloaderVersionInfo.FwVersion >= new System.Version(1, 0, 6)))
                {
                    handled = true;
                }
            }

            return handled;
        }

        /// <summary>
        /// Collect all firmware updates contained within given directory.
        /// </summary>
        /// <param name="directoryName">The folder where to look for firmware update files.</param>
        /// <param name="searchOption">Indicates if sub folders should be taking into account.</param>
        /// <returns>A collection of firmware updates found.</returns>
        public override Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, System.IO.SearchOption searchOption)
        {
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new System.ArgumentNullException("directoryName");
            }

            if (System.IO.Directory.Exists(directoryName) == false)
            {
                throw new System.ArgumentException("directoryName");
            }

            Collection<FirmwareUpdate> collectSD805Boot = new Collection<FirmwareUpdate>();
            Collection<FirmwareUpdate> collectSD805Appl = new Collection<FirmwareUpdate>();
            Collection<FirmwareUpdate> collectSD805Script = new Collection<FirmwareUpdate>();
            Collection<FirmwareUpdate> completeCollection = new Collection<FirmwareUpdate>();

            if (_theDevice.BootloaderVersionInfo != null)
            {
                System.Version deviceVersionSD805Boot = _theDevice.BootloaderVersionInfo.FwVersion;
                // The minor number is raised by 9 before the compare; for example 1.0.6 becomes
                // 1.9.6, so only bootloader files above that count as updates.
                deviceVersionSD805Boot = new System.Version(deviceVersionSD805Boot.Major, deviceVersionSD805Boot.Minor + 9, deviceVersionSD805Boot.Build);
                collectSD805Boot = DeviceHelper.CollectFirmwareUpdate("SD805 Boot", "KD", "??????", ".b70", directoryName, searchOption, deviceVersionSD805Boot);
            }

            // Each collection is reset to empty so that a missing version leaves that part with no
            // updates rather than failing.
            collectSD805Appl = new Collection<FirmwareUpdate>();
            if (_theDevice.ApplicationVersionInfo != null)
            {
                System.Version deviceVersionSD805Appl = _theDevice.ApplicationVersionInfo.FwVersion;
                collectSD805Appl = DeviceHelper.CollectFirmwareUpdate("SD805 Appl", "KD", "??????", ".o70", directoryName, searchOption, deviceVersionSD805Appl);
            }

            collectSD805Script = new Collection<FirmwareUpdate>();
            // Scripts use the same bootloader minimum of 1.0.6 as CanHandleFirmwareFileSD805.
            if ((_theDevice.BootloaderVersionInfo != null) && (_theDevice.BootloaderVersionInfo.FwVersion >= new System.Version(1, 0, 6)))
            {
                // With no script package installed the baseline is 0.0.0, so every script file
                // that is found can be an update.
                System.Version deviceVersionSD805Script = new System.Version(0, 0, 0);
                if (_theDevice.ScriptPackageVersionInfo != null)
                {
                    deviceVersionSD805Script = _theDevice.ScriptPackageVersionInfo.PackageVersion;
                }
                collectSD805Script = DeviceHelper.CollectFirmwareUpdate("SD805 Script", "??????", "??????", ".p70", directoryName, searchOption, deviceVersionSD805Script);
            }

            // All updates need to be found...
            foreach (FirmwareUpdate update in collectSD805Boot)
            {
                completeCollection.Add(update);
            }
            foreach (FirmwareUpdate update in collectSD805Appl)
            {
                completeCollection.Add(update);
            }
            foreach (FirmwareUpdate update in collectSD805Script)
            {
                completeCollection.Add(update);
            }

            return completeCollection;
        }

        /// <summary>
        /// Consult given directory for new firmware updates by comparing version of corresponding firmware files
        /// with the version of the device.
        /// </summary>
        /// <param name="directory">The folder where to look for firmware update files.</param>
        /// <param name="searchOption">Indicates if sub folders should be taking into account.</param>
        /// <param name="useDirectoryVersion">Indicates if version of firmware must be taken from
        /// the corresponding directory name (applies to FACTORY image only).</param>
        /// <returns>A collection of firmware update files that are candidates for update or empty
        /// collection.</returns>
        public override System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, System.IO.SearchOption searchOption, bool useDirectoryVersion)
        {
            // The shared SD80x check is used; it calls back into CollectFirmwareUpdate above,
            // which throws on a missing or empty folder.
            return CheckFirmwareUpdateSD80x(directory, searchOption, useDirectoryVersion);
        }
        #endregion
    }
}
