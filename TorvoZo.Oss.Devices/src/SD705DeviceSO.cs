using System.Collections.Generic;
using TorvoZo.Oss.Common.Ticketing;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class resides within the TurnstileSoftware (TS) and encapsulates SD705 device. 
    /// Thus all services of the SD705 device can be used within the TS.
    /// </summary>
    public class SD705DeviceSO : TicketReaderFamilyDeviceSO
    {
        /// <summary>
        /// Constructs an instance of <c>SD705DeviceSO</c> that will not be complete
        /// until <see cref="SetComm"/> or <see cref="SetConfig"/> has been called.
        /// </summary>
        protected SD705DeviceSO()
        {
        }

        /// <summary>
        /// Constructs an instance of <c>SD705DeviceSO</c> that is completely initialized
        /// and ready to use.
        /// </summary>
        /// <param name="comm">The communication object to be used for connection to the device.
        /// </param>
        public SD705DeviceSO(Communications.Communication comm)
        {
            // The comm-based constructor builds the data carrier access right away, because the
            // device logic object already has its communication stack.
            _theDevice = new SD705(comm);
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);
            // Settings may hold no SD705Properties dictionary yet, so an empty one is created to
            // let later lookups run without a null check.
            if (Properties.Settings.Default.SD705Properties == null)
                Properties.Settings.Default.SD705Properties = new System.Collections.Specialized.StringDictionary();
        }

        /// <summary>
        /// Constructs an instance of <c>SD705DeviceSO</c> that is completely initialized
        /// and ready to use.
        /// </summary>
        /// <param name="config">The configuration to be used
        /// </param>
        public SD705DeviceSO(DeviceConfig config)
        {
            // No data carrier access is built here; it is created in BaseDeviceConnect once
            // Connect has set up the communication.
            _theDevice = new SD705(config);
            if (Properties.Settings.Default.SD705Properties == null)
                Properties.Settings.Default.SD705Properties = new System.Collections.Specialized.StringDictionary();
        }

        /// <summary>
        /// Upcasting to derived config type only
        /// </summary>
        private SD705Config MyActiveConfig
        {
            // Throws InvalidCastException if the active config is not an SD705Config; ApplyConfig
            // keeps this from happening by rejecting any other type.
            get { return (SD705Config)ActiveConfig; }
        }

        /// <summary>
        /// Called by framework after device has been successfully initialized.
        /// </summary>
        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();
        }
        
        /// <summary>
        /// Queries a device object if given communication stack can be used within the device.
        /// </summary>
        /// <param name="comm">Communication object</param>
        /// <returns>true if the device can be abstracted by this device service object</returns>
        public override bool IsValidDeviceComm(Communications.Communication comm)
        {
            // Any non-null communication object is accepted; the actual device type is only
            // checked when connecting.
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
            Trace.Write("SD705DeviceSO.BaseDeviceConnect() entered", System.Diagnostics.TraceLevel.Verbose, "SD705", "CDL");
            // Connect must come first: the data carrier access is then rebuilt on the Bll4 device
            // that the new connection has produced.
            _theDevice.Connect();
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);
            Trace.Write("SD705DeviceSO.BaseDeviceConnect() finished", System.Diagnostics.TraceLevel.Verbose, "SD705", "CDL");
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
            if (!(config is SD705Config))
            {
                throw new System.ArgumentException("Specified configuration must be of type SD705Config", "config");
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

            // A device that is not alive, or is in download mode, reports an empty capability set,
            // so callers see no functions while firmware is being loaded.
            if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download)
            {
                // All devices of type "SD705" can do BCR, MagStripe and RFID!
                capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Barcode);
                capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
                capabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Magnetic);
                capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Barcode);
                capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);
                capabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Magnetic);

                List<TicketPosition> ticketFeedPositions = new List<TicketPosition>();
                // Manual is the only feed position offered; tickets are presented by hand.
                ticketFeedPositions.Add(TicketPosition.Manual);
                capabilities.TicketFeedPositions = ticketFeedPositions;

                // Equipment is a flag set, so each reader is ORed in, starting from None.
                DeviceEquipment equipment = DeviceEquipment.None;
                equipment |= DeviceEquipment.KeycardReader;
                equipment |= DeviceEquipment.SwatchReader;

                capabilities.Equipment = equipment;
            }

            return capabilities;
        }
        #endregion

        #region Firmware Handling "Niveau against SD705 only!"

        /// <summary>
        /// Creates the file name filter to be used in FileBascedFirmwareUpdate dialog.
        /// </summary>
        /// <returns>The filter string to be used.</returns>
        public override FileFilterCollection CreateFirmwareFileNameFilter()
        {
            // Each '?' in the pattern matches exactly one character, so only names of the form KX
            // plus six characters plus .o70 are listed.
            return new FileFilterCollection()
            {
                new FileFilter("SD705 firmware (KX*.o70)", "KX??????.o70")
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
            // Only the file name part is checked, so the folder path plays no role; a null path
            // yields a null name and StartsWith then throws.
            string name = System.IO.Path.GetFileName(fileName);

            // Should start with "KX"
            if (name.StartsWith("KX", System.StringComparison.OrdinalIgnoreCase))
            {
                // and SD705 firmware files should end with ".o70"
                if (name.EndsWith("o70", System.StringComparison.OrdinalIgnoreCase))
                {
                    correct = true;
                }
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
            // Every file is accepted regardless of name; filtering for this model relies on
            // IsFirmwareFileNameCorrect and the file filter.
            return true /* for devices of type SD705*/;
        }

        /// <summary>
        /// Collect all firmware updates contaiend within given directory.
        /// </summary>
        /// <param name="directoryName">The folder where to look for firmware update files.</param>
        /// <param name="searchOption">Indicates if sub folders should be taking into account.</param>
        /// <returns>A collection of firmware updates found.</returns>
        public override System.Collections.ObjectModel.Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, System.IO.SearchOption searchOption)
        {
            // Null and empty are both reported as ArgumentNullException.
            if (string.IsNullOrEmpty(directoryName))
            {
                throw new System.ArgumentNullException("directoryName");
            }

            if (System.IO.Directory.Exists(directoryName) == false)
            {
                throw new System.ArgumentException("directoryName");
            }

            // Files that match KX + six characters + .o70 are compared against the device's
            // current version to find update candidates.
            return DeviceHelper.CollectFirmwareUpdate("SD705", "KX", "??????", ".o70", directoryName, searchOption, this.Version);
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
            System.Collections.ObjectModel.Collection<FirmwareUpdate> updateCandidates = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();

            // check for SD705 update...
            var firmwareUpdates = CollectFirmwareUpdate(directory, searchOption);
            // The collected files are narrowed to real candidates; with useDirectoryVersion the
            // version is taken from the folder name rather than the file.
            updateCandidates = DeviceHelper.FilterFirmwareUpdates(firmwareUpdates, useDirectoryVersion);

            return updateCandidates;
        }

        #endregion
    }
}
