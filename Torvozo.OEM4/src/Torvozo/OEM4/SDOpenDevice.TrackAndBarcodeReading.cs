/*
 * Reads data carriers through an RFID reader or a key-detector base device, and returns the
 * results as track indices, layer numbers, coding-mask results, hex images and barcode text. The
 * methods first resolve a device index with CheckHandle and a track slot with CheckTrackHandle.
 * When a device has no default track handle yet, they create one with GetTrackHandle(-1,-1).
 * ReadTrack reads the directory, free-space directory, layer and image bytes and caches them in
 * the track's TDataCarrier, where GetTrackIndex, SearchTrack and ReadTrackImage later look them
 * up. The device's lFreeSpace flag selects the standard directory or the free-space directory
 * throughout, and device exceptions become negative return codes through ErrorHandling.
 */
using System;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Devices;
using static Torvozo.OEM4.ErrorCode;
using static Torvozo.OEM4.POSConst;
using Directory = TorvoZo.Oss.Devices.Bll4.Directory;
using FreeSpaceDirectory = TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory;
using Layer = TorvoZo.Oss.Devices.Bll4.Layer;
using ReadUnit = TorvoZo.Oss.Devices.Bll4.ReadUnit;

namespace Torvozo.OEM4 {
	public partial class SDOpenDevice : ISDOpenDevice {
		/// <summary>
		/// Get track index
		/// </summary>
		/// <param name='nHandle'>Device handle or track handle</param>
		/// <param name='nLayerNr'>Layer number</param>
		/// <param name='lCommHandle'>True if nHandle is a device handle</param>
		/// <returns>Track index used for subsequent commands</returns>
		public int GetTrackIndex(int nHandle, int nLayerNr, bool lCommHandle) {
			// When FDebug is set, each method logs its call arguments and, before every return,
			// the value it returns.
			if (FDebug) {
				__Global.WriteLog(String.Format("GetTrackIndex({0},{1},{2})",nHandle,nLayerNr,lCommHandle));
			}
			int	nDeviceIdx, nTrackIdx, nTrackHandle;
			// With lCommHandle true, nHandle is a device handle and the device's default track is
			// used. Otherwise nHandle is taken directly as a track handle and no device check
			// happens here.
			if (lCommHandle) {
				nDeviceIdx = CheckHandle(nHandle);
				if (nDeviceIdx < 0) {
					int RetVal = nDeviceIdx;

					if (FDebug) {
						__Global.WriteLog(String.Format("GetTrackIndex={0}",RetVal));
					}
					return RetVal;
				}
				// The default track handle is created lazily and stored on the device, so later
				// calls through the same device share one TDataCarrier slot.
				if (((TDevice)FDevices[nDeviceIdx]).nTrackHandle == -1) {
					((TDevice)FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(-1,-1);
				}
				nTrackHandle = ((TDevice)FDevices[nDeviceIdx]).nTrackHandle;
			}
			else {
				nTrackHandle = nHandle;
			}
			nTrackIdx = CheckTrackHandle(nTrackHandle);
			if (nTrackIdx < 0) {
				int RetVal = nTrackIdx;

				if (FDebug) {
					__Global.WriteLog(String.Format("GetTrackIndex={0}",RetVal));
				}
				return RetVal;
			}
			// The device is looked up again from the track's own nCommHandle, so the security and
			// nProperties check applies to the device that owns the track, even when the caller
			// passed only a track handle.
			nDeviceIdx = CheckHandle(((TDataCarrier)FTracks[nTrackIdx]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTrackIdx]).nCommHandle) || (((TDevice)FDevices[nDeviceIdx]).nProperties == 0)) {
				int RetVal = -908;

				if (FDebug) {
					__Global.WriteLog(String.Format("GetTrackIndex={0}",RetVal));
				}
				return RetVal;
			}
			// -59 is returned when there is no cached directory or no entry has the requested
			// layer number.
			int	RetVal2 = -59;
			try {
				FreeSpaceDirectory FSDirectory;
				Directory oDirectory;

				// Only the directory matching the device's lFreeSpace mode is searched; a cached
				// directory of the other kind is ignored.
				if (((TDevice)FDevices[nDeviceIdx]).lFreeSpace == true) {
					if (((TDataCarrier)FTracks[nTrackIdx]).oFSDirectory != null) {
						FSDirectory =  ((TDataCarrier)FTracks[nTrackIdx]).oFSDirectory;
						// The result is the entry's position in the list, not its layer number.
						// For example, entries with layer numbers 3, 5 and 7 and nLayerNr 5 give
						// 1, and the first match wins.
						for (int i = 0, loopTo = FSDirectory.DirectoryEntries.Count - 1; i <= loopTo; i++) {
							if (FSDirectory.DirectoryEntries[i].LayerNumber == nLayerNr) {
								RetVal2 = i;
								break;
							}
						}
					}
				}
				else {
					if (((TDataCarrier)FTracks[nTrackIdx]).oDirectory != null) {
						oDirectory = ((TDataCarrier)FTracks[nTrackIdx]).oDirectory;
						for (int i = 0, loopTo1 = oDirectory.DirectoryEntries.Count - 1; i <= loopTo1; i++) {
							if (oDirectory.DirectoryEntries[i].LayerNumber == nLayerNr) {
								RetVal2 = i;
								break;
							}
						}
					}
				}
			}
			catch (Bll4DeviceException ex) {
				RetVal2 = ErrorHandling(ex,"GetTrackIndex");
			}
			catch (DeviceException exx) {
				RetVal2 = ErrorHandling(exx,"GetTrackIndex");
			}
			// A found position is remembered on the track as nTrackIdx; an error code leaves the
			// previous value in place.
			if (RetVal2 >= 0) {
				((TDataCarrier)FTracks[nTrackIdx]).nTrackIdx = RetVal2;
			}	
			if (FDebug) {
				__Global.WriteLog(String.Format("GetTrackIndex={0}",RetVal2));
			}
			return RetVal2;
		}

