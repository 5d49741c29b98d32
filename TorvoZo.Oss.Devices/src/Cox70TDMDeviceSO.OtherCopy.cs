/*
 * Adapts the generic OPOS device object to the Cox70TDM: it wraps a Cox70TDM device and a BLL4
 * data-carrier access object, reports a fixed set of ticket capabilities, answers config-record
 * and wireless queries with empty or fixed results, and scans for tickets by polling. Firmware
 * update puts the device into boot mode and sends an S-record file through LoadBootData record by
 * record. It then sends a closing S9 record and reconnects up to five times, reapplying the active
 * configuration. Progress goes out through OnNotifySent in the order Enter, Download, Reconnect,
 * Exit, and the whole update runs under the device's Synchronizer lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Threading;

using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.FileSystem;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;

using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// OPOS device specific object model which overrides some behavior
	/// </summary>
	public class Cox70TDMDeviceSO : OposDeviceSO
	{
		#region Constructor

		/// <summary>
		/// Hidden default constructor
		/// </summary>
		private Cox70TDMDeviceSO() { }

		/// <summary>
		/// Constructor taking a prepared communication object
		/// </summary>
		/// <param name="comm">The communication object to use for communicating with the Cox70TDM</param>
		public Cox70TDMDeviceSO(Communication comm)
		{
			_theDevice = new Cox70TDM(comm);
			// With this constructor the data-carrier access exists right away; BaseDeviceConnect
			// replaces it after each connect.
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess((Bll4)_theDevice.Bll4Device);
			// The shared settings dictionary is created on first use so later code can read and
			// write Cox70TDM properties without a null check; both constructors do this.
			if (Oss.Devices.Properties.Settings.Default.Cox70TDMProperties == null)
			{
				Oss.Devices.Properties.Settings.Default.Cox70TDMProperties = new StringDictionary();
			}
		}
		
		/// <summary>
		/// Constructor taking a prepared DeviceConfig object
		/// </summary>
		/// <param name="config">The prepared DeviceConfig object used for configure the Cox70TDM</param>
		public Cox70TDMDeviceSO(DeviceConfig config)
		{
			// No data-carrier access is built here, so AutoScan3 and other users of it depend on
			// BaseDeviceConnect having run first.
			_theDevice = new Cox70TDM(config);
			if (Oss.Devices.Properties.Settings.Default.Cox70TDMProperties == null)
			{
				Oss.Devices.Properties.Settings.Default.Cox70TDMProperties = new StringDictionary();
			}
		}	
		
		#endregion

		#region Override

		/// <summary>
		/// Rebuilds the data-carrier access after connecting so it wraps the Bll4 device as it is
		/// once the connection is up.
		/// </summary>
		protected override void BaseDeviceConnect()
		{
			Trace.Write("Cox70TDMDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");
			_theDevice.Connect();
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess((Bll4)_theDevice.Bll4Device);

			Trace.Write("Cox70TDMDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, "Cox70TDM", "CDL");
		}

		protected override void ApplyConfig(TorvoZo.Oss.Devices.DeviceConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config", "config must not be a null instance");
			}
			
			// The cast only tests the type; cox70tdmConfig and config are the same object, so the
			// flag set below changes the caller's configuration too.
			Cox70TDMConfig cox70tdmConfig = config as Cox70TDMConfig;
			if (cox70tdmConfig == null)
			{
				throw new ArgumentException("Specified configuration must be of type Cox70TDMConfig", "config");
			}
			
			Trace.Write("Cox70TDMDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");

			// In boot kernel mode (Download) nothing is applied and no error is raised; the method
			// just logs a warning and returns.
			if (_theDevice.DeviceState == Oss.Devices.DeviceState.Download)
			{
				Trace.Write("Cox70TDMDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, "Cox70TDM", "CDL");
				return;
			}

			// Firmware older than 2.1.70 gets the Clear flag added whenever the permission table
			// is to be updated and access control is on or the table has entries; for example an
			// Update option with 3 entries becomes Update plus Clear.
			if (Version < new Version(2, 1, 70))
			{
				if (config.PermissionTableUpdateOption != PermissionTableUpdateOption.None)
				{
					if (config.AccessSystemConfig != AccessSystemConfig.Off || config.PermissionTable.GetEntries().Count > 0)
					{
						cox70tdmConfig.PermissionTableUpdateOption |= PermissionTableUpdateOption.Clear;
					}
				}
			}

			// The base class does the actual work with the possibly adjusted option.
			base.ApplyConfig(config);

			Trace.Write("Cox70TDMDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");
		}

		/// <summary>
		/// Builds the capability set; when the device is not alive or sits in boot mode, only the
		/// printing capabilities are filled in.
		/// </summary>
		protected override DeviceCapabilities CreateDeviceCapabilities()
		{
			DeviceCapabilities cap = new DeviceCapabilities();

			if (_theDevice.IsAlive() && _theDevice.DeviceState != Oss.Devices.DeviceState.Download)
			{
				cap.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Ticket104x35x1_4MHz);
				cap.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.TicketPaper);
				cap.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.TicketISO2);

				cap.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.TicketPrinted1x30x13_56MHz);
				// Erase is offered for the 1.4 MHz ticket only, and the printed 13.56 MHz ticket
				// can be produced but is not listed for reading.
				cap.AddDeviceFunctionality(DeviceFunction.EraseTicket, TicketMediaType.Ticket104x35x1_4MHz);
				cap.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Ticket104x35x1_4MHz);
				cap.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.TicketPaper);
				cap.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.TicketISO2);

				DeviceEquipment devEquipment = DeviceEquipment.None;
				devEquipment |= DeviceEquipment.PrintHead;
				devEquipment |= DeviceEquipment.KeycardReader;
				devEquipment |= DeviceEquipment.SwatchReader;
				cap.Equipment = devEquipment;

				List<TicketPosition> ticketFeedPositions = new List<TicketPosition>();
				ticketFeedPositions.Add(TicketPosition.Manual);
				cap.TicketFeedPositions = ticketFeedPositions;

				List<TicketPosition> ticketEjectPositions = new List<TicketPosition>();
				ticketEjectPositions.Add(TicketPosition.Front);
				cap.TicketEjectPositions = ticketEjectPositions;
			}

			// Printing capabilities are set in every case, even when the device is offline.
			cap.PrintingCaps = CreateTicketPrinterCapabilities();

			return cap;
		}

		/// <summary>
		/// Polls the requested read units every 33 ms until scanTimeout expires and returns the
		/// first unit that sees a carrier, or None on timeout; the do-while makes at least one
		/// check even for a zero timeout.
		/// </summary>
		protected override Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int scanTimeout)
		{
			Bll4.ReadUnit ret = Bll4.ReadUnit.None;

			DateTime startTime = DateTime.Now;
			do
			{
				// The external antenna is checked first, so if both units are requested and both
				// see a carrier, ExternalAntenna is returned.
				if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
				{
					if (_bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna))
					{
						ret = Bll4.ReadUnit.ExternalAntenna;
						break;
					}
				}
				// For the internal antenna, presence means a ticket is inserted in the device
				// rather than a data-carrier query.
				if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
				{
					if (_theDevice.IsTicketInserted())
					{
						ret = Bll4.ReadUnit.InternalAntenna;
						break;
					}
				}

				Thread.Sleep(33);
			}
			while (TimeHelper.IsTimeExpired(startTime, scanTimeout) == false);
			
			return ret;
		}

		/// <summary>
		/// Config records are not kept on this device: reads give an empty list and set and clear
		/// do nothing.
		/// </summary>
		public override System.Collections.Generic.List<Bll4ConfigRecord> GetConfigRecords()
		{
			return new System.Collections.Generic.List<Bll4ConfigRecord>();
		}

		public override void SetConfigRecords(System.Collections.Generic.List<Bll4ConfigRecord> configRecords)
		{
		}

		public override void ClearConfigRecords()
		{
		}

		public override bool IsWirelessConnection()
		{
			return false;
		}

		/// <summary>
		/// The dialog filter expects TM plus six characters and the x70 extension.
		/// </summary>
		public override FileFilterCollection CreateFirmwareFileNameFilter()
		{
			return new FileFilterCollection() { new FileFilter("Cox70TDM firmware (TM*.x70)", "TM??????.x70") };
		}

		/// <summary>
		/// Only the prefix TM and the ending x70 are checked, both ignoring case, so
		/// "C:\fw\tm012345.X70" passes, and so does a name like "TMx70" that the dialog filter
		/// would not show.
		/// </summary>
		public override bool IsFirmwareFileNameCorrect(string fileName)
		{
			bool correct = false;

			string strippedFileName = Path.GetFileName(fileName);
			if (strippedFileName.StartsWith("TM", StringComparison.OrdinalIgnoreCase) && 
				strippedFileName.EndsWith("x70", StringComparison.OrdinalIgnoreCase))
			{
				correct = true;
			}

			return correct;
		}

		/// <summary>
		/// Returns true for every name, so UpdateFirmware never fails its second name check.
		/// </summary>
		public override bool CanHandleFirmwareFile(string fileName)
		{
			// if the check is valid, then we can also handle the firmware file!
			return true;
		}

		/// <summary>
		/// A null or empty directory gives ArgumentNullException, a missing one ArgumentException;
		/// the search uses the TM??????.x70 pattern and the current firmware Version.
		/// </summary>
		public override Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
		{
			if (string.IsNullOrEmpty(directoryName))
			{
				throw new ArgumentNullException("directoryName");
			}
			if (Directory.Exists(directoryName) == false)
			{
				throw new ArgumentException("directoryName");
			}

			return DeviceHelper.CollectFirmwareUpdate("Cox70TDM", "TM", "??????", ".x70", directoryName, searchOption, Version);
		}

		/// <summary>
		/// Collects candidates with the same validation as CollectFirmwareUpdate, then lets
		/// DeviceHelper filter them.
		/// </summary>
		public override Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
		{
			Collection<FirmwareUpdate> updates = CollectFirmwareUpdate(directory, searchOption);
			return DeviceHelper.FilterFirmwareUpdates(updates, useDirectoryVersion);
		}

		public override void UpdateFirmware(FirmwareUpdate firmwareUpdate)
		{
			if (firmwareUpdate == null)
			{
				throw new ArgumentNullException("firmwareUpdate");
			}

			UpdateFirmware(firmwareUpdate.FullFileName);
		}

		/// <summary>
		/// The sub-device id is ignored because the update always targets the whole device.
		/// </summary>
		public override void UpdateFirmware(string fileName, int subDeviceId)
		{
			UpdateFirmware(fileName);
		}

		/// <summary>
		/// Checks run in order: empty name, file existence, then the name rules; both name checks
		/// raise the same FirmwareDownloadInvalidFileName error.
		/// </summary>
		public override void UpdateFirmware(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (File.Exists(fileName) == false)
			{
				throw new FileNotFoundException("Firmware file not found", fileName);
			}
			if (IsFirmwareFileNameCorrect(fileName) == false)
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName); 
			}
			if (CanHandleFirmwareFile(fileName) == false)
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName); 
			}

			Trace.Write("Cox70TDMDeviceSO.FirmwareUpdate() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(this._theDevice, TraceLevel.Info, "Cox70TDM", "CDL");

			Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "Cox70TDM", "CDL");

			// The entire boot, download and reconnect sequence holds the device's Synchronizer, so
			// other code locking it waits until the update ends.
			lock(_theDevice.Synchronizer)
			{
				try
				{
					OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100.0));
					Thread.Sleep(100);
					// A failure to enter boot is ignored; the fixed 2.5 s wait that follows gives
					// the device time to switch before records are sent.
					try
					{
						_theDevice.EnterBoot();
					}
					catch
					{
						// nothing
					}
					Thread.Sleep(2500); // Wait for device to enter boot kernel

					try
					{
						using(StreamReader sr = new StreamReader(fileName))
						{
							long totalLength = sr.BaseStream.Length;
							int oldPercent = -1;

							// Each line is an S-record; the digit after the leading character
							// selects the type, so a line "S2..." gives type 2, and any type other
							// than 0, 2 or 8 aborts with InvalidDataException.
							for(string line = sr.ReadLine(); line != null; line = sr.ReadLine())
							{ 
								int type = line[1] - '0';
								byte[] downloadRecord = new byte[0];
								
								if (type == 0) // header record
								{
									byte[] headerRecord = ConvertHexStringToByteArray(line.Substring(8));
									//
									// Format: S0 L0 A0 A1 HDR[data] CS
									//
									int iRecordLength = (headerRecord.Length + 3) + 1;
									// A header with 10 converted bytes gives a 14-byte record:
									// 'S', '0', length byte 11, the 10 header bytes and a zero
									// checksum byte.
									downloadRecord = new byte[iRecordLength];
									downloadRecord[0] = (byte)'S';
									downloadRecord[1] = (byte)'0';
									downloadRecord[2] = (byte)(headerRecord.Length+1);
									headerRecord.CopyTo(downloadRecord, 3);
									downloadRecord[iRecordLength-1] = (byte)0x00;
								}
								else if (type == 2) // data record
								{
									byte[] dataRecord = ConvertHexStringToByteArray(line.Substring(2));
									//
									// Format S2 L2 A0 A1 A2 DATA[]
									//
									downloadRecord = new byte[dataRecord.Length + 2];
									downloadRecord[0] = (byte)'S';
									downloadRecord[1] = (byte)'2';
									// A data line converting to 5 bytes gives a 7-byte record with
									// the bytes at positions 2 to 6; the next step then sets
									// position 6, the last copied byte, to zero.
									dataRecord.CopyTo(downloadRecord, 2);
									downloadRecord[downloadRecord.Length-1] = (byte)0x00;
								}
								else if (type == 8) // end record
								{
									//
									// Do nothing here, record is simulated later
									//
								}
								else
								{
									throw new InvalidDataException("Cox70TDMDeviceSO.FirmwareUpdate() - Unknown type in download file.");
								}

								// Type 8 lines leave the array empty and are not sent; the end
								// record is written separately after the loop.
								if (downloadRecord != null && downloadRecord.Length != 0)
								{
									_theDevice.LoadBootData(downloadRecord);
								}

								// Progress is the stream position over its length, rounded;
								// position 512 of 2048 gives 25. StreamReader reads ahead in
								// blocks, so the value moves in steps, and an event is raised only
								// when it changes.
								int percent = Convert.ToInt32(Math.Round(Convert.ToDecimal(sr.BaseStream.Position) / Convert.ToDecimal(sr.BaseStream.Length) * 100, 0));
								if (percent != oldPercent)
								{
									oldPercent = percent;
									OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, oldPercent));
								}
							}
						}
					}
					catch (Exception ex)
					{
						Trace.WriteException("Error during firmware update!", ex, "Cox70TDM", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					}
					finally
					{
						// Download 100 is sent even when the download failed, before the wrapped
						// DeviceException leaves the method.
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100.0));
					}

					// --- Write a fake file record and wait until reboot is finished --- //

					try
					{
						// The S9 record stands in for the skipped end lines; errors are ignored
						// since the device may already be restarting.
						byte[] downloadRecord = new byte[4];
						downloadRecord[0] = (byte)'S';
						downloadRecord[1] = (byte)'9';
						downloadRecord[2] = (byte)1;
						downloadRecord[3] = (byte)0x00;
						_theDevice.LoadBootData(downloadRecord);
					}
					catch
					{
					}

					try
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0.0));
						
						// Up to five reconnect attempts, each disconnecting, waiting 3 s,
						// connecting, waiting 3 s and reapplying the active configuration;
						// failures before the fifth are swallowed and retried.
						for (int i = 5; i > 0; --i)
						{
							try
							{
								// Attempts report 0, 20, 40, 60 and 80 percent, and the logged
								// trial count runs 1 to 5.
								double currentPercent = (5 - i)*20.0;
								OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, currentPercent));

								BaseDevice.Disconnect();
								Thread.Sleep(3000);
								BaseDevice.Connect();
								Thread.Sleep(3000);
								OnDeviceConnected();

								DeviceConfig config = ActiveConfig;
								if (config != null)
								{
									ApplyConfig(config);
								}

								Trace.Write("Cox70TDMDeviceSO.FirmwareUpdate() - Reconnect success, trial count is " + (6 - i), TraceLevel.Verbose, "Cox70TDM", "CDL");
								break;
							}
							catch (Exception)
							{
								// Only the last attempt rethrows, which the outer catch wraps as
								// FirmwareDownloadFailed.
								if (i <= 1)
								{
									throw;
								}
							}
						}
					}
					catch (Exception ex)
					{
						Trace.WriteException("Error during reconnect after firmware update!", ex, "Cox70TDM", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					}
					finally
					{
						OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100.0));
					}
				}
				finally
				{
					// Exit is sent whether the update succeeded or threw, after all Download and
					// Reconnect events.
					OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100.0));
					Thread.Sleep(100);
				}

				// These state updates run only on success, since any failure leaves through the
				// exceptions above.
				SetDeviceState(_theDevice.DeviceState); // will actually change to DeviceState.Operational if device is no longer in boot
				SetPowerState(PowerState.Online);
				SetDeviceBusyState(DeviceBusyState.Idle);

				// When the configuration asks for it, the power state is toggled offline and back
				// online so listeners see a power state change after the update.
				if (ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
				{
					SetPowerState(PowerState.OffOrOffline);
					Thread.Sleep(100);
					SetPowerState(PowerState.Online);
				}
			}

			Trace.Write("Firmware update OK!", TraceLevel.Info, "Cox70TDM", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(this._theDevice, TraceLevel.Info, "Cox70TDM", "CDL");
			Trace.Write("Cox70TDMDeviceSO.FirmwareUpdate() finished", TraceLevel.Verbose, "Cox70TDM", "CDL");

		}
		
		#endregion
	}
}
