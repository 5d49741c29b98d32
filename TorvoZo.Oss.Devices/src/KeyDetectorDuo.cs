/*
 * Controls a KeyDetector DUO reader and can also build its own serial stack from a
 * KeyDetectorDuoConfig. When a config is present, Connect creates a fresh stack, auto-detecting
 * the port if asked. It swaps the stack in through ApplyNewCommunicationStack, which disposes the
 * old stack and recreates _msgComm and the Bll4 helper. ConnectImpl then opens the port and reads
 * version, change date, full version and, outside boot mode, the device id. Commands are byte
 * arrays headed by a DeviceCommand character, sent under the Synchronizer lock that Bll4 shares,
 * and checked for an 'F' error reply; boot data travels over a separate raw link.
 */
using System;
using System.Threading;
using System.IO.Ports;
using System.Globalization;
using System.Diagnostics;
using System.Collections.Generic;

using TorvoZo.Communications;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Every exchange with the hardware, here and inside the Bll4 helper, is serialized on the
    /// inherited Synchronizer.
    /// </summary>
    public class KeyDetectorDuo : BaseDevice
    {
        protected enum ReadingMode : int
        {
            Polling = 0,
            AutoAnswer = 1,
        }

        /// <summary>
        /// ASCII characters used as the first request byte. The GetStatus and GetInputPortStatus
        /// replies echo them back, and the readers check the echo.
        /// </summary>
        private enum DeviceCommand : int
        {
            SetOutputPort = 'B',
            GetStatus = 'S',
            SetBuzzer = 'T',
            SetLight = 'U',
            GetInputPortStatus = 'W',
            EnterBoot = 'a',
        }

        public enum StatusRequest : int
        {
            ChangeDate = 1,
            FullProgramVersion = 4,
            ProgramVersion = 0
        }

        public enum SoundControl : int
        {
            Off = 0,
            On = 1
        }

        public enum LightColor : int
        {
            Orange = 0,
            Green = 1,
            Red = 2,
            Off = 15
        }

        /// <summary>
        /// Two-state patterns for SetLightFlashing, sent unchanged as the second command byte.
        /// </summary>
        public enum LightControl : int
        {
            OrangeOrange = 0,
            GreenGreen = 1,
            RedRed = 2,
            GreenRed = 3,
            GreenOrange = 4,
            RedOrange = 5,
            OffRed = 6,
            OffGreen = 7,
            OffOrange = 8,
            Off = 0x0F
        }

        /// <summary>
        /// Bll4 helper used only for the id query. It is rebuilt whenever a new stack is applied.
        /// </summary>
        private Bll4 _bll4Device = null;
        public Bll4 Bll4Device
        {
            get
            {
                return _bll4Device;
            }
        }

        /// <summary>
        /// Link for normal commands. It is replaced together with _bll4Device and stays null until
        /// a stack exists.
        /// </summary>
        private KeyDetectorDuoIO _msgComm = null;
        /// <summary>
        /// Raw link for boot data. It is non-null only between SwitchCommunication(true) and
        /// SwitchCommunication(false).
        /// </summary>
        private KeyDetectorDuoIO _msgCommDownload = null;

        private KeyDetectorDuo()
            : base()
        {
            // Do not use this c'tor!
        }

        public KeyDetectorDuo(Communication comm)
            : base(comm)
        {
            _msgComm = new KeyDetectorDuoIO(comm);
            _bll4Device = new Bll4((IBll4MessageCommunication)new KeyDetectorDuoIO(comm), Synchronizer);
        }

        /// <summary>
        /// Leaves _msgComm and _bll4Device null. They are created only when Connect applies a stack
        /// built from the config.
        /// </summary>
        public KeyDetectorDuo(DeviceConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// The cast gives null when no config is stored, and Connect then skips building a stack.
        /// </summary>
        private KeyDetectorDuoConfig MyConfig
        {
            get
            {
                return (KeyDetectorDuoConfig)this.DeviceConfig;
            }
        }

        /// <summary>
        /// Builds serial settings of 19200 baud, no parity, 8 data bits, 1 stop bit and XON/XOFF,
        /// plus the key detector protocol layer. The port name is upper-cased first, so a null name
        /// throws NullReferenceException.
        /// </summary>
        static private CommunicationConfigCollection CreateCommConfigCollection(string portName)
        {
            SerialCommunicationConfig serialCommConfig = new SerialCommunicationConfig(
                portName.ToUpperInvariant(),
                EBaudrate.Baudrate19200,
                EParity.NoParity,
                EDataBits.EightDataBits,
                EStopBits.OneStopBit,
                EFlowControl.XonXoffFlowControl);

            TorvoZoKeyDetectorProtocolConfig protocolConfig = new TorvoZoKeyDetectorProtocolConfig(0, 1, EKeyDetectorFunctionLevel.FunctionLevelHandleAck);
            return new CommunicationConfigCollection { serialCommConfig, protocolConfig };
        }

        protected static Communication CreateCommunicationStack(string portName)
        {
            return CommunicationFactory.CreateCommunicationStack(CreateCommConfigCollection(portName));
        }

        /// <summary>
        /// In device configuration is a new communication stack has changed -> call this method
        /// </summary>
        protected void ApplyNewCommunicationStack(Communication comm)
        {
            if (comm == null)
            {
                throw new ArgumentNullException("comm");
            }

            // When a new communication stack is applied, the device needs
            // to be disconnected.
            lock (Synchronizer)
            {
                // The old stack is disposed and every object built on it is dropped before the new
                // ones exist, so no command can reach a disposed link. Setting Disconnected makes
                // the next ConnectImpl run its full sequence rather than return early.
                if (Communication != null)
                {
                    Communication.Dispose();
                    Communication = null;
                    SetConnectionState(ConnectionState.Disconnected);

                    _msgComm = null;
                    _bll4Device = null;
                }

                Communication = comm;

                // Bll4 gets its own IO object over the same stack but shares Synchronizer, so its
                // traffic is serialized with the commands here.
                _msgComm = new KeyDetectorDuoIO(comm);
                _bll4Device = new Bll4((IBll4MessageCommunication)new KeyDetectorDuoIO(comm), Synchronizer);
            }
        }

        /// <summary>
        /// Apply the given configuration parameters.
        /// </summary>
        /// <param name="config"></param>
        /// <exception cref="System.ArgumentNullException">Parameter config is null.</exception>
        /// <exception cref="System.InvalidOperationException">Parameter config is no key detector DUO configuration.</exception>
        public override void ApplyConfig(DeviceConfig config)
        {
            // Rejects null and any config that is not a KeyDetectorDuoConfig before
            // base.ApplyConfig sees it.
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
            if (!(config is KeyDetectorDuoConfig))
            {
                throw new InvalidOperationException("no appropriate device config");
            }

            base.ApplyConfig(config);
        }

        /// <summary>
        /// Close communication line to the device.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disconnects only on the first explicit dispose. base.Dispose sits in finally, so
                // it still runs if disconnecting throws.
                if (!this.Disposed)
                {
                    if (disposing)
                    {
                        this.Disconnect();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override string TraceGroup
        {
            get
            {
                return "KDDuo";
            }
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            return new DeviceTypeInformation("KeyDetector DUO", "Main", "KDDuo");
        }

        protected override System.Collections.Generic.IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> serialNumberInfoCollection = new List<SerialNumberInfo>();

            // SerialNumber stays empty after a boot-mode connect, so such a device reports no
            // serial entry.
            if (string.IsNullOrEmpty(SerialNumber) == false)
            {
                serialNumberInfoCollection.Add(new SerialNumberInfo("KeyDetector DUO", "RFID", SerialNumber));
            }

            return serialNumberInfoCollection;
        }

        protected override System.Collections.Generic.IList<VersionInfo> CreateVersionInfoCollection()
        {
            List<VersionInfo> versionInfoCollection = new List<VersionInfo>();

            // NOTE: Boot sw not supported
            if (Version != new System.Version(0, 0, 0))
            {
                // Only added when Version is not 0.0.0.
                versionInfoCollection.Add(new VersionInfo("KeyDetector DUO", "RFID", BoardId, "Appl", Version, "KM", "o70"));
            }

            return versionInfoCollection;
        }

        /// <summary>
        /// The key detector id is a uint so we use it.
        /// </summary>
        public override ulong CreateUniqueID()
        {
            // Widens the 32-bit id to ulong. This queries the device, so it needs an applied and
            // working stack.
            return GetKeyDetectorId();
        }

        /// <summary>
        /// A null or empty reply throws MessageNoResponse. A reply of two or more bytes starting
        /// with 'F' carries its error code in byte 1 and throws unless that code is NoError. Any
        /// other reply passes untouched.
        /// </summary>
        private void CheckResponse(byte[] response)
        {
            if ((response == null) || (response.Length == 0))
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            else if (IsErrorMessage(response) == true)
            {
                KeyDetectorDuoErrorCode errorCode = (KeyDetectorDuoErrorCode)response[1];
                if (errorCode != KeyDetectorDuoErrorCode.NoError)
                {
                    throw new KeyDetectorDuoDeviceException(errorCode);
                }
            }
        }

        /// <summary>
        /// Used for raw download replies, which must be exactly 'O', 'K', CR, LF. Every other reply
        /// throws.
        /// </summary>
        private static void CheckRawResponse(byte[] response)
        {
            if ((response == null) || (response.Length == 0))
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            else if (response.Length == 4 &&
                     response[0] == 'O' && 
                     response[1] == 'K' &&
                     response[2] == 0x0D &&
                     response[3] == 0x0A)
            {
                // expected successful termination
                return;
            }

            throw new KeyDetectorDuoDeviceException("KeyDetectorDuoDeviceException");
        }

        private bool IsErrorMessage(byte[] msg)
        {
            return ((msg != null) &&
                    (msg.Length > 1) &&
                    (msg[0] == (byte)'F'));
        }

        /// <summary>
        /// Error-checks the reply and then discards it, for commands whose answer carries no data.
        /// </summary>
        private void Command(byte[] command)
        {
            Command(command, /* default timeout */ 1000);
        }

        private void Command(byte[] command, int timeout)
        {
            byte[] response = _msgComm.SendMessage(command, command.Length, timeout);
            CheckResponse(response);
        }

        /// <summary>
        /// Returns the checked reply to the caller, with a 2500 ms default for queries.
        /// </summary>
        private byte[] CommandDirect(byte[] command)
        {
            return CommandDirect(command, /* default timeout */ 2500);
        }

        private byte[] CommandDirect(byte[] command, int timeout)
        {
            byte[] response = _msgComm.SendMessage(command, command.Length, timeout);
            CheckResponse(response);

            return response;
        }

        private void DownloadCommand(byte[] command)
        {
            DownloadCommand(command, /* default timeout */ 2500);
        }

        /// <summary>
        /// Needs _msgCommDownload from SwitchCommunication(true). While it is null, this throws
        /// NullReferenceException.
        /// </summary>
        private void DownloadCommand(byte[] command, int timeout)
        {
            byte[] response = _msgCommDownload.SendMessageRaw(command, command.Length, timeout);
            CheckRawResponse(response);
        }

        internal void InitBll4()
        {
        }

        /// <summary>
        /// Any exception from the probe, including one from a missing stack, gives false.
        /// </summary>
        public override bool IsAlive()
        {
            bool alive = false;
            try
            {
                GetStatusInfo(StatusRequest.ProgramVersion);
                alive = true;
            }
            catch
            {
                alive = false;
            }
            return alive;
        }


        /// <summary>
        /// For "(auto)", in any case, the detector is given every name from SerialPort.GetPortNames
        /// together with "COM1". If detection returns null or empty, the code falls back to
        /// config.PortName, so "(auto)" itself is used as the port name. A null PortName throws
        /// NullReferenceException at the Equals call.
        /// </summary>
        private static Communication CreateCommunicationStack(KeyDetectorDuoConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            Communication comm = null;

            // check if we should auto-detect the port
            if (config.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase))
            {
                string newPortName = DeviceDetector.DetectKeyDetectorDuoDevicePort(SerialPort.GetPortNames(), "COM1");
                if (string.IsNullOrEmpty(newPortName) == false)
                {
                    comm = CreateCommunicationStack(newPortName);
                }
            }

            // see if we got a new communication stack
            if (comm == null)
            {
                comm = CreateCommunicationStack(config.PortName);
            }

            return comm;
        }

        #region BaseDevice implementations

        public override void Connect()
        {
            lock (Synchronizer)
            {
                // A stack is rebuilt on every call with a config, even when already connected. The
                // old link is disposed and the state set to Disconnected, so ConnectImpl then
                // reconnects from scratch.
                if (this.MyConfig != null)
                {
                    Communication newComm = CreateCommunicationStack(this.MyConfig);
                    ApplyNewCommunicationStack(newComm);
                }

                // Without a config, the current stack is used as is.
                ConnectImpl();
            }
        }

        /// <summary>
        /// Open serial port communication with device and read general device data.
        /// </summary>
        /// <exception cref="TorvoZo.Oss.Devices.DeviceException">ConnectError</exception>
        public override void ConnectImpl()
        {
            // The lock is re-entrant, so calling this from Connect, and the nested locks in
            // GetStatusInfo and Bll4, do not block this thread.
            lock (Synchronizer)
            {
                if (this.ConnectionState == ConnectionState.Connected)
                {
                    // do not connect twice!
                    return;
                }

                Trace.Write("KeyDetectorDuo.Connect() entered", TraceLevel.Verbose, "KDDuo", "CDL");

                try
                {
                    Communication.Connect();

                    // ask for program version string
                    string version = GetStatusInfo(StatusRequest.ProgramVersion);
                    // Example: "V1.2.3" splits into "", "1", "2", "3", and parts 1 to 3 give
                    // version 1.2.3. Fewer parts or non-numeric parts throw, and the whole connect
                    // fails.
                    string[] parts = version.Split(new char[] { 'V', '.' });
                    System.Version swVersion = new System.Version(
                        int.Parse(parts[1], CultureInfo.InvariantCulture),
                        int.Parse(parts[2], CultureInfo.InvariantCulture),
                        int.Parse(parts[3], CultureInfo.InvariantCulture));

                    // ask for change date string
                    string changedate = GetStatusInfo(StatusRequest.ChangeDate);
                    // The parts are read as year, month and day, in that order.
                    string[] dateParts = changedate.Split(new char[] { '-' });
                    DateTime changeDate = new DateTime(
                        int.Parse(dateParts[0], CultureInfo.InvariantCulture),
                        int.Parse(dateParts[1], CultureInfo.InvariantCulture),
                        int.Parse(dateParts[2], CultureInfo.InvariantCulture));

                    // ask for full software version string which includes
                    // - project name and major version
                    // - working mode [host, boot loader]
                    string fullVersion = GetStatusInfo(StatusRequest.FullProgramVersion);
                    // Both this check and the B70 test below ignore case.
                    if (fullVersion.StartsWith("VKM", StringComparison.OrdinalIgnoreCase) == false)
                    {
                        throw new DeviceException("physical device is not a 'KeyDetector DUO' device!");
                    }

                    // In boot mode the id query is skipped and the device id stays empty.
                    bool bootKernel = fullVersion.EndsWith("B70", StringComparison.OrdinalIgnoreCase);

                    string uniqueDeviceId = string.Empty;
                    if (bootKernel == false)
                    {
                        uniqueDeviceId = GetKeyDetectorId().ToString(CultureInfo.InvariantCulture);
                    }

                    // debug
                    string fullInfo = version + " / " + changedate + " / KDDUO / " + fullVersion;
                    if (bootKernel == true)
                    {
                        fullInfo += " / Bootkernel";
                    }

                    DeviceTypeInformation newTypeInfo = CreateTypeInformation();

                    ApplyVersionInformation(
                        "KeyDetector DUO",
                        "SD589",
                        uniqueDeviceId,
                        swVersion,
                        changeDate,
                        fullInfo,
                        newTypeInfo,
                        bootKernel);

                    // report successful connection
                    SetDeviceState(bootKernel);
                    SetConnectionState(ConnectionState.Connected);
                }
                catch (Exception ex)
                {
                    // Any failure closes the port and is rethrown as DeviceConnectError, so the
                    // state never reaches Connected on a partial read.
                    Communication.Disconnect();
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
                }

                Trace.Write("KeyDetectorDuo.Connect() finished", TraceLevel.Verbose, "KDDuo", "CDL");
            }
        }

        /// <summary>
        /// Close serial port connection to key detector device.
        /// </summary>
        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                // If Communication.Disconnect throws, or Communication is null, the state updates
                // are skipped and the exception is swallowed.
                try
                {
                    Communication.Disconnect();

                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                }
                catch { }
            }
        }

        #endregion BaseDevice implementations

        #region IKeyDetector Members

        #region quering device informateion

        /// <summary>
        /// Get device info as XML string.
        /// </summary>
        public string GetXmlData()
        {
            // Callers always get null.
            return null;
        }

        /// <summary>
        /// Get the program version status information.
        /// </summary>
        public string GetStatusInfo()
        {
            return GetStatusInfo(StatusRequest.ProgramVersion);
        }

        /// <summary>
        /// Get extra status information.
        /// </summary>
        /// <param name="request"></param>
        public string GetStatusInfo(StatusRequest request)
        {
            string info = string.Empty;

            // The request is two bytes: the GetStatus code followed by the StatusRequest value.
            byte[] cmd = new byte[2];
            cmd[0] = (byte) DeviceCommand.GetStatus;
            cmd[1] = (byte)request;

            lock (Synchronizer)
            {
                byte[] response = CommandDirect(cmd);
                // Reading response[0] before the length check is fine, because CommandDirect has
                // already rejected null and empty replies.
                if (response[0] != (byte) DeviceCommand.GetStatus)
                {
                    throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
                }
                else if (response.Length <= 1)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }

                // Skips the echoed command byte and decodes the rest as ASCII.
                info = System.Text.Encoding.ASCII.GetString(response, 1, response.Length - 1);
            }

            return info;
        }

        /// <summary>
        /// Get software version.
        /// </summary>
        public string GetVersion()
        {
            return GetStatusInfo(StatusRequest.ProgramVersion);
        }

        /// <summary>
        /// Get software change date.
        /// </summary>
        public string GetChangeDate()
        {
            return GetStatusInfo(StatusRequest.ChangeDate);
        }

        /// <summary>
        /// Unique key detector serial number.
        /// </summary>
        public uint GetKeyDetectorId()
        {
            // Throws NullReferenceException while no stack has been applied, for example after the
            // config constructor and before Connect.
            return _bll4Device.GetId();
        }

        #endregion quering device informateion

        public void SetSound(SoundControl soundCtrl)
        {
            Trace.Write("KeyDetectorDuo.SetSound() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            byte[] cmd = new byte[2];
            cmd[0] = (byte)DeviceCommand.SetBuzzer;
            cmd[1] = (byte)soundCtrl;

            lock (Synchronizer)
            {
                Command(cmd);
            }
        }

        public void SetSound(int duration)
        {
            // Passes the whole duration as on-time and zero as off-time.
            SetSound(duration, /* onTime (duration),off (0) */ duration, 0);
        }


        /// <summary>
        /// Times are in milliseconds, sent in 100 ms units. Durations of 1 to 99 become 100 and are
        /// sent as 1. 2550 is sent as 25, and the limit 25500 as 255, the largest byte.
        /// </summary>
        public void SetSound(int duration, int onTime, int offTime)
        {
            if (duration <= 0)
            {
                throw new System.ArgumentException("duration must not be zero!", "duration");
            }
            else if (duration > 25500)
            {
                throw new System.ArgumentException("duration exceeds maximum value of about 25 seconds!", "duration");
            }

            Trace.Write("KeyDetectorDuo.SetSound() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            if (duration < 100 /* ms */)
            {
                duration = 100 /* ms */;
            }

            byte[] cmd = new byte[5];
            cmd[0] = (byte)DeviceCommand.SetBuzzer;
            // Always switches the buzzer on, the same value as SoundControl.On.
            cmd[1] = (byte)1;
            cmd[2] = (byte)(duration / 100);
            cmd[3] = (byte)(onTime / 100);
            cmd[4] = (byte)(offTime / 100);

            lock (Synchronizer)
            {
                Command(cmd);

                // sound command is deferred
                Thread.Sleep(duration);
            }
        }

        public void SetLight(LightColor color)
        {
            Trace.Write("KeyDetectorDuo.SetLight() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            byte[] cmd = new byte[2];
            cmd[0] = (byte)DeviceCommand.SetLight;
            cmd[1] = (byte)color;

            lock (Synchronizer)
            {
                Command(cmd);
            }
        }

        public void SetLightFlashing(LightControl color /* toggled */, int pulse, int pause)
        {
            // Sends a zero duration byte, and no wait follows.
            SetLightFlashing(color, 0, pulse, pause);
        }

        /// <summary>
        /// Uses the same 100 ms units as SetSound. Only the upper bound of duration is checked.
        /// </summary>
        public void SetLightFlashing(LightControl color /* toggled */, int duration, int pulse, int pause)
        {
            if (duration > 25500)
            {
                throw new System.ArgumentException("duration exceeds maximum value of about 25 seconds!", "duration");
            }

            Trace.Write("KeyDetectorDuo.SetLightFlashing() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            byte[] cmd = new byte[5];
            cmd[0] = (byte)DeviceCommand.SetLight;
            cmd[1] = (byte)color;
            cmd[2] = (byte)(duration / 100);
            cmd[3] = (byte)(pulse / 100);
            cmd[4] = (byte)(pause / 100);

            lock (Synchronizer)
            {
                Command(cmd);

                // light command is deferred.
                Thread.Sleep(duration);
            }
        }

        /// <summary>
        /// duration is capped at 25500 ms and sent in 100 ms units, for example 3000 becomes 30.
        /// </summary>
        public void SetOutputPort(int port, bool onOff, int duration)
        {
            if (duration > 25500)
            {
                throw new System.ArgumentException("duration exceeds maximum value of about 25 seconds!", "duration");
            }

            Trace.Write("KeyDetectorDuo.SetOutputPort() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            byte[] cmd = new byte[4];
            cmd[0] = (byte)DeviceCommand.SetOutputPort;
            cmd[1] = (byte)port;            // number of port
            cmd[2] = (byte)(onOff == true ? 0 /* setOn */ : 1 /* setOff */);
            cmd[3] = (byte)(duration / 100);

            lock (Synchronizer)
            {
                Command(cmd);
            }
        }

        /// <summary>
        /// The reply must be exactly two bytes: the echoed code and one status byte, which becomes
        /// the InputPortStatus.
        /// </summary>
        public InputPortStatus GetInputPortStatus()
        {
            Trace.Write("KeyDetectorDuo.GetInputPortStatus() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            InputPortStatus inputPortStatus = new InputPortStatus();

            byte[] cmd = new byte[2];
            cmd[0] = (byte)DeviceCommand.GetInputPortStatus;
            // The second byte is always zero.
            cmd[1] = 0x00;

            lock (Synchronizer)
            {
                byte[] response = CommandDirect(cmd);

                CheckResponse(response);

                if (response[0] != (byte)DeviceCommand.GetInputPortStatus)
                {
                    throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
                }
                else if (response.Length != 2)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }

                inputPortStatus = new InputPortStatus(response[1]);
            }

            return inputPortStatus;
        }

        public void EnterBoot()
        {
            Trace.Write("KeyDetectorDuo.EnterBoot() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            byte[] cmd = new byte[1];
            cmd[0] = (byte)DeviceCommand.EnterBoot;

            lock (Synchronizer)
            {
                // Uses the 2500 ms query timeout and ignores the reply beyond the error check.
                CommandDirect(cmd);

                // wait to ensure the key detector is in boot operation
                Thread.Sleep(1000);
            }

            Trace.Write("KeyDetectorDuo.EnterBoot() finished", TraceLevel.Verbose, "KDDuo", "CDL");
        }

        /// <param name="data"></param>
        public void LoadBootData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw new System.ArgumentNullException("data");
            }

            Trace.Write("KeyDetectorDuo.LoadBootData() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            // Each character becomes one byte, and CR and LF are appended. Convert.ToByte throws
            // OverflowException for characters above 255.
            byte[] cmd = new byte[data.Length + 2];
            for (int ii = 0; ii < data.Length; ii++)
            {
                cmd[ii] = System.Convert.ToByte(data[ii]);
            }

            // complete the command
            cmd[data.Length + 0] = 0x0D;
            cmd[data.Length + 1] = 0x0A;

            lock (Synchronizer)
            {
                DownloadCommand(cmd);
            }

            Trace.Write("KeyDetectorDuo.LoadBootData() finished", TraceLevel.Verbose, "KDDuo", "CDL");
        }

        private void ChangeCommunicationBaudrate(TorvoZo.Communications.EBaudrate newBaudRate)
        {
            // Changes the baud rate on the innermost communication of the stack. If its properties
            // are not SerialProperties, nothing changes.
            var baseComm = CommunicationHelper.ExtractInnermostCommunication(this.Communication);
            if (baseComm.GetProperties() is TorvoZo.Communications.SerialProperties serialProperties)
            {
                serialProperties.Baudrate = newBaudRate;
                baseComm.ApplyProperties(serialProperties);
            }
        }

        /// <param name="toDownloadMode"></param>
        public void SwitchCommunication(bool toDownloadMode)
        {
            // To download: close the normal link, switch to 57600 baud and open a raw link on the
            // same innermost communication. Back: close the raw link, restore 19200 baud, wait and
            // reconnect.
            if (toDownloadMode == true)
            {
                // close normal communication
                this.Disconnect();

                // change comm properties to download mode
                ChangeCommunicationBaudrate(EBaudrate.Baudrate57600);

                // create special communication for down load
                // but use created base stream
                var baseComm = CommunicationHelper.ExtractInnermostCommunication(this.Communication);
                _msgCommDownload = new KeyDetectorDuoIO(baseComm);

                // We need to wait here until the key detector has restarted in boot mode completly.
                for (int i = 20; (i > 0) && (_msgCommDownload.Communication.IsConnected() == false); i--)
                {
                    Thread.Sleep(500);
                    _msgCommDownload.Communication.Connect();
                }

                // check connection
                if (_msgCommDownload.Communication.IsConnected() == false)
                {
                    throw new KeyDetectorDuoDeviceException("Could not establish connection for download");
                }
            }
            else
            {
                // close special download communication
                _msgCommDownload.Communication.Disconnect();
                _msgCommDownload = null;

                // change communication to normal work mode communication
                ChangeCommunicationBaudrate(EBaudrate.Baudrate19200);

                // wait for reset of key detector
                Thread.Sleep(5000);

                // reconnect device
                ConnectImpl();
            }
        }

        #endregion IKeyDetector Members
    }
}
