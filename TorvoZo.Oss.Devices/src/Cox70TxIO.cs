using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Frames outgoing messages for the dispenser and parses its replies. A frame is US, the
    /// characters "0100", the command byte, the other bytes as hex pairs, a checksum pair and EOT.
    /// Non-acknowledge frames are acknowledged in both directions.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1706:ShortAcronymsShouldBeUppercase")]
    public class Cox70TxIO : IBll4MessageCommunication
    {
        #region Constructor

        /// <summary> Creates an instance for a specified Cox70Tx device.
        /// 
        /// <param name="communication">Communication handle</param></summary>

        public Cox70TxIO(Communication communication)
        {
            _comm = communication;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Send a message to the Cox70Tx and wait for an answer
        /// </summary>
        /// <param name="message">Array containing the message</param>
        /// <param name="length">Length of the message contained in the Array in Bytes</param>
        /// <param name="timeout">Message timeout</param>
        /// <returns>Response from the device</returns>
        public byte[] SendMessage(byte[] message, int length, int timeout)
        {
            // WriteMessage has already consumed the device's acknowledge, so this reads the frame
            // after it.
            WriteMessage(message, length, timeout);
            return ReadMessage(timeout);
        }

        /// <summary>
        /// Writes a message to the Cox70Tx
        /// </summary>
        /// <param name="message">Array containing the message</param>
        /// <param name="length">Length of the commands in the Array</param>
        /// <param name="timeout">Message timeout in ms</param>
        public void WriteMessage(byte[] message, int length, int timeout)
        {
            WriteMessage(message, length, timeout, false);
        }

        /// <summary>
        /// Reads a message from the Cox70Tx Card Dispenser
        /// </summary>
        /// <returns>Array containing the message</returns>
        public byte[] ReadMessage(int timeout)
        {
            // The timeout covers the whole call, not each read. Frames that fail validation do not
            // restart it.
            var time = DateTime.Now;

            byte[] data;
            do
            {
                // If the buffer is empty read new data from the card dispenser
                if (IsBufferEmpty())
                {
                    data = ReadCommunication(timeout);
                }
                else
                {
                    // Bytes left after the previous frame's EOT are parsed before anything new is
                    // read. Reading Buffer also empties it.
                    data = Buffer;
                }

                bool receiving = false;
                int index = 0;
                int count = 0;
                byte[] message = null;

                do
                {
                    // Bytes outside a US...EOT pair are skipped. A second US restarts the frame at
                    // that point.
                    while (count < data.Length)
                    {
                        switch (data[count])
                        {
                            case Constants.US:
                                // Start of a message -> Set receiving flag
                                receiving = true;
                                index = count + 1;

                                break;
                            case Constants.EOT:
                                // End of a message -> Evaluate answer
                                if (receiving)
                                {
                                    int length = count - index;
                                    int remLength = data.Length - (count + 1);

                                    // Bytes after EOT belong to the next frame and are kept for
                                    // the next call.
                                    if (remLength > 0)
                                    {
                                        ToBuffer(data, count + 1, remLength);
                                    }
                                    else
                                    {
                                        ClearBuffer();
                                    }

                                    // Check for Checksum
                                    if ((length >= 7) && ((length & 0x01) == 0x01))
                                    {
                                        // Byte sum, wrapping modulo 256, over every character
                                        // between US and the two checksum characters, then
                                        // inverted. It must equal those two characters read as
                                        // uppercase hex.
                                        byte checksum = 0;
                                        for (int i = index; i < (count - 2); i++)
                                        {
                                            checksum += data[i];
                                        }

                                        // Example: the acknowledge frame "0100" plus 0x51 sums to
                                        // 0x112; the low byte 0x12 inverted is 0xED, sent as "ED".
                                        checksum = (byte)~checksum;
                                        int j = 0;

                                        // One byte for the command byte plus one per hex pair. A
                                        // length of 11 gives (11 - 7) / 2 + 1 = 3.
                                        message = new byte[((count - index - 7) / 2) + 1];
                                        // Only uppercase checksum characters can match, since
                                        // _convert has no lowercase entries.
                                        if ((data[count - 2] != _convert[checksum >> 4]) || (data[count - 1] != _convert[checksum % 16]))
                                        {
                                            // Error in Message
                                            TorvoZo.Common.Trace.Trace.Write("Cox70TxIO.ReadMessage() - Checksum error, message ignored",
                                                System.Diagnostics.TraceLevel.Info, "Cox70Tx", "CDL");
                                            receiving = false;
                                            break;
                                        }
                                        else
                                        {
                                            // Convert to Hex
                                            message[j++] = data[index += 4];

                                            // index now points past the four leading characters at
                                            // the command byte, which is copied as received. Hex
                                            // pairs follow it up to the checksum.
                                            for (int i = index + 1; i < count - 2; i += 2)
                                            {
                                                // A pair that is not hex yields 0 without rejecting
                                                // the frame.
                                                message[j++] = ToHex(data[i], data[i + 1]);
                                            }
                                        }

                                        if (data[index] != 0x51)
                                        {
                                            // No ACK on an acknowledge message
                                            WriteAck();
                                        }

                                        return message;
                                    }
                                    else
                                    {
                                        // Message too short or length not even -> Invalid message
                                        receiving = false;
                                        TorvoZo.Common.Trace.Trace.Write(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                            "Cox70TxIO.ReadMessage: message size error: size = {0}. Message ignored.", length),
                                            System.Diagnostics.TraceLevel.Error, "Cox70Tx", "CDL");
                                    }
                                }
                                break;
                            default:
                                if (receiving)
                                {
                                    // No Control-Char and no Digit -> Invalid Msg
                                    if (!char.IsLetterOrDigit((char)data[count]))
                                    {
                                        TorvoZo.Common.Trace.Trace.Write(string.Format(CultureInfo.InvariantCulture,
                                        "Cox70TxIO.ReadMessage: Invalid char {0} (0x{1:X2}) in message. Message ignored!",
                                                (char.IsControl((char)data[count])) ? '.' : (char)data[count], data[count]),
                                                System.Diagnostics.TraceLevel.Error, "Cox70Tx", "CDL");
                                        // The frame is dropped and scanning goes on. Bytes up to
                                        // the next US are then ignored.
                                        receiving = false;
                                    }
                                }
                                break;
                        }
                        ++count;
                    }
                    if (receiving && !TimeHelper.IsTimeExpired(time, timeout))
                    {
                        // The frame is incomplete, so the next bytes are appended and scanning
                        // goes on where it stopped.
                        byte[] more = ReadCommunication(timeout);
                        byte[] joined = new byte[data.Length + more.Length];
                        Array.Copy(data, joined, data.Length);
                        Array.Copy(more, 0, joined, data.Length, more.Length);
                        data = joined;
                    }
                } while (!TimeHelper.IsTimeExpired(time, timeout) && receiving);
            } while (!TimeHelper.IsTimeExpired(time, timeout));

            // Reached only when the overall timeout ends without a valid frame. Read failures
            // throw earlier with their own error code.
            throw new DeviceException(DeviceErrorCode.MessageNoResponse);
        }

        /// <summary>
        /// Reads an acknowledge from the CoX70Tx device
        /// Wait for 3 response retries of 1 second
        /// </summary>
        public void ReadAck()
        {
            ReadAck(3, 1000);
        }

        /// <summary>
        /// Reads an acknowledge from the CoX70Tx device
        /// </summary>
        /// <param name="retryMax"></param>
        /// <param name="timeout">Timeout for a single response</param>
        /// <returns></returns>
        /// <exception cref="DeviceException" />
        public void ReadAck(int retryMax, int timeout)
        {
            // Counts only non-acknowledge frames read in a row. A timeout inside ReadMessage
            // throws at once instead of retrying. A retryMax of 0 or less still reads one frame.
            int retry = 0;
            do
            {
                var reply = ReadMessage(timeout);
                // A returned message always has at least the command byte, so reply[0] exists.
                if (reply[0] == 0x51)
                {
                    // Message was received correctly
                    return;
                }
            } while (++retry < retryMax);

            throw new DeviceException(DeviceErrorCode.MessageNoAcknowledge);
        }

        /// <summary>
        /// Writes an acknowledge to the CoX70Tx device
        /// Set Timeout to 1,5 s
        /// </summary>
        public void WriteAck()
        {
            // isAckMsg is true because an acknowledge is not itself acknowledged, so no ReadAck
            // follows it.
            WriteMessage(Constants.AckMessage, Constants.AckMessage.Length, 1500, true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Converts a byte into ASCII Code
        /// </summary>
        /// <param name="_byte">Byte to convert</param>
        /// <param name="dest">Destination of the new Bytes</param>
        /// <param name="index">Destination index of the converted code</param>
        /// <param name="checksum">Checksum</param>
        /// <returns>Added Bytes</returns>
        private static int ToAscii(byte _byte, ref byte[] dest, int index, ref int checksum)
        {
            // The high nibble goes first: 0x3C is written as "3" then "C". Both characters are
            // added to the checksum.
            checksum += (dest[index] = _convert[_byte >> 4]);
            checksum += (dest[++index] = _convert[_byte % 16]);

            return 2;
        }

        private static bool IsHexDigit(byte b)
        {
            return (b >= 0x30 && b <= 0x39) || (b >= 0x41 && b <= 0x46) || (b >= 0x61 && b <= 0x66);
        }

        private static byte ToHex(byte b0, byte b1)
        {
            if (IsHexDigit(b0) && IsHexDigit(b1))
            {
                // Lowercase digits use the uppercase table entries
                if (b0 >= 0x61)
                {
                    b0 -= 0x20;
                }

                if (b1 >= 0x61)
                {
                    b1 -= 0x20;
                }

                // Each _ToHex entry holds the digit value in both nibbles, so the first character
                // supplies the high half and the second the low half. "3C" gives 0x30 | 0x0C =
                // 0x3C.
                return (byte)((_ToHex[b0 - 0x30] & 0xF0) | (_ToHex[b1 - 0x30] & 0x0F));
            }
            else
            {	
                // Illegal hex digit, return 0
                return 0x00;
            }
        }

        /// <summary>
        /// Clears the buffer
        /// </summary>
        private void ClearBuffer()
        {
            _buffer = null;
        }

        private byte[] Buffer
        {
            get
            {             
                byte[] result = _buffer;
                ClearBuffer();                
                return result;
            }

            set 
            {
                _buffer = value;
            }
        }

        private bool IsBufferEmpty()
        {
            return ((_buffer == null) || (_buffer.Length == 0));
        }

        private void ToBuffer(byte[] buf, int index, int length)
        {
            byte[] temp = new byte[length];

            Array.Copy(buf, index, temp, 0, length);
            Buffer = temp;
        }

        /// <summary>
        /// Writes a message to the Cox70Tx Ticket Dispenser
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="length">Length of the message</param>
        /// <param name="timeout">Message timeout</param>
        /// <param name="isAckMsg">Flag if the message is an acknowledge message</param>
        private void WriteMessage(byte[] message, int length, int timeout, bool isAckMsg)
        {
            // A frame takes at most 2 * length + 7 bytes: US, four leading characters, the command
            // byte, hex pairs, the checksum pair and EOT.
            byte[] cmd = new byte[length * 2 + 16];

            // Unread bytes from earlier replies are dropped before a command, so they cannot be
            // taken as the answer to it. An acknowledge keeps them.
            if (!isAckMsg)
            {
                ClearBuffer();
            }

            int index = 0;
            int cindex = 0;
            // Sums every byte written after US, including the "0100" characters, but not the
            // checksum characters themselves.
            int checksum = 0;

            cmd[index++] = Constants.US;

            index += ToAscii(1, ref cmd, index, ref checksum);
            index += ToAscii(0, ref cmd, index, ref checksum);

            cmd[index++] = message[0];
            checksum += message[0];

            // The second command byte is sent unconverted
            if ((length > 1) && (message[0] == 0x40) && (message[1] != 0))
            {
                cmd[index++] = message[++cindex];
                checksum += message[cindex];
            }

            // Steps past the command byte, or past the second raw byte when one was sent. Every
            // remaining byte is hex-encoded.
            cindex++;

            for (; cindex < length; cindex++)
            {
                index += ToAscii(message[cindex], ref cmd, index, ref checksum);
            }

            // crclen is a scratch sum, so the checksum characters are not added into checksum. The
            // cast keeps only the low byte of the inverted sum.
            int crclen = 0;
            index += ToAscii((byte)~checksum, ref cmd, index, ref crclen);

            cmd[index++] = Constants.EOT;
            WriteCommunication(cmd, index, timeout);

            // Every command except an acknowledge must be acknowledged by the device before this
            // returns. ReadAck throws otherwise.
            if (!isAckMsg)
            {
                ReadAck();
            }
        }

        /// <summary>
        /// Writes a command to the card dispenser using the transport layer over the communication port
        /// </summary>
        /// <param name="message">Buffer containing the message</param>
        /// <param name="length">Length of the contained message</param>
        /// <param name="timeout">Command Timeout</param>
        /// <exception cref="DeviceException"/>
        private void WriteCommunication(byte[] message, int length, int timeout)
        {
            // Four fixed prefix bytes precede every frame on the port. The frame follows
            // unchanged.
            byte[] command = new byte[length + 4];

            command[0] = 0x1B;
            command[1] = 0x4B;

            command[2] = 0x44;
            command[3] = 0x0D;

            Array.Copy(message, 0, command, 4, length);

            int written;
            try
            {
                _comm.Write(command, command.Length, out written, timeout);
                Thread.Sleep(1);
                // A partial write counts as a failure, and the frame is not resent.
                if (written != command.Length)
                {
                    throw new DeviceException(DeviceErrorCode.MessageWriteError);
                }
            }
            catch (CommunicationException ex)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError, ex);
            }
        }

        /// <summary>
        /// Reads message from the communication port
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        /// <exception cref="DeviceException" />
        private byte[] ReadCommunication(int timeout)
        {
            byte[] message;
            int read = 0;
            byte[] buffer = new byte[256];

            try
            {
                _comm.Read(ref buffer, buffer.Length, out read, timeout);
                // Zero bytes counts as a read error, so ReadMessage throws rather than waiting out
                // its timeout on a silent line.
                if (read == 0)
                    throw new DeviceException(DeviceErrorCode.MessageReadError);

                message = new byte[read];
                Array.Copy(buffer, message, read);
            }
            catch (CommunicationException ex)
            {
                throw new DeviceException(DeviceErrorCode.MessageReadError, ex);
            }

            return message;
        }

        /// <summary>
        /// Traces the operation on communication port
        /// </summary>
        /// <param name="data"></param>
        /// <param name="length"></param>
        private void TraceCommOperation(byte[] data, int length)
        {
            DateTime time = DateTime.Now;
            StringBuilder value = new StringBuilder();

            for (int i = 0; i < length; ++i)
            {
                value.AppendFormat("0x{0:X2} ", data[i]);
            }

            TorvoZo.Common.Trace.Trace.Write(string.Format(CultureInfo.InvariantCulture, "{0} - {1}", time.ToString("hh:mm:ss,fff", 
                CultureInfo.InvariantCulture), value.ToString()), 
                System.Diagnostics.TraceLevel.Verbose, "CDL-Comm", "CDL");
        }

        #endregion

        #region CONSTANTS

        private class Constants
        {
            private Constants() { }
            /// <summary>
            /// Frame start and end markers. Only letters and digits may appear between them.
            /// </summary>
            public const byte US = 0x1F;
            public const byte EOT = 0x04;
            public static readonly byte[] AckMessage = new byte[] { 0x51 };
            public static readonly byte[] KeyDetectorEnable = new byte[] { (byte)'K', (byte)'D' };
        }

        #endregion

        #region Non-public fields
        private Communication _comm;
        private byte[] _buffer;

        // Translation tables
        private static byte[] _convert = new byte[]
            {   
                0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, // ASCII: 0 ... 7 
                0x38, 0x39, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46  // ASCII: 8 ... F 
            };

        /// <summary>
        /// Indexed by character code minus 0x30, which puts 'A' to 'F' at 17 to 22. Indices 10 to
        /// 16 are never reached because IsHexDigit rejects those characters first.
        /// </summary>
        private static byte[] _ToHex = new byte[]
            {
                0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77,
                0x88, 0x99, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF,
                0x00, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF
            };
        
        #endregion
    }
}
