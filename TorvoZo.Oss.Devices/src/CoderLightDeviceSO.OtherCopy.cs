/*
 * Adapts a CoderLight device and its bll4 sub-device to the OposDeviceSO service-object base. It
 * connects the device, applies configuration records, reports capabilities, polls antennas for
 * data carriers and manages firmware for both the main unit and the bll4 sub-device. Firmware
 * handling is a pipeline: file names are filtered and checked per device type,
 * CollectFirmwareUpdate gathers candidate files, CheckFirmwareUpdate picks the ones to install,
 * and UpdateFirmware routes each file to the main or the bll4 download path. Both download paths
 * hold a device lock, raise Enter, Download, Reconnect and Exit notifications in that order, then
 * reconnect and reapply the active configuration.
 */
using System;
using System.Collections.Generic; // for List
using System.Collections.ObjectModel; // for Collection
using System.Collections.Specialized; // for StringDictionary
using System.Diagnostics; // for TraceLevel
using System.Drawing; // for Image
using System.Globalization; // for CultureInfo
using System.IO; // for StreamReader
using System.IO.Ports; // for SerialPortInterface
using System.Text; // for Encoding
using System.Threading; // for Thread

using TorvoZo.Communications; // for Communication
using TorvoZo.Common.Trace; // for TorvoZo.Common.Trace.Trace
using Trace = TorvoZo.Common.Trace.Trace;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing; // for TicketMediaType
using TorvoZo.Oss.Common.Time; // for TimeHelper
using TorvoZo.Oss.DataCarriers; // for IDataCarrierAccess

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Native OPOS Service Object class for TorvoZo IP Bus devices.
	/// </summary>
	public class CoderLightDeviceSO : OposDeviceSO
	{
		/// <summary>
		/// Private default constructor to forbid default instances.
		/// </summary>
		private CoderLightDeviceSO()
		{
		}

		/// <summary>
		/// Constructor for subclass instances.
		/// </summary>
		/// <param name="comm">Transport used for communication.</param>
		public CoderLightDeviceSO(Communication comm)
		{
			// The comm constructor builds the data-carrier access at once from the new device's
			// Bll4Device, and BaseDeviceConnect builds it again after every connect.
			_theDevice = new CoderLight(comm);
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(((CoderLight)_theDevice).Bll4Device);
			// Both constructors make sure the shared CoderLightProperties setting holds a
			// dictionary, so neither of them leaves it null.
			if (TorvoZo.Oss.Devices.Properties.Settings.Default.CoderLightProperties == null)
			{
				TorvoZo.Oss.Devices.Properties.Settings.Default.CoderLightProperties = new StringDictionary();
			}
		}

		/// <summary>
		/// Constructor for subclass instances.
		/// </summary>
		/// <param name="config">Configuration with which this device is opened with.</param>
		public CoderLightDeviceSO(DeviceConfig config)
		{
			// Unlike the comm constructor, this one leaves _bll4DataCarrierAccess unset until
			// BaseDeviceConnect runs, so AutoScan3 with the external antenna needs a connect
			// first.
			_theDevice = new CoderLight(config);
			if (TorvoZo.Oss.Devices.Properties.Settings.Default.CoderLightProperties == null)
			{
				TorvoZo.Oss.Devices.Properties.Settings.Default.CoderLightProperties = new StringDictionary();
			}
		}

		#region OposDeviceSO methods to inherit

		/// <summary>
		/// Connects this device.
		/// </summary>
		protected override void BaseDeviceConnect()
		{
			Trace.Write("CoderLightDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, "CoderLight", "CDL");
			_theDevice.Connect();
			// The access wrapper is recreated after Connect, so it always wraps the Bll4Device the
			// device holds once the connect has finished.
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(((CoderLight)_theDevice).Bll4Device);
			Trace.Write("CoderLightDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, "CoderLight", "CDL");
		}

		/// <summary>
		/// Applies the given device configuration to this device.
		/// </summary>
		/// <param name="config">Configuration with which this device is opened with.</param>
		protected override void ApplyConfig(DeviceConfig config)
		{
			// Validation runs before the entry trace, so a null or wrong-typed config throws
			// without being logged. Only a CoderLightConfig is accepted because its records are
			// handed to DeviceHelper.
			if (config == null)
				throw new ArgumentNullException("config", "config must not be a null instance");

			CoderLightConfig cfg = config as CoderLightConfig;
			if (cfg == null)
				throw new ArgumentException("Specified configuration must be of type CoderLightConfig", "config");

			Trace.Write("CoderLightDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, "CoderLight", "CDL");

			// In download (boot kernel) state nothing is applied, not even the base configuration.
			// The method only warns and returns, so callers get no error.
			if (_theDevice.DeviceState == DeviceState.Download)
			{
				Trace.Write("CoderLightDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, "CoderLight", "CDL");
				return;
			}

			try
			{
				// The base settings are applied before the config record collection is checked
				// against the bll4 sub-device. A failure in either step is traced and rethrown
				// unchanged, which skips the finished trace.
				base.ApplyConfig(config);

				DeviceHelper.CheckAndUpdateConfigRecordCollection(cfg, _theDevice.Bll4Device, "CoderLight");
			}
			catch (Exception ex)
			{
				Trace.WriteException("CoderLightDeviceSO.ApplyConfig()", ex, "CoderLight", "CDL");
				throw;
			}

			Trace.Write("CoderLightDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, "CoderLight", "CDL");
		}

		/// <summary>
		/// Creates the device capabilites.
		/// </summary>
		/// <returns>Currently supported capabilites of this device.</returns>
		protected override DeviceCapabilities CreateDeviceCapabilities()
		{
			DeviceCapabilities result = new DeviceCapabilities();

			// A device that is not alive, or one in download state, gets no functions, equipment
			// or positions, only the printing capabilities set below.
			if (_theDevice.IsAlive() && (_theDevice.DeviceState != DeviceState.Download))
			{
				// Every bll4-backed function and reader depends on the sub-device having reported
				// its application version. Without it only Dummy ticket production and the print
				// head are announced.
				bool hasBll4ApplVersionInfo = ((_theDevice.Bll4Device != null) && (_theDevice.Bll4Device.ApplicationVersionInfo != null));

				result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Dummy);
				if (hasBll4ApplVersionInfo)
				{
					result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Mifare);
					result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Commercial);
					result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Em4102);
					result.AddDeviceFunctionality(DeviceFunction.EraseTicket, TicketMediaType.Mifare);
					result.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Mifare);
					result.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Commercial);
					result.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Em4102);
				}

				DeviceEquipment equipment = DeviceEquipment.None;
				equipment |= DeviceEquipment.PrintHead;
				if (hasBll4ApplVersionInfo)
				{
					equipment |= DeviceEquipment.KeycardReader;
					equipment |= DeviceEquipment.SwatchReader;
				}
				result.Equipment = equipment;

				// Tickets are fed only manually and ejected only at the front.
				List<TicketPosition> feedPositions = new List<TicketPosition>();
				feedPositions.Add(TicketPosition.Manual);
				result.TicketFeedPositions = feedPositions;

				List<TicketPosition> ejectPositions = new List<TicketPosition>();
				ejectPositions.Add(TicketPosition.Front);
				result.TicketEjectPositions = ejectPositions;
			}

			// Set regardless of device state, so even an unreachable device reports its printing
			// capabilities.
			result.PrintingCaps = CreateTicketPrinterCapabilities();

			return result;
		}

		/// <summary>
		/// Automatically scans until a data carrier is present or timeout has expired.
		/// </summary>
		/// <param name="readUnit">Read unit to be scanned.</param>
		/// <param name="scanTimeout">Scan timeout in [ms].</param>
		/// <returns>Read unit where a data carrier was found.</returns>
		protected override Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int scanTimeout)
		{
			Bll4.ReadUnit temp = Bll4.ReadUnit.None; // Read unit where ticket is detected but might not be take yet.
			Bll4.ReadUnit result = Bll4.ReadUnit.None; // Read unit where ticket is detect and might be taken already.

			DateTime start = DateTime.Now;
			// Polls about every 33 ms until something is found or scanTimeout ms have passed. An
			// external hit is OR-ed in, but the loop leaves on that same pass, so temp ends as
			// None, ExternalAntenna or InternalAntenna.
			do
			{
				if (((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0) && _bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna))
					temp |= Bll4.ReadUnit.ExternalAntenna;
				// An inserted ticket overwrites an external hit from the same pass and ends the
				// loop at once, so the internal antenna wins when both are requested and both see
				// a card.
				if (((readUnit & Bll4.ReadUnit.InternalAntenna) != 0) && (_theDevice as CoderLight).IsTicketInserted())
				{
					temp = Bll4.ReadUnit.InternalAntenna;
					break;
				}
				if (temp != Bll4.ReadUnit.None)
					break;
				Thread.Sleep(33);
			}
			while (!TimeHelper.IsTimeExpired(start, scanTimeout));

			// The extra wait runs only when both antennas were requested and only the external one
			// found a card. A card inserted 400 ms later yields InternalAntenna; one never
			// inserted yields ExternalAntenna after about 950 ms.
			if ((temp == Bll4.ReadUnit.ExternalAntenna) &&
				((readUnit & Bll4.ReadUnit.InternalAntenna) != 0) &&
				((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0))
			{
				// Card seen by the external antenna only: wait a moment whether it gets inserted.
				bool inserted = false;
				DateTime startAgain = DateTime.Now;
				do
				{
					if ((_theDevice as CoderLight).IsTicketInserted())
					{
						inserted = true;
						break;
					}
					Thread.Sleep(33);
				}
				while (!TimeHelper.IsTimeExpired(startAgain, 950));

				result = (inserted ? Bll4.ReadUnit.InternalAntenna : Bll4.ReadUnit.ExternalAntenna);
			}
			else
			{
				// A single-antenna request, an internal hit or a timeout with nothing found (None)
				// is returned as it stands.
				result = temp;
			}

			return result;
		}

		/// <summary>
		/// All three config-record members act on the bll4 sub-device. Get and Set go through the
		/// static Bll4 helpers, while Clear calls the sub-device directly.
		/// </summary>
		public override List<Bll4ConfigRecord> GetConfigRecords()
		{
			return Bll4.GetConfigRecordsFromBll4Device(_theDevice.Bll4Device);
		}

		public override void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
		{
			Bll4.SetConfigRecordsToBll4Device(_theDevice.Bll4Device, configRecords);
		}

		public override void ClearConfigRecords()
		{
			_theDevice.Bll4Device.ClearConfigRecords();
		}

		/// <summary>
		/// Determines whether this is a wireless connection.
		/// </summary>
		/// <returns>True if it is a wireless connetion or false otherwise.</returns>
		public override bool IsWirelessConnection()
		{
			// Fixed to false, so this device type never reports a wireless link.
			return false;
		}

		/// <summary>
		/// Creates the firmware file name filter.
		/// </summary>
		/// <returns>Collection of known firmware file names.</returns>
		public override FileFilterCollection CreateFirmwareFileNameFilter()
		{
			FileFilterCollection result = new FileFilterCollection();

			// The main-unit filter is always present. Bll4 filters are added only when the
			// sub-device has reported its application version and its type is one of the three
			// handled here.
			result.Add(new FileFilter("Coder Light firmware (CL*.o60)", "CL02????*.o60"));

			// bll4 files.
			ExtendedVersionInfo applVersionInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
			if (applVersionInfo != null)
			{
				// The release is formatted as two digits plus four wildcards: a release of 3 gives
				// 03???? and an SD605 filter of KM03????.o70. The SD805 filters ignore the
				// release.
				String releaseFilter = String.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", applVersionInfo.Release);
				if (applVersionInfo.DeviceType == "SD605")
				{
					result.Add(new FileFilter("SD605 firmware (KM*.o70)", "KM" + releaseFilter + ".o70"));
				}
				else if (applVersionInfo.DeviceType == "SD705")
				{
					result.Add(new FileFilter("SD705 firmware (KX*.o70)", "KX" + releaseFilter + ".o70"));
				}
				else if (applVersionInfo.DeviceType == "SD805")
				{
					result.Add(new FileFilter("SD805 firmware (KD*.o70)", "KD??????.o70"));
					result.Add(new FileFilter("SD805 bootloader (KD*.b70)", "KD??????.b70"));
					result.Add(new FileFilter("SD805 script (*.p70)", "????????????.p70"));
				}
			}

			return result;
		}

		public override bool IsFirmwareFileNameCorrect(String fileName)
		{
			bool result = IsFirmwareFileNameCorrectMain(fileName);
			result |= IsFirmwareFileNameCorrectBll4(fileName);
			return result;
		}

		private bool IsFirmwareFileNameCorrectMain(String fileName)
		{
			bool result = false;

			String fn = Path.GetFileName(fileName);
			// Matching is case-insensitive and looks only at the CL02 start and the o60 end of the
			// bare file name, so the directory part of fileName plays no part.
			if (fn.StartsWith("CL02", StringComparison.OrdinalIgnoreCase) &&
				fn.EndsWith("o60", StringComparison.OrdinalIgnoreCase))
				result = true;

			return result;
		}

		private bool IsFirmwareFileNameCorrectBll4(String fileName)
		{
			bool result = false;

			// bll4 files
			ApplicationVersionInfo applVersionInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
			// Without application version info, or with a device type not listed here, no bll4
			// file name is valid.
			if (applVersionInfo != null)
			{
				if (applVersionInfo.DeviceType == "SD605")
				{
					result = IsFirmwareFileNameCorrectSD605(fileName);
				}
				else if (applVersionInfo.DeviceType == "SD705")
				{
					result = IsFirmwareFileNameCorrectSD705(fileName);
				}
				else if (applVersionInfo.DeviceType == "SD805")
				{
					result = IsFirmwareFileNameCorrectSD805(fileName);
				}
			}

			return result;
		}

		private bool IsFirmwareFileNameCorrectSD605(String fileName)
		{
			bool result = false;

			String fn = Path.GetFileName(fileName);
			if (fn.StartsWith("KM", StringComparison.OrdinalIgnoreCase) &&
				fn.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
				result = true;

			return result;
		}

		private bool IsFirmwareFileNameCorrectSD705(String fileName)
		{
			bool result = false;

			String fn = Path.GetFileName(fileName);
			if (fn.StartsWith("KX", StringComparison.OrdinalIgnoreCase) &&
				fn.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
				result = true;

			return result;
		}

		private bool IsFirmwareFileNameCorrectSD805(String fileName)
		{
			bool result = false;

			String fn = Path.GetFileName(fileName);
			// An SD805 accepts KD bootloader (b70) and KD application (o70) files, plus any name
			// ending in p70 whatever its start.
			if (fn.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
				fn.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
				result = true;
			else if (fn.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
				fn.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
				result = true;
			else if (fn.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
				result = true;

			return result;
		}

		/// <summary>
		/// CanHandleFirmwareFileMain returns true for any name, so this result is true whenever the
		/// bll4 check returns rather than throws.
		/// </summary>
		public override bool CanHandleFirmwareFile(String fileName)
		{
			bool result = CanHandleFirmwareFileMain(fileName);
			result |= CanHandleFirmwareFileBll4(fileName);
			return result;
		}

		private bool CanHandleFirmwareFileMain(String fileName)
		{
			return true;
		}

		private bool CanHandleFirmwareFileBll4(String fileName)
		{
			bool result = false;

			// bll4 files
			if (_theDevice.Bll4Device.ApplicationVersionInfo != null)
			{
				if (_theDevice.Bll4Device.ApplicationVersionInfo.DeviceType == "SD805")
				{
					result = CanHandleFirmwareFileSD805(fileName);
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		private bool CanHandleFirmwareFileSD805(String fileName)
		{
			bool result = false;

			String fn = Path.GetFileName(fileName);
			if (fn.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
			{
				result = true;
			}
			else if (fn.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
			{
				result = true;
			}
			else if (fn.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
			{
				// Script packages (p70) are accepted only when the bootloader reports version
				// 1.0.6 or later. A missing bootloader version rejects them.
				if ((_theDevice.Bll4Device.BootloaderVersionInfo != null) && (_theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6)))
					result = true;
			}

			return result;
		}

		/// <summary>
		/// Collects firmware updates from the given directory and subdirectories, the last level
		/// of subdirectories are interpreted as version numbers.
		/// </summary>
		/// <param name="directoryName">Directory to search.</param>
		/// <param name="searchOption">Search only in top directory or also subdirectories.</param>
		/// <returns>Collection of firmware updates.</returns>
		public override Collection<FirmwareUpdate> CollectFirmwareUpdate(String directoryName, SearchOption searchOption)
		{
			// An empty name throws ArgumentNullException and a missing directory throws
			// ArgumentException, both before any search.
			if (String.IsNullOrEmpty(directoryName))
				throw new ArgumentNullException("directoryName");
			if (!Directory.Exists(directoryName))
				throw new ArgumentException("directoryName");

			Collection<FirmwareUpdate> result = new Collection<FirmwareUpdate>();

			// Main-unit candidates come first in the result, followed by bll4 boot, application
			// and script candidates in that order. CheckFirmwareUpdate selects from this combined
			// list.
			Collection<FirmwareUpdate> firmwareUpdateMain = CollectFirmwareUpdateMain(directoryName, searchOption);
			Collection<FirmwareUpdate> firmwareUpdateBll4 = CollectFirmwareUpdateBll4(directoryName, searchOption);
			foreach (FirmwareUpdate fu in firmwareUpdateMain)
				result.Add(fu);
			foreach (FirmwareUpdate fu in firmwareUpdateBll4)
				result.Add(fu);

			return result;
		}

		private Collection<FirmwareUpdate> CollectFirmwareUpdateMain(String directoryName, SearchOption searchOption)
		{
			if (String.IsNullOrEmpty(directoryName))
				throw new ArgumentNullException("directoryName");

			// Main-unit files are searched as CL02????*.o60 and compared with the Version
			// property. This overload passes no sub-device id, unlike the bll4 calls that pass 31,
			// and FilterFirmwareUpdateMain picks only entries whose SubDeviceId is null.
			return DeviceHelper.CollectFirmwareUpdate("Coder Light", "CL", "02????*", ".o60", directoryName, searchOption, Version);
		}

		private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4(String directoryName, SearchOption searchOption)
		{
			// The bll4 collectors need a sub-device, so a null Bll4Device stops the whole
			// collection with InvalidOperationException.
			if (_theDevice.Bll4Device == null)
				throw new InvalidOperationException("bll4 subdevice must not be null.");

			Collection<FirmwareUpdate> result = new Collection<FirmwareUpdate>();

			Collection<FirmwareUpdate> bll4BootFu = CollectFirmwareUpdateBll4Boot(directoryName, searchOption);
			Collection<FirmwareUpdate> bll4ApplFu = CollectFirmwareUpdateBll4Appl(directoryName, searchOption);
			Collection<FirmwareUpdate> bll4ScriptFu = CollectFirmwareUpdateBll4Script(directoryName, searchOption);
			foreach (FirmwareUpdate fu in bll4BootFu)
				result.Add(fu);
			foreach (FirmwareUpdate fu in bll4ApplFu)
				result.Add(fu);
			foreach (FirmwareUpdate fu in bll4ScriptFu)
				result.Add(fu);

			return result;
		}

		private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Boot(String directoryName, SearchOption searchOption)
		{
			if (_theDevice.Bll4Device == null)
				throw new InvalidOperationException("bll4 subdevice must not be null.");

			Collection<FirmwareUpdate> result = new Collection<FirmwareUpdate>();

			BootloaderVersionInfo bootVersionInfo = _theDevice.Bll4Device.BootloaderVersionInfo;
			if (bootVersionInfo != null)
			{
				// An empty prefix from the sub-device means no boot files are searched, and an
				// empty collection is returned.
				String prefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(bootVersionInfo);
				if (!String.IsNullOrEmpty(prefix))
				{
					String filePrefix = String.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", bootVersionInfo.Release);
					Version fullFileVersion = bootVersionInfo.FwVersion;
					// The installed boot version is shifted by nine minor steps before comparison;
					// bootloader 1.0.6, for example, is compared as 1.9.6. Files are searched as
					// prefix, two-digit release, four wildcards and .b70 under sub-device id 31.
					fullFileVersion = new Version(fullFileVersion.Major, fullFileVersion.Minor + 9, fullFileVersion.Build);
					result = DeviceHelper.CollectFirmwareUpdate(bootVersionInfo.DeviceType + " Boot", 31, prefix, filePrefix, ".b70", directoryName, searchOption, fullFileVersion);
				}
			}

			return result;
		}

		private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Appl(String directoryName, SearchOption searchOption)
		{
			if (_theDevice.Bll4Device == null)
				throw new InvalidOperationException("bll4 subdevice must not be null.");

			Collection<FirmwareUpdate> result = new Collection<FirmwareUpdate>();

			ApplicationVersionInfo applVersionInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
			if (applVersionInfo != null)
			{
				String prefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(applVersionInfo);
				if (!String.IsNullOrEmpty(prefix))
				{
					// Application files use the same prefix and release pattern as boot files, but
					// with the .o70 extension and the reported firmware version unchanged.
					String filePrefix = String.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", applVersionInfo.Release);
					Version fullFileVersion = applVersionInfo.FwVersion;
					result = DeviceHelper.CollectFirmwareUpdate(applVersionInfo.DeviceType + " Appl", 31, prefix, filePrefix, ".o70", directoryName, searchOption, fullFileVersion);
				}
			}

			return result;
		}

		private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Script(String directoryName, SearchOption searchOption)
		{
			if (_theDevice.Bll4Device == null)
				throw new InvalidOperationException("bll4 subdevice must not be null.");

			Collection<FirmwareUpdate> result = new Collection<FirmwareUpdate>();

			ApplicationVersionInfo applVersionInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
			if (applVersionInfo != null)
			{
				String applicationType = applVersionInfo.DeviceType;
				if (_theDevice.Bll4Device.BootloaderVersionInfo != null)
				{
					// Script packages are looked for only on an SD805 (compared case-insensitively
					// here) whose bootloader is 1.0.6 or later, matching
					// CanHandleFirmwareFileSD805.
					if ((_theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6)) && applicationType.Equals("SD805", StringComparison.OrdinalIgnoreCase))
					{
						// When the sub-device reports no script package, 0.0.0 is used as the
						// installed version.
						Version version = new Version(0, 0, 0);
						if (_theDevice.Bll4Device.ScriptPackageVersionInfo != null)
						{
							version = _theDevice.Bll4Device.ScriptPackageVersionInfo.PackageVersion;
						}
						// Wildcards are passed for both name parts, so narrowing to the reported
						// package prefix is left to FilterFirmwareUpdateBll4 in
						// CheckFirmwareUpdate.
						result = DeviceHelper.CollectFirmwareUpdate(applicationType + " Script", 31, "??????", "??????", ".p70", directoryName, searchOption, version);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Checks for firmware updates.
		/// </summary>
		/// <param name="directory">The firmware update directory.</param>
		/// <param name="searchOption">Search only in top directory or also subdirectories.</param>
		/// <param name="useDirectoryVersion">If true, search firmware update only in firmware directory with specified version or otherwise also in backup directories.</param>
		/// <returns>Collection of firmware updates actually available.</returns>
		public override Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, Boolean useDirectoryVersion)
		{
			Collection<FirmwareUpdate> result = new Collection<FirmwareUpdate>();

			// CollectFirmwareUpdate validates the directory, so an empty or missing directory
			// throws here before any selection.
			Collection<FirmwareUpdate> allUpdates = CollectFirmwareUpdate(directory, searchOption);

			// select main updates
			FirmwareUpdate selectedMainFu = FilterFirmwareUpdateMain(allUpdates, useDirectoryVersion);
			if (selectedMainFu != null)
				result.Add(selectedMainFu);

			// select bll4 updates
			FirmwareUpdate bll4BootFu = FilterFirmwareUpdateBll4(allUpdates, "b70", useDirectoryVersion);
			FirmwareUpdate bll4ApplFu = FilterFirmwareUpdateBll4(allUpdates, "o70", useDirectoryVersion);
			FirmwareUpdate bll4ScriptFu = FilterFirmwareUpdateBll4(allUpdates, _theDevice.Bll4Device.ScriptPackageVersionInfo, useDirectoryVersion);

			ApplicationVersionInfo applVersionInfo = _theDevice.Bll4Device.ApplicationVersionInfo;
			ScriptPackageVersionInfo scriptVersionInfo = _theDevice.Bll4Device.ScriptPackageVersionInfo;
			// The final bll4 choice, including which of the three candidates end up in the result,
			// is made by FilterFirmwareUpdatesSd80x, which also receives the full candidate list.
			foreach (FirmwareUpdate fu in _theDevice.Bll4Device.FilterFirmwareUpdatesSd80x(applVersionInfo, scriptVersionInfo, bll4BootFu, bll4ApplFu, bll4ScriptFu, allUpdates))
				result.Add(fu);

			return result;
		}

		private FirmwareUpdate FilterFirmwareUpdateMain(Collection<FirmwareUpdate> allFirmwareUpdates, Boolean useDirectoryVersion)
		{
			FirmwareUpdate result = null;

			FirmwareUpdate firmwareUpdateToSelect = null;
			// Only entries without a sub-device id whose full path contains 24MHZ in any case are
			// considered. Versions with a minor of 90 or more are skipped in both modes.
			foreach (FirmwareUpdate fu in allFirmwareUpdates)
			{
				if ((fu.SubDeviceId == null) && fu.FullFileName.ToUpperInvariant().Contains("24MHZ"))
				{
					// Without useDirectoryVersion only files newer than the installed firmware
					// compete; with it every version competes, so a downgrade can win. The highest
					// version wins: installed 2.5 with files 2.4, 2.6 and 2.91 gives 2.6 either
					// way, and with only 2.4 present, 2.4 is chosen only when useDirectoryVersion
					// is true.
					if ((!useDirectoryVersion) && (fu.FileVersion > fu.InstalledFirmwareVersion))
					{
						// Versions with a minor number of 90 or higher do not belong
						// to the main firmware and must be ignored here!
						if (((firmwareUpdateToSelect == null) || (fu.FileVersion > firmwareUpdateToSelect.FileVersion)) && (fu.FileVersion.Minor < 90))
							firmwareUpdateToSelect = fu;
					}
					else
					{
						if (useDirectoryVersion)
						{
							if (((firmwareUpdateToSelect == null) || (fu.FileVersion > firmwareUpdateToSelect.FileVersion)) && (fu.FileVersion.Minor < 90))
								firmwareUpdateToSelect = fu;
						}
					}
				}
			}
			if (firmwareUpdateToSelect != null)
			{
				// A winner equal to the installed version is dropped, so null means there is
				// nothing to install.
				if (firmwareUpdateToSelect.FileVersion != firmwareUpdateToSelect.InstalledFirmwareVersion)
					result = firmwareUpdateToSelect;
			}

			return result;
		}

		private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, String fileExtension, Boolean useDirectoryVersion)
		{
			FirmwareUpdate result = null;

			FirmwareUpdate firmwareUpdateToSelect = null;
			foreach (FirmwareUpdate fu in fus)
			{
				// Bll4 candidates must carry sub-device id 31 and the given extension. Otherwise
				// the rules match FilterFirmwareUpdateMain, except that no minor-version limit
				// applies.
				if (fu.SubDeviceId != null)
				{
					if (fu.SubDeviceId.Value == 31)
					{
						if (fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
						{
							if ((!useDirectoryVersion) && (fu.FileVersion > fu.InstalledFirmwareVersion))
							{
								if ((firmwareUpdateToSelect == null) || (fu.FileVersion > firmwareUpdateToSelect.FileVersion))
									firmwareUpdateToSelect = fu;
							}
							else
							{
								if (useDirectoryVersion)
								{
									if ((firmwareUpdateToSelect == null) || (fu.FileVersion > firmwareUpdateToSelect.FileVersion))
										firmwareUpdateToSelect = fu;
								}
							}
						}
					}
				}
			}
			if (firmwareUpdateToSelect != null)
			{
				if (firmwareUpdateToSelect.FileVersion != firmwareUpdateToSelect.InstalledFirmwareVersion)
					result = firmwareUpdateToSelect;
			}

			return result;
		}

		private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, ScriptPackageVersionInfo srcriptVersionInfo, Boolean useDirectoryVersion)
		{
			FirmwareUpdate result = null;
			// Without script package info there is no prefix to match, so no script candidate is
			// chosen.
			if (srcriptVersionInfo != null)
				result = FilterFirmwareUpdateBll4(fus, srcriptVersionInfo.PackagePrefix, "p70", useDirectoryVersion);
			return result;
		}

		private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, String filePrefix, String fileExtension, Boolean useDirectoryVersion)
		{
			FirmwareUpdate result = null;

			FirmwareUpdate firmwareUpdateToSelect = null;
			foreach (FirmwareUpdate fu in fus)
			{
				if (fu.SubDeviceId != null)
				{
					if (fu.SubDeviceId.Value == 31)
					{
						// Same selection as the extension overload, except that the file name must
						// also start with the package prefix, compared case-insensitively.
						if (fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase) && fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
						{
							if ((!useDirectoryVersion) && (fu.FileVersion > fu.InstalledFirmwareVersion))
							{
								if ((firmwareUpdateToSelect == null) || (fu.FileVersion > firmwareUpdateToSelect.FileVersion))
									firmwareUpdateToSelect = fu;
							}
							else
							{
								if (useDirectoryVersion)
								{
									if ((firmwareUpdateToSelect == null) || (fu.FileVersion > firmwareUpdateToSelect.FileVersion))
										firmwareUpdateToSelect = fu;
								}
							}
						}
					}
				}
			}
			if (firmwareUpdateToSelect != null)
			{
				if (firmwareUpdateToSelect.FileVersion != firmwareUpdateToSelect.InstalledFirmwareVersion)
					result = firmwareUpdateToSelect;
			}

			return result;
		}

		/// <summary>
		/// Updates the firmware.
		/// </summary>
		/// <param name="firmwareUpdate">Firmware update with full file path and version of the firmware software.</param>
		public override void UpdateFirmware(FirmwareUpdate firmwareUpdate)
		{
			if (firmwareUpdate == null)
				throw new ArgumentNullException("firmwareUpdate");

			// Sub-device 31 goes to the bll4 path; every other id, including 0 and a missing id,
			// goes to the main path.
			if ((firmwareUpdate.SubDeviceId != null) && (firmwareUpdate.SubDeviceId.Value == 31))
				UpdateFirmwareBll4(firmwareUpdate.FullFileName);
			else if (firmwareUpdate.SubDeviceId != null && (firmwareUpdate.SubDeviceId.Value == 0))
				UpdateFirmwareMain(firmwareUpdate.FullFileName);
			else
				UpdateFirmwareMain(firmwareUpdate.FullFileName);
		}

		/// <summary>
		/// Updates the firmware.
		/// </summary>
		/// <param name="fileName">Firmware software file to download.</param>
		public override void UpdateFirmware(String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			if (!File.Exists(fileName))
				throw new FileNotFoundException("firmware file not found", fileName);

			// The file's existence is checked before its name. The main-unit pattern is tried
			// before the bll4 patterns, and a name matching neither is rejected with
			// FirmwareDownloadInvalidFileName.
			if (IsFirmwareFileNameCorrectMain(fileName))
				UpdateFirmwareMain(fileName);
			else if (IsFirmwareFileNameCorrectBll4(fileName))
				UpdateFirmwareBll4(fileName);
			else
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			}
		}

		/// <summary>
		/// Updates the firmware.
		/// </summary>
		/// <param name="fileName">Firmware software file to download.</param>
		/// <param name="subDeviceId">Sub device id.</param>
		public override void UpdateFirmware(String fileName, int subDeviceId)
		{
			if (String.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			// Only ids 31 and 0 are accepted. The chosen update method, not this one, checks that
			// the file exists and that its name fits.
			if (subDeviceId == 31)
				UpdateFirmwareBll4(fileName);
			else if (subDeviceId == 0)
				UpdateFirmwareMain(fileName);
			else
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidSubDevice);
			}
		}

		private void UpdateFirmwareMain(String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			if (!File.Exists(fileName))
				throw new FileNotFoundException("firmware file not found", fileName);
			// The name, handling and overall checks all raise FirmwareDownloadInvalidFileName, so
			// callers cannot tell which one failed.
			if (!IsFirmwareFileNameCorrectMain(fileName))
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			if (!CanHandleFirmwareFileMain(fileName))
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			if (!IsFirmwareFileNameCorrect(fileName))
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);

			Trace.Write("CoderLightDeviceSO.UpdateFirmwareMain() entered", TraceLevel.Verbose, "CoderLight", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "CoderLight", "CDL");

			Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "CoderLight", "CDL");

			// The device lock is held through download, reset and reconnect, so any other code
			// locking the same Synchronizer waits until the update ends.
			lock (_theDevice.Synchronizer)
			{
				try
				{
					// Notifications follow a fixed order: Enter, Download from 0 to 100, Reconnect
					// from 0 to 100, and Exit. The finally blocks send each closing 100 and the
					// Exit even when a step throws.
					OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100));
					Thread.Sleep(100);
					try
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0));
						UpdateFirmwareImpl(fileName);
					}
					catch (Exception ex)
					{
						Trace.WriteException("Error during firmware update!", ex, "CoderLight", "CDL");
						// Any download failure, including one UpdateFirmwareImpl already wrapped,
						// is wrapped again as FirmwareDownloadFailed, and the reset and reconnect
						// steps are skipped.
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					}
					finally
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100));
					}

					// reset the device and wait sufficiently long, so that the main kernel can restart.
					try
					{
						// Errors here are swallowed, so a failed disconnect does not prevent the
						// reconnect trials.
						BaseDevice.Disconnect();
						Thread.Sleep(13000);
					}
					catch (Exception)
					{
					}

					// then reconnect
					try
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0));

						// Makes up to 20 trials, each a disconnect, a 2 s pause, a connect, a 1 s
						// pause, the connected notification and a config reapply. Progress is (20
						// - count) * 5, which is 0 on the first trial and 95 on the twentieth, and
						// only the last trial's failure propagates.
						for (int count = 20; count > 0; count--)
						{
							try
							{
								int percentage = ((20 - count) * 5);
								OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, percentage));

								BaseDevice.Disconnect();
								Thread.Sleep(2000);
								BaseDevice.ConnectImpl();
								Thread.Sleep(1000);

								// send ACK / Online
								OnDeviceConnected();

								DeviceConfig activeConfig = ActiveConfig;
								if (activeConfig != null)
									ApplyConfig(activeConfig);

								Trace.Write("CoderLightDeviceSO.FirmwareUpdate() - Reconnect success, trial count is " + (20 - count).ToString(), TraceLevel.Verbose, "CoderLight", "CDL");
								break;
							}
							catch (Exception)
							{
								if (count <= 1)
									throw;
							}
						}
					}
					catch (Exception ex)
					{
						Trace.WriteException("Error during reconnect after firmware update!", ex, "CoderLight", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					}
					finally
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100));
					}
				}
				finally
				{
					OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100));
					Thread.Sleep(100);
				}

				// These states are set only after a successful download and reconnect, because any
				// exception leaves the lock before reaching them.
				SetDeviceState(_theDevice.DeviceState);
				SetPowerState(PowerState.Online);
				SetDeviceBusyState(DeviceBusyState.Idle);

				// When RaisePowerStateChangedEventAfterFirmwareUpdate is set, power goes offline
				// and then online again 100 ms later, producing an offline/online transition.
				if ((ActiveConfig != null) && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
				{
					SetPowerState(PowerState.OffOrOffline);
					Thread.Sleep(100);
					SetPowerState(PowerState.Online);
				}
			}
			Trace.Write("Firmware update OK!", TraceLevel.Info, "CoderLight", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "CoderLight", "CDL");
			Trace.Write("CoderLightDeviceSO.UpdateFirmwareMain() finished", TraceLevel.Verbose, "CoderLight", "CDL");
		}

		private void UpdateFirmwareImpl(String fileName)
		{
			// send all bytes from file
			Boolean success = false;
			// Makes up to five attempts, each re-entering boot and resending the file from its
			// first line. Once any record has been loaded, success is true and a later error is
			// thrown at once instead of being retried.
			int tryCount = 5;
			int prevPercentage = -1;
			while (!success && (tryCount > 0))
			{
				try
				{
					_theDevice.EnterBoot();
					using (StreamReader reader = new StreamReader(fileName))
					{
						String line;
						while ((line = reader.ReadLine()) != null)
						{
							// The character after S is the record type digit. Only S0, S2 and S8
							// are accepted; any other type aborts the attempt with
							// InvalidDataException.
							Byte recordType = (Byte)(line[1] - '0');
							Byte[] buffer = new Byte[0];
							switch (recordType)
							{
							case 0: //S0
							case 2: //S2
							case 8: //S8
								// Everything after the two-character type is converted with
								// ConvertHexStringToByteArray and placed behind the S and type
								// characters.
								Byte[] payload = ConvertHexStringToByteArray(line.Substring(2));
								// length of payload + 2 (first byte and recordType)
								buffer = new Byte[payload.Length + 2];
								// record starts with 'S' followed by the record type
								buffer[0] = (Byte)'S';
								buffer[1] = (byte)(recordType + '0');
								payload.CopyTo(buffer, 2);
								// kernel has always to have a trailing zero
								buffer[buffer.Length - 1] = 0x00;
								break;
							default:
								throw new InvalidDataException("CoderLightDeviceSO.UpdateFirmware: Unknown type in download file.");
							}
							if ((buffer != null) && (buffer.Length != 0))
							{
								_theDevice.LoadBootData(buffer);
								success = true;
							}
							// report download progress to caller.
							int percentage = Convert.ToInt32(Math.Round(Convert.ToDecimal(reader.BaseStream.Position) / Convert.ToDecimal(reader.BaseStream.Length) * 100, 0));
							if (percentage != prevPercentage)
							{
								prevPercentage = percentage;
								OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, prevPercentage));
							}
						}
					}
				}
				catch (Exception ex)
				{
					Trace.Write("Error during download: " + ex.Message, TraceLevel.Error, "CoderLight", "CDL");
					// An error on the first line of attempt one (tryCount 5) sleeps 1 s and
					// retries with 4 attempts left. After the fifth failure, or after any failure
					// once a record was loaded, FirmwareDownloadFailed is thrown.
					if (!success && (tryCount > 1))
					{
						tryCount--;
						Thread.Sleep(1000);
					}
					else
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
				}
			}
		}

		private void UpdateFirmwareBll4(String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			if (!File.Exists(fileName))
				throw new FileNotFoundException("firmware file not found", fileName);
			// All checks run before the lock is taken and before SubdeviceBoot(false) is called,
			// so a rejected file leaves the device untouched.
			if (!IsFirmwareFileNameCorrectBll4(fileName))
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			if (!CanHandleFirmwareFileBll4(fileName))
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			// The file must also pass the S-record validity check before download starts.
			// Otherwise it is rejected as not found.
			if (!HexFile.FileIsValid(fileName, 128))
				throw new FileNotFoundException("firmware file not found", fileName);

			Trace.Write("CoderLightDeviceSO.UpdateFirmwareBll4() entered", TraceLevel.Verbose, "CoderLight", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device, TraceLevel.Info, "CoderLight", "CDL");

			Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "CoderLight", "CDL");

			// This path locks BaseDevice.Synchronizer and, unlike the main path, does not set
			// device, power or busy state afterwards.
			lock (BaseDevice.Synchronizer)
			{
				try
				{
					OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100));
					Thread.Sleep(100);
					try
					{
						// SubdeviceBoot(false) runs once before all attempts. Each of the three
						// attempts then resends the whole file from the start without calling it
						// again.
						_theDevice.SubdeviceBoot(false);

						for (int count = 3; count > 0; count--)
						{
							bool report = true;
							try
							{
								// send all bytes from file
								using (StreamReader reader = new StreamReader(fileName))
								{
									// report download progress to caller.
									int prevPercentage = -1;

									Thread.Sleep(5);
									String line;
									while ((line = reader.ReadLine()) != null)
									{
										// Only S2 records longer than eight characters are sent.
										// Every other line is skipped and does not move the
										// progress.
										if ((line.Length > 8) && line.StartsWith("S2", StringComparison.OrdinalIgnoreCase))
										{
											// send address and data, ignore 'S2' type, byte count and checksum
											Int32 count2Hex = line.Length - 12;
											// The packet is a zero byte, three address bytes, one
											// data-length byte and then the data. A line with 16
											// data bytes has 44 characters, count2Hex 32 and a
											// 21-byte buffer.
											Byte[] buffer = new Byte[(count2Hex / 2) + 5];
											int ptr = 0;
											buffer[ptr++] = 0;
											int first = 4;
											int second = 6;
											// Substring(4, 6) takes the six address digits that
											// follow S2 and the byte count; first then moves to
											// 10, where the data begins.
											Byte[] address = ConvertHexStringToByteArray(line.Substring(first, second));
											first += second;
											Array.Copy(address, 0, buffer, ptr, address.Length);
											ptr += 3;
											buffer[ptr++] = (Byte)(count2Hex / 2);
											Byte[] payload = ConvertHexStringToByteArray(line.Substring(first, count2Hex));
											Array.Copy(payload, 0, buffer, ptr, payload.Length);

											_theDevice.SubdeviceDownload(buffer);
											int percentage = Convert.ToInt32(Math.Round(Convert.ToDecimal(reader.BaseStream.Position) / Convert.ToDecimal(reader.BaseStream.Length) * 100, 0));
											if (percentage != prevPercentage)
											{
												prevPercentage = percentage;
												OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, prevPercentage));
											}
										}
									}
								}
							}
							catch
							{
								// A failed attempt clears report so the loop tries again. The
								// third failure is rethrown and then wrapped as
								// FirmwareDownloadFailed below.
								report = false;
								if (count <= 1)
									throw;
							}
							if (report)
								break;
						}
					}
					catch (Exception ex)
					{
						Trace.WriteException("Error during firmware update!", ex, "CoderLight", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					}
					finally
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100));
					}

					// Exit kernel and restart application.
					try
					{
						// Errors from restarting the sub-device are ignored, so the reconnect
						// below is still tried.
						_theDevice.SubdeviceBoot(true);
					}
					catch (Exception)
					{
					}

					// then reconnect				
					try
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0));
						// The reconnect is a single attempt: a 15 s wait, disconnect, 1 s pause,
						// connect, 3 s pause, then the active config is reapplied. Any failure
						// here ends the update with FirmwareDownloadFailed.
						Thread.Sleep(15000);
						BaseDevice.Disconnect();
						Thread.Sleep(1000);
						BaseDevice.ConnectImpl();
						Thread.Sleep(3000);

						DeviceConfig activeConfig = ActiveConfig;
						if (activeConfig != null)
							ApplyConfig(activeConfig);
					}
					catch (Exception ex)
					{
						Trace.WriteException("Error during reconnect after firmware update!", ex, "CoderLight", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					}
					finally
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100));
					}
				}
				finally
				{
					OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100));
					Thread.Sleep(100);
				}

				// The same optional offline/online power transition as on the main path, applied
				// after the lock's inner steps complete.
				if ((ActiveConfig != null) && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
				{
					SetPowerState(PowerState.OffOrOffline);
					Thread.Sleep(100);
					SetPowerState(PowerState.Online);
				}
			}
			Trace.Write("CoderLightDeviceSO.UpdateFirmwareBll4() finished", TraceLevel.Verbose, "CoderLight", "CDL");
			Trace.Write("Firmware update OK!", TraceLevel.Info, "CoderLight", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device, TraceLevel.Info, "CoderLight", "CDL");
		}

		#endregion

	}
}
