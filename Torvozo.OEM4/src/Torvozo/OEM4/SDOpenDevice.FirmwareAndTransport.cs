/*
 * Carries out the mask, expiry, firmware, capability and ticket-transport operations on devices
 * and tracks held in FDevices and FTracks. Handle-taking methods resolve the caller's handle with
 * CheckHandle, CheckTrackHandle or both into an index into those lists, and report failures as
 * negative return codes. Methods that talk to a device claim it, do one operation and release it
 * afterwards. When the firmware methods find only a base connection, they disconnect it, build a
 * temporary updatable device on the same port, and in cleanup shut that device down, reconnect the
 * base device and refresh lOpened. Paths, window handles and messages are kept in shared fields of
 * __Global, and per-device settings in TDevice entries.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;

using TorvoZo.Oss.Devices;



namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {
        #region Method

       /// <summary>
       /// Loads coding mask nMaskNo into the track's oCodingMask. It returns 0, the negative
       /// CheckHandle or CheckTrackHandle result, -50 when no mask file exists, or -51 when loading
       /// throws or gives null. With lCommHandle set, nHandle is a device handle, and both nHandle
       /// and nApplicationId are replaced by the device's stored track handle and nApplID. The
       /// nApplicationId passed in is then ignored.
       /// </summary>
       public int SelectMask(int nHandle, int nApplicationId, int nMaskNo, bool lCommHandle)
        {
            string sFilename;
            int i;
            int nDeviceIdx;
            int nErrorCode = 0;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SelectMask({0},{1},{2},{3})", nHandle, nApplicationId, nMaskNo, lCommHandle));
            }

            if (lCommHandle)
            {
                nDeviceIdx = CheckHandle(nHandle);
                // For a valid handle CheckHandle returns the FDevices index; a negative value is
                // an error code and is returned unchanged.
                if (nDeviceIdx < 0)
                {
                    nErrorCode = nDeviceIdx;
                    if (FDebug)
                    {
                        __Global.WriteLog(string.Format("SelectMask={0}", nErrorCode));
                    }
                    return (nErrorCode);
                }

                // The track handle is fetched on first use and kept in the device entry, so later
                // calls reuse it even when they pass a different nMaskNo. Without a positive
                // nApplID, GetTrackHandle receives -1 for both arguments.
                if (((TDevice)FDevices[nDeviceIdx]).nTrackHandle == -1)
                {
                    if (((TDevice)FDevices[nDeviceIdx]).nApplID > 0)
                    {
                        ((TDevice)FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(((TDevice)FDevices[nDeviceIdx]).nApplID, nMaskNo);
                    }
                    else
                    {
                        ((TDevice)FDevices[nDeviceIdx]).nTrackHandle = GetTrackHandle(-1, -1);
                    }
                }

                nHandle = ((TDevice)FDevices[nDeviceIdx]).nTrackHandle;
                nApplicationId = ((TDevice)FDevices[nDeviceIdx]).nApplID;
            }

            // get handle
            i = CheckTrackHandle(nHandle);
            if (i < 0)
            {
                nErrorCode = i;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("SelectMask={0}", nErrorCode));
                }
                return (nErrorCode);
            }

            // Path.Combine throws on a null argument, so a null path becomes empty. Combining with
            // an empty path returns the file name unchanged, so the file is looked up relative to
            // the working directory.
            if (__Global.sTDFPath == null)
            {
                __Global.sTDFPath = "";
            }

            // The converter is created once per track and reused by later SelectMask calls on the
            // same track.
            if (((TDataCarrier)FTracks[i]).oTDFFile == null)
            {
                ((TDataCarrier)FTracks[i]).oTDFFile = new SkiMasks.TDFFileConverter();
            }

            bool lLoaded = false;
            // Registered mask files are tried first, in list order, for every entry whose nApplNr
            // matches. Each one is tried under its stored name and, if that file is absent,
            // combined with sTDFPath.
            if (__Global.aTDFiles != null)
            {
                for (int j = 0; j < __Global.aTDFiles.Count; j++)
                {
                    if (__Global.aTDFiles[j].nApplNr == nApplicationId)
                    {
                        sFilename = __Global.aTDFiles[j].sFilename;
                        if (! File.Exists(sFilename))
                        {
                            sFilename = System.IO.Path.Combine(__Global.sTDFPath, __Global.aTDFiles[j].sFilename);
                        }

                        if (File.Exists(sFilename))
                        {
                            // load and choose tickets - read mask data
                            try
                            {
                                ((TDataCarrier)FTracks[i]).oCodingMask = ((TDataCarrier)FTracks[i]).oTDFFile.LoadFromFile(sFilename, (int)nMaskNo);
                                // The first entry that yields a non-null mask ends the search. An
                                // entry that loads null records nothing and the loop moves on.
                                if (((TDataCarrier)FTracks[i]).oCodingMask is object)
                                {
                                    lLoaded = true;
                                    nErrorCode = 0;
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                // A throwing entry records -51, but the loop still tries the next
                                // matching entry. If none succeeds, the fallback below decides the
                                // final code.
                                nErrorCode = -51;
                            }
                        }
                    }
                }
            }

            // Fallback when no registered entry produced a mask. The name is the application id
            // padded to six digits, e.g. id 42 gives ai000042.tdf under sTDFPath. A missing file
            // returns -50, even if a registered entry failed earlier with -51.
            if (!lLoaded)
            {
                sFilename = System.IO.Path.Combine(__Global.sTDFPath, string.Format("ai{0:d6}.tdf", nApplicationId));
                if (!File.Exists(sFilename))
                {
                    nErrorCode = -50;
                    if (FDebug)
                    {
                        __Global.WriteLog(string.Format("SelectMask={0}", nErrorCode));
                    }
                    return nErrorCode;
                }

                // load and choose tickets - read mask data
                try
                {
                    ((TDataCarrier)FTracks[i]).oCodingMask = ((TDataCarrier)FTracks[i]).oTDFFile.LoadFromFile(sFilename, (int)nMaskNo);
                    // The same load as above, but here a null mask counts as failure (-51) rather
                    // than a reason to keep searching.
                    if (((TDataCarrier)FTracks[i]).oCodingMask is null)
                    {
                        nErrorCode = -51;
                    }
                    else
                    {
                        nErrorCode = 0;
                    }
                }
                catch (Exception)
                {
                    nErrorCode = -51;
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SelectMask={0}", nErrorCode));
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Copies the day, month and year of the track's oExpiryDate into the ref arguments and
        /// returns 0. When no expiry date is set it returns -1 and leaves the arguments untouched.
        /// Handle failures return the negative check code. With lCommHandle set, nHandle must pass
        /// CheckHandle, and the track is the first non-null FTracks entry whose nCommHandle equals
        /// that caller handle, not the device index.
        /// </summary>
        public int GetExpirence(int nHandle, ref int nDay, ref int nMonth, ref int nYear, bool lCommHandle)
        {

            int nErrorCode = 0;
            int i;
            int nTrackHandle;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetExpirence({0})", nErrorCode));
            }

            if (lCommHandle)
            {
                i = CheckHandle(nHandle);
                if (i < 0)
                {
                    nErrorCode = i;
                    if (FDebug)
                    {
                        __Global.WriteLog(string.Format("GetExpirence={0}", nErrorCode));
                    }
                    return (nErrorCode);
                }

                // If no track matches, -1 remains and is passed to CheckTrackHandle as the track
                // handle.
                nTrackHandle = -1;
                for (int j = 0; j < FTracks.Count; j++)
                {
                    if (FTracks[j] is object)
                    {
                        if (((TDataCarrier)FTracks[j]).nCommHandle == nHandle)
                        {
                            nTrackHandle = ((TDataCarrier)FTracks[j]).nHandle;
                            break;
                        }
                    }
                }
            }
            else
            {
                nTrackHandle = nHandle;
            }

            // get handle
            i = CheckTrackHandle(nTrackHandle);
            if (i < 0)
            {
                nErrorCode = i;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("GetExpirence={0}", nErrorCode));
                }
                return (nErrorCode);
            }

            // The result is -1 unless an expiry date is present. An exception while reading the
            // date is swallowed and keeps -1.
            nErrorCode = -1;
            try
            {
                if (((TDataCarrier)FTracks[i]).oExpiryDate is object)
                {
                    nDay = ((TDataCarrier)FTracks[i]).oExpiryDate.nDay;
                    nMonth = ((TDataCarrier)FTracks[i]).oExpiryDate.nMonth;
                    nYear = ((TDataCarrier)FTracks[i]).oExpiryDate.nYear;
                    nErrorCode = 0;
                }
            }
            catch (Exception)
            {
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetExpirence={0}", nErrorCode));
            }

            return (nErrorCode);
        }
        /// <summary>
        /// Asks the device which firmware files in sPath are available. It writes the first one's
        /// full file name to sFilename and returns that name's length. A result of 0 means none was
        /// found and leaves sFilename as passed. Negative results come from CheckHandle, from a
        /// failed IsSecurityOK (-908), or from ErrorHandling for exceptions.
        /// </summary>
        public int GetNextFirmwareFile(int nHandle, string sPath, ref string sFilename)
        {
            bool lOpenedTwice = false;
            UInt32 nPort;
            int nErrorCode = 0;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetNextFirmwareFile({0},{1})", nHandle, sPath));
            }

            // get handle
            nErrorCode = CheckHandle(nHandle);
            if (nErrorCode < 0)
            {
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("GetNextFirmwareFile={0}", nErrorCode));
                }
                return nErrorCode;
            }
            // IsSecurityOK receives the caller's handle, not the index returned by CheckHandle.
            if (!IsSecurityOK(nHandle))
            {
                nErrorCode = -908;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("GetNextFirmwareFile={0}", nErrorCode));
                }
                return (nErrorCode);
            }
            // From here on, nHandle holds the FDevices index, which every later FDevices access in
            // this method relies on.
            nHandle = nErrorCode;

            nErrorCode = 0;
            // nPort holds either an IPv4 address or a COM port number. A non-zero top byte marks
            // an address; otherwise the value is a COM port number.
            nPort = (uint)((TDevice)FDevices[nHandle]).nPort;

            try
            {
                // A device that already supports updates is only claimed. Otherwise a temporary
                // updatable device is built from the base connection, and lOpenedTwice tells the
                // finally block to tear it down again.
                if (((TDevice)FDevices[nHandle]).oDevice is object && ((TDevice)FDevices[nHandle]).oDevice is IUpdatable)
                {
                    lOpenedTwice = false;
                    ((TDevice)FDevices[nHandle]).oDevice.Claim();
                }
                else
                {
                    if (((TDevice)FDevices[nHandle]).oBaseDevice is object)
                    {
                        lOpenedTwice = true;
                        ((TDevice)FDevices[nHandle]).oBaseDevice.Disconnect();

                        // A base KeyDetectorDuo gets a Duo config on a serial port. Every other
                        // base device type gets a Gate config, which may be serial or TCP.
                        if (((TDevice)FDevices[nHandle]).oBaseDevice is TorvoZo.Oss.Devices.KeyDetectorDuo)
                        {
                            KeyDetectorDuoConfig config = new KeyDetectorDuoConfig();

                            config.Name = "KD DUO";
                            config.Description = "Keydetector Duo Device Config";
                            config.PortName = "COM" + nPort.ToString();
                            ((TDevice)FDevices[nHandle]).oDevice = DeviceFactory.CreateDevice(config);
                        }
                        else
                        {
                            KeyDetectorGateConfig config = new KeyDetectorGateConfig();

                            config.Description = "Keydetector.Gate Wall/Desk Device Config";
                            if ((nPort & (uint)0xff000000) > 0)
                            {
                                config.Name = "Keydetector.Gate LAN";
                                config.PortConfig = new TcpPortConfig(string.Format("{0}.{1}.{2}.{3}", nPort >> 24, (nPort >> 16) & 0xff, (nPort >> 8) & 0xff, nPort & 0xff), 10001);
                            }
                            else
                            {
                                config.Name = "KD.Gate";
                                config.PortName = "COM" + nPort.ToString();
                            }
                            ((TDevice)FDevices[nHandle]).oDevice = DeviceFactory.CreateDevice(config);
                        }

                        ((TDevice)FDevices[nHandle]).oDevice.BeginInitialize();
                        ((TDevice)FDevices[nHandle]).oDevice.WaitUntilInitialized(10000);
                        // The device is claimed only if it comes up both initialized and alive. In
                        // either case, the firmware query below runs on it.
                        if (((TDevice)FDevices[nHandle]).oDevice.IsInitialized() && ((TDevice)FDevices[nHandle]).oDevice.IsAlive())
                        {
                            ((TDevice)FDevices[nHandle]).oDevice.Claim();
                        }
                    }
                }

                // Only the first entry of the returned collection is used. The length of its full
                // file name is the positive result.
                IUpdatable upd = ((TDevice)FDevices[nHandle]).oDevice as IUpdatable;
                Collection<FirmwareUpdate> availableFirmwares = upd.CheckFirmwareUpdate(sPath);
                if (availableFirmwares.Count > 0)
                {
                    foreach (var firmware in availableFirmwares)
                    {
                        sFilename = firmware.FullFileName;
                        nErrorCode = sFilename.Length;
                        break;
                    }
                }
            }
            catch (OposDeviceException e)
            {
                // Exceptions are caught from most to least specific. ErrorHandling turns each one
                // into the return code and is told which method failed.
                nErrorCode = ErrorHandling(e, "GetNextFirmwareFile");
            }
            catch (Bll4DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "GetNextFirmwareFile");
            }
            catch (DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "GetNextFirmwareFile");
            }
            catch (Exception e)
            {
                nErrorCode = ErrorHandling(e, "GetNextFirmwareFile");
            }
            finally
            {
                // Cleanup runs whether the query succeeded or threw. The device is released if
                // still claimed. A temporary device is then shut down, disposed and cleared, the
                // base device is reconnected, and lOpened is set from its IsAlive state.
                if (((TDevice)FDevices[nHandle]).oDevice != null && ((TDevice)FDevices[nHandle]).oDevice.IsClaimed())
                {
                    ((TDevice)FDevices[nHandle]).oDevice.Release();
                }

                if (lOpenedTwice)
                {
                    ((TDevice)FDevices[nHandle]).oDevice.Shutdown();
                    ((TDevice)FDevices[nHandle]).oDevice.Dispose();
                    ((TDevice)FDevices[nHandle]).oDevice = null;
                    ((TDevice)FDevices[nHandle]).oBaseDevice.Connect();
                    ((TDevice)FDevices[nHandle]).lOpened = ((TDevice)FDevices[nHandle]).oBaseDevice.IsAlive();
                }
            }
            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetNextFirmwareFile={0}, {1}", nErrorCode, sFilename));
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Sends firmware file sFilename to the device. It returns 0 once an update call has
        /// completed, -931 when no update was started, and -930 when there is neither an updatable
        /// device nor a base device. It also returns -908 for a failed security check, the
        /// CheckHandle code, or an ErrorHandling code. lDowngrade skips CheckFirmwareFile, so
        /// nUpdateFlag stays 0 and the single-argument UpdateFirmware is used.
        /// </summary>
        public int UpdateFirmware(int nHandle, UInt32 nWindowHandle, int nMessage, string sFilename, bool lDowngrade)
        {
            UInt32 nPort = 0;
            int nUpdateFlag = 0;
            int nErrorCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("UpdateFirmware({0},{1},{2},{3},{4})", nHandle, nWindowHandle, nMessage, sFilename, lDowngrade));
            }

            // get handle
           nErrorCode = CheckHandle(nHandle);
           if (nErrorCode < 0)
           {
              if (FDebug)
              {
                  __Global.WriteLog(string.Format("UpdateFirmware={0}", nErrorCode));
              }
              return (nErrorCode);
           }

            if (!IsSecurityOK(nHandle))
            {
                nErrorCode = -908;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("UpdateFirmware={0}", nErrorCode));
                }
                return (nErrorCode);
            }
           // nHandle becomes the FDevices index after IsSecurityOK has been given the caller's
           // handle.
           nHandle = nErrorCode;

           // -931 stays the result whenever CheckFirmwareFile rejects the file or the temporary
           // device never becomes initialized and alive.
           nErrorCode = -931;

            // The window handle and message are written to __Global before any device handler is
            // attached, replacing the values from an earlier call.
            __Global.nGlobalWindowHandle = nWindowHandle;
            __Global.nGlobalMessage = nMessage;

            nPort = (UInt32)((TDevice)FDevices[nHandle]).nPort;

            try
            {
                // Path for a device that already supports updates. It is claimed, gets the
                // NotifySent handler, and is released after the try.
                if (((TDevice)FDevices[nHandle]).oDevice is object && ((TDevice)FDevices[nHandle]).oDevice is IUpdatable)
                {
                    ((TDevice)FDevices[nHandle]).oDevice.Claim();
                    ((TDevice)FDevices[nHandle]).oDevice.NotifySent += new EventHandler<NotifySentEventArgs>(Device_NotifySent);
                    if (((TDevice)FDevices[nHandle]).oDevice is IUpdatable)
                    {
                        // CheckFirmwareFile's boolean decides whether the update runs, and it may
                        // set nUpdateFlag through the ref argument. A positive flag selects the
                        // two-argument UpdateFirmware overload.
                        if (lDowngrade || CheckFirmwareFile(nHandle, sFilename, ref nUpdateFlag))
                        {
                            if (nUpdateFlag > 0)
                            {
                                ((IUpdatable)((TDevice)FDevices[nHandle]).oDevice).UpdateFirmware(sFilename, nUpdateFlag);
                            }
                            else
                            {
                                ((IUpdatable)((TDevice)FDevices[nHandle]).oDevice).UpdateFirmware(sFilename);
                            }
                            nErrorCode = 0;
                        }
                    }
                    else
                    {
                        nErrorCode = -930;
                    }
                }
                else
                {
                    // No updatable device: as in GetNextFirmwareFile, a temporary device is
                    // created on the base device's port. Here it also gets a StateChanged handler,
                    // and it is always torn down in the inner finally.
                    if (((TDevice)FDevices[nHandle]).oBaseDevice is object)
                    {
                        ((TDevice)FDevices[nHandle]).oBaseDevice.Disconnect();

                        if (((TDevice)FDevices[nHandle]).oBaseDevice is TorvoZo.Oss.Devices.KeyDetectorDuo)
                        {
                            KeyDetectorDuoConfig config = new KeyDetectorDuoConfig();

                            config.Name = "KD DUO";
                            config.Description = "Keydetector Duo Device Config";
                            config.PortName = "COM" + nPort.ToString();
                            ((TDevice)FDevices[nHandle]).oDevice = DeviceFactory.CreateDevice(config);
                        }
                        else
                        {
                            KeyDetectorGateConfig config = new KeyDetectorGateConfig();

                            config.Description = "Keydetector.Gate Wall/Desk Device Config";
                            if ((nPort & (uint)0xff000000) > 0)
                            {
                                config.Name = "Keydetector.Gate LAN";
                                config.PortConfig = new TcpPortConfig(string.Format("{0}.{1}.{2}.{3}", nPort >> 24, (nPort >> 16) & 0xff, (nPort >> 8) & 0xff, nPort & 0xff), 10001);
                            }
                            else
                            {
                                config.Name = "KD.Gate";
                                config.PortName = "COM" + nPort.ToString();
                            }
                            ((TDevice)FDevices[nHandle]).oDevice = DeviceFactory.CreateDevice(config);
                        }

                        ((TDevice)FDevices[nHandle]).oDevice.StateChanged += new EventHandler<StateChangedEventArgs>(Device_StateChanged);

                        try
                        {
                        ((TDevice)FDevices[nHandle]).oDevice.BeginInitialize();
                        ((TDevice)FDevices[nHandle]).oDevice.WaitUntilInitialized(10000);
                        // An update is attempted only on a device that is initialized and alive
                        // within the wait limit of 10000 passed to WaitUntilInitialized.
                        if (((TDevice)FDevices[nHandle]).oDevice.IsInitialized() && ((TDevice)FDevices[nHandle]).oDevice.IsAlive())
                        {
                            ((TDevice)FDevices[nHandle]).oDevice.Claim();
                            ((TDevice)FDevices[nHandle]).oDevice.NotifySent += new EventHandler<NotifySentEventArgs>(Device_NotifySent);

                            // On the temporary device, the update is called through its concrete
                            // Duo or Gate type. Any other type leaves -931.
                            if (((TDevice)FDevices[nHandle]).oDevice is KeyDetectorDuoDevice)
                            {
                                if (lDowngrade || CheckFirmwareFile(nHandle, sFilename, ref nUpdateFlag))
                                {
                                    if (nUpdateFlag > 0)
                                    {
                                        ((KeyDetectorDuoDevice)((TDevice)FDevices[nHandle]).oDevice).UpdateFirmware(sFilename, nUpdateFlag);
                                    }
                                    else
                                    {
                                        ((KeyDetectorDuoDevice)((TDevice)FDevices[nHandle]).oDevice).UpdateFirmware(sFilename);
                                    }
                                    nErrorCode = 0;
                                }
                            }
                            else
                            {
                                if (((TDevice)FDevices[nHandle]).oDevice is KeyDetectorGateDevice)
                                {
                                    if (lDowngrade || CheckFirmwareFile(nHandle, sFilename, ref nUpdateFlag))
                                    {
                                        if (nUpdateFlag > 0)
                                        {
                                            ((KeyDetectorGateDevice)((TDevice)FDevices[nHandle]).oDevice).UpdateFirmware(sFilename, nUpdateFlag);
                                        }
                                        else
                                        {
                                            ((KeyDetectorGateDevice)((TDevice)FDevices[nHandle]).oDevice).UpdateFirmware(sFilename);
                                        }
                                        nErrorCode = 0;
                                    }
                                }
                            }
                        }
                        }
                        finally
                        {
                        // This inner finally runs even when the update throws. The temporary
                        // device is released, loses both handlers, and is shut down, disposed and
                        // set to null. The base device is then reconnected and lOpened is
                        // refreshed, all before the outer catch maps the exception.
                        if (((TDevice)FDevices[nHandle]).oDevice.IsClaimed())
                        {
                            ((TDevice)FDevices[nHandle]).oDevice.Release();
                        }

                        ((TDevice)FDevices[nHandle]).oDevice.NotifySent -= new EventHandler<NotifySentEventArgs>(Device_NotifySent);
                        ((TDevice)FDevices[nHandle]).oDevice.Shutdown();
                        ((TDevice)FDevices[nHandle]).oDevice.StateChanged -= new EventHandler<StateChangedEventArgs>(Device_StateChanged);
                        ((TDevice)FDevices[nHandle]).oDevice.Dispose();
                        ((TDevice)FDevices[nHandle]).oDevice = null;
                        ((TDevice)FDevices[nHandle]).oBaseDevice.Connect();
                        ((TDevice)FDevices[nHandle]).lOpened = ((TDevice)FDevices[nHandle]).oBaseDevice.IsAlive();
                        }
                    }
                    else
                    {
                        nErrorCode = -930;
                    }
                }
            }
            catch (OposDeviceException e)
            {
                // Only these three device exception types are mapped by ErrorHandling here. Other
                // exceptions leave the method after the inner cleanup.
                nErrorCode = ErrorHandling(e, "UpdateFirmware");
            }
            catch (Bll4DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "UpdateFirmware");
            }
            catch (DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "UpdateFirmware");
            }

            // Applies only to a device that already supported updates; a temporary device is null
            // by now. Removing a newly created delegate detaches the earlier handler because
            // delegates compare equal by target and method.
            if (((TDevice)FDevices[nHandle]).oDevice is object && ((TDevice)FDevices[nHandle]).oDevice is IUpdatable)
            {
                ((TDevice)FDevices[nHandle]).oDevice.NotifySent -= new EventHandler<NotifySentEventArgs>(Device_NotifySent);
                if (((TDevice)FDevices[nHandle]).oDevice.IsClaimed())
                {
                    ((TDevice)FDevices[nHandle]).oDevice.Release();
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("UpdateFirmware={0}", nErrorCode));
            }

            return (nErrorCode);
        }

        /// <summary>
        /// Sets the Window's message and handle properties 
        /// </summary>
        /// <param name="nWindowHandle">Window-Handle</param>
        /// <param name="nMessage">Message</param>
        public void SetDeviceMessages(UInt32 nWindowHandle, int nMessage)
        {
            // These are separate __Global fields from nGlobalWindowHandle and nGlobalMessage,
            // which UpdateFirmware sets.
            __Global.nGlobalDeviceWindowHandle = nWindowHandle;
            __Global.nGlobalDeviceMessage = nMessage;
            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetDeviceMessages({0},{1})", nWindowHandle, nMessage));
            }
        }

        /// <summary>
        /// All files given by the SkiGate Systemmanager have to be stored in this path
        /// </summary>
        /// <param name="sPath">Given by the Skigate Systemmanager</param>
        public void SetDllFilePath(string sPath)
        {
            // Makes the stored path end with a backslash: C:\Data becomes C:\Data\, while C:\Data\
            // is kept as is. A null sPath throws at EndsWith.
            if (!sPath.EndsWith("\\"))
            {
                sPath += "\\";
            }

            __Global.sDllPath = sPath;
        }

        public void SetLogFilePath(string sPath)
        {
            // Applies the same trailing-backslash rule as SetDllFilePath, storing the result in
            // sLogPath.
            if (!sPath.EndsWith("\\"))
            {
                sPath += "\\";
            }

            __Global.sLogPath = sPath;
        }

        /// <summary>
        /// Checks, if the given handle is connected to a Keydetector.DUO/GATE
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        /// <returns>true, yes it is, false it is not</returns>
        public bool IsKeyDetector(int nHandle)
        {
            // get handle
            int nErrorCode = CheckHandle(nHandle);
            // An invalid handle yields false rather than the negative code, so it cannot be told
            // apart from a device that is not a key detector.
            if (nErrorCode < 0)
            {
                bool lRet = false;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("IsKeyDetector={0},{1}", nErrorCode, lRet));
                }
                return lRet;
            }

            // CheckHandle's result is used directly as the FDevices index.
            Device dev = ((TDevice)FDevices[nErrorCode]).oDevice;
            BaseDevice baseDev = ((TDevice)FDevices[nErrorCode]).oBaseDevice;

            // True when either the active oDevice is a Duo or Gate device, or the base connection
            // is a Duo or Gate. Both are checked because the firmware methods above can leave
            // oDevice null while a base device remains.
            bool lRetValue = (dev != null && (dev is KeyDetectorDuoDevice || dev is KeyDetectorGateDevice))
                    || (baseDev != null && (baseDev is KeyDetectorDuo || baseDev is KeyDetectorGate));
            return lRetValue;
        }

        /// <summary>
        /// Reads equipment capabilities from device
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        public int GetEquipment(int nHandle)
        {
            // get handle
            int nErrorCode = CheckHandle(nHandle);
            if (nErrorCode < 0)
            {
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("GetEquipment({0})={1}", nHandle, nErrorCode));
                }
                return nErrorCode;
            }
            int i = nErrorCode;

            //  read capabilities
            try
            {
                // Only a Co460Device is queried. Any other device, or none, gives -904 without
                // claiming anything.
                if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice is Co460Device)
                {
                    ((TDevice)FDevices[i]).oDevice.Claim();

                    // The Equipment capability is returned cast to int, so a successful result is
                    // that capability's numeric value rather than 0.
                    nErrorCode = (int)((ClientDevice)((TDevice)FDevices[i]).oDevice).Capabilities.Equipment;

                }
                else
                {
                    nErrorCode = -904;
                }
            }
            catch (DeviceException e)
            {
                // Only DeviceException is mapped through ErrorHandling; other exception types
                // propagate to the caller.
                nErrorCode = ErrorHandling(e, "GetEquipment");
            }

            // Runs after both the success path and the DeviceException path, so a claim taken
            // above is released before returning.
            if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice.IsClaimed())
            {
                ((TDevice)FDevices[i]).oDevice.Release();
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Reads tray equipment capabilities from device 
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        public int GetTrayEquipment(int nHandle)
        {
            // get handle
            int nErrorCode = CheckHandle(nHandle);
            if (nErrorCode < 0)
            {
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("GetTrayEquipment({0})={1}", nHandle, nErrorCode));
                }
                return nErrorCode;
            }
            int i = nErrorCode;

            // read capabilities
            try
            {
                // Same flow as GetEquipment, but it returns the Capabilities.TrayEquipment value
                // cast to int, and -904 for devices that are not a Co460Device.
                if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice is Co460Device)
                {
                    ((TDevice)FDevices[i]).oDevice.Claim();

                    nErrorCode = (int)((ClientDevice)((TDevice)FDevices[i]).oDevice).Capabilities.TrayEquipment;

                }
                else
                {
                    nErrorCode = -904;
                }
            }
            catch (DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "GetTrayEquipment");
            }

            if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice.IsClaimed())
            {
                ((TDevice)FDevices[i]).oDevice.Release();
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Sets the target position for MoveToTarget to HOME/EXIT/ENTER
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        /// <param name="nPosition">1=HOME, 2=EXIT, 3=ENTER</param>
        public int SetTargetPosition(int nHandle, int nPosition) 
        {

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetTargetPosition({0},{1})", nHandle, nPosition));
            }

            // get handle
            int nErrorCode = CheckHandle(nHandle);
            // Only the device entry is changed; nothing is sent to the device here. The stored
            // nTargetPosition is read elsewhere.
            if (nErrorCode >= 0)
            {
                // check remote device used
                if (!IsSecurityOK(nHandle))
                {
                    nErrorCode = -908;
                }
                else
                {
                    // check input range
                    if (nPosition < 1 || nPosition > 3)
                    {
                        // Out-of-range values fall back to HOME: 0 or 4 is stored as 1, and the
                        // call still returns 0.
                        nPosition = 1;  // set default -> Home
                    }

                    // save
                    ((TDevice)FDevices[nErrorCode]).nTargetPosition = nPosition;

                    nErrorCode = 0;
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetTargetPosition={0}", nErrorCode));
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Sets metamorphosis on/off
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        /// <param name="lOnOff">true switches metamorphosis on, false switches it off</param>
        public int SetMetamorphosis(int nHandle, bool lOnOff)
        {
            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetMetamorphosis({0},{1})", nHandle, lOnOff));
            }

            // get handle
            int nErrorCode = CheckHandle(nHandle);
            if (nErrorCode >= 0)
            {
                // check remote device used
                if (!IsSecurityOK(nHandle))
                {
                    nErrorCode = -908;
                }
                else
                {
                    ((TDevice)FDevices[nErrorCode]).lMMPrint = lOnOff;
                    nErrorCode = 0;
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetMetamorphosis={0}", nErrorCode));
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Reads information about metamorphosis activated or not
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        public int IsMetamorphose(int nHandle)
        {
            if (FDebug)
            {
                __Global.WriteLog(string.Format("IsMetamorphose({0})", nHandle));
            }

            // get handle
            int nErrorCode = CheckHandle(nHandle);
            // Returns 1 when lMMPrint is set and 0 when it is not. Handle or security failures
            // give a negative code, so callers must test for negatives before treating the result
            // as a flag.
            if (nErrorCode >= 0)
            {
                // check remote device used
                if (!IsSecurityOK(nHandle))
                {
                    nErrorCode = -908;
                }
                else if (((TDevice)FDevices[nErrorCode]).lMMPrint)
                {
                    nErrorCode = 1;
                }
                else
                {
                    nErrorCode = 0;
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("IsMetamorphose={0}", nErrorCode));
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Transports a ticket to a specified position
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        /// <param name="nSource">Source ticket position</param>
        /// <param name="nDest">Destination ticket position</param>
        /// <param name="nOptions">Moving options</param>
        public int TransportTicket(int nHandle, int nSource, int nDest, int nOptions)
        {
            int i = 0;
            int nErrorCode = 0;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("TransportTicket({0},{1},{2},{3})", nHandle,nSource,nDest,nOptions));
            }

            // get handle
            if (!IsSecurityOK(nHandle))
            {
                nErrorCode = -908;
            }
            else
            {
                i = CheckHandle(nHandle);
                if (i < 0)
                {
                    nErrorCode = i;
                }
                else
                {
                    // A valid handle whose device entry is not marked opened returns -2 before the
                    // device is touched.
                    if (!((TDevice)FDevices[i]).lOpened)
                    {
                        nErrorCode = -2;
                    }
                    else
                    {
                        nErrorCode = 0;
                    }
                }
            }

            if (nErrorCode < 0)
            {
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("TransportTicket={0}", nErrorCode));
                }
                return (nErrorCode);
            }

            // transport ticket
            try
            {
                // The integers are cast straight to TicketPosition and TransportOptions, so they
                // must hold the numeric values of those enums' members. A device that is not a
                // Co460Device is skipped, and the call still returns 0.
                if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice is Co460Device)
                {
                    Co460Device dev = (Co460Device)((TDevice)FDevices[i]).oDevice;

                    dev.Claim();
                    dev.Transport((TicketPosition)nSource, (TicketPosition)nDest, (TransportOptions)nOptions);
                }
                nErrorCode = 0;
            }
            catch (DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "TransportTicket");
            }

            // Releases the claim whether the transport finished or a DeviceException was mapped.
            if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice.IsClaimed())
            {
                ((TDevice)FDevices[i]).oDevice.Release();
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("TransportTicket={0}", nErrorCode));
            }
            return (nErrorCode);
        }

        /// <summary>
        /// Determines inserted tickets on the CO460
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        public int GetInsertedTickets(int nHandle)
        {
            int i = 0;
            int nInsertedFlags = 0;
            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetInsertedTickets({0})", nHandle));
            }

            // get handle
            if (!IsSecurityOK(nHandle))
            {
                nInsertedFlags = -908;
            }
            else
            {
                i = CheckHandle(nHandle);
                if (i < 0)
                {
                    nInsertedFlags = i;
                }
                else
                {
                    if (!((TDevice)FDevices[i]).lOpened)
                    {
                        nInsertedFlags = -2;
                    }
                    else
                    {
                        nInsertedFlags = 0;
                    }
                }
            }

            if (nInsertedFlags < 0)
            {
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("GetInsertedTickets={0}", nInsertedFlags));
                }
                return (nInsertedFlags);
            }

            // check if ticket is inserted
            // Iterate over all ticket positions.
            // Check its state in the specified ticket's position
            // Set the position's bit if a ticket is inserted
            try
            {
                if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice is Co460Device)
                {
                    Co460Device dev = (Co460Device)((TDevice)FDevices[i]).oDevice;

                    dev.Claim();
                    nInsertedFlags = 0;
                    // The Co460Device is queried through ITicketPositioner for each position in
                    // turn, while the claim from the line above is held.
                    ITicketPositioner multiPosDev = (ITicketPositioner)((TDevice)FDevices[i]).oDevice;

                    // Positions 1 to 12 map to bits 0 to 11, with a ticket in position j adding 1
                    // << (j - 1). For example, tickets in positions 1 and 3 give 1 + 4 = 5. Any
                    // non-negative result is such a bit set.
                    for (int j = 1; j < 13; j++)
                    {
                        if (multiPosDev.IsTicketInPosition((TicketPosition)j))
                        {
                            nInsertedFlags = nInsertedFlags + (1 << (j - 1));
                        }
                    }
                }
                else
                {
                    // A device that is not a Co460Device reports 0, which is the same as a device
                    // with no tickets inserted.
                    nInsertedFlags = 0;
                }
            }
            catch (DeviceException e)
            {
                nInsertedFlags = ErrorHandling(e, "GetInsertedTickets");
            }

            // Releases the claim after the scan whether it finished or a DeviceException was
            // mapped to a negative result.
            if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice.IsClaimed())
            {
                ((TDevice)FDevices[i]).oDevice.Release();
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetInsertedTickets={0}", nInsertedFlags));
            }
            return (nInsertedFlags);
        }

        /// <summary>
        /// Enables speed optimizing using the specified type
        /// </summary>
        /// <param name="nHandle">Valid handle</param>
        /// <param name="nOptimizeType">nType=0 turns off optimizing, nType=1 (default) turn on speed optimizing if possible</param>
        public int EnableSpeedOptimizing(int nHandle, int nOptimizeType)
        {
            if (FDebug)
            {
                __Global.WriteLog(string.Format("EnableSpeedOptimizing({0},{1})", nHandle, nOptimizeType));
            }

            // get handle
            int nErrorCode = CheckHandle(nHandle);
            // nOptimizeType is stored unchanged, without the range correction that
            // SetTargetPosition applies. The call returns 0, -908 or the CheckHandle code.
            if (nErrorCode >= 0)
            {
                // check remote device used
                if (!IsSecurityOK(nHandle))
                {
                    nErrorCode = -908;
                }
                else
                {
                    ((TDevice)FDevices[nErrorCode]).nOptimizeType = nOptimizeType;
                    nErrorCode = 0;
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(string.Format("EnableSpeedOptimizing={0}", nErrorCode));
            }
            return (nErrorCode);
        }
        #endregion
    }
}
