using System;
using System.Globalization;
using TorvoZo.Common.Trace;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Provides message I/O for devices of type "Bll4", "TPEllipse" and "TPProEllipse". 
    /// </summary>
    public class TicketReaderFamilyIO : IBll4MessageCommunication
    {
        /// <summary>
        /// Write timeout used by SendMessage and SendMessageRaw no matter which timeout the caller
        /// passes. The caller's timeout only bounds the read of the reply.
        /// </summary>
        private const int DEFAULT_MESSAGE_TIMEOUT = 2500;
        private const string TRACE_GROUP = "CDL-Comm";
        private const string TRACE_CLASS = "CDL";

        private TorvoZo.Communications.Communication _comm;

        /// <summary>
        /// Gets the communication object used for I/O.
        /// Even though this IO component is used for data carrier processing devices
        /// only, it may be the secondary port of this device!
        /// </summary>
        internal TorvoZo.Communications.Communication Communication
        {
            get { return _comm; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="comm">The communication object to use for I/O</param>
        public TicketReaderFamilyIO(TorvoZo.Communications.Communication comm)
        {
            // A null link is rejected here, so every I/O method can use _comm without checking it.
            if (comm == null)
            {
                throw new ArgumentNullException("comm", "The specified communication instance must not be null!");
            }

            _comm = comm;
        }
        #region IBll4MessageCommunication Members
        /// <summary>
        /// Sends a message and tries to receive an answer
        /// </summary>
        /// <param name="message">Byte array to be writen to the device</param>
        /// <param name="length">Number of bytes to be writen from the message</param>
        /// <param name="timeout">Individual timeout in millisec. used for the operation</param>
        /// <returns>Returns the answer from the device</returns>
        public byte[] SendMessage(byte[] message, int length, int timeout)
        {
            byte[] response = new byte[0];
            // The write must complete before the read starts. An empty reply throws from
            // ReadMessage, so this never returns an empty array.
            WriteMessage(message, length, DEFAULT_MESSAGE_TIMEOUT);
            response = ReadMessage(timeout);
            return response;
        }

        /// <summary>
        /// Sends a message and tries to receive an answer in individual timeouts
        /// </summary>
        /// <param name="message">Byte array to be writen to the device</param>
        /// <param name="length">Number of bytes to be writen from the message</param>
        /// <param name="timeout">Individual timeout in millisec. used for the operation</param>
        /// <returns>Returns the answer from the device</returns>
        public byte[] SendMessageRaw(byte[] message, int length, int timeout)
        {
            byte[] response = new byte[0];
            // Unlike SendMessage, a silent device does not throw here: ReadMessageRaw returns a
            // zero-length array instead.
            WriteMessageRaw(message, length, DEFAULT_MESSAGE_TIMEOUT);
            response = ReadMessageRaw(timeout);
            return response;
        }

        /// <summary>
        /// Writes a message to the device using the global timeout and standard length
        /// and starting byte
        /// </summary>
        /// <param name="message">Byte array to be writen to the device</param>
        /// <param name="length">Number of bytes to be writen from the message array</param>
        /// <param name="timeout">Individual timeout in millisec. used for the operation</param>
        public void WriteMessage(byte[] message, int length, int timeout)
        {
            WriteMessage(message, length, timeout, false);
        }

        /// <summary>
        /// Writes a message to the device using the global timeout and standard length
        /// and starting byte
        /// </summary>
        /// <param name="message">The message to write</param>
        /// <param name="length">Number of bytes to be writen from the message array</param>
        /// <param name="timeout">Individual timeout in millisec. used for the operation</param>
        /// <param name="isAckMsg">Type of the message</param>
        private void WriteMessage(byte[] message, int length, int timeout, bool isAckMsg)
		{
            int currentLength = 0;
            // Write reports how many bytes actually went out. Anything short of the requested
            // length counts as a failed write, and there is no retry.
            _comm.Write(message, length, out currentLength, timeout);
            if (currentLength != length)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError);
            }
		}

        /// <summary>
        /// Reads a message from the device using the global timeout and standard length
        /// </summary>
        /// <param name="timeout">Ind. timeout in millisec.</param>
        /// <returns>Byte array containing the recieved message</returns>
        public byte[] ReadMessage(int timeout)
        {
            byte[] rxMessage = new byte[0];
            int actualLength = 0;
            // A new 512-byte buffer is used per call, so at most 512 bytes are taken from the link
            // in one read.
            byte[] rawbuffer = new byte[512];
            _comm.Read(ref rawbuffer, rawbuffer.Length, out actualLength, timeout);
            // Nothing received within the timeout is treated as a read error, so callers always
            // get at least one byte.
            if (actualLength == 0)
            {
                //No data 
                throw new DeviceException(DeviceErrorCode.MessageReadError);
            }
            else
            {
                // Trims the reply to what arrived. For example, 12 bytes received gives a
                // 12-element array, not 512.
                rxMessage = new byte[actualLength];
                Array.Copy(rawbuffer, rxMessage, actualLength);
            }
            return rxMessage;
        }

        public void ReadAck()
        {
        }

        public void ReadAck(int retryMax, int timeout)
        {
        }

        public void WriteAck()
        {
        }

        /// <summary>
        /// Writes a message to the device with standard length
        /// and starting byte
        /// </summary>
        /// <param name="message">Byte array to be writen to the device</param>
        /// <param name="length">Number of bytes to be writen from the message array</param>
        /// <param name="timeout">Individual timeout in millisec. used for the operation</param>
        public void WriteMessageRaw(byte[] message, int length, int timeout)
        {
            // Traced before writing, so the outgoing bytes are logged even when the write then
            // throws.
            Trace.Write("write to Bll4", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);
            DeviceHelper.TraceData(message, length);

            int currentLength = 0;
            _comm.Write(message, message.Length, out currentLength, timeout);
            if (currentLength != message.Length)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError);
            }
        }

        /// <summary>
        /// Reads a message from the device with standard length
        /// </summary>
        /// <param name="timeout">Ind. timeout in millisec.</param>
        public byte[] ReadMessageRaw(int timeout)
        {
            int actualLength = 0;
            byte[] rawbuffer = new byte[512];
            _comm.Read(ref rawbuffer, rawbuffer.Length, out actualLength, timeout);

            byte[] rxMessage = new byte[0];
            // No data is not an error here. The result stays a zero-length array.
            if (actualLength > 0)
            {
                rxMessage = new byte[actualLength];
                Array.Copy(rawbuffer, 0, rxMessage, 0, actualLength);
            }

            // Traced after trimming, so only the received bytes appear in the log.
            Trace.Write("read from Bll4 ", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);
            DeviceHelper.TraceData(rxMessage, rxMessage.Length);

            return rxMessage;
        }

        /// <summary>
        /// Used for tracing every communication io
        /// </summary>
        /// <param name="data">the transmitted byte array</param>
        /// <param name="length">the length of the sent byte array</param>
        private void TraceCommOperation(byte[] data, int length)
        {
            DateTime now = DateTime.Now;

            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < length; i++)
            {
                stringBuilder.AppendFormat("0x{0:X2} ", data[i]);
            }

            Trace.Write(
                String.Format(CultureInfo.InvariantCulture,
                              "{0} - {1}",
                              now.ToString("hh:mm:ss,fff", CultureInfo.InvariantCulture),
                              stringBuilder.ToString()),
                TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);
        }

        #endregion
    }
}
