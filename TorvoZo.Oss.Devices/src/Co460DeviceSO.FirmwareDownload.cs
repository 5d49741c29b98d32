/*
 * Downloads firmware into either the main Co460 controller or its BLL4 interface module. The
 * public UpdateFirmware overloads pick the target from a FirmwareUpdate object, the file name or
 * an explicit sub-device id, where 11 means BLL4 and 0 means main. Each target method holds the
 * device synchronizer lock and raises Enter, Download, Reconnect and Exit notifications. The main
 * path then reconnects the device, re-applies the active configuration and resets the power, busy
 * and device states.
 */
using System;
using System.Threading;
using System.Linq;
using System.IO;
using System.Diagnostics;

using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common;

using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
	public partial class Co460DeviceSO :
		DeviceSO,
		ICo460Extension
	{
		#region firmware download methods

		/// <summary>
		/// downloads a firmware file
		/// </summary>
		/// <param name="firmwareUpdate">object that holds all the neccessary parameters</param>
		/// <exception cref="ArgumentNullException">firmwareUpdate = null</exception>
		/// <exception cref="DeviceException">if any error occured</exception>
		public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
		{
			if (firmwareUpdate == null)
				throw new ArgumentNullException("firmwareUpdate");

			// A SubDeviceId of 11 selects the BLL4 module; 0, any other value or no value at all
			// falls through to the main firmware update.
			if (firmwareUpdate.SubDeviceId.HasValue)
			{
				if (firmwareUpdate.SubDeviceId.Value == 11)
				{
					UpdateFirmwareBll4(firmwareUpdate.FullFileName);
					return;
				}
			}

			if (firmwareUpdate.SubDeviceId.HasValue)
			{
				if (firmwareUpdate.SubDeviceId.Value == 0)
				{
					UpdateFirmwareMain(firmwareUpdate.FullFileName);
					return;
				}
			}

			UpdateFirmwareMain(firmwareUpdate.FullFileName);
		}


		/// <summary>
		/// Tries to detect the target module from the filename. Downloads the firmware into the detected target module.
		/// </summary>
		/// <param name="fileName">the filename of the firmware</param>
		public void UpdateFirmware(string fileName)
		{
			// The main naming pattern is tested first, so a name that matches both patterns is
			// sent to the main controller.
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			if (!File.Exists(fileName))
				throw new FileNotFoundException("firmware file not found", fileName);

			if (this.IsFirmwareFileNameCorrectMain(fileName))
				this.UpdateFirmwareMain(fileName);
			else if (this.IsFirmwareFileNameCorrectBll4(fileName))
				this.UpdateFirmwareBll4(fileName);
			else
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
		}

		/// <summary>
		/// Tries to detect the target module from the subDeviceId. Downloads the firmware into the detected target module.
		/// </summary>
		/// <param name="fileName">the filename of the firmware</param>
		/// <param name="subDeviceId">subdevice ID of target module</param>
		public void UpdateFirmware(string fileName, int subDeviceId)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			// No file check is made here, because both target methods check that the file exists
			// before doing anything else.
			if (subDeviceId == 11)
				this.UpdateFirmwareBll4(fileName);
			else if (subDeviceId == 0)
				this.UpdateFirmwareMain(fileName);
			else
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidSubDevice);
		}

		/// <summary>
		/// downloads a firmware file
		/// </summary>
		/// <param name="fileName">the filename of the firmware</param>
		/// <exception cref="ArgumentNullException">fileName = null</exception>
		/// <exception cref="DeviceException">if any error occured</exception>
		private void UpdateFirmwareMain(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			if (!File.Exists(fileName))
				throw new FileNotFoundException("firmware file not found", fileName);

			// The name check and the CanHandleFirmwareFileMain check both have to pass, and both
			// report the same InvalidFileName error code.
			if (!this.IsFirmwareFileNameCorrectMain(fileName))
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);

      if (!this.CanHandleFirmwareFileMain(fileName))
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);

			Trace.Write("Co460DeviceSO.UpdateFirmwareMain() entered", TraceLevel.Verbose, "Co460", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Co460", "CDL");

			Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "Co460", "CDL");

			// The whole update runs under the device synchronizer, so no other device call can
			// interleave with it; CheckLock is handed a DeviceBusy exception for the case where
			// the lock was not obtained.
			using (ObjectLocker locker = new ObjectLocker(this.BaseDevice.Synchronizer, 10 * 1000))
			{
				locker.CheckLock(new DeviceException(DeviceErrorCode.DeviceBusy));

				try
				{
					// Progress notifications follow a fixed order of Enter, Download 0 to 100,
					// Reconnect 0 to 100 and Exit. The finally blocks make sure listeners still
					// get Download 100, Reconnect 100 and Exit when a step fails.
					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100));

					Thread.Sleep(100);

					try
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0));
            _theDevice.UpdateFirmwareMain(fileName);

					}
					catch (Exception e)
					{
						Trace.WriteException("Error during firmware update!", e, "Co460", "CDL");
						// Every transfer error is rethrown as FirmwareDownloadFailed, with the
						// original exception kept as the inner exception.
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
					}
					finally
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100));
					}

					try
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0));

						// Up to 20 reconnect attempts are made. Each attempt sleeps 500 ms,
						// disconnects, sleeps 2000 ms, connects and sleeps 500 ms, so all attempts
						// together can take about a minute.
						for (int trial = 20; trial > 0; trial--)
						{

							try
							{
								// Progress rises by 5 per attempt: trial 20 reports 0 and trial 1
								// reports 95. Reconnect 100 comes from the finally block.
								double progressPrecentage = (20 - trial) * 5.0;
								this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, progressPrecentage));

								Thread.Sleep(500);
								_theDevice.Disconnect();
								Thread.Sleep(2000);
								_theDevice.Connect();

								Thread.Sleep(500);

								// After reconnecting, the active configuration is applied again to
								// the device. A null configuration skips this step and does not
								// count as a failure.
								this.OnDeviceConnected();

								var activeConfig = this.ActiveConfig;
								if (activeConfig != null)  // no config avaiable (test device)
									this.ApplyConfig(activeConfig);

								// 21 - trial turns the countdown into an attempt number, so the
								// first attempt (trial 20) is logged as 1.
								Trace.Write("Co460DeviceSO.UpdateFirmwareMain() - Reconnect success, trial count is " + (21 - trial).ToString(),
													  TraceLevel.Verbose, "Co460", "CDL");
								break;
							}
							catch (Exception)
							{
								// Failures before the last attempt are swallowed and the loop
								// tries again. On trial 1 the exception escapes to the outer
								// catch, which wraps it as FirmwareDownloadFailed.
								if (trial <= 1)
									throw;
							}
						}
					}
					catch (Exception e)
					{
						Trace.WriteException("Co460DeviceSO.UpdateFirmwareMain() - Error during reconnect after firmware update!", e, "Co460", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
					}
					finally
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100));
					}
				}
				finally
				{
					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100));

					Thread.Sleep(100);
				}

				//update dictionaries
				this.SetDeviceState(_theDevice.DeviceState);
				// These state updates are reached only when both the download and the reconnect
				// succeeded, because any failure has already thrown out of the lock block.
				this.SetPowerState(PowerState.Online);
				this.SetDeviceBusyState(DeviceBusyState.Idle);
				// When the configuration asks for it, the power state goes OffOrOffline and then
				// back to Online with 100 ms between them, so that subscribers see a power state
				// change.
				if (this.ActiveConfig != null && this.ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
				{
					// in case of DV3 (only app - no boot - fw up) the device does not go offline
					// -> bo the game to take over possibly changed firmware features
					SetPowerState(PowerState.OffOrOffline);
					Thread.Sleep(100);
					SetPowerState(PowerState.Online);
				}
			}

			Trace.Write("Co460DeviceSO.UpdateFirmwareMain() finished", TraceLevel.Verbose, "Co460", "CDL");

			Trace.Write("Co460DeviceSO.UpdateFirmwareMain() - Firmware update OK!", TraceLevel.Info, "Co460", "CDL");
			// The version info is traced a second time here, so the log shows the versions both
			// before and after the update.
			DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Co460", "CDL");
		}

		/// <summary>
		/// downloads a firmware file into the BLL4 Interface-Module
		/// </summary>
		/// <param name="fileName">the filename of the firmware</param>
		/// <exception cref="ArgumentNullException">fileName = null</exception>
		/// <exception cref="DeviceException">if any error occured</exception>
		private void UpdateFirmwareBll4(string fileName)
		{

			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			if (!File.Exists(fileName))
				throw new FileNotFoundException("firmware file not found", fileName);

			Trace.Write("Co460DeviceSO.UpdateFirmwareBll4() entered", TraceLevel.Verbose, "Co460", "CDL");
			// Unlike the main path, the file name is not validated against a naming pattern before
			// the BLL4 download.
			DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device, TraceLevel.Info, "Co460", "CDL");

			Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "Co460", "CDL");

			using (ObjectLocker locker = new ObjectLocker(this.BaseDevice.Synchronizer, 10 * 1000))
			{
				locker.CheckLock(new DeviceException(DeviceErrorCode.DeviceBusy));

				try
				{
					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100));

					Thread.Sleep(100);

					try
					{
						// The route depends on the main controller version. Major 7 with any
						// non-negative minor, or 3.2 and later, sends the file through the main
						// device; any other version, for example 3.1, writes it directly through
						// Bll4Device.
						if (_theDevice.Version.Major == 7 && _theDevice.Version.Minor >= 0)
							_theDevice.UpdateFirmwareBll4(fileName);
						else if (_theDevice.Version.Major == 3 && _theDevice.Version.Minor >= 2)
							_theDevice.UpdateFirmwareBll4(fileName);
						else
							_theDevice.Bll4Device.UpdateFirmware(fileName);

					}
					catch (Exception e)
					{
						Trace.WriteException("Error during BLL4 firmware update!", e, "Co460", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
					}
					finally
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100));
					}

					try
					{
						// The BLL4 path does not disconnect the device. It re-applies the
						// configuration and refreshes the version information so that the BLL4
						// module's new version is picked up.
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0));
						Thread.Sleep(1);

						var activeConfig = this.ActiveConfig;
						if (activeConfig != null)  // no config avaiable (test device)
							this.ApplyConfig(activeConfig);

						_theDevice.RefreshVersionInformation();
					}
					catch (Exception e)
					{
						Trace.WriteException("Error during reconnect after firmware update!", e, "Co460", "CDL");
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
					}
					finally
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100));
					}
				}
				finally
				{
					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100));

					Thread.Sleep(100);
				}

				//update state dictionaries
				if (this.ActiveConfig != null && this.ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
				{
					// in case of DV3 (only app - no boot - fw up) the device does not go offline
					// -> bo the game to take over possibly changed firmware features
					SetPowerState(PowerState.OffOrOffline);
					Thread.Sleep(100);
					SetPowerState(PowerState.Online);
				}
			}

			Trace.Write("Co460DeviceSO.UpdateFirmwareBll4() finished", TraceLevel.Verbose, "Co460", "CDL");

			Trace.Write("Co460DeviceSO.UpdateFirmwareBll4() - Firmware update OK!", TraceLevel.Info, "Co460", "CDL");
			DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device, TraceLevel.Info, "Co460", "CDL");
		}

		#endregion

    /// <summary>
    /// Pairs a set of sensor flags with the transport position they refer to.
    /// </summary>
    private class ScanResult
    {
      public ScanResult(Co460.SensorFlags sensors, Co460.TransportPosition source)
      {
        Sensors = sensors;
        SourcePosition = source;
      }

      public Co460.SensorFlags Sensors { get; set; }
      public Co460.TransportPosition SourcePosition { get; set; }
    }
  }
}
