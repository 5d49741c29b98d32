using System.Collections.Generic;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Ticketing;
using Bll4 = TorvoZo.Oss.Devices.Bll4;
using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This device class serves generic access to a SD805 device.
    /// </summary>
    public class SD805 : TicketReaderFamily
    {
        /// <summary>
        /// Constructs a device instance without logic object installed. This is useful
        /// if an empty device instance is required to retrieve device information from.
        /// </summary>
        protected SD805()
        {
        }

        /// <summary>
        /// Constructor for creating a device logic instance from the appropriate communication object.
        /// The device will not be connected until <see cref="DeviceSO.DeviceConnect">DeviceConnect</see>
        /// is called.
        /// </summary>
        /// <param name="comm">The communication object to be used for device connection.
        /// </param>
        public SD805(Communication comm)
            : base(comm)
        {
        }

        /// <summary>
        /// Constructs a physical device logic instance based on appropriate device configuration.
        /// The device will not be connected until <see cref="DeviceSO.DeviceConnect">DeviceConnect</see>
        /// is called.
        /// </summary>
        /// <param name="config">Device configuration must be of type SD805Config. Although
        /// </param>
        public SD805(DeviceConfig config) : base(config)
        {
        }

        /// <summary>
        /// Upcasting to derived config type only
        /// </summary>
        private SD805Config MyConfig
        {
            // Throws InvalidCastException if the installed config is not an SD805Config;
            // ApplyConfig only lets SD805Config through.
            get { return (SD805Config)DeviceConfig; }
        }

        /// <summary>
        /// Apply given device configuration object
        /// </summary>
        /// <param name="config">It must be an instance of type SD805Config</param>
        public override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new System.ArgumentNullException("config", "config must not be a null instance");
            }

            if (!(config is SD805Config))
            {
                // Unlike the service object, which throws ArgumentException, a config of the wrong
                // type is reported here as InvalidOperationException.
                throw new System.InvalidOperationException("no appropriate device config");
            }

            base.ApplyConfig(config);
        }

        #region Version, TypeInfo and SerialNumber
        /// <summary>
        /// Name of the group of devices (where all these devices should have the same capabilities)
        /// </summary>
        public override string TraceGroup
        {
            get
            {
                return "SD805";
            }
        }


        /// <summary>
        /// Calculate an instance of DeviceTypeInformation based on some unknown low level ID ("SD805 and KD") 
        /// </summary>
        /// <returns>Missing low level type identification cause this is the logic object only</returns>
        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // The type information is fixed, because this logic object has no low level ID to read
            // it from.
            return new DeviceTypeInformation("SD805", "Main", "KDDuo");
        }

        /// <summary>
        /// Creates the serial number information collection based on formerly read serial number (aka device data).
        /// </summary>
        /// <returns>A device serial number information collection containing one serial number entry or an empty collection.</returns>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            // Create logical serial number info collection...
            List<SerialNumberInfo> serialNumberInfoCollection = new List<SerialNumberInfo>();

            // If we really have a valid serial number at hand...
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                // Then add a new serial number information object as there is one single serial number only ("RFID")...
                // Caution: As we need match "RFID" to compare to the physical device board number, we need hardcode this!
                serialNumberInfoCollection.Add(new SerialNumberInfo("SD805", "RFID", SerialNumber));
            }

            // Finally return newly created serial number information collection...
            return serialNumberInfoCollection;
        }

        /// <summary>
        /// Creates the version information instances from formerly read version strings (aka device data).
        /// </summary>
        /// <returns>A device version information collection containing the version information instances.</returns>
        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            // Create logical version info collection...
            List<VersionInfo> versionInfoCollection = new List<VersionInfo>();

            // Add version information objects considering nulled version strings!
            if (BootloaderVersionInfo != null)
            {
                // Each part whose version is unknown (null) is left out, so the list may hold from
                // zero to three entries. The bootloader is matched to KD*.b70 files.
                versionInfoCollection.Add(new VersionInfo("SD805", "RFID", BootloaderVersionInfo.BoardId, "Boot", BootloaderVersionInfo.FwVersion, "KD", "b70"));
            }

            if (ApplicationVersionInfo != null)
            {
                // The application firmware is matched to KD*.o70 files.
                versionInfoCollection.Add(new VersionInfo("SD805", "RFID", ApplicationVersionInfo.BoardId, "Appl", ApplicationVersionInfo.FwVersion, "KD", "o70"));
            }

            if (ScriptPackageVersionInfo != null)
            {
                // Script packages use their own package prefix and package version in place of the
                // fixed "KD" and the firmware version.
                versionInfoCollection.Add(new VersionInfo("SD805", "RFID", ScriptPackageVersionInfo.BoardId, "Script", ScriptPackageVersionInfo.PackageVersion, ScriptPackageVersionInfo.PackagePrefix, "p70"));
            }

            // Finally return newly created version information collection...
            return versionInfoCollection;
        }

        /// <summary>
        /// Determines if physical device is of type SD805.
        /// </summary>
        /// <param name="fullProgramVersion">Full program version string as determined from communication to top level application.</param>
        protected override void CheckDeviceType(string fullProgramVersion)
        {
            // Null and empty version strings are both rejected as ArgumentNullException.
            if (string.IsNullOrEmpty(fullProgramVersion))
            {
                throw new System.ArgumentNullException("fullProgramVersion");
            }

            // __VKD21030__

            if (!fullProgramVersion.StartsWith("VKD", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new DeviceException("physical device is not a 'SD805' device!");
            }
        }

        /// <summary>
        /// Determines if physical device is of type SD805.
        /// </summary>
        /// <param name="sioVersionInfo">SioVersionInfo as determined from communication level.</param>
        protected override void CheckDeviceType(Bll4.SioVersionInfo sioVersionInfo)
        {
            if (sioVersionInfo == null)
            {
                throw new System.ArgumentNullException("sioVersionInfo");
            }

            // The product ID is compared ignoring case, and a null ProductID throws
            // NullReferenceException rather than DeviceException.
            if (!sioVersionInfo.ProductID.Equals("TRunlimd", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new DeviceException("physical device is not a 'SD805' device!");
            }
        }

        /// <summary>
        /// Determine if device is in BootKernelMode as determined from communication level.
        /// </summary>
        /// <param name="sioVersionInfo">SioVersionInfo as determined from communication level.</param>
        /// <returns>True is device is in BootKernelMode, false otherwise.</returns>
        protected override bool DetermineBootKernelMode(Bll4.SioVersionInfo sioVersionInfo)
        {
            if (sioVersionInfo == null)
            {
                throw new System.ArgumentNullException("sioVersionInfo");
            }

            // Either a firmware type of "B" or the exact version "010200" counts as boot kernel
            // mode.
            return sioVersionInfo.FwType.Equals("B", System.StringComparison.OrdinalIgnoreCase) ||
                sioVersionInfo.Version.Equals("010200", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// To determain if device is connected via Wireless
        /// </summary>
        /// <returns>False for standard 805 devices ....</returns>
        public override bool IsWirelessConnection()
        {
            // This is a conventional physical 805 device only, so return false!
            return false;
        }
        #endregion

        #region Communication
        /// <summary>
        /// Method intended to create a complete and functional communication stack.
        /// </summary>
        /// <param name="config">
        /// SD805 device configuration. 
        /// </param>
        /// <returns>
        /// The simplest communication object is returned in the form of a Communication object that represents
        /// a complete communication completion.
        /// </returns>
        private static Communication CreateCommunicationStack(SD805Config config)
        {
            if (config == null)
            {
                throw new System.ArgumentNullException("config");
            }

            Communication comm = null;
            // "(auto)" means the port is found by USB vendor and product ID instead of a fixed
            // name.
            if (config.PortName.Equals("(auto)", System.StringComparison.OrdinalIgnoreCase))
            {
                // The port is looked up by the USB ID pair; an empty result means no such device
                // is attached.
                string portName = UsbDeviceEnumerator.FindConnectedComPortNameByID("VID_1411&PID_001D", true);
                if (string.IsNullOrEmpty(portName) == false)
                {
                    comm = CreateCommunicationStack(portName, config.Baudrate);
                }
            }

            // When the automatic search fails, the configured port name is used as it stands, so
            // "(auto)" itself is passed on to open.
            if (comm == null)
            {
                comm = CreateCommunicationStack(config.PortName, config.Baudrate);
            }

            return comm;
        }

        /// <summary>
        /// Performs necessary steps to connect with a SD805. This includes checking if there already is a communication
        /// channel this logical device instance is attached to. This can be provided by protected field
        /// <c>Communication</c> or - if not already there - opening conventional COM port with the appropriate
        /// configured settings. Then communication over that COM port is checked and - if working properly - a
        /// SD805 device control instance (aka PhysicalDevice) is created an put under control of this logical device instance
        /// to make use of SD805 features.
        /// </summary>
        public override void Connect()
        {
            // Building the stack and connecting happen under one lock, so two connects cannot swap
            // communication stacks in the middle of each other.
            lock (Synchronizer)
            {
                // Without a config the existing communication stack is kept, and only ConnectImpl
                // runs.
                if (MyConfig != null)
                {
                    Communication comm = CreateCommunicationStack(MyConfig);

                    // Create appropriate communication stack and apply to device...
                    ApplyNewCommunicationStack(comm);
                }

                // Perform connect as both a normal or a virtually new communication has been chosen/created and checked good!
                ConnectImpl();
            }
        }

        /// <summary>
        /// This method performs necessary checks to find out if connection attempt was successfull.
        /// All hardware specific tricks must be implemented here.
        /// </summary>
        public override void ConnectImpl()
        {
            // The shared SD80x connect logic is passed this model's name twice.
            ConnectToSD80x("SD805", "SD805");
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Actually performs resource freeing tasks.
        /// </summary>
        /// <param name="disposing">true if called by user code, false if called by
        /// finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The Disposed guard keeps Disconnect from running a second time; from the
                // finalizer (disposing false) it is skipped entirely.
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // Shutdown communication...
                        Disconnect();
                    }
                }
            }
            finally
            {
                // The base dispose always runs, even if Disconnect throws.
                base.Dispose(disposing);
            }
        }
        #endregion IDisposable
    }
}
