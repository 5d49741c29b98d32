using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO.Ports;
using System.Management;
using TorvoZo.Common;
using TorvoZo.Communications;
using TorvoZo.Oss.Devices.Properties;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// This class represents a MobileReaderGate device within the DeviceFramework.
	/// Do not make any changes here w/o informing V3 or V4!
	/// </summary>
	public class MobileReaderGate : TicketReaderFamily
	{

		[Flags]
		public enum KeyboardLights
		{
			Green = 0x01,
			Yellow = 0x02,
			Red = 0x04,
			/// <summary>
			/// All sets every bit, so it also matches Green, Yellow and Red in the bit tests.
			/// </summary>
			All = 0xff
		}


		/// <summary>
		/// Hides the default constructor.
		/// </summary>
		private MobileReaderGate()
		{
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="comm">communication object to access the device</param>
		public MobileReaderGate(Communication comm)
			: base(comm)
		{
		}

		public MobileReaderGate(DeviceConfig config)
			: base(config)
		{

		}


		/// <summary>
		/// This cast throws if DeviceConfig is another config type. ApplyConfig admits only
		/// MobileReaderGateConfig to keep that from happening.
		/// </summary>
		private MobileReaderGateConfig MyConfig
		{
			get
			{
				return (MobileReaderGateConfig)DeviceConfig;
			}
		}


		public override void ApplyConfig(DeviceConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config", "config must not be a null instance");
			}

			// Other config types are refused here so the MyConfig cast cannot fail later.
			if (!(config is MobileReaderGateConfig))
			{
				throw new InvalidOperationException("no appropriate device config");
			}

			base.ApplyConfig(config);
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Disconnect runs only on an explicit dispose, once. The base dispose always runs,
				// even if Disconnect throws.
				if (!Disposed)
				{
					if (disposing)
					{
						Disconnect();
					}
				}
			}
			finally
			{
				// When disposing == false, all other managed objects should not be disposed either.
				base.Dispose(disposing);
			}
		}


		private static Communication CreateCommunicationStack(MobileReaderGateConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException(nameof(config));
			}

			Communication btdsio450 = null;

			// When the port is "(auto)", the USB serial device with this vendor and product ID is
			// looked up first. If no such device is found, the configured name is used as it
			// stands, "(auto)" included.
			if (config.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase))
			{
				string genericSPP = UsbDeviceEnumerator.FindConnectedComPortNameByID("VID_1411&PID_001B", true);
				if (!string.IsNullOrEmpty(genericSPP))
				{
					btdsio450 = CreateCommunicationStack(genericSPP, config.Baudrate);
				}
			}

			if (btdsio450 == null)
			{
				btdsio450 = CreateCommunicationStack(config.PortName, config.Baudrate);
			}

			return btdsio450;
		}

		public override void Connect()
		{
			// The stack replacement and the connect happen under one lock, so no other call sees
			// the new stack before the device is connected.
			lock (Synchronizer)
			{
				if (MyConfig != null)
				{
					// The communication stack is rebuilt from the config on every connect, so a
					// change of port or baud rate takes effect on reconnect. Without a config, the
					// existing stack is kept.
					Communication btdsio450 = CreateCommunicationStack(MyConfig);
					ApplyNewCommunicationStack(btdsio450);
				}

				ConnectImpl();
			}
		}

		public override void ConnectImpl()
		{
			ConnectToSD80x("MobileReader.Gate", "SD803");
		}

		public override string TraceGroup
		{
			get
			{
				return "MRGate";
			}
		}

		protected override DeviceTypeInformation CreateTypeInformation()
		{
			return new DeviceTypeInformation("MobileReader.Gate", "Main", "KDDuo");
		}

		protected override System.Collections.Generic.IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
		{
			System.Collections.Generic.List<SerialNumberInfo> list = new System.Collections.Generic.List<SerialNumberInfo>();

			// Without a known serial number the list stays empty rather than holding a blank
			// entry.
			if (!string.IsNullOrEmpty(SerialNumber))
			{
				list.Add(new SerialNumberInfo("MobileReader.Gate", "RFID", SerialNumber));
			}

			return list;
		}

		protected override System.Collections.Generic.IList<VersionInfo> CreateVersionInfoCollection()
		{
			System.Collections.Generic.List<VersionInfo> list = new System.Collections.Generic.List<VersionInfo>();

			if (BootloaderVersionInfo != null)
			{
				// Each firmware part that has been read adds one entry. Entries for unread parts
				// are left out.
				list.Add(new VersionInfo("MobileReader.Gate", "RFID", BootloaderVersionInfo.BoardId, "Boot", BootloaderVersionInfo.FwVersion, "KB", "b70"));
			}

			if (ApplicationVersionInfo != null)
			{
				list.Add(new VersionInfo("MobileReader.Gate", "RFID", ApplicationVersionInfo.BoardId, "Appl", ApplicationVersionInfo.FwVersion, "KB", "o70"));
			}

			if (ScriptPackageVersionInfo != null)
			{
				list.Add(new VersionInfo("MobileReader.Gate", "RFID", ScriptPackageVersionInfo.BoardId, "Script", ScriptPackageVersionInfo.PackageVersion, ScriptPackageVersionInfo.PackagePrefix, "p70"));
			}

			return list;
		}


		protected override void CheckDeviceType(string fullProgramVersion)
		{
			if (string.IsNullOrEmpty(fullProgramVersion))
			{
				throw new ArgumentNullException("fullProgramVersion");
			}

			// The program version must start with "VKB", compared case-insensitively. Any other
			// prefix means a different device is attached.
			if (!fullProgramVersion.StartsWith("VKB", StringComparison.OrdinalIgnoreCase))
			{
				throw new DeviceException("physical device is not a 'MobileReaderGate' device!");
			}
		}

		protected override void CheckDeviceType(Bll4.SioVersionInfo versionInfo)
		{
			if (versionInfo == null)
			{
				throw new ArgumentNullException("versionInfo");
			}

			// With the SIO version reply, the product ID must equal "TRmobile", ignoring case.
			if (!versionInfo.ProductID.Equals("TRmobile", StringComparison.InvariantCultureIgnoreCase))
			{
				throw new DeviceException("physical device is not a 'MobileReaderGate' device!");
			}
		}

		protected override bool DetermineBootKernelMode(Bll4.SioVersionInfo sioVersionInfo)
		{
			if (sioVersionInfo == null)
			{
				throw new ArgumentNullException("sioVersionInfo");
			}

			// The device counts as being in boot-kernel mode when its firmware type is "B", or
			// when it reports version 010200 whatever its type.
			return (sioVersionInfo.FwType.Equals("B", StringComparison.OrdinalIgnoreCase) || sioVersionInfo.Version.Equals("010200", StringComparison.OrdinalIgnoreCase));
		}



		public override bool IsWirelessConnection()
		{
			bool result = false;

			Communication communication = Communication;

			// find outermost communication interface
			while (communication.InnerCommunication != null)
			{
				communication = communication.InnerCommunication;
			}

			// check whether configured port is a wireless one
			SerialCommunication serial = communication as SerialCommunication;
			if (serial != null)
            {
				// Only serial links are checked; any other communication type reports false.
				ManagementObject mgmtObj = FindManagementObject(((SerialProperties)serial.GetProperties()).PortName);

				if (mgmtObj != null)
				{
					// A PnP device ID starting with "BTH" marks the serial port as Bluetooth. A
					// port not found in WMI counts as wired.
					result = mgmtObj.Properties["PNPDeviceID"].Value.ToString().StartsWith("BTH", StringComparison.InvariantCultureIgnoreCase);
				}
			}

			return result;
		}


		private static ManagementObject FindManagementObject(string portName)
		{
			// An empty port name is rejected before WMI is queried.
			if (string.IsNullOrEmpty(portName))
			{
				throw new ArgumentNullException("portName");
			}

			ManagementObject mgmtObj = null;
			// Every Win32_SerialPort entry is scanned, and the first whose DeviceID matches the
			// port name, ignoring case, is returned. Null means no match.
			ManagementObjectSearcher mgmtObjSearcher = new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort");
			foreach (ManagementObject obj in mgmtObjSearcher.Get())
			{
				if (obj.Properties["DeviceID"].Value.ToString().Equals(portName, StringComparison.InvariantCultureIgnoreCase))
				{
					mgmtObj = obj;
					break;
				}
			}

			return mgmtObj;
		}


		/// <summary>
		/// Gets the charge state of the MRGate attached to a mobility handle
		/// </summary>
		/// <returns>charge state</returns>
		public int GetChargeState()
		{
			string strResp = GetStatusInfo(StatusRequest.ChargeState);

			// The status reply must start with 'C' for a charge-state answer; anything else is
			// treated as an unexpected response.
			if (strResp[0] != 'C')
			{
				throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
			}

			// Convert.ToByte(char) returns the character's code, not its digit value. The charge
			// state is therefore the raw second byte of the reply, and a reply shorter than two
			// characters throws.
			return Convert.ToByte(strResp[1]);
		}


		/// <summary>
		/// Sets the keyboard lights
		/// </summary>
		/// <param name="colors">bit mask of all colors to be set</param>
		/// <param name="onOff">set or reset bit mask</param>
		public void SetKeyboardLight(KeyboardLights colors, bool onOff)
		{
			TorvoZo.Common.Trace.Trace.Write("MobileReaderGate.SetKeyboardLight() entered", TraceLevel.Verbose, "MRGate", "CDL");

			byte[] command = new byte[2];
			command[0] = (byte)MobilityMessageBase.MsgTypes.LEDEvent;

			byte lamps = 0;

			// Each colour bit is only set when onOff is true. Passing false therefore sends an
			// all-off lamp byte whatever colours were given.
			if ((colors & KeyboardLights.Green) != 0 && onOff)
			{
				lamps |= (byte)LedState.Green;
			}

			if ((colors & KeyboardLights.Yellow) != 0 && onOff)
			{
				lamps |= (byte)LedState.Yellow;
			}

			if ((colors & KeyboardLights.Red) != 0 && onOff)
			{
				lamps |= (byte)LedState.Red;
			}

			command[1] = lamps;

			Command(command);
		}
	}

	/// <summary>
	/// This class wraps a MobileReaderGate device into
	/// a TorvoZo.Device for standard use throughout TorvoZoCore.
	/// </summary>
	public class MobileReaderGateDevice : TicketReaderFamilyDevice, IMobileReaderGateDevice
	{
		// ***************************************************
		// This class provides all device specific attributes.
		// ***************************************************
		#region Constructors/Destructor
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public MobileReaderGateDevice()
			: base()
		{
		}

		public MobileReaderGateDevice(MobileReaderGateConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config");
			}

			Configuration = config;
			Name = config.Name;
		}
		#endregion


		#region IDevice Members

		protected override DeviceConfig CreateDefaultConfig()
		{
			return new MobileReaderGateConfig();
		}


		public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
		{
			return new MobileReaderGateDeviceSO(config);
		}

		/// <summary>
		/// Gets a reference to mobility service object device being attached to this device object.
		/// </summary>
		private MobileReaderGateDeviceSO SO
		{
			get { return (MobileReaderGateDeviceSO)DeviceSO; }
		}


		protected override void OnDeviceAttach(DeviceSO deviceSO)
		{
			if (deviceSO == null)
			{
				throw new ArgumentNullException("deviceSO");
			}

			// Attach and detach both accept only the matching service-object type, so the SO cast
			// stays valid.
			if (!(deviceSO is MobileReaderGateDeviceSO))
			{
				throw new InvalidOperationException("Wrong device type, must be of type 'MobileReaderGateDeviceSO'");
			}

			base.OnDeviceAttach(deviceSO);
		}
		protected override void OnDeviceDetach(DeviceSO deviceSO)
		{
			if (deviceSO == null)
			{
				throw new ArgumentNullException("deviceSO");
			}

			if (!(deviceSO is MobileReaderGateDeviceSO))
			{
				throw new InvalidOperationException("Wrong device type, must be of type 'MobileReaderGateDeviceSO'");
			}

			base.OnDeviceDetach(deviceSO);
		}

		protected override void OnDeviceClaimed()
		{
			base.OnDeviceClaimed();
		}

		protected override void OnDeviceReleased()
		{
			base.OnDeviceReleased();
		}
		#endregion

		#region IMobilityDevice Members
		public int ChargeState
		{
			get
			{
				// The device must be initialised before the service object is used.
				CheckInitialized();
				return SO.ChargeState;
			}
		}

		#endregion
	}

	// ******************************************************
	// This class provides all standard device attributes.
	// In this case the source is taken from the currently
	// active MobileReaderGate device to detect 'special' subtypes.
	// ******************************************************
	public class MobileReaderGateDeviceSO : TicketReaderFamilyDeviceSO
	{
		#region Constructors/Destructor

		private MobileReaderGateDeviceSO()
		{
		}

		public MobileReaderGateDeviceSO(Communication comm)
		{
			_theDevice = new MobileReaderGate(comm);

			// The data-carrier access is built on the new device's Bll4Device. BaseDeviceConnect
			// rebuilds it after each connect.
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(((MobileReaderGate)_theDevice).Bll4Device);

			// Init device specific config properties (if not initialized)
			if (Settings.Default.MobileReaderGateProperties == null)
			{
				Settings.Default.MobileReaderGateProperties = new StringDictionary();
			}
		}

		public MobileReaderGateDeviceSO(DeviceConfig config)
		{
			_theDevice = new MobileReaderGate(config);
			// Init device specific config properties (if not initialized)
			if (Settings.Default.MobileReaderGateProperties == null)
			{
				Settings.Default.MobileReaderGateProperties = new StringDictionary();
			}
		}
		#endregion

		/// <summary>
		/// Gets the current configuration of this device.
		/// </summary>
		/// <value>MobileReaderGate configuration values</value>
		private MobileReaderGateConfig MyActiveConfig
		{
			get
			{
				return (MobileReaderGateConfig)ActiveConfig;
			}
		}

		/// <summary>
		/// Returns true if the profided communication interface
		/// is valid for a MobileReaderGate device.
		/// </summary>
		/// <param name="comm">Communication interface to be checked.</param>
		/// <returns>true if the communication interface is valid</returns>
		public override bool IsValidDeviceComm(Communication comm)
		{
			// Only the SIO450 simple protocol is accepted as a link to this device.
			return (comm is TorvoZoSIO450SimpleProtocol);
		}

		/// <summary>
		/// Attaches to the MobileReaderGate class.
		/// Just call its standard attach method.
		/// </summary>
		protected override void BaseDeviceConnect()
		{
			TorvoZo.Common.Trace.Trace.Write("MobileReaderGateDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, "MRGate", "CDL");

			_theDevice.Connect();

			// The data-carrier access is recreated after Connect, because Connect can replace the
			// communication stack.
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(((MobileReaderGate)_theDevice).Bll4Device);

			TorvoZo.Common.Trace.Trace.Write("MobileReaderGateDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, "MRGate", "CDL");
		}

		/// <summary>
		/// Apply the specified configuration. This function is usually
		/// called within the 'xxxDevice.ApplyConfig' member.
		/// </summary>
		/// <param name="config"></param>
		protected override void ApplyConfig(DeviceConfig config)
		{
			// Values of the app.config do not necessarily have to be transferred to DeviceSO
			// because they have already been assigned to the underlying guard device.
			// In fact, they are registered/attached and may or may not be connected.
			// Calling 'Connect' will check whether a valid device is physically available.

			// validate config
			if (config == null)
			{
				throw new ArgumentNullException("config", "config must not be a null instance");
			}

			// Unlike the device class, a wrong config type here raises ArgumentException.
			if (!(config is MobileReaderGateConfig))
			{
				throw new ArgumentException("Specified configuration must be of type MobileReaderGateConfig", "config");
			}

			base.ApplyConfig(config);
		}

		protected override void OnDeviceConnected()
		{
			base.OnDeviceConnected();
		}

		#region IMobilityDevice Members
		public int ChargeState
		{
			get
			{
				return ((MobileReaderGate)_theDevice).GetChargeState();
			}
		}

		#endregion

		#region IFirmwareOwner members
		public override FileFilterCollection CreateFirmwareFileNameFilter()
		{
			return new FileFilterCollection
			{
				new FileFilter("MobileReader.Gate firmware (KB*.o70)",   "KB??????.o70"),
				new FileFilter("MobileReader.Gate bootloader (KB*.b70)", "KB??????.b70"),
				new FileFilter("MobileReader.Gate script (*.p70)", "????????????.p70")
			};
		}

		public override bool IsFirmwareFileNameCorrect(string fileName)
		{
			bool ret = false;
			string newName = System.IO.Path.GetFileName(fileName);

			// check for boot loader filename (KB*.b70 || KB*.o70)
			if (newName.StartsWith("KB", StringComparison.OrdinalIgnoreCase) && newName.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
			{
				ret = true;
			}	// appl.
			else if (newName.StartsWith("KB", StringComparison.OrdinalIgnoreCase) && newName.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
			{
				ret = true;
			}
			// check for script filename (*.p70)
			else if (newName.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
			{
				ret = true;
			}

			return ret;
		}
		#endregion

		public override bool CanHandleFirmwareFile(string fileName)
		{
			return CanHandleFirmwareFileSD803(fileName);
		}

		private bool CanHandleFirmwareFileSD803(string fileName)
		{
			bool result = false;

			string caseInsensetiveFileName = System.IO.Path.GetFileName(fileName);

			// check for boot loader filename (*.b70)
			if (caseInsensetiveFileName.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
			{
				result = true;
			}
			// check for app loader filename (*.o70)
			else if (caseInsensetiveFileName.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
			{
				result = true;
			}
			// check for script filename (*.p70)
			else if (caseInsensetiveFileName.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
			{
				// SD803 has a boot loader version >= 1.0.14 and therefore supports S4 script protocol
				if (_theDevice.BootloaderVersionInfo != null &&
					_theDevice.BootloaderVersionInfo.FwVersion >= new System.Version(1, 0, 14))
				{
					result = true;
				}
			}
			return result;
		}

		public override System.Collections.ObjectModel.Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, System.IO.SearchOption searchOption)
		{
			if (string.IsNullOrEmpty(directoryName))
			{
				throw new ArgumentNullException("directoryName");
			}

			// A missing directory is rejected instead of returning an empty result.
			if (!System.IO.Directory.Exists(directoryName))
			{
				throw new ArgumentException("directoryName");
			}

			System.Collections.ObjectModel.Collection<FirmwareUpdate> collection = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();

			System.Collections.ObjectModel.Collection<FirmwareUpdate> boot = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
			System.Collections.ObjectModel.Collection<FirmwareUpdate> appl = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
			System.Collections.ObjectModel.Collection<FirmwareUpdate> script = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();

			// boot
			if (((MobileReaderGate)_theDevice).BootloaderVersionInfo != null)
			{
				var miniNEWBootVersion = ((MobileReaderGate)_theDevice).BootloaderVersionInfo.FwVersion;
				// miniNEWBootVersion = miniNEWBootVersion + 0.09.0
				miniNEWBootVersion = new System.Version(miniNEWBootVersion.Major, miniNEWBootVersion.Minor + 9, miniNEWBootVersion.Build);
				boot = DeviceHelper.CollectFirmwareUpdate("MobileReader.Gate Boot",   "KB", "??????", ".b70", directoryName, searchOption, miniNEWBootVersion);
			}


			// appl
			appl = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
			if (((MobileReaderGate)_theDevice).ApplicationVersionInfo != null)
			{
				var miniNEWAppVersion = ((MobileReaderGate)_theDevice).ApplicationVersionInfo.FwVersion;
				appl = DeviceHelper.CollectFirmwareUpdate("MobileReader.Gate Appl",   "KB", "??????", ".o70", directoryName, searchOption, miniNEWAppVersion);
			}

			// script
			script = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
			// Script updates use the same boot-loader gate as CanHandleFirmwareFile. Without an
			// installed script version, the minimum is 0.0.0, so any found script qualifies.
			if (((MobileReaderGate)_theDevice).BootloaderVersionInfo != null &&
				((MobileReaderGate)_theDevice).BootloaderVersionInfo.FwVersion >= new System.Version(1, 0, 14))
			{
				System.Version NEWScriptVersion = new System.Version(0, 0, 0);
				if (((MobileReaderGate)_theDevice).ScriptPackageVersionInfo != null)
				{
					NEWScriptVersion = ((MobileReaderGate)_theDevice).ScriptPackageVersionInfo.PackageVersion;
				}
				script = DeviceHelper.CollectFirmwareUpdate("MobileReader.Gate Script",   "??????", "??????", ".p70", directoryName, searchOption, NEWScriptVersion);
			}

			// Updates are returned in the order boot, application, script.
			foreach (FirmwareUpdate update in boot)
			{
				collection.Add(update);
			}

			foreach (FirmwareUpdate update in appl)
			{
				collection.Add(update);
			}

			foreach (FirmwareUpdate update in script)
			{
				collection.Add(update);
			}

			return collection;
		}


		public override System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directoryName, System.IO.SearchOption searchOption, bool useDirectoryVersion)
		{
			return CheckFirmwareUpdateSD80x(directoryName, searchOption, useDirectoryVersion);
		}


		protected override void ReconnectForDownload()
		{
			try
			{
				// The first phase makes five quick attempts one second apart. Only DeviceException
				// is retried; any other error ends the reconnect at once.
				int NoOfAutoConnectAttempts = 5;
				// 1) try to reconnect 5 times in succession
				while (NoOfAutoConnectAttempts > 0)
				{
					try
					{
						((MobileReaderGate)_theDevice).Connect();
						break;
					}
					catch (DeviceException)
					{
						System.Threading.Thread.Sleep(1000);
					}
					NoOfAutoConnectAttempts--;
				}

				// 2) if no success (the device is not online immediate), wait for it to be switched on manually
				if (!((MobileReaderGate)_theDevice).IsConnected())
				{
					// The UI is asked to prompt for a manual switch-on at 0 percent before the
					// long wait starts.
					OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.ManualSwitchOn, 0.0));
					NoOfAutoConnectAttempts = 240;
					while (NoOfAutoConnectAttempts > 0)
					{
						try
						{
							((MobileReaderGate)_theDevice).Connect();
							break;
						}
						catch (DeviceException)
						{
							System.Threading.Thread.Sleep(1000);
							// The last of the 240 attempts rethrows the connect error. This
							// happens after its one-second sleep, so the manual wait lasts roughly
							// four minutes before the download gives up.
							if (NoOfAutoConnectAttempts <= 1)
							{
								// finally rethrow exception if no success
								throw;
							}
						}
						NoOfAutoConnectAttempts--;
					}
				}
			}
			finally
			{
				// 3) if success (the device is online) go ahead with download
				// inform UI about success - user may switch off now and continue
				OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.ManualSwitchOn, 100.0));
			}
		}
	}
}
