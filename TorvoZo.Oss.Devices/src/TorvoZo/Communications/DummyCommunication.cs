using System;
using System.Collections.Generic;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Dummy communication channel class.
    /// </summary>
    public class DummyCommunication : Communication
    {
        #region private members

        /// <summary>
        /// a list of all connected ports
        /// </summary>
        static private List<string> _connections = new List<string>();

        /// <summary>
        /// dummy properties
        /// </summary>
        private DummyProperties _props;

        /// <summary>
        /// mutex to ensure thread safety
        /// </summary>
        static private object _connectionsSynchronizer = new object();

        /// <summary>
        /// identification of this dummy port
        /// </summary>
        private string _identification = string.Empty;
        #endregion

        #region constructors / destructors

        // private because default instance is not useful
        private DummyCommunication() { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="properties">properties of dummy port instance</param>
        public DummyCommunication(DummyProperties properties)
        {
            // The identification is copied when the object is built, so later changes to the
            // properties do not move an open connection to a new key.
            if (properties == null)
                throw new ArgumentNullException("properties");

            _identification = properties.Identification;
            _props = properties;
        }
        #endregion

        #region public properties

        /// <summary>
        /// internal identifier
        /// </summary>
        public override long InternalID
        {
            get { return GetHashCode(); }
        }

        /// <summary>
        /// there is no inner communication
        /// </summary>
        public override Communication InnerCommunication
        {
            get { return null; }
        }
        #endregion

        #region public methods

        /// <summary>
        /// string representation of dummy communication channel
        /// </summary>
        /// <returns>string representation of dummy communication channel</returns>
        public override string ToString()
        {
            return GetProperties().ToString();
        }

        /// <summary>
        /// connect opens the communication port
        /// </summary>
        public override void Connect()
        {
            // The registry is static and shared across instances, so two dummies with the same
            // identification cannot be connected at the same time.
            lock (_connectionsSynchronizer)
            {
                // A second Connect on the same identification throws, including a repeat Connect
                // on this same instance.
                if (_connections.Contains(_identification))
                    throw new CommunicationException("port already connected");
                _connections.Add(_identification);
            }
        }

        /// <summary>
        /// disconnect closes the communication port
        /// </summary>
        public override void Disconnect()
        {
            lock (_connectionsSynchronizer)
            {
                // Disconnecting a port that is not connected does nothing and does not throw.
                if (_connections.Contains(_identification))
                    _connections.Remove(_identification);
            }
        }
        
        /// <summary>
        /// connection state of communication port
        /// </summary>
        /// <returns>true if port is connected</returns>
        public override bool IsConnected()
        {
            lock (_connectionsSynchronizer)
            {
                return _connections.Contains(_identification);
            }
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
        /// <param name="timeout">read timeout in milliseconds; not relevant for dummy communication</param>
        public override void Read(ref byte[] data, int maxBytesToRead, out int bytesRead, int timeout)
        {
            // Reads never deliver data, and the buffer is left untouched.
            bytesRead = 0;
        }


        /// <summary>
        /// read data from communication channel with offset
        /// </summary>
        /// <param name="data">read data</param>
        /// <param name="start">data index where read data starts</param>
        /// <param name="maxBytesToRead">max bytes to read</param>
        /// <param name="bytesRead">number of read bytes, always 0</param>
        /// <param name="timeout">read timeout in milliseconds; not relevant for dummy communication</param>
        public override void ReadOffset(ref byte[] data, int start, int maxBytesToRead, out int bytesRead, int timeout)
        {
            bytesRead = 0;
        }

        /// <summary>
        /// write data to communication channel
        /// </summary>
        /// <param name="data">data to write</param>
        /// <param name="bytesToWrite">number of bytes to write</param>
        /// <param name="bytesWritten">number of bytes written, always bytesToWrite</param>
        /// <param name="timeout">write timeout in milliseconds; not relevant for dummy communication</param>
        public override void Write(byte[] data, int bytesToWrite, out int bytesWritten, int timeout)
        {
            // Every write is reported as fully sent while the data is thrown away.
            bytesWritten = bytesToWrite;
        }

        /// <summary>
        /// write data to communication channel with offset
        /// </summary>
        /// <param name="data">data to write</param>
        /// <param name="start">data index where write data starts</param>
        /// <param name="bytesToWrite">number of bytes to write</param>
        /// <param name="bytesWritten">number of bytes written, always bytesToWrite</param>
        /// <param name="timeout">write timeout in milliseconds; not relevant for dummy communication</param>
        public override void WriteOffset(byte[] data, int start, int bytesToWrite, out int bytesWritten, int timeout)
        {
            bytesWritten = bytesToWrite;
        }

        /// <summary>
        /// get dummy port properties
        /// </summary>
        /// <returns>dummy port properties</returns>
        public override Properties GetProperties()
        {
            return _props;
        }

        /// <summary>
        /// set dummy port properties; has no effect
        /// </summary>
        /// <param name="props">dummy port properties</param>
        public override void ApplyProperties(Properties props)
        {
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
                // The properties are disposed only once, and the base dispose still runs even if
                // that throws. The identification is not removed from the static registry here.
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
