/*
 * Adapts an SD705 ticket reader to the ticket-reader device framework: it builds the device and
 * its data-carrier access from a communication object, and resolves an automatic serial port
 * before connecting. It advertises production and reading of three media types only while the
 * device is alive and not downloading. It also selects and collects firmware files whose names
 * follow the KX??????.o70 pattern.
 */
namespace TorvoZo.Oss.Devices
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Reflection;
    using System.IO;

    using TorvoZo.Communications;
    using TorvoZo.Common.Trace;
    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.Oss.Devices.Properties;
    using TorvoZo.Oss.DataCarriers;

    using Trace = TorvoZo.Common.Trace.Trace;

    public class SD705DeviceSO : TicketReaderFamilyDeviceSO
    {
        #region Construction
        protected SD705DeviceSO()
        {
        }

        /// <summary>
        /// The device must exist before the data-carrier access object, which is built from the
        /// device's Bll4Device.
        /// </summary>
        public SD705DeviceSO(Communication comm)
        {
            _theDevice = new SD705(comm);

            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);

            // Initialize storage for device properties used for connection mode autodetection
            if (Settings.Default.SD705Properties == null)
            {
                // Ensures the shared settings dictionary exists, so later code can store values in
                // it without a null check.
                Settings.Default.SD705Properties = new StringDictionary();
            }
        }
        #endregion

        #region Properties
        private SD705Config MyActiveConfig
        {
            get { return ((SD705Config)ActiveConfig); }
        }
        #endregion

        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();
        }
 
        public override bool IsValidDeviceComm(Communication comm)
        {
            // Any non-null communication is accepted; the protocol type is not checked here.
            return (comm != null);
        }

        #region Connection handling
        /// <summary>
        /// Port lookup applies only when the innermost communication exposes SerialProperties. For
        /// other transports the device is connected with its properties unchanged.
        /// </summary>
        protected override void BaseDeviceConnect()
        {
            Trace.Write("SD705DeviceSO.BaseDeviceConnect() entered", 
				        TraceLevel.Verbose, 
				        "SD705", 
				        "CDL");

            SerialProperties serialProps = _theDevice.InnermostCommunication.GetProperties() as SerialProperties;
            if (serialProps != null)
            {
                // An empty port name or the text "(auto)" in any letter case triggers lookup. An
                // explicit name such as "COM3" is used as given.
                if (string.IsNullOrEmpty(serialProps.PortName) 
                    || serialProps.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase)
                    )
                {
					const string vidPid = "VID_1411&PID_0004";
					// Looks up the COM port of a connected USB device with the fixed vendor and
					// product identifier string.
					var portName = UsbDeviceEnumerator.FindConnectedComPortNameByID(vidPid, true);
                    // If no matching device is found, the properties are left as they were and
                    // Connect tries the original, empty or "(auto)", port name.
                    if (!string.IsNullOrEmpty(portName))
                    {
						serialProps.PortName = portName;
						// The resolved port name is written back to the communication before
						// Connect, so the connection uses it.
						_theDevice.InnermostCommunication.ApplyProperties(serialProps);
                    }
                }
            }

            if (serialProps != null)
            {
                Trace.Write(string.Format("SD705DeviceSO.BaseDeviceConnect() - connection params: {0}", serialProps), 
				            TraceLevel.Verbose, 
				            "SD705", 
				            "CDL");
            }

            _theDevice.Connect();

            Trace.Write("SD705DeviceSO.BaseDeviceConnect() finished", 
				        TraceLevel.Verbose, 
				        "SD705", 
				        "CDL");
        }
        #endregion

        #region Configuration
        protected override void ApplyConfig(DeviceConfig config)
        {
            if (config == null) { throw new ArgumentNullException("config", "config must not be a null instance"); }

            SD705Config deviceConfig = config as SD705Config;
            if (deviceConfig == null)
            {
                // Only SD705Config reaches the base, which MyActiveConfig's cast relies on.
                throw new ArgumentException("Specified configuration must be of type SD705Config", "config");
            }

            base.ApplyConfig(config);
        }
        #endregion
        
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            DeviceCapabilities dc = new DeviceCapabilities();

            // An unreachable device, or one in Download state, gets an empty capability set with
            // no functions, feed positions or equipment.
            if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download)
            {
                dc.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Ticket);
                dc.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Bon);
                dc.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);

                dc.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Ticket);
                dc.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Bon);
                dc.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);

                List<TicketPosition> feedPositions = new List<TicketPosition>();
                feedPositions.Add(TicketPosition.Manual);
                dc.TicketFeedPositions = feedPositions;

                // The equipment flags are combined with bitwise OR, so both readers are present
                // together.
                DeviceEquipment equipment = DeviceEquipment.None;
                equipment |= DeviceEquipment.KeycardReader;
                equipment |= DeviceEquipment.SwatchReader;
                dc.Equipment = equipment;
            }

            return dc;        
        }

        #region IFirmwareCapableDeviceSO interface
        public override FileFilterCollection CreateFirmwareFileNameFilter()
        {
            FileFilterCollection filterColl = new FileFilterCollection();
            filterColl.Add(new FileFilter(@"SD705 firmware (KX*.o70)", @"KX??????.o70"));
            return filterColl;
        }

        /// <summary>
        /// Only the file name part is tested, case-insensitively, for a KX prefix and an o70
        /// ending. Example: "C:\fw\kx123456.O70" passes, while "KX123456.o71" fails. The length of
        /// the middle part is not checked.
        /// </summary>
        public override bool IsFirmwareFileNameCorrect(string fileName)
        {
            bool fileNameCorrect = false;

            string currentFileName = Path.GetFileName(fileName);
            if (currentFileName.StartsWith("KX", StringComparison.OrdinalIgnoreCase)
                && currentFileName.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                fileNameCorrect = true;
            }

            return fileNameCorrect;
        }

        public override bool CanHandleFirmwareFile(string fileName)
        {
            // Every file name is accepted; selection is left to the name pattern checks.
            return true;
        }

        public override Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            // A null or empty directory throws ArgumentNullException, and a directory that does
            // not exist throws ArgumentException. Both happen before any file is searched.
            if (string.IsNullOrEmpty(directoryName)) { throw new ArgumentNullException("directoryName"); }
            if (!Directory.Exists(directoryName)) { throw new ArgumentException("directoryName"); }

            // The name is split into prefix, wildcard middle and extension for the helper. The
            // device's current Version is passed along with them.
            Collection<FirmwareUpdate> updates = DeviceHelper.CollectFirmwareUpdate(
                                                                    "SD705",
                                                                    @"KX",
                                                                    @"??????",
                                                                    @".o70",
                                                                    directoryName,
                                                                    searchOption,
                                                                    this.Version);
            return updates;
        }

        /// <summary>
        /// Collects all matching firmware files and then lets DeviceHelper filter them. Errors from
        /// CollectFirmwareUpdate propagate, and the empty collection made first is always replaced.
        /// </summary>
        public override Collection<FirmwareUpdate> CheckFirmwareUpdate(
                                                                    string directory, 
                                                                    SearchOption searchOption, 
                                                                    bool useDirectoryVersion)
        {
            Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();

            // Read firmware files
            Collection<FirmwareUpdate> firmwareUpdates = CollectFirmwareUpdate(directory, searchOption);

            updates = DeviceHelper.FilterFirmwareUpdates(firmwareUpdates, useDirectoryVersion);
            return updates;
        }
        #endregion  // IFirmwareCapableDeviceSO
    }
}
