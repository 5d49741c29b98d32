// Stand-in for a key detector (the keycard reader/encoder beside a card printer or at a coder),
// which is a device and can't be had here. It sits on the device end of a serial line (one side
// of a pseudo-terminal pair) and answers the ASCII telegrams GKDLibCS sends (STX telegram ETX; see
// GKDLibCS.BLLDevice), holding one keycard with its levels in memory:
//   I -> I<device number>            V0/V1 -> V<application/bootloader version>
//   C<chips> -> C0 (chips it reads)   A<company:key;...> -> A0 (companies authorized)
//   D<unit>,<flags> -> D<chip>,<serial>;<level>,<application>,<company>... (flags 1: authorized
//   companies only)   R<unit>,<level> -> R<hex>   W<unit>,<level>,<app>,<company>,<hex> -> W0
//   X<unit>,<level> -> X0   P<unit> -> P1/P0 (keycard on the antenna)   u... -> u0
// Errors: E1 no keycard, E2 no such level, E3 company not authorized, E9 unknown telegram.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace KeyDetector
{
    public class KeyDetectorStandIn : IDisposable
    {
        private class Level
        {
            public int Application;
            public int Company;
            public string Hex;
        }

        private readonly FileStream _in;
        private readonly FileStream _out;
        private readonly Thread _thread;
        private volatile bool _stop;
        private readonly object _lock = new object();
        private readonly SortedDictionary<int, Level> _levels = new SortedDictionary<int, Level>();
        private readonly HashSet<int> _authorized = new HashSet<int>();
        private readonly HashSet<int> _chips = new HashSet<int>();

        public uint DeviceNumber = 4711;
        public int ChipId = 1;
        public ulong SerialNumber;
        public bool KeycardPresent;

        /// <summary>
        /// The key detector on the serial device (a pty), with a keycard of the serial number on
        /// its antenna (0: none).
        /// </summary>
        public KeyDetectorStandIn(string portName, ulong serialNumber)
        {
            SerialNumber = serialNumber;
            KeycardPresent = serialNumber != 0;
            // the line is a pseudo-terminal set raw by its maker: read and written as a device file,
            // through a stream each way (under Mono one stream that reads and writes writes the bytes
            // just read back before each answer)
            _in = new FileStream(portName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            _out = new FileStream(portName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            _thread = new Thread(Run) { IsBackground = true, Name = "KeyDetector stand-in" };
            _thread.Start();
        }

        private void Run()
        {
            StringBuilder telegram = null;
            while (!_stop)
            {
                int b;
                try
                {
                    b = _in.ReadByte();
                }
                catch (Exception)
                {
                    return;
                }
                if (b < 0)
                    return;
                if (b == 0x02)
                    telegram = new StringBuilder();
                else if (b == 0x03 && telegram != null)
                {
                    string answer;
                    lock (_lock)
                    {
                        answer = Answer(telegram.ToString());
                    }
                    byte[] frame = Encoding.ASCII.GetBytes("\u0002" + answer + "\u0003");
                    _out.Write(frame, 0, frame.Length);
                    _out.Flush();
                    telegram = null;
                }
                else if (telegram != null)
                    telegram.Append((char)b);
            }
        }

        private bool SeesKeycard()
        {
            return KeycardPresent && (_chips.Count == 0 || _chips.Contains(ChipId));
        }

        private string Answer(string t)
        {
            if (t.Length == 0) return "E9 Empty telegram";
            string p = t.Substring(1);
            string[] a = p.Split(',');
            switch (t[0])
            {
                case 'u':
                    return "u0";
                case 'I':
                    return "I" + DeviceNumber.ToString(CultureInfo.InvariantCulture);
                case 'V':
                    return p == "1" ? "VKD-BOOT 01.02.03" : "VKD-APPL 02.04.06";
                case 'C':
                    _chips.Clear();
                    foreach (string c in p.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        _chips.Add(int.Parse(c, CultureInfo.InvariantCulture));
                    return "C0";
                case 'A':
                    _authorized.Clear();
                    foreach (string c in p.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        _authorized.Add(int.Parse(c.Split(':')[0], CultureInfo.InvariantCulture));
                    return "A0";
                case 'P':
                    return SeesKeycard() ? "P1" : "P0";
            }
            if (!SeesKeycard()) return "E1 No keycard";
            switch (t[0])
            {
                case 'D':
                {
                    bool ownOnly = a.Length > 1 && (int.Parse(a[1], CultureInfo.InvariantCulture) & 1) != 0;
                    StringBuilder sb = new StringBuilder("D" + ChipId + "," + SerialNumber.ToString(CultureInfo.InvariantCulture));
                    foreach (KeyValuePair<int, Level> level in _levels)
                    {
                        if (!ownOnly || _authorized.Contains(level.Value.Company))
                            sb.Append(";" + level.Key + "," + level.Value.Application + "," + level.Value.Company);
                    }
                    return sb.ToString();
                }
                case 'R':
                {
                    Level level;
                    if (!_levels.TryGetValue(int.Parse(a[1], CultureInfo.InvariantCulture), out level)) return "E2 No such level";
                    if (!_authorized.Contains(level.Company)) return "E3 Company not authorized";
                    return "R" + level.Hex;
                }
                case 'W':
                {
                    int company = int.Parse(a[3], CultureInfo.InvariantCulture);
                    if (!_authorized.Contains(company)) return "E3 Company not authorized";
                    _levels[int.Parse(a[1], CultureInfo.InvariantCulture)] = new Level { Application = int.Parse(a[2], CultureInfo.InvariantCulture), Company = company, Hex = a[4] };
                    return "W0";
                }
                case 'X':
                {
                    Level level;
                    int number = int.Parse(a[1], CultureInfo.InvariantCulture);
                    if (!_levels.TryGetValue(number, out level)) return "E2 No such level";
                    if (!_authorized.Contains(level.Company)) return "E3 Company not authorized";
                    _levels.Remove(number);
                    return "X0";
                }
            }
            return "E9 Unknown telegram";
        }

        public void Dispose()
        {
            // the reading thread ends when the line goes (the pseudo-terminal pair is removed)
            _stop = true;
            _in.Dispose();
            _out.Dispose();
        }
    }

    public static class Program
    {
        /// <summary>
        /// KeyDetector.exe [--gate] PORT [SERIAL]: a key detector (with --gate a KeyDetector Gate,
        /// KeyDetectorGateStandIn.cs) answers on the serial device PORT with a keycard of the
        /// serial number (default 1234567890) until Enter is pressed (or killed, without input).
        /// </summary>
        public static int Main(string[] args)
        {
            bool gate = args.Length > 0 && args[0] == "--gate";
            int first = gate ? 1 : 0;
            if (args.Length <= first)
            {
                Console.Error.WriteLine("usage: KeyDetector [--gate] PORT [SERIAL]");
                return 2;
            }
            string port = args[first];
            ulong serial = args.Length > first + 1 ? ulong.Parse(args[first + 1], CultureInfo.InvariantCulture) : 1234567890UL;
            using (gate ? (IDisposable)new KeyDetectorGateStandIn(port, serial) : new KeyDetectorStandIn(port, serial))
            {
                Console.WriteLine((gate ? "KeyDetector Gate" : "Key detector") + " on " + port + " with keycard " + serial + "; Enter stops it.");
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
