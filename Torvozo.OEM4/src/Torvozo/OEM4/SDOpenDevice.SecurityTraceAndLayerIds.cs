/*
 * Exposes per-handle device operations that map a caller's handle to an entry in FDevices or
 * FTracks through CheckHandle or CheckTrackHandle, and hand any negative index back unchanged as
 * the result. Many of the methods then require IsSecurityOK, often together with a nonzero
 * nProperties, and answer -908 when that check fails. After the checks, they either read or store
 * fields of the TDevice or TDataCarrier entry, or claim the device, call it and release it,
 * turning device exceptions into int codes through ErrorHandling. SetFreespace stores the flag
 * that decides whether the layer-id getters and GetSegmentType read the plain directory or the
 * free-space directory. The debug and trace methods control logging for the whole process: FDebug
 * gates the WriteLog lines, and a listener kept in __Global receives the trace groups.
 */
namespace Torvozo.OEM4
{
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Devices;
    using TorvoZo.Oss.DataCarriers;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Management;
    using System.Security.Permissions;

    public partial class SDOpenDevice : ISDOpenDevice
    {
        /// <summary>
        /// Returns the erase strobe time already stored in the device's TDevice entry, so no device
        /// I/O happens. An invalid handle yields CheckHandle's negative code, and a failed
        /// IsSecurityOK yields -908.
        /// </summary>
        public int GetMMEraseStrobeTime(int nHandle)
        {
            if (FDebug)
                __Global.WriteLog(string.Format("GetMMEraseStrobeTime({0})", nHandle));
            int index = CheckHandle(nHandle);
            int result;
            if (index < 0)
                result = index;
            else
            {
                if (!IsSecurityOK(nHandle))
                    result = -908;
                else
                    result = ((TDevice)FDevices[index]).nMMEraseStrobeTime;
            }
            if (FDebug)
                __Global.WriteLog(string.Format("GetMMEraseStrobeTime={0}", result));
            return result;
        }

        /// <summary>
        /// Answers 1 when something sits at the read position and 0 otherwise, trying three device
        /// kinds in order. First, an oDevice implementing ITicketPositioner is asked about
        /// TicketPosition.Read. Next, a Co460 base device has its card positions inspected. Last, a
        /// WindowsPrinterDevice counts as in position without any query. A device matching none of
        /// these gives 0, and a null oDevice fails every type test.
        /// </summary>
        public int IsInPrintingPosition(int nHandle)
        {
            int result;
            if (FDebug)
                __Global.WriteLog(string.Format("IsInPrintingPosition({0})", nHandle));
            int index = CheckHandle(nHandle);
            if (index < 0)
            {
                result = index;
            }
            else
            {
                if (!IsSecurityOK(nHandle))
                    result = -908;
                else
                {
                    Co460.CardPositions cp;
                    if ((((TDevice)FDevices[index]).oDevice != null) &&
                        (((TDevice)FDevices[index]).oDevice is ITicketPositioner))
                    {
                        // The claim is taken inside the try and released after it, so the device
                        // is freed after a successful query and after either caught device
                        // exception; the IsClaimed test skips Release when Claim itself threw.
                        try
                        {
                            ((TDevice)FDevices[index]).oDevice.Claim();
                            ITicketPositioner ip = (ITicketPositioner)((TDevice)FDevices[index]).oDevice;
                            if (ip.IsTicketInPosition(TicketPosition.Read))
                                result = 1;
                            else
                                result = 0;
                        }
                        catch (Bll4DeviceException bdex)
                        {
                            // ErrorHandling maps the caught exception to the int that replaces the
                            // 1 or 0 answer; exceptions of other types are not caught here.
                            result = ErrorHandling(bdex, "IsInPrintingPosition");
                        }
                        catch (DeviceException dex)
                        {
                            result = ErrorHandling(dex, "IsInPrintingPosition");
                        }

                        if (((TDevice)FDevices[index]).oDevice.IsClaimed())
                            ((TDevice)FDevices[index]).oDevice.Release();
                    }
                    else {
                        if ((((TDevice)FDevices[index]).oBaseDevice != null) &&
                           (((TDevice)FDevices[index]).oBaseDevice is Co460))
                        {
                            cp = ((Co460)((TDevice)FDevices[index]).oBaseDevice).GetCardPositions();
                            // Only the read slot is checked, and CardType values are compared by
                            // order, so any type ranked above NoCard counts as present.
                            if (cp.ReadPos > Co460.CardType.NoCard)
                                result = 1;
                            else
                                result = 0;
                        }
                        else
                        {
                            // Reached when oBaseDevice is null or not a Co460.
                            if (((TDevice)FDevices[index]).oDevice is WindowsPrinterDevice)
                                result = 1;
                            else
                                result = 0;
                        }	
                    }
                }
            }

            if (FDebug)
                __Global.WriteLog(string.Format("IsInPrintingPosition={0}", result));
            return result;
        }

