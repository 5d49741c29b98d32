using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Windows printer communication channel class.
    /// </summary>
    public class WindowsPrinterCommunication : Communication
    {
        #region private members
        // connection open or not
        private bool _connected;
        // printer properties
        private WindowsPrinterProperties _props;
        #endregion

        #region constructors / destructors
        // private because default instance is not useful
        private WindowsPrinterCommunication()
        { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="properties">printer properties</param>
        public WindowsPrinterCommunication(WindowsPrinterProperties properties)
        {
            if (properties == null)
                throw new ArgumentNullException("properties");

            _props = properties;
        }
        #endregion

        #region public methods
        /// <summary>
        /// string representation of the printer communication
        /// </summary>
        /// <returns>string representation of the printer communication</returns>
        public override string ToString()
        {
            return GetProperties().ToString();
        }

        /// <summary>
        /// connect opens the communication port
        /// </summary>
        public override void Connect()
        {
            // Connected is only an in-memory flag; no printer is opened or checked here.
            _connected = true;
        }

        /// <summary>
        /// disconnect closes the communication port
        /// </summary>
        public override void Disconnect()
        {
            _connected = false;
        }

        /// <summary>
        /// connection state of communication port
        /// </summary>
        /// <returns>true if port is connected</returns>
        public override bool IsConnected()
        {
            return _connected;
        }

        /// <summary>
        /// purge all unread data
        /// </summary>
        public override void Purge()
        {
        }

        /// <summary>
        /// read data from communication channel
        /// </summary>
        /// <param name="data">read data</param>
        /// <param name="maxBytesToRead">max bytes to read</param>
        /// <param name="bytesRead">number of read bytes, always 0</param>
        /// <param name="timeout">read timeout in milliseconds</param>
        public override void Read(ref byte[] data, int maxBytesToRead, out int bytesRead, int timeout)
        {
            // Reads always return zero bytes.
            bytesRead = 0;
        }

        /// <summary>
        /// read data from communication channel with offset
        /// </summary>
        /// <param name="data">read data</param>
        /// <param name="start">data index where read data starts</param>
        /// <param name="maxBytesToRead">max bytes to read</param>
        /// <param name="bytesRead">number of read bytes, always 0</param>
        /// <param name="timeout">read timeout in milliseconds</param>
        public override void ReadOffset(ref byte[] data, int start, int maxBytesToRead, out int bytesRead, int timeout)
        {
            bytesRead = 0;
        }

        /// <summary>
        /// write data to communication channel
        /// </summary>
        /// <param name="data">data to write</param>
        /// <param name="bytesToWrite">number of bytes to write</param>
        /// <param name="bytesWritten">number of bytes written</param>
        /// <param name="timeout">write timeout in milliseconds</param>
        public override void Write(byte[] data, int bytesToWrite, out int bytesWritten, int timeout)
        {
            // Writes report every byte as sent, but no data reaches a printer in this class.
            bytesWritten = bytesToWrite;
        }

        /// <summary>
        /// write data to communication channel with offset
        /// </summary>
        /// <param name="data">data to write</param>
        /// <param name="start">data index where write data starts</param>
        /// <param name="bytesToWrite">number of bytes to write</param>
        /// <param name="bytesWritten">number of bytes written</param>
        /// <param name="timeout">write timeout in milliseconds</param>
        public override void WriteOffset(byte[] data, int start, int bytesToWrite, out int bytesWritten, int timeout)
        {
            bytesWritten = bytesToWrite;
        }

        /// <summary>
        /// internal identifier
        /// </summary>
        public override long InternalID
        {
            get { return this.GetHashCode(); }
        }

        /// <summary>
        /// there is no inner communication
        /// </summary>
        public override Communication InnerCommunication
        {
            get { return null; }
        }

        /// <summary>
        /// get printer properties
        /// </summary>
        /// <returns>printer properties</returns>
        public override Properties GetProperties()
        {
            return _props;
        }

        /// <summary>
        /// set printer properties
        /// </summary>
        /// <param name="props">printer properties</param>
        public override void ApplyProperties(Properties props)
        {
            if (props == null)
                throw new ArgumentNullException("props");

            // Properties of any other type throw ArgumentException, so the printer settings can
            // only be swapped for the same type.
            WindowsPrinterProperties winprtProps = props as WindowsPrinterProperties;
            if (winprtProps == null)
                throw new ArgumentException("props");

            // The old properties are replaced without being disposed.
            _props = winprtProps;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Disposes all occupied resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The properties are disposed once, and the base dispose runs in the finally block
                // even if that throws.
                if (!Disposed)
                {
                    if (_props != null)
                    {
                        _props.Dispose();
                        _props = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
