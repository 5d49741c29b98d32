using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GBasicCS;
using TorvoZo.Communications;

namespace GKDLibCS
{
    /// <summary>
    /// A key detector spoken to by ASCII telegrams (BLLSIO: by BLL4 messages): STX, the telegram, ETX; the device answers
    /// each telegram with one telegram, "E" followed by a code and a text on an error.
    /// <list type="bullet">
    /// <item>I: the device number; V0/V1: application/bootloader version</item>
    /// <item>C chip,chip...: the chips to read; A company:key;...: the authorizations</item>
    /// <item>D unit flags: the directory of the keycard, "chip,serial" then ";layer,application,company"</item>
    /// <item>R unit,layer: the data of a level (hex); W unit,layer,application,company,hex: writes
    /// it; X unit,layer: erases it; P unit: 1 while a keycard is on the antenna</item>
    /// </list>
    /// </summary>
    public abstract class BLLDevice : IDataCarrierUpdater
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const int TelegramTimeout = 2000;

        private static readonly List<Authorization> _authorizations = new List<Authorization>();

        /// <summary>
        /// The authorizations of the companies (set by the access control), sent to the devices
        /// by SendAllAuthorizations.
        /// </summary>
        public static List<Authorization> Authorizations
        {
            get { return _authorizations; }
        }

        protected abstract Communication Communication { get; }

        public static ReadingUnit MakeReadingUnit(bool external)
        {
            return external ? ReadingUnit.External : ReadingUnit.Minute;
        }

