/*
 * Keeps device, track and mask records in three lists, looked up by caller-visible handles, and
 * checks per-device license codes. The handle lookups return list indexes, and the other methods
 * index the lists directly with those. For licensing, CheckSecurityKeyFile reads candidate codes
 * from a key file and hands each one to InitSecurityEx. InitSecurityEx calls CheckSecurity, which
 * decodes the hex code, parses its versioned fields, verifies the checksums and stores the granted
 * flags on the device record; IsSecurityOK reads those stored results later. The ErrorHandling
 * overloads turn exceptions into negative return codes and log them when debug mode is on.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using ZXing;

using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using static TorvoZo.Oss.Devices.Bll4;
using Layer = TorvoZo.Oss.Devices.Bll4.Layer;




using Zennenix.VirtSki;


namespace Torvozo.OEM4
{
	public partial class SDOpenDevice : ISDOpenDevice
	{
		#region Fields

		/// <summary>
		/// Holds TDevice records; CheckHandle scans it by nHandle.
		/// </summary>
		ArrayList FDevices;
		/// <summary>
		/// Holds TDataCarrier records, searched by CheckTrackHandle.
		/// </summary>
		ArrayList FTracks;
		/// <summary>
		/// Holds TTEDFile records, searched by CheckMaskHandle and indexed by GetMaskVarIndex.
		/// </summary>
		ArrayList FTEDFiles;
		string FString;
		/// <summary>
		/// When true, ErrorHandling and InitSecurityEx write their log lines.
		/// </summary>
		bool FDebug;
		bool FCoding;
		bool FPrinting;
		Zennenix.VirtSki.VirtSki FVirtSki;
		TVSProd FVSProd;
		TPB_CreatePersonality PB_CreatePersonality;

		#endregion

		#region Private methods

		/// <summary>
		/// Linear search that returns the index of the first device whose nHandle matches, or -1
		/// when the list is null or has no match. Callers use the returned index, not the handle,
		/// to reach FDevices.
		/// </summary>
		private int CheckHandle(int nHandle)
		{
			int i;
			int nIndex;

			if (FDevices != null)
			{
				nIndex = -1;
				for (i = 0; i <= FDevices.Count - 1; ++i)
					if (((TDevice)FDevices[i]).nHandle == nHandle)
					{
						nIndex = i;
						break;
					}
			}
			else
				nIndex = -1;
			return nIndex;
		}

		/// <summary>
		/// Same search as CheckHandle, over FTracks and TDataCarrier.nHandle.
		/// </summary>
		private int CheckTrackHandle(int nTrackHandle)
		{
			int i;
			int nIndex;

			if (FTracks != null)
			{
				nIndex = -1;
				for (i = 0; i <= FTracks.Count - 1; ++i)
					if (((TDataCarrier)FTracks[i]).nHandle == nTrackHandle)
					{
						nIndex = i;
						break;
					}
			}
			else
				nIndex = -1;
			return nIndex;
		}

		/// <summary>
		/// Same search as CheckHandle, over FTEDFiles and TTEDFile.nHandle.
		/// </summary>
		private int CheckMaskHandle(int nMaskHandle)
		{
			int i;
			int nIndex;

			if (FTEDFiles != null)
			{
				nIndex = -1;
				for (i = 0; i <= FTEDFiles.Count - 1; ++i)
					if (((TTEDFile)FTEDFiles[i]).nHandle == nMaskHandle)
					{
						nIndex = i;
						break;
					}
			}
			else
				nIndex = -1;
			return nIndex;
		}

		/// <summary>
		/// An unknown handle or a failed security check gives false. An expiring license stays
		/// valid through its expiry day, because one day is added before comparing with now: an
		/// expiry at midnight counts as valid until midnight of the following day.
		/// </summary>
		private bool IsSecurityOK(int nHandle)
		{
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
				return false;
			if (((TDevice)FDevices[nIndex]).lSecurityOK)
			{
				if (((TDevice)FDevices[nIndex]).lCanExpire)
				{
					if (((TDevice)FDevices[nIndex]).dtLicenseExpiry.AddDays(1) < DateTime.Now)
						return false;
					else
						return true;
				}
				else
					return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Checksum of the string's UTF-16 code units. Each character is XORed into a 16-bit
		/// register, which is then folded twice through the 16-entry table, four bits per step.
		/// </summary>
		private ushort GetCRC(string sText)
		{
			ushort[] crctab = new ushort[16];
			crctab[0] = 0x0000;
			crctab[1] = 0xCC01;
			crctab[2] = 0xD801;
			crctab[3] = 0x1400;
			crctab[4] = 0xF001;
			crctab[5] = 0x3C00;
			crctab[6] = 0x2800;
			crctab[7] = 0xE401;
			crctab[8] = 0xA001;
			crctab[9] = 0x6C00;
			crctab[10] = 0x7800;
			crctab[11] = 0xB401;
			crctab[12] = 0x5000;
			crctab[13] = 0x9C01;
			crctab[14] = 0x8801;
			crctab[15] = 0x4400;

			// The register starts at zero, so an empty string gives 0.
			ushort crc = 0x0000;

			for (int y = 0; y <= sText.Length - 1; ++y)
			{
				crc ^= (ushort)sText[y];
				crc = (ushort)((crc >> 4) ^ crctab[crc & 0x000F]);
				crc = (ushort)((crc >> 4) ^ crctab[crc & 0x000F]);
			}

			return crc;
		}

		/// <summary>
		/// All license flags on the device are reset first, so a failed check leaves no earlier
		/// grant in place. nHandle is used here as a list index.
		/// </summary>
		private bool CheckSecurity(int nHandle, string sSecurityCode)
		{
			byte[] aFSHeader = new byte[4];
			bool Result = false;

			try
			{
				int i;
				int nRet;
				int nRetLen;
				int nProps;
				int y;
				int nReleaseMaj;
				int nReleaseMin;
				int nMaxYear;
				int nMaxMonth;
				int nMaxDay;
				int Pos;
				int nFSVersion;
				int nOEMNr;
				string txtOrig;
				string txtClientID;
				string sOSSVer;
				ushort CRC;
				bool lPrinterDriver;
				bool lKDGateReader;
				bool lVirt;
				bool lDemoPrint;
				bool lDTA;
				bool lVirtualVS;
				bool lAllDTs;
				DateTime tDate = new DateTime();

				((TDevice)FDevices[nHandle]).nProperties = 0;
				((TDevice)FDevices[nHandle]).nPropertiesEx = 0;
				((TDevice)FDevices[nHandle]).lPrinterDriver = false;
				((TDevice)FDevices[nHandle]).lKDGateReader = false;
				((TDevice)FDevices[nHandle]).lVirtSki = false;
				((TDevice)FDevices[nHandle]).lDemoPrint = false;
				((TDevice)FDevices[nHandle]).lDTA = false;
				((TDevice)FDevices[nHandle]).lCanExpire = false;
				((TDevice)FDevices[nHandle]).lVirtualVS = false;
				((TDevice)FDevices[nHandle]).lAllDTs = false;
				((TDevice)FDevices[nHandle]).dtLicenseExpiry = new DateTime(1970, 1, 1);
				((TDevice)FDevices[nHandle]).sSecAttributes = "";
				((TDevice)FDevices[nHandle]).sClientID = "";

				// Spaces and dashes are removed, so grouped and ungrouped forms of a code decode
				// the same way.
				sSecurityCode = sSecurityCode.Replace(" ", "");
				sSecurityCode = sSecurityCode.Replace("-", "");
				((TDevice)FDevices[nHandle]).sSecCode = sSecurityCode;

				// Two hex digits make one byte, and an odd trailing digit is ignored. A non-hex
				// pair throws, which the outer catch turns into false.
				byte[] aData = new byte[sSecurityCode.Length / 2];
				for (i = 0; i <= aData.Length - 1; ++i)
					aData[i] = Convert.ToByte(sSecurityCode.Substring(i * 2, 2), 16);

				byte[] aText = null;

				// Decoded output shorter than 6 bytes is rejected.
				nRetLen = __Global.ZennenixDecode(aData, ref aText);
				if (nRetLen >= 6)
				{
					y = 0;
					nMaxYear = 0;
					nMaxMonth = 0;
					nMaxDay = 0;
					// Parsing starts at offset 2 with the format version, then the OEM number,
					// then the feature flags.
					Pos = 2;

					nFSVersion = aText[Pos];
					Pos++;
					nOEMNr = aText[Pos];
					Pos++;
					// From format version 4 the flags take two bytes, low byte first; earlier
					// versions use one byte. For example, bytes 0x84 and 0x01 give 0x0184, which
					// sets printer driver (0x04), virtual VS (0x80) and all DTs (0x100), with a
					// property level of 0.
					if (nFSVersion >= 4)
					{
						nRet = (int)(aText[Pos] + (aText[Pos + 1] << 8));
						Pos++;
					}
					else
						nRet = (int)aText[Pos];
					Pos++;

					lPrinterDriver = (nRet & 0x0004) == 0x0004;
					lKDGateReader = (nRet & 0x0008) == 0x0008;
					lVirt = (nRet & 0x0010) == 0x0010;
					lDemoPrint = (nRet & 0x0020) == 0x0020;
					lDTA = (nRet & 0x0040) == 0x0040;
					lVirtualVS = (nRet & 0x0080) == 0x0080;
					// The low two bits give a property level from 0 to 3.
					nProps = nRet & 0x0003;
					lAllDTs = (nRet & 0x0100) == 0x0100;

					// The running assembly's major and minor version is compared against the
					// release stored in the code.
					Assembly oLib = System.Reflection.Assembly.GetExecutingAssembly();
					nReleaseMaj = oLib.GetName().Version.Major;
					nReleaseMin = oLib.GetName().Version.Minor;

					byte nRelMaj = 0;
					byte nRelMin = 0;

					bool lOKToRun = true;

					for (i = 0; i <= aFSHeader.Length - 1; ++i)
						aFSHeader[i] = 0;

					if (nFSVersion >= 1)
					{
						nMaxDay = 0;
						nMaxMonth = 0;
						nMaxYear = 0;
						txtOrig = "";
						// The version string carries a length prefix. txtOrig collects every byte
						// from offset 0 through the end of that string, and each later block
						// appends the bytes it consumes, so the checksum covers exactly the parsed
						// region.
						nRetLen = (int)aText[Pos];
						for (y = 0; y <= Pos + nRetLen; ++y)
							txtOrig += new string((char)aText[y], 1);

						sOSSVer = txtOrig.Substring(Pos + 1, nRetLen);
						Pos += nRetLen + 1;
						if (nFSVersion >= 2)
						{
							for (y = Pos; y <= Pos + 1; ++y)
								txtOrig += new string((char)aText[y], 1);

							nRelMaj = aText[Pos];
							Pos++;
							nRelMin = aText[Pos];
							Pos++;
							// A stored release of 1.0 is treated as major version 2.
							if (nRelMaj == 1 && nRelMin == 0)
								nRelMaj = 2;
							// The code's release must be at least the assembly's. For example, a
							// code for 3.1 fails on an assembly at 3.2.
							if (nRelMaj < nReleaseMaj || nRelMaj == nReleaseMaj && nRelMin < nReleaseMin)
								lOKToRun = false;

							if (nFSVersion >= 3)
							{
								for (y = Pos; y <= Pos + 6; ++y)
									txtOrig += new string((char)aText[y], 1);

								nMaxDay = aText[Pos];
								Pos++;
								nMaxMonth = aText[Pos];
								Pos++;
								// The year is stored high byte first.
								nMaxYear = aText[Pos] << 8;
								Pos++;
								nMaxYear += aText[Pos];
								Pos++;

								// A date of all zeros means the license never expires. Otherwise
								// the license is marked as expiring, and a past date or an invalid
								// day, month or year blocks running.
								if (!(nMaxDay == 0 && nMaxMonth == 0 && nMaxYear == 0))
								{
									try
									{
										tDate = new DateTime(nMaxYear, nMaxMonth, nMaxDay);
										((TDevice)FDevices[nHandle]).lCanExpire = true;
										if (tDate < DateTime.Today)
											lOKToRun = false;
									}
									catch (System.Exception)
									{
										lOKToRun = false;
									}
								}
								// Three header bytes fill slots 1 to 3; slot 0 stays zero.
								aFSHeader[1] = aText[Pos];
								Pos++;
								aFSHeader[2] = aText[Pos];
								Pos++;
								aFSHeader[3] = aText[Pos];
								Pos++;

								if (nFSVersion >= 4)
								{
									// The client ID also carries a length prefix. The prefix byte
									// goes into the checksum text but not into the ID.
									txtClientID = "";
									nRetLen = (int)aText[Pos];
									for (y = Pos; y <= Pos + nRetLen; ++y)
									{
										if (y > Pos)
											txtClientID += new string((char)aText[y], 1);
										txtOrig += new string((char)aText[y], 1);
									}

									((TDevice)FDevices[nHandle]).sClientID = txtClientID;
									Pos += nRetLen + 1;
								}
							}
						}
						else
							if (nReleaseMaj != 1 || nReleaseMin != 0)
							lOKToRun = false;

						// The two checksum bytes follow the parsed region, low byte first.
						CRC = (ushort)(aText[Pos] + (aText[Pos + 1] << 8));
						// The flags are stored only when three things hold: the checksum matches,
						// the version string equals the device's current or old version, and the
						// OEM number equals the device type or is 0.
						if (CRC == GetCRC(txtOrig) && (sOSSVer == ((TDevice)FDevices[nHandle]).sVersion || sOSSVer == ((TDevice)FDevices[nHandle]).sVersionOld) && (((TDevice)FDevices[nHandle]).nType == nOEMNr || nOEMNr == 0))
						{
							// Printer-driver and gate-reader codes must also match the device's
							// sCRC. sCRC must be four hex digits, low byte first, equal to the
							// checksum of the stripped code.
							if (lPrinterDriver || lKDGateReader)
							{
								if (((TDevice)FDevices[nHandle]).sCRC == "" || ((TDevice)FDevices[nHandle]).sCRC.Length != 4)
									lOKToRun = false;
								else
								{
									try
									{
										CRC = (ushort)(Convert.ToByte(((TDevice)FDevices[nHandle]).sCRC.Substring(0, 2), 16) + (Convert.ToByte(((TDevice)FDevices[nHandle]).sCRC.Substring(2, 2), 16) << 8));
										if (GetCRC(sSecurityCode) != CRC)
											lOKToRun = false;
									}
									catch (System.Exception)
									{
										lOKToRun = false;
									}
								}
							}

							((TDevice)FDevices[nHandle]).nProperties = nProps;
							((TDevice)FDevices[nHandle]).nPropertiesEx = nRet;
							((TDevice)FDevices[nHandle]).lPrinterDriver = lPrinterDriver;
							((TDevice)FDevices[nHandle]).lKDGateReader = lKDGateReader;
							((TDevice)FDevices[nHandle]).lVirtSki = lVirt;
							((TDevice)FDevices[nHandle]).lDemoPrint = lDemoPrint;
							((TDevice)FDevices[nHandle]).lDTA = lDTA;
							((TDevice)FDevices[nHandle]).lVirtualVS = lVirtualVS;
							((TDevice)FDevices[nHandle]).lAllDTs = lAllDTs;
							// The expiry date is copied only when a date was actually set.
							if (((TDevice)FDevices[nHandle]).lCanExpire)
								((TDevice)FDevices[nHandle]).dtLicenseExpiry = tDate;
							((TDevice)FDevices[nHandle]).sSecAttributes = Convert.ToString(nFSVersion, 16).PadLeft(2, '0') + Convert.ToString(nOEMNr, 16).PadLeft(2, '0') + Convert.ToString(aText[4], 16).PadLeft(2, '0') + Convert.ToString(nRelMaj, 16).PadLeft(2, '0') + Convert.ToString(nRelMin, 16).PadLeft(2, '0') + Convert.ToString(nMaxDay, 16).PadLeft(2, '0') + Convert.ToString(nMaxMonth, 16).PadLeft(2, '0') + Convert.ToString(nMaxYear, 16).PadLeft(4, '0') + Convert.ToString(nRet, 16).PadLeft(4, '0');
							for (i = 0; i <= aFSHeader.Length - 1; ++i)
								((TDevice)FDevices[nHandle]).aFSHeader[i] = aFSHeader[i];
							// The flags above are stored even when a release, expiry or sCRC check
							// failed; only the return value reflects those checks.
							if (lOKToRun)
								Result = true;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any exception, such as a short buffer or bad hex, is always logged, and the
				// result stays false.
				__Global.WriteLog("Security Exception: " + ex.Message);
			}

			return Result;
		}

		/// <summary>
		/// nMH is a list index into FTEDFiles. The variable list is created if it is null. An entry
		/// matching nVarNr is searched for; if none exists and lGetOnly is false, one is appended
		/// and its index returned, otherwise the result is -1.
		/// </summary>
		private int GetMaskVarIndex(int nMH, int nVarNr, bool lGetOnly)
		{
			int nVarIndex;

			if (((TTEDFile)FTEDFiles[nMH]).aMaskVar == null)
				((TTEDFile)FTEDFiles[nMH]).aMaskVar = new List<TMaskVar>();
			nVarIndex = -1;
			for (int i = 0; i <= ((TTEDFile)FTEDFiles[nMH]).aMaskVar.Count - 1; ++i)
			{
				if (((TTEDFile)FTEDFiles[nMH]).aMaskVar[i].nVarNr == nVarNr)
				{
					nVarIndex = i;
					break;
				}
			}
			if (nVarIndex == -1 && !lGetOnly)
			{
				TMaskVar oMaskVar = new TMaskVar();
				oMaskVar.nVarNr = nVarNr;
				((TTEDFile)FTEDFiles[nMH]).aMaskVar.Add(oMaskVar);
				nVarIndex = ((TTEDFile)FTEDFiles[nMH]).aMaskVar.Count - 1;
			}

			return nVarIndex;
		}

		/// <summary>
		/// A missing directory maps to -13001; every other exception maps to -13000.
		/// </summary>
		private int ErrorHandling(Exception oExc, string sInfo)
		{
			int nRet;

			if (oExc is System.IO.DirectoryNotFoundException)
				nRet = -13001;
			else
				nRet = -13000;
			if (FDebug)
				__Global.WriteLog(string.Format("{3} Exception: {0} {1} {2}", new object[] { oExc.ToString(), oExc.Message, nRet, sInfo }));
			return nRet;
		}

		/// <summary>
		/// Timeout maps to -88 and ReadError to -115. Other codes map to -(12000 + code), so code 5
		/// gives -12005. ReadError gets a shorter log line.
		/// </summary>
		private int ErrorHandling(OposDeviceException oExc, string sInfo)
		{
			int nRet;

			if (oExc.OposErrorCode == OposErrorCode.Timeout)
				nRet = -88;
			else if (oExc.OposErrorCode == OposErrorCode.ReadError)
				nRet = -115;
			else
				nRet = -(12000 + (int)oExc.OposErrorCode);

			if (FDebug)
			{
				if (nRet == -115)
					__Global.WriteLog(string.Format("{3} Exception: {0} {1} {2}", new object[] { "OposErrorCode 'ReadError'", (int)oExc.OposErrorCode, nRet, sInfo }));
				else
					__Global.WriteLog(string.Format("{4} Exception: {0} {1} {2} {3}", new object[] { oExc.ToString(), oExc.Message, (int)oExc.OposErrorCode, nRet, sInfo }));
			}

			return nRet;
		}

		/// <summary>
		/// Mechanic exceptions are tested first and give -1000 minus the mechanic code. Listed
		/// device codes map to fixed values, and the rest map to -(11000 + code).
		/// </summary>
		private int ErrorHandling(DeviceException oExc, string sInfo)
		{
			int nRet;

			if (oExc is Co460MechanicException)
				nRet = (-1000) - (int)((Co460MechanicException)oExc).MechanicErrorCode;
			else if (oExc.ErrorCode == DeviceErrorCode.TimeOut || oExc.ErrorCode == DeviceErrorCode.TicketEjectError)
				nRet = -1004;
			else if (oExc.ErrorCode == DeviceErrorCode.TicketTransportError)
				nRet = -3203;
			else if (oExc.ErrorCode == DeviceErrorCode.DataCarrierReadError)
				nRet = -115;
			else if (oExc.ErrorCode == DeviceErrorCode.DeviceMechanicalError)
				nRet = -2503;
			else if (oExc.ErrorCode == DeviceErrorCode.MessageInvalidSequence)
				nRet = -12;
			else
				nRet = -(11000 + (int)oExc.ErrorCode);

			if (FDebug)
			{
				if (nRet == -115)
					__Global.WriteLog(string.Format("{3} Exception: {0} {1} {2}", new object[] { "DeviceException 'ReadError'", (int)oExc.ErrorCode, nRet, sInfo }));
				else
					__Global.WriteLog(string.Format("{4} Exception: {0} {1} {2} {3}", new object[] { oExc.ToString(), oExc.Message, (int)oExc.ErrorCode, nRet, sInfo }));
			}

			return nRet;
		}

		/// <summary>
		/// Listed Bll4 codes map to fixed values; the rest map to -(10000 + code).
		/// </summary>
		private int ErrorHandling(Bll4DeviceException oExc, string sInfo)
		{
			int nRet;

			if (oExc.Bll4ErrorCode == Bll4ErrorCode.Timeout)
				nRet = -88;
			else if (oExc.Bll4ErrorCode == Bll4ErrorCode.ReadDataCarrierNotPresent)
				nRet = -111;
			else if (oExc.Bll4ErrorCode == Bll4ErrorCode.GetDataCarrierResultWaitTimeout)
				nRet = -114;
			else if (oExc.Bll4ErrorCode == Bll4ErrorCode.GetDataCarrierResultNoData)
				nRet = -115;
			else if (oExc.Bll4ErrorCode == Bll4ErrorCode.EncodeDataCarrierCannotFindOnlineId)
				nRet = -122;
			else if (oExc.Bll4ErrorCode == Bll4ErrorCode.EncodeDataCarrierCannotFindFreeSpace)
				nRet = -123;
			else if (oExc.Bll4ErrorCode == Bll4ErrorCode.EncodeDataCarrierCardPositionError)
				nRet = -127;
			else
				nRet = -(10000 + (int)oExc.Bll4ErrorCode);

			if (FDebug)
			{
				if (nRet == -115)
					__Global.WriteLog(string.Format("{3} Exception: {0} {1} {2}", new object[] { "Bll4ErrorCode 'ReadError'", (int)oExc.Bll4ErrorCode, nRet, sInfo }));
				else
					__Global.WriteLog(string.Format("{4} Exception: {0} {1} {2} {3}", new object[] { oExc.ToString(), oExc.Message, (int)oExc.Bll4ErrorCode, nRet, sInfo }));
			}

			return nRet;
		}

		/// <summary>
		/// The key file starts with a 4-byte little-endian signature and a 4-byte record count.
		/// Each record is a length byte followed by that many bytes. Each record is hex-encoded and
		/// tried with InitSecurityEx, and the search stops at the first one accepted. lAddTime is
		/// false here, so failures add no delay.
		/// </summary>
		private void CheckSecurityKeyFile(int nHandle)
		{
			int i;
			int nLTextLen;
			int nLText;
			string sTempS;

			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
				return;

			// A null path is treated as empty, so the file name is then used on its own.
			if (__Global.sDllPath == null)
				__Global.sDllPath = "";

			if (File.Exists(__Global.sDllPath + "CDLLIB32.skf"))
			{
				FileStream oFile = File.OpenRead(__Global.sDllPath + "CDLLIB32.skf");

				try
				{
					byte[] buff = new byte[256];
					int rSize = oFile.Read(buff, 0, 4);
					if (rSize == 4)
					{
						uint sig = (uint)(buff[0] | (buff[1] << 8) | (buff[2] << 16) | (buff[3] << 24));
						// Is signed
						if (sig == 0x77A1E0BB)
						{
							rSize = oFile.Read(buff, 0, 4);
							if (rSize == 4)
							{
								uint count = (uint)(buff[0] | (buff[1] << 8) | (buff[2] << 16) | (buff[3] << 24));
								for (i = 1; i <= count; ++i)
								{
									nLText = oFile.ReadByte();
									if (nLText != -1)
									{
										// A record is at most 255 bytes, so it fits the 256-byte
										// buffer.
										rSize = oFile.Read(buff, 0, nLText);
										if (rSize == nLText)
										{
											sTempS = "";
											for (nLTextLen = 1; nLTextLen <= nLText; ++nLTextLen)
												sTempS += string.Format("{0:X2}", buff[nLTextLen - 1]);
											if (InitSecurityEx(nIndex, sTempS, false) == 0)
											{
												oFile.Close();
												oFile.Dispose();
												oFile = null;
												return;
											}
										}
									}
								}
							}
						}
					}
				}
				catch (System.Exception)
				{
				}

				// Reached after a full scan with no match or after a read error; the file is
				// closed either way.
				oFile.Close();
				oFile.Dispose();
				oFile = null;
			}
		}

		/// <summary>
		/// nH is a device list index. The result is 0 on success and -908 otherwise.
		/// </summary>
		private int InitSecurityEx(int nH, string sSecurityCode, bool lAddTime)
		{
			int nRet = -908;

			if (FDebug)
				__Global.WriteLog(string.Format("InitSecurityEx({0})", nH));
			if (CheckSecurity(nH, sSecurityCode))
			{
				if (FDebug)
					__Global.WriteLog("InitSecurityEx=OK");
				(((TDevice)FDevices[nH])).lSecurityOK = true;
				nRet = 0;
				// Demo-print licenses also get two fixed SetSecurity calls, and any errors from
				// them are ignored.
				if (((TDevice)FDevices[nH]).lDemoPrint)
				{
					try
					{
						this.SetSecurity(nH, "F2C7CC0190");
						this.SetSecurity(nH, "F2C7CC13EF");
					}
					catch (System.Exception)
					{
					}
				}
			}
			else if (FDebug)
				__Global.WriteLog("InitSecurityEx=ERROR");

			// With lAddTime set, failed calls are counted in a global counter, and every third
			// failure sleeps 5 seconds. Once more than 100 failures have been counted, a
			// successful check still returns -908.
			if (lAddTime)
			{
				if (nRet != 0)
				{
					__Global.nInitCalls += 1;
					if (__Global.nInitCalls % 3 == 0)
						System.Threading.Thread.Sleep(5000);
				}
				else
				{
					if (__Global.nInitCalls > 100)
						nRet = -908;
				}
			}

			return nRet;
		}

		/// <summary>
		/// Sets the cached result objects of the track at list index nTH to null; the record itself
		/// stays in FTracks.
		/// </summary>
		private void ClearTrack(int nTH)
		{
			((TDataCarrier)FTracks[nTH]).oDataCarrierReadResult = null;
			((TDataCarrier)FTracks[nTH]).oDirectory = null;
			((TDataCarrier)FTracks[nTH]).oFSDirectory = null;
			((TDataCarrier)FTracks[nTH]).oOnlineId = null;
			((TDataCarrier)FTracks[nTH]).oLayer = null;
			((TDataCarrier)FTracks[nTH]).oFSLayerBll4 = null;
			((TDataCarrier)FTracks[nTH]).oExpiryDate = null;
		}

		/// <summary>
		/// Joins a layer's fixed and variable data into one byte array. When there is variable data
		/// and the fixed bit count is not a multiple of 8, the variable bits are shifted up so they
		/// follow the fixed bits with no gap. With 12 fixed bits, the first variable byte shifted
		/// right by 4 fills the low half of fixed byte 1, and each later byte is var[i] &lt;&lt; 4
		/// combined with var[i+1] &gt;&gt; 4.
		/// </summary>
		private byte[] LayerToImageStr(Layer oLayer)
		{
			int i;
			int mod;
			int Len;

			// The scratch buffer limits the shifted result to 256 bytes.
			byte[] sColorImageStr = new byte[256];

			var nFixedBits = oLayer.LevelData.FixedBits.Count;
			var nFixedLen = oLayer.LevelData.GetData().Length;
			var nVarLen = oLayer.LevelData.GetVariableData().Length;

			if (nVarLen > 0 && nFixedBits % 8 != 0) //соединяем fixed и variable куски информации; и сдвигаем биты
			{
				for (i = 0; i <= nFixedLen - 1; i++)
					sColorImageStr[i] = oLayer.LevelData.GetData()[i];
				sColorImageStr[nFixedLen - 1] = (byte)(sColorImageStr[nFixedLen - 1] | (byte)(oLayer.LevelData.GetVariableData()[0] >> nFixedBits % 8));
				mod = 8 - nFixedBits % 8;
				for (i = 0; i <= nVarLen - 1; i++)
				{
					int v;
					if (i < nVarLen - 1)
						v = (byte)(oLayer.LevelData.GetVariableData()[i + 1] >> 8 - mod);
					else
						v = 0;
					sColorImageStr[nFixedLen + i] = (byte)(oLayer.LevelData.GetVariableData()[i] << mod | v);
				}

				Len = nFixedLen + nVarLen;
				byte[] oRet = new byte[Len];
				for (i = 0; i <= Len - 1; i++)
					oRet[i] = sColorImageStr[i];
				return oRet;
			}

			// Aligned data, or data with no variable part, is simply concatenated.
			Len = nFixedLen + nVarLen;
			byte[] ret = new byte[Len];
			for (i = 0; i <= nFixedLen - 1; i++)
				ret[i] = oLayer.LevelData.GetData()[i];
			for (i = 0; i <= nVarLen - 1; i++)
				ret[nFixedLen + i] = oLayer.LevelData.GetVariableData()[i];

			return ret;
		}

		#endregion
	}
}
