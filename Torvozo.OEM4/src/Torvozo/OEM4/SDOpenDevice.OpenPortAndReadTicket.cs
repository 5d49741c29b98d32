/*
 * Opens a device slot, chooses how reads are done, and reads a ticket's data-carrier directory
 * into a track slot. A device slot is found with CheckHandle and stored in FDevices as a TDevice
 * record, and a track slot is found with CheckTrackHandle and stored in FTracks as a TDataCarrier
 * record. OpenPort resets the record and connects one of two kinds of device object. Key detectors
 * and type 6 go through oBaseDevice, and the other types go through oDevice. SetReadOption and
 * SetReadFlags then change that record, and ReadTicket uses the open record to fill a track.
 * OpenPort resets nReadFlags and nAntenna, so these settings must be made after each open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TorvoZo.Oss.Devices;
using static TorvoZo.Oss.Devices.Bll4;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {
        #region ISDOpenDevice Members

        /// <summary>
        /// Maps the numeric device type to a config, resets the device record, connects, and
        /// returns an OPOS-style code: ErrorCode.OPOS_SUCCESS, a failure code, or the negative
        /// value CheckHandle gave. For type 5, nPort carries either a COM number or a packed IPv4
        /// address, and nBaudrate then carries the TCP port.
        /// </summary>
        public int OpenPort(int nHandle, UInt32 nDevice, UInt32 nPort, UInt32 nBaudrate)
        {
            TorvoZo.Oss.Devices.CoderUnlimitedConfig oCoderUnlimitedConfig;
            TorvoZo.Oss.Devices.Cox70TxConfig oCox70TxConfig;
            TorvoZo.Oss.Devices.KeyDetectorDuoConfig oKDDuoConfig;
            TorvoZo.Oss.Devices.KeyDetectorGateConfig oKDGateConfig;
            TorvoZo.Oss.Devices.CoderLightConfig oCoderLightConfig;
            // Only the DeviceFactory path reads this config. Types 1, 5 and 6 never pass it on,
            // and type 6 never sets it.
            TorvoZo.Oss.Devices.DeviceConfig aDevConfig = null;

            if (FDebug)
                __Global.WriteLog(String.Format("OpenPort({0},{1},{2},{3})", nHandle, nDevice, nPort, nBaudrate));

            TorvoZo.Oss.Devices.BaseDevice oBaseDevice;

            int nStrobeTime;
            int nEraseStrobeTime;
            // A negative value is an error code and goes back to the caller unchanged. A value of
            // zero or more is the index of the device record in FDevices.
            int nDeviceHandle = CheckHandle(nHandle);
            int nResult;
            if (nDeviceHandle < 0)
            {
                if (FDebug)
                    __Global.WriteLog(String.Format("OpenPort={0}", nDeviceHandle));
                return nDeviceHandle;
            }
            // The branches only pick the config and the strobe times. No connection is made until
            // the try block below.
            if (nDevice == 1)
            {
                oKDDuoConfig = new TorvoZo.Oss.Devices.KeyDetectorDuoConfig();
                oKDDuoConfig.Name = "KD DUO";
                oKDDuoConfig.Description = "Keydetector Duo Device Config";
                oKDDuoConfig.PortName = "COM" + nPort;
                aDevConfig = oKDDuoConfig;
                nStrobeTime = 100;
                nEraseStrobeTime = 90;
            }
            else if (nDevice == 5)
            {
                oKDGateConfig = new TorvoZo.Oss.Devices.KeyDetectorGateConfig();
                oKDGateConfig.Description = "Keydetector.Gate Wall/Desk Device Config";
                if ((nPort & 0xFF000000) > 0)
                {
                    oKDGateConfig.Name = "Keydetector.Gate LAN";
                    oKDGateConfig.PortConfig = new TorvoZo.Oss.Devices.TcpPortConfig(String.Format("{0}.{1}.{2}.{3}", nPort >> 24, (nPort >> 16) & 0xFF, (nPort >> 8) & 0xFF, nPort & 0xFF), (int)nBaudrate);
                }
                else
                {
                    oKDGateConfig.Name = "KD.Gate";
                    oKDGateConfig.PortName = "COM" + nPort;
                }
                aDevConfig = oKDGateConfig;
                nStrobeTime = 100;
                nEraseStrobeTime = 90;
            }
            else if (nDevice == 1 || nDevice == 5 || nDevice == 6)
            {
                nStrobeTime = 100;
                nEraseStrobeTime = 90;
            }
            else if (nDevice == 2)
            {
                oCoderLightConfig = new TorvoZo.Oss.Devices.CoderLightConfig();
                oCoderLightConfig.Name = "Coder Light";
                oCoderLightConfig.Description = "Coder Light Device Config";
                oCoderLightConfig.PortName = "COM" + nPort;
                aDevConfig = oCoderLightConfig;
                // The coder types take their strobe times from the defaults of a freshly built
                // config, not from fixed numbers.
                nStrobeTime = oCoderLightConfig.PrintIntensityPercent;
                nEraseStrobeTime = oCoderLightConfig.EraseIntensityPercent;
            }
            else if (nDevice == 3)
            {
                oCoderUnlimitedConfig = new TorvoZo.Oss.Devices.CoderUnlimitedConfig();
                oCoderUnlimitedConfig.Name = "Coder Unlimited";
                oCoderUnlimitedConfig.Description = "Coder Unlimited Device Config";
                // No port name is set for this type. The connection is left to the config and
                // DeviceFactory.
                oCoderUnlimitedConfig.SecureCommunication = true;
                aDevConfig = oCoderUnlimitedConfig;
                nStrobeTime = oCoderUnlimitedConfig.PrintIntensityPercent;
                nEraseStrobeTime = oCoderUnlimitedConfig.EraseIntensityPercent;
            }
            else if (nDevice == 4)
            {
                oCox70TxConfig = new TorvoZo.Oss.Devices.Cox70TxConfig();
                oCox70TxConfig.Name = "COx70 TX";
                oCox70TxConfig.Description = "COx70 TX Device Config";
                // The port number is offset by 300 to pick a parallel port, so nPort 301 gives
                // "LPT1" and nPort 302 gives "LPT2".
                oCox70TxConfig.PortName = "LPT" + (nPort - 300);
                aDevConfig = oCox70TxConfig;
                nStrobeTime = oCox70TxConfig.PrintIntensityPercent;
                nEraseStrobeTime = oCox70TxConfig.EraseIntensityPercent;
            }
            else
            {
                // Unknown types return here before the device record is touched, so whatever an
                // earlier OpenPort stored stays as it was.
                int aRetCode = ErrorCode.OPOS_E_NO_EXIST;
                if (FDebug)
                    __Global.WriteLog(String.Format("OpenPort={0}", aRetCode));
                return aRetCode;
            }
            ((TDevice)FDevices[nDeviceHandle]).nType = (int)nDevice;
            ((TDevice)FDevices[nDeviceHandle]).nPort = (int)nPort;
            ((TDevice)FDevices[nDeviceHandle]).nBaudrate = (int)nBaudrate;
            ((TDevice)FDevices[nDeviceHandle]).lSecurityOK = false;
            ((TDevice)FDevices[nDeviceHandle]).lOpened = false;
            ((TDevice)FDevices[nDeviceHandle]).lFreeSpace = false;
            ((TDevice)FDevices[nDeviceHandle]).nAntenna = 0;
            ((TDevice)FDevices[nDeviceHandle]).nTray = 0;
            ((TDevice)FDevices[nDeviceHandle]).sVersion = "";
            ((TDevice)FDevices[nDeviceHandle]).sVersionOld = "";
            ((TDevice)FDevices[nDeviceHandle]).nTargetPosition = 1;
            ((TDevice)FDevices[nDeviceHandle]).lMMPrint = false;
            ((TDevice)FDevices[nDeviceHandle]).nStrobeTime = nStrobeTime;
            ((TDevice)FDevices[nDeviceHandle]).nEraseStrobeTime = nEraseStrobeTime;
            ((TDevice)FDevices[nDeviceHandle]).nEraseStrobeTime = nEraseStrobeTime;
            ((TDevice)FDevices[nDeviceHandle]).oProdParams = new ProductionParams(); // load default production params
            ((TDevice)FDevices[nDeviceHandle]).nCutMode = 1;
            ((TDevice)FDevices[nDeviceHandle]).lGetTicketFromTray = false;
            ((TDevice)FDevices[nDeviceHandle]).sSecAttributes = "";
            ((TDevice)FDevices[nDeviceHandle]).sSecCode = "";
            ((TDevice)FDevices[nDeviceHandle]).sCRC = "";
            ((TDevice)FDevices[nDeviceHandle]).nReadFlags = ReadFlags.MasterRecord;
            ((TDevice)FDevices[nDeviceHandle]).nOnlineIdReadFlags = OnlineIdReadFlags.RecordCount | OnlineIdReadFlags.Status;
            ((TDevice)FDevices[nDeviceHandle]).oConfigRecords = new List<Bll4ConfigRecord>();
            ((TDevice)FDevices[nDeviceHandle]).nSkiPointValue = 0;
            ((TDevice)FDevices[nDeviceHandle]).nSkiVarPointValue = 0;
            ((TDevice)FDevices[nDeviceHandle]).nXOffset = 0;
            ((TDevice)FDevices[nDeviceHandle]).nYOffset = 0;
            ((TDevice)FDevices[nDeviceHandle]).nPrintRotation = 0;
            ((TDevice)FDevices[nDeviceHandle]).lDrawTicketFrame = false;

            // By this point the record holds default settings and lOpened is false, so every
            // failure below, returned or caught, leaves a closed record with fresh defaults.
            try
            {
                // Key detectors and type 6 are stored in oBaseDevice. Every other type is stored
                // in oDevice, and ReadTicket uses whichever of the two is set on the record.
                if (nDevice == 1 || nDevice == 5 || nDevice == 6)
                {
                    if (nDevice == 1)
                    {
                        oBaseDevice = BaseDeviceFactory.CreateKeyDetectorDuoDevice("COM" + nPort, (TorvoZo.Communications.EBaudrate)nBaudrate);
                        ((TDevice)FDevices[nDeviceHandle]).oBaseDevice = oBaseDevice;
                    }
                    else if (nDevice == 5)
                    {
                        // The LAN branch assembles the stack by hand. A TCP link carries the
                        // SIO450 simple protocol, and the protocol drives a KeyDetectorGate. The
                        // serial branch gets its device from the factory instead.
                        if ((nPort & 0xFF000000) > 0)
                        {
                            // Create communication
                            TorvoZo.Communications.TcpProperties tcpProperties = new TorvoZo.Communications.TcpProperties();
                            tcpProperties.Server = String.Format("{0}.{1}.{2}.{3}", nPort >> 24, (nPort >> 16) & 0xFF, (nPort >> 8) & 0xFF, nPort & 0xFF);
                            tcpProperties.Port = (int)nBaudrate;
                            // This bounds how long the TCP connect may block, in the units
                            // TcpProperties uses.
                            tcpProperties.ConnectTimeout = 10000;
                            if (FDebug)
                                __Global.WriteLog(String.Format("LAN Connect to {0}:{1}", tcpProperties.Server, tcpProperties.Port));

                            TorvoZo.Communications.TcpCommunication oTcpCommunication = new TorvoZo.Communications.TcpCommunication(tcpProperties);

                            // Create protocol properties
                            TorvoZo.Communications.TorvoZoSIO450SimpleProperties torvoZoSIO450SimpleProperties = new TorvoZo.Communications.TorvoZoSIO450SimpleProperties();

                            // create protocol
                            TorvoZo.Communications.TorvoZoSIO450SimpleProtocol oTorvoZoSIO450SimpleProtocol = new TorvoZo.Communications.TorvoZoSIO450SimpleProtocol(oTcpCommunication, torvoZoSIO450SimpleProperties);

                            // Create device
                            oBaseDevice = new TorvoZo.Oss.Devices.KeyDetectorGate(oTorvoZoSIO450SimpleProtocol);
                        }
                        else
                        {
                            // The serial Gate is created from the port name only, while the serial
                            // Duo above also gets nBaudrate cast to EBaudrate.
                            oBaseDevice = BaseDeviceFactory.CreateKeyDetectorGateDevice("COM" + nPort);
                        }
                        ((TDevice)FDevices[nDeviceHandle]).oBaseDevice = oBaseDevice;
                    }
                    else
                    {
                        // Type 6 creates a Co460 with no port argument, so nPort and nBaudrate
                        // only end up stored in the record.
                        oBaseDevice = BaseDeviceFactory.CreateCo460Device();
                        ((TDevice)FDevices[nDeviceHandle]).oBaseDevice = oBaseDevice;
                    }
                    // Whether the device is open depends on IsAlive after Connect. A dead device
                    // gives ErrorCode.OPOS_E_FAILURE with no exception, while a throwing Connect
                    // is handled by the catch clauses.
                    oBaseDevice.Connect();
                    ((TDevice)FDevices[nDeviceHandle]).lOpened = oBaseDevice.IsAlive();
                    if (((TDevice)FDevices[nDeviceHandle]).lOpened)
                    {
                        // Key detectors report an id for sVersionOld, and the Co460 reports its
                        // serial number. sVersion becomes the decimal text of UniqueID, which is
                        // also what the debug log prints as SerialNr.
                        if (oBaseDevice is KeyDetectorDuo)
                        {
                            ((TDevice)FDevices[nDeviceHandle]).sVersionOld = ((KeyDetectorDuo)oBaseDevice).GetKeyDetectorId().ToString();
                        }
                        else if (oBaseDevice is KeyDetectorGate)
                        {
                            ((TDevice)FDevices[nDeviceHandle]).sVersionOld = ((KeyDetectorGate)oBaseDevice).GetKeyDetectorId().ToString();
                        }
                        else
                        {
                            ((TDevice)FDevices[nDeviceHandle]).sVersionOld = ((Co460)oBaseDevice).SerialNumber;
                        }
                        ((TDevice)FDevices[nDeviceHandle]).nHWID = (UInt32)oBaseDevice.UniqueID;
                        ((TDevice)FDevices[nDeviceHandle]).lRFID = true;
                        ((TDevice)FDevices[nDeviceHandle]).sVersion = ((TDevice)FDevices[nDeviceHandle]).nHWID.ToString();
                        // Logs only. The serial-number list and the version fields are read purely
                        // for diagnostics.
                        if (FDebug)
                        {
                            IList<TorvoZo.Oss.Devices.SerialNumberInfo> snInfo;
                            snInfo = ((TDevice)FDevices[nDeviceHandle]).oBaseDevice.SerialNumberInfo;
                            for (int i = 0; i <= snInfo.Count - 1; i++)
                                __Global.WriteLog(snInfo[i].DeviceType.ToString() + " " + snInfo[i].SerialNumber.ToString());
                            __Global.WriteLog("Version=" + ((TDevice)FDevices[nDeviceHandle]).oBaseDevice.Version.ToString());
                            __Global.WriteLog("VersionDate=" + ((TDevice)FDevices[nDeviceHandle]).oBaseDevice.VersionDate.ToString());
                            __Global.WriteLog("VersionString=" + ((TDevice)FDevices[nDeviceHandle]).oBaseDevice.VersionString.ToString());
                            __Global.WriteLog("Serial Number=" + ((TDevice)FDevices[nDeviceHandle]).oBaseDevice.SerialNumber.ToString());
                        }
                        nResult = ErrorCode.OPOS_SUCCESS;
                    }
                    else
                    {
                        nResult = ErrorCode.OPOS_E_FAILURE;
                    }
                }
                else
                {
                    //check device type -->  if code below fails, device type is most likely not known  
                    // open device using device factory 
                    ((TDevice)FDevices[nDeviceHandle]).oDevice = DeviceFactory.CreateDevice(aDevConfig);
                    ((TDevice)FDevices[nDeviceHandle]).oDevice.StateChanged += new EventHandler<StateChangedEventArgs>(Device_StateChanged);
                    ((TDevice)FDevices[nDeviceHandle]).oDevice.BeginInitialize(DeviceInitializeOptions.None);
                    ((TDevice)FDevices[nDeviceHandle]).oDevice.WaitUntilInitialized(10000);

                    // check device
                    if (((TDevice)FDevices[nDeviceHandle]).oDevice.IsInitialized() && ((TDevice)FDevices[nDeviceHandle]).oDevice.IsAlive())
                    {
                        ((TDevice)FDevices[nDeviceHandle]).lOpened = true;

                        // This point is reached only if BeginInitialize completed within the
                        // WaitUntilInitialized bound and the device answers IsAlive. A Co460Device
                        // also gets ticket events, a Claim and a Reconfigure, and the finally
                        // block releases the claim before OpenPort returns.
                        if (((TDevice)FDevices[nDeviceHandle]).oDevice is Co460Device)
                        {
                            // register for ticket events
                            ((Co460Device)((TDevice)FDevices[nDeviceHandle]).oDevice).TicketInserted += new EventHandler<TicketInsertedEventArgs>(TicketInsertedEvent);
                            ((Co460Device)((TDevice)FDevices[nDeviceHandle]).oDevice).TicketRemoved += new EventHandler<TicketRemovedEventArgs>(TicketRemovedEvent);
                            ((TDevice)FDevices[nDeviceHandle]).oDevice.Claim();
                            ((Co460Device)((TDevice)FDevices[nDeviceHandle]).oDevice).Reconfigure();
                        }

                        ((TDevice)FDevices[nDeviceHandle]).sVersionOld = ((TDevice)FDevices[nDeviceHandle]).oDevice.SerialNumber;
                        ((TDevice)FDevices[nDeviceHandle]).sVersion = ((TDevice)FDevices[nDeviceHandle]).oDevice.UniqueId.ToString();
                        ((TDevice)FDevices[nDeviceHandle]).nHWID = 0;

                        // The equipment value stays at its default (zero) unless it is read below,
                        // and the debug log prints that value as is.
                        DeviceEquipment aEquipment = default(DeviceEquipment);
                        if (nDevice == 1 || nDevice == 5)
                        {
                            ((TDevice)FDevices[nDeviceHandle]).lRFID = true;
                        }
                        else
                        {
                            // RFID is reported if either conveyor RFID flag is present. Equipment
                            // that has only RfidConveyorOut still gives lRFID true, and ReadTicket
                            // refuses to read when lRFID is false.
                            aEquipment = ((TDevice)FDevices[nDeviceHandle]).oDevice.Capabilities.Equipment;
                            ((TDevice)FDevices[nDeviceHandle]).lRFID = ((aEquipment & DeviceEquipment.RfidConveyorIn) == DeviceEquipment.RfidConveyorIn || (aEquipment & DeviceEquipment.RfidConveyorOut) == DeviceEquipment.RfidConveyorOut);
                        }

                        ((TDevice)FDevices[nDeviceHandle]).oDevice.ActivateKeepAliveService();

                        // The remaining logging also reads the capability lists, which costs extra
                        // device queries only when debugging is on.
                        if (FDebug)
                        {
                            __Global.WriteLog("Coder Equipment: " + (int)aEquipment);
                            __Global.WriteLog("Version=" + ((TDevice)FDevices[nDeviceHandle]).oDevice.Version.ToString());
                            __Global.WriteLog("VersionDate=" + ((TDevice)FDevices[nDeviceHandle]).oDevice.VersionDate.ToString());
                            __Global.WriteLog("VersionString=" + ((TDevice)FDevices[nDeviceHandle]).oDevice.VersionString.ToString());
                            __Global.WriteLog("Serial Number=" + ((TDevice)FDevices[nDeviceHandle]).oDevice.SerialNumber.ToString());
                            __Global.WriteLog("Type Information=" + ((TDevice)FDevices[nDeviceHandle]).oDevice.TypeInformation.ToString());
                            __Global.WriteLog("Tray Count=" + ((TDevice)FDevices[nDeviceHandle]).oDevice.Capabilities.TrayCount);
                            __Global.WriteLog("Tray Equipment=" + ((TDevice)FDevices[nDeviceHandle]).oDevice.Capabilities.TrayEquipment);
                            __Global.WriteLog("Equipment=" + aEquipment);
                            for (int i = 0; i <= ((TDevice)FDevices[nDeviceHandle]).oDevice.Capabilities.TicketFeedPositions.Count - 1; i++)
                                __Global.WriteLog(string.Format("Feeding Position {0}={1}", i, ((TDevice)FDevices[nDeviceHandle]).oDevice.Capabilities.TicketFeedPositions[i]));
                            for (int i = 0; i <= ((TDevice)FDevices[nDeviceHandle]).oDevice.Capabilities.TicketEjectPositions.Count - 1; i++)
                                __Global.WriteLog(string.Format("Eject Position {0}={1}", i, ((TDevice)FDevices[nDeviceHandle]).oDevice.Capabilities.TicketEjectPositions[i]));
                        }

                        // ActivateKeepAliveService has already run before success is set, so a
                        // device reported as opened has its keep-alive service active.
                        nResult = ErrorCode.OPOS_SUCCESS;
                    }
                    else
                    {
                        ((TDevice)FDevices[nDeviceHandle]).lOpened = false;
                        nResult = ErrorCode.OPOS_E_FAILURE;
                    }
                }
                // CheckSecurityKeyFile runs after both success and an ordinary failure result. It
                // is skipped when an exception jumps to a catch clause.
                CheckSecurityKeyFile(nHandle);
            }
            catch (OposDeviceException E)
            {
                ((TDevice)FDevices[nDeviceHandle]).lOpened = false;
                // Each handled exception marks the record closed and lets ErrorHandling turn it
                // into an error code. Exception types that none of these clauses catch leave the
                // method, but the finally block still runs.
                nResult = ErrorHandling(E, "OpenPort");
            }
            catch (Bll4DeviceException E)
            {
                ((TDevice)FDevices[nDeviceHandle]).lOpened = false;
                nResult = ErrorHandling(E, "OpenPort");
            }
            catch (DeviceException E)
            {
                ((TDevice)FDevices[nDeviceHandle]).lOpened = false;
                nResult = ErrorHandling(E, "OpenPort");
                // When opening, offline and disabled results are both reported as a plain
                // ErrorCode.OPOS_E_FAILURE.
                if (nResult == ErrorCode.OPOS_E_OFFLINE || nResult == ErrorCode.OPOS_E_DISABLED)
                {
                    nResult = ErrorCode.OPOS_E_FAILURE;
                }
            }
            finally
            {
                // The claim taken for a Co460Device lasts only for this call. ReadTicket claims
                // the device again for each read and releases it afterwards.
                if (((TDevice)FDevices[nDeviceHandle]).oDevice != null && ((TDevice)FDevices[nDeviceHandle]).oDevice.IsClaimed())
                {
                    ((TDevice)FDevices[nDeviceHandle]).oDevice.Release();
                }
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("OpenPort={0}", nResult));
                // The serial text is logged only for results of zero or more.
                if (nResult >= 0)
                {
                    __Global.WriteLog(String.Format("SerialNr={0}", ((TDevice)FDevices[nDeviceHandle]).sVersion));
                }
            }

            return nResult;
        }

        /// <summary>
        /// Sets how data carriers are read for this device. The value 2 selects verified reading,
        /// and any other value, including 0 and negative values, selects normal reading.
        /// </summary>
        public int SetReadOption(int nHandle, int nValue)
        {
            if (FDebug)
                __Global.WriteLog(String.Format("SetReadOption({0},{1})", nHandle, nValue));

            int nDeviceHandle = CheckHandle(nHandle);
            if (nDeviceHandle < 0)
            {
                if (FDebug)
                    __Global.WriteLog(String.Format("SetReadOption={0}", nDeviceHandle));
                return nDeviceHandle;
            }
            // The device must pass the security check and have a nonzero nProperties, otherwise
            // ErrorCode.OPOS_E_NOHARDWARE is returned. This gate does not require the device to be
            // open.
            if (!IsSecurityOK(nHandle) || ((TDevice)FDevices[nDeviceHandle]).nProperties == 0)
            {
                if (FDebug)
                    __Global.WriteLog(String.Format("SetReadOption={0}", ErrorCode.OPOS_E_NOHARDWARE));
                return ErrorCode.OPOS_E_NOHARDWARE;
            }

            try
            {
                switch (nValue)
                {
                    case 2:
                        {
                            ((TDevice)FDevices[nDeviceHandle]).nReadOption = DataCarrierReadOption.Verified;
                            break;
                        }
                    default:
                        {
                            ((TDevice)FDevices[nDeviceHandle]).nReadOption = DataCarrierReadOption.Normal;
                            break;
                        }
                }
                // The same variable that held the device index now holds the return code, so from
                // here on it means success or error.
                nDeviceHandle = ErrorCode.OPOS_SUCCESS;
            }
            catch (OposDeviceException E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadOption");
            }
            catch (Bll4DeviceException E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadOption");
            }
            catch (DeviceException E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadOption");
            }
            catch (Exception E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadOption");
            }

            if (FDebug)
                __Global.WriteLog(String.Format("SetReadOption={0}", nDeviceHandle));

            return nDeviceHandle;
        }

        /// <summary>
        /// Turns an SDCON read-flag bit mask into the ReadFlags set that ReadTicket passes to the
        /// reader. The same security and nProperties gate as SetReadOption applies.
        /// </summary>
        public int SetReadFlags(int nHandle, int nValue)
        {
            if (FDebug)
                __Global.WriteLog(String.Format("SetReadFlags({0},{1})", nHandle, nValue));

            int nDeviceHandle = CheckHandle(nHandle);
            if (nDeviceHandle < 0)
            {
                if (FDebug)
                    __Global.WriteLog(String.Format("SetReadFlags={0}", nDeviceHandle));
                return nDeviceHandle;
            }
            if (!IsSecurityOK(nHandle) || ((TDevice)FDevices[nDeviceHandle]).nProperties == 0)
            {
                if (FDebug)
                    __Global.WriteLog(String.Format("SetReadFlags={0}", ErrorCode.OPOS_E_NOHARDWARE));
                return ErrorCode.OPOS_E_NOHARDWARE;
            }

            try
            {
                // Each requested SDCON bit adds its matching flag at most once. For example, a
                // mask with the master-record and trace-record bits set gives MasterRecord plus
                // TraceRecord, and a mask of 0 gives no flags.
                ReadFlags aReadFlags = 0;
                if ((nValue & POSConst.SDCON_READFLAGS_MASTERRECORD) == POSConst.SDCON_READFLAGS_MASTERRECORD)
                    aReadFlags += (int)ReadFlags.MasterRecord;
                if ((nValue & POSConst.SDCON_READFLAGS_USER_RECORD_IN) == POSConst.SDCON_READFLAGS_USER_RECORD_IN)
                    aReadFlags += (int)ReadFlags.UserRecordIn;
                // User-out and config records are added only when lAllDTs is set on the device.
                // Without it, those bits are dropped silently instead of returning an error.
                if (((TDevice)FDevices[nDeviceHandle]).lAllDTs && (nValue & POSConst.SDCON_READFLAGS_USER_RECORD_OUT) == POSConst.SDCON_READFLAGS_USER_RECORD_OUT)
                    aReadFlags += (int)ReadFlags.UserRecordOut;
                if ((nValue & POSConst.SDCON_READFLAGS_RESERVATION_RECORD) == POSConst.SDCON_READFLAGS_RESERVATION_RECORD)
                    aReadFlags += (int)ReadFlags.ReservationRecord;
                if ((nValue & POSConst.SDCON_READFLAGS_TRACE_RECORD) == POSConst.SDCON_READFLAGS_TRACE_RECORD)
                    aReadFlags += (int)ReadFlags.TraceRecord;
                if ((nValue & POSConst.SDCON_READFLAGS_SETTLEMENT_RECORD) == POSConst.SDCON_READFLAGS_SETTLEMENT_RECORD)
                    aReadFlags += (int)ReadFlags.SettlementRecord;
                if ((nValue & POSConst.SDCON_READFLAGS_PARKING_RECORD) == POSConst.SDCON_READFLAGS_PARKING_RECORD)
                    aReadFlags += (int)ReadFlags.ParkingRecord;
                if (((TDevice)FDevices[nDeviceHandle]).lAllDTs && (nValue & POSConst.SDCON_READFLAGS_CONFIG_RECORD) == POSConst.SDCON_READFLAGS_CONFIG_RECORD)
                    aReadFlags += (int)ReadFlags.ConfigRecord;
                ((TDevice)FDevices[nDeviceHandle]).nReadFlags = aReadFlags;
                // The new set replaces the whole stored value and is not merged with it. OpenPort
                // resets the value to MasterRecord, so SetReadFlags has to be called again after
                // every open.
                nDeviceHandle = ErrorCode.OPOS_SUCCESS;
            }
            catch (OposDeviceException E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadFlags");
            }
            catch (Bll4DeviceException E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadFlags");
            }
            catch (DeviceException E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadFlags");
            }
            catch (Exception E)
            {
                nDeviceHandle = ErrorHandling(E, "SetReadFlags");
            }

            if (FDebug)
                __Global.WriteLog(String.Format("SetReadFlags={0}", nDeviceHandle));

            return nDeviceHandle;
        }

        /// <summary>
        /// Reads a ticket's directory into a track slot and returns the result code. The track is
        /// given by nTrackHandle, or taken from the device record when nTrackHandle is SDCON_NULL.
        /// The optional free-space directory goes into the same track.
        /// </summary>
        public int ReadTicket(int nHandle, int nTrackHandle, int nTimeout)
        {
            TorvoZo.Oss.Devices.Bll4.Directory aDirectory = null;

            if (FDebug)
                __Global.WriteLog(String.Format("ReadTicket({0},{1},{2})", nHandle, nTrackHandle, nTimeout));

            int nDevice = CheckHandle(nHandle);
            if (nDevice < 0)
            {
                if (FDebug)
                    __Global.WriteLog(String.Format("ReadTicket={0}", nDevice));
                return nDevice;
            }
            int nDeviceHandle = nDevice;
            // The checks run in this order: security, then the RFID capability, then the track
            // handle, then whether the device is open.
            if (!IsSecurityOK(nHandle))
            {
                nDevice = ErrorCode.OPOS_E_NOHARDWARE;
                if (FDebug)
                    __Global.WriteLog(String.Format("ReadTicket={0}", nDevice));
                return nDevice;
            }
            // lRFID is set only by a successful OpenPort, so a device that never opened also fails
            // here, with ErrorCode.OPOS_E_NO_EXIST.
            if (!((TDevice) FDevices[nDeviceHandle]).lRFID) 
            {
                nDevice = ErrorCode.OPOS_E_NO_EXIST;
                if (FDebug)
                    __Global.WriteLog(String.Format("ReadTicket={0}", nDevice));
                return nDevice;
            }	
            // A valid explicit track handle becomes the device's default for later calls that pass
            // SDCON_NULL. An invalid one returns the error from CheckTrackHandle and leaves the
            // stored handle as it was.
            if (nTrackHandle != POSConst.SDCON_NULL)
            {
                nDevice = CheckTrackHandle(nTrackHandle);
                if (nDevice >= 0)
                {
                    ((TDevice)FDevices[nDeviceHandle]).nTrackHandle = nTrackHandle;
                }
            }
            else
            {
                // When no track has been bound yet, GetTrackHandle supplies one and it is stored
                // on the device. The handle is still checked, so an invalid result from
                // GetTrackHandle surfaces as the error.
                if (((TDevice)FDevices[nDeviceHandle]).nTrackHandle == POSConst.SDCON_NULL)
                {
                    ((TDevice)FDevices[nDeviceHandle]).nTrackHandle = GetTrackHandle(POSConst.SDCON_NULL, POSConst.SDCON_NULL);
                }
                nDevice = CheckTrackHandle(((TDevice)FDevices[nDeviceHandle]).nTrackHandle);
            }
            if (nDevice < 0)
            {
                if (FDebug)
                    __Global.WriteLog(String.Format("ReadTicket={0}", nDevice));
                return nDevice;
            }
            // The track is tied to this device handle and its image buffer is emptied before the
            // open check, so a closed device still clears the track's image data.
            int nDataCarrierHandle = nDevice;
            ((TDataCarrier)FTracks[nDataCarrierHandle]).nCommHandle = nHandle;
            ((TDataCarrier)FTracks[nDataCarrierHandle]).aImageData = new byte[0];
            TDevice aDevice = (TDevice)FDevices[nDeviceHandle];
            if (!aDevice.lOpened)
            {
                nDevice = ErrorCode.OPOS_E_CLOSED;
                if (FDebug)
                    __Global.WriteLog(String.Format("ReadTicket={0}", nDevice));
                return nDevice;
            }
            // This starting value is the result unless a later step sets success or another code.
            // It stays, for example, when no card data comes back or when the free-space read
            // returns null.
            nDevice = -115;
            try
            {
                if (aDevice.oDevice != null)
                {
                    // Claiming is needed before reading, and the finally block releases the claim.
                    // If the device does not implement IRFIDReader, the cast throws and the
                    // InvalidCastException clause turns that into an error code.
                    aDevice.oDevice.Claim();
                    IRFIDReader rfidDevice = (IRFIDReader)aDevice.oDevice;
                    PhysicalCardDataCollection cardData;
                    // nAntenna picks the read unit. With both conveyor bits set the read unit is
                    // Turnstile, with only the in bit it is IdentificationPoint1, and with only
                    // the out bit it is IdentificationPoint2. With neither bit set, which is the
                    // value OpenPort leaves, BarCodeReader is used.
                    if ((aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_IN) == POSConst.SDCON_ANTENNA_CONVEYOR_IN && (aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_OUT) == POSConst.SDCON_ANTENNA_CONVEYOR_OUT)
                    {
                        cardData = rfidDevice.ReadCardData(ReadUnit.Turnstile, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    else if ((aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_IN) == POSConst.SDCON_ANTENNA_CONVEYOR_IN)
                    {
                        cardData = rfidDevice.ReadCardData(ReadUnit.IdentificationPoint1, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    else if ((aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_OUT) == POSConst.SDCON_ANTENNA_CONVEYOR_OUT)
                    {
                        cardData = rfidDevice.ReadCardData(ReadUnit.IdentificationPoint2, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    else
                    {
                        cardData = rfidDevice.ReadCardData(ReadUnit.BarCodeReader, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    // Only the first entry of the card data is used. An empty collection skips the
                    // check and keeps the starting result.
                    if (cardData.Count > 0)
                    {
                        // The entry is cast to Directory with as, so an entry of another type
                        // reaches IsDataCarrierOK as null.
                        if (IsDataCarrierOK(nDeviceHandle, cardData[0] as Directory))
                        {
                            aDirectory = cardData[0] as Directory;
                        }
                        else
                        {
                            nDevice = ErrorCode.OPOS_E_TYPE_AND_CARD;
                        }
                    }
                    if (aDirectory != null)
                    {
                        ((TDataCarrier)FTracks[nDataCarrierHandle]).oDirectory = aDirectory;
                        // With lFreeSpace set, success needs a free-space directory as well. If
                        // none is read, the directory is still stored on the track, but the
                        // starting result is returned.
                        if (((TDevice)FDevices[nDeviceHandle]).lFreeSpace)
                        {
                            TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory aFSDirectory = rfidDevice.ReadFreeSpaceDirectory(aDirectory.ChipId, aDirectory.SerialNumber, aDirectory.ReadUnit);
                            if (aFSDirectory != null)
                            {
                                ((TDataCarrier)FTracks[nDataCarrierHandle]).oFSDirectory = aFSDirectory;
                                nDevice = ErrorCode.OPOS_SUCCESS;
                            }
                        }
                        else
                        {
                            nDevice = ErrorCode.OPOS_SUCCESS;
                        }
                    }
                }
                else
                {
                    // Any BaseDevice that is not a KeyDetectorDuo is cast to KeyDetectorGate here.
                    // A Co460 base device opened as type 6 would fail this cast with an
                    // InvalidCastException, which a catch clause below turns into an error code.
                    Bll4 bll4Device;
                    if (aDevice.oBaseDevice is KeyDetectorDuo)
                    {
                        bll4Device = ((KeyDetectorDuo)aDevice.oBaseDevice).Bll4Device;
                    }
                    else
                    {
                        bll4Device = ((KeyDetectorGate)aDevice.oBaseDevice).Bll4Device;
                    }
                    // The antenna rules match the RFID reader path above, but here ReadDirectory
                    // returns the directory directly instead of a collection.
                    if ((aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_IN) == POSConst.SDCON_ANTENNA_CONVEYOR_IN && (aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_OUT) == POSConst.SDCON_ANTENNA_CONVEYOR_OUT)
                    {
                        aDirectory = bll4Device.ReadDirectory(ReadUnit.Turnstile, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    else if ((aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_IN) == POSConst.SDCON_ANTENNA_CONVEYOR_IN)
                    {
                        aDirectory = bll4Device.ReadDirectory(ReadUnit.IdentificationPoint1, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    else if ((aDevice.nAntenna & POSConst.SDCON_ANTENNA_CONVEYOR_OUT) == POSConst.SDCON_ANTENNA_CONVEYOR_OUT)
                    {
                        aDirectory = bll4Device.ReadDirectory(ReadUnit.IdentificationPoint2, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    else
                    {
                        aDirectory = bll4Device.ReadDirectory(ReadUnit.BarCodeReader, ((TDevice)FDevices[nDeviceHandle]).nReadFlags);
                    }
                    // A rejected directory is discarded and gives ErrorCode.OPOS_E_TYPE_AND_CARD.
                    // The track keeps whatever directory it held before.
                    if (!IsDataCarrierOK(nDeviceHandle, aDirectory))
                    {
                        aDirectory = null;
                        nDevice = ErrorCode.OPOS_E_TYPE_AND_CARD;
                    }
                    if (aDirectory != null)
                    {
                        ((TDataCarrier)FTracks[nDataCarrierHandle]).oDirectory = aDirectory;
                        // Free-space handling matches the RFID reader path. The chip id, serial
                        // number and read unit taken from the directory address the second read.
                        if (((TDevice)FDevices[nDeviceHandle]).lFreeSpace)
                        {
                            TorvoZo.Oss.Devices.Bll4.FreeSpaceDirectory aFSDirectory = bll4Device.ReadFreeSpaceDirectory(aDirectory.ChipId, aDirectory.SerialNumber, aDirectory.ReadUnit);
                            if (aFSDirectory != null)
                            {
                                ((TDataCarrier)FTracks[nDataCarrierHandle]).oFSDirectory = aFSDirectory;
                                nDevice = ErrorCode.OPOS_SUCCESS;
                            }
                        }
                        else
                        {
                            nDevice = ErrorCode.OPOS_SUCCESS;
                        }
                    }
                }
                
                // The result is logged here only when no exception occurred.
                if (FDebug)
                    __Global.WriteLog(String.Format("ReadTicket={0}", nDevice));

            }
            catch (OposDeviceException E)
            {
                nDevice = ErrorHandling(E, "ReadTicket");
            }
            catch (Bll4DeviceException E)
            {
                nDevice = ErrorHandling(E, "ReadTicket");
            }
            catch (DeviceException E)
            {
                nDevice = ErrorHandling(E, "ReadTicket");
                // Two device error codes are remapped. -1004 becomes the same starting value used
                // when nothing was read, and -11044 becomes ErrorCode.OPOS_E_TYPE_AND_CARD.
                if (nDevice == -1004)
                {
                    nDevice = -115;
                }
                else if (nDevice == -11044)
                {
                    nDevice = ErrorCode.OPOS_E_TYPE_AND_CARD;
                }
            }
            catch (InvalidCastException E)
            {
                // Cast failures from either device path arrive here and are turned into an error
                // code instead of escaping to the caller.
                nDevice = ErrorHandling(E, "ReadTicket");
            }
            finally
            {
                // The claim is always returned, whether the read succeeded, failed or threw. The
                // base-device path never claims, so this only affects oDevice.
                if (aDevice.oDevice != null && aDevice.oDevice.IsClaimed())
                {
                    aDevice.oDevice.Release();
                }
            }

            // The variable that held the device index now holds the result code:
            // ErrorCode.OPOS_SUCCESS, a mapped error, or the starting value.
            return nDevice;
        }

        #endregion
    }
}
