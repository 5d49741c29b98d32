/*
 * Provides per-handle ski ticket operations for the device layer. Two setters store a fixed or a
 * variable point value on a device record, and each clears the other. ReadSkiTicket and
 * KillSkiTicket share the same chain of gates: handle check, FVirtSki present, security, a track
 * handle created on first use, the RFID flag, then a group-number lookup. Each then claims an OPOS
 * device or picks a Bll4 device, finds the requested layer in the track's directory, reads its
 * image, decodes it through FVirtSki.ReadCard and copies the card data into the shared FVSProd.
 * KillSkiTicket then deletes the layer and logs a cancel entry through WriteSell; both restore
 * lFreeSpace and release their claim before returning.
 */
namespace Torvozo.OEM4
{
using System;
using System.IO;
using System.Management;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;
using System.Linq;

	public partial class SDOpenDevice : ISDOpenDevice
	{
		/// <summary>
		/// Returns the negative CheckHandle code for an invalid handle; otherwise stores
		/// nPointValue and zeroes nSkiVarPointValue, so the fixed value replaces any variable value
		/// set earlier by SetSkiVarPointValue. Returns 0 on success.
		/// </summary>
		public int ModifySkiPointValue(int nHandle, int nPointValue)
		{
			int Result;
			if (FDebug)
			{
				__Global.WriteLog("ModifySkiPointValue(" + nHandle.ToString() + "," + nPointValue.ToString() + ")");
			}
			// CheckHandle yields the index into FDevices for a valid handle and a negative code
			// otherwise; that code is passed straight back to the caller.
			int nDeviceIdx = CheckHandle(nHandle);
			if (nDeviceIdx < 0)
			{
				Result = nDeviceIdx;
				if (FDebug)
				{
					__Global.WriteLog("ModifySkiPointValue=" + Result.ToString());
				}
				return Result;
			}
			checked
			{
				((TDevice)FDevices[nDeviceIdx]).nSkiPointValue = nPointValue;
				((TDevice)FDevices[nDeviceIdx]).nSkiVarPointValue = 0;
				Result = 0;
				return Result;
			}
		}

		/// <summary>
		/// Mirror of ModifySkiPointValue: stores the variable value and resets the fixed value to
		/// 0, so the device record keeps only whichever of the two setters ran last.
		/// </summary>
		public int SetSkiVarPointValue(int nHandle, int nVarPointValue)
		{
			int Result;
			if (FDebug)
			{
				__Global.WriteLog("SetSkiVarPointValue(" + nHandle.ToString() + "," + nVarPointValue.ToString() + ")");
			}
			int nDeviceIdx = CheckHandle(nHandle);
			if (nDeviceIdx < 0)
			{
				Result = nDeviceIdx;
				if (FDebug)
				{
					__Global.WriteLog("SetSkiVarPointValue=" + Result.ToString());
				}
				return Result;
			}
			checked
			{
				((TDevice)FDevices[nDeviceIdx]).nSkiVarPointValue = nVarPointValue;
				((TDevice)FDevices[nDeviceIdx]).nSkiPointValue = 0;
				Result = 0;
				return Result;
			}
		}

