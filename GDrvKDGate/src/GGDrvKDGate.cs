/*
 * Lets the host treat a key-detector style card reader as a printer: each request operation first
 * calls GetStatus, which connects and initializes the device on demand and then reuses that
 * connection until Dispose or a forced reconnect. The operation then opens a short-lived BLLSIO
 * session over kd's communication to read a keycard, run the encoding call, and wait for the card
 * to be removed; in batch mode the read and the wait are skipped. The firmware part picks the
 * newest matching file for the device's bootloader and application versions and parses it as
 * Motorola S-records into a memory image. It then uploads that image in 128-byte chunks through
 * the bootloader, storing progress in two fields that GetFirmwareUpdateProgress reports.
 */
using System;
using System.IO;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using TorvoZo.Oss.Devices;
using GBasicCS;
using GDevice;
using GSDControl;
using GSDKeyD;
using GKDLibCS;

namespace GDrvKDGate
{
	public class GGDrvKDGate : GPrinterDriver, IPrinterMonetic, IPrinterReadPermission, IPrinterRecycle, IFirmwareUpdatable
	{
		#region fields
		/// <summary>
		/// Set by Init; when true, GetKeycard and WaitForTicketRemoved do nothing, and the flag is
		/// passed on to ACEncodeKeycard.
		/// </summary>
		private bool _bBatch;
		/// <summary>
		/// Device handle shared by all operations; null until ConnectKD runs and set back to null
		/// by Dispose, so methods that use it directly rely on a prior successful GetStatus.
		/// </summary>
		private TicketReaderFamily kd;
		/// <summary>
		/// This flag belongs to this instance of the driver and its own connection. Dispose
		/// resets it.
		/// </summary>
		private bool _isConnectedAndConfigured;    // status of "driver connection with device"; not of device itself!
		// for firmware update
		private int _firmwareUpdatePercentage;
		/// <summary>
		/// Together with _firmwareUpdatePercentage, this is written by the firmware upload and the
		/// reconnect helpers and is only read back through GetFirmwareUpdateProgress; the
		/// percentage stays between 0 and 95.
		/// </summary>
		private FirmwareDownloadStateEnum _firmwareUpdateState; 
		#endregion

		#region "internal"
		/// <summary>
		/// Each call wraps the current kd connection in a new session that callers dispose with
		/// using, so kd must already be connected.
		/// </summary>
		internal BLLDevice GetBll()
		{
			return new BLLSIO(kd.Communication);
		}

		#endregion

		#region driver
		public GGDrvKDGate(GDevice.GPrinter Printer) : base(Printer)
		{
		}

		#region Init-Dispose
		/// <summary>
		/// Init
		/// </summary>
		public override bool Init(bool bBatch, ref string errorMsg)
		{			
			// Stored before the global initializations, so the batch setting is kept even when a
			// later step fails.
			_bBatch = bBatch;

			// The shared subsystems are initialized in this order and the method stops at the
			// first failure; only a failed message database load fills errorMsg.
			if (!GGlobal.GDev.Init())
			{
				return false;
			}

			if (!GGlobal.GGSDC.Init())
			{
				return false;
			}

			if (!GGlobal.GSDKD.Init())
			{
				return false;
			}

			string sPath = Path.Combine(GGlobal.GB.G7Path, "Message\\GMGDrvKDGate.mdb");
			if (!GGlobal.MMessage.Init(sPath))
			{
				errorMsg = GBasic.GGBasic.MessageForInit(GBasic.GGBasic.EInitMessages.NoMessage);
				return false;
			}

			return true;
		}

		/// <summary>
		/// ConfigureAndTest
		/// </summary>
		public override bool ConfigureAndTest(bool allowConfig)
		{
			// Opens a modal dialog bound to this driver and returns true whatever the dialog's
			// outcome.
			frmConfigureAndTest dlg = new frmConfigureAndTest(this);
			dlg.ShowDialog();
			return true;
		}
		#endregion

		#region cancel and recycle
		public override GDeclaration.ERequestStatus Cancel(GRequest request)
		{
			// On a failed status check, CheckStatusUpdateRequest has already stored and pushed the
			// error status, so it is simply returned.
			if (!CheckStatusUpdateRequest(request)) return request.Status;

			request.Status = GDeclaration.ERequestStatus.InProcess;
			request.UpdateInProcess();

			using (BLLDevice bll = GetBll())
			{
				// If reading the card or cancelling fails, the request is pushed with whatever
				// status it holds at that point, and NumberOfPrinted is left unchanged.
				if (!GetKeycard(request, bll))
				{
					request.UpdateInProcess();
					return request.Status;
				}

				if (!GKDEncode.ACCancelKeycard(bll, request, false))
				{
					request.UpdateInProcess();
					return request.Status;
				}

				// The session stays open until the card has been taken away, and only then is the
				// request marked as fully processed.
				WaitForTicketRemoved(request, bll);
			}

			request.Status = GDeclaration.ERequestStatus.Ok;
			request.NumberOfPrinted = request.Quantity;
			request.UpdateInProcess();
			return request.Status;
		}

