/*
 * Reads chip-flag data from a track's directory object, sets up a device slot as a Windows
 * printer, stores Windows print settings, and exposes two property pass-throughs. The chip-flag
 * queries accept either a comm handle or a track handle, resolve it to a track, check security on
 * that track's own comm handle, then read from oDirectory. Failures come back as negative codes
 * rather than exceptions: the value from CheckHandle or CheckTrackHandle, -908 when security
 * fails, -115 when the track has no directory, or the result of ErrorHandling. The Windows print
 * setters only store values on the device record.
 */
using System.Collections.Generic;
using TorvoZo.Oss.Devices;
using static TorvoZo.Oss.Devices.Bll4;
#pragma warning disable 0108

namespace Torvozo.OEM4
{
	public partial class SDOpenDevice : ISDOpenDevice
	{
		/// <summary>
		/// Returns a 5-bit code built from the chip flags, so the result is in 0..31, or a negative
		/// code on failure.
		/// </summary>
		public int GetManufacturerCode(int nHandle, bool lCommHandle)
		{
			int nDev, nTrack = 0;
			if (FDebug)
			{
				__Global.WriteLog($"GetManufacturerCode({ nTrack })");
			}
			// A comm handle is turned into the device's track handle. If the device has none yet
			// (-1), GetTrackHandle(-1, -1) creates one and caches it on the device record, so
			// later calls reuse the same track.
			if (lCommHandle)
			{
				nDev = CheckHandle(nHandle);
				if (nDev < 0)
				{
					int __result = nDev;
					if (FDebug)
					{
						__Global.WriteLog($"GetManufacturerCode={ __result }");
					}
					return __result;
				}
				if (((TDevice)FDevices[nDev]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nDev]).nTrackHandle = GetTrackHandle(-1, -1);
				}
				nTrack = ((TDevice)FDevices[nDev]).nTrackHandle;
			}
			else
			{
				nTrack = nHandle;
			}
			int nTracks = CheckTrackHandle(nTrack);
			if (nTracks < 0)
			{
				int __result = nTracks;
				if (FDebug)
				{
					__Global.WriteLog($"GetManufacturerCode={ __result }");
				}
				return __result;
			}
			nDev = CheckHandle(((TDataCarrier)FTracks[nTracks]).nCommHandle);
			// Security is checked on the comm handle stored with the track, not on the handle
			// passed in, so a raw track handle is covered too.
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTracks]).nCommHandle))
			{
				int __result = -908;
				if (FDebug)
				{
					__Global.WriteLog($"GetManufacturerCode={ __result }");
				}
				return __result;
			}
			// -933 stays as the result when a directory exists but has fewer than 4 flag bytes or
			// a flags version other than 3.
			int result = -933;
			try
			{
				if (((TDataCarrier)FTracks[nTracks]).oDirectory != null)
				{
					if (((TDataCarrier)FTracks[nTracks]).oDirectory.ChipFlagsBytes.Length >= 4 && ((TDataCarrier)FTracks[nTracks]).oDirectory.ChipFlagsVersion == 3)
					{
						// Takes the low 3 bits of byte 2 as the high bits and the top 2 bits of
						// byte 3 as the low bits. For example, byte 2 = 0x05 and byte 3 = 0xC0
						// give (5 & 7) << 2 = 20 and 0xC0 >> 6 = 3, so the result is 20 | 3 = 23.
						result = (((TDataCarrier)FTracks[nTracks]).oDirectory.ChipFlagsBytes[2] & 0x07) << 2 | ((TDataCarrier)FTracks[nTracks]).oDirectory.ChipFlagsBytes[3] >> 6;
					}
				}
				else
				{
					result = -115;
				}
			}
			catch (OposDeviceException x)
			{
				result = ErrorHandling(x, "GetManufacturerCode");
			}
			catch (Bll4DeviceException x)
			{
				result = ErrorHandling(x, "GetManufacturerCode");
			}
			catch (DeviceException x)
			{
				result = ErrorHandling(x, "GetManufacturerCode");
			}
			if (FDebug)
			{
				__Global.WriteLog($"GetManufacturerCode={ result }");
			}
			return result;
		}
		/// <summary>
		/// Follows the same handle resolution and checks as GetManufacturerCode but returns the raw
		/// ChipFlagsVersion, with no byte-length or version condition.
		/// </summary>
		public int GetChipFlagsVersion(int nHandle, bool lCommHandle)
		{
			int nDev, nTrack = 0;
			if (FDebug)
			{
				__Global.WriteLog($"GetChipFlagsVersion({ nTrack })");
			}
			if (lCommHandle)
			{
				nDev = CheckHandle(nHandle);
				if (nDev < 0)
				{
					int __result = nDev;
					if (FDebug)
					{
						__Global.WriteLog($"GetChipFlagsVersion={ __result }");
					}
					return __result;
				}
				if (((TDevice)FDevices[nDev]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nDev]).nTrackHandle = GetTrackHandle(-1, -1);
				}
				nTrack = ((TDevice)FDevices[nDev]).nTrackHandle;
			}
			else
			{
				nTrack = nHandle;
			}
			int nTracks = CheckTrackHandle(nTrack);
			if (nTracks < 0)
			{
				int __result = nTracks;
				if (FDebug)
				{
					__Global.WriteLog($"GetChipFlagsVersion={ __result }");
				}
				return __result;
			}
			nDev = CheckHandle(((TDataCarrier)FTracks[nTracks]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTracks]).nCommHandle))
			{
				int __result = -908;
				if (FDebug)
				{
					__Global.WriteLog($"GetChipFlagsVersion={ __result }");
				}
				return __result;
			}
			int result = -933;
			try
			{
				if (((TDataCarrier)FTracks[nTracks]).oDirectory != null)
				{
					result = ((TDataCarrier)FTracks[nTracks]).oDirectory.ChipFlagsVersion;
				}
				else
				{
					result = -115;
				}
			}
			catch (OposDeviceException x)
			{
				result = ErrorHandling(x, "GetChipFlagsVersion");
			}
			catch (Bll4DeviceException x)
			{
				result = ErrorHandling(x, "GetChipFlagsVersion");
			}
			catch (DeviceException x)
			{
				result = ErrorHandling(x, "GetChipFlagsVersion");
			}
			if (FDebug)
			{
				__Global.WriteLog($"GetChipFlagsVersion={ result }");
			}
			return result;
		}
		/// <summary>
		/// Resets the device record for the given handle, creates a device from a
		/// WindowsPrinterConfig and initializes it. Returns 0 on success, -5 when the device fails
		/// to initialize or is not alive, or an ErrorHandling code.
		/// </summary>
		public int AddWindowsPrinter(int nHandle, string sPrinter)
		{
			if (FDebug)
			{
				__Global.WriteLog($"AddWindowsPrinter({ nHandle },{ sPrinter })");
			}
			int nDevice = CheckHandle(nHandle);
			if (nDevice < 0)
			{
				int __result = nDevice;
				if (FDebug)
				{
					__Global.WriteLog($"AddWindowsPrinter={ __result }");
				}
				return __result;
			}
			WindowsPrinterConfig oConfig;
			DeviceConfig oDeviceConfig;
			// These are the strobe values written into the record below; the erase strobe time is
			// 0.
			int nStrobeTime = 100, nEraseStrobeTime = 0;
			int result;
			oConfig = new WindowsPrinterConfig();
			oConfig.Name = "Windows Printer";
			oConfig.Description = "Windows Printer Coding Device";
			// The printer is selected only by sPrinter. The print dialog, the preview dialog and
			// the ticket border are all turned off.
			oConfig.PrinterName = sPrinter;
			oConfig.ShowPrinterDialog = false;
			oConfig.ShowPrintPreviewDialog = false;
			oConfig.PrintTicketBorder = false;
			oDeviceConfig = oConfig;
			((TDevice)FDevices[nDevice]).nType = 7;
			((TDevice)FDevices[nDevice]).nPort = 0;
			((TDevice)FDevices[nDevice]).nBaudrate = 0;
			((TDevice)FDevices[nDevice]).lSecurityOK = false;
			((TDevice)FDevices[nDevice]).lOpened = false;
			((TDevice)FDevices[nDevice]).lFreeSpace = false;
			((TDevice)FDevices[nDevice]).nAntenna = 0;
			((TDevice)FDevices[nDevice]).nTray = 0;
			((TDevice)FDevices[nDevice]).sVersion = "";
			((TDevice)FDevices[nDevice]).sVersionOld = "";
			((TDevice)FDevices[nDevice]).nTargetPosition = 1;
			((TDevice)FDevices[nDevice]).lMMPrint = false;
			((TDevice)FDevices[nDevice]).nStrobeTime = nStrobeTime;
			((TDevice)FDevices[nDevice]).nEraseStrobeTime = nEraseStrobeTime;
			((TDevice)FDevices[nDevice]).nEraseStrobeTime = nEraseStrobeTime;
			((TDevice)FDevices[nDevice]).oProdParams = new ProductionParams();
			((TDevice)FDevices[nDevice]).nCutMode = 1;
			((TDevice)FDevices[nDevice]).lGetTicketFromTray = false;
			((TDevice)FDevices[nDevice]).sSecAttributes = "";
			((TDevice)FDevices[nDevice]).sSecCode = "";
			((TDevice)FDevices[nDevice]).sCRC = "";
			((TDevice)FDevices[nDevice]).nReadFlags = ReadFlags.Utf8AutoDetect;
			((TDevice)FDevices[nDevice]).nOnlineIdReadFlags = (OnlineIdReadFlags.MustSucceed | OnlineIdReadFlags.OnlineScanAndUpdate);
			((TDevice)FDevices[nDevice]).oConfigRecords = new List<Bll4ConfigRecord>();
			((TDevice)FDevices[nDevice]).nSkiPointValue = 0;
			((TDevice)FDevices[nDevice]).nSkiVarPointValue = 0;
			// StateChanged is subscribed before BeginInitialize, so the handler also receives
			// state changes raised during initialization.
			try
			{
				((TDevice)FDevices[nDevice]).oDevice = DeviceFactory.CreateDevice(oDeviceConfig);
				((TDevice)FDevices[nDevice]).oDevice.StateChanged += Device_StateChanged;
				((TDevice)FDevices[nDevice]).oDevice.BeginInitialize((DeviceInitializeOptions)0);
				((TDevice)FDevices[nDevice]).oDevice.WaitUntilInitialized(10000);
				// Success needs both IsInitialized and IsAlive after the wait. Only then are
				// lOpened set, the serial number stored in sVersionOld, the UniqueId text stored
				// in sVersion, and the keep-alive service started.
				if (((TDevice)FDevices[nDevice]).oDevice.IsInitialized() && ((TDevice)FDevices[nDevice]).oDevice.IsAlive())
				{
					((TDevice)FDevices[nDevice]).lOpened = true;
					((TDevice)FDevices[nDevice]).sVersionOld = ((TDevice)FDevices[nDevice]).oDevice.SerialNumber;
					((TDevice)FDevices[nDevice]).sVersion = ((TDevice)FDevices[nDevice]).oDevice.UniqueId.ToString();
					((TDevice)FDevices[nDevice]).nHWID = 0;
					((TDevice)FDevices[nDevice]).lRFID = true;
					((TDevice)FDevices[nDevice]).oDevice.ActivateKeepAliveService();
					result = 0;
				}
				else
				{
					((TDevice)FDevices[nDevice]).lOpened = false;
					result = -5;
				}
				// CheckSecurityKeyFile runs for both the success and the -5 outcome, but not when
				// an exception is thrown.
				CheckSecurityKeyFile(nHandle);
			}
			catch (DeviceException x)
			{
				((TDevice)FDevices[nDevice]).lOpened = false;
				result = ErrorHandling(x, "AddWindowsPrinter");
				// Codes -11030 and -11016 are folded into -5, so the caller sees the same code as
				// a failed initialization; other codes pass through unchanged.
				if (result == -11030 || result == -11016)
				{
					result = -5;
				}
				// This early return skips the claim release and the result logging below.
				return result;
			}
			// A device that is still claimed after setup is released here.
			if (((TDevice)FDevices[nDevice]).oDevice != null && ((TDevice)FDevices[nDevice]).oDevice.IsClaimed())
			{
				((TDevice)FDevices[nDevice]).oDevice.Release();
			}
			if (FDebug)
			{
				__Global.WriteLog($"AddWindowsPrinter={ result }");
				// The serial number is logged only for a non-negative result, because sVersion is
				// filled in only on success.
				if (result >= 0)
				{
					__Global.WriteLog($"SerialNr={ ((TDevice)FDevices[nDevice]).sVersion }");
				}
			}
			return result;
		}
        /// <summary>
        /// Stores the X/Y offsets as given, with no range check. Returns the negative handle code
        /// or -908, in both cases without logging the result.
        /// </summary>
        public int SetWindowsPrintOffset(int nHandle, double nX, double nY)
		{
			if (FDebug)
			{
				__Global.WriteLog($"SetWindowsPrintOffset({ nHandle },{ nX },{ nY })");
			}
			int nDev = CheckHandle(nHandle);
			int result;
			if (nDev < 0)
			{
				result = nDev;
				return result;
			}
			if (!IsSecurityOK(nHandle))
			{
				result = -908;
				return result;
			}
			((TDevice)FDevices[nDev]).nXOffset = nX;
			((TDevice)FDevices[nDev]).nYOffset = nY;
			result = 0;
			if (FDebug)
			{
				__Global.WriteLog($"SetWindowsPrintOffset={ result }");
			}
			return result;
		}
		/// <summary>
		/// Stores the angle unchanged, with no normalization or validation. The checks are the same
		/// as for SetWindowsPrintOffset.
		/// </summary>
		public int SetWindowsPrintRotation(int nHandle, int nAngle)
		{
			if (FDebug)
			{
				__Global.WriteLog($"SetWindowsPrintRotation({ nHandle },{ nAngle })");
			}
			int nDev = CheckHandle(nHandle);
			int result;
			if (nDev < 0)
			{
				result = nDev;
				return result;
			}
			if (!IsSecurityOK(nHandle))
			{
				result = -908;
				return result;
			}
			((TDevice)FDevices[nDev]).nPrintRotation = nAngle;
			result = 0;
			if (FDebug)
			{
				__Global.WriteLog($"SetWindowsPrintRotation={ result }");
			}
			return result;
		}
		/// <summary>
		/// Stores whether a frame is drawn around the ticket; only the handle and security checks
		/// apply.
		/// </summary>
		public int SetWindowsTicketFrame(int nHandle, bool lEnabled)
		{
			if (FDebug)
			{
				__Global.WriteLog($"SetWindowsTicketFrame({ nHandle },{ lEnabled })");
			}
			int nDev = CheckHandle(nHandle);
			int result;
			if (nDev < 0)
			{
				result = nDev;
				return result;
			}
			if (!IsSecurityOK(nHandle))
			{
				result = -908;
				return result;
			}
			((TDevice)FDevices[nDev]).lDrawTicketFrame = lEnabled;
			result = 0;
			if (FDebug)
			{
				__Global.WriteLog($"SetWindowsTicketFrame={ result }");
			}
			return result;
		}
		/// <summary>
		/// Sets a process-wide flag in __Global rather than a per-device value, so it affects every
		/// handle. No handle or security check is made.
		/// </summary>
		public void SetDitheringMode(bool lUseOldMode)
		{
			if (FDebug)
			{
				__Global.WriteLog($"SetDitheringMode({ lUseOldMode })");
			}
			__Global.lOldFloydSteinberg = lUseOldMode;
		}
		public void CDLTest()
		{
		}
		/// <summary>
		/// Reads and writes FString directly.
		/// </summary>
		public string Pfad
		{
			get
			{
				return FString;
			}
			set
			{
				FString = value;
			}
		}
		/// <summary>
		/// Reads and writes FVSProd directly, without null checks.
		/// </summary>
		public TVSProd VSProd
		{
			get
			{
				return FVSProd;
			}
			set
			{
				FVSProd = value;
			}
		}
	}
}