        /// <summary>
        /// Sends a telegram and gives the answer; an error answer throws a KDException.
        /// </summary>
        public string SendAsciiTelegram(string telegram)
        {
            Communication comm = Communication;
            byte[] body = Encoding.ASCII.GetBytes(telegram);
            byte[] frame = new byte[body.Length + 2];
            frame[0] = STX;
            Array.Copy(body, 0, frame, 1, body.Length);
            frame[frame.Length - 1] = ETX;
            Trace(TraceLevel.Verbose, "KD send: " + telegram);
            comm.Purge();
            int written;
            comm.Write(frame, frame.Length, out written, TelegramTimeout);

            StringBuilder answer = new StringBuilder();
            bool started = false;
            byte[] buffer = new byte[1];
            DateTime end = DateTime.Now.AddMilliseconds(TelegramTimeout);
            while (true)
            {
                int read;
                comm.Read(ref buffer, 1, out read, 100);
                if (read == 0)
                {
                    if (DateTime.Now > end)
                        throw new TimeoutException("Key detector does not answer to " + telegram);
                    continue;
                }
                if (buffer[0] == STX)
                {
                    started = true;
                    answer.Length = 0;
                }
                else if (buffer[0] == ETX && started)
                    break;
                else if (started)
                    answer.Append((char)buffer[0]);
            }
            string text = answer.ToString();
            Trace(TraceLevel.Verbose, "KD recv: " + text);
            if (text.StartsWith("E", StringComparison.Ordinal))
            {
                string[] parts = text.Substring(1).Split(new[] { ' ' }, 2);
                int code;
                int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out code);
                throw new KDException(code, parts.Length > 1 ? parts[1] : "Key detector error " + code);
            }
            return text;
        }

        private string Command(char command, string parameters)
        {
            string answer = SendAsciiTelegram(command + parameters);
            if (answer.Length == 0 || answer[0] != command)
                throw new KDException(0, "Unexpected answer of the key detector: " + answer);
            return answer.Substring(1);
        }

        public virtual uint GetKeyDetectorID()
        {
            return uint.Parse(Command('I', string.Empty), CultureInfo.InvariantCulture);
        }

        public string GetKDVersion(KDVersionEnum version)
        {
            return Command('V', ((int)version).ToString(CultureInfo.InvariantCulture));
        }

        public virtual void EnableChips(IEnumerable<ChipType> chips)
        {
            List<string> list = new List<string>();
            foreach (ChipType chip in chips)
                list.Add(((int)chip).ToString(CultureInfo.InvariantCulture));
            Command('C', string.Join(",", list.ToArray()));
        }

        /// <summary>
        /// Tells the device to read every chip type it knows.
        /// </summary>
        public void EnableChips()
        {
            EnableChips((ChipType[])Enum.GetValues(typeof(ChipType)));
        }

        /// <summary>
        /// Reads the keycard on the antenna: its identity and levels (a KDException with
        /// NoKeycard when there is none).
        /// </summary>
        public RFDataCarrier ReadDataCarrier(ReadingUnit unit)
        {
            Directory directory = ReadDirectory(unit, ReadFlags.None);
            return new RFDataCarrier(new RFDataCarrierDescriptor(directory.Descriptor.ChipId, directory.Descriptor.SerialNumber), directory.Entries);
        }

        public virtual void SendAllAuthorizations()
        {
            List<string> list = new List<string>();
            lock (_authorizations)
            {
                foreach (Authorization authorization in _authorizations)
                    list.Add(authorization.CompanyNumber.ToString(CultureInfo.InvariantCulture) + ":" + authorization.Key);
            }
            Command('A', string.Join(";", list.ToArray()));
        }

        public virtual Directory ReadDirectory(ReadingUnit unit, ReadFlags flags)
        {
            string answer = Command('D', (int)unit + "," + (int)flags);
            string[] parts = answer.Split(';');
            string[] id = parts[0].Split(',');
            Descriptor descriptor = new Descriptor(int.Parse(id[0], CultureInfo.InvariantCulture), ulong.Parse(id[1], CultureInfo.InvariantCulture));
            List<DirectoryEntry> entries = new List<DirectoryEntry>();
            for (int i = 1; i < parts.Length; i++)
            {
                string[] e = parts[i].Split(',');
                entries.Add(new DirectoryEntry(int.Parse(e[0], CultureInfo.InvariantCulture), int.Parse(e[1], CultureInfo.InvariantCulture), int.Parse(e[2], CultureInfo.InvariantCulture)));
            }
            return new Directory(descriptor, entries);
        }

        public virtual byte[] ReadLayer(ReadingUnit unit, int layerNumber)
        {
            string hex = Command('R', (int)unit + "," + layerNumber);
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return data;
        }

        public virtual void WriteLayer(ReadingUnit unit, int layerNumber, int applicationNumber, int companyNumber, byte[] data)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in data)
                hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            Command('W', (int)unit + "," + layerNumber + "," + applicationNumber + "," + companyNumber + "," + hex);
        }

        public virtual void EraseLayer(ReadingUnit unit, int layerNumber)
        {
            Command('X', (int)unit + "," + layerNumber);
        }

        /// <summary>
        /// True while a keycard lies on the antenna.
        /// </summary>
        public virtual bool IsKeycardPresent(ReadingUnit unit)
        {
            return Command('P', ((int)unit).ToString(CultureInfo.InvariantCulture)) == "1";
        }

        protected static void Trace(TraceLevel level, string message)
        {
            GTrace.GetTrace(TraceSourceEnum.GKDLibCs, true).Print(level, message);
        }

        public abstract void Dispose();
    }

    /// <summary>
    /// A key detector on a serial line of its own (the KD library): COM1 is port 0. As the KD
    /// library does, the line of a port is opened once for the process and kept in its port
    /// table; the device objects on it are made and disposed per use.
    /// </summary>
    public class BLLKDLib : BLLDevice
    {
        private static readonly Dictionary<string, SerialCommunication> _ports = new Dictionary<string, SerialCommunication>();

        private readonly string _portName;
        private readonly int _baudrate;
        private SerialCommunication _comm;

        public BLLKDLib(KDLibPort port, int baudrate)
        {
            _portName = "COM" + ((int)port + 1);
            _baudrate = baudrate;
        }

        protected override Communication Communication
        {
            get
            {
                if (_comm == null)
                    throw new InvalidOperationException("The key detector on " + _portName + " is not connected");
                return _comm;
            }
        }

        public void Connect()
        {
            lock (_ports)
            {
                SerialCommunication comm;
                if (!_ports.TryGetValue(_portName, out comm) || !comm.IsConnected())
                {
                    SerialProperties prop = new SerialProperties();
                    prop.PortName = _portName;
                    prop.Baudrate = (EBaudrate)_baudrate;
                    prop.Parity = EParity.NoParity;
                    prop.DataBits = EDataBits.EightDataBits;
                    prop.StopBits = EStopBits.OneStopBit;
                    prop.FlowControl = EFlowControl.NoFlowControl;
                    comm = new SerialCommunication(prop);
                    comm.Connect();
                    _ports[_portName] = comm;
                }
                _comm = comm;
            }
        }

        public override void Dispose()
        {
            _comm = null;
        }
    }

    /// <summary>
    /// A key detector of the ticket reader family, on the line its device object holds (the
    /// device stays connected when this is disposed); spoken to through 042's BLL4 reader
    /// (BLLSIO.TicketReaderFamily.cs).
    /// </summary>
    public partial class BLLSIO : BLLDevice
    {
        private readonly Communication _comm;

        public BLLSIO(Communication communication)
        {
            _comm = communication;
        }

        protected override Communication Communication
        {
            get { return _comm; }
        }

        public override void Dispose()
        {
        }
    }

    /// <summary>
    /// The reader of a Co460 coder, spoken to by the same telegrams over the coder's own line;
    /// the caller disconnects and disposes that line (Co460) itself.
    /// </summary>
    public class BLLCo460 : BLLDevice
    {
        private readonly Communication _co460;

        public BLLCo460(Communication co460)
        {
            _co460 = co460;
        }

        public Communication Co460
        {
            get { return _co460; }
        }

        protected override Communication Communication
        {
            get { return _co460; }
        }

        public override void Dispose()
        {
        }
    }
}
