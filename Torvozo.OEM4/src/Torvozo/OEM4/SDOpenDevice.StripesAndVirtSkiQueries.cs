/*
 * Exposes per-handle device operations: mechanics purge, cut mode, ticket stripes, layer headers
 * from a free-space directory, and queries against a shared FVirtSki instance for personality
 * files, masks, ticket combinations, pools and their KLI/KRE entries. Methods resolve nHandle
 * through CheckHandle into an index into FDevices and pass any negative result straight back. They
 * then check IsSecurityOK and, for the VirtSki methods, the device's lVirtSki flag, and return
 * -908 if either fails. VirtSki queries return -902 until LoadPRSFile has created FVirtSki, so
 * that call must come first. String-returning methods collapse every failure into an empty string,
 * and FDebug gates all trace logging.
 */
using System.Runtime.Serialization.Formatters.Binary;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;

namespace Torvozo.OEM4
{
	public partial class SDOpenDevice : ISDOpenDevice
	{
		#region ISDOpenDevice Members

		/// <summary>
		/// Unlike most methods here, this one checks security before the handle, so a bad handle
		/// under failed security yields -908 rather than CheckHandle's code. A valid handle whose
		/// device has lOpened false returns -2.
		/// </summary>
		public int PurgeMechanics(int nHandle)
		{
			SDOpenDevice device = this;
			int index = 0;
			int num;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("PurgeMechanics({0})", nHandle));
			}
			if (device.IsSecurityOK(nHandle))
			{
				index = device.CheckHandle(nHandle);
				if (index < 0)
				{
					num = index;
				}
				else if (!((TDevice)FDevices[index]).lOpened)
				{
					num = -2;
				}
				else
				{
					num = 0;
				}
			}
			else
			{
				num = -908;
			}
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("PurgeMechanics={0}", (object)num));
				}
				return num;
			}
			// Only a Co460Device does real work: it is claimed and all tickets are discarded. A
			// null or different device type returns 0 without touching hardware.
			try
			{
				if (((TDevice)FDevices[index]).oDevice != null && ((TDevice)FDevices[index]).oDevice is Co460Device)
				{
					Co460Device oDevice = (Co460Device)((TDevice)FDevices[index]).oDevice;
					oDevice.Claim();
					oDevice.DiscardAllTickets();
					num = 0;
				}
				else
				{
					num = 0;
				}
			}
			catch (DeviceException ex)
			{
				// ErrorHandling turns the device exception into the integer this method returns,
				// tagged with the method name.
				num = device.ErrorHandling(ex, "PurgeMechanics");
			}
			// Runs after both the success path and the DeviceException path, so a claim taken
			// above is not left held when DiscardAllTickets throws. IsClaimed guards against
			// releasing a device this call never claimed.
			if (((TDevice)FDevices[index]).oDevice != null && ((TDevice)FDevices[index]).oDevice.IsClaimed())
			{
				((TDevice)FDevices[index]).oDevice.Release();
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("PurgeMechanics={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Only records nCommand in the device's nCutMode field. No range check is made and nothing
		/// is sent to the device here. The handle is checked before security, so an invalid handle
		/// returns CheckHandle's code even when security would also fail.
		/// </summary>
		public int SetCutCommand(int nHandle, int nCommand)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("SetCutCommand({0},{1})", nHandle, nCommand));
			}
			int index = device.CheckHandle(nHandle);
			int num;
			if (index < 0)
			{
				num = index;
			}
			else if (device.IsSecurityOK(nHandle))
			{
				((TDevice)FDevices[index]).nCutMode = nCommand;
				num = 0;
			}
			else
			{
				num = -908;
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("SetCutCommand={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Replaces any existing TicketStripe on the device's oProdParams with a fresh one built
		/// from nLen. Calling it twice drops the first stripe object. A negative handle index
		/// returns that index, and a failed security check returns -908.
		/// </summary>
		public int StartTicketStripe(int nHandle, int nLen)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("StartTicketStripe({0},{1})", nHandle, nLen));
			}
			int index = device.CheckHandle(nHandle);
			int num;
			if (index < 0)
			{
				num = index;
			}
			else if (device.IsSecurityOK(nHandle))
			{
				if (((TDevice)FDevices[index]).oProdParams.TicketStripe != null)
				{
					((TDevice)FDevices[index]).oProdParams.TicketStripe = (TicketStripe)null;
				}
				((TDevice)FDevices[index]).oProdParams.TicketStripe = new TicketStripe(nLen);
				num = 0;
			}
			else
			{
				num = -908;
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("StartTicketStripe={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Clears the device's TicketStripe. It returns 0 even when no stripe was started, so a
		/// second call is harmless.
		/// </summary>
		public int StopTicketStripe(int nHandle)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("StopTicketStripe({0})", nHandle));
			}
			int index = device.CheckHandle(nHandle);
			int num;
			if (index < 0)
			{
				num = index;
			}
			else if (device.IsSecurityOK(nHandle))
			{
				if (((TDevice)FDevices[index]).oProdParams.TicketStripe != null)
				{
					((TDevice)FDevices[index]).oProdParams.TicketStripe = (TicketStripe)null;
				}
				num = 0;
			}
			else
			{
				num = -908;
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("StopTicketStripe={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Writes no entry log. The device for nHandle gives a track handle, but security and
		/// nProperties are then checked on the device behind the track's nCommHandle. That can be a
		/// different device. The four output bytes are zeroed before searching, so a caller never
		/// sees stale values once this point is reached.
		/// </summary>
		public int GetLayerHeader(int nHandle, int nLayerNr, ref byte n0, ref byte n1, ref byte n2, ref byte n3)
		{
            int deviceIndex = CheckHandle(nHandle);
            int num;
            if (deviceIndex < 0)
			{
				num = deviceIndex;
				return num;
			}
            // -1 marks a device without a track yet. One is created by GetTrackHandle(-1, -1) and
            // stored, so later calls reuse the same track handle.
            if (((TDevice)FDevices[deviceIndex]).nTrackHandle == -1)
			{
                ((TDevice)FDevices[deviceIndex]).nTrackHandle = GetTrackHandle(-1, -1);
			}
            int trackHandle = ((TDevice)FDevices[deviceIndex]).nTrackHandle;
            int trackIndex = CheckTrackHandle(trackHandle);
            int num2;
            if (trackIndex < 0)
			{
				num2 = trackIndex;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("GetLayerHeader={0}", (object)num2));
				}
				return num2;
			}
			// num is reused here as the index of the device that owns the track's comm handle. The
			// checks below and the lFreeSpace test run against that device.
			num = CheckHandle(((TDataCarrier)FTracks[trackIndex]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[trackIndex]).nCommHandle) || ((TDevice)FDevices[num]).nProperties == 0)
			{
				num2 = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("GetLayerHeader={0}", (object)num2));
				}
				return num2;
			}
			// -59 is the result whenever no entry is copied: lFreeSpace is false, oFSDirectory is
			// null, the directory is empty, or no LayerNumber matches nLayerNr.
			num2 = -59;
			n0 = 0;
			n1 = 0;
			n2 = 0;
			n3 = 0;
            if (((TDevice)FDevices[num]).lFreeSpace)
			{
				try
				{
					TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory oFSDirectory = ((TDataCarrier)FTracks[trackIndex]).oFSDirectory;
					if (oFSDirectory != null)
					{
						int i = 0;
						int end = oFSDirectory.DirectoryEntries.Count - 1;
						if (i <= end)
						{
							end++;
							// end is raised from the last index to the count so the do-while
							// stops after the final entry; an empty directory skips the loop
							// because i is already greater than end.
							do
							{
								// The first entry whose LayerNumber matches wins. With entries
								// numbered 3, 5, 5 and nLayerNr 5, the second entry's
								// LayerHeader[0..3] go to n0..n3, the result becomes 0, and the
								// third entry is never read.
								if (oFSDirectory.DirectoryEntries[i].LayerNumber == nLayerNr)
								{
									n0 = oFSDirectory.DirectoryEntries[i].LayerHeader[0];
									n1 = oFSDirectory.DirectoryEntries[i].LayerHeader[1];
									n2 = oFSDirectory.DirectoryEntries[i].LayerHeader[2];
									n3 = oFSDirectory.DirectoryEntries[i].LayerHeader[3];
									num2 = 0;
									break;
								}
								i++;
							} while (i != end);
						}
					}
				}
				catch (Bll4DeviceException ex)
				{
					// Both catch clauses map the exception through ErrorHandling, so the output
					// bytes keep whatever was copied before the throw, or zeros.
					num2 = ErrorHandling(ex, "GetLayerHeader");
				}
				catch (DeviceException ex)
				{
					num2 = ErrorHandling(ex, "GetLayerHeader");
				}
			}
			// This final return is not logged, unlike the early failures above.
			return num2;
		}
		/// <summary>
		/// Requires the device's lVirtSki flag as well as security. Any failure returns before the
		/// shared FVirtSki is touched.
		/// </summary>
		public int LoadPRSFile(int nHandle, string sFileName)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("LoadPRSFile({0},{1})", nHandle, sFileName));
			}
			int index;
			int num = device.CheckHandle(nHandle);
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("LoadPRSFile(Handle)={0}", (object)num));
				}
				return num;
			}
			index = num;
			if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
			{
				num = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("LoadPRSFile(Sec)={0}", (object)num));
				}
				return num;
			}
			// The VirtSki instance is shared by all devices and created on the first PRS load. If
			// LoadDLLs returns 0, -902 is returned and the instance is cleared, so a later
			// call runs LoadDLLs again.
			if (FVirtSki == null)
			{
				FVirtSki = new Zennenix.VirtSki.VirtSki();
				if (FVirtSki.LoadDLLs() == 0)
				{
					FVirtSki = null;
					num = -902;
					return num;
				}
			}
			// The personality is loaded into the single FVirtSki that every handle shares, so any
			// other VirtSki-enabled handle can query it afterwards. LoadPersonality's return value
			// is passed back unchanged.
			num = FVirtSki.LoadPersonality(sFileName);
			if (FDebug)
			{
				__Global.WriteLog(string.Format("LoadPRSFile={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Returns nothing, so handle and security failures show only in the debug log. A
		/// successful free is not logged at all.
		/// </summary>
		public void FreePRSFile(int nHandle, int nPersID)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("FreePRSFile({0},{1})", nHandle, nPersID));
			}
			int num = device.CheckHandle(nHandle);
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("FreePRSFile={0}", (object)num));
				}
				return;
			}
			if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[num]).lVirtSki)
			{
				// num2 exists only to be written to the log; the method still returns void.
				int num2 = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("FreePRSFile={0}", (object)num2));
				}
				return;
			}
			// If LoadPRSFile never created FVirtSki, the call does nothing and reports nothing.
			if (FVirtSki != null)
			{
				FVirtSki.FreePersonality(nPersID);
			}
		}
		/// <summary>
		/// Does not create FVirtSki itself. Without an earlier successful LoadPRSFile it returns
		/// -902. Otherwise it returns LoadMaskFile's result for the given nPersID, and that result
		/// is not logged.
		/// </summary>
		public int LoadMSKFile(int nHandle, int nPersID, string sFileName)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("LoadMSKFile({0},{1},{2})", nHandle, nPersID, sFileName));
			}
			int index;
			int num = device.CheckHandle(nHandle);
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("LoadMSKFile={0}", (object)num));
				}
				return num;
			}
			index = num;
			if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
			{
				num = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("LoadMSKFile={0}", (object)num));
				}
				return num;
			}
			if (FVirtSki == null)
			{
				num = -902;
			}
			else
			{
				num = FVirtSki.LoadMaskFile(nPersID, sFileName);
			}
			return num;
		}
		/// <summary>
		/// Returns the rKCMask output of GetMasks for the ticket-type and pool pair. When GetMasks
		/// returns false the result is 0, which callers cannot tell apart from a zero mask. The
		/// other outputs are filled and discarded.
		/// </summary>
		public int GetKeyCardMask(int nHandle, int nKtNr, int nKpNr)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetKeyCardMask({0},{1},{2})", nHandle, nKtNr, nKpNr));
			}
			int index;
			int num = device.CheckHandle(nHandle);
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("GetKeyCardMask={0}", (object)num));
				}
				return num;
			}
			index = num;
			if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
			{
				num = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("GetKeyCardMask={0}", (object)num));
				}
				return num;
			}
			if (FVirtSki == null)
			{
				num = -902;
			}
			else
			{
				// The locals start at zero because GetMasks takes them by ref and C# requires ref
				// arguments to be definitely assigned.
				int rNum = 0;
				int rData = 0;
				int rKCMask = 0;
				int rBCMask = 0;
				int rPhMask = 0;
				if (FVirtSki.GetMasks(nKtNr, nKpNr, ref rNum, ref rData, ref rKCMask, ref rBCMask, ref rPhMask))
				{
					num = rKCMask;
				}
				else
				{
					num = 0;
				}
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetKeyCardMask={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Uses the same guards and the same GetMasks call as GetKeyCardMask, but returns a
		/// different output. A false return from GetMasks also gives 0.
		/// </summary>
		public int GetBarcodeMask(int nHandle, int nKtNr, int nKpNr)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetBarcodeMask({0},{1},{2})", nHandle, nKtNr, nKpNr));
			}
			int index;
			int num = device.CheckHandle(nHandle);
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("GetBarcodeMask={0}", (object)num));
				}
				return num;
			}
			index = num;
			if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
			{
				num = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("GetBarcodeMask={0}", (object)num));
				}
				return num;
			}
			if (FVirtSki == null)
			{
				num = -902;
			}
			else
			{
				int rNum = 0;
				int rData = 0;
				int rKCMask = 0;
				int rBCMask = 0;
				int rPhMask = 0;
				// GetMasks fills its last argument, rPhMask here, with the barcode mask (mabc), which
				// is the value returned.
				if (FVirtSki.GetMasks(nKtNr, nKpNr, ref rNum, ref rData, ref rKCMask, ref rBCMask, ref rPhMask))
				{
					num = rPhMask;
				}
				else
				{
					num = 0;
				}
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetBarcodeMask={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Passes the device index, mask number and a fixed marker string to SearchMaskVariable,
		/// whose result is returned unlogged. nWidth and nHeight go through by ref. On the early
		/// error returns they are left as the caller supplied them.
		/// </summary>
		public int HasMaskAPhotoPlaceHolder(int nHandle, int nMaNr, ref int nWidth, ref int nHeight)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("HasMaskAPhotoPlaceHolder({0},{1})", nHandle, nMaNr));
			}
			int index;
			int num = device.CheckHandle(nHandle);
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("HasMaskAPhotoPlaceHolder={0}", (object)num));
				}
				return num;
			}
			index = num;
			if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
			{
				num = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("HasMaskAPhotoPlaceHolder={0}", (object)num));
				}
				return num;
			}
			if (FVirtSki == null)
			{
				num = -902;
			}
			else
			{
				// FVirtSki must exist before this call, though the device index, not FVirtSki, is
				// what is passed on.
				num = SearchMaskVariable(index, nMaNr, "~0065~", ref nWidth, ref nHeight);
			}
			return num;
		}
		/// <summary>
		/// Same flow as HasMaskAPhotoPlaceHolder, with a different marker string handed to
		/// SearchMaskVariable.
		/// </summary>
		public int HasMaskABarcode(int nHandle, int nMaNr, ref int nWidth, ref int nHeight)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("HasMaskABarcode({0},{1})", nHandle, nMaNr));
			}
			int index;
			int num = device.CheckHandle(nHandle);
			if (num < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("HasMaskABarcode={0}", (object)num));
				}
				return num;
			}
			index = num;
			if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
			{
				num = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("HasMaskABarcode={0}", (object)num));
				}
				return num;
			}
			if (FVirtSki == null)
			{
				num = -902;
			}
			else
			{
				num = SearchMaskVariable(index, nMaNr, "~0077~", ref nWidth, ref nHeight);
			}
			return num;
		}
		/// <summary>
		/// Returns 1 when GetMaskKGU finds a record for the pair and 0 when it returns null. A bad
		/// handle yields CheckHandle's negative code, -908 marks a failed security or lVirtSki
		/// check, and -902 means FVirtSki is missing.
		/// </summary>
		public int IsTicketCombinationValid(int nHandle, int nKtNr, int nKpNr)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("IsTicketCombinationValid({0},{1},{2})", nHandle, nKtNr, nKpNr));
			}
			int index;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else if (FVirtSki.GetMaskKGU(nKtNr, nKpNr) != null)
				{
					num = 1;
				}
				else
				{
					num = 0;
				}
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("IsTicketCombinationValid={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// num is reset to 0 once the handle is valid. A missing combination or a missing "flku"
		/// property therefore both yield 0, not an error code.
		/// </summary>
		public int GetTicketCombinationAddressFlag(int nHandle, int nKtNr, int nKpNr)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetTicketCombinationAddressFlag({0},{1},{2})", nHandle, nKtNr, nKpNr));
			}
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				num = 0;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					Zennenix.VirtSki.TKGU tkgu = FVirtSki.GetMaskKGU(nKtNr, nKpNr);
					if (tkgu != null)
					{
						// GetProperty is called on the record with the record itself as its first
						// argument. The (int) cast below unboxes, so the stored value must be a
						// boxed int, or an InvalidCastException escapes this method.
						object property = tkgu.GetProperty(tkgu, "flku");
                        if (property != null)
                        {
                            num = (int)property;
                        }
					}
				}
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetTicketCombinationAddressFlag={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Mirrors GetTicketCombinationAddressFlag but reads the "flph" property. Absent
		/// combinations or properties give 0.
		/// </summary>
		public int GetTicketCombinationPhotoFlag(int nHandle, int nKtNr, int nKpNr)
		{
			SDOpenDevice device = this;
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetTicketCombinationPhotoFlag({0},{1},{2})", nHandle, nKtNr, nKpNr));
			}
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				num = 0;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					Zennenix.VirtSki.TKGU tkgu = FVirtSki.GetMaskKGU(nKtNr, nKpNr);
					if (tkgu != null)
					{
						object property = tkgu.GetProperty(tkgu, "flph");
                        if (property != null)
                        {
                            num = (int)property;
                        }
					}
				}
			}
			if (FDebug)
			{
				__Global.WriteLog(string.Format("GetTicketCombinationPhotoFlag={0}", (object)num));
			}
			return num;
		}
		/// <summary>
		/// Has no logging. After the usual handle, security, lVirtSki and FVirtSki checks,
		/// GetPoolCount's result for the personality index is returned unchanged.
		/// </summary>
		public int GetVirtSkiPoolCount(int nHandle, int nPersIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetPoolCount(nPersIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// Selects a pool by personality index and pool index and returns GetPoolNr's value. It
		/// uses the same -908 and -902 guards.
		/// </summary>
		public int GetVirtSkiPoolNr(int nHandle, int nPersIdx, int nPoolIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetPoolNr(nPersIdx, nPoolIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// Every failure, whether bad handle, security, lVirtSki or missing FVirtSki, collapses to
		/// an empty string, so callers cannot tell which check failed.
		/// </summary>
		public string GetVirtSkiPoolName(int nHandle, int nPersIdx, int nPoolIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			string result;
			if (num >= 0)
			{
				if (device.IsSecurityOK(nHandle) && ((TDevice)FDevices[num]).lVirtSki && FVirtSki != null)
				{
					result = FVirtSki.GetPoolName(nPersIdx, nPoolIdx);
				}
				else
				{
                    result = "";
				}
			}
			else
			{
                result = "";
			}
			return result;
		}
		/// <summary>
		/// Returns GetKLICount for one pool of one personality, behind the same guard chain as the
		/// other numeric queries.
		/// </summary>
		public int GetVirtSkiKLICount(int nHandle, int nPersIdx, int nPoolIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetKLICount(nPersIdx, nPoolIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// Counterpart of GetVirtSkiKLICount for KRE entries, with identical guards and
		/// pass-through of the FVirtSki result.
		/// </summary>
		public int GetVirtSkiKRECount(int nHandle, int nPersIdx, int nPoolIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetKRECount(nPersIdx, nPoolIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// Addresses one KLI entry by personality, pool and entry index and returns GetKLILongNr's
		/// value unchanged.
		/// </summary>
		public int GetVirtSkiKLILongNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetKLILongNr(nPersIdx, nPoolIdx, nIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// Same addressing as GetVirtSkiKLILongNr, returning the short number from FVirtSki.
		/// </summary>
		public int GetVirtSkiKLIShortNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetKLIShortNr(nPersIdx, nPoolIdx, nIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// String variant for a KLI entry. Any failed check returns an empty string instead of a
		/// negative code.
		/// </summary>
		public string GetVirtSkiKLILongName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			string result;
			if (num >= 0)
			{
				if (device.IsSecurityOK(nHandle) && ((TDevice)FDevices[num]).lVirtSki && FVirtSki != null)
				{
					result = FVirtSki.GetKLILongName(nPersIdx, nPoolIdx, nIdx);
				}
				else
				{
                    result = "";
				}
			}
			else
			{
                result = "";
			}
			return result;
		}
		/// <summary>
		/// Same as GetVirtSkiKLILongName but returns the short name. Failures again yield an empty
		/// string.
		/// </summary>
		public string GetVirtSkiKLIShortName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			string result;
			if (num >= 0)
			{
				if (device.IsSecurityOK(nHandle) && ((TDevice)FDevices[num]).lVirtSki && FVirtSki != null)
				{
					result = FVirtSki.GetKLIShortName(nPersIdx, nPoolIdx, nIdx);
				}
				else
				{
                    result = "";
				}
			}
			else
			{
                result = "";
			}
			return result;
		}
		/// <summary>
		/// KRE counterpart of GetVirtSkiKLILongNr with the same three-index addressing and guards.
		/// </summary>
		public int GetVirtSkiKRELongNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetKRELongNr(nPersIdx, nPoolIdx, nIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// Returns GetKREShortNr for the addressed KRE entry, or the usual negative guard codes.
		/// </summary>
		public int GetVirtSkiKREShortNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetKREShortNr(nPersIdx, nPoolIdx, nIdx);
				}
			}
			return num;
		}
		/// <summary>
		/// String variant for a KRE entry's long name. All failures give an empty string.
		/// </summary>
		public string GetVirtSkiKRELongName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			string result;
			if (num >= 0)
			{
				if (device.IsSecurityOK(nHandle) && ((TDevice)FDevices[num]).lVirtSki && FVirtSki != null)
				{
					result = FVirtSki.GetKRELongName(nPersIdx, nPoolIdx, nIdx);
				}
				else
				{
                    result = "";
				}
			}
			else
			{
                result = "";
			}
			return result;
		}
		/// <summary>
		/// String variant for a KRE entry's short name. All failures give an empty string.
		/// </summary>
		public string GetVirtSkiKREShortName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			string result;
			if (num >= 0)
			{
				if (device.IsSecurityOK(nHandle) && ((TDevice)FDevices[num]).lVirtSki && FVirtSki != null)
				{
					result = FVirtSki.GetKREShortName(nPersIdx, nPoolIdx, nIdx);
				}
				else
				{
                    result = "";
				}
			}
			else
			{
                result = "";
			}
			return result;
		}
		/// <summary>
		/// Keyed only by ticket type nKtNr, with no personality or pool index. GetAPID's result
		/// passes straight through after the standard guards.
		/// </summary>
		public int GetVirtSkiAPID(int nHandle, int nKtNr)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetAPID(nKtNr);
				}
			}
			return num;
		}
		/// <summary>
		/// Same guard chain as GetVirtSkiAPID, returning GetWETY for the ticket type.
		/// </summary>
		public int GetVirtSkiWETY(int nHandle, int nKtNr)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetWETY(nKtNr);
				}
			}
			return num;
		}
		/// <summary>
		/// Same guard chain, returning GetPNKT for the ticket type unchanged.
		/// </summary>
		public int GetVirtSkiPNKT(int nHandle, int nKtNr)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetPNKT(nKtNr);
				}
			}
			return num;
		}
		/// <summary>
		/// Same guard chain, returning GetFLPK for the ticket type unchanged.
		/// </summary>
		public int GetVirtSkiFLPK(int nHandle, int nKtNr)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetFLPK(nKtNr);
				}
			}
			return num;
		}
		/// <summary>
		/// Same guard chain, returning GetGUST for the ticket type unchanged.
		/// </summary>
		public int GetVirtSkiGUST(int nHandle, int nKtNr)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetGUST(nKtNr);
				}
			}
			return num;
		}
		/// <summary>
		/// Same guard chain, returning GetVARW for the ticket type. As with the other
		/// per-ticket-type queries here, nothing is logged.
		/// </summary>
		public int GetVirtSkiVARW(int nHandle, int nKtNr)
		{
			SDOpenDevice device = this;
			int num = device.CheckHandle(nHandle);
			if (num >= 0)
			{
				int index = num;
				if (!device.IsSecurityOK(nHandle) || !((TDevice)FDevices[index]).lVirtSki)
				{
					num = -908;
				}
				else if (FVirtSki == null)
				{
					num = -902;
				}
				else
				{
					num = FVirtSki.GetVARW(nKtNr);
				}
			}
			return num;
		}
		#endregion //ISDOpenDevice interface implementation

	}
}