        /// <summary>
        /// Writes a permission table to the device, or clears it. The code is parsed before any
        /// device is touched, and then the call is dispatched by concrete type. A non-null oDevice
        /// is claimed and, if it is a Co460Device, OposDevice, Cox70TxDevice, KeyDetectorDuoDevice
        /// or TicketReaderFamilyDevice, receives ApplyPermissionTable or ClearPermissionTable.
        /// Without an oDevice, a KeyDetectorDuo or KeyDetectorGate base device is reached through
        /// its Bll4Device, using SetPermissionTable(pt, false) or ClearPermissionTable.
        /// </summary>
        public int SetSecurity(int nHandle, string sSecurityCode)
        {
            int index;
            int iRet;
            Bll4PermissionTable pt = null;
            bool ok;

            // The security code is replaced by *** in the log line, so only the handle is
            // recorded.
            if (FDebug)
                __Global.WriteLog(string.Format("SetSecurity({0},***)", nHandle));
            index = CheckHandle(nHandle);
            if (index < 0) {
                iRet = index;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetSecurity={0}", iRet));
                return iRet;
            }
            // check for valid security
            if (!(IsSecurityOK(nHandle) && (((TDevice)FDevices[index]).nProperties != 0)))
            {
                iRet = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetSecurity={0}", iRet));
                return iRet;
            }
            //  perform access
            iRet = 0;
            // Failures inside this block are not thrown but turned into an error result, so 0 is
            // returned only when the table reached the device.
            try {
                // The literal "clear" selects clearing the table instead of applying one; a null
                // code throws here and gives an error result the same way.
                ok = (sSecurityCode == "clear");
                if (!ok)
                {
                    pt = new Bll4PermissionTable();
                    // A code of any other length leaves pt as a table with no entries, and that
                    // table is applied in the same way as a parsed one.
                    if (sSecurityCode.Length == 10)
                    {
                        // The first six hex digits are read as overlapping fields. For
                        // "A5B3C40710": rights = 0xA5 & 0xF0 = 0xA0; serie = 0x5, which reuses the
                        // low nibble of the rights byte; type = 0xB >> 2 = 2; isil = (0xB3C4 >> 1)
                        // & 0x1FFF = 0x59E2 & 0x1FFF = 0x19E2; printIsil = 0x07; length = 0x10.
                        byte rights = (byte)(Convert.ToByte(sSecurityCode.Substring(0, 2), 16) & 0xf0);
                        byte serie = Convert.ToByte(sSecurityCode.Substring(1, 1), 16);
                        byte type = (byte)(Convert.ToByte(sSecurityCode.Substring(2, 1), 16) >> 2);
                        ushort isil = (ushort)((Convert.ToUInt16(sSecurityCode.Substring(2, 4), 16) >> 1) & 0x1fff);
                        // Digits 6-7 and 8-9 are independent bytes; a non-hex digit makes Convert
                        // throw, which the catch below turns into an error result.
                        ushort printIsil = Convert.ToUInt16(sSecurityCode.Substring(6, 2), 16);
                        byte length = Convert.ToByte(sSecurityCode.Substring(8, 2), 16);
                        pt.AddEntry(new Bll4PermissionTableEntry(rights,
                                serie,
                                type,
                                isil,
                                printIsil,
                                length));
                    }
                }
                // Only this path claims the device; the base-device path below calls the
                // Bll4Device directly without a claim.
                if (((TDevice)FDevices[index]).oDevice != null)
                {
                    ((TDevice)FDevices[index]).oDevice.Claim();
                    // The type tests run in this order, and only the first matching type receives
                    // the apply or clear call.
                    if (((TDevice)FDevices[index]).oDevice is Co460Device)
                    {
                        if (ok)
                            ((Co460Device)((TDevice)FDevices[index]).oDevice).ClearPermissionTable();
                        else
                            ((Co460Device)((TDevice)FDevices[index]).oDevice).ApplyPermissionTable(pt);
                    }
                    else
                    {
                        if (((TDevice)FDevices[index]).oDevice is OposDevice)
                        {
                            if (ok)
                                ((OposDevice)((TDevice)FDevices[index]).oDevice).ClearPermissionTable();
                            else
                                ((OposDevice)((TDevice)FDevices[index]).oDevice).ApplyPermissionTable(pt);
                        }
                        else
                        {
                            if (((TDevice)FDevices[index]).oDevice is Cox70TxDevice)
                            {
                                if (ok)
                                    ((Cox70TxDevice)((TDevice)FDevices[index]).oDevice).ClearPermissionTable();
                                else
                                    ((Cox70TxDevice)((TDevice)FDevices[index]).oDevice).ApplyPermissionTable(pt);
                            }
                            else
                            {
                                if (((TDevice)FDevices[index]).oDevice is KeyDetectorDuoDevice)
                                {
                                    if (ok)
                                        ((KeyDetectorDuoDevice)((TDevice)FDevices[index]).oDevice).ClearPermissionTable();
                                    else
                                        ((KeyDetectorDuoDevice)((TDevice)FDevices[index]).oDevice).ApplyPermissionTable(pt);
                                }
                                else
                                {
                                    if (((TDevice)FDevices[index]).oDevice is TicketReaderFamilyDevice)
                                    {
                                        if (ok)
                                            ((TicketReaderFamilyDevice)((TDevice)FDevices[index]).oDevice).ClearPermissionTable();
                                        else
                                            ((TicketReaderFamilyDevice)((TDevice)FDevices[index]).oDevice).ApplyPermissionTable(pt);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The base-device path applies the table with SetPermissionTable instead of
                    // ApplyPermissionTable.
                    if (((TDevice)FDevices[index]).oBaseDevice != null)
                    {
                        if (((TDevice)FDevices[index]).oBaseDevice is KeyDetectorDuo)
                        {
                            if (ok)
                                ((KeyDetectorDuo)((TDevice)FDevices[index]).oBaseDevice).Bll4Device.ClearPermissionTable();
                            else
                                ((KeyDetectorDuo)((TDevice)FDevices[index]).oBaseDevice).Bll4Device.SetPermissionTable(pt, false);
                        }
                        else
                        {
                            if (((TDevice)FDevices[index]).oBaseDevice is KeyDetectorGate)
                            {
                                if (ok)
                                    ((KeyDetectorGate)((TDevice)FDevices[index]).oBaseDevice).Bll4Device.ClearPermissionTable();
                                else
                                    ((KeyDetectorGate)((TDevice)FDevices[index]).oBaseDevice).Bll4Device.SetPermissionTable(pt, false);
                            }
                        }
                    }
                }
            } catch (Bll4DeviceException bdex) {
                // Both device exception types go through ErrorHandling. A FormatException from
                // Convert on a non-hex digit falls to the last catch and gives -908, the same code
                // as a failed security check.
                iRet = ErrorHandling(bdex, "SetSecurity");
            } catch (DeviceException dex) {
                iRet = ErrorHandling(dex, "SetSecurity");
            } catch (Exception) {
                // swallow exception, as we must not throw an exception
                iRet = -908;
            }
            // free any eventually claimed device
            if ((((TDevice)FDevices[index]).oDevice != null) &&
                ((TDevice)FDevices[index]).oDevice.IsClaimed())
                ((TDevice)FDevices[index]).oDevice.Release();
            return iRet;
        }

        /// <summary>
        /// Clears lSecurityOK before delegating to InitSecurityEx with the device index rather than
        /// the handle, so a state set by an earlier initialization does not carry over into this
        /// one. An invalid handle returns before the flag is touched.
        /// </summary>
        public int InitSecurity(int nHandle, string sSecurityCode)
        {
            int iRet;
            int index;
            if (FDebug)
                __Global.WriteLog(string.Format("InitSecurity({0},***)", nHandle));
            index = CheckHandle(nHandle);
            if (index < 0) {
                iRet = index;
                if (FDebug)
                    __Global.WriteLog(string.Format("InitSecurity={0}", iRet));
                return iRet;
            }
            ((TDevice)FDevices[index]).lSecurityOK = false;
            iRet = InitSecurityEx(index, sSecurityCode, true);
            if (FDebug)
                __Global.WriteLog(string.Format("InitSecurity={0}", iRet));
            return iRet;
        }

        /// <summary>
        /// Hands back the stored attribute and code strings. sSecAttributes is emptied first, so on
        /// an invalid handle the caller receives "" for it while sSecCode keeps whatever it held.
        /// When security is not established or nProperties is zero, the same stored strings are
        /// still copied out, but the result is -908 instead of 0.
        /// </summary>
        public int GetSecurityAttributes(int nHandle, ref string sSecAttributes, ref string sSecCode)
        {
            int iRet;
            int index;
            sSecAttributes = "";
            index = CheckHandle(nHandle);
            if (index < 0)
            {
                iRet = index;
                return iRet;
            }
            iRet = 0;

            if (!(IsSecurityOK(nHandle) && (((TDevice)FDevices[index]).nProperties != 0)))
            {
                sSecAttributes = ((TDevice)FDevices[index]).sSecAttributes;
                sSecCode = ((TDevice)FDevices[index]).sSecCode;
                return -908;
            }
            sSecAttributes = ((TDevice)FDevices[index]).sSecAttributes;
            sSecCode = ((TDevice)FDevices[index]).sSecCode;
            return iRet;
        }

        /// <summary>
        /// Stores the encoded CRC string on the device entry as given, without parsing it. The
        /// method returns nothing, so an invalid handle is ignored without any signal.
        /// </summary>
        public void InitCRC(int nHandle, string sCRCEncoded)
        {
            int index;
            index = CheckHandle(nHandle);
            if (index < 0)
                return;
            ((TDevice)FDevices[index]).sCRC = sCRCEncoded;
        }

        /// <summary>
        /// FDebug gates every WriteLog call in these methods. When CDLLIB32.trc exists in the DLL
        /// folder, switching debug mode also switches trace mode to the same state; without that
        /// file, only FDebug changes.
        /// </summary>
        public void SetDebugMode(bool lOn)
        {
            FDebug = lOn;
            // give precedence to trace file
            if (File.Exists(Path.Combine(__Global.sDllPath, "CDLLIB32.trc")))
                SetTraceMode(lOn);
        }

        /// <summary>
        /// Attaches or detaches a single TextWriterTraceListener kept in __Global.FMyTraceListener.
        /// The listener is created on the first enable and reused afterwards, and the IndexOf test
        /// stops repeated enables from adding it twice to Trace.Listeners.
        /// </summary>
        public void SetTraceMode(bool lOn)
        {
            if (lOn)
            {
                if (__Global.FMyTraceListener == null)
                {
                    // The path is relative, so the file is created in the process's current
                    // directory, not in sDllPath. AutoFlush makes each trace write reach the file
                    // at once; this method never closes the listener.
                    __Global.FMyTraceListener = new TextWriterTraceListener(".\\\\CDLLIB_trace.txt");
                    System.Diagnostics.Trace.AutoFlush = true;
                }
                if ((__Global.FMyTraceListener != null)  &&
                    (System.Diagnostics.Trace.Listeners.IndexOf(__Global.FMyTraceListener) == -1))
                    System.Diagnostics.Trace.Listeners.Add(__Global.FMyTraceListener);
                // register to CDLLIB specific trace groups
                TorvoZo.Common.Trace.Trace.SetLevel("CDL-Comm", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("Factory", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("Device", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("BLL4", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("Co460", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("Cox70Tx", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("Cox70TDM", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("CoderLight", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("KDDuo", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("KDGate", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("MRGate", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("SD705", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("SD805", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("Evolis", System.Diagnostics.TraceLevel.Verbose);
                TorvoZo.Common.Trace.Trace.SetLevel("CoderSimulator", System.Diagnostics.TraceLevel.Verbose);
            }
            else
            {
                // Disabling only detaches the listener. The object stays in __Global for the next
                // enable, and the group levels set above remain Verbose.
                if ((__Global.FMyTraceListener != null) &&
                    (System.Diagnostics.Trace.Listeners.IndexOf(__Global.FMyTraceListener) != -1))
                    System.Diagnostics.Trace.Listeners.Remove(__Global.FMyTraceListener);
            }
        }

        /// <summary>
        /// Sets one trace group's level from an int. The cast to TraceLevel does not check the
        /// range, so a value outside 0 to 4 is passed on unchanged. Any exception from SetLevel is
        /// reported as false instead of being thrown.
        /// </summary>
        public bool SetTraceLevel(string sGroup, int nLevel)
        {
            try {
                TorvoZo.Common.Trace.Trace.SetLevel(sGroup, (TraceLevel)nLevel);
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Stores the flag that makes GetLayerCOID, GetLayerAPID, GetLayerVEND and GetSegmentType
        /// use free-space data. It requires security and a nonzero nProperties but does not touch
        /// the device.
        /// </summary>
        public int SetFreespace(int nHandle, bool lFreespace)
        {
            int index;
            int iRet;
            if (FDebug)
                __Global.WriteLog(string.Format("SetFreespace({0},{1})", nHandle, lFreespace));
            index = CheckHandle(nHandle);
            if (index < 0) {
                iRet = index;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetFreespace={0}", iRet));
                return iRet;
            }
            // check for valid security
            if (!(IsSecurityOK(nHandle) && (((TDevice)FDevices[index]).nProperties != 0)))
            {
                iRet = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetFreespace={0}", iRet));
                return iRet;
            }
            ((TDevice)FDevices[index]).lFreeSpace = lFreespace;
            iRet = 0;
            if (FDebug)
                __Global.WriteLog(string.Format("SetFreespace={0}", iRet));
            return iRet;
        }

        /// <summary>
        /// Only the track handle is validated; no security check is made, unlike GetSegmentType.
        /// The value is stored on the track entry and is not sent to the device here.
        /// </summary>
        public int SetSegmentType(int nTrackHandle, int nSegmentType)
        {
            int index;
            int iRet;

            if (FDebug)
                __Global.WriteLog(string.Format("SetSegmentType({0},{1})", nTrackHandle, nSegmentType));
            index = CheckTrackHandle(nTrackHandle);
            if (index < 0)
                iRet = index;
            else
            {
                ((TDataCarrier)FTracks[index]).nSegmentType = nSegmentType;
                iRet = 0;
            }
            if (FDebug)
                __Global.WriteLog(string.Format("SetSegmentType={0}", iRet));
            return iRet;
        }

        /// <summary>
        /// A handle of -1 applies the ids to every open device; any other handle updates only that
        /// device. In both cases the ids also become the values in __Global. When a specific handle
        /// is invalid, the method returns before touching anything, including the globals.
        /// </summary>
        public void SetConstants(int nHandle, int nApplicationId, int nCompanyId)
        {
            int index;
            if (FDebug)
                __Global.WriteLog(string.Format("SetConstants({0},{1})", nApplicationId, nCompanyId));
            if (nHandle != -1)
            {
                index = CheckHandle(nHandle);
                if (index < 0)
                    return;
                ((TDevice)FDevices[index]).nApplID = nApplicationId;
                ((TDevice)FDevices[index]).nCompID = nCompanyId;
            }
            else
            {
                int loopTo = (FDevices.Count - 1);
                for (index = 0; index <= loopTo; index++)
                {
                    ((TDevice)FDevices[index]).nApplID = nApplicationId;
                    ((TDevice)FDevices[index]).nCompID = nCompanyId;
                }
            }
            __Global.nApplID = nApplicationId;
            __Global.nCompID = nCompanyId;
        }

        /// <summary>
        /// The vendor id is stored only in __Global; unlike SetConstants, it is not copied into
        /// existing device entries.
        /// </summary>
        public void SetVendorID(int nVendorID)
        {
            if (FDebug)
                __Global.WriteLog(string.Format("SetVendorID({0})", nVendorID));
            __Global.nVendID = nVendorID;
        }

        /// <summary>
        /// Returns the company id of layer nLayerNr. nHandle is a device handle when lCommHandle is
        /// true, and a track handle otherwise. The result is -59 when the selected directory is
        /// missing or has no entry for that layer.
        /// </summary>
        public int GetLayerCOID(int nHandle, int nLayerNr, bool lCommHandle)
        {
            int index;
            int i;
            int iHandle;
            int iRet;
            TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory oFSDir;
            TorvoZo.Oss.Devices.Bll4.Directory oDir;
            
            if (lCommHandle) {
                index = CheckHandle(nHandle);
                if (index < 0){
                    iRet = index;
                    return iRet;
                }
                // On first use through a device handle, a track handle is created with
                // GetTrackHandle(-1, -1) and cached in nTrackHandle. Later calls on that device
                // reuse the same track and the directories stored on it.
                if (((TDevice)FDevices[index]).nTrackHandle == -1)
                    ((TDevice)FDevices[index]).nTrackHandle = GetTrackHandle(-1, -1);
                iHandle = ((TDevice)FDevices[index]).nTrackHandle;
            }
            else
                iHandle = nHandle;
            i = CheckTrackHandle(iHandle);
            if (i < 0) {
                iRet = i;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetLayerCOID={0}", iRet));
                return iRet;
            }
			// Security and nProperties are checked on the device that owns the track, found
			// through the track's nCommHandle, so the check applies even when the caller passed a
			// track handle directly.
			index = CheckHandle(((TDataCarrier)FTracks[i]).nCommHandle);
			if (!(IsSecurityOK(((TDataCarrier)FTracks[i]).nCommHandle) &&
				(((TDevice)FDevices[index]).nProperties != 0)))
			{
				iRet = -908;
				if (FDebug)
					__Global.WriteLog(string.Format("GetLayerCOID={0}", iRet));
				return iRet;
			}
			iRet = -59;
            try
            {
                oDir = ((TDataCarrier)FTracks[i]).oDirectory;
                oFSDir = ((TDataCarrier)FTracks[i]).oFSDirectory;
                // Without free space, the plain directory's CompanyNumber is returned. In
                // free-space mode both directories must be present, because the chip flags come
                // from oDir and the layer header comes from oFSDir; if either is null, the result
                // stays -59.
                if (!((TDevice)FDevices[index]).lFreeSpace && (oDir != null)) {
                    for (int idx = 0, loopTo = oDir.DirectoryEntries.Count - 1; idx <= loopTo; idx++)
                    {
                        if (oDir.DirectoryEntries[idx].LayerNumber == nLayerNr)
                        {
                            iRet = oDir.DirectoryEntries[idx].CompanyNumber;
                            break;
                        }
                    }
                }
                else
                {
                    if (((TDevice)FDevices[index]).lFreeSpace && (oDir != null) && (oFSDir != null)) {
                        CardFlags oCFlags = (CardFlags)DataCarrierHelper.CreateCardFlags(oDir.ChipFlagsVersion,
                            oDir.ChipFlagsBytes);
                        // CreateCardFlags may return null, in which case format adaption is
                        // treated as off.
                        bool isFormatAdaptionOn = (oCFlags != null) && (oCFlags.FormatInfo == CardFlags.Format.FormatAdaption);
                        for (int idx = 0, loopTo = oFSDir.DirectoryEntries.Count - 1; idx <= loopTo; idx++)
                        {
                            if (oFSDir.DirectoryEntries[idx].LayerNumber == nLayerNr)
                            {
                                // With format adaption on, or bit 0 of LayerFlags clear, 0 is
                                // returned without reading the header. Otherwise the company id is
                                // the low 5 bits of header byte 2 followed by all of byte 3, a
                                // 13-bit value. For example, bytes 0x25 and 0x10 give (0x05 << 8)
                                // + 0x10 = 0x510 = 1296.
                                if (!isFormatAdaptionOn && ((oFSDir.DirectoryEntries[idx].LayerFlags & 0x1) == 0x1))
                                    iRet = ((oFSDir.DirectoryEntries[idx].LayerHeader[2] & 0x1f) << 8) + oFSDir.DirectoryEntries[idx].LayerHeader[3];
                                else
                                    iRet = 0;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Bll4DeviceException bdex) {
                iRet = ErrorHandling(bdex, "GetLayerCOID");
            }
            catch (DeviceException dex) {
                iRet = ErrorHandling(dex, "GetLayerCOID");
            }
            
            // Only positive results are logged, so a not-found, zero or error result produces no
            // log line.
            if (FDebug && (iRet > 0))
            {
                __Global.WriteLog(string.Format(
                    "GetLayerCOID({0},{1})={2}",
                    iHandle,
                    nLayerNr,
                    iRet));
            }
            return iRet;
        }

        /// <summary>
        /// Works exactly like GetLayerCOID, including the handle resolution, checks and -59
        /// default, but returns the application number of the layer.
        /// </summary>
        public int GetLayerAPID(int nHandle, int nLayerNr, bool lCommHandle)
        {
            int index;
            int i;
            int iHandle;
            int iRet;
            TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory oFSDir;
            TorvoZo.Oss.Devices.Bll4.Directory oDir;

            if (lCommHandle)
            {
                index = CheckHandle(nHandle);
                if (index < 0)
                {
                    iRet = index;
                    return iRet;
                }
                if (((TDevice)FDevices[index]).nTrackHandle == -1)
                    ((TDevice)FDevices[index]).nTrackHandle = GetTrackHandle(-1, -1);
                iHandle = ((TDevice)FDevices[index]).nTrackHandle;
            }
            else
                iHandle = nHandle;
            i = CheckTrackHandle(iHandle);
            if (i < 0)
            {
                iRet = i;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetLayerAPID={0}", iRet));
                return iRet;
            }
			index = CheckHandle(((TDataCarrier)FTracks[i]).nCommHandle);
			if (!(IsSecurityOK(((TDataCarrier)FTracks[i]).nCommHandle) &&
				(((TDevice)FDevices[index]).nProperties != 0)))
			{
				iRet = -908;
				if (FDebug)
					__Global.WriteLog(string.Format("GetLayerAPID={0}", iRet));
				return iRet;
			}
			iRet = -59;
            try
            {
                oDir = ((TDataCarrier)FTracks[i]).oDirectory;
                oFSDir = ((TDataCarrier)FTracks[i]).oFSDirectory;
                if (!((TDevice)FDevices[index]).lFreeSpace && (oDir != null))
                {
                    for (int idx = 0, loopTo = oDir.DirectoryEntries.Count - 1; idx <= loopTo; idx++)
                    {
                        if (oDir.DirectoryEntries[idx].LayerNumber == nLayerNr)
                        {
                            iRet = oDir.DirectoryEntries[idx].ApplicationNumber;
                            break;
                        }
                    }
                }
                else
                {
                    if (((TDevice)FDevices[index]).lFreeSpace && (oDir != null) && (oFSDir != null))
                    {
                        CardFlags oCFlags = (CardFlags)DataCarrierHelper.CreateCardFlags(oDir.ChipFlagsVersion,
                            oDir.ChipFlagsBytes);
                        bool isFormatAdaptionOn = (oCFlags != null) && (oCFlags.FormatInfo == CardFlags.Format.FormatAdaption);
                        for (int idx = 0, loopTo = oFSDir.DirectoryEntries.Count - 1; idx <= loopTo; idx++)
                        {
                            if (oFSDir.DirectoryEntries[idx].LayerNumber == nLayerNr)
                            {
                                // The application id is the low 6 bits of header byte 1 followed
                                // by the top 3 bits of byte 2, a 9-bit value. Byte 2 is shared
                                // with the company id, which takes its low 5 bits. For example,
                                // bytes 0x45 and 0xA5 give (0x05 << 3) + (0xA5 >> 5) = 40 + 5 =
                                // 45.
                                if (!isFormatAdaptionOn && ((oFSDir.DirectoryEntries[idx].LayerFlags & 0x1) == 0x1))
                                    iRet = ((oFSDir.DirectoryEntries[idx].LayerHeader[1] & 0x3f) << 3) + (oFSDir.DirectoryEntries[idx].LayerHeader[2] >> 5);
                                else
                                    iRet = 0;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Bll4DeviceException bdex)
            {
                iRet = ErrorHandling(bdex, "GetLayerAPID");
            }
            catch (DeviceException dex)
            {
                iRet = ErrorHandling(dex, "GetLayerAPID");
            }

            if (FDebug && (iRet > 0))
            {
                __Global.WriteLog(string.Format(
                    "GetLayerAPID({0},{1})={2}",
                    iHandle,
                    nLayerNr,
                    iRet));
            }
            return iRet;
        }

        /// <summary>
        /// Works like GetLayerCOID, but the plain directory supplies no vendor value: finding the
        /// layer there gives 0, and not finding it leaves -59.
        /// </summary>
        public int GetLayerVEND(int nHandle, int nLayerNr, bool lCommHandle)
        {
            int index;
            int i;
            int iHandle;
            int iRet;
            TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory oFSDir;
            TorvoZo.Oss.Devices.Bll4.Directory oDir;

            if (lCommHandle)
            {
                index = CheckHandle(nHandle);
                if (index < 0)
                {
                    iRet = index;
                    return iRet;
                }
                if (((TDevice)FDevices[index]).nTrackHandle == -1)
                    ((TDevice)FDevices[index]).nTrackHandle = GetTrackHandle(-1, -1);
                iHandle = ((TDevice)FDevices[index]).nTrackHandle;
            }
            else
                iHandle = nHandle;
            i = CheckTrackHandle(iHandle);
            if (i < 0)
            {
                iRet = i;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetLayerVEND={0}", iRet));
                return iRet;
            }
            index = CheckHandle(((TDataCarrier)FTracks[i]).nCommHandle);
            if (!(IsSecurityOK(((TDataCarrier)FTracks[i]).nCommHandle) &&
                (((TDevice)FDevices[index]).nProperties != 0)))
            {
                iRet = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetLayerVEND={0}", iRet));
                return iRet;
            }
            iRet = -59;
            try
            {
                oDir = ((TDataCarrier)FTracks[i]).oDirectory;
                oFSDir = ((TDataCarrier)FTracks[i]).oFSDirectory;
                if (!((TDevice)FDevices[index]).lFreeSpace && (oDir != null))
                {
                    for (int idx = 0, loopTo = oDir.DirectoryEntries.Count - 1; idx <= loopTo; idx++)
                    {
                        if (oDir.DirectoryEntries[idx].LayerNumber == nLayerNr)
                        {
                            iRet = 0;
                            break;
                        }
                    }
                }
                else
                {
                    if (((TDevice)FDevices[index]).lFreeSpace && (oDir != null) && (oFSDir != null))
                    {
                        CardFlags oCFlags = (CardFlags)DataCarrierHelper.CreateCardFlags(oDir.ChipFlagsVersion,
                            oDir.ChipFlagsBytes);
                        bool isFormatAdaptionOn = (oCFlags != null) && (oCFlags.FormatInfo == CardFlags.Format.FormatAdaption);
                        for (int idx = 0, loopTo = oFSDir.DirectoryEntries.Count - 1; idx <= loopTo; idx++)
                        {
                            // The vendor id is all of header byte 0 followed by the top 2 bits of
                            // byte 1, a 10-bit value. Together with the 9-bit application id and
                            // the 13-bit company id, it covers all 32 bits of header bytes 0 to 3.
                            // For example, bytes 0x12 and 0xC5 give (0x12 << 2) + (0xC5 >> 6) = 72
                            // + 3 = 75.
                            if (oFSDir.DirectoryEntries[idx].LayerNumber == nLayerNr)
                            {
                                // NOTE-2.0.14: support of new format adaption flag
                                if (!isFormatAdaptionOn && ((oFSDir.DirectoryEntries[idx].LayerFlags & 0x1) == 0x1))
                                    iRet = ((oFSDir.DirectoryEntries[idx].LayerHeader[0] << 2) + (oFSDir.DirectoryEntries[idx].LayerHeader[1] >> 6));
                                else
                                    iRet = 0;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Bll4DeviceException bdex)
            {
                iRet = ErrorHandling(bdex, "GetLayerVEND");
            }
            catch (DeviceException dex)
            {
                iRet = ErrorHandling(dex, "GetLayerVEND");
            }

            if (FDebug && (iRet > 0))
            {
                __Global.WriteLog(string.Format(
                    "GetLayerVEND({0},{1})={2}",
                    iHandle,
                    nLayerNr,
                    iRet));
            }
            return iRet;
        }            

        /// <summary>
        /// Returns a track's segment type, which comes only from free-space data; without free
        /// space the result is 0. The track's nTrackIdx selects the free-space directory entry, and
        /// a null directory or an index outside its entries leaves -59.
        /// </summary>
        public int GetSegmentType(int nTrackHandle)
        {
            int index;
            if (FDebug)
                __Global.WriteLog(string.Format("GetSegmentType({0})", nTrackHandle));
            int i = CheckTrackHandle(nTrackHandle);
            int iRet;
            if (i < 0) {
                iRet = i;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetSegmentType={0}", iRet));
                return iRet;
            }
            index = CheckHandle(((TDataCarrier)FTracks[i]).nCommHandle);
            if (!(IsSecurityOK(((TDataCarrier)FTracks[i]).nCommHandle) &&
                (((TDevice)FDevices[index]).nProperties != 0)))
            {
                iRet = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetSegmentType={0}", iRet));
                return iRet;
            }
            if (((TDevice)FDevices[index]).lFreeSpace)
            {
                iRet = -59;
                int FsEntryIdx = ((TDataCarrier)FTracks[i]).nTrackIdx;

                try {
                    TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory opFsDir = ((TDataCarrier)FTracks[i]).oFSDirectory;
                    if ((opFsDir != null) && (FsEntryIdx >= 0) && (FsEntryIdx < opFsDir.DirectoryEntries.Count))
                    {
                        // The free-space layer is read through the device once and cached on the
                        // track in oFSLayerBll4. Later calls reuse the cached layer and make no
                        // device access.
                        if (((TDataCarrier)FTracks[i]).oFSLayerBll4 == null) {

                            if (((TDevice)FDevices[index]).oDevice != null) {
                                if (((TDevice)FDevices[index]).oDevice is IRFIDReader)
                                {
                                    ((TDataCarrier)FTracks[i]).oFSLayerBll4 = 
										(((TDevice)FDevices[index]).oDevice as IRFIDReader).ReadFreeSpaceLayer
                                        (opFsDir, opFsDir.DirectoryEntries[FsEntryIdx]);
                                }
                            }
                            else 
                            {
                                // Without an oDevice, the read uses the Bll4Device of a
                                // KeyDetectorDuo base device; any other base device is cast to
                                // KeyDetectorGate.
                                Bll4 opDevice;
                                if (((TDevice)FDevices[index]).oBaseDevice is KeyDetectorDuo)
                                    opDevice = ((KeyDetectorDuo)((TDevice)FDevices[index]).oBaseDevice).Bll4Device;
                                else
                                    opDevice = ((KeyDetectorGate)((TDevice)FDevices[index]).oBaseDevice).Bll4Device;
                                ((TDataCarrier)FTracks[i]).oFSLayerBll4 = opDevice.ReadFreeSpaceLayer
                                    (opFsDir, opFsDir.DirectoryEntries[FsEntryIdx]);
                            }
                        }
                        // The low two bits of DirectoryFlags are dropped; for example, flags of
                        // 0x0D give 3.
                        iRet = ((TDataCarrier)FTracks[i]).oFSLayerBll4.DirectoryFlags >> 2;
                    }
                }
                catch (Bll4DeviceException bdex) {
                    iRet = ErrorHandling(bdex, "GetSegmentType");
                }
                catch (DeviceException dex) {
                    iRet = ErrorHandling(dex, "GetSegmentType");
                }
            }
            else
                iRet = 0;
            if (FDebug)
                __Global.WriteLog(string.Format("GetSegmentType={0}", iRet));
            return iRet;
        }
    } // end SDOpenDevice
} // end namespace