		/// <summary>
		/// Reads the layer nLayerNr of the ticket on the device's current track, checks it against
		/// group nGrNr, deletes the layer and records a cancel through WriteSell. Returns 0 on
		/// success; otherwise a negative code from CheckHandle or CheckTrackHandle, -902, -908,
		/// -20, -114, -57, -115, -501, or the code ErrorHandling gives for a device exception. If
		/// ReadTrackImage returns a value that is not positive, that value is returned as is.
		/// </summary>
		public int KillSkiTicket(int nHandle, int nGrNr, int nLayerNr)
		{
			int ckh;
			int nTrackIndex;
			int gsnr;
			bool lckfs;
			int i;
			TorvoZo.Oss.Devices.Bll4 bll = null;
			TorvoZo.Oss.Devices.Bll4.Directory dir = null;
			TorvoZo.Oss.Devices.Device oposd = null;
			if (this.FDebug)
			{
				__Global.WriteLog(string.Concat(new string[]
				{
					"KillSkiTicket(",
					nHandle.ToString(),
					",",
					nGrNr.ToString(),
					",",
					nLayerNr.ToString(),
					")"
				}));
			}
			ckh = this.CheckHandle(nHandle);
			if (ckh < 0)
			{
				int result = ckh;
				if (this.FDebug)
				{
					__Global.WriteLog("KillSkiTicket=" + result.ToString());
				}
				return result;
			}
			// This early exit returns -902 without writing a log line, unlike the other early
			// exits.
			if (this.FVirtSki == null)
			{
				int result = -902;
				return result;
			}
			// Both the handle's security check and the device's lVirtSki flag must pass; either
			// failing gives -908.
			if (!this.IsSecurityOK(nHandle) || !((TDevice)this.FDevices[ckh]).lVirtSki)
			{
				int result = -908;
				if (this.FDebug)
				{
					__Global.WriteLog("KillSkiTicket(Sec)=" + result.ToString());
				}
				return result;
			}
			// A track handle of -1 means none has been assigned yet. One is fetched with
			// GetTrackHandle(-1, -1) and stored on the device, so later calls reuse it.
			if (((TDevice)this.FDevices[ckh]).nTrackHandle == -1)
			{
				((TDevice)this.FDevices[ckh]).nTrackHandle = this.GetTrackHandle(-1, -1);
			}
			nTrackIndex = this.CheckTrackHandle(((TDevice)this.FDevices[ckh]).nTrackHandle);
			if (nTrackIndex < 0)
			{
				int result = nTrackIndex;
				if (this.FDebug)
				{
					__Global.WriteLog("KillSkiTicket(TrackHandle)=" + result.ToString());
				}
				return result;
			}
			// Only devices flagged lRFID can carry these tickets; any other device gets -20.
			if (!((TDevice)this.FDevices[ckh]).lRFID)
			{
				int result = -20;
				if (this.FDebug)
				{
					__Global.WriteLog("KillSkiTicket=" + result.ToString());
				}
				return result;
			}
			// GetGSNR must give a positive value for nGrNr, or the call ends with -114. Unlike
			// ReadSkiTicket, there is no -1 wildcard here; gsnr serves only as this gate.
			gsnr = this.FVirtSki.GetGSNR(nGrNr);
			if (gsnr <= 0)
			{
				int result = -114;
				if (this.FDebug)
				{
					__Global.WriteLog("KillSkiTicket(GsNr)=" + result.ToString());
				}
				return result;
			}
			{
				// -57 is the default outcome. It stays in place when no device object is present
				// or when no directory entry carries the requested layer.
				int result = -57;
				// lFreeSpace is saved here, forced to false while the layer is handled, and
				// restored after the try block whether or not an exception was caught.
				lckfs = ((TDevice)this.FDevices[ckh]).lFreeSpace;
				// Sale flags passed to WriteSell: bit 4 is added once the layer has been deleted,
				// and bit 8 whenever the final result is negative.
				uint nSellFlags = 0u;
				try
				{
					// An OPOS device takes precedence and is claimed if it is not already claimed.
					// Otherwise the Bll4 device is taken from the base device, which is either a
					// KeyDetectorDuo or is cast to KeyDetectorGate.
					if (((TDevice)this.FDevices[ckh]).oDevice != null)
					{
						oposd = ((TDevice)this.FDevices[ckh]).oDevice;
						if (!oposd.IsClaimed())
						{
							oposd.Claim();
						}
					}
					else if (((TDevice)this.FDevices[ckh]).oBaseDevice != null)
					{
						if (((TDevice)this.FDevices[ckh]).oBaseDevice is KeyDetectorDuo)
						{
							bll = ((KeyDetectorDuo)((TDevice)this.FDevices[ckh]).oBaseDevice).Bll4Device;
						}
						else
						{
							bll = ((TicketReaderFamily)(KeyDetectorGate)((TDevice)this.FDevices[ckh]).oBaseDevice).Bll4Device;
						}
					}
					// With neither device available, the method skips the lookup and returns -57.
					if (oposd != null || bll != null)
					{
						((TDevice)this.FDevices[ckh]).lFreeSpace = false;
						// The directory is the one already attached to the track; it is not read
						// from the card here. A null directory gives -115.
						dir = ((TDataCarrier)this.FTracks[nTrackIndex]).oDirectory;
						if (dir != null)
						{
							result = -57;
							int i_end = dir.DirectoryEntries.Count - 1;
							i = 0;
							// Linear scan: only the first entry whose LayerNumber equals nLayerNr
							// is handled, and the loop then breaks whatever the outcome. An empty
							// directory leaves -57.
							while (i <= i_end)
							{
								bool flag = dir.DirectoryEntries[i].LayerNumber == nLayerNr;
								if (flag)
								{
									string picauth = "";
									// ReadTrackImage loads entry i and fills picauth, which is
									// then handed to ReadCard. The image is decoded only when
									// ReadTrackImage returns a positive value.
									result = this.ReadTrackImage(nHandle, -1, i, ref picauth);
									flag = (result > 0);
									if (flag)
									{
										try
										{
											// ReadCard decodes the entry into FVirtSki.vsCardInfo,
											// and every later step reads from there. Any exception
											// it throws becomes -501.
											result = this.FVirtSki.ReadCard(dir.DirectoryEntries[i].ApplicationNumber, dir.DirectoryEntries[i].CompanyNumber, 0, nGrNr, false, (int)dir.ChipId, dir.SerialNumber.ToString(), picauth);
										}
										catch (Exception)
										{
											result = -501;
										}
										flag = (result >= 0);
										if (flag)
										{
											// The card's ktnr and kpnr must pass
											// CheckVirtSkiSecurity for this group. On failure the
											// result is -908, and both the copy and the deletion
											// are skipped.
											bool flag2 = !this.CheckVirtSkiSecurity(nGrNr, this.FVirtSki.vsCardInfo.ktnr, this.FVirtSki.vsCardInfo.kpnr);
											if (flag2)
											{
												result = -908;
												bool flag3 = this.FDebug;
												if (flag3)
												{
													__Global.WriteLog("KillSkiTicket(Read)=" + result.ToString());
												}
											}
										}
										flag = (result >= 0);
										if (flag)
										{
											// FVSProd is a field shared with ReadSkiTicket and
											// created only once. Every successful call overwrites
											// its fields, so it always describes the last ticket
											// decoded.
											if (this.FVSProd == null)
											{
												this.FVSProd = new TVSProd();
											}
											this.FVSProd.chid = this.FVirtSki.vsCardInfo.chid;
											this.FVSProd.repu = this.FVirtSki.vsCardInfo.repu;
											this.FVSProd.anpu = this.FVirtSki.vsCardInfo.anpu;
											this.FVSProd.rest = this.FVirtSki.vsCardInfo.rest;
											this.FVSProd.ktnr = this.FVirtSki.vsCardInfo.ktnr;
											this.FVSProd.likn = this.FVirtSki.vsCardInfo.likn;
											this.FVSProd.wety = this.FVirtSki.vsCardInfo.wety;
											this.FVSProd.ztty = this.FVirtSki.vsCardInfo.ztty;
											this.FVSProd.ztwe = this.FVirtSki.vsCardInfo.ztwe;
											this.FVSProd.kpnr = this.FVirtSki.vsCardInfo.kpnr;
											this.FVSProd.rekn = this.FVirtSki.vsCardInfo.rekn;
											this.FVSProd.fixb = this.FVirtSki.vsCardInfo.fixb;
											this.FVSProd.varb = this.FVirtSki.vsCardInfo.varb;
											this.FVSProd.kanr = this.FVirtSki.vsCardInfo.kanr;
											this.FVSProd.lfnr = this.FVirtSki.vsCardInfo.lfnr;
											this.FVSProd.depot = this.FVirtSki.vsCardInfo.depot;
											this.FVSProd.ktbz = this.FVirtSki.GetKLIValue("ktbz", this.FVirtSki.vsCardInfo.ktnr);
											this.FVSProd.lile = this.FVirtSki.GetKLIValue("lile", this.FVirtSki.vsCardInfo.ktnr);
											this.FVSProd.kpbz = this.FVirtSki.GetKREValue("kpbz", this.FVirtSki.vsCardInfo.kpnr);
											this.FVSProd.rele = this.FVirtSki.GetKREValue("rele", this.FVirtSki.vsCardInfo.kpnr);
											this.FVSProd.image = "";
											int j = 0;
											// Each element of vsCardInfo.image becomes two
											// lowercase hex digits; for example, 10 and 255 give
											// "0aff".
											int i_end2 = this.FVirtSki.vsCardInfo.image.Length - 1;
											while (j <= i_end2)
											{
												this.FVSProd.image = this.FVSProd.image + System.Convert.ToString(this.FVirtSki.vsCardInfo.image[j], 16).PadLeft(2, '0');
												j++;
											}
											this.FVSProd.zone = this.FVirtSki.vsCardInfo.zone;
											this.FVSProd.wety2 = this.FVirtSki.vsCardInfo.wety2;
											this.FVSProd.ztty2 = this.FVirtSki.vsCardInfo.ztty2;
											this.FVSProd.usec = this.FVirtSki.vsCardInfo.usec;
											this.FVSProd.vipb = this.FVirtSki.vsCardInfo.vipb;
											this.FVSProd.staffel = this.FVirtSki.vsCardInfo.staffel;
											this.FVSProd.prody = this.FVirtSki.vsCardInfo.prody;
											this.FVSProd.prodm = this.FVirtSki.vsCardInfo.prodm;
											this.FVSProd.prodd = this.FVirtSki.vsCardInfo.prodd;
											this.FVSProd.prodh = this.FVirtSki.vsCardInfo.prodh;
											this.FVSProd.prodn = this.FVirtSki.vsCardInfo.prodn;
											this.FVSProd.dvy = this.FVirtSki.vsCardInfo.dvy;
											this.FVSProd.dvm = this.FVirtSki.vsCardInfo.dvm;
											this.FVSProd.dvd = this.FVirtSki.vsCardInfo.dvd;
											this.FVSProd.dvh = this.FVirtSki.vsCardInfo.dvh;
											this.FVSProd.dvn = this.FVirtSki.vsCardInfo.dvn;
											this.FVSProd.stid = this.FVirtSki.vsCardInfo.stid;
											this.FVSProd.beginn = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dBeginn);
											// LayerToExpiryDate fills the track's oExpiryDate from
											// the image, and the expiry is set to 23:59:59 on that
											// day. A year, month or day out of range makes the
											// DateTime constructor throw
											// ArgumentOutOfRangeException.
											this.LayerToExpiryDate(nTrackIndex, this.FVirtSki.vsCardInfo.image);
											DateTime Expiry = new DateTime(((TDataCarrier)this.FTracks[nTrackIndex]).oExpiryDate.nYear, ((TDataCarrier)this.FTracks[nTrackIndex]).oExpiryDate.nMonth, ((TDataCarrier)this.FTracks[nTrackIndex]).oExpiryDate.nDay, 23, 59, 59, 0);
											this.FVirtSki.dAblauf = Expiry;
											this.FVSProd.ablauf = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dAblauf);
											this.FVSProd.gsnr = this.FVirtSki.vsCardInfo.gsnr;
											this.FVSProd.barcode = this.FVirtSki.vsCardInfo.barcode;
											this.FVSProd.bclfnr = this.FVirtSki.vsCardInfo.bclfnr;
											// Builds the permission string as chid-gsnr-kanr-lfnr,
											// with kanr padded to two digits. For example, chid 3,
											// gsnr 12, kanr 7 and lfnr 45 give "3-12-07-45".
											this.FVSProd.permission = string.Concat(new string[]
											{
												System.Convert.ToString(this.FVSProd.chid),
												"-",
												System.Convert.ToString(this.FVSProd.gsnr),
												"-",
												this.FVSProd.kanr.ToString("D2"),
												"-",
												System.Convert.ToString(this.FVSProd.lfnr)
											});
											// A new TTorvoZo replaces the track's previous one. It
											// records the group, company and application numbers
											// from the directory entry and ktnr, kpnr and lfnr
											// from the card, and WriteSell receives it below.
											this.FVSProd.contains_barcode = false;
											((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo = new TTorvoZo();
											((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo.nGrNr = nGrNr;
											((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo.nGsNr = dir.DirectoryEntries[i].CompanyNumber;
											((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo.nApID = dir.DirectoryEntries[i].ApplicationNumber;
											((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo.nKtNr = this.FVirtSki.vsCardInfo.ktnr;
											((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo.nKpNr = this.FVirtSki.vsCardInfo.kpnr;
											((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo.nLayerNr = this.FVirtSki.vsCardInfo.lfnr;
											// The layer is deleted only after the read and the
											// security check have both succeeded. A Bll4 device is
											// used when present; otherwise the OPOS device is used
											// through IRFIDReader.
											if (bll != null)
											{
												bll.DeleteLayer(dir, dir.DirectoryEntries[i].LayerNumber);
											}
											else
											{
												((IRFIDReader)oposd).DeleteLayer(dir, dir.DirectoryEntries[i].LayerNumber);
											}
											result = 0;
											nSellFlags |= 4u;
										}
									}
									break;
								}
								i++;
							}
						}
						else
						{
							result = -115;
						}
					}
				}
				catch (OposDeviceException ex)
				{
					// Only these three exception types are turned into a result code by
					// ErrorHandling; any other exception leaves the method without restoring
					// lFreeSpace or releasing the claim.
					result = this.ErrorHandling(ex, "KillSkiTicket");
				}
				catch (Bll4DeviceException ex2)
				{
					result = this.ErrorHandling(ex2, "KillSkiTicket");
				}
				catch (DeviceException ex3)
				{
					result = this.ErrorHandling(ex3, "KillSkiTicket");
				}
				// Bit 8 marks any negative result, including failures that happened before any
				// deletion.
				if (result < 0)
				{
					nSellFlags |= 8u;
				}
				// WriteSell runs whenever FVSProd exists and the track had a directory, including
				// on failure, where bit 8 is set. In that case FVSProd may still hold data from an
				// earlier call.
				if (this.FVSProd != null && dir != null)
				{
					this.WriteSell((int)FunktionType.FT_CANCEL, (int)dir.ChipId, dir.SerialNumber.ToString(), this.FVSProd, ((TDataCarrier)this.FTracks[nTrackIndex]).oTorvoZo, nSellFlags);
				}
				// The claim is released whenever the device is claimed at this point, including a
				// device that was already claimed before this call.
				if (oposd != null && oposd.IsClaimed())
				{
					oposd.Release();
				}
				((TDevice)this.FDevices[ckh]).lFreeSpace = lckfs;
				if (this.FDebug)
				{
					__Global.WriteLog("KillSkiTicket=" + result.ToString());
				}
				return result;
			}
		}

		/// <summary>
		/// Same gates, device selection and layer lookup as KillSkiTicket, but it only decodes and
		/// checks the ticket and copies it into FVSProd. Passing nGrNr -1 to a device flagged
		/// lVirtualVS skips the group gate and searches every configured group for one that decodes
		/// the card.
		/// </summary>
		public int ReadSkiTicket(int nHandle, int nGrNr, int nLayerNr)
		{
			int ckh;
			int nTrackIndex;
			int gsnr;
			bool lckfs;
			int i;
			TorvoZo.Oss.Devices.Bll4 bll = null;
			TorvoZo.Oss.Devices.Bll4.Directory dir = null;
			TorvoZo.Oss.Devices.Device oposd = null;
			if (this.FDebug)
			{
				__Global.WriteLog(string.Concat(new string[]
				{
					"ReadSkiTicket(",
					nHandle.ToString(),
					",",
					nGrNr.ToString(),
					",",
					nLayerNr.ToString(),
					")"
				}));
			}
			ckh = this.CheckHandle(nHandle);
			if (ckh < 0)
			{
				int result = ckh;
				if (this.FDebug)
				{
					__Global.WriteLog("ReadSkiTicket=" + result.ToString());
				}
				return result;
			}
			if (this.FVirtSki == null)
			{
				int result = -902;
				return result;
			}
			if (!this.IsSecurityOK(nHandle) || !((TDevice)this.FDevices[ckh]).lVirtSki)
			{
				int result = -908;
				if (this.FDebug)
				{
					__Global.WriteLog("ReadSkiTicket(Sec)=" + result.ToString());
				}
				return result;
			}
			if (((TDevice)this.FDevices[ckh]).nTrackHandle == -1)
			{
				((TDevice)this.FDevices[ckh]).nTrackHandle = this.GetTrackHandle(-1, -1);
			}
			nTrackIndex = this.CheckTrackHandle(((TDevice)this.FDevices[ckh]).nTrackHandle);
			if (nTrackIndex < 0)
			{
				int result = nTrackIndex;
				if (this.FDebug)
				{
					__Global.WriteLog("ReadSkiTicket(TrackHandle)=" + result.ToString());
				}
				return result;
			}
			if (!((TDevice)this.FDevices[ckh]).lRFID)
			{
				int result = -20;
				if (this.FDebug)
				{
					__Global.WriteLog("ReadSkiTicket=" + result.ToString());
				}
				return result;
			}
			gsnr = this.FVirtSki.GetGSNR(nGrNr);
			{
				int result;
				// A non-positive gsnr is accepted only in the wildcard case: nGrNr is -1 and the
				// device has lVirtualVS set. Any other combination gives -114.
				if (gsnr <= 0 && !(nGrNr == -1 && ((TDevice)this.FDevices[ckh]).lVirtualVS))
				{
					result = -114;
					if (this.FDebug)
					{
						__Global.WriteLog("ReadSkiTicket(GsNr)=" + result.ToString());
					}
					return result;
				}
				result = -57;
				lckfs = ((TDevice)this.FDevices[ckh]).lFreeSpace;
				try
				{
					if (((TDevice)this.FDevices[ckh]).oDevice != null)
					{
						oposd = ((TDevice)this.FDevices[ckh]).oDevice;
						if (!oposd.IsClaimed())
						{
							oposd.Claim();
						}
					}
					else if (((TDevice)this.FDevices[ckh]).oBaseDevice != null)
					{
						if (((TDevice)this.FDevices[ckh]).oBaseDevice is KeyDetectorDuo)
						{
							bll = ((KeyDetectorDuo)((TDevice)this.FDevices[ckh]).oBaseDevice).Bll4Device;
						}
						else
						{
							bll = ((TicketReaderFamily)(KeyDetectorGate)((TDevice)this.FDevices[ckh]).oBaseDevice).Bll4Device;
						}
					}
					if (oposd != null || bll != null)
					{
						((TDevice)this.FDevices[ckh]).lFreeSpace = false;
						dir = ((TDataCarrier)this.FTracks[nTrackIndex]).oDirectory;
						if (dir != null)
						{
							result = -57;
							int i_end = dir.DirectoryEntries.Count - 1;
							i = 0;
							while (i <= i_end)
							{
								bool flag = dir.DirectoryEntries[i].LayerNumber == nLayerNr;
								if (flag)
								{
									string picauth = "";
									result = this.ReadTrackImage(nHandle, -1, i, ref picauth);
									flag = (result > 0);
									if (flag)
									{
										// A concrete group number is decoded directly; -1 starts a
										// search over all configured groups instead.
										flag = (nGrNr != -1);
										if (flag)
										{
											try
											{
												result = this.FVirtSki.ReadCard(dir.DirectoryEntries[i].ApplicationNumber, dir.DirectoryEntries[i].CompanyNumber, 0, nGrNr, false, (int)dir.ChipId, dir.SerialNumber.ToString(), picauth);
											}
											catch (Exception)
											{
												result = -501;
											}
										}
										else
										{
											// The search starts at -506 and walks oVSPers, then
											// Pool, then first the Kassa and then the Leser
											// entries of each pool. After each Kassa or Leser
											// list, all loops stop if the latest result is not
											// -506. For example, if every Kassa entry returns -506
											// and the first Leser entry returns 0, its grnr is
											// adopted. If nothing matches, the result stays -506.
											result = -506;
											int j = 0;
											int i_end2 = this.FVirtSki.oVSPers.Count - 1;
											while (j <= i_end2)
											{
												int k = 0;
												int i_end3 = this.FVirtSki.oVSPers[j].Pool.Count - 1;
												while (k <= i_end3)
												{
													int l = 0;
													int i_end4 = this.FVirtSki.oVSPers[j].Pool[k].Kassa.Count - 1;
													while (l <= i_end4)
													{
														// Only entries with a positive grnr are tried; Kassa
														// entries pass false as ReadCard's fifth argument,
														// while Leser entries pass true.
														bool flag2 = this.FVirtSki.oVSPers[j].Pool[k].Kassa[l].grnr > 0;
														if (flag2)
														{
															try
															{
																result = this.FVirtSki.ReadCard(dir.DirectoryEntries[i].ApplicationNumber, dir.DirectoryEntries[i].CompanyNumber, 0, this.FVirtSki.oVSPers[j].Pool[k].Kassa[l].grnr, false, (int)dir.ChipId, dir.SerialNumber.ToString(), picauth);
																flag = (result != -506);
																if (flag)
																{
																	// nGrNr takes the matching group, so the security
																	// check below uses that group rather than -1.
																	nGrNr = this.FVirtSki.oVSPers[j].Pool[k].Kassa[l].grnr;
																	break;
																}
															}
															catch (Exception ex)
															{
																// An exception is logged and sets -501, and the scan
																// moves on to the next entry. A later entry can
																// replace -501 with its own result.
																__Global.WriteLog("Exc: " + ex.Message);
																result = -501;
															}
														}
														l++;
													}
													flag = (result != -506);
													if (flag)
													{
														break;
													}
													int i_end5 = this.FVirtSki.oVSPers[j].Pool[k].Leser.Count - 1;
													l = 0;
													while (l <= i_end5)
													{
														bool flag3 = this.FVirtSki.oVSPers[j].Pool[k].Leser[l].grnr > 0;
														if (flag3)
														{
															try
															{
																result = this.FVirtSki.ReadCard(dir.DirectoryEntries[i].ApplicationNumber, dir.DirectoryEntries[i].CompanyNumber, 0, this.FVirtSki.oVSPers[j].Pool[k].Leser[l].grnr, true, (int)dir.ChipId, dir.SerialNumber.ToString(), picauth);
																flag = (result != -506);
																if (flag)
																{
																	nGrNr = this.FVirtSki.oVSPers[j].Pool[k].Leser[l].grnr;
																	break;
																}
															}
															catch (Exception)
															{
																result = -501;
															}
														}
														l++;
													}
													flag = (result != -506);
													if (flag)
													{
														break;
													}
													k++;
												}
												flag = (result != -506);
												if (flag)
												{
													break;
												}
												j++;
											}
										}
										flag = (result >= 0);
										if (flag)
										{
											// nGrNr here is either the caller's group or the group
											// found by the search.
											bool flag4 = !this.CheckVirtSkiSecurity(nGrNr, this.FVirtSki.vsCardInfo.ktnr, this.FVirtSki.vsCardInfo.kpnr);
											if (flag4)
											{
												result = -908;
												bool flag3 = this.FDebug;
												if (flag3)
												{
													__Global.WriteLog("ReadSkiTicket(Read)=" + result.ToString());
												}
											}
										}
										flag = (result >= 0);
										if (flag)
										{
											// Fills the same shared FVSProd as KillSkiTicket,
											// field for field, so a caller reads the result from
											// there after a 0 return.
											if (this.FVSProd == null)
											{
												this.FVSProd = new TVSProd();
											}
											this.FVSProd.chid = this.FVirtSki.vsCardInfo.chid;
											this.FVSProd.repu = this.FVirtSki.vsCardInfo.repu;
											this.FVSProd.anpu = this.FVirtSki.vsCardInfo.anpu;
											this.FVSProd.rest = this.FVirtSki.vsCardInfo.rest;
											this.FVSProd.ktnr = this.FVirtSki.vsCardInfo.ktnr;
											this.FVSProd.likn = this.FVirtSki.vsCardInfo.likn;
											this.FVSProd.wety = this.FVirtSki.vsCardInfo.wety;
											this.FVSProd.ztty = this.FVirtSki.vsCardInfo.ztty;
											this.FVSProd.ztwe = this.FVirtSki.vsCardInfo.ztwe;
											this.FVSProd.kpnr = this.FVirtSki.vsCardInfo.kpnr;
											this.FVSProd.rekn = this.FVirtSki.vsCardInfo.rekn;
											this.FVSProd.fixb = this.FVirtSki.vsCardInfo.fixb;
											this.FVSProd.varb = this.FVirtSki.vsCardInfo.varb;
											this.FVSProd.kanr = this.FVirtSki.vsCardInfo.kanr;
											this.FVSProd.lfnr = this.FVirtSki.vsCardInfo.lfnr;
											this.FVSProd.depot = this.FVirtSki.vsCardInfo.depot;
											this.FVSProd.ktbz = this.FVirtSki.GetKLIValue("ktbz", this.FVirtSki.vsCardInfo.ktnr);
											this.FVSProd.lile = this.FVirtSki.GetKLIValue("lile", this.FVirtSki.vsCardInfo.ktnr);
											this.FVSProd.kpbz = this.FVirtSki.GetKREValue("kpbz", this.FVirtSki.vsCardInfo.kpnr);
											this.FVSProd.rele = this.FVirtSki.GetKREValue("rele", this.FVirtSki.vsCardInfo.kpnr);
											this.FVSProd.image = "";
											int j = 0;
											int i_end3 = this.FVirtSki.vsCardInfo.image.Length - 1;
											while (j <= i_end3)
											{
												this.FVSProd.image = this.FVSProd.image + System.Convert.ToString(this.FVirtSki.vsCardInfo.image[j], 16).PadLeft(2, '0');
												j++;
											}
											this.FVSProd.zone = this.FVirtSki.vsCardInfo.zone;
											this.FVSProd.wety2 = this.FVirtSki.vsCardInfo.wety2;
											this.FVSProd.ztty2 = this.FVirtSki.vsCardInfo.ztty2;
											this.FVSProd.usec = this.FVirtSki.vsCardInfo.usec;
											this.FVSProd.vipb = this.FVirtSki.vsCardInfo.vipb;
											this.FVSProd.staffel = this.FVirtSki.vsCardInfo.staffel;
											this.FVSProd.prody = this.FVirtSki.vsCardInfo.prody;
											this.FVSProd.prodm = this.FVirtSki.vsCardInfo.prodm;
											this.FVSProd.prodd = this.FVirtSki.vsCardInfo.prodd;
											this.FVSProd.prodh = this.FVirtSki.vsCardInfo.prodh;
											this.FVSProd.prodn = this.FVirtSki.vsCardInfo.prodn;
											this.FVSProd.dvy = this.FVirtSki.vsCardInfo.dvy;
											this.FVSProd.dvm = this.FVirtSki.vsCardInfo.dvm;
											this.FVSProd.dvd = this.FVirtSki.vsCardInfo.dvd;
											this.FVSProd.dvh = this.FVirtSki.vsCardInfo.dvh;
											this.FVSProd.dvn = this.FVirtSki.vsCardInfo.dvn;
											this.FVSProd.stid = this.FVirtSki.vsCardInfo.stid;
											this.FVSProd.beginn = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dBeginn);
											this.LayerToExpiryDate(nTrackIndex, this.FVirtSki.vsCardInfo.image);
											DateTime Expiry = new DateTime(((TDataCarrier)this.FTracks[nTrackIndex]).oExpiryDate.nYear, ((TDataCarrier)this.FTracks[nTrackIndex]).oExpiryDate.nMonth, ((TDataCarrier)this.FTracks[nTrackIndex]).oExpiryDate.nDay, 23, 59, 59, 0);
											this.FVirtSki.dAblauf = Expiry;
											this.FVSProd.ablauf = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dAblauf);
											this.FVSProd.gsnr = this.FVirtSki.vsCardInfo.gsnr;
											this.FVSProd.barcode = this.FVirtSki.vsCardInfo.barcode;
											this.FVSProd.bclfnr = this.FVirtSki.vsCardInfo.bclfnr;
											this.FVSProd.permission = string.Concat(new string[]
											{
												System.Convert.ToString(this.FVSProd.chid),
												"-",
												System.Convert.ToString(this.FVSProd.gsnr),
												"-",
												this.FVSProd.kanr.ToString("D2"),
												"-",
												System.Convert.ToString(this.FVSProd.lfnr)
											});
											this.FVSProd.contains_barcode = false;
											// Unlike KillSkiTicket, this method writes no sale
											// entry and does not touch the track's oTorvoZo.
											result = 0;
										}
									}
									break;
								}
								i++;
							}
						}
						else
						{
							// The track has no directory to search, so the result is -115.
							result = -115;
						}
					}
				}
				catch (OposDeviceException ex2)
				{
					result = this.ErrorHandling(ex2, "ReadSkiTicket");
				}
				catch (Bll4DeviceException ex3)
				{
					result = this.ErrorHandling(ex3, "ReadSkiTicket");
				}
				catch (DeviceException ex4)
				{
					result = this.ErrorHandling(ex4, "ReadSkiTicket");
				}
				// Releases the claim taken above, or one the device already held; Bll4 devices
				// need no release.
				if (oposd != null && oposd.IsClaimed())
				{
					oposd.Release();
				}
				((TDevice)this.FDevices[ckh]).lFreeSpace = lckfs;
				if (this.FDebug)
				{
					__Global.WriteLog("ReadSkiTicket=" + result.ToString());
				}
				return result;
			}
		}
	}
}
