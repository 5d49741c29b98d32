// Stand-in for the journal/receipt printer 024's FdEpsonTmPrinter drives (a device, which can't be
// had here). It sits on the device end of a serial line (one side of a pseudo-terminal pair):
// answers the identification queries GS I 1/2/3 (model, type, firmware) with one byte each, takes
// the other ESC/GS commands (three bytes each) and keeps every printed text line (ended by LF).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace ReceiptPrinter
{
    public sealed class ReceiptPrinterStandIn : IDisposable
    {
        private const int ESC = 0x1B;
        private const int GS = 0x1D;
        private const int LF = 0x0A;

        private readonly FileStream _port;
        private readonly Thread _thread;
        private readonly List<string> _lines = new List<string>();

        /// <summary>The model byte answered to GS I 1 (32: the small-font model).</summary>
        public byte Model = 32;

        public ReceiptPrinterStandIn(string portName)
        {
            // the line is a pseudo-terminal set raw by its maker: read and written as a device file
            _port = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            _thread = new Thread(Run) { IsBackground = true, Name = "Receipt printer stand-in" };
            _thread.Start();
        }

        /// <summary>The lines printed so far.</summary>
        public List<string> Lines
        {
            get
            {
                lock (_lines)
                    return new List<string>(_lines);
            }
        }

        private void Run()
        {
            var line = new StringBuilder();
            try
            {
                int b;
                while ((b = _port.ReadByte()) >= 0)
                {
                    if (b == ESC || b == GS)
                    {
                        int function = _port.ReadByte();
                        int n = _port.ReadByte();
                        if (b == GS && function == 'I')
                        {
                            _port.WriteByte(n == 1 ? Model : (byte)n);
                            _port.Flush();
                        }
                    }
                    else if (b == LF)
                    {
                        lock (_lines)
                            _lines.Add(line.ToString());
                        line.Clear();
                    }
                    else
                    {
                        line.Append((char)b);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (NullReferenceException)
            {
                // Mono's FileStream, closed by Dispose while a read waits, fails this way.
            }
        }

        public void Dispose()
        {
            _port.Dispose();
        }
    }
}