		private bool GetKeycard(GRequest request, BLLDevice bll)
		{
			// batch printing does not require keycards
			if (_bBatch) return true;

			// Builds the reading unit and access-control read flags and lets the request read the
			// card through the open session.
			var unit = GKDLibCS.BLLDevice.MakeReadingUnit(false);
			var flags = GSDControl.GAccessControl.GetBllReadFlags();
			return request.ReadKeycard(bll, unit, flags);
		}

		private void WaitForTicketRemoved(GRequest request, BLLDevice bll)
		{
			// batch printing does not require keycards
			if (_bBatch) return;

			var flags = GSDControl.GAccessControl.GetBllReadFlags();
			request.WaitForTicketRemoved(bll, flags);
		}

        /// <summary>
        /// Sets the printed count and the quantity from NumberOfRecycledKeycard even when the
        /// keycard read or the recycle call fails, so the host always receives the recycled count.
        /// </summary>
        GDeclaration.ERequestStatus IPrinterRecycle.Recycle(GRequest request)
		{
			if (!CheckStatusUpdateRequest(request)) return request.Status;

			using (BLLDevice bll = GetBll())
			{
				if (GetKeycard(request, bll) && GKDEncode.Recycle(bll, request, false))
				{
					request.Status = GDeclaration.ERequestStatus.Ok;
				}
			}
			request.NumberOfPrinted = request.NumberOfRecycledKeycard;
			request.Quantity = request.NumberOfRecycledKeycard; // if more cards are in the box than counted here it does not matter
			request.UpdateInProcess();
			return request.Status;
		}
		#endregion

		#region connection management and error status
		internal bool IsKdAlive()
		{
			// Both conditions are needed: kd is null before the first connect and after Dispose.
			return ((kd != null) && (kd.IsAlive()));
		}

		/// <summary>
		/// Takes the port from the first comma-separated entry of Printer.Param and picks the
		/// device family from the printer type, defaulting to KeyDetectorGate.
		/// </summary>
		internal void ConnectKD(int maxTry)
		{
			// An existing live connection is kept, so a forced ConnectAndInitKD does not
			// reconnect; it only runs InitKD again.
			if (IsKdAlive()) return; 

			// read port from first parameter
			string[] param = Printer.Param.Split(',');
			string port = param[0];
			
			TicketReaderFamilyEnum deviceType;
			switch (Printer.PrinterType.Code)
			{
				case GDeclaration.EPrinterType.KeyDetectorGate :
					deviceType = TicketReaderFamilyEnum.KeyDetector;
					break;

				case GDeclaration.EPrinterType.MobileReader :
					deviceType = TicketReaderFamilyEnum.PortableReader;
					break;

				default:
					deviceType = TicketReaderFamilyEnum.KeyDetectorGate;
					break;
			}

            kd = BLLSIO.CreateTicketReaderFamilyDevice(port, deviceType);

            // Tries up to maxTry times with 500 ms between attempts; with maxTry 3 a dead device
            // fails after three tries and about one second of waiting, and with maxTry 0 or 1 the
            // first failure is rethrown.
            int retries = 0;

            while (true)
            {
                try
                {
					kd.Connect();
					break;
                }
                catch (Exception ex)
                {
                    GGlobal.Trace(TraceLevel.Warning, "Connect Error {0}/{1}: {2}", retries + 1, maxTry, ex.Message);

                    retries++;
                    if (retries >= maxTry) throw ex;
                    System.Threading.Thread.Sleep(500);
                }
            }
        }

		/// <summary>
		/// Unless forceConnection is set, a connection that was configured earlier and is still
		/// alive is reused without talking to the device.
		/// </summary>
		internal DevStatusAndInfo ConnectAndInitKD(int maxTry, bool forceConnection)
		{
			if (!forceConnection && _isConnectedAndConfigured && IsKdAlive())
				return new DevStatusAndInfo(GDeclaration.ERequestStatus.Ok);

			// Cleared before any device work, so a failure in either step leaves the driver marked
			// as unconfigured and the next call tries again.
			_isConnectedAndConfigured = false;
			try
			{
				ConnectKD(maxTry);
			}
			catch (Exception e)
			{
				GGlobal.Trace(TraceLevel.Error, "Connect Error: " + e.ToString());
				// Connection failures map to DeviceNotResponding, while a failure after connecting
				// maps to NotOkPrinterError, so callers can tell the two apart.
				return new DevStatusAndInfo(GDeclaration.ERequestStatus.DeviceNotResponding, e.Message);
			}
			
			try
			{
				InitKD();
			}
			catch (Exception e)
			{
				GGlobal.Trace(TraceLevel.Error, "Init Error: " + e.ToString());
				return new DevStatusAndInfo(GDeclaration.ERequestStatus.NotOkPrinterError, e.Message);
			}

			GGlobal.Trace(TraceLevel.Info, GetVersionString());
			_isConnectedAndConfigured = true;
			return new DevStatusAndInfo(GDeclaration.ERequestStatus.Ok);
		}

