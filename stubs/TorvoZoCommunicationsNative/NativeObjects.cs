// Stand-in for the native (C++) core of the maker's TorvoZo.Communications library, which can't be had.
// The managed wrappers in 021 hold "native" pointers; here each pointer is a small unmanaged block that
// carries a GCHandle to one of the objects below. Links pass bytes through: serial over
// System.IO.Ports.SerialPort, TCP over a socket, parallel over the port's device file; USB devices are
// not reachable here. Protocol layers (SIO450, key detector, security, trace, ...) pass bytes through
// to their inner communication unchanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace TorvoZo.Communications.Native
{
    /// <summary>Native object blocks: an unmanaged block holding a GCHandle to the managed object.</summary>
    internal static unsafe class Handles
    {
        /// <summary>
        /// Each native object is a zeroed block, at least pointer-sized, whose first word holds a
        /// GCHandle: Get recovers the typed object and throws when that word is empty or holds
        /// another type, and Delete disposes the object, frees the handle and then the block. Each
        /// Channel reads its settings from its Bag by name and keeps at most one open link,
        /// throwing on a second Connect or on use before Connect; Dispose only disconnects and
        /// ignores errors. Reads return 0 on timeout: TCP polls the socket, serial uses the port
        /// timeout or the TerminalStream queue, and parallel retries the file every
        /// ReadTimeInterval.
        /// </summary>
        public static void* Alloc(uint size)
        {
            int n = Math.Max((int)size, IntPtr.Size);
            IntPtr block = Marshal.AllocHGlobal(n);
            for (int i = 0; i < n; i++) ((byte*)block)[i] = 0;
            return (void*)block;
        }

        public static void* Attach(void* block, object target)
        {
            *(IntPtr*)block = GCHandle.ToIntPtr(GCHandle.Alloc(target));
            return block;
        }

        public static void* New(object target)
        {
            return Attach(Alloc(0), target);
        }

        public static T Get<T>(void* p) where T : class
        {
            if (p == null || *(IntPtr*)p == IntPtr.Zero) throw new InvalidOperationException("Native instance is missing.");
            T target = GCHandle.FromIntPtr(*(IntPtr*)p).Target as T;
            if (target == null) throw new InvalidOperationException("Native instance is not a " + typeof(T).Name + ".");
            return target;
        }

        public static void Delete(void* p)
        {
            if (p == null) return;
            IntPtr h = *(IntPtr*)p;
            if (h != IntPtr.Zero)
            {
                GCHandle handle = GCHandle.FromIntPtr(h);
                IDisposable disposable = handle.Target as IDisposable;
                if (disposable != null) disposable.Dispose();
                handle.Free();
            }
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    /// <summary>Native trace output: lines go to the registered listener while tracing is on.</summary>
    public static class NativeTrace
    {
        internal static volatile bool Enabled;
        internal static volatile TextWriter Listener;

        internal static void Write(string format, params object[] args)
        {
            TextWriter listener = Listener;
            if (Enabled && listener != null) listener.WriteLine("SDComm: " + string.Format(format, args));
        }
    }

    /// <summary>A property bag: a kind and its named values.</summary>
    public sealed class Bag
    {
        public readonly string Kind;
        private readonly Dictionary<string, object> _values;

        public Bag(string kind, params object[] namesAndValues)
        {
            Kind = kind;
            _values = new Dictionary<string, object>();
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2) _values[(string)namesAndValues[i]] = namesAndValues[i + 1];
        }

        private Bag(Bag other)
        {
            Kind = other.Kind;
            _values = new Dictionary<string, object>(other._values);
        }

        public Bag Clone() { return new Bag(this); }

        public T Get<T>(string name)
        {
            object value;
            return _values.TryGetValue(name, out value) ? (T)value : default(T);
        }

        public void Set(string name, object value) { _values[name] = value; }

        /// <summary>Takes over the values of another bag of the same kind.</summary>
        public void Assign(Bag other)
        {
            if (other.Kind != Kind) throw new ArgumentException("Properties of kind '" + other.Kind + "' do not fit a '" + Kind + "' communication.");
            _values.Clear();
            foreach (KeyValuePair<string, object> pair in other._values) _values[pair.Key] = pair.Value;
        }
    }

    /// <summary>A native communication: a link or a protocol layer.</summary>
    public abstract class Channel : IDisposable
    {
        public readonly Bag Props;

        protected Channel(Bag props) { Props = props; }

        public abstract void Connect();
        public abstract void Disconnect();
        public abstract bool IsConnected();
        public abstract void Purge();
        /// <summary>Reads at most count bytes, waiting up to timeout ms; 0 when nothing came.</summary>
        public abstract int Read(byte[] buffer, int offset, int count, int timeout);
        public abstract int Write(byte[] buffer, int offset, int count, int timeout);

        public void Dispose()
        {
            try { Disconnect(); } catch (Exception) { }
        }
    }

    /// <summary>A protocol layer that hands the bytes to its inner communication unchanged.</summary>
    public sealed class PassThroughProtocol : Channel
    {
        private readonly Channel _inner;

        public PassThroughProtocol(Bag props, Channel inner) : base(props) { _inner = inner; }

        public override void Connect() { NativeTrace.Write("{0} connect", Props.Kind); _inner.Connect(); }
        public override void Disconnect() { _inner.Disconnect(); }
        public override bool IsConnected() { return _inner.IsConnected(); }
        public override void Purge() { _inner.Purge(); }
        public override int Read(byte[] buffer, int offset, int count, int timeout) { return _inner.Read(buffer, offset, count, timeout); }
        public override int Write(byte[] buffer, int offset, int count, int timeout) { return _inner.Write(buffer, offset, count, timeout); }
    }

    /// <summary>TCP client link.</summary>
    public sealed class TcpChannel : Channel
    {
        private Socket _socket;

        public TcpChannel(Bag props) : base(props) { }

        public override void Connect()
        {
            if (_socket != null) throw new InvalidOperationException("Tcp communication is already connected!");
            string server = Props.Get<string>("Server");
            int port = (int)Props.Get<uint>("Port");
            int timeout = (int)Props.Get<uint>("ConnectTimeout");
            int options = Props.Get<int>("SocketOptions");
            NativeTrace.Write("tcp connect {0}:{1}", server, port);
            TcpClient client = new TcpClient();
            // A literal address is connected directly: Mono's name lookup of it can stall the connect.
            IPAddress address;
            IAsyncResult pending = IPAddress.TryParse(server, out address)
                ? client.BeginConnect(address, port, null, null)
                : client.BeginConnect(server, port, null, null);
            if (!pending.AsyncWaitHandle.WaitOne(timeout > 0 ? timeout : Timeout.Infinite))
            {
                client.Close();
                throw new TimeoutException("Connecting to " + server + ":" + port + " timed out!");
            }
            try { client.EndConnect(pending); }
            catch (Exception) { client.Close(); throw; }
            Socket socket = client.Client;
            if ((options & 1) != 0) socket.LingerState = new LingerOption(true, 2);
            if ((options & 2) != 0) socket.NoDelay = true;
            if ((options & 4) != 0) socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            _socket = socket;
        }

        public override void Disconnect()
        {
            Socket socket = _socket;
            _socket = null;
            if (socket != null) socket.Close();
        }

        public override bool IsConnected() { return _socket != null && _socket.Connected; }

        public override void Purge()
        {
            Socket socket = Open();
            byte[] scrap = new byte[1024];
            while (socket.Available > 0) socket.Receive(scrap);
        }

        public override int Read(byte[] buffer, int offset, int count, int timeout)
        {
            Socket socket = Open();
            if (!socket.Poll(Math.Max(timeout, 0) * 1000, SelectMode.SelectRead)) return 0;
            int read = socket.Receive(buffer, offset, count, SocketFlags.None);
            if (read == 0) throw new IOException("The connection was closed by the remote side!");
            return read;
        }

        public override int Write(byte[] buffer, int offset, int count, int timeout)
        {
            Socket socket = Open();
            socket.SendTimeout = timeout > 0 ? timeout : 0;
            return socket.Send(buffer, offset, count, SocketFlags.None);
        }

        private Socket Open()
        {
            if (_socket == null) throw new InvalidOperationException("Tcp communication is not connected!");
            return _socket;
        }
    }

    /// <summary>Serial port link.</summary>
    public sealed class SerialChannel : Channel
    {
        private SerialPort _port;
        private TerminalStream _terminal;

        public SerialChannel(Bag props) : base(props) { }

        public override void Connect()
        {
            if (_port != null) throw new InvalidOperationException("Serial communication is already connected!");
            string name = Props.Get<string>("PortName");
            NativeTrace.Write("serial connect {0}", name);
            SerialPort port = new SerialPort(name, Props.Get<int>("Baudrate"), (Parity)Props.Get<int>("Parity"), Props.Get<int>("DataBits"));
            switch (Props.Get<int>("StopBits"))
            {
                case 1: port.StopBits = StopBits.OnePointFive; break;
                case 2: port.StopBits = StopBits.Two; break;
                default: port.StopBits = StopBits.One; break;
            }
            switch (Props.Get<int>("FlowControl"))
            {
                case 2: port.Handshake = Handshake.RequestToSend; break;
                case 3: port.DtrEnable = true; break;
                case 4: port.Handshake = Handshake.XOnXOff; break;
                default: port.Handshake = Handshake.None; break;
            }
            int inputBufferSize = Props.Get<int>("InputBufferSize");
            if (inputBufferSize > 0) port.ReadBufferSize = inputBufferSize;
            try
            {
                port.Open();
                _port = port;
            }
            catch (IOException) when (File.Exists(name))
            {
                // a terminal without modem lines (a pseudo-terminal) refuses the DTR/RTS setting of
                // SerialPort.Open: it is used as it is configured, as a plain device file
                _terminal = new TerminalStream(name);
            }
        }

        public override void Disconnect()
        {
            SerialPort port = _port;
            TerminalStream terminal = _terminal;
            _port = null;
            _terminal = null;
            if (port != null) port.Close();
            if (terminal != null) terminal.Close();
        }

        public override bool IsConnected() { return (_port != null && _port.IsOpen) || _terminal != null; }

        public override void Purge()
        {
            if (Terminal() != null) { Terminal().Purge(); return; }
            Open().DiscardInBuffer();
            Open().DiscardOutBuffer();
        }

        public override int Read(byte[] buffer, int offset, int count, int timeout)
        {
            if (Terminal() != null) return Terminal().Read(buffer, offset, count, timeout);
            SerialPort port = Open();
            port.ReadTimeout = timeout > 0 ? timeout : 1;
            try { return port.Read(buffer, offset, count); }
            catch (TimeoutException) { return 0; }
        }

        public override int Write(byte[] buffer, int offset, int count, int timeout)
        {
            if (Terminal() != null) return Terminal().Write(buffer, offset, count);
            SerialPort port = Open();
            port.WriteTimeout = timeout > 0 ? timeout : SerialPort.InfiniteTimeout;
            port.Write(buffer, offset, count);
            return count;
        }

        private TerminalStream Terminal()
        {
            if (_port == null && _terminal == null) throw new InvalidOperationException("Serial communication is not connected!");
            return _terminal;
        }

        private SerialPort Open()
        {
            if (_port == null) throw new InvalidOperationException("Serial communication is not connected!");
            return _port;
        }
    }

    /// <summary>
    /// A terminal device read by a background pump, so that reads can time out. The pump waits
    /// for input in short polls and ends before the device is closed: one reader per open link,
    /// none left to take the answers of the next connect.
    /// </summary>
    internal sealed class TerminalStream
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short Revents;
        }

        private const short PollIn = 1;

        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fd, uint count, int timeout);

        private readonly FileStream _stream;
        private readonly Thread _pump;
        private readonly Queue<byte> _received = new Queue<byte>();
        private volatile bool _closed;

        public TerminalStream(string name)
        {
            _stream = new FileStream(name, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            _pump = new Thread(Pump) { IsBackground = true, Name = "terminal " + name };
            _pump.Start();
        }

        private void Pump()
        {
            byte[] chunk = new byte[256];
            PollFd fd = new PollFd { Fd = (int)_stream.SafeFileHandle.DangerousGetHandle(), Events = PollIn };
            try
            {
                while (!_closed)
                {
                    fd.Revents = 0;
                    if (poll(ref fd, 1, 100) <= 0 || _closed) continue;
                    int n = _stream.Read(chunk, 0, chunk.Length);
                    if (n <= 0) break;
                    lock (_received)
                    {
                        for (int i = 0; i < n; i++) _received.Enqueue(chunk[i]);
                        Monitor.PulseAll(_received);
                    }
                }
            }
            catch (Exception) { }
            lock (_received) { _closed = true; Monitor.PulseAll(_received); }
        }

        public int Read(byte[] buffer, int offset, int count, int timeout)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(Math.Max(timeout, 0));
            lock (_received)
            {
                while (_received.Count == 0 && !_closed)
                {
                    int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0 || !Monitor.Wait(_received, left)) break;
                }
                int n = 0;
                while (n < count && _received.Count > 0) buffer[offset + n++] = _received.Dequeue();
                return n;
            }
        }

        public int Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
            _stream.Flush();
            return count;
        }

        public void Purge() { lock (_received) _received.Clear(); }

        public void Close()
        {
            lock (_received) _closed = true;
            _pump.Join(1000);
            try { _stream.Close(); } catch (Exception) { }
        }
    }

    /// <summary>Parallel (LPT) link over the port's device file.</summary>
    public sealed class ParallelChannel : Channel
    {
        private FileStream _stream;

        public ParallelChannel(Bag props) : base(props) { }

        public override void Connect()
        {
            if (_stream != null) throw new InvalidOperationException("Parallel communication is already connected!");
            _stream = new FileStream(Props.Get<string>("PortName"), FileMode.Open, FileAccess.ReadWrite);
        }

        public override void Disconnect()
        {
            FileStream stream = _stream;
            _stream = null;
            if (stream != null) stream.Close();
        }

        public override bool IsConnected() { return _stream != null; }

        public override void Purge() { Open().Flush(); }

        public override int Read(byte[] buffer, int offset, int count, int timeout)
        {
            FileStream stream = Open();
            int interval = Math.Max(Props.Get<int>("ReadTimeInterval"), 1);
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            do
            {
                int read = stream.Read(buffer, offset, count);
                if (read > 0) return read;
                Thread.Sleep(interval);
            } while (DateTime.Now < end);
            return 0;
        }

        public override int Write(byte[] buffer, int offset, int count, int timeout)
        {
            FileStream stream = Open();
            stream.Write(buffer, offset, count);
            stream.Flush();
            return count;
        }

        /// <summary>The device file gives no status lines: open means selected, else not connected.</summary>
        public int Status() { return _stream != null ? 1 << 7 : (1 << 5) | (1 << 3); }

        private FileStream Open()
        {
            if (_stream == null) throw new InvalidOperationException("Parallel communication is not connected!");
            return _stream;
        }
    }

    /// <summary>USB link: no USB devices of the maker can be reached here.</summary>
    public sealed class UsbChannel : Channel
    {
        public UsbChannel(Bag props) : base(props) { }

        public override void Connect()
        {
            throw new IOException(string.Format("No USB device VID_{0}&PID_{1} (serial number '{2}') found!",
                Props.Get<string>("VendorId"), Props.Get<string>("ProductId"), Props.Get<string>("DeviceSerialNumber")));
        }

        public override void Disconnect() { }
        public override bool IsConnected() { return false; }
        public override void Purge() { throw new InvalidOperationException("Usb communication is not connected!"); }
        public override int Read(byte[] buffer, int offset, int count, int timeout) { throw new InvalidOperationException("Usb communication is not connected!"); }
        public override int Write(byte[] buffer, int offset, int count, int timeout) { throw new InvalidOperationException("Usb communication is not connected!"); }
    }
}
