/*
 * Wraps one Communication object so that byte messages can be sent to the device and replies read
 * back. SendMessage and SendMessageRaw each write and then read; the write always uses a fixed
 * 2500 ms timeout, and the caller's timeout bounds only the read. Each read takes at most 512
 * bytes in a single Read call and copies the received count into an array of exactly that size.
 * The plain pair throws DeviceException on a short write or an empty read, while the raw pair
 * returns an empty array when nothing arrives. With verbose tracing on the CDL-Comm channel, each
 * sent and received payload is logged as bytes.
 */
using System;
using System.Text;
using System.Globalization;
using System.Diagnostics;

using static TorvoZo.Oss.Devices.Bll4;

using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Provides communication functionality for a KeyDetectorDuoDevice
    /// </summary>
    public class KeyDetectorDuoIO : IBll4MessageCommunication
    {
        /// <summary>
        /// Assigned only in the constructor, so every read and write in this class goes through
        /// this same instance.
        /// </summary>
        private Communication _comm;		// communication object to communicate with KeyDetectorDuo


        /// <summary>
        /// Initializes a new instance of the KeyDetectorDuoIO class
        /// </summary>
        /// <param name="comm">communication object to communicate with the kd-Duo</param>
        public KeyDetectorDuoIO(Communication comm)
        {
            if (comm == null)
                throw new ArgumentNullException("comm", "The specified communication instance must not be null!");
            _comm = comm;
        }

        /// <summary>
        /// Gives internal callers the same channel instance, so their traffic shares the connection
        /// used by the methods below.
        /// </summary>
        internal Communication Communication
        {
            get
            {
                return _comm;
            }
        }

        // implement IBll4MessageCommunication

        #region IMessageCommunication Members

        public byte[] SendMessage(byte[] message, int length, int timeout)
        {
            byte[] response = new byte[0];

            // The 2500 ms write timeout is fixed here; the timeout argument is passed on only to
            // the read on the next line.
            WriteMessage(message, length, 2500);
            // ReadMessage throws on an empty read, so the empty array set above is never the
            // returned value.
            response = ReadMessage(timeout);

            return response;
        } // SendMessage

        public byte[] SendMessageRaw(byte[] message, int length, int timeout)
        {
            byte[] response = new byte[0];

            // The raw write also uses the fixed 2500 ms timeout; ReadMessageRaw below returns an
            // empty array instead of throwing when no reply arrives.
            WriteMessageRaw(message, length, 2500);
            response = ReadMessageRaw(timeout);

            return response;
        } // SendMessageRaw

        /// <summary>
        /// write message
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="length">length of message</param>
        /// <param name="timeout">timeout</param>
        public void WriteMessage(byte[] message, int length, int timeout)
        {
            // The level check keeps the hex formatting from running unless verbose tracing is
            // active.
            if (Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
            {
                Trace.Write(">>> KeyDetectorDuoIO.WriteCommunication()", TraceLevel.Verbose, "CDL-Comm", "CDL");
                TraceCommOperation(message, length);
            }

            int writtenBytes = 0;

            _comm.Write(message, length, out writtenBytes, timeout);
            // Compares the count reported by Write with the requested length; for example, 7 of 10
            // bytes written raises MessageWriteError.
            if (writtenBytes != length)
                throw new DeviceException(DeviceErrorCode.MessageWriteError);
        } // WriteMessage

        /// <summary>
        /// trace data in hex format
        /// </summary>
        /// <param name="data"></param>
        /// <param name="length"></param>
        private void TraceCommOperation(byte[] data, int length)
        {
            DateTime time = DateTime.Now;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                // Each byte becomes "0x", two uppercase hex digits and a space, so bytes 0x02 and
                // 0xAF trace as "0x02 0xAF ".
                sb.AppendFormat("0x{0:X2} ", data[i]);
            }
            // The "hh" format gives a 12-hour clock with no AM/PM marker, so 13:05 is logged as
            // 01:05.
            Trace.Write(String.Format(CultureInfo.InvariantCulture, "{0} - {1}", time.ToString("hh:mm:ss,fff", CultureInfo.InvariantCulture), sb.ToString()), TraceLevel.Verbose, "CDL-Comm", "CDL");
        } // TraceCommOperation

        /// <summary>
        /// read message
        /// </summary>
        /// <param name="timeout">timeout in milliseconds</param>
        /// <returns>received message</returns>
        public byte[] ReadMessage(int timeout)
        {
            byte[] response = new byte[0];

            int readBytes = 0;
            // A single Read call can fill at most these 512 bytes.
            byte[] readBuffer = new byte[512];
            _comm.Read(ref readBuffer, readBuffer.Length, out readBytes, timeout);
            // Zero bytes received counts as a read failure rather than as an empty reply.
            if (readBytes == 0)
                throw new DeviceException(DeviceErrorCode.MessageReadError);

            // Trims the result to the received count; for example, 17 bytes read yields a 17-byte
            // array.
            response = new byte[readBytes];
            Array.Copy(readBuffer, 0, response, 0, readBytes);

            if (Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
            {
                Trace.Write("<<< KeyDetectorDuoIO.ReadCommunication()", TraceLevel.Verbose, "CDL-Comm", "CDL");
                TraceCommOperation(response, response.Length);
            }

            return response;
        } // ReadMessage

        /// <summary>
        /// read acknowledge
        /// </summary>
        public void ReadAck()
        {
            // not needed
        } // ReadAck

        /// <summary>
        /// Write acknowledge
        /// </summary>
        public void WriteAck()
        {
            // not needed
        } // WriteAck


        /// <summary>
        /// write message
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="length">length of message</param>
        /// <param name="timeout">timeout</param>
        public void WriteMessageRaw(byte[] message, int length, int timeout)
        {
            if (Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
            {
                Trace.Write(">>> KeyDetectorDuoIO.WriteCommunicationRaw()", TraceLevel.Verbose, "CDL-Comm", "CDL");
                DeviceHelper.TraceData(message, length);
            }
            int writtenBytes = 0;
            // Sends and checks message.Length bytes; the length argument is used only for the
            // trace above.
            _comm.Write(message, message.Length, out writtenBytes, timeout);
            if (writtenBytes != message.Length)
                throw new DeviceException(DeviceErrorCode.MessageWriteError);
        } // WriteMessageRaw

        /// <summary>
        /// read message
        /// </summary>
        /// <param name="timeout">timeout in milliseconds</param>
        /// <returns>received message</returns>
        public byte[] ReadMessageRaw(int timeout)
        {
            int readBytes = 0;
            byte[] readBuffer = new byte[512];
            _comm.Read(ref readBuffer, readBuffer.Length, out readBytes, timeout);
            byte[] response = new byte[0];
            // An empty read is not an error on the raw path and leaves the empty array as the
            // result.
            if (readBytes > 0)
            {
                response = new byte[readBytes];
                Array.Copy(readBuffer, 0, response, 0, readBytes);
            }
            if (Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
            {
                Trace.Write("<<< KeyDetectorDuoIO.ReadCommunicationRaw()", TraceLevel.Verbose, "CDL-Comm", "CDL");
                DeviceHelper.TraceData(response, response.Length);
            }
            return response;
        } // ReadMessageRaw

        /// <summary>
        /// Constants
        /// </summary>
        protected static class Constants
        {
            // Messages
            public static byte[] AckMessage { get { return new byte[] { 0x51 }; } }
        } // Constants


        #endregion IMessageCommunication Members
    } // KeyDetectorDuoIO
} // TorvoZo.Oss.Devices
