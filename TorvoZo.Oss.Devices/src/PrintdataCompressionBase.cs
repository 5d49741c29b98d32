// Base of the print data compressions (Cox70TxDataCompression), which the first commit uses but
// does not hold; written from its derived class and callers.
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// A buffer holding a printer command (the header) followed by compressed image data and a
    /// command terminator, sent to the printer in one write (<see cref="Data"/>, <see cref="Length"/>).
    /// </summary>
    public abstract class PrintdataCompressionBase
    {
        private byte[] _buffer;
        private int _currentIndex;
        private int _headerSize;

        protected PrintdataCompressionBase(int capacity, string cmd)
        {
            _buffer = new byte[capacity + (cmd == null ? 0 : cmd.Length) + 1];
        }

        /// <summary>Whether the packet being built is a run (true) or literal bytes (false).</summary>
        protected bool Compress { get; set; }

        protected byte[] Buffer
        {
            get { return _buffer; }
        }

        /// <summary>Number of command bytes in front of the data.</summary>
        protected int HeaderSize
        {
            get { return _headerSize; }
        }

        /// <summary>Index of the next free byte of the buffer.</summary>
        protected int CurrentIndex
        {
            get { return _currentIndex; }
        }

        /// <summary>The bytes to send (the first <see cref="Length"/> of them).</summary>
        public byte[] Data
        {
            get { return _buffer; }
        }

        public int Length
        {
            get { return _currentIndex; }
        }

        /// <summary>
        /// Empties the buffer and starts it with <paramref name="cmd"/>.
        /// </summary>
        public abstract void Reset(string cmd);

        /// <summary>
        /// Writes the command header; called by <see cref="Reset"/>.
        /// </summary>
        protected void Init(string cmd)
        {
            _currentIndex = 0;
            Compress = false;
            if (cmd != null)
            {
                foreach (char c in cmd)
                {
                    AddCompressed((byte)c);
                }
            }
            _headerSize = _currentIndex;
        }

        /// <summary>
        /// Flushes what the compression still holds.
        /// </summary>
        protected abstract void Finish();

        protected void AddCompressed(byte b)
        {
            if (_currentIndex >= _buffer.Length)
            {
                Array.Resize(ref _buffer, _buffer.Length * 2);
            }
            _buffer[_currentIndex++] = b;
        }

        /// <summary>
        /// Ends the data and appends the command terminator.
        /// </summary>
        public void AddCommandTerminator(byte terminator)
        {
            Finish();
            AddCompressed(terminator);
        }
    }
}
