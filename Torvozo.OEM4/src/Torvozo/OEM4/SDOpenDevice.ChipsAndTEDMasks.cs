/*
 * Implements the chip-layer, chip-ID and ticket-mask entry points of SDOpenDevice as calls that
 * return an integer code. Each call logs its arguments and result when FDebug is set, turns a
 * handle into an index in the shared FDevices, FTracks or FTEDFiles lists, and returns a negative
 * code at the first failed check. The device calls (KillTrack, SetupChips, SetChipIDs) talk either
 * to a claimed oDevice or to the Bll4 inside a KeyDetectorDuo or KeyDetectorGate base device, and
 * release the claim before returning. Chip IDs are collected per device with ClearChipIDs and
 * AddChipID, and they reach the hardware only when SetChipIDs runs. Mask calls go in this order:
 * GetMaskHandle, optionally LoadTEDFile, then SelectTEDMask, then the SetTicket* setters, which
 * fill variables on the same TTEDFile entry.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using TorvoZo.Oss.Devices;
using SkiMasks;

namespace Torvozo.OEM4 {
    public partial class SDOpenDevice
    {
        #region functions for OpenDevices.dll

        /// <summary>
        /// KillTrack deletes a given layer on an data carrier like chips and tickets, magnetic stripe data
        /// can not be 'killed'
        /// </summary>
        /// <param name="nHandle">open device handle</param>
        /// <param name="nTrackHandle">track handle</param>
        /// <param name="nLayerNr">number of layer</param>
        public System.Int32 KillTrack(System.Int32 nHandle, System.Int32 nTrackHandle, System.Int32 nLayerNr)
        {
            // nDevicesIdx and nTracksIdx hold positions in FDevices and FTracks, not handles; the
            // Check* helpers below convert handles into these positions.
            System.Int32 nDevicesIdx = 0;
            System.Int32 nTracksIdx = 0;
            System.Int32 nResult;
            Bll4 oBll4 = null;
            Device oDevice = null;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("KillTrack({0},{1},{2})", nHandle, nTrackHandle, nLayerNr));
            }

            // CheckHandle turns the device handle into an FDevices index. A negative value is
            // already the error code and is returned unchanged.
            nDevicesIdx = CheckHandle(nHandle);

            if (nDevicesIdx < 0)
            {
                nResult = nDevicesIdx;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("KillTrack={0}", nResult));
                }
                return nResult;
            }

            // A track handle of -1 selects the device's own default track instead of a
            // caller-supplied one.
            if (nTrackHandle == -1)
            {
                // The first time this runs, GetTrackHandle(-1, -1) creates the default track and
                // its handle is cached on the TDevice. Later calls that pass -1 reuse that same
                // track.
                if (((TDevice)FDevices[nDevicesIdx]).nTrackHandle == -1)
                {
                    ((TDevice)FDevices[nDevicesIdx]).nTrackHandle = GetTrackHandle(-1, -1);
                }
                nTrackHandle = ((TDevice)FDevices[nDevicesIdx]).nTrackHandle;
            }

            // From here on nTracksIdx indexes FTracks. CheckTrackHandle reports an unknown handle
            // as a negative code, which is passed straight back.
            nTracksIdx = CheckTrackHandle(nTrackHandle);

            if (nTracksIdx < 0)
            {
                nResult = nTracksIdx;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("KillTrack={0}", nResult));
                }
                return nResult;
            }

            // A failed IsSecurityOK and a device whose nProperties is 0 both give -908, so the two
            // causes return the same code.
            if (!IsSecurityOK(nHandle) || ((TDevice)FDevices[nDevicesIdx]).nProperties == 0)
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("KillTrack={0}", nResult));
                }
                return nResult;
            }

            // Layer deletion is offered only on devices flagged lRFID. Other devices get
            // E_NOT_AVAILABLE_20 before any hardware is touched.
            if (!((TDevice)FDevices[nDevicesIdx]).lRFID)
            {
                nResult = (System.Int32)OPEN_RESULT_CODES.E_NOT_AVAILABLE_20;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("KillTrack={0}", nResult));
                }
                return nResult;
            }

            // -57 is the fallback result. It stays when there is neither a device nor a Bll4, or
            // when no directory entry carries nLayerNr.
            nResult = -57;

            Bll4.FreeSpaceDirectory oFSDirectory;
            Bll4.Directory oDirectory;

            try
            {
                // A direct oDevice takes precedence over a base device, and only one of oDevice
                // and oBll4 ends up set.
                if (((TDevice)FDevices[nDevicesIdx]).oDevice != null)
                {
                    oDevice = ((TDevice)FDevices[nDevicesIdx]).oDevice;

                    // The device is claimed only if it is not already claimed. The release after
                    // the catch blocks undoes this claim.
                    if (!oDevice.IsClaimed())
                        oDevice.Claim();
                }
                else if (((TDevice)FDevices[nDevicesIdx]).oBaseDevice != null)
                {
                    // Any base device that is not a KeyDetectorDuo is cast to KeyDetectorGate, so
                    // the cast throws for any other base-device type.
                    if (((TDevice)FDevices[nDevicesIdx]).oBaseDevice is KeyDetectorDuo)
                    {
                        oBll4 = ((KeyDetectorDuo)((TDevice)FDevices[nDevicesIdx]).oBaseDevice).Bll4Device;
                    }
                    else
                    {
                        oBll4 = ((KeyDetectorGate)((TDevice)FDevices[nDevicesIdx]).oBaseDevice).Bll4Device;
                    }
                }

                // With neither access path available, the try body does nothing and the -57 preset
                // is returned.
                if (oDevice != null || oBll4 != null)
                {
                    int i;
                    // lFreeSpace decides which directory of the track is searched: the free-space
                    // directory (oFSDirectory) or the standard one (oDirectory). Both branches
                    // then use the same search-and-delete steps.
                    if (((TDevice)FDevices[nDevicesIdx]).lFreeSpace)
                    {
                        oFSDirectory = ((TDataCarrier)FTracks[nTracksIdx]).oFSDirectory;
                        if (oFSDirectory != null)
                        {
                            // Linear search for the entry whose LayerNumber equals nLayerNr.
                            // Because of the break, only the first match is deleted. Example: with
                            // entries for layers 1, 3 and 5, nLayerNr 3 deletes layer 3 and
                            // returns 0, while nLayerNr 4 deletes nothing and leaves -57.
                            for (i = 0; i < oFSDirectory.DirectoryEntries.Count; i++)
                            {
                                if (oFSDirectory.DirectoryEntries[i].LayerNumber == nLayerNr)
                                {
                                    // The Bll4 path is used when a base device was found.
                                    // Otherwise the claimed oDevice is cast to IRFIDReader and
                                    // must implement it.
                                    if (oBll4 != null)
                                    {
                                        oBll4.DeleteLayer(oFSDirectory,
                                            oFSDirectory.DirectoryEntries[i].LayerNumber);
                                    }
                                    else
                                    {
                                        ((IRFIDReader)oDevice).DeleteLayer(oFSDirectory,
                                            oFSDirectory.DirectoryEntries[i].LayerNumber);
                                    }
                                    // Success is recorded only after DeleteLayer returns. If it
                                    // throws, the catch blocks set the result instead.
                                    nResult = (Int32)OPEN_RESULT_CODES.OPEN_NO_ERROR_0;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A track that has no free-space directory yields E_NODIRECTORY_115
                            // rather than the -57 fallback.
                            nResult = (System.Int32)OPEN_RESULT_CODES.E_NODIRECTORY_115;
                        }
                    }
                    else
                    {
                        // Same search as above, but over the standard directory kept on the
                        // carrier.
                        oDirectory = ((TDataCarrier)FTracks[nTracksIdx]).oDirectory;
                        if (oDirectory != null)
                        {
                            for (i = 0; i < oDirectory.DirectoryEntries.Count; i++)
                            {
                                if (oDirectory.DirectoryEntries[i].LayerNumber == nLayerNr)
                                {
                                    if (oBll4 != null)
                                    {
                                        oBll4.DeleteLayer(oDirectory,
                                            oDirectory.DirectoryEntries[i].LayerNumber);
                                    }
                                    else
                                    {
                                        ((IRFIDReader)oDevice).DeleteLayer(oDirectory,
                                            oDirectory.DirectoryEntries[i].LayerNumber);
                                    }
                                    nResult = (Int32)OPEN_RESULT_CODES.OPEN_NO_ERROR_0;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A missing standard directory also gives E_NODIRECTORY_115.
                            nResult = (System.Int32)OPEN_RESULT_CODES.E_NODIRECTORY_115;
                        }
                    }
                }

            }
            catch (OposDeviceException oEx)
            {
                // ErrorHandling maps each exception family to the returned result code and is
                // given the method name with it.
                nResult = ErrorHandling(oEx, "KillTrack");
            }
            catch (Bll4DeviceException o4Ex)
            {
                nResult = ErrorHandling(o4Ex, "KillTrack");
            }
            catch (DeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "KillTrack");
            }

            // The release comes after the catch blocks, so the claim is dropped both on success
            // and after a handled exception. The base-device path never claims anything, so it has
            // nothing to release.
            if (oDevice != null)
            {
                if (oDevice.IsClaimed())
                {
                    oDevice.Release();
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("KillTrack={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// GetFixBits determines the number of bits of a track or carrier
        /// </summary>
        /// <param name="nHandle">open device handle, specifies either a track- or comm-handle</param>
        /// <param name="lCommHandle">true, if nHandle is comm-, false if nHandle is track-handle</param>
        /// <returns>number of bits</returns>
        public System.Int32 GetFixBits(System.Int32 nHandle, System.Boolean lCommHandle)
        {
            System.Int32 nTracksIdx;
            System.Int32 nDevicesIdx = 0;
            System.Int32 i;
            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetFixBits({0})", nHandle));
            }

            // With a comm handle, the device is validated first. The track is then found by
            // scanning FTracks for the first non-null carrier bound to that comm handle.
            if (lCommHandle)
            {
                nDevicesIdx = CheckHandle(nHandle);

                if (nDevicesIdx < 0)
                {
                    if (FDebug)
                    {
                        __Global.WriteLog(String.Format("GetFixBits={0}", nDevicesIdx));
                    }
                    return nDevicesIdx;
                }

                // If no carrier matches, -1 stays and is handed to CheckTrackHandle, whose
                // negative result ends the call.
                nTracksIdx = -1;

                for (i = 0; i < FTracks.Count; i++)
                {
                    if (FTracks[i] != null && ((TDataCarrier)FTracks[i]).nCommHandle == nHandle)
                    {
                        // The carrier's nHandle is a track handle, not a position, so it still
                        // goes through CheckTrackHandle below.
                        nTracksIdx = ((TDataCarrier)FTracks[i]).nHandle;
                        break;
                    }
                }
            }
            else
            {
                // With a track handle, the value goes straight to CheckTrackHandle, and the device
                // index is worked out afterwards from the carrier's nCommHandle.
                nTracksIdx = nHandle;
            }

            System.Int32 nResult;
            nTracksIdx = CheckTrackHandle(nTracksIdx);

            if (nTracksIdx < 0)
            {
                nResult = nTracksIdx;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("GetFixBits={0}", nResult));
                }
                return nResult;
            }

            if (!lCommHandle)
            {
                // The track's owning device is found through its comm handle, so both modes end
                // with the same pair of indices.
                nDevicesIdx = CheckHandle(((TDataCarrier)FTracks[nTracksIdx]).nCommHandle);
            }

            // The security check always uses the carrier's comm handle, so a track handle is
            // checked against the device it belongs to.
            if (!IsSecurityOK(((TDataCarrier)FTracks[nTracksIdx]).nCommHandle) ||
                ((TDevice)FDevices[nDevicesIdx]).nProperties == 0)
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("GetFixBits={0}", nResult));
                }
                return nResult;
            }

            // E_REQUESTPENDING_59 is only a preset. Every branch inside the try and each catch
            // overwrites it.
            nResult = (System.Int32) OPEN_RESULT_CODES.E_REQUESTPENDING_59;

            try
            {
                // Free-space devices compute the bit count from the byte length of the Bll4 layer.
                // Other devices simply count the FixedBits collection of the layer.
                if (((TDevice) FDevices[nDevicesIdx]).lFreeSpace)
                {
                    System.Int32 nTrackIdx = ((TDataCarrier) FTracks[nTracksIdx]).nTrackIdx;

                    // compute fixed bits
                    System.Int32 nFixedBits;

                    // This needs both a Bll4 layer and an nTrackIdx other than -1. Otherwise zero
                    // bytes are counted, which still yields 16 bits below.
                    if (((TDataCarrier) FTracks[nTracksIdx]).oFSLayerBll4 != null && nTrackIdx != -1)
                    {
                        nFixedBits = ((TDataCarrier) FTracks[nTracksIdx]).oFSLayerBll4.LevelData.Length;

                        // When bit 0x0001 of DirectoryFlags is set and at least 4 bytes are
                        // present, 2 bytes are subtracted; in every other case 2 bytes are added.
                        // Example: 10 bytes give 8 with the bit set and 12 with it clear. 3 bytes
                        // with the bit set give 5, because the length test fails.
                        if ((((TDataCarrier) FTracks[nTracksIdx]).oFSLayerBll4.DirectoryFlags & 0x0001) == 0x0001 &&
                            nFixedBits >= 4)
                            nFixedBits = nFixedBits - 2;
                        else
                            nFixedBits = nFixedBits + 2;
                    }
                    else
                    {
                        nFixedBits = 0;
                    }

                    // Bytes are converted to bits and 16 more bits are added. Example: 8 bytes
                    // give 8*8+16 = 80, 12 bytes give 112, and the zero-byte case gives 16.
                    nResult = (nFixedBits*8) + 16;
                }
                else
                {
                    if (((TDataCarrier) FTracks[nTracksIdx]).oLayer != null)
                    {
                        // For non-free-space devices the FixedBits count is returned as-is, with
                        // no extra bits added.
                        nResult = (System.Int32) ((TDataCarrier) FTracks[nTracksIdx]).oLayer.LevelData.FixedBits.Count;
                    }
                    else
                    {
                        // Without a layer the result is 0, not an error code.
                        nResult = 0;
                    }
                }
            }
            catch (Bll4DeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "GetFixBits");
            }
            catch (DeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "GetFixBits");
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetFixBits={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// GetVarBits determines the number of variable bits of a given chip on smart card
        /// </summary>
        /// <param name="nHandle">open device handle, specifies either a track- or comm-handle</param>
        /// <param name="lCommHandle">true, if nHandle is comm-, false if nHandle is track-handle</param>
        /// <returns>number of variable bits</returns>
        public System.Int32 GetVarBits(System.Int32 nHandle, System.Boolean lCommHandle)
        {
            System.Int32 nTracksIdx;
            System.Int32 nDevicesIdx = 0;
            System.Int32 i;
            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetVarBits({0})", nHandle));
            }

            // Handle resolution, the security check and the nProperties check are the same as in
            // GetFixBits, including the scan for the first carrier bound to a comm handle.
            if (lCommHandle)
            {
                nDevicesIdx = CheckHandle(nHandle);

                if (nDevicesIdx < 0)
                {
                    if (FDebug)
                    {
                        __Global.WriteLog(String.Format("GetVarBits={0}", nDevicesIdx));
                    }
                    return nDevicesIdx;
                }

                nTracksIdx = -1;

                for (i = 0; i < FTracks.Count; i++)
                {
                    if (FTracks[i] != null && ((TDataCarrier)FTracks[i]).nCommHandle == nHandle)
                    {
                        nTracksIdx = ((TDataCarrier) FTracks[i]).nHandle;
                        break;
                    }
                }
            }
            else
            {
                nTracksIdx = nHandle;
            }

            System.Int32 nResult;
            nTracksIdx = CheckTrackHandle(nTracksIdx);

            if (nTracksIdx < 0)
            {
                nResult = nTracksIdx;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("GetVarBits={0}", nResult));
                }
                return nResult;
            }

            if (!lCommHandle)
            {
                nDevicesIdx = CheckHandle(((TDataCarrier)FTracks[nTracksIdx]).nCommHandle);
            }

            if (!IsSecurityOK(((TDataCarrier)FTracks[nTracksIdx]).nCommHandle) ||
                ((TDevice)FDevices[nDevicesIdx]).nProperties == 0)
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("GetVarBits={0}", nResult));
                }
                return nResult;
            }

            nResult = (System.Int32)OPEN_RESULT_CODES.E_REQUESTPENDING_59;

            try
            {
                // Free-space devices always report 0 variable bits. Only the VariableBits
                // collection of a standard layer is counted.
                if (((TDevice)FDevices[nDevicesIdx]).lFreeSpace)
                {
                    nResult = 0;
                }
                else
                {
                    if (((TDataCarrier)FTracks[nTracksIdx]).oLayer != null)
                    {
                        nResult = (System.Int32)((TDataCarrier)FTracks[nTracksIdx]).oLayer.LevelData.VariableBits.Count;
                    }
                    else
                    {
                        // A track with no layer loaded also reports 0 rather than an error.
                        nResult = 0;
                    }
                }
            }
            catch (Bll4DeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "GetVarBits");
            }
            catch (DeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "GetVarBits");
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetVarBits={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// function Setupchips defines all predefined chips. Should not be called anymore, functions
        /// SetChipIDs and AddChipIDs have been introduced for that purpose.
        /// </summary>
        /// <param name="nHandle">open device handle, could be device- or track handle</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 SetupChips(System.Int32 nHandle)
        {
            System.Int32 nIndex;
            System.Int32 nResult;
            Bll4 oBll4;
            System.Int32[] aSID = null;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetupChips({0})", nHandle));
            }

            // The handle is resolved through CheckHandle only, so it must be a device handle. The
            // same value is passed to IsSecurityOK.
            nIndex = CheckHandle(nHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SetupChips={0}", nResult));
                }
                return nResult;
            }

            if (!IsSecurityOK(nHandle))
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SetupChips={0}", nResult));
                }
                return nResult;
            }

            // The predefined chips are only set on devices flagged lRFID.
            if (!((TDevice)FDevices[nIndex]).lRFID)
            {
                nResult = (System.Int32)OPEN_RESULT_CODES.E_NOT_AVAILABLE_20;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SetupChips={0}", nResult));
                }
                return nResult;
            }

            // This fixed set of 14 IDs is sent to the device directly and is not stored in the
            // device's aChipIDs. SetChipIDs clears the device's IDs before sending aChipIDs.
            aSID = new System.Int32[14];
            aSID[0] = 1; // Pre_EMM = 1,
            aSID[1] = 2; // Post_EMM = 2,
            aSID[2] = 3; // Mikrobogen = 3,
            aSID[3] = 7; // DTC_05ct = 7,
            aSID[4] = 8; // DLC_20ct = 8,
            aSID[5] = 11; // PTC_EMM = 11,
            aSID[6] = 21; // PTC_Prim_EMM = 21,
            aSID[7] = 25; // ML1_E2RW_GTZ = 25,
            aSID[8] = 26; // ML2_E2RW_GTZ = 26,
            aSID[9] = 29; // ML15_10c_GCS = 29,
            aSID[10] = 30; // ML2_20c_GCS = 30,
            aSID[11] = 15; // JetlaggerEMM = 15,
    		aSID[12] = 4; // ML_MAGSTRIPE
			aSID[13] = 5; // SECODE

            try
            {
                // The direct device is claimed unconditionally here. Only an IBll4Configurator
                // receives the IDs; any other device type is claimed and released with nothing
                // sent, and the result is still 0.
                if (((TDevice)FDevices[nIndex]).oDevice != null)
                {
                    ((TDevice)FDevices[nIndex]).oDevice.Claim();

                    if (((TDevice)FDevices[nIndex]).oDevice is IBll4Configurator)
                    {
                        ((IBll4Configurator)((TDevice)FDevices[nIndex]).oDevice).SetChipIds(aSID);
                    }
                }
                else if (((TDevice)FDevices[nIndex]).oBaseDevice != null)
                {
                    // The Bll4 is taken from the base device the same way as in KillTrack, so a
                    // base device that is not a KeyDetectorDuo must be a KeyDetectorGate.
                    if (((TDevice)FDevices[nIndex]).oBaseDevice is KeyDetectorDuo)
                    {
                        oBll4 = ((KeyDetectorDuo)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device;
                    }
                    else
                    {
                        oBll4 = ((KeyDetectorGate)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device;
                    }

                    oBll4.SpecifyChipIds(aSID);
                }

                // Result 0 is reached whenever no exception was thrown, including when neither
                // oDevice nor oBaseDevice is set.
                nResult = 0;
            }
            catch (OposDeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "SetupChips");
            }
            catch (Bll4DeviceException o4Ex)
            {
                nResult = ErrorHandling(o4Ex, "SetupChips");
            }
            catch (DeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "SetupChips");
            }

            // Any claim taken above is released on both success and handled exceptions.
            if (((TDevice)FDevices[nIndex]).oDevice != null)
            {
                if (((TDevice)FDevices[nIndex]).oDevice.IsClaimed())
                {
                    ((TDevice)FDevices[nIndex]).oDevice.Release();
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetupChips={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// ClearChipIDs deletes all user-defined chip ids. This function also affects all sessions
        /// of this DLL (so, use it very carefully!) => reset will not destroy these user-defined ids
        /// Only a disconnected builder device will remove them!
        /// </summary>
        /// <param name="nHandle">open device handle</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 ClearChipIDs(System.Int32 nHandle)
        {
            System.Int32 nIndex;
            System.Int32 nResult;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("ClearChipIDs({0})", nHandle));
            }

            // Same device-handle, security and lRFID checks as the other chip-ID calls.
            nIndex = CheckHandle(nHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("ClearChipIDs={0}", nResult));
                }
                return nResult;
            }

            if (!IsSecurityOK(nHandle))
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("ClearChipIDs={0}", nResult));
                }
                return nResult;
            }

            if (!((TDevice)FDevices[nIndex]).lRFID)
            {
                nResult = (System.Int32)OPEN_RESULT_CODES.E_NOT_AVAILABLE_20;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("ClearChipIDs={0}", nResult));
                }
                return nResult;
            }

            // Only the list stored on this TDevice is emptied, and no device call is made. IDs
            // already sent stay on the device until SetChipIDs runs, which then clears them and
            // sends nothing because the list is empty.
            nResult = 0;
            ((TDevice)FDevices[nIndex]).aChipIDs = new System.Int32[0];
            
            if (FDebug)
            {
                __Global.WriteLog(String.Format("ClearChipIDs={0}", nResult));
            }
            return nResult;
        }
        /// <summary>
        /// AddChipIDs adds an user-defined chip id to the current set of all chip ids. new ids cannot be
        /// removed! You have to call ClearChipIds, if all ids should be removed. In that case, all ids should be added
        /// again.
        /// </summary>
        /// <param name="nHandle">open device handle</param>
        /// <param name="nChipID">id to be added (0..30)</param>
        /// <returns>0, if OK, otherwise negative result code.</returns>
        public System.Int32 AddChipID(System.Int32 nHandle, System.Int32 nChipID)
        {
            System.Int32 nIndex;
            System.Int32 nResult;
            System.Int32 nCount;
            System.Int32[] aTempChipIds;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("AddChipID({0},{1})", nHandle,nChipID));
            }

            // The checks match ClearChipIDs, so an ID can only be collected for an lRFID device
            // that passes IsSecurityOK.
            nIndex = CheckHandle(nHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("AddChipID={0}", nResult));
                }
                return nResult;
            }

            if (!IsSecurityOK(nHandle))
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("AddChipID={0}", nResult));
                }
                return nResult;
            }

            if (!((TDevice)FDevices[nIndex]).lRFID)
            {
                nResult = (System.Int32)OPEN_RESULT_CODES.E_NOT_AVAILABLE_20;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("AddChipID={0}", nResult));
                }
                return nResult;
            }

            // The ID is checked neither against a range nor for duplicates, and nothing is sent to
            // the device. The list grows by one on each call, so [3, 7] with nChipID 9 becomes [3,
            // 7, 9]. SetChipIDs later sends the collected list.
            nResult = 0;

            // create a temp array with current size
            aTempChipIds = new System.Int32[((TDevice)FDevices[nIndex]).aChipIDs.Length];

            // store current chip ids into temp array
            for (nCount = 0; nCount < aTempChipIds.Length; nCount++)
            {
                // aChipIDs must already be non-null because its Length is read. After ClearChipIDs
                // it is empty, and the first AddChipID then produces a one-element list.
                aTempChipIds[nCount] = ((TDevice)FDevices[nIndex]).aChipIDs[nCount];
            }

            // compute new size
            System.Int32 nNewSize = ((TDevice) FDevices[nIndex]).aChipIDs.Length + 1;

            // create a new array with new size
            ((TDevice)FDevices[nIndex]).aChipIDs = new System.Int32[nNewSize];

            // copy current chip ids from temp array to current chipids
            for (nCount = 0; nCount < aTempChipIds.Length; nCount++)
            {
                ((TDevice)FDevices[nIndex]).aChipIDs[nCount] = aTempChipIds[nCount];
            }

            // add new chip id to the end of current chip ids
            ((TDevice)FDevices[nIndex]).aChipIDs[nNewSize-1] = nChipID;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("AddChipID={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// Setchipids defines all user-defined chips.
        /// </summary>
        /// <param name="nHandle">open device handle</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 SetChipIDs(System.Int32 nHandle)
        {
            System.Int32 nIndex;
            System.Int32 nResult;
            Bll4 oBll4;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetChipIDs({0})", nHandle));
            }

            // SetChipIDs is the step that sends what ClearChipIDs and AddChipID collected on this
            // device entry.
            nIndex = CheckHandle(nHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SetChipIDs={0}", nResult));
                }
                return nResult;
            }

            if (!IsSecurityOK(nHandle))
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SetChipIDs={0}", nResult));
                }
                return nResult;
            }

            if (!((TDevice)FDevices[nIndex]).lRFID)
            {
                nResult = (System.Int32)OPEN_RESULT_CODES.E_NOT_AVAILABLE_20;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SetChipIDs={0}", nResult));
                }
                return nResult;
            }

            try
            {
                // For a direct device, the device's ID set is cleared first and the collected
                // aChipIDs are sent only when the list is non-empty, so an empty list leaves the
                // device with no user IDs. A direct device that is not an IBll4Configurator is
                // claimed and released with no change to its IDs.
                if (((TDevice)FDevices[nIndex]).oDevice != null)
                {
                    ((TDevice)FDevices[nIndex]).oDevice.Claim();

                    if (((TDevice)FDevices[nIndex]).oDevice is IBll4Configurator)
                    {
                        ((IBll4Configurator)((TDevice)FDevices[nIndex]).oDevice).ClearChipIds();

                        if (((TDevice)FDevices[nIndex]).aChipIDs.Length > 0)
                        {
                            ((IBll4Configurator)((TDevice)FDevices[nIndex]).oDevice).SetChipIds(((TDevice)FDevices[nIndex]).aChipIDs);
                        }
                    }
                }
                else if (((TDevice)FDevices[nIndex]).oBaseDevice != null)
                {
                    // The base-device Bll4 is resolved as in SetupChips, with the KeyDetectorGate
                    // cast used for every non-Duo base device.
                    if (((TDevice)FDevices[nIndex]).oBaseDevice is KeyDetectorDuo)
                    {
                        oBll4 = ((KeyDetectorDuo)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device;
                    }
                    else
                    {
                        oBll4 = ((KeyDetectorGate)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device;
                    }

                    // The Bll4 gets the same clear-then-specify order. SpecifyChipIds is skipped
                    // for an empty list, so an empty list ends with no IDs set.
                    oBll4.ClearChipIds();
                    if (((TDevice)FDevices[nIndex]).aChipIDs.Length > 0)
                        oBll4.SpecifyChipIds(((TDevice) FDevices[nIndex]).aChipIDs);
                }

                // Result 0 also covers the case where the device has neither access path set.
                nResult = 0;
            }
            catch (OposDeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "SetChipIDs");
            }
            catch (Bll4DeviceException o4Ex)
            {
                nResult = ErrorHandling(o4Ex, "SetChipIDs");
            }
            catch (DeviceException oEx)
            {
                nResult = ErrorHandling(oEx, "SetChipIDs");
            }

            // The release mirrors the unconditional Claim above, so the direct device is not left
            // claimed after success or a handled exception.
            if (((TDevice)FDevices[nIndex]).oDevice != null)
            {
                if (((TDevice)FDevices[nIndex]).oDevice.IsClaimed())
                {
                    ((TDevice)FDevices[nIndex]).oDevice.Release();
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetChipIDs={0}", nResult));
            }
            
            return nResult;
        }
        /// <summary>
        /// GetMaskHandle creates a new mask handle
        /// </summary>
        /// <param name="sFileName">name of TED file that should be accessed by this handle</param>
        /// <returns>a negative value, if failed, otherwise the mask handle index</returns>
        public System.Int32 GetMaskHandle(System.String sFileName)
        {
            System.Int32 nResult, nIndex;
            System.Int32 i;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetMaskHandle({0})", sFileName));
            }

            // A null name is treated as empty, and an empty name skips the existence check. This
            // lets a handle be created before any file is known; LoadTEDFile can fill in the name
            // later.
            if (sFileName == null)
                sFileName = "";

            if (sFileName != "" && !System.IO.File.Exists(sFileName))
            {
                nResult = (Int32)OPEN_RESULT_CODES.E_NOTEXIST_300;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("GetMaskHandle={0}", nResult));
                }
                return nResult;
            }

            // The new entry is added with nHandle -1 before the scan, so it cannot raise the
            // maximum.
            TTEDFile oTEDFile = new TTEDFile();
            oTEDFile.nHandle = -1;
            if (FTEDFiles == null)
            {
                FTEDFiles = new ArrayList();
            }
            // nIndex is the ArrayList position of the new entry and is used below to set its
            // handle and name.
            nIndex = FTEDFiles.Add(oTEDFile);

            // compute new mask handle
            System.Int32 nMaskHandle = -1;

            // The new handle is one above the largest handle used by any device, track or existing
            // mask, so mask handles stay distinct from device and track handles.
            if (FDevices != null)
            {
                for (i = 0; i < FDevices.Count; i++)
                {
                    if (((TDevice)FDevices[i]).nHandle > nMaskHandle)
                    {
                        nMaskHandle = ((TDevice)FDevices[i]).nHandle;
                    }
                }
            }

            if (FTracks != null)
            {
                for (i = 0; i < FTracks.Count; i++)
                {
                    if (((TDataCarrier)FTracks[i]).nHandle > nMaskHandle)
                    {
                        nMaskHandle = ((TDataCarrier)FTracks[i]).nHandle;
                    }
                }
            }

            if (FTEDFiles != null)
            {
                for (i = 0; i < FTEDFiles.Count; i++)
                {
                    if (((TTEDFile)FTEDFiles[i]).nHandle > nMaskHandle)
                    {
                        nMaskHandle = ((TTEDFile)FTEDFiles[i]).nHandle;
                    }
                }
            }

            // Example: device handles 1 and 2, track handle 5 and mask handle 3 give 6. With all
            // lists empty, -1 + 1 gives 0.
            ++nMaskHandle;

            nResult = nMaskHandle;

            ((TTEDFile)FTEDFiles[nIndex]).nHandle = nResult;
            ((TTEDFile)FTEDFiles[nIndex]).sFileName = sFileName;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetMaskHandle={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// LoadTEDFile associates a single TED file to a given printer mask handle
        /// </summary>
        /// <param name="nMaskHandle">printer mask handle, specifies a ticket mask</param>
        /// <param name="sFileName">filename of TED file storing ticket masks</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 LoadTEDFile(System.Int32 nMaskHandle, System.String sFileName)
        {
            System.Int32 nResult;
            System.Int32 nIndex;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("LoadTEDFile({0},{1})", nMaskHandle, sFileName));
            }

            // File existence is tested before the handle, so a missing file gives E_NOTEXIST_300
            // even when the handle is unknown.
            if (!System.IO.File.Exists(sFileName))
            {
                nResult = (System.Int32)OPEN_RESULT_CODES.E_NOTEXIST_300;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("LoadTEDFile={0}", nResult));
                }
                return nResult;
            }

            // CheckMaskHandle turns the mask handle into an FTEDFiles position, or returns a
            // negative code.
            nIndex = CheckMaskHandle(nMaskHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("LoadTEDFile={0}", nResult));
                }
                return nResult;
            }

            ((TTEDFile)FTEDFiles[nIndex]).sFileName = sFileName;

            // Only the file name is stored. The file is read when SelectTEDMask loads a mask from
            // it, so an earlier oPrintMask stays in place until then.
            nResult=0;
            if (FDebug)
            {
                __Global.WriteLog(String.Format("LoadTEDFile={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// SelectTEDMask specifies the current ticket mask the upcoming printing will be based on.
        /// </summary>
        /// <param name="nMaskHandle">printer mask handle, specifies a ticket mask</param>
        /// <param name="nMaskNr">specifies the nummer of ticket mask</param>
        /// <returns>0, if OK, otherwise a negative error code</returns>
        public System.Int32 SelectTEDMask(System.Int32 nMaskHandle, System.Int32 nMaskNr)
        {
            System.Int32 nResult;
            System.Int32 nIndex;
            TEDFileConverter oConverter;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SelectTEDMask({0},{1})", nMaskHandle, nMaskNr));
            }

            // The mask is always loaded from the file name stored on the entry, as set by
            // GetMaskHandle or LoadTEDFile.
            nIndex = CheckMaskHandle(nMaskHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SelectTEDMask={0}", nResult));
                }
                return nResult;
            }

            // A fresh converter is created on each call, so its barcode list, pixel size and DPI
            // describe only the mask just loaded.
            oConverter = new TEDFileConverter();
            try
            {
                ((TTEDFile)FTEDFiles[nIndex]).oPrintMask = oConverter.LoadFromFile(((TTEDFile)FTEDFiles[nIndex]).sFileName, nMaskNr);

                // LoadFromFile runs first in the try, so if it throws, the entry's mask, barcodes
                // and sizes remain as they were. Once it succeeds, the barcode list is created on
                // first use and then cleared, so barcodes from a previously selected mask do not
                // remain.
                if (((TTEDFile)FTEDFiles[nIndex]).aBarcodeArrayFile == null)
                {
                    ((TTEDFile)FTEDFiles[nIndex]).aBarcodeArrayFile = new System.Collections.Generic.List<TBarcode>();
                }

                ((TTEDFile) FTEDFiles[nIndex]).aBarcodeArrayFile.Clear();
                
                // Converter barcodes are copied only when there are any; otherwise the cleared
                // list stays empty.
                if (oConverter.aBarcodeArray != null && oConverter.aBarcodeArray.Count > 0)
                {
                    ((TTEDFile)FTEDFiles[nIndex]).aBarcodeArrayFile.InsertRange(0, oConverter.aBarcodeArray);
                }

                ((TTEDFile)FTEDFiles[nIndex]).nHeightPixel = oConverter.HeightPixel;
                ((TTEDFile)FTEDFiles[nIndex]).nWidthPixel = oConverter.WidthPixel;
                ((TTEDFile)FTEDFiles[nIndex]).nDPI = oConverter.DPI;

                nResult = 0;
            }
            catch (TEDMaskException)
            {
                // A mask-level error maps to E_ENDOFFILE_304, and other TED errors map to
                // E_FAILURE_303.
                nResult = (Int32)OPEN_RESULT_CODES.E_ENDOFFILE_304;
            }
            catch (TEDException)
            {
                nResult = (Int32)OPEN_RESULT_CODES.E_FAILURE_303;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SelectTEDMask={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// SetTicketBitmap puts filename of bitmap to file variable, specified by variable number. Normally,
        /// bitmaps are stored in struct tPrintMask (file variables are used for normal variables only).
        /// </summary>
        /// <param name="nMaskHandle">printer mask handle, specifies a ticket mask</param>
        /// <param name="sFileName">filename specifies the bitmap</param>
        /// <param name="nImageIndex">bitmap's variable number (*NOT* index), starting with 0</param>
        /// <returns>0, if OK, otherwise a negative error code</returns>
        public System.Int32 SetTicketBitmap(System.Int32 nMaskHandle, System.String sFileName, System.Int32 nImageIndex)
        {
            System.Int32 nResult;
            System.Int32 nIndex;
            System.Int32 i;
            TMaskVarBitmap oVarBitmap;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketBitmap({0},{1},{2})", nMaskHandle, sFileName, nImageIndex));
            }

            // The bitmap list belongs to the mask entry itself and is kept separate from aMaskVar,
            // which the SetTicket*Data setters fill.
            nIndex = CheckMaskHandle(nMaskHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
                if (FDebug)
                {
                    __Global.WriteLog(String.Format("SetTicketBitmap={0}", nResult));
                }
                return nResult;
            }

            if (((TTEDFile)FTEDFiles[nIndex]).aMaskVarBitmap == null)
            {
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVarBitmap = new System.Collections.Generic.List<TMaskVarBitmap>();
            }

            // search for current variable number
            int nBitmapIndex = -1;
            // Bitmaps are keyed by nVarNr, which is nImageIndex + 1, so image index 0 is stored as
            // variable 1. An existing entry for that number is reused, and only its file name is
            // replaced.
            for (i = 0; i < ((TTEDFile)FTEDFiles[nIndex]).aMaskVarBitmap.Count; i++)
            {
                if (((TTEDFile)FTEDFiles[nIndex]).aMaskVarBitmap[i].nVarNr == (nImageIndex + 1))
                {
                    nBitmapIndex = i;
                    break;
                }
            }

            // When no entry exists yet, a new one is appended, and its position is the last index
            // of the list.
            if (nBitmapIndex == -1)
            {
                oVarBitmap = new TMaskVarBitmap();
                oVarBitmap.nVarNr = nImageIndex + 1;
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVarBitmap.Add(oVarBitmap);
                nBitmapIndex = ((TTEDFile)FTEDFiles[nIndex]).aMaskVarBitmap.Count-1;
            }

            ((TTEDFile)FTEDFiles[nIndex]).aMaskVarBitmap[nBitmapIndex].sValue = sFileName;
            // The file name is stored as given, with no existence check.
            nResult = 0;
            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketBitmap={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// SetTicketIData corresponds to SetTicketData, it uses integer values for file variables.
        /// </summary>
        /// <param name="nMaskHandle">printer mask handle, specifies a ticket mask</param>
        /// <param name="nVarNr">file variable</param>
        /// <param name="nValue">integer value</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 SetTicketIData(System.Int32 nMaskHandle, System.Int32 nVarNr, System.Int32 nValue)
        {
            System.Int32 nResult;
            System.Int32 nIndex, nVarIndex;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketIData({0},{1},{2})", nMaskHandle, nVarNr, nValue));
            }

            nIndex = CheckMaskHandle(nMaskHandle);

            // An unknown mask handle returns the CheckMaskHandle code. The debug log still runs,
            // because this method has a single exit.
            if (nIndex < 0)
            {
                nResult = nIndex;
            }
            else
            {
                // GetMaskVarIndex supplies the aMaskVar position for nVarNr, and the type code,
                // the value and lValueSet are written there. The setters use these type codes: 0
                // string, 1 integer, 2 double, 3 date/time.
                nVarIndex = GetMaskVarIndex(nIndex, nVarNr, false);

                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].nVarType = 1;
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].nValue = nValue;
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].lValueSet = true;

                nResult = 0;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketIData={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// SetTicketDData corresponds to SetTicketData, it uses double values for file variables.
        /// </summary>
        /// <param name="nMaskHandle">printer mask handle, specifies a ticket mask</param>
        /// <param name="nVarNr">file variable</param>
        /// <param name="nValue">double value</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 SetTicketDData(System.Int32 nMaskHandle, System.Int32 nVarNr, System.Double nValue)
        {
            System.Int32 nResult;
            System.Int32 nIndex,nVarIndex;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketDData({0},{1},{2})", nMaskHandle, nVarNr, nValue));
            }

            nIndex = CheckMaskHandle(nMaskHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
            }
            else
            {
                // Type code 2 goes with fValue. Setting the same nVarNr again with another setter
                // changes nVarType and writes a different field, and the other value fields are
                // not cleared.
                nVarIndex = GetMaskVarIndex(nIndex, nVarNr, false);

                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].nVarType = 2;
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].fValue = nValue;
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].lValueSet = true;

                nResult = 0;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketDData={0}", nResult));
            }

            

            return nResult;
        }
        /// <summary>
        /// SetTicketCData corresponds to SetTicketData, it uses character array for file variables.
        /// </summary>
        /// <param name="nMaskHandle">printer mask handle, specifies a ticket mask</param>
        /// <param name="nVarNr">file variable</param>
        /// <param name="sValue">character array value</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 SetTicketCData(System.Int32 nMaskHandle, System.Int32 nVarNr, System.String sValue)
        {
            System.Int32 nResult;
            System.Int32 nIndex, nVarIndex;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketCData({0},{1},{2})", nMaskHandle, nVarNr, sValue));
            }

            nIndex = CheckMaskHandle(nMaskHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
            }
            else
            {
                // Type code 0 goes with sValue, which is stored as given.
                nVarIndex = GetMaskVarIndex(nIndex, nVarNr, false);

                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].nVarType = 0;
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].sValue = sValue;
                ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].lValueSet = true;

                nResult = 0;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketCData={0}", nResult));
            }

            return nResult;
        }
        /// <summary>
        /// SetTicketTData corresponds to SetTicketData, it uses date/time values for file variables.
        /// </summary>
        /// <param name="nMaskHandle">printer mask handle, specifies a ticket mask</param>
        /// <param name="nVarNr">file variable</param>
        /// <param name="nDay">day of value</param>
        /// <param name="nMonth">month of value</param>
        /// <param name="nYear">year of value</param>
        /// <param name="nHour">hour of value</param>
        /// <param name="nMinute">minute of value</param>
        /// <param name="nSecond">second of date/time value</param>
        /// <returns>0, if OK, otherwise negative error code</returns>
        public System.Int32 SetTicketTData(System.Int32 nMaskHandle, System.Int32 nVarNr, System.Int32 nDay, System.Int32 nMonth, System.Int32 nYear,
            System.Int32 nHour, System.Int32 nMinute, System.Int32 nSecond)
        {
            System.Int32 nResult;
            System.Int32 nIndex, nVarIndex;

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketTData({0},{1},{2},{3},{4},{5},{6},{7})", nMaskHandle, nVarNr, nDay, nMonth, nYear, nHour, nMinute, nSecond));
            }

            nIndex = CheckMaskHandle(nMaskHandle);

            if (nIndex < 0)
            {
                nResult = nIndex;
            }
            else
            {
                // new DateTime throws for impossible values, such as day 31 in month 2 or hour 24.
                // That ends in result -53, and lValueSet is not set by this call.
                nVarIndex = GetMaskVarIndex(nIndex, nVarNr, false);
                try
                {
                    ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].nVarType = 3;
                    ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].dtValue = new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSecond);
                    ((TTEDFile)FTEDFiles[nIndex]).aMaskVar[nVarIndex].lValueSet = true;

                    nResult = 0;
                }
                catch (Exception)
                {
                    nResult = -53;
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetTicketTData={0}", nResult));
            }

            return nResult;
        }
        #endregion
    }
}
