// Stand-in for a KeyDetector Gate (SD804, the keycard reader/encoder of the ticket reader family),
// which is a device and can't be had here. It sits on the device end of a serial line (one side
// of a pseudo-terminal pair) and answers the BLL4 messages of 042's Bll4 and TicketReaderFamily
// (one message a write, no frame around it, as the communication stand-in passes them; the
// commands are listed at the top of TorvoZo.Oss.Devices/src/Bll4.cs): version (product id
// "TRwaldsk"), id, chip ids, permission table (the companies whose layers it reads and writes),
// directory, layer read, write and delete of the keycard on its antenna; errors as 'F' + code
// (0x8D no card it can read, 0x93 no such layer, 0x91/0x9F company not in the permission table,
// 0x9E unknown command). It holds keycards with their layers, one at a time on the antenna, and
// takes a firmware image through its boot loader: 'a' 0x04, then S-record lines framed 0x1F ...
// CR LF 0x04 (answered 0x51), S7/S8/S9 ends the download and starts the application again.
// Run as KeyDetector.exe --gate PORT [SERIAL] (KeyDetectorStandIn.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace KeyDetector
{
    public class KeyDetectorGateStandIn : IDisposable
    {
        /// <summary>A layer of a keycard.</summary>
        public class Layer
        {
            public int Application;
            public int Company;
            public int Bits;
            public byte[] Data;
        }

        private readonly FileStream _port;
        private readonly object _lock = new object();
        private readonly Dictionary<ulong, SortedDictionary<int, Layer>> _keycards = new Dictionary<ulong, SortedDictionary<int, Layer>>();
        private readonly HashSet<int> _chips = new HashSet<int>();
        private readonly HashSet<int> _companies = new HashSet<int>();
        private readonly SortedDictionary<int, byte> _firmware = new SortedDictionary<int, byte>();
        private ulong _onAntenna;

        public uint DeviceId = 804;
        public int ChipId = 1;
        public string Version = "020300";
        public bool BootMode;
        /// <summary>The firmware images the boot loader took to its end record.</summary>
        public int FirmwareLoads;

        /// <summary>The gate on the serial device (a pty), with the keycard of the serial number on its antenna (0: none).</summary>
        public KeyDetectorGateStandIn(string portName, ulong serialNumber)
        {
            if (serialNumber != 0)
                Place(serialNumber);
            // the line is a pseudo-terminal set raw by its maker: read and written as a device file
            _port = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(Run) { IsBackground = true, Name = "KeyDetector Gate stand-in" }.Start();
        }

        /// <summary>Lays the keycard on the antenna (a new one holds no layers).</summary>
        public void Place(ulong serialNumber)
        {
            lock (_lock)
            {
                if (!_keycards.ContainsKey(serialNumber))
                    _keycards[serialNumber] = new SortedDictionary<int, Layer>();
                _onAntenna = serialNumber;
            }
        }

        /// <summary>Takes the keycard off the antenna.</summary>
        public void Take()
        {
            lock (_lock)
                _onAntenna = 0;
        }

        /// <summary>The layers of a keycard (a copy).</summary>
        public SortedDictionary<int, Layer> Layers(ulong serialNumber)
        {
            lock (_lock)
                return new SortedDictionary<int, Layer>(_keycards[serialNumber]);
        }

        /// <summary>The bytes the boot loader took, from the address on (0 where it took none).</summary>
        public byte[] Firmware(int address, int length)
        {
            byte[] bytes = new byte[length];
            lock (_lock)
            {
                for (int i = 0; i < length; i++)
                    _firmware.TryGetValue(address + i, out bytes[i]);
            }
            return bytes;
        }

        private void Run()
        {
            byte[] buffer = new byte[2048];
            List<byte> message = new List<byte>();
            while (true)
            {
                int n;
                try
                {
                    n = _port.Read(buffer, 0, buffer.Length);
                }
                catch (Exception)
                {
                    return;
                }
                if (n <= 0)
                    return;
                for (int i = 0; i < n; i++)
                    message.Add(buffer[i]);
                // a boot line ends with CR LF 0x04; any other message is one write
                if (message[0] == 0x1F && message[message.Count - 1] != 0x04)
                    continue;
                byte[] answer;
                lock (_lock)
                    answer = Answer(message.ToArray());
                message.Clear();
                try
                {
                    _port.Write(answer, 0, answer.Length);
                    _port.Flush();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private static byte[] Status(int code)
        {
            return new byte[] { (byte)'F', (byte)code };
        }

        private static long Number(byte[] m, ref int position, int length)
        {
            long value = 0;
            for (int i = 0; i < length; i++)
                value = (value << 8) | m[position++];
            return value;
        }

        private static void Put(List<byte> answer, long value, int length)
        {
            for (int i = length - 1; i >= 0; i--)
                answer.Add((byte)(value >> (8 * i)));
        }

        private byte[] Answer(byte[] m)
        {
            if (m[0] == 0x0A)
                return Encoding.ASCII.GetBytes("\n" + "TRwaldsk" + (BootMode ? "B" : "A") + Version + "20240115");
            if (m[0] == 'a')
            {
                BootMode = true;
                return Status(0x80);
            }
            if (BootMode)
                return m[0] == 0x1F ? BootLine(Encoding.ASCII.GetString(m, 1, m.Length - 4)) : Status(0x9E);

            List<byte> answer = new List<byte> { m[0] };
            int p = 1;
            switch (m[0])
            {
                case 0x10:
                    Put(answer, DeviceId, 4);
                    return answer.ToArray();
                case 0x11:
                    _chips.Clear();
                    return Status(0x80);
                case 0x12:
                    for (long count = Number(m, ref p, 1); count > 0; count--)
                        _chips.Add((int)Number(m, ref p, 2));
                    return Status(0x80);
                case 0x13:
                    _companies.Clear();
                    return Status(0x80);
                case 0x14:
                    for (long count = Number(m, ref p, 1); count > 0; count--, p += 5)
                        _companies.Add(((m[p + 1] & 0x3F) << 7) | (m[p + 2] >> 1));
                    return Status(0x80);
            }
            if (m[0] < 0x20 || m[0] > 0x23)
                return Status(0x9E);
            // the keycard commands: read unit, then (but the directory) the serial number and a layer
            int unit = (int)Number(m, ref p, 2);
            bool seen = unit == 1 && _onAntenna != 0 && (_chips.Count == 0 || _chips.Contains(ChipId));
            if (m[0] == 0x20)
            {
                if (!seen)
                    return Status(0x8D);
                Put(answer, ChipId, 4);
                Put(answer, (long)_onAntenna, 8);
                answer.Add((byte)_keycards[_onAntenna].Count);
                foreach (KeyValuePair<int, Layer> layer in _keycards[_onAntenna])
                {
                    answer.Add((byte)layer.Key);
                    Put(answer, layer.Value.Application, 2);
                    Put(answer, layer.Value.Company, 2);
                }
                return answer.ToArray();
            }
            if (!seen || (ulong)Number(m, ref p, 8) != _onAntenna)
                return Status(0x8D);
            SortedDictionary<int, Layer> layers = _keycards[_onAntenna];
            int number = m[p++];
            Layer held;
            layers.TryGetValue(number, out held);
            if (m[0] == 0x22)
            {
                Layer written = new Layer { Application = (int)Number(m, ref p, 2), Company = (int)Number(m, ref p, 2) };
                p++;
                written.Bits = (int)Number(m, ref p, 2);
                written.Data = new byte[(written.Bits + 7) / 8];
                Array.Copy(m, p, written.Data, 0, written.Data.Length);
                if (!_companies.Contains(written.Company) || (held != null && !_companies.Contains(held.Company)))
                    return Status(0x9F);
                layers[number] = written;
                return Status(0x80);
            }
            if (held == null)
                return Status(0x93);
            if (!_companies.Contains(held.Company))
                return Status(0x91);
            if (m[0] == 0x23)
            {
                layers.Remove(number);
                return Status(0x80);
            }
            answer.Add((byte)number);
            Put(answer, held.Application, 2);
            Put(answer, held.Company, 2);
            Put(answer, held.Bits, 2);
            answer.AddRange(held.Data);
            Put(answer, 0, 2);
            return answer.ToArray();
        }

        /// <summary>
        /// A line of the boot loader: an S-record (S1/S2/S3 data, S7/S8/S9 end), its checksum
        /// checked; 0x51 when taken.
        /// </summary>
        private byte[] BootLine(string line)
        {
            if (line.Length < 4 || line[0] != 'S' || line.Length % 2 != 0)
                return Status(0xB7);
            byte[] record = new byte[line.Length / 2 - 1];
            int sum = 0;
            for (int i = 0; i < record.Length; i++)
            {
                record[i] = byte.Parse(line.Substring(2 + 2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                sum += record[i];
            }
            if (record[0] != record.Length - 1 || (byte)sum != 0xFF)
                return Status(0xAF);
            char type = line[1];
            if (type >= '1' && type <= '3')
            {
                int width = type - '0' + 1;
                int address = 0;
                for (int i = 1; i <= width; i++)
                    address = (address << 8) | record[i];
                for (int i = width + 1; i < record.Length - 1; i++)
                    _firmware[address++] = record[i];
            }
            else if (type >= '7' && type <= '9')
            {
                FirmwareLoads++;
                BootMode = false;
            }
            return new byte[] { 0x51 };
        }

        public void Dispose()
        {
            // the reading thread ends when the line goes (the pseudo-terminal pair is removed)
            _port.Dispose();
        }
    }
}