		/// <summary>
		/// Runs after each fresh connect; it waits 100 ms, then enables every proxy chip type and
		/// sends all client authorizations over a temporary session.
		/// </summary>
		private void InitKD()
		{
			using (BLLDevice bll = new BLLSIO(kd.Communication))
			{
				int secSmartSettleDown = 100;
				System.Threading.Thread.Sleep(secSmartSettleDown);
				// switches on RFID support for ProxyCard & co.
				bll.EnableChips(GSupportedChipType.Proxy.GetAllForAllCompanies());
				// write client authorizations
				bll.SendAllAuthorizations();
			}
		}

		public override GDeclaration.ERequestStatus GetStatus()
		{
			// Every request path reaches the device through this call, using up to three
			// connection attempts.
			DevStatusAndInfo status = ConnectAndInitKD(3, false);
			if (status.Code != GDeclaration.ERequestStatus.Ok) return status.Code;
			
			return GDeclaration.ERequestStatus.Ok;
		}

		/// <summary>
		/// Writes the status into the request and pushes it to the host only when it is not Ok.
		/// </summary>
		private bool CheckStatusUpdateRequest(GRequest request)
		{
			request.Status = GetStatus();
			if (request.Status != GDeclaration.ERequestStatus.Ok)
			{
				request.UpdateInProcess();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same check as CheckStatusUpdateRequest, but a failed status is only stored in the
		/// request and never pushed.
		/// </summary>
		private bool CheckStatusNoUpdateRequest(GRequest request)
		{
			request.Status = GetStatus();
			return (request.Status == GDeclaration.ERequestStatus.Ok);
		}
		#endregion

		#region edit
		public override GDeclaration.ERequestStatus Edit(GRequest request, ref string StringToPrint)
		{
			if (!CheckStatusUpdateRequest(request)) return request.Status;
			Edit_(request);
			request.UpdateInProcess();
			return request.Status;
		}

		/// <summary>
		/// Specimen requests finish as Ok with the full quantity and never touch the device.
		/// </summary>
		private void Edit_(GRequest request)
		{
			if (request.IsSpecimen)
			{
				request.NumberOfPrinted = request.Quantity;
				request.Status = GDeclaration.ERequestStatus.Ok;
			}
			else
			{
				// Pushes InProcess before the card work starts; an early return below leaves the
				// request with InProcess or whatever status the called method set, and Edit then
				// pushes that.
				request.Status = GDeclaration.ERequestStatus.InProcess;
				request.UpdateInProcess();

				using (BLLDevice bll = GetBll())
				{
					if (!GetKeycard(request, bll)) return;

					if (!GKDEncode.ACEncodeKeycard(bll, request, false, true, false, _bBatch).Result)
					{
						return;
					}

					WaitForTicketRemoved(request, bll);
				}

				request.NumberOfPrinted = request.Quantity;
				request.Status = GDeclaration.ERequestStatus.Ok;
			}
		}
		#endregion

		#region interfaces
		/// <summary>
		/// Performs no device action and only reports Ok.
		/// </summary>
		bool IPrinterReadPermission.EjectCard(GRequest request)
		{
			request.Status = GDeclaration.ERequestStatus.Ok;
			request.UpdateInProcess();
			return true;
		}
		/// <summary>
		/// ReadPermission
		/// </summary>
		bool IPrinterReadPermission.ReadPermission(GRequest request)
		{
			// A failed status check returns false without pushing the status to the host.
			if (!CheckStatusNoUpdateRequest(request)) return false;
			request.Status = GDeclaration.ERequestStatus.Ok;

			using (BLLDevice bll = GetBll())
			{
				if (!GetKeycard(request, bll)) return false;
				// The return value of ReadPermission is not checked; the method returns true as
				// soon as a keycard could be read.
				GKDEncode.ReadPermission(bll, request, false);
			}
			return true;
		}

		bool IPrinterReadPermission.GetSerialNumber(GRequest request)
		{
			// Cleared first so a failed check or read does not leave serial data from an earlier
			// request.
			request.ClearSerialAndData();
			if (!CheckStatusUpdateRequest(request)) return false;

			using (BLLDevice bll = GetBll())
			{
				if (!GetKeycard(request, bll)) return false;
				GKDEncode.ReadPersoClient(bll, request, false);
			}

			request.Status = GDeclaration.ERequestStatus.Ok;
			request.NumberOfPrinted = request.Quantity;
			request.UpdateInProcess();
			return true;
		}

		GDeclaration.ERequestStatus IPrinterMonetic.TreatMonetic(GRequest request)
		{
			if (!CheckStatusUpdateRequest(request)) return request.Status;

			TreatMonetic_(request);
			request.UpdateInProcess();
			return request.Status;
		}

		/// <summary>
		/// ClearMonetic needs no device session; for ReadMonetic and WriteMonetic the status is set
		/// by the GKDEncode call, and any other value leaves the Ok from the status check.
		/// </summary>
		private void TreatMonetic_(GRequest request)
		{
			if (request.MoneticFunction == GDeclaration.ERTRequestMoneticType.ClearMonetic)
			{
				request.Status = GDeclaration.ERequestStatus.Ok;
				return;
			}

			using (BLLDevice bll = GetBll())
			{
				switch (request.MoneticFunction)
				{
					case GDeclaration.ERTRequestMoneticType.ReadMonetic:
						GKDEncode.ReadMonetic(bll, request, false);
						break;

					case GDeclaration.ERTRequestMoneticType.WriteMonetic:
						GKDEncode.WriteMonetic(bll, request, false);
						break;
				}
			}
		}
		#endregion
		#endregion

		#region IDisposable
		/// <summary>
		/// Errors while disconnecting are swallowed so kd and the connection flag are always reset,
		/// and a later GetStatus starts a new connection.
		/// </summary>
		public override void Dispose()
		{
			if (kd != null)
			{
				try
				{
					kd.Disconnect();
					kd.Dispose();
				}
				catch
				{ }
			}
			kd = null;
			_isConnectedAndConfigured = false;
		}
		#endregion

		#region versions and firmware updates
		/// <summary>
		/// Returns an empty string when there is no device or when reading version data throws;
		/// entries in the Appl category are skipped.
		/// </summary>
		internal string GetVersionString()
		{
			if (kd == null) return string.Empty;

			StringBuilder versionStr = new StringBuilder();
			try
			{
				versionStr.Append(kd.VersionString + " #" + kd.SerialNumber);
				versionStr.AppendLine();
				if (kd.VersionInfo != null)
				{
					foreach (VersionInfo versInfo in kd.VersionInfo)
					{
						string firmCat = versInfo.FirmwareCategory;
						if (firmCat == "Appl")
							continue;
						// Script entries show only the file name; the others also get a version
						// prefix. For example, prefix P, extension x and version 1.2.3 give
						// "Script: P010203.x" for a script and "Boot: V1.2.3 P010203.x" for a
						// bootloader.
						if (versInfo.FirmwareCategory.Equals("Script"))
							versionStr.AppendFormat("  {0}: {1}{2:D2}{3:D2}{4:D2}.{5}", firmCat, versInfo.FirmwareFilePrefix, versInfo.FirmwareVersion.Major, versInfo.FirmwareVersion.Minor, versInfo.FirmwareVersion.Build, versInfo.FirmwareFileExtension);
						else
							versionStr.AppendFormat("  {0}: V{2}.{3}.{4} {1}{2:D2}{3:D2}{4:D2}.{5}", firmCat, versInfo.FirmwareFilePrefix, versInfo.FirmwareVersion.Major, versInfo.FirmwareVersion.Minor, versInfo.FirmwareVersion.Build, versInfo.FirmwareFileExtension);
						versionStr.AppendLine();
					}
				}
				return versionStr.ToString();
			}
			catch (Exception e)
			{
				GGlobal.Trace(TraceLevel.Error, "MakeVersionString Error: " + e.Message);
				return string.Empty;
			}
		}

		private void ResetFirmwareDownloadProgress()
		{
			// A new download starts at 0 percent in the DownloadInProgress state.
			_firmwareUpdatePercentage = 0; // unknown
			_firmwareUpdateState = FirmwareDownloadStateEnum.DownloadInProgress; 
		}

		/// <summary>
		/// Scales the upload percentage to 95 percent so that the device's own flashing after the
		/// upload still shows as unfinished; for example, 50 becomes 47 and 100 becomes 95.
		/// </summary>
		private void SetFirmwareDownloadProgress(int percentage)
		{
			// only 95 percent downloaded: device is still busy for device internal firmware update
			_firmwareUpdatePercentage = (int)(percentage * 0.95);
			_firmwareUpdateState = FirmwareDownloadStateEnum.DownloadInProgress; 
		}

		/// <summary>
		/// Keeps 95 or 0 percent so the progress shown does not jump back while the user is asked
		/// to switch the device on.
		/// </summary>
		private void SetManualSwitchOnState(bool afterDownload) // this is for a mobile reader, only
		{
			_firmwareUpdatePercentage = (afterDownload) ? 95 : 0;
			_firmwareUpdateState = FirmwareDownloadStateEnum.WaitingForManualSwitchOn;
		}

		public FirmwareUpdateProgress GetFirmwareUpdateProgress()
		{
			return new FirmwareUpdateProgress(_firmwareUpdatePercentage, _firmwareUpdateState);
		}

		/// <summary>
		/// Lists the firmware kinds that file names are matched against; Undefined marks a file
		/// that matches none of them.
		/// </summary>
		private enum FirmwareType
		{
			Undefined,
			RfidAppl,
			RfidBoot,
			RfidScript,
		}

		/// <summary>
		/// Pairs a display name with a wildcard file pattern, used both for file dialog filters and
		/// for directory searches.
		/// </summary>
		private class FirmwarePattern
		{
			public string Name { get; private set; }
			public string FilePattern { get; private set; }

			public FirmwarePattern(string name, string filePattern)
			{
				Name = name;
				FilePattern = filePattern;
			}
		}

		/// <summary>
		/// Holds a firmware image parsed from a Motorola S-record file into a fixed buffer indexed
		/// by target address, together with the lowest and highest addresses written.
		/// </summary>
		internal class FirmwareHexFile
		{
			private int _startAddress;
			private int _endAddress;

			public int StartAddress
			{ 
				get { return _startAddress; } 
			}

			public int EndAddress
			{ 
				get { return _endAddress; } 
			}

			public byte[] Buffer
			{ 
				get { return _buffer; } 
			}

			/// <summary>
			/// Reads len hex digits starting at offset, most significant digit first; for example,
			/// "1F" gives 31, and any character that is not a hex digit counts as digit 0.
			/// </summary>
			private int Hex2Int(string s, int offset, int len)
			{
				int hex = 0;
				for (int i = offset; i < offset + len; i++)
				{
					switch (s[i])
					{
						case '0': hex <<= 4; break;
						case '1': hex <<= 4; hex += 1; break;
						case '2': hex <<= 4; hex += 2; break;
						case '3': hex <<= 4; hex += 3; break;
						case '4': hex <<= 4; hex += 4; break;
						case '5': hex <<= 4; hex += 5; break;
						case '6': hex <<= 4; hex += 6; break;
						case '7': hex <<= 4; hex += 7; break;
						case '8': hex <<= 4; hex += 8; break;
						case '9': hex <<= 4; hex += 9; break;
						case 'A':
						case 'a': hex <<= 4; hex += 10; break;
						case 'B':
						case 'b': hex <<= 4; hex += 11; break;
						case 'C':
						case 'c': hex <<= 4; hex += 12; break;
						case 'D':
						case 'd': hex <<= 4; hex += 13; break;
						case 'E':
						case 'e': hex <<= 4; hex += 14; break;
						case 'F':
						case 'f': hex <<= 4; hex += 15; break;
						case ':':
						case ';':
						case '<':
						case '=':
						case '>':
						case '?':
						case '@':
						default: hex <<= 4; break;
					}
				}
				return hex;
			}

			/// <summary>
			/// A 4 MiB image (4 × 1024 × 1024 bytes); records whose data would run past this size
			/// are rejected.
			/// </summary>
			private byte[] _buffer = new byte[4194304];

			public FirmwareHexFile(string fileName)
			{
				if (string.IsNullOrEmpty(fileName))
					throw new ArgumentNullException("fileName");

				if (!File.Exists(fileName))
					throw new FileNotFoundException("firmware file not found", fileName);

				string s; // line read from file
				int lineLen = 0; // len of line from file
				int address = 0; // address in line read from file
				int offset = 0; 

				// init
				_startAddress = int.MaxValue;
				_endAddress = 0;

				StreamReader file = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read), Encoding.ASCII);
				while ((s = file.ReadLine()) != null)
				{
					// Lines that are not S-records are ignored, and so are record types other than
					// S1, S2 and S3 (for example S0 headers or S7 to S9 terminators), because
					// their lineLen stays 0.
					if (s.Length > 1 && s[0] == 'S')
					{
						lineLen = 0;
						switch (s[1])
						{
							case '1':
								// The count byte covers the address bytes plus one checksum byte,
								// so S1, S2 and S3 subtract 3, 4 and 5; data starts after "Sn",
								// two count digits and 4, 6 or 8 address digits. For example, S1
								// with count 0x13 carries 16 data bytes starting at character 8.
								lineLen = this.Hex2Int(s, 2, 2) - 3; address = this.Hex2Int(s, 4, 4); offset = 8; break;
							case '2':
								lineLen = this.Hex2Int(s, 2, 2) - 4; address = this.Hex2Int(s, 4, 6); offset = 10; break;
							case '3':
								lineLen = this.Hex2Int(s, 2, 2) - 5; address = this.Hex2Int(s, 4, 8); offset = 12; break;
						}
						if (lineLen > 0)
						{
							// Rejects truncated lines and records that would write outside the
							// buffer before any byte of that record is stored.
							if (s.Length < offset + 2 * lineLen || address < 0 || address > _buffer.Length - lineLen)
								throw new InvalidDataException("firmware file contains a record outside the supported address range: " + fileName);
							if (address < _startAddress)
								_startAddress = address;
							if (address + lineLen > _endAddress)
								_endAddress = address + lineLen;
							// Each pair of hex digits becomes one byte at the next address;
							// EndAddress is exclusive.
							for (int i = offset; i < offset + 2 * lineLen; i += 2)
							{
								byte data = (byte)this.Hex2Int(s, i, 2);
								_buffer[address++] = data;
							}
						}
					}
				}
				file.Close();
				file.Dispose();
			}
		}

