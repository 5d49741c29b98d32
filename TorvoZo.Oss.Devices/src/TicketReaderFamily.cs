// The ticket reader family kernel (SD705, SD805, KeyDetector gate, mobile reader gate), which the
// first commit uses but does not hold: written from its callers and subclasses (members used only).
// The family is spoken to over the SIO450 serial stack (TicketReaderFamilyConfig) through the
// message layer TicketReaderFamilyIO, with a Bll4 reader on the same layer (its messages: Bll4.cs).
// The boot loader takes the first commit's BLL4 boot messages ('a' 0x04, lines framed 0x1F ... CR LF
// 0x04); the commands no caller sends raise a DeviceException (DeviceErrorCode.Unsupported).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using TorvoZo.Communications;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Base of the ticket reader devices.
    /// </summary>
    public abstract class TicketReaderFamily : BaseDevice
    {
        public enum LightColor : int
        {
            Orange = 0,
            Green = 1,
            Red = 2,
            Off = 15
        }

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

        private TicketReaderFamilyIO _msgComm;
        private Bll4 _bll4Device;

        protected TicketReaderFamily()
        {
        }

        protected TicketReaderFamily(Communication comm)
            : base(comm)
        {
            _msgComm = new TicketReaderFamilyIO(comm);
            _bll4Device = new Bll4(_msgComm, Synchronizer);
        }

        protected TicketReaderFamily(DeviceConfig config)
            : base(config)
        {
        }

        /// <summary>The BLL4 reader of the device.</summary>
        public Bll4 Bll4Device
        {
            get { return _bll4Device; }
        }

        /// <summary>
        /// Raised by the commands no caller on the family's path sends.
        /// </summary>
        protected static DeviceException CommandNotAvailable(string command)
        {
            return new DeviceException(DeviceErrorCode.Unsupported, "ticket reader command not available: " + command);
        }

        protected static Communication CreateCommunicationStack(string portName, EBaudrate baudrate)
        {
            return CommunicationFactory.CreateCommunicationStack(
                TicketReaderFamilyConfig.CreateCommConfigCollection(portName, baudrate));
        }

        /// <summary>
        /// Puts a new communication stack in place of the old one (disposed) and builds the
        /// message layer and the BLL4 reader on it.
        /// </summary>
        protected void ApplyNewCommunicationStack(Communication comm)
        {
            if (comm == null)
            {
                throw new ArgumentNullException("comm");
            }

            lock (Synchronizer)
            {
                if (Communication != null)
                {
                    Communication.Dispose();
                    Communication = null;
                    _msgComm = null;
                    _bll4Device = null;
                    SetConnectionState(ConnectionState.Disconnected);
                }

                Communication = comm;
                _msgComm = new TicketReaderFamilyIO(comm);
                _bll4Device = new Bll4(_msgComm, Synchronizer);
            }
        }

        /// <summary>
        /// Opens the communication and reads the version of the reader, checking that it is the
        /// expected device (<see cref="CheckDeviceType(Bll4.SioVersionInfo)"/>).
        /// </summary>
        protected void ConnectToSD80x(string deviceName, string boardId)
        {
            lock (Synchronizer)
            {
                if (ConnectionState == ConnectionState.Connected)
                {
                    return;
                }

                Trace.Write(deviceName + ".Connect() entered", TraceLevel.Verbose, TraceGroup, "CDL");
                try
                {
                    Communication.Connect();

                    Bll4.SioVersionInfo versionInfo = _bll4Device.GetNewVersionInfo(Bll4.NewVersionRequest.Application);
                    CheckDeviceType(versionInfo);
                    bool bootKernel = DetermineBootKernelMode(versionInfo);

                    string uniqueDeviceId = string.Empty;
                    if (!bootKernel)
                    {
                        uniqueDeviceId = _bll4Device.GetId().ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    ApplyVersionInformation(deviceName, boardId, uniqueDeviceId, versionInfo.FwVersion,
                        versionInfo.ChangeDate, versionInfo.ToString(), CreateTypeInformation(), bootKernel);

                    SetDeviceState(bootKernel);
                    SetConnectionState(ConnectionState.Connected);
                }
                catch (Exception ex)
                {
                    Communication.Disconnect();
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
                }
            }
        }

        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                try
                {
                    if (Communication != null)
                    {
                        Communication.Disconnect();
                    }
                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                }
                catch { }
            }
        }

        public override bool IsAlive()
        {
            bool alive = false;
            try
            {
                _bll4Device.GetId();
                alive = true;
            }
            catch
            {
                alive = false;
            }
            return alive;
        }

        public override ulong CreateUniqueID()
        {
            return _bll4Device.GetId();
        }

        protected abstract void CheckDeviceType(string fullProgramVersion);

        protected abstract void CheckDeviceType(Bll4.SioVersionInfo sioVersionInfo);

        protected abstract bool DetermineBootKernelMode(Bll4.SioVersionInfo sioVersionInfo);

        public abstract bool IsWirelessConnection();

        public enum StatusRequest : int
        {
            ProgramVersion = 0,
            ChangeDate = 1,
            FullProgramVersion = 4,
            ChargeState = 5,
        }

        /// <summary>
        /// Sends a command message of the device (built by the device class) and checks that an
        /// answer came.
        /// </summary>
        protected void Command(byte[] command)
        {
            CommandDirect(command);
        }

        /// <summary>
        /// Sends a command message of the device and returns its answer.
        /// </summary>
        protected byte[] CommandDirect(byte[] command)
        {
            byte[] response = _msgComm.SendMessage(command, command.Length, 2500);
            if (response == null || response.Length == 0)
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            return response;
        }

        public string GetStatusInfo(StatusRequest request)
        {
            throw CommandNotAvailable("GetStatusInfo");
        }

        /// <summary>The name of the serial port the reader is configured on.</summary>
        public string GetComPort()
        {
            TicketReaderFamilyConfig config = DeviceConfig as TicketReaderFamilyConfig;
            return config == null ? string.Empty : config.PortName;
        }

        internal void InitBll4()
        {
        }

        public void SetSound(int duration, int frequency)
        {
            throw CommandNotAvailable("SetSound");
        }

        public void SetSound(int duration, int onTime, int offTime, int frequency)
        {
            throw CommandNotAvailable("SetSound");
        }

        public void SetLight(LightColor color)
        {
            throw CommandNotAvailable("SetLight");
        }

        public void SetLightFlashing(LightControl color, int pulse, int pause)
        {
            throw CommandNotAvailable("SetLightFlashing");
        }

        public void SetLightFlashing(LightControl color, int duration, int pulse, int pause)
        {
            throw CommandNotAvailable("SetLightFlashing");
        }

        public void SetOutputPort(int port, bool onOff, int duration)
        {
            throw CommandNotAvailable("SetOutputPort");
        }

        public InputPortStatus GetInputPortStatus()
        {
            throw CommandNotAvailable("GetInputPortStatus");
        }

        /// <summary>
        /// Switches the reader to its boot loader ('a' 0x04, as the first commit's BLL4 readers).
        /// </summary>
        public void EnterBoot()
        {
            lock (Synchronizer)
            {
                _bll4Device.CheckResponse(CommandDirect(new byte[] { (byte)'a', 0x04 }));
            }
        }

        /// <summary>
        /// Loads <paramref name="length"/> bytes of the image <paramref name="data"/> from
        /// <paramref name="address"/> on as one S2 record of the boot loader.
        /// </summary>
        public void LoadBootData(int address, byte[] data, int length)
        {
            byte[] record = new byte[length + 4];
            record[0] = (byte)(length + 4);
            record[1] = (byte)(address >> 16);
            record[2] = (byte)(address >> 8);
            record[3] = (byte)address;
            Array.Copy(data, address, record, 4, length);
            LoadBootLine("S2", record);
        }

        /// <summary>
        /// Ends the download with the S8 end record: the boot loader starts the new firmware.
        /// </summary>
        public void ExitBoot()
        {
            LoadBootLine("S8", new byte[] { 4, 0, 0, 0 });
        }

        /// <summary>
        /// Sends an S-record (count, address and data, the checksum appended) framed as the first
        /// commit's boot lines: 0x1F, the line, CR LF 0x04; the boot loader answers 0x51 or
        /// STX "OK" CR LF ETX.
        /// </summary>
        private void LoadBootLine(string type, byte[] record)
        {
            StringBuilder line = new StringBuilder("\u001F" + type);
            int sum = 0;
            foreach (byte b in record)
            {
                line.Append(b.ToString("X2", System.Globalization.CultureInfo.InvariantCulture));
                sum += b;
            }
            line.Append(((byte)~sum).ToString("X2", System.Globalization.CultureInfo.InvariantCulture)).Append("\r\n\u0004");
            byte[] response;
            lock (Synchronizer)
            {
                response = CommandDirect(Encoding.ASCII.GetBytes(line.ToString()));
            }
            bool ok = (response.Length == 1 && response[0] == 0x51)
                || (response.Length == 6 && response[1] == 'O' && response[2] == 'K' && response[3] == 0x0D && response[4] == 0x0A);
            if (!ok)
            {
                throw new DeviceException(DeviceErrorCode.MessageError, "no OK from the boot loader");
            }
        }
    }

    /// <summary>
    /// The SD705 ticket reader (firmware files KX*), as SD805 (SD805.cs) with its own names.
    /// </summary>
    public class SD705 : TicketReaderFamily
    {
        public SD705(Communication comm)
            : base(comm)
        {
        }

        public SD705(DeviceConfig config)
            : base(config)
        {
        }

        private SD705Config MyConfig
        {
            get { return (SD705Config)DeviceConfig; }
        }

        public override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
            if (!(config is SD705Config))
            {
                throw new InvalidOperationException("no appropriate device config");
            }
            base.ApplyConfig(config);
        }

        public override string TraceGroup
        {
            get { return "SD705"; }
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            return new DeviceTypeInformation("SD705", "Main", "SD705");
        }

        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> serialNumberInfoCollection = new List<SerialNumberInfo>();
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                serialNumberInfoCollection.Add(new SerialNumberInfo("SD705", "RFID", SerialNumber));
            }
            return serialNumberInfoCollection;
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            List<VersionInfo> versionInfoCollection = new List<VersionInfo>();
            if (BootloaderVersionInfo != null)
            {
                versionInfoCollection.Add(new VersionInfo("SD705", "RFID", BootloaderVersionInfo.BoardId, "Boot", BootloaderVersionInfo.FwVersion, "KX", "b70"));
            }
            if (ApplicationVersionInfo != null)
            {
                versionInfoCollection.Add(new VersionInfo("SD705", "RFID", ApplicationVersionInfo.BoardId, "Appl", ApplicationVersionInfo.FwVersion, "KX", "o70"));
            }
            return versionInfoCollection;
        }

        protected override void CheckDeviceType(string fullProgramVersion)
        {
            if (string.IsNullOrEmpty(fullProgramVersion))
            {
                throw new ArgumentNullException("fullProgramVersion");
            }
        }

        protected override void CheckDeviceType(Bll4.SioVersionInfo sioVersionInfo)
        {
            if (sioVersionInfo == null)
            {
                throw new ArgumentNullException("sioVersionInfo");
            }
        }

        protected override bool DetermineBootKernelMode(Bll4.SioVersionInfo sioVersionInfo)
        {
            if (sioVersionInfo == null)
            {
                throw new ArgumentNullException("sioVersionInfo");
            }
            return sioVersionInfo.FwType.Equals("B", StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsWirelessConnection()
        {
            return false;
        }

        public override void Connect()
        {
            lock (Synchronizer)
            {
                if (MyConfig != null)
                {
                    ApplyNewCommunicationStack(CreateCommunicationStack(MyConfig.PortName, MyConfig.Baudrate));
                }
                ConnectImpl();
            }
        }

        public override void ConnectImpl()
        {
            ConnectToSD80x("SD705", "SD705");
        }
    }

    /// <summary>
    /// Client device of the ticket reader family.
    /// </summary>
    public abstract class TicketReaderFamilyDevice : ClientDevice
    {
        protected TicketReaderFamilyDevice()
        {
        }

        private TicketReaderFamilyDeviceSO SO
        {
            get { return (TicketReaderFamilyDeviceSO)DeviceSO; }
        }

        public void Sound(SoundEntryCollection sounds)
        {
            CheckClaimed();
            SO.Sound(sounds);
        }

        public void LightOn(LightColor color)
        {
            CheckClaimed();
            SO.LightOn(color);
        }

        public void LightBlink(LightColor color1, int onTime1, LightColor color2, int onTime2)
        {
            CheckClaimed();
            SO.LightBlink(color1, onTime1, color2, onTime2);
        }

        public void ClearPermissionTable()
        {
            CheckClaimed();
            SO.ClearPermissionTable();
        }

        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            CheckClaimed();
            SO.ApplyPermissionTable(table);
        }

        public void UpdateFirmware(string fileName)
        {
            CheckClaimed();
            SO.UpdateFirmware(fileName);
        }

        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            CheckClaimed();
            SO.UpdateFirmware(fileName, subDeviceId);
        }
    }

    /// <summary>
    /// Client device of the SD705 ticket reader, as SD805Device.
    /// </summary>
    public class SD705Device : TicketReaderFamilyDevice
    {
        public SD705Device()
        {
        }

        public SD705Device(SD705Config config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            Configuration = config;
            Name = config.Name;
        }

        protected override DeviceConfig CreateDefaultConfig()
        {
            return new SD705Config();
        }

        public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
        {
            return new SD705DeviceSO(config);
        }
    }
}