		/// <summary>
		/// Perform SearchTrack
		/// </summary>
		/// <param name='nHandle'>Device handle</param>
		/// <param name='nTrackHandle'>Track handle provided from GetTrackHandle method</param>
		/// <param name='nApplicationId'>Application ID</param>
		/// <param name='nCompanyId'>Company ID</param>
		/// <param name='nTimeout'>Timeout</param>
		/// <returns>Layer number for Application/Company ID</returns>
		public int SearchTrack(int nHandle, int nTrackHandle, int nApplicationId,int nCompanyId, int nTimeout) {  
			int	RetVal;
 
			// ReadTicket runs first, and any negative result from it is returned unchanged without
			// searching.
			RetVal = ReadTicket(nHandle, nTrackHandle, nTimeout);
			if (RetVal >= 0) {
				int	nDeviceIdx, nTrackIdx;
				nDeviceIdx = CheckHandle(nHandle);
				if (nDeviceIdx < 0) {
					RetVal = nDeviceIdx;
					return RetVal;
				}
				// The nTrackHandle argument is replaced here by the device's default track handle,
				// so the search always runs on the default track.
				if (((TDevice)FDevices[nDeviceIdx]).nTrackHandle == -1) {
					((TDevice) FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(-1,-1);
				}
				nTrackHandle = ((TDevice)FDevices[nDeviceIdx]).nTrackHandle;
				nTrackIdx = CheckTrackHandle(nTrackHandle);
				if (nTrackIdx < 0) {
					RetVal = nTrackIdx;
					if (FDebug) {
						__Global.WriteLog(String.Format("SearchTrack={0}",RetVal));
					}
					return RetVal;
				}
				nDeviceIdx = CheckHandle(((TDataCarrier)FTracks[nTrackIdx]).nCommHandle);
				// 0 means no matching layer was found, so a caller can tell a hit from a miss only
				// by a positive layer number.
				RetVal = 0;
				try {
					FreeSpaceDirectory	FSDirectory;
					Directory			oDirectory;

					if (((TDevice)FDevices[nDeviceIdx]).lFreeSpace) {
						FSDirectory = ((TDataCarrier)FTracks[nTrackIdx]).oFSDirectory;
						if (FSDirectory != null) {
							for (int i = 0, loopTo = FSDirectory.DirectoryEntries.Count - 1; i <= loopTo; i++) {
								// Only entries with bit 0 of LayerFlags set carry identifiers in
								// their LayerHeader; entries without it are skipped.
								if ((FSDirectory.DirectoryEntries[i].LayerFlags & 1) == 1) {
									// The application ID takes nine bits and the company ID
									// thirteen bits from header bytes 1 to 3. For example, bytes
									// 0x05, 0xA3, 0x10 give application (5<<3)+(0xA3>>5) = 40+5 =
									// 45 and company ((0xA3&0x1F)<<8)+0x10 = 768+16 = 784.
									int nApplicationID = ((FSDirectory.DirectoryEntries[i].LayerHeader[1] & 0x3F) << 3) + (FSDirectory.DirectoryEntries[i].LayerHeader[2] >> 5);
									int nCompanyID = ((FSDirectory.DirectoryEntries[i].LayerHeader[2] & 0x1F) << 8) + FSDirectory.DirectoryEntries[i].LayerHeader[3];
									if (nApplicationID == nApplicationId && nCompanyID == nCompanyId) {
										RetVal = FSDirectory.DirectoryEntries[i].LayerNumber;
										break;
									}
								}
							}
						}
					}
					else {
						oDirectory = ((TDataCarrier)FTracks[nTrackIdx]).oDirectory;
						if (oDirectory != null) {
							for (int i = 0, loopTo1 = oDirectory.DirectoryEntries.Count - 1; i <= loopTo1; i++) {
								// Standard directory entries expose the application and company
								// numbers directly, so no header decoding is needed.
								if (oDirectory.DirectoryEntries[i].ApplicationNumber == nApplicationId && oDirectory.DirectoryEntries[i].CompanyNumber == nCompanyId) {
									RetVal = oDirectory.DirectoryEntries[i].LayerNumber;
									break;
								}
							}
						}
					}
				}
				catch (Bll4DeviceException ex) {
					RetVal = ErrorHandling(ex,"SearchTrack");
				}
				catch (DeviceException exx) {
					RetVal = ErrorHandling(exx,"SearchTrack");
				}
				// Only a found layer is logged; misses and error codes return silently.
				if (RetVal > 0) {
					if (FDebug) {
						__Global.WriteLog(String.Format("SearchTrack={0}",RetVal));
					}
				}
			}
			return RetVal;
		}

		/// <summary>
		/// Perform ReadTrack
		/// </summary>
		/// <param name='nHandle'>Device handle</param>
		/// <param name='nTrackHandle'>Track handle provided from GetTrackHandle method</param>
		/// <param name='nCompanyNr'>Company number</param>
		/// <param name='nTimeout'>Timeout</param>
		/// <returns>Result of the coding mask evaluation, or an error code</returns>
		public int ReadTrack(int nHandle, int nTrackHandle, int nCompanyNr, int nTimeout) {
			int		RetVal;
			int		nDeviceIdx, nTrackIdx, i, nTmpLevel, nTmpCompany, nTmpLevel2;
			int		nApplID, nCompID;
			Bll4	oBll4                     = null;
			IRFIDReader	oReader               = null;
			
			if (FDebug) {
				__Global.WriteLog(String.Format("ReadTrack({0},{1},{2},{3})",nHandle,nTrackHandle,nCompanyNr,nTimeout));
			}
			nDeviceIdx= CheckHandle(nHandle);
			if (nDeviceIdx < 0) {
				int RetVal2 = nDeviceIdx;

				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrack={0}",RetVal2));
				}
				return RetVal2;
			}
			// A track handle of -1 selects the device's default track, which is created here when
			// missing.
			if (nTrackHandle == -1) {
				if (((TDevice)FDevices[nDeviceIdx]).nTrackHandle == -1) {
					((TDevice)FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(-1,-1);
				}
				nTrackHandle = ((TDevice)FDevices[nDeviceIdx]).nTrackHandle;
			}
			nTrackIdx = CheckTrackHandle(nTrackHandle);
			if (nTrackIdx < 0) {
				int RetVal2 = nTrackIdx;

				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrack={0}",RetVal2));
				}
				return RetVal2;
			}

			// The check uses the caller's device handle, and a device with nProperties 0 is
			// rejected with the same -908.
			if (!IsSecurityOK(nHandle) || ((TDevice)FDevices[nDeviceIdx]).nProperties == 0) {
				int RetVal2 = -908;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrack={0}",RetVal2));
				}
				return RetVal2;
			} 