		/// <summary>
		/// Returns null when there is no device; otherwise joins name and pattern pairs with "|" in
		/// the file dialog filter form, for example
		/// "Firmware|&lt;prefix&gt;??????.&lt;ext&gt;|Script|*.p70", and leaves out kinds that have
		/// no pattern.
		/// </summary>
		internal string GetFirmwareFilenameFilter()
		{
			if (kd == null)
				return null;

			StringBuilder fileFilter = new StringBuilder();
			FirmwareType[] firmwareTypes = new[] { FirmwareType.RfidAppl, FirmwareType.RfidBoot, FirmwareType.RfidScript };
			foreach (FirmwareType firmwareType in firmwareTypes)
			{
				FirmwarePattern filePatternNamePair = GetFirmwareFilePattern(firmwareType);
				if (filePatternNamePair != null)
				{
					if (fileFilter.Length > 0)
						fileFilter.Append("|");
					fileFilter.AppendFormat("{0}|{1}", filePatternNamePair.Name, filePatternNamePair.FilePattern);
				}
			}
			return fileFilter.ToString();
		}

		/// <summary>
		/// The six ? wildcards stand for the two-digit major, minor and build fields that follow
		/// the prefix; the Appl category is shown under the name "Firmware".
		/// </summary>
		private FirmwarePattern MakeFirmwareFilename(VersionInfo vi)
		{
			return new FirmwarePattern(
				filePattern: string.Format("{0}??????.{1}", vi.FirmwareFilePrefix, vi.FirmwareFileExtension),
				name: vi.FirmwareCategory.Equals("Appl", StringComparison.OrdinalIgnoreCase) ? "Firmware" : vi.FirmwareCategory
				);
		}

