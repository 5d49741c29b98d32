/*
 * Drives an SD905 device over a USB communication stack and exposes its version, identity,
 * boot-loader flash and raw message commands. Connect builds a stack from the SD905Config, taking
 * the first enumerated device when the serial number is "(auto)", and swaps it in. ConnectImpl
 * then opens the stack, reads version data and sets device and connection state. Each command is a
 * byte frame written and answered under the shared Synchronizer lock, and replies are classified
 * by their second byte, with error frames turned into exceptions by CreateException. A sub-device
 * object is given this instance and the same lock, and is recreated whenever the stack is
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using Trace = TorvoZo.Common.Trace;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices {
    /// <summary>
    /// This represents the communication with a SD905 device.
    /// </summary>
    public class SD905 :
        BaseDevice,
        IBll4MessageCommunication {

        /// <summary>
        /// Sub-device that answers the BLL4 queries; it is created by the Communication constructor
        /// and by ApplyNewCommunicationStack, and stays null after construction from a config until
        /// Connect runs.
        /// </summary>
        private SD905Bll4SubDevice _bll4Device;

        private SD905() : base() {
        }

        /// <summary>
        /// constructor with the initialized communication object
        /// </summary>
        /// <param name="comm"></param>
        public SD905(Communication comm)
            : base(comm) {
            // The sub-device shares this device's Synchronizer, so its calls and this class's
            // commands are serialised on one lock.
            _bll4Device = new SD905Bll4SubDevice(this, this.Synchronizer);
        }

        /// <summary>
        /// No sub-device is created here; Connect creates it when it builds and applies the
        /// communication stack.
        /// </summary>
        public SD905(DeviceConfig config)
            : base(config) {}

        /// <summary>
        /// Cast without a check; ApplyConfig rejects any config that is not an SD905Config, which
        /// keeps this cast from failing for configs that were applied through it.
        /// </summary>
        private SD905Config MyConfig {
            get {
                return (SD905Config)DeviceConfig;
            }
        }

        /// <summary>
        /// C-DL device use device specific parameter like the USB device driver id or the Baudrate
        /// Communication instance has to be created and initialized until the call of Connect()
        /// </summary>
        /// <param name="config"></param>
        public override void ApplyConfig(DeviceConfig config) {
            // Both checks run before the base class stores the config, so a wrong config never
            // replaces the current one.
            if (config == null) {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
            if (!(config is SD905Config)) {
                throw new InvalidOperationException("no appropriate device config");
            }
            base.ApplyConfig(config);
        }

        /// <summary>
        /// Used as the trace group for connect, boot and error traces in this class.
        /// </summary>
        public override string TraceGroup {
            get { return "SD905"; }
        }

        protected override DeviceTypeInformation CreateTypeInformation() {
            return new DeviceTypeInformation("SD905", "Main", "KDDuo");
        }

        /// <summary>
        /// The unique ID is the key detector ID read through the sub-device, so this needs a live
        /// sub-device and connection.
        /// </summary>
        public override ulong CreateUniqueID() {
            return GetKeyDetectorId();
        }

        /// <summary>
        /// Returns an empty list when no serial number is known, otherwise one entry.
        /// </summary>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection() {
            List<SerialNumberInfo> serialInfos = new List<SerialNumberInfo>();
            if (!string.IsNullOrEmpty(SerialNumber)) {
                serialInfos.Add(new SerialNumberInfo("SD905", "RFID", SerialNumber));
            }
            return serialInfos;
        }

        /// <summary>
        /// Adds up to three entries, one for each of the boot-loader, application and
        /// script-package infos that is non-null; the boot-loader and script-package infos are only
        /// filled when the device is not in boot-kernel mode.
        /// </summary>
        protected override IList<VersionInfo> CreateVersionInfoCollection() {
            List<VersionInfo> versionInfos = new List<VersionInfo>();
            if (BootloaderVersionInfo != null) {
                versionInfos.Add(new VersionInfo("SD905", "RFID", BootloaderVersionInfo.BoardId, "Boot", BootloaderVersionInfo.FwVersion, "LD", "b70"));
            }
            if (ApplicationVersionInfo != null) {
                versionInfos.Add(new VersionInfo("SD905", "RFID", ApplicationVersionInfo.BoardId, "Appl", ApplicationVersionInfo.FwVersion, "LD", "o70"));
            }
            if (ScriptPackageVersionInfo != null) {
                versionInfos.Add(new VersionInfo("SD905", "RFID", ScriptPackageVersionInfo.BoardId, "Script", ScriptPackageVersionInfo.PackageVersion, ScriptPackageVersionInfo.PackagePrefix, "p70"));
            }
            return versionInfos;
        }


        /// <summary>
        /// Any exception from the alive query is swallowed, so a dead or unreachable device yields
        /// false instead of throwing.
        /// </summary>
        public override bool IsAlive() {
            bool ret = false;
            try {
                ret = GetAliveStatus();
            } catch { }
            return ret;
        }

        public SD905Bll4SubDevice Bll4Device {
            get { return _bll4Device; }
            private set { _bll4Device = value; }
        }

        /// <summary>
        /// Layers are added in the order transport, USB protocol with the message buffer size, then
        /// the security protocol only when secureComm is true.
        /// </summary>
        protected static CommunicationConfigCollection CreateCommConfigCollection(
            UsbDeviceInfo usbDeviceInfo, bool secureComm, int msgBufferSize) {
            CommunicationConfigCollection commCfgColl = new CommunicationConfigCollection();
            commCfgColl.Add(new UsbCommunicationConfig(usbDeviceInfo));
            commCfgColl.Add(new TorvoZoUsbDeviceProtocolConfig(msgBufferSize));
            if (secureComm) {
                commCfgColl.Add(new TorvoZoSecurityProtocolConfig());
            }
            return commCfgColl;
        }

        protected static Communication CreateCommunicationStack(
            UsbDeviceInfo usbDeviceInfo, bool secureComm, int msgBufferSize) {
            return CommunicationFactory.CreateCommunicationStack(
                CreateCommConfigCollection(usbDeviceInfo, secureComm, msgBufferSize));
        }

        /// <summary>
        /// applies a new communication stack on the device
        /// </summary>
        /// <param name="comm"></param>
        protected void ApplyNewCommunicationStack(Communication comm) {
            // A null stack is rejected before the lock, so the current stack is never torn down
            // for an invalid replacement.
            if (comm == null) {
                throw new ArgumentNullException("comm");
            }
            // Under the lock the old stack is disposed and the state set to Disconnected before
            // the new stack and a fresh sub-device are installed, so no command can run on a
            // half-replaced stack.
            lock (Synchronizer) {
                if (Communication != null) {
                    Communication.Dispose();
                    Communication = null;
                    _bll4Device = null;
                    SetConnectionState(ConnectionState.Disconnected);
                }
                // communication object must not be changed after that line
                Communication = comm;
                _bll4Device = new SD905Bll4SubDevice(this, this.Synchronizer);
            }
        }

        /// <summary>
        /// Chooses the USB target: with "(auto)" (compared ignoring case) the first serial from the
        /// enumeration is used with fixed vendor and product strings; if the enumeration is empty
        /// or the serial is not "(auto)", the UsbDeviceInfo from the config is used.
        /// </summary>
        private static Communication CreateCommunicationStack(SD905Config config) {
            if (config == null) {
                throw new ArgumentNullException("config");
            }
            Communication comm = null;
            // try to detect the device
            if (config.DeviceSerialNumber.Equals("(auto)", StringComparison.OrdinalIgnoreCase)) {
                string[] deviceSnList = UsbDeviceEnumerator.FindAllConnectedSD905();
                if (deviceSnList.Length > 0) {
                    UsbDeviceInfo usbDeviceInfo = new UsbDeviceInfo(
                        "1411",
                        "002B", deviceSnList[0]);
                    comm = CreateCommunicationStack(usbDeviceInfo, config.SecureCommunication, config.CommunicationBufferSize);
                }
            }
            if (comm == null) {
                comm = CreateCommunicationStack(config.UsbDeviceInfo, config.SecureCommunication, config.CommunicationBufferSize);
            }
            return comm;
        }

        /// <summary>
        /// With a config, a fresh stack replaces the current one on every Connect; without one the
        /// existing stack is reused. The nested locks in ApplyNewCommunicationStack and ConnectImpl
        /// are taken by the same thread, which C# lock allows.
        /// </summary>
        public override void Connect() {
            lock (Synchronizer) {
                if (MyConfig != null) {
                    Communication comm = CreateCommunicationStack(MyConfig);
                    ApplyNewCommunicationStack(comm);
                }
                ConnectImpl();
            }
        }

        /// <summary>
        /// Returns at once when already connected, so repeated calls do not reopen the stack.
        /// </summary>
        public override void ConnectImpl() {
            lock (Synchronizer) {
                if (ConnectionState == ConnectionState.Connected) {
                    return;
                }
                Trace.Trace.Write("SD905.ConnectImpl() entered", TraceLevel.Verbose, TraceGroup, "CDL");
                try {
                    Communication.Connect();
                    // Version information must be read before the BootKernel flag is checked
                    // below, because that flag comes from the application version info set here.
                    RefreshVersionInformation();
                    if (ApplicationVersionInfo.BootKernel != true) {
                        // The alive-message command is only sent when the device is not running
                        // its boot kernel.
                        DeactivateAliveMessage();
                    }
                    SetDeviceState(ApplicationVersionInfo.BootKernel);
                    SetConnectionState(ConnectionState.Connected);
                } catch (Exception e) {
                    Trace.Trace.WriteException("SD905.ConnectImpl(): Error when connecting to SD905", e, TraceGroup, "CDL");
                    Disconnect();
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, e);
                }
                Trace.Trace.Write(String.Format("SD905.ConnectImpl() finished - {0}", VersionString), TraceLevel.Info, TraceGroup, "CDL");
            }
        }

        /// <summary>
        /// Every exception is swallowed; if the transport's Disconnect throws, the device and
        /// connection states are left as they were.
        /// </summary>
        public override void Disconnect() {
            lock (Synchronizer) {
                try {
                    Communication.Disconnect();
                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                } catch { }
            }
        }

        /// <summary>
        /// Clears the stored version data first so values from a previous connection cannot survive
        /// a partial refresh.
        /// </summary>
        private void RefreshVersionInformation() {
            ClearVersionInformationMain();
            RefreshVersionInformationMain();
        }

        private void ClearVersionInformationMain() {
            ResetVersionInformation();
        }

        /// <summary>
        /// Boot-kernel mode is detected by the text "bootkernel" anywhere in the version string,
        /// ignoring case; in that mode the ID query is skipped and the ID stays empty.
        /// </summary>
        private void RefreshVersionInformationMain() {
            string version = GetVersionString();
            bool isBootKernel = version.ToLower().Contains("bootkernel");

            string id = string.Empty;
            if (!isBootKernel) {
                id = Bll4Device.GetId().ToString();
            }

            var extVersion = this.Bll4Device.CreateExtendedVersionInfo(version, id);
            var typeInfo = Bll4Device.CreateTypeInformation(version);

            this.ApplyVersionInformation(extVersion.DeviceType, extVersion.BoardId,
                extVersion.SerialNumber, extVersion.FwVersion, extVersion.VersionDate,
                version, typeInfo, extVersion.BootKernel);

            // Boot-loader and script-package version infos are only built outside boot-kernel
            // mode, each with the ID read above and a fixed date.
            if (!isBootKernel) {
                var bootloader = _bll4Device.CreateBootloaderVersionInfo("SD905", id, new System.DateTime(1970, 1, 1));
                this.BootloaderVersionInfo = bootloader;

                var scriptpackage = _bll4Device.CreateScriptPackageVersionInfo("SD905", id, new System.DateTime(1970, 1, 1));
                this.ScriptPackageVersionInfo = scriptpackage;
            }
        }

        /// <summary>
        /// Traces the outgoing bytes only when the CDL-Comm group is active at Verbose; a short
        /// write raises MessageWriteError and transport exceptions are wrapped with the same code.
        /// </summary>
        private void WriteCommunication(byte[] data, int length, int timeout) {
            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm",
                TraceLevel.Verbose)) {
                TraceCommOperation(">>> SD905.WriteComm()", data, length,
                    TraceLevel.Verbose, "CDL-Comm", "CDL");
            }
            try {
                int writeLen;
                Communication.Write(data, length, out writeLen, timeout);
                if (writeLen != length) {
                    throw new DeviceException(DeviceErrorCode.MessageWriteError);
                }
            } catch (TorvoZo.Communications.CommunicationException e) {
                throw new DeviceException(
                    DeviceErrorCode.MessageWriteError, e);
            }
        }

        /// <summary>
        /// Same as the overload above but writes length bytes starting at start in data.
        /// </summary>
        private void WriteCommunication(byte[] data, int start, int length, int timeout) {
            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm",
                TraceLevel.Verbose)) {
                TraceCommOperation(">>> SD905.WriteComm()", data, length,
                    TraceLevel.Verbose, "CDL-Comm", "CDL");
            }
            try {
                int writeLen;
                Communication.WriteOffset(data, start, length, out writeLen, timeout);
                if (writeLen != length) {
                    throw new DeviceException(DeviceErrorCode.MessageWriteError);
                }
            } catch (TorvoZo.Communications.CommunicationException e) {
                throw new DeviceException(
                    DeviceErrorCode.MessageWriteError, e);
            }
        }

        /// <summary>
        /// Reads one frame into a 2048-byte buffer and returns a copy trimmed to the bytes actually
        /// read; a read of zero bytes is reported as MessageReadError. Example: 12 bytes read gives
        /// a 12-byte array.
        /// </summary>
        private byte[] ReadCommunication(int timeout) {
            byte[] actualData = new byte[] { };
            try {
                byte[] buffer = new byte[2048];
                int readLen = 0;
                Communication.Read(ref buffer, buffer.Length, out readLen, timeout);
                if (readLen == 0) {
                    throw new DeviceException(DeviceErrorCode.MessageReadError);
                }
                actualData = new byte[readLen];
                Array.Copy(buffer, actualData, readLen);

                if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm",
                    TraceLevel.Verbose)) {
                    TraceCommOperation("<<< SD905.ReadComm()", buffer, readLen,
                        TraceLevel.Verbose, "CDL-Comm", "CDL");
                }

            } catch (TorvoZo.Communications.CommunicationException e) {
                throw new DeviceException(
                    DeviceErrorCode.MessageReadError, e);
            }
            return actualData;
        }

        /// <summary>
        /// One request and one reply under the lock: the write uses a fixed timeout of 500 and the
        /// read uses the caller's timeout. Errors are traced with the command name and rethrown
        /// unchanged.
        /// </summary>
        private byte[] SendCommand(string cmdName, byte[] command, int timeout) {
            byte[] response = null;
            lock (Synchronizer) {
                if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm",
                             TraceLevel.Verbose)) {
                    Trace.Trace.Write(
                        String.Format("SD905.{0} entered", cmdName),
                        TraceLevel.Verbose, "CDL-Comm", "CDL");
                }
                try {
                    WriteCommunication(command, command.Length, 500);
                    response = ReadCommunication(timeout);
                } catch (Exception e) {
                    Trace.Trace.Write(
                        String.Format("SD905.{0} error - {1}", cmdName, e.ToString()),
                        TraceLevel.Error, "CDL-Comm", "CDL");
                    throw;
                }
            }
            return response;
        }

        /// <summary>
        /// Keeps the low five bits and adds FunctionGroup1 when bit 0x40 is set. Example: 0x45
        /// gives 0x05 plus 32, which is 37; 0x05 gives 5.
        /// </summary>
        private byte ExtractDeviceTypeFromFunctionByte(byte functionbyte) {
            return (byte)((functionbyte & 0x1F) + 
                ((functionbyte & 0x40) != 0 ? Constants.FunctionGroup1 : 0));

        }

        /// <summary>
        /// HandleError
        /// Sets the error state if the error condition is detected and sets its related message.
        /// </summary>
        public void HandleError(byte[] errorMsg, string cmdName = "") {
            // Throws only when CreateException produced an exception; a NO_ERROR frame returns
            // normally and the caller carries on.
            DeviceException ex = CreateException(errorMsg, cmdName);
            if (ex != null) {
                Trace.Trace.WriteException("SD905.HandleError()", ex, "SD905", "CDL");
                throw ex;
            }
        }

        private DeviceException CreateException(byte[] errorMsg, string cmdName = "") {
            DeviceException errEx = null;
            //                            0    1     2      3             4          5
            // build Error Message frame: 2B | Len | 01 | CmdByte | Error code| 03
            //                            DevT       Message Type   Message Body
            StringBuilder sb = new StringBuilder();
            // Byte 3 holds the command byte and bytes 4 and 5 the error code, read with
            // BitConverter in the platform's byte order. On a little-endian host bytes 0x80 0x00
            // give 0x0080, which is NO_ERROR, and the method returns null.
            byte cmdByte = errorMsg[3];
            Error errCode = (Error)BitConverter.ToInt16(errorMsg, 4);
            switch (errCode) {
                // A pending operation becomes a MessageError; the format writes the command byte
                // as two hex digits, e.g. 0x05.
                case Error.OPERATION_PENDING:
                    sb.AppendFormat("SD905.HandleError(): Error OPERATION_PENDING on command 0x{0,02:X2}",
                            cmdByte);
                    errEx = new DeviceException(DeviceErrorCode.MessageError, sb.ToString());
                    break;
                case Error.NO_ERROR:
                    // Ack is not an error, so don't handle it here!
                    break;
                // Any other code, including values not named in Error, becomes a DeviceError
                // naming the code and the command byte, plus the command name when one was given.
                default:
                    if (String.IsNullOrEmpty(cmdName)) {
                        sb.AppendFormat("Error {0} on command 0x{1,02:X2}", errCode, cmdByte);
                    } else {
                        sb.AppendFormat("Error {0} on command 0x{1,02:X2} ({2})", errCode, cmdByte, cmdName);
                    }
                    errEx = new DeviceException(DeviceErrorCode.DeviceError, sb.ToString());
                    break;
            }
            return errEx;

        }

        /// <summary>
        /// Puts the device into flash-mode and waits for the following write-flash-request.
        /// </summary>
        public void EnterBoot() {
            Trace.Trace.Write("SD905.EnterBoot() entered", TraceLevel.Verbose, TraceGroup, "CDL");
            byte[] message = new byte[3];
            message[0] = 0x8B;
            message[1] = 0x05;
            // Bytes 0 and 1 are the same fixed header used by every flash command; byte 2 selects
            // the flash operation.
            message[2] = (byte)FlashCommand.EnterBoot;
            lock (Synchronizer) {
                byte[] response = SendCommand(/*cmdName:*/"EnterBoot", message, /*timeout:*/2000);
                // Only replies whose second byte is the error type are checked; any other reply is
                // taken as success.
                if (response[1] == (byte)Message.Error) {
                    HandleError(response, "EnterBoot");
                }
            }
        }

        /// <summary>
        /// This command will activate the new firmware.
        /// </summary>
        public void ExitBoot() {
            Trace.Trace.Write("SD905.ExitBoot() entered", TraceLevel.Verbose, TraceGroup, "CDL");
            byte[] message = new byte[3];
            message[0] = 0x8B;
            message[1] = 0x05;
            // Same frame as EnterBoot, differing only in the flash operation byte.
            message[2] = (byte)FlashCommand.ExitBoot;
            lock (Synchronizer) {
                byte[] response = SendCommand(/*cmdName:*/"ExitBoot", message, /*timeout:*/2000);
                if (response[1] == (byte)Message.Error) {
                    HandleError(response, "ExitBoot");
                }
            }
        }

        /// <summary>
        /// This command handles the loading boot data to the device with 'length' from 'dataBuffer' to 'address'
        /// The given array has to include the full data which is loaded to the device. 
        /// ATTENTION: There is NO checking between length and the given array!
        /// </summary>
        /// <param name="dataBuffer">Byte array with the data to load to the device.
        /// The position inside this array of the data which should be loaded equals the address inside the device.</param>
        /// <param name="address">Start address inside the byte array which should be loaded</param>
        /// <param name="length">Length of the data which has to be loaded</param>
        public void LoadBootData(byte[] dataBuffer, int address, int length) {
            if (dataBuffer == null) {
                throw new ArgumentNullException("dataBuffer");
            }
            // Frame layout: three header bytes, the address big-endian in bytes 3 to 6, the length
            // in byte 7 and the data from byte 8. Example: address 0x00012340 is sent as 00 01 23
            // 40.
            byte[] message = new byte[8 + length];
            message[0] = 0x8B;
            message[1] = 0x05;
            message[2] = (byte)FlashCommand.SendRecord;
            message[3] = (byte)(address >> 24);
            message[4] = (byte)(address >> 16);
            message[5] = (byte)(address >> 8);
            message[6] = (byte)address;
            // Length is sent as one byte, so only its low eight bits are carried, while length
            // bytes are copied.
            message[7] = (byte)length;
            // The address is also the offset into dataBuffer, so the buffer must hold the image at
            // device addresses; an address plus length past the end of the buffer makes Array.Copy
            // throw.
            Array.Copy(dataBuffer, address, message, 8, length);
            lock (Synchronizer) {
                byte[] response = SendCommand(/*cmdName:*/"WriteFlash", message, /*timeout:*/3000);
                if (response[1] == (byte)Message.Error) {
                    HandleError(response, "WriteFlash");
                }
            }
        }

        /// <summary>
        /// returns the alive status
        /// </summary>
        /// <returns></returns>
        public bool GetAliveStatus() {
            // The reply is not inspected: the result is true whenever the exchange completes, and
            // any failure surfaces as an exception.
            byte[] message = new byte[2];
            message[0] = 0xAB;
            message[1] = 0x07;
            SendCommand(/*cmdName:*/"GetAlive", message, /*timeout:*/2000);
            return true;
        }

        public void DeactivateAliveMessage() {
            byte[] message = new byte[4];
            message[0] = 0xAB;
            message[1] = 0x07;
            message[2] = 0x00;
            message[3] = 0x00;
            // The first reply byte is dropped so the remaining bytes can be checked by the
            // sub-device's CheckResponse, which is assumed to throw on a bad reply.
            byte[] response = SendCommand(/*cmdName:*/"DeactivateAliveMessage", message, /*timeout:*/2000);

            // remove the first byte and check the response code
            byte[] respBuffer = new byte[response.Length - 1];
            Array.Copy(response, 1, respBuffer, 0, response.Length - 1);
            Bll4Device.CheckResponse(respBuffer);
        }

        /// <summary>
        /// Bytes 2 onward are read as ASCII with trailing NUL bytes trimmed, and replies shorter
        /// than 15 bytes are rejected. If an error frame carries NO_ERROR, HandleError returns and
        /// the empty string is returned.
        /// </summary>
        public string GetFirmwareVersion() {
            string fwversion = String.Empty;
            byte[] message = new byte[3];
            message[0] = 0x2B;
            message[1] = (byte)(Message.FullProgramVersion);
            message[2] = 0x04;
            byte[] response = SendCommand("GetFullProgramVersion", message, 2000);
            if (response[1] == (byte)Message.Error) {
                HandleError(response, "GetFullProgramVersion");
            } else if (response[1] == (byte)Message.FullProgramVersion) {
                if (response.Length < 15) {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                fwversion = System.Text.Encoding.ASCII.GetString(
                    response, 2, response.Length - 2);
                fwversion = fwversion.TrimEnd('\0');
            } else {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
            return fwversion;
        }

        /// <summary>
        /// Same request as GetFirmwareVersion with a different selector byte and a minimum reply
        /// length of 10.
        /// </summary>
        public string GetBootKernelVersion() {
            string fwversion = String.Empty;
            byte[] message = new byte[3];
            message[0] = 0x2B;
            message[1] = (byte)(Message.FullProgramVersion);
            message[2] = 0x10;
            byte[] response = SendCommand("GetFullProgramVersion", message, 2000);
            if (response[1] == (byte)Message.Error) {
                HandleError(response, "GetFullProgramVersion");
            } else if (response[1] == (byte)Message.FullProgramVersion) {
                if (response.Length < 10) {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                fwversion = System.Text.Encoding.ASCII.GetString(
                    response, 2, response.Length - 2);
                fwversion = fwversion.TrimEnd('\0');
            } else {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
            return fwversion;
        }

        /// <summary>
        /// Same request again with its own selector byte; the date comes back as ASCII text, not as
        /// a parsed value.
        /// </summary>
        public string GetBootKernelDate() {
            string fwversion = String.Empty;
            byte[] message = new byte[3];
            message[0] = 0x2B;
            message[1] = (byte)(Message.FullProgramVersion);
            message[2] = 0x11;
            byte[] response = SendCommand("GetFullProgramVersion", message, 2000);
            if (response[1] == (byte)Message.Error) {
                HandleError(response, "GetFullProgramVersion");
            } else if (response[1] == (byte)Message.FullProgramVersion) {
                if (response.Length < 10) {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                fwversion = System.Text.Encoding.ASCII.GetString(
                    response, 2, response.Length - 2);
                fwversion = fwversion.TrimEnd('\0');
            } else {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
            return fwversion;
        }

        /// <summary>
        /// The value comes from bytes 2 and 3, passed through DeviceHelper.ReverseByteOrder before
        /// conversion to UInt16 and cast to the ReadUnit flags; a reply shorter than 4 bytes is
        /// rejected.
        /// </summary>
        public Bll4.ReadUnit GetReadUnits() {
            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
            byte[] message = new byte[3];
            message[0] = 0x2B;
            message[1] = (byte)(Message.FullProgramVersion);
            message[2] = 0x03;
            byte[] response = SendCommand("GetFullProgramVersion", message, 2000);
            if (response[1] == (byte)Message.Error) {
                HandleError(response, "GetFullProgramVersion");
            } else if (response[1] == (byte)Message.FullProgramVersion) {
                if (response.Length < 4) {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                readUnit = (Bll4.ReadUnit)BitConverter.ToUInt16(
                    DeviceHelper.ReverseByteOrder(response, 2, 2),0);
            } else {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
            return readUnit;
        }

        /// <summary>
        /// BitConverter reads eight bytes from offset 2, so the reply needs at least 10 bytes,
        /// which the check below enforces.
        /// </summary>
        public ulong GetUniqueId() {
            ulong unique = 0;
            byte[] message = new byte[2];
            message[0] = 0x2B;
            message[1] = (byte)(Message.UniqueId);
            byte[] response = SendCommand("GetUniqueId", message, 2000);
            if (response[1] == (byte)Message.Error) {
                HandleError(response, "GetUniqueId");
            } else if (response[1] == (byte)Message.UniqueId) {
                if (response.Length < 10) {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                unique = BitConverter.ToUInt64(response, 2);
            } else {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
            return unique;
        }

        /// <summary>
        /// reads the device description. should be called after Connect()
        /// </summary>
        /// <returns></returns>
        public string GetXmlData() {
            // The description may span several reply frames, which are collected here in order.
            System.Text.StringBuilder xml = new System.Text.StringBuilder();
            byte[] message = new byte[2];
            message[0] = 0x2B;
            message[1] = (byte)Message.XmlData;
            byte[] response = null;
            lock (Synchronizer) {
                if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm",
                             TraceLevel.Verbose)) {
                    Trace.Trace.Write(
                        "SD905.GetXmlData entered",
                        TraceLevel.Verbose, "CDL-Comm", "CDL");
                }
                try {
                    // One request is written and then frames are read until one arrives whose byte
                    // 2 is 0x00; each frame's text starts at byte 3.
                    WriteCommunication(message, message.Length, 500);
                    do {
                        response = ReadCommunication(2000);
                        if (response[1] == (byte)Message.Error) {
                            // Error frames are turned into an exception directly rather than
                            // through HandleError, so the loop ends on the first error frame.
                            throw CreateException(response, "GetXmlData");
                        } else if (response[1] == (byte)Message.XmlData) {
                            if (response.Length < 3) {
                                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                            }
                            string text = Encoding.ASCII.GetString(
                                response, 3, response.Length - 3);
                            xml.Append(text);
                        } else {
                            throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
                        }
                    } while (response[1] == (byte)Message.XmlData && response[2] != 0x00);
                } catch (Exception e) {
                    Trace.Trace.Write(
                        String.Format("SD905.GetXmlData() error - {0}", e.ToString()),
                        TraceLevel.Error, "SD905", "CDL");
                    throw;
                }
            }
            return xml.ToString();
        }

        /// <summary>
        /// Reads the device description
        /// Must be called after Connect()
        /// </summary>
        /// <returns></returns>
        public string GetVersionString() {
            // The request uses the GetVersion command code, but the reply is expected with the
            // Version message type, which has a different value.
            string version = String.Empty;
            byte[] message = new byte[2];
            message[0] = 0x2B;
            message[1] = (byte)DeviceCommand.GetVersion;
            byte[] response = SendCommand("GetVersion", message, 2000);
            if (response[1] == (byte)Message.Error) {
                HandleError(response, "GetVersion");
            } else if (response[1] == (byte)Message.Version) {
                // A reply shorter than 4 bytes is rejected; otherwise the text from byte 2 on is
                // ASCII with trailing NUL bytes removed.
                if (response.Length < 4) {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                version = System.Text.Encoding.ASCII.GetString(
                    response, 2, response.Length - 2);
                version = version.TrimEnd('\0');
            } else {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
            Trace.Trace.Write(String.Format("SD905.GetVersion() finished - {0}", version), 
                TraceLevel.Verbose, "SD905", "CDL");
            return version;
        }

        /// <summary>
        /// Disconnects and drops the sub-device only on the first explicit dispose; base.Dispose
        /// always runs, even if the disconnect throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (!Disposed) {
                    if (disposing) {
                        Disconnect();
                        _bll4Device = null;
                    }
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// send a BLL4 command straight from the SPU
        /// </summary>
        /// <param name="message">BLL4-Message</param>
        public byte[] SendMessage(byte[] message, int length, int timeout) {
            // The caller's message gets one leading byte on the way out, and the first byte of the
            // reply is stripped on the way back, so callers see BLL4 frames without that framing
            // byte.
            if (message == null) {
                throw new ArgumentNullException("bll4Command");
            }
            byte[] response = null;
            byte[] buffer = new byte[length + 1];
            buffer[0] = 0x2B;
            Array.Copy(message, 0, buffer, 1, length);
            lock (Synchronizer) {
                WriteCommunication(buffer, buffer.Length, 
                    500);
                byte[] tmp = ReadCommunication(timeout);
                // The reply must hold at least one byte; ReadCommunication never returns an empty
                // array, so this subtraction does not go negative.
                response = new byte[tmp.Length - 1];
                Array.Copy(tmp, 1, response, 0, tmp.Length - 1);
            }
            return response;
        }

        /// <summary>
        /// Both acknowledgement methods do nothing.
        /// </summary>
        public void ReadAck() { }

        public void WriteAck() { }

        /// <summary>
        /// short-cut for BLL4 version query commands. get version or serial-no.
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public string GetStatusInfo(Bll4.StatusCmdOption option) {
            // Forwards to the sub-device, which must exist, so this needs a stack created by the
            // Communication constructor or by Connect.
            return _bll4Device.GetStatusInfo(option);
        }

        public Bll4.SioVersionInfo GetNewVersionInfo(Bll4.NewVersionRequest request) {
            return _bll4Device.GetNewVersionInfo(request);
        }

        /// <summary>
        /// Get last change date of the device data
        /// </summary>
        /// <returns>Current change date</returns>
        public string GetChangeDate() {
            return _bll4Device.GetStatusInfo(Bll4.StatusCmdOption.ChangeDate);
        }

        /// <summary>
        /// Get the device ID.
        /// Important to check the link between board and key-detector.
        /// </summary>
        /// <returns>Device ID</returns>
        public uint GetKeyDetectorId() {
            return _bll4Device.GetId();
        }

        /// <summary>
        /// Builds the version request itself and sends it through SendMessage instead of forwarding
        /// to the sub-device like GetNewVersionInfo.
        /// </summary>
        public Bll4.SioVersionInfo GetNewVersionInfo2(Bll4.NewVersionRequest request) {
            Bll4.SioVersionInfo versionInfo = new Bll4.SioVersionInfo();
            byte[] buffer = new byte[2];
            buffer[0] = 0x0A; // = BLL4 V3
            buffer[1] = (byte)request; // Request: 0x01 = Board, 0x02 = Application
            lock (Synchronizer) {
                byte[] response = SendMessage(buffer, buffer.Length,
                    2000);
                // The reply has its framing byte already removed by SendMessage, so response[0] is
                // the echoed request code and must match it.
                Bll4Device.CheckResponse(response);
                if (response[0] != 0x0A) {  // = BLL4 V3
                    throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
                }
                // At least six bytes are required before the reply is parsed into a
                // SioVersionInfo.
                if (response.Length <= 5) {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }

                versionInfo = new Bll4.SioVersionInfo(response);
            }          
            return versionInfo;
        }

        /// <summary>
        /// Values of the second byte of device replies, which every command checks; some of them
        /// are also used as request codes.
        /// </summary>
        private enum Message : int {
            Ack = 0x01,
            Error = 0x03,
            Version = 0x2D,
            FullProgramVersion = 0x53,
            UtilisationInfo = 0x69,
            UniqueId = 0x68,
            XmlData = 0xED
        }

        /// <summary>
        /// error string and codes
        /// extension for bus read/write error messages
        /// </summary>
        public enum Error : int {
            OPERATION_PENDING = 1,
            INVALID_FORMAT = 3,
            NO_ENTER_BOOT = 6,
            NO_ERROR = 0x0080,
            INVALID_ADDRESS = 0x8C,
            INVALID_PARAMETER = 0x8E,
            INVALID_COMMAND = 0x9E
        }

        #region local constants

        /// <summary>
        /// Only FunctionGroup1 is used in this class, in ExtractDeviceTypeFromFunctionByte.
        /// </summary>
        private static class Constants {
            public const byte DeviceTypeUnknown = 0;
            public const byte DeviceTypeSD905 = 11;
            public const byte FunctionGroup0 = 0;
            public const byte FunctionGroup1 = 32;
            public const byte RequestAck = 128;
        }

        /// <summary>
        /// GetAliveStatus and ActivateAliveMsg share the same value, so they cannot be told apart
        /// when converted back from a byte.
        /// </summary>
        public enum DeviceCommand : byte {
            Flash = 0x05,
            GetAliveStatus = 0x07,
            ActivateAliveMsg = 0x07,
            GetNewVersion = 0x0A,
            GetVersion = 0x2C,
            GetFullProgramVersion = 0x53,
            GetUniqueId = 0x68,
            GetXmlData = 0xED
        }

        /// <summary>
        /// Value placed in byte 2 of each flash frame by EnterBoot, ExitBoot and LoadBootData.
        /// </summary>
        internal enum FlashCommand : int {
            EnterBoot = 0x00,
            ExitBoot = 0x02,
            SendRecord = 0x05
        }
        #endregion

    }
}