			// Track reading needs an RFID-capable device; other devices get -20.
			if (!((TDevice)FDevices[nDeviceIdx]).lRFID) {
				int RetVal2 = -20;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrack={0}",RetVal2));
				}
				return RetVal2;
			}
			// -57 stays the result when the carrier is read but no entry matches the application
			// and company IDs.
			RetVal = -57;
			TDevice CurDevice = ((Torvozo.OEM4.TDevice)(FDevices[nDeviceIdx]));

			// The device's own IDs replace the global ones only when both are nonzero; one zero
			// value makes both fall back to __Global.
			if ((((TDevice)FDevices[nDeviceIdx]).nApplID != 0) && (((TDevice)FDevices[nDeviceIdx]).nCompID != 0)) {
				nApplID = ((TDevice)FDevices[nDeviceIdx]).nApplID;
				nCompID = ((TDevice)FDevices[nDeviceIdx]).nCompID;
			} else {
				nApplID = __Global.nApplID;
				nCompID = __Global.nCompID;
			}
			try {
				// An attached reader is claimed for the whole read and released in the finally
				// block, so every exit after this point frees it.
				if (CurDevice.oDevice != null)  {
					CurDevice.oDevice.Claim();
					oReader = (TorvoZo.Oss.Devices.IRFIDReader) CurDevice.oDevice;
				}
				else if (CurDevice.oBaseDevice != null) {
					// Any base device that is not a KeyDetectorDuo is cast to KeyDetectorGate, so
					// a different type would throw here.
					if (CurDevice.oBaseDevice is TorvoZo.Oss.Devices.KeyDetectorDuo) {
						oBll4 = ((KeyDetectorDuo)CurDevice.oBaseDevice).Bll4Device;
					}
					else {
						oBll4 = ((KeyDetectorGate)CurDevice.oBaseDevice).Bll4Device;
					}
				}

				Directory oDirectory = ((TDataCarrier)FTracks[nTrackIdx]).oDirectory;
				// The hardware directory read happens only when the track has no cached directory;
				// a later call reuses the cached one until ClearTrack drops it.
				if (oDirectory == null) {
					ReadUnit	eReadPoint;
					// Bits 16 and 32 of nAntenna choose the read point. Both set gives
					// ReadAllPoints, only 16 gives ReadPointA, only 32 gives ReadPointB, and
					// neither passes 0.
					if (((CurDevice.nAntenna & 16) == 16) && ((CurDevice.nAntenna & 32) == 32)) {
						eReadPoint = ReadUnit.ReadAllPoints;
					}
					else if ((CurDevice.nAntenna & 16) == 16) {
						eReadPoint = ReadUnit.ReadPointA;
					}
					else if ((CurDevice.nAntenna & 32) == 32) {
						eReadPoint = ReadUnit.ReadPointB;
					}
					else {
						eReadPoint = 0;
					}
					if (CurDevice.oDevice != null) {
						// Only the first card returned is used, and it must pass IsDataCarrierOK,
						// otherwise the result is -111.
						PhysicalCardDataCollection	RACards = oReader.ReadCardData(eReadPoint,((TDevice)FDevices[nDeviceIdx]).nReadFlags);
						if (RACards.Count > 0) {
							if (IsDataCarrierOK(nDeviceIdx,(object)RACards[0] as Directory))
								oDirectory = (object)RACards[0] as Directory; 
							else
								RetVal = -111;
						}
					}
					else if (CurDevice.oBaseDevice != null) {
						oDirectory = oBll4.ReadDirectory(eReadPoint,((TDevice)FDevices[nDeviceIdx]).nReadFlags);
						if (!IsDataCarrierOK(nDeviceIdx,oDirectory)) {
							oDirectory = null;	
							RetVal = -111;
						}
					}
					// Only a directory that passed the carrier check is cached on the track.
					if (oDirectory != null) {
						((TDataCarrier)FTracks[nTrackIdx]).oDirectory = oDirectory; 
					}
				}
				if (oDirectory != null) {
					byte[] ImgData;
					// In standard mode the first entry matching both configured IDs is read. An
					// nCompanyNr of -1 accepts any company that equals the configured nCompID.
					if (!CurDevice.lFreeSpace) {
						for (i = 0; i < oDirectory.DirectoryEntries.Count; i++) {
							int nCurLevel, nCurCompNr;
							nCurLevel = oDirectory.DirectoryEntries[i].ApplicationNumber;
							nCurCompNr = oDirectory.DirectoryEntries[i].CompanyNumber;
							if ((nCurCompNr == nCompID) && (nCurLevel == nApplID) && 
								(((nCurCompNr == nCompanyNr) || (nCompanyNr == -1)) )) {
								Layer	oCurLayer;
							
								if (CurDevice.oDevice != null) {
									oCurLayer = oReader.ReadLayer(oDirectory,oDirectory.DirectoryEntries[i].LayerNumber);
								}
								else {
									oCurLayer = oBll4.ReadLayer(oDirectory, (byte) oDirectory.DirectoryEntries[i].LayerNumber);
								}
								((TDataCarrier)FTracks[nTrackIdx]).nTrackIdx = i; 
								((TDataCarrier)FTracks[nTrackIdx]).oLayer = oCurLayer; 
								// The layer bytes are stored on the track before LayerToExpiryDate
								// and LayerDataToCodingMask run, because both work from this
								// image.
								ImgData = LayerToImageStr(oCurLayer);
								((TDataCarrier)FTracks[nTrackIdx]).aImageData = ImgData;
								LayerToExpiryDate(nTrackIdx,ImgData);
								// The coding-mask result becomes the return value, and the loop
								// stops at the first matching layer.
								RetVal =  LayerDataToCodingMask(nDeviceIdx,nTrackIdx,nCurLevel,ImgData,true);
								break;
							}
						}
					}
					else {
						// The free-space directory is read from the device at most once per track,
						// using the chip ID, serial number and read unit taken from the standard
						// directory.
						FreeSpaceDirectory FSDirectory = ((TDataCarrier)FTracks[nTrackIdx]).oFSDirectory;
						if (FSDirectory == null) {
							if (CurDevice.oDevice != null) {
								FSDirectory = oReader.ReadFreeSpaceDirectory(oDirectory.ChipId,oDirectory.SerialNumber,oDirectory.ReadUnit);
							}
							else if (CurDevice.oBaseDevice != null) {
								FSDirectory = oBll4.ReadFreeSpaceDirectory(oDirectory.ChipId,oDirectory.SerialNumber,oDirectory.ReadUnit);
							}
							if (FSDirectory != null) {
								((TDataCarrier)FTracks[nTrackIdx]).oFSDirectory = FSDirectory;
							}
						}

						if (FSDirectory != null) {
							for (i = 0; i < FSDirectory.DirectoryEntries.Count; i++) {
								// Headered entries have their application and company decoded as
								// in SearchTrack; unheadered entries count as company 0.
								if ((FSDirectory.DirectoryEntries[i].LayerFlags & 1) == 1) {
									nTmpLevel = ((FSDirectory.DirectoryEntries[i].LayerHeader[1] & 0x3F) << 3) + (FSDirectory.DirectoryEntries[i].LayerHeader[2] >> 5);
									nTmpCompany = ((FSDirectory.DirectoryEntries[i].LayerHeader[2] & 0x1F) << 8) + FSDirectory.DirectoryEntries[i].LayerHeader[3];
								}
								else {
									nTmpLevel = 0;
									nTmpCompany = 0;
								}
								// An entry is chosen when its company equals nCompanyNr, or when
								// it has no header at all, so the first unheadered entry also
								// matches. nCompanyNr -1 has no wildcard meaning in this branch.
								if ((nTmpCompany == nCompanyNr) || ((nTmpCompany == 0) && ((FSDirectory.DirectoryEntries[i].LayerFlags & 1) == 0))) {
									Bll4.FreeSpaceLayer	oCurFSLayer;
									((TDataCarrier)FTracks[nTrackIdx]).nTrackIdx = i; 
									if (CurDevice.oDevice !=null)
										oCurFSLayer = oReader.ReadFreeSpaceLayer(FSDirectory,FSDirectory.DirectoryEntries[i]);
									else
										oCurFSLayer = oBll4.ReadFreeSpaceLayer(FSDirectory,FSDirectory.DirectoryEntries[i]);
									((TDataCarrier)FTracks[nTrackIdx]).oFSLayerBll4 = oCurFSLayer; 
									((TDataCarrier)FTracks[nTrackIdx]).nSegmentType = oCurFSLayer.DirectoryFlags >> 2;

									// The two expiry bytes hold an eleven-bit count in byte 0 plus
									// the top three bits of byte 1, and a five-bit field in the
									// low bits of byte 1.
									byte nExpirationDateByte0 = oCurFSLayer.ExpirationDateData[0];
									byte nExpirationDateByte1 = oCurFSLayer.ExpirationDateData[1];
									nTmpLevel2 = (nExpirationDateByte0 << 3) + (nExpirationDateByte1 >> 5);
									int nTmpLevel3 = nExpirationDateByte1 & 31;
									int nTmpOffset;
									// For headered entries the first four bytes of LevelData are
									// left out of the image.
									if ((FSDirectory.DirectoryEntries[i].LayerFlags & 1) == 1) {
										nTmpOffset = 4;
									}
									else{
										nTmpOffset = 0;
									}
									// The image is the two expiry bytes followed by the level
									// data. For example, 20 bytes of level data with the header
									// flag set give 2+20-4 = 18 bytes. Byte 0 keeps only the low
									// eight bits of the eleven-bit count.
									ImgData = new byte[2+oCurFSLayer.LevelData.Length-(nTmpOffset)]; 
									ImgData[0] = (byte) ((nTmpLevel2) & 0x00FF);
									ImgData[1] = (byte) ((nTmpLevel3 << 3));
									int nTmpLevel4=2;
									for (int j = nTmpOffset; j <= (oCurFSLayer.LevelData.Length) - 1; j++) {
										ImgData[nTmpLevel4] = oCurFSLayer.LevelData[j];
										nTmpLevel4 = nTmpLevel4 + 1;
									}
									((TDataCarrier)FTracks[nTrackIdx]).aImageData = ImgData;
									RetVal =  LayerDataToCodingMask(nDeviceIdx,nTrackIdx,nTmpLevel,ImgData,true);
									break;
								}
							}
						}
					}
				}
			}
			catch (OposDeviceException ce) {
				// Each catch maps the exception through ErrorHandling and clears the track's
				// cached data, so the next read starts from the hardware again.
				RetVal = ErrorHandling(ce,"ReadTrack");
				// This error code is reported to callers as -115, the same value used when no
				// directory is available.
				if (RetVal == -12157){
					RetVal = -115;
				}
				ClearTrack(nTrackIdx);
			}
			catch (Bll4DeviceException b4) {
				RetVal = ErrorHandling(b4,"ReadTrack");
				if (RetVal == -10157) {
					RetVal = -115;
				}
				ClearTrack(nTrackIdx);
			}
			catch (DeviceException ex) {
				RetVal = ErrorHandling(ex,"ReadTrack");
				ClearTrack(nTrackIdx);
			}
			finally {
				// The reader is released only if it is still claimed, which also covers exceptions
				// the catch blocks do not handle.
				if ((CurDevice.oDevice != null) && (CurDevice.oDevice.IsClaimed())) {
					CurDevice.oDevice.Release();
				}
			}

			if (FDebug) {
				__Global.WriteLog(String.Format("ReadTrack={0}",RetVal));
			}
			return RetVal;
		}

		/// <summary>
		/// Reads track image
		/// </summary>
		/// <param name='nHandle'>Device handle</param>
		/// <param name='nTrackHandle'>Track handle provided from GetTrackHandle method</param>
		/// <param name='nTrackIdx'>Track index</param>
		/// <param name='sImage'>Image content of card</param>
		/// <returns>Length of the image of track/layer, or an error code</returns>
		public int ReadTrackImage(int nHandle, int nTrackHandle, int nTrackIdx, ref string sImage) {
			if (FDebug) {
				__Global.WriteLog(String.Format("ReadTrackImage({0},{1},{2},<Image>)",nHandle,nTrackHandle,nTrackIdx));
			}
			int		nDeviceIdx, nTrackIndex;
			int		nApplID, nCompID;
			int		i;
			int		RetVal;

			nDeviceIdx = CheckHandle(nHandle);
			if (nDeviceIdx < 0) {
				int RetVal2 = nDeviceIdx;

				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrackImage={0}",RetVal2));
				}
				return RetVal2;
			}
			// As in ReadTrack, -1 selects the device's default track handle.
			if (nTrackHandle == -1) {
				if (((TDevice)FDevices[nDeviceIdx]).nTrackHandle == -1) {
					((TDevice)FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(-1,-1);
				}
				nTrackHandle = ((TDevice)FDevices[nDeviceIdx]).nTrackHandle;
			}
			nTrackIndex = CheckTrackHandle(nTrackHandle);
			if (nTrackIndex < 0) {
				int RetVal2 = nTrackIndex;

				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrackImage={0}",RetVal2));
				}
				return RetVal2;
			}
			if (!IsSecurityOK(nHandle) || (((TDevice)FDevices[nDeviceIdx]).nProperties == 0)) {
				int RetVal2 = -908;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrackImage={0}",RetVal2));
				}
				return RetVal2;
			}
			if (!((TDevice)FDevices[nDeviceIdx]).lRFID) {
				int RetVal2 = -20;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadTrackImage={0}",RetVal2));
				}
				return RetVal2;
			}
			// Until a matching entry is read, the result is -57 and sImage stays empty, so every
			// failure path returns an empty image.
			RetVal = -57;
			sImage  = "";
			if ((((TDevice)FDevices[nDeviceIdx]).nApplID != 0) && (((TDevice)FDevices[nDeviceIdx]).nCompID != 0)) {
				nApplID = ((TDevice)FDevices[nDeviceIdx]).nApplID;
				nCompID = ((TDevice)FDevices[nDeviceIdx]).nCompID;
			} else {
				nApplID = __Global.nApplID;
				nCompID = __Global.nCompID;
			}
			try {
				Bll4	oBll4;

				// This method does not read a directory itself. The track must already hold one,
				// normally cached by ReadTrack, or -115 is returned.
				if (!((TDevice)FDevices[nDeviceIdx]).lFreeSpace) {
					Directory			oDirectory = ((TDataCarrier)FTracks[nTrackIndex]).oDirectory;
					if (oDirectory != null) {
						// nTrackIdx is a position in the directory's entry list, such as the one
						// GetTrackIndex returns. An out-of-range value leaves the result at -57.
						if ((nTrackIdx >= 0) && (nTrackIdx < oDirectory.DirectoryEntries.Count)) {
							// Only entries that carry the configured company and application IDs
							// are read; others leave -57.
							if ((oDirectory.DirectoryEntries[nTrackIdx].CompanyNumber == nCompID) && (oDirectory.DirectoryEntries[nTrackIdx].ApplicationNumber == nApplID)) {
								Layer	oCurLayer = null;

								if (((TDevice)FDevices[nDeviceIdx]).oDevice != null) {
									((TDevice)FDevices[nDeviceIdx]).oDevice.Claim();
									oCurLayer = ((IRFIDReader)((TDevice)FDevices[nDeviceIdx]).oDevice).ReadLayer(oDirectory,oDirectory.DirectoryEntries[nTrackIdx].LayerNumber);
								}
								else if (((TDevice)FDevices[nDeviceIdx]).oBaseDevice != null) {
									if (((TDevice)FDevices[nDeviceIdx]).oBaseDevice is TorvoZo.Oss.Devices.KeyDetectorDuo) {
										oBll4 = ((KeyDetectorDuo)((TDevice)FDevices[nDeviceIdx]).oBaseDevice).Bll4Device;
									}
									else {
										oBll4 = ((KeyDetectorGate)((TDevice)FDevices[nDeviceIdx]).oBaseDevice).Bll4Device;
									}
									oCurLayer = oBll4.ReadLayer(oDirectory,(byte) oDirectory.DirectoryEntries[nTrackIdx].LayerNumber);
								}
								((TDataCarrier)FTracks[nTrackIndex]).nTrackIdx = nTrackIdx;
								((TDataCarrier)FTracks[nTrackIndex]).oLayer = oCurLayer; 
								byte[] ImgData  = LayerToImageStr(oCurLayer);
								((TDataCarrier)FTracks[nTrackIndex]).aImageData = ImgData; 
								LayerToExpiryDate(nTrackIndex,ImgData);
								sImage  = "";
								// Each byte becomes two uppercase hex digits, so bytes 0x0A and
								// 0xFF give "0AFF" and the string is twice as long as the returned
								// byte count.
								for (i = 0; i < (ImgData.Length); i++) {
									sImage  = sImage + ImgData[i].ToString("X2");
								}
								RetVal =  ImgData.Length;
							}
						}
					}
					else {
						RetVal = -115;
					}
				}
				else {
					FreeSpaceDirectory	oFSDirectory;
					oFSDirectory = ((TDataCarrier)FTracks[nTrackIndex]).oFSDirectory;
					// With neither a reader nor a base device attached, the layer already cached
					// on the track is reused instead of a new read.
					if (oFSDirectory != null) {
						Bll4.FreeSpaceLayer	oFSLayer;
						if ((nTrackIdx >= 0) && (nTrackIdx < oFSDirectory.DirectoryEntries.Count)) {
							if (((TDevice)FDevices[nDeviceIdx]).oDevice != null) {
								((TDevice)FDevices[nDeviceIdx]).oDevice.Claim();
								oFSLayer = ((IRFIDReader)((TDevice)FDevices[nDeviceIdx]).oDevice).ReadFreeSpaceLayer(oFSDirectory, oFSDirectory.DirectoryEntries[nTrackIdx]);
							}
							else if (((TDevice)FDevices[nDeviceIdx]).oBaseDevice != null) {
								if(((TDevice)FDevices[nDeviceIdx]).oBaseDevice is TorvoZo.Oss.Devices.KeyDetectorDuo)
									oBll4 = ((KeyDetectorDuo)((TDevice)FDevices[nDeviceIdx]).oBaseDevice).Bll4Device;
								else
									oBll4 = ((KeyDetectorGate)((TDevice)FDevices[nDeviceIdx]).oBaseDevice).Bll4Device;
								oFSLayer = oBll4.ReadFreeSpaceLayer(oFSDirectory, oFSDirectory.DirectoryEntries[nTrackIdx]);
							}
							else
								oFSLayer = ((TDataCarrier)FTracks[nTrackIndex]).oFSLayerBll4;
							((TDataCarrier)FTracks[nTrackIndex]).oFSLayerBll4 = oFSLayer;
							((TDataCarrier)FTracks[nTrackIndex]).nTrackIdx = nTrackIdx;

							// The expiry fields are decoded from the stored layer. For example,
							// bytes 0x19 and 0x4F give 25*8 + (0x4F>>5) = 202 and 0x4F&31 = 15.
							// The year term is 202/12 = 16 added to the base year, the month is
							// 202-192+1 = 11, and nDay receives 15.
							byte nExpirationByte1 = ((TDataCarrier)FTracks[nTrackIndex]).oFSLayerBll4.ExpirationDateData[1];
							byte nExpiratioyByte0 = ((TDataCarrier)FTracks[nTrackIndex]).oFSLayerBll4.ExpirationDateData[0];
							int nExpDate = (nExpiratioyByte0 << 3) + (nExpirationByte1 >> 5);
							int nExpMonth = nExpirationByte1 & 31;
							// The expiry record is created on first use and overwritten on later
							// reads of the same track.
							if (((TDataCarrier)FTracks[nTrackIndex]).oExpiryDate == null) {
								((TDataCarrier)FTracks[nTrackIndex]).oExpiryDate = new TExpiryDate();
							}
							((TDataCarrier)FTracks[nTrackIndex]).oExpiryDate.nDay = nExpMonth;
							((TDataCarrier)FTracks[nTrackIndex]).oExpiryDate.nYear = (nExpDate / 12) + 1996;
							((TDataCarrier)FTracks[nTrackIndex]).oExpiryDate.nMonth = nExpDate - ((nExpDate / 12) * 12) + 1;

							int TmpLevel;
							// As in ReadTrack, headered entries skip the first four bytes of
							// LevelData.
							if ((oFSDirectory.DirectoryEntries[nTrackIdx].LayerFlags & 1) == 1) {
								TmpLevel = 4;
							}
							else {
								TmpLevel = 0;
							}

							byte[] ImgData  = new byte[2+((TDataCarrier)FTracks[nTrackIndex]).oFSLayerBll4.LevelData.Length-(TmpLevel)];
							ImgData[0] = (byte) (nExpDate & 0x00FF);
							ImgData[1] = (byte) (nExpMonth << 3);
							// The hex string starts with the two expiry bytes. The example values
							// give "CA78", since 202 is 0xCA and 15<<3 is 120, which is 0x78.
							sImage =  (nExpDate & 0x00FF).ToString("X2") + (nExpMonth << 3).ToString("X2");
							int j=2;
							for (i = TmpLevel; i <= (((TDataCarrier)FTracks[nTrackIndex]).oFSLayerBll4.LevelData.Length) - 1; i++) {
								ImgData[j] = ((TDataCarrier)FTracks[nTrackIndex]).oFSLayerBll4.LevelData[i];
								sImage = sImage + ImgData[j].ToString("X2");
								j = j + 1;
							}
							((TDataCarrier)FTracks[nTrackIndex]).aImageData = ImgData; 
							RetVal = ImgData.Length;
						}
					}
					else {
						RetVal = -115;
					}
				}
			}
			catch (OposDeviceException ce) {
				RetVal = ErrorHandling(ce,"ReadTrackImage");
				if (RetVal == -12157)
					RetVal = -115;
				ClearTrack(nTrackIndex);
			}
			catch (Bll4DeviceException b4) {
				RetVal = ErrorHandling(b4,"ReadTrackImage");
				if (RetVal == -10157)
					RetVal = -115;
				ClearTrack(nTrackIndex);
			}
			catch (DeviceException ex) {
				RetVal = ErrorHandling(ex,"ReadTrackImage");
				ClearTrack(nTrackIndex);
			}
			// The release runs after the catch blocks, so the claim taken in either branch is
			// freed on both normal and handled-error exits.
			if ((((TDevice)FDevices[nDeviceIdx]).oDevice != null) && ((((TDevice)FDevices[nDeviceIdx]).oDevice.IsClaimed()))) {
				((TDevice)FDevices[nDeviceIdx]).oDevice.Release();
			}
			
			if (FDebug) {
				__Global.WriteLog(String.Format("ReadTrackImage={0}",RetVal));
			}
			return RetVal;
		}

		/// <summary>
		/// Reads barcode
		/// </summary>
		/// <param name='nHandle'>Device handle</param>
		/// <param name='nBarcodeType'>Barcode type (not used)</param>
		/// <param name='nXPosition'>X position (not used)</param>
		/// <param name='nHeight'>Text height (not used)</param>
		/// <param name='nOperation'>Operation (not used)</param>
		/// <param name='sBarcode'>Data read from barcode</param>
		public int ReadBarcode(int nHandle, int nBarcodeType, int nXPosition, int nHeight, int nOperation, ref string sBarcode) {
			if (FDebug) {
				__Global.WriteLog(String.Format("ReadBarcode({0},{1},{2},{3},{4})",nHandle,nBarcodeType,nXPosition,nHeight,nOperation));
			}
			// sBarcode is cleared first, so every error return leaves it empty.
			sBarcode = "";
			int nDeviceIdx = CheckHandle(nHandle);
			if (nDeviceIdx < 0) {
				int	RetVal2 = nDeviceIdx;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcode={0}",RetVal2));
				}
				return RetVal2;
			}
			if (((TDevice)FDevices[nDeviceIdx]).nTrackHandle == -1) {
				((TDevice)FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(-1,-1);
			}
			int	nTrackHandle = ((TDevice)FDevices[nDeviceIdx]).nTrackHandle;
			int	nTrackIdx = CheckTrackHandle(nTrackHandle);
			if (nTrackIdx < 0) {
				int	RetVal2 = nTrackIdx;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcode={0}",RetVal2));
				}
				return RetVal2;
			}
			// Only IsSecurityOK is checked here; unlike the track methods, nProperties and lRFID
			// are not tested.
			if (!IsSecurityOK(nHandle)) {
				int	RetVal2 = -908;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcode={0}",RetVal2));
				}
				return RetVal2;
			}
			// Only Code 39 symbols are requested, and the first stored barcode is returned even
			// when more were found.
			if (ReadAllBarcodes(nDeviceIdx,nTrackIdx,BarcodeSymbology.Code_39) > 0 && ((TDataCarrier)FTracks[nTrackIdx]).aBarcodes.Count >= 1) {
				sBarcode = ((TDataCarrier)FTracks[nTrackIdx]).aBarcodes[0].ReadData;
				if (FDebug) {
					__Global.WriteLog(sBarcode);
				}
				int	RetVal = OPOS_SUCCESS;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcode={0} [{1}]",RetVal,sBarcode));
				}
				return RetVal;
			}
			else {
				// -2503 covers both a failed or empty barcode read and an empty barcode list.
				int	RetVal = -2503;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcode={0} [{1}]",RetVal,sBarcode));
				}
				return RetVal;
			}
		}

		/// <summary>
		/// Reads barcode - enhanced method.
		/// This method populates an internal list with all barcodes present on a card.
		/// </summary>
		/// <param name='nHandle'>Device handle</param>
		/// <returns>
		/// Number of barcodes on specific track
		/// </returns>
		public int ReadBarcodeEx(int nHandle) {
			if (FDebug) {
				__Global.WriteLog(String.Format("ReadBarcodeEx({0})",nHandle));
			}
			int		nDeviceIdx = CheckHandle(nHandle);
			if (nDeviceIdx < 0) {
				int	RetVal2 = nDeviceIdx;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcodeEx={0}",RetVal2));
				}
				return RetVal2;
			}
			if (((TDevice)FDevices[nDeviceIdx]).nTrackHandle == -1) {
				((TDevice)FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(-1,-1);
			}
			int		nTrackHandle = ((TDevice)FDevices[nDeviceIdx]).nTrackHandle;
			int		nTrackIdx = CheckTrackHandle(nTrackHandle);
			if (nTrackIdx < 0) {
				int	RetVal2 = nTrackIdx;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcodeEx={0}",RetVal2));
				}
				return RetVal2;
			}

			if (!IsSecurityOK(nHandle)) {
				int	RetVal2 = -908;
				if (FDebug) {
					__Global.WriteLog(String.Format("ReadBarcodeEx={0}",RetVal2));
				}
				return RetVal2;
			}
			// The unknown symbology is passed so that barcodes of any type are collected into the
			// track's aBarcodes list.
			ReadAllBarcodes(nDeviceIdx,nTrackIdx,(BarcodeSymbology) OPOS_BCS_UNKNOWN);
			int RetVal;
			// The return value is the number of barcodes now stored on the track, 0 when none were
			// found; the result of ReadAllBarcodes itself is not used.
			if (((TDataCarrier)(FTracks[nTrackIdx])).aBarcodes.Count >= 0) {
				RetVal = ((TDataCarrier)(FTracks[nTrackIdx])).aBarcodes.Count;
			}
			else {
				RetVal = -2503;
			}
			if (FDebug) {
				__Global.WriteLog(String.Format("ReadBarcodeEx={0}",RetVal));
			}
			return RetVal;
		}
	}
}