		/// <summary>
		/// Returns null when the device or the matching version entry is missing, so callers skip
		/// that firmware kind.
		/// </summary>
		private FirmwarePattern GetFirmwareFilePattern(FirmwareType ftype)
		{
			if (kd == null)
			{
				return null;
			}

			if (ftype == FirmwareType.RfidScript)
			{
				// script files are only offered from a minimum bootloader version on
				System.Version minVersion = (kd is KeyDetectorGate) ? new Version(2, 0, 6) : new Version(1, 0, 14);
				if (kd.BootloaderVersionInfo != null && kd.BootloaderVersionInfo.FwVersion >= minVersion)
				{
					return new FirmwarePattern("Script", "*.p70");
				}
				else
				{
					return null;
				}
			}

			// Uses the first version entry whose component is RFID and whose category matches the
			// requested kind.
			foreach (VersionInfo vi in kd.VersionInfo)
			{
				switch (ftype)
				{
					case FirmwareType.RfidAppl:
						if (vi.ComponentCategory == "RFID" && vi.FirmwareCategory == "Appl") // Achtung, verwechslungsgefahr: (Sub)Komponente "RFID" und Firmwaretyp "Appl" auseinanderhalten!
						{
							return MakeFirmwareFilename(vi);
						}
						break;
					case FirmwareType.RfidBoot:
						if (vi.ComponentCategory == "RFID" && vi.FirmwareCategory == "Boot") // Achtung, verwechslungsgefahr: (Sub)Komponente "RFID" und Firmwaretyp "Boot" auseinanderhalten!
						{
							return MakeFirmwareFilename(vi);
						}
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// Turns a wildcard into an anchored regular expression; for example, "*.p70" becomes
		/// "^.*\.p70$".
		/// </summary>
		private string RegExFromFilePattern(string pattern)
		{
			return "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
		}

		/// <summary>
		/// Matches only the file name, ignoring case, and tries Appl, Boot and Script in that
		/// order, so the first kind that matches wins.
		/// </summary>
		private FirmwareType GetFirmwareType(string filename)
		{
			FileInfo fi = new FileInfo(filename);
			FirmwareType[] firmwareTypes = new[] { FirmwareType.RfidAppl, FirmwareType.RfidBoot, FirmwareType.RfidScript };
			foreach (FirmwareType firmwareType in firmwareTypes)
			{
				FirmwarePattern filePattern = GetFirmwareFilePattern(firmwareType);
				if (filePattern != null && Regex.IsMatch(fi.Name, RegExFromFilePattern(filePattern.FilePattern), RegexOptions.IgnoreCase))
				{
					return firmwareType;
				}
			}
			return FirmwareType.Undefined;
		}

		/// <summary>
		/// Returns null rather than an empty array when the device is not Ok, no update directory
		/// is set, or no newer file is found; script files are never offered here.
		/// </summary>
		public GFirmwareUpdate[] QueryFirmwareUpdates()
		{
			if (GetStatus() != GDeclaration.ERequestStatus.Ok)
				return null;

			// get the firmware update directory
			string path = Printer.PrinterType.GetFirmwareUpdateDirectory();
			if (string.IsNullOrEmpty(path))
				return null;

			// collect all possible update files in the given path
			List<GFirmwareUpdate> updList = new List<GFirmwareUpdate>();

			if (kd.BootloaderVersionInfo != null)
			{
				System.Version ver = kd.BootloaderVersionInfo.FwVersion;
				// Bootloader ab Juni 2016 mit minor=+9, "9xxx" statt "0xxx" entspricht der Applikation.
				// Im Firmwareupdate-Verzeichnis sind nur Dateien, die vom Gerät her einem höheren Mapping nach auch in Frage kommen.
				// Deshalb: "Falsch" rum vergleichen
				AddFirmwareUpdate(updList, path, string.Format("{0:00}.{1:00}.{2:00}", ver.Major, ver.Minor + 9, ver.Build), FirmwareType.RfidBoot);
			}

			if (kd.ApplicationVersionInfo != null)
			{
				AddFirmwareUpdate(updList, path, FormatVersion(kd.ApplicationVersionInfo.FwVersion), FirmwareType.RfidAppl);
			}

			if (updList.Count == 0)
				return null;

			return updList.ToArray();
		}

		/// <summary>
		/// Keeps only files whose first version field equals the current one and picks the highest
		/// newer version, so an update never crosses to another major line.
		/// </summary>
		private void AddFirmwareUpdate(List<GFirmwareUpdate> updList, string path, string currentVersion, FirmwareType ftype)
		{
			FirmwarePattern pattern = GetFirmwareFilePattern(ftype);
			if (pattern == null)
			{
				return;
			}
			
			string [] files = System.IO.Directory.GetFiles(path, pattern.FilePattern);

			string versionType = currentVersion.Substring(0, 2); // "MajorPartOfVersion"
			// search for file with version higher than "currentVersion"
			string higherVersion = currentVersion;
			string updateFile = null;
			foreach (string file in files)
			{
				FileInfo fi = new FileInfo(file);
				// Takes characters 2 to 7 of the file name as the version digits; for example, a
				// name whose digits are 020007 gives "02.00.07", which beats a current "02.00.05"
				// because the zero-padded two-digit fields compare correctly as strings.
				string h = fi.Name.Substring(2, 2);
				string v = h + "." + fi.Name.Substring(4, 2) + "." + fi.Name.Substring(6, 2);

				if (h == versionType && v.CompareTo(higherVersion) > 0)
				{
					higherVersion = v;
					updateFile = Path.Combine(path, file);
				}
			}

			if (updateFile != null)
			{
				updList.Add(new GFirmwareUpdate(updateFile, pattern.Name));
			}
		}

		private string FormatVersion(System.Version version)
		{
			// Zero-pads each field to two digits so the result can be compared with file-name
			// versions, for example 2.0.5 becomes "02.00.05".
			return string.Format("{0:00}.{1:00}.{2:00}", version.Major, version.Minor, version.Build);
		}

		#region remote firmware update
		public bool ApplyFirmwareUpdate(GFirmwareUpdate firmwareUpdate)
		{
			// Progress is reset before the upload, so a failed update leaves the last reached
			// percentage in place for the host to read.
			ResetFirmwareDownloadProgress();

			try
			{
				UpdateFirmwareImpl(firmwareUpdate.Filename);
			}
			catch (Exception ex)
			{
				GGlobal.Trace(TraceLevel.Error, "ApplyFirmwareUpdate <" + firmwareUpdate.Filename + "> Error: " + ex.ToString());
				return false;
			}

			GGlobal.Trace(TraceLevel.Info, "ApplyFirmwareUpdate {0} : Success", firmwareUpdate.Filename);
			// After a successful flash, the initialization is forced to run again so that chips
			// and authorizations are sent to the new firmware.
			ConnectAndInitKD(3, forceConnection: true);
			return true;
		}

		private void UpdateFirmwareImpl(string fileName)
		{
			// Lade die gewünschte Firmware per DeviceBootloader-Protokoll. 

			// check filename
			if (GetFirmwareType(fileName) == FirmwareType.Undefined)
				throw new Exception("Invalid firmware file : " + fileName);

			FirmwareHexFile firmwareFile = new FirmwareHexFile(fileName);

			// first EnterBoot can fail
			try { kd.EnterBoot(); } catch (Exception) { /*ignore*/ }

			// after first "EnterBoot", device starts internal update process, we have to reconnect 

			int oldProgress;
			int maxChunkSize;

			try
			{
				Thread.Sleep(1000);
				kd.Disconnect();
				Thread.Sleep(1000);
				ReconnectForDownload(afterDownload: false); // maybe send notification "Please switch MobileReader on"
				Thread.Sleep(2000); // internal initialization needs time
			}
			catch (Exception ex)
			{
				throw new Exception("Reconnect error during firmware update!", ex);
			}

			// second EnterBoot after reconnect
			try
			{
				kd.EnterBoot();
			}
			catch (Exception ex)
			{
				throw new Exception("Error during second 'EnterBoot' of firmware update!", ex);
			}


			// do update
			oldProgress = -1;
			maxChunkSize = 128; // 128 Byte
			int address = firmwareFile.StartAddress;
			// Sends the image in chunks of 128 bytes, each tried up to three times; the last chunk
			// is cut to stop at EndAddress. For example, a 512-byte image sends four chunks,
			// reporting 0, 25, 50 and 75 percent, which are stored as 0, 23, 47 and 71.
			while (address < firmwareFile.EndAddress)
			{
				int chunkSize;
				// This check compares the current address, so the last chunk is shortened to end
				// exactly at EndAddress.
				if ((address + maxChunkSize) > firmwareFile.EndAddress)
				{
					chunkSize = firmwareFile.EndAddress - address;
				}
				else
				{
					chunkSize = maxChunkSize;
				}

				// Abschnitt laden
				bool ok = false;
				int retries = 3;
				do
				{
					try
					{
						retries--;
						kd.LoadBootData(address, firmwareFile.Buffer, chunkSize);
						ok = true;

						// display progress
						int newProgress = Convert.ToInt32(Math.Round((Convert.ToDecimal(address - firmwareFile.StartAddress) / Convert.ToDecimal(firmwareFile.EndAddress - firmwareFile.StartAddress)) * 100, 0));
						if (newProgress != oldProgress)
						{
							oldProgress = newProgress;
							SetFirmwareDownloadProgress(oldProgress);
						}
					}
					catch
					{
						if (retries <= 0)
							throw;
					}
				} while (!ok);

				// Advances by the full chunk size; only the last chunk can be shorter, and after
				// it the address is past EndAddress, so the loop ends.
				address += maxChunkSize;
			}
			SetFirmwareDownloadProgress(100);

			try
			{
				// Leaves bootloader mode and then reconnects, because the device restarts with the
				// new firmware.
				kd.ExitBoot();
				Thread.Sleep(1000);
			}
			catch (Exception ex)
			{
				throw new Exception("Error during 'ExitBoot' of firmware update!", ex);
			}

			try
			{
				kd.Disconnect();
				Thread.Sleep(1000);
				ReconnectForDownload(afterDownload: true); // hint in mobilereader to switch off
				Thread.Sleep(2000);
			}
			catch (Exception ex)
			{
				throw new Exception("Error during reconnect after firmware update!", ex);
			}
		}

		/// <summary>
		/// Mobile readers may need the user to switch them off and on; other devices are simply
		/// polled until they answer.
		/// </summary>
		private void ReconnectForDownload(bool afterDownload)
		{
			if (Printer.PrinterType.Code == GDeclaration.EPrinterType.MobileReader)
			{
				ReconnectForDownloadMobileReader(afterDownload);
			}
			else
			{
				ReconnectForDownloadGeneric();
			}
		}

		private void ReconnectForDownloadGeneric()
		{
			// Up to 20 attempts one second apart; only DeviceException is retried, and the last
			// such failure is rethrown.
			for (int restorecount = 20; restorecount > 0; restorecount--)
			{
				try
				{
					kd.Connect();
				}
				catch (DeviceException)
				{
					Thread.Sleep(1000);
					if (restorecount <= 1)
						throw;
					continue;
				}
				break;
			}
		}

		private void ReconnectForDownloadMobileReader(bool afterDownload)
		{
			// can take a while until device is disconnected. 
			// if it is disconnected indicate to user to switch device off manually
			try
			{
				// Five quick attempts first; after that, the user is asked to switch the device
				// on, and it is polled for up to 240 seconds.
				for (int restorecount = 5; restorecount > 0; restorecount--)
				{
					try
					{
						kd.Connect();
						break;
					}
					catch (DeviceException)
					{
						Thread.Sleep(1000);
					}
				}

				if (!kd.IsConnected())
				{
					SetManualSwitchOnState(afterDownload); // indicate for user to switch device off an on again

					for (int restorecount = 240; restorecount > 0; restorecount--)
					{
						try
						{
							kd.Connect();
							return;
						}
						catch (DeviceException)
						{
							Thread.Sleep(1000);
							if (restorecount <= 1)
								throw;
						}
					}
				}
			}
			finally
			{
				// Runs on success and on failure, moving the state back to DownloadInProgress at
				// 95 percent after the upload or 0 before it.
				SetFirmwareDownloadProgress(afterDownload ? 100 : 0);
			}
		}

		#endregion

		#endregion
	}
}
