/*
 * Frames, sends and receives messages for a Cox70Tx device over a Communication link. WriteMessage
 * wraps a message in a US…EOT frame with hex-encoded bytes and a checksum, and WriteCommunication
 * adds a prefix and writes it. For an ordinary command, WriteMessage then waits in ReadAck for a
 * reply starting with 'Q'. ReadMessage finds a frame in the received bytes, checks it and decodes
 * it, and sends an acknowledge for any frame that does not start with 'Q'. Bytes received after a
 * frame are kept in _buffer, and the next ReadMessage parses them first.
 */
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Properties;
using TorvoZo.Oss.Common.Time;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    public class Cox70TxIO : TorvoZo.Oss.Devices.IBll4MessageCommunication
    {
        #region private constants

        /// <summary>
        /// Maps a nibble value of 0–15 to its uppercase hex digit character. ToAscii and the
        /// checksum check in ReadMessage index it by the high and low nibble.
        /// </summary>
        private static byte[] _convert = new byte[16] {0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39,//'0'-'9' 
                                                    0x41, 0x42, 0x43, 0x44, 0x45, 0x46};								//'A'-'F'
        /// <summary>
        /// Indexed by a hex digit character minus 0x30. ToHex takes the high nibble of the first
        /// digit's entry and the low nibble of the second digit's entry, so one table serves both
        /// positions.
        /// </summary>
        private static byte[] _ToHex = new byte[23] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77,//'Ascci 0'-'7' 
                                                    0x88, 0x99, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF,	//'8'-'F'
                                                    0x00, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF};       //Ascci 'G'-'N' invalid!!

        private class Constants
        {
            /// <summary>
            /// The body of an acknowledge frame. ReadMessage and ReadAck treat a received frame
            /// whose first byte is 'Q' as an acknowledge.
            /// </summary>
            public static readonly byte[] AckMessage = {0x51};
            public static readonly byte[] KeyDetectorEnable = {0x4B, 0x44};
            public const byte US = 0x1F;
            public const byte EOT = 0x04;

            private Constants() { }
        }
        #endregion

        #region private members
        /// <summary>
        /// Holds the bytes that followed the last complete frame, or null when there are none.
        /// </summary>
        private byte[] _buffer;
        private Communication _comm;
        #endregion
        /// <summary>
        /// BLL4 communication class constructor.
        /// </summary>
        /// <param name="communication">
        /// Instance of <see cref="Communication"/>
        /// </param>
        public Cox70TxIO(Communication communication)
        {
            _comm = communication;
        }

        /// <summary>
        /// Writes the two hex characters for one byte at dest[index] and dest[index+1] and adds
        /// both character codes to checksum. It returns 2 so the caller can advance its index.
        /// Example: 0x3A writes '3' (0x33) and 'A' (0x41) and adds 0x74.
        /// </summary>
        private static int ToAscii(byte _byte, ref byte[] dest, int index, ref int checksum)
        {
            checksum += (dest[index] = _convert[_byte >> 4]);
            checksum += (dest[++index] = _convert[_byte % 16]);
            return 2;
        }

        private static bool IsHexDigit(byte b)
        {
            if ( ( b >= 0x30 && b <= 0x39  )	//0-9
              || ( b >= 0x41 && b <= 0x46 ) //A-F
              || ( b >= 0x61 && b <= 0x66 ) ) //a-f
                return true;
            else
                return false;
        }

        /// <summary>
        /// Lowercase digits are shifted to uppercase, and any non-hex character gives 0. Example:
        /// '3','a' becomes '3','A', whose table entries are 0x33 and 0xAA, giving 0x30 | 0x0A =
        /// 0x3A.
        /// </summary>
        private static byte ToHex(byte b0, byte b1)
        {
            if (b0 >= 0x61 && b0 <= 0x66) b0 -= 0x20;
            if (b1 >= 0x61 && b1 <= 0x66) b1 -= 0x20;
            return (IsHexDigit(b0) && IsHexDigit(b1)) ? ((byte)((_ToHex[b0 - 0x30] & 0xF0) | (_ToHex[b1 - 0x30] & 0x0F))) : (byte)0;
        }

        private void ClearBuffer()
        {
            _buffer = null;
        }

        /// <summary>
        /// Reading this property hands over the leftover bytes and clears _buffer, so each leftover
        /// chunk is parsed only once.
        /// </summary>
        private byte[] Buffer
        {
            get
            {
                byte[] buffer = _buffer;
                ClearBuffer();
                return buffer;
            }
            set
            {
                _buffer = value;
            }
        }

        private bool IsBufferEmpty()
        {
            return (_buffer == null || _buffer.Length == 0);
        }

        private void ToBuffer(byte[] buf, int index, int length)
        {
            byte[] tmp = new byte[length];
            Array.Copy(buf, index, tmp, 0, length);
            Buffer = tmp;//buffering
        }

        #region IBll4MessageCommunication Members

        public byte[] SendMessage(byte[] message, int length, int timeout)
        {
            WriteMessage(message, length, timeout);
            return ReadMessage(timeout);
        }
       
        public void WriteMessage(byte[] message, int length, int timeout)
        {
            WriteMessage(message, length, timeout, false);
        }

        void WriteMessage(byte[] message, int length, int timeout, bool isAckMsg)
        {
            // Frame layout: US, "01", "00", message[0] sent raw, an optional raw second byte, two
            // hex characters for each later byte, two checksum characters and EOT. That is at most
            // 2*length + 6 bytes, so 16 is enough spare room. message must hold at least one byte.
            byte[] buffer = new byte[2*length + 16];
            int index = 0, i = 0, checksum = 0;
            // Leftover reply bytes from an earlier exchange are dropped before a new command is
            // sent. An acknowledge keeps them.
            if (!isAckMsg)
                ClearBuffer();
            buffer[index++] = Constants.US;
            index += ToAscii(0x01, ref buffer, index, ref checksum);
            index += ToAscii(0x00, ref buffer, index, ref checksum);
            buffer[index++] = message[0];
            checksum += message[0];
            // After '@', a nonzero second byte is sent raw instead of being hex-encoded.
            if ((length > 1) && (message[0] == '@') && (message[1] != 0x00))
            {
                buffer[index++] = message[++i];
                checksum += message[i];
            }
            i++;
            for (;i < length; i++)
                index += ToAscii(message[i], ref buffer, index, ref checksum);//check-sum!
            int cs = 0;
            // The checksum is the low byte of the complement of the sum of every character after
            // US. Example: the acknowledge {'Q'} sums '0','1','0','0','Q' to 0x112, whose
            // complement byte is 0xED, so 'E','D' follow. The checksum characters go into a
            // separate sum so they do not count toward it.
            index += ToAscii((byte)~checksum, ref buffer, index, ref cs);
            buffer[index++] = Constants.EOT;
            WriteCommunication(buffer, index, timeout);
            // WriteAck is called from inside ReadMessage and waits for nothing. Only a command
            // waits here for a 'Q' frame.
            if(!isAckMsg)
                ReadAck();
        }

        /// <summary>
        /// Returns the decoded body of the first valid frame. Byte 0 is the raw character after the
        /// header, and the remaining bytes come from the hex pairs before the checksum. Bad frames
        /// are logged and skipped. Once timeout has passed since start, MessageNoResponse is
        /// thrown. A read that returns no bytes throws MessageReadError instead.
        /// </summary>
        public byte[] ReadMessage(int timeout)
        {
            DateTime start = System.DateTime.Now;//to wait enough ack-timeout: recursiv reading doesn't block
            byte[] data = null;
            do
            {
                data = IsBufferEmpty() ? ReadCommunication(timeout) : Buffer;
                bool bUsBefore = false;
                int ipBeg = 0, i = 0;
                byte[] rsp = null;
                // While a frame has started but not ended, more bytes are read and appended to
                // data, so a frame split across several reads is joined.
                do
                {
                    if (i >= data.Length)
                    {
                        byte[] more = ReadCommunication(timeout);
                        byte[] joined = new byte[data.Length + more.Length];
                        Array.Copy(data, joined, data.Length);
                        Array.Copy(more, 0, joined, data.Length, more.Length);
                        data = joined;
                    }
                    while (i < data.Length)
                    {
                        switch (data[i])
                        {
                            case Constants.EOT:
                                if (bUsBefore)
                                {
                                    int ipLength = i - ipBeg;
                                    int ipTrail = data.Length - (i + 1);
                                    // Bytes after EOT are saved before the return below, so the
                                    // next ReadMessage still sees them.
                                    if (ipTrail > 0)
                                        ToBuffer(data, i+1, ipTrail);
                                    // A valid frame holds 4 header characters, 1 raw character, 2
                                    // characters per body byte and 2 checksum characters, so its
                                    // length is 7 + 2n: odd and at least 7. Example: the
                                    // acknowledge "0100QED" has length 7 and decodes to (7-7)/2 +
                                    // 1 = 1 byte.
                                    if (ipLength >= 7 && ((ipLength & 0x1) != 0)) //check-sum correctly, count odd
                                    {
                                        int cs = 0;
                                        for (int ipCheckSum = ipBeg; ipCheckSum < i - 2; ipCheckSum++)
                                            cs += data[ipCheckSum];
                                        cs = (byte)~cs;
                                        int j = 0;
                                        rsp = new byte[(i - ipBeg - 7)/2  + 1];
                                        // On a mismatch, break leaves only the switch. The frame
                                        // and its saved trailing bytes are dropped, but scanning
                                        // goes on through data, so a later frame in the same read
                                        // is still found.
                                        if (data[i - 2] != _convert[cs >> 4] || data[i - 1] != _convert[cs % 16])
                                        {
                                            Trace.Write("Cox70TxIO.ReadMessage() - Checksum error, message ignored", TraceLevel.Info, "Cox70Tx", "CDL");
                                            bUsBefore = false;
                                            ClearBuffer();
                                            break;
                                        }
                                        // ipBeg moves past the four header characters, so the raw
                                        // first byte is taken and the 'Q' test below reads it.
                                        rsp[j++] = data[ipBeg += 4]; //load first byte: 'P', '0', Error, 'D'
                                        for (int k= ipBeg + 1; k < i - 2; k += 2)
                                            rsp[j++] = ToHex(data[k], data[k + 1]);
                                        //first byte: 'Q'?
                                        if (data[ipBeg] != 'Q')
                                            WriteAck();
                                        return rsp;
                                    }
                                    else
                                    {
                                        // A bad length drops the frame and its saved trailing
                                        // bytes, and scanning continues.
                                        bUsBefore = false;
                                        ClearBuffer();
                                        Trace.Write(String.Format(CultureInfo.InvariantCulture, "Cox70TxIO.ReadMessage: message size error: size = {0}. Message ignored.", ipLength), TraceLevel.Error, "Cox70Tx", "CDL");
                                    }
                                }
                                break;
                            case Constants.US:
                                bUsBefore = true;
                                ipBeg = i + 1; //record start next byte
                                break;
                            default:
                                // Inside a frame, any byte that is not a letter or digit abandons
                                // the frame. Later bytes are ignored until the next US.
                                if (bUsBefore && !Char.IsLetterOrDigit((char)data[i]))
                                {
                                    Trace.Write(String.Format(CultureInfo.InvariantCulture, 
                                        "Cox70TxIO.ReadMessage: Invalid char {0} (0x{1:X2}) in message. Message ignored!", (char)(Char.IsControl((char)data[i]) ? '.' : (char)data[i]), data[i]), TraceLevel.Error, "Cox70Tx", "CDL");
                                    bUsBefore = false;
                                }
                                break;
                        }
                        i++;
                    }
                } while (!TimeHelper.IsTimeExpired(start, timeout) && bUsBefore);
            } while (!TimeHelper.IsTimeExpired(start, timeout));
            throw new DeviceException(DeviceErrorCode.MessageNoResponse);
        }

        public void ReadAck()
        {
            ReadAck(3, 1000);//default trail is 3
        }

        /// <summary>
        /// Reads up to retryMax frames and returns at the first one that starts with 'Q'.
        /// ReadMessage acknowledges each other frame, and its body is then discarded. Example: with
        /// the default of 3, reply, reply, 'Q' succeeds, while three replies throw
        /// MessageNoAcknowledge.
        /// </summary>
        public void ReadAck(int retryMax, int timeout)
        {
            int read = 0;
            do
            {
                if (Trace.IsActiveLevel("Cox70Tx", TraceLevel.Verbose) && read > 0)
                    Trace.Write("Cox70TxIO.ReadAck() next trial for read!", TraceLevel.Verbose, "Cox70Tx", "CDL");
                if (ReadMessage(timeout)[0] == 'Q')
                    return;
            } while (++read < retryMax);
            throw new DeviceException(DeviceErrorCode.MessageNoAcknowledge);
        }

        public void WriteAck()
        {
            WriteMessage(Constants.AckMessage, Constants.AckMessage.Length, 1500, true);
        }

        /// <summary>
        /// Writes the frame after a four-byte prefix in a single call. A short write and a
        /// CommunicationException both become MessageWriteError.
        /// </summary>
        void WriteCommunication(byte[] message, int length, int timeout)
        {
            byte[] buffer = new byte[length + 4];
            buffer[0] = 0x1B;//ESC
            buffer[1] = (byte)'K';								//"KD"
            buffer[2] = (byte)'D';
            buffer[3] = 0x0D;							//CR
            Array.Copy(message, 0, buffer, 4, length);
            if (Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
            {
                Trace.Write(">>> Cox70Tx.BLL4.WriteCommunication()", TraceLevel.Verbose, "CDL-Comm", "CDL");
                TraceCommOperation(buffer, buffer.Length);
            }
            int bytesWritten = 0;
            try
            {
                _comm.Write(buffer, buffer.Length, out bytesWritten, timeout);
                Thread.Sleep(1);
                if (bytesWritten != buffer.Length)
                    throw new DeviceException(DeviceErrorCode.MessageWriteError);
            }
            catch(CommunicationException ex)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError, ex);
            }
        }

        /// <summary>
        /// Reads at most 256 bytes in one call and returns only the bytes received. Zero bytes, or
        /// a CommunicationException, become MessageReadError.
        /// </summary>
        byte[] ReadCommunication(int timeout)
        {
            int bytesRead = 0;
            byte[] buffer = new byte[256];
            try 
            {
                _comm.Read(ref buffer, buffer.Length, ref bytesRead, timeout);
                if (bytesRead == 0)
                    throw new DeviceException(DeviceErrorCode.MessageReadError);
                else
                {
                    byte[] data = new byte[bytesRead];
                    Array.Copy(buffer, data, bytesRead);
                    return data;
                }
            }
            catch (CommunicationException ex)
            {
                throw new DeviceException(DeviceErrorCode.MessageReadError, ex);
            }
            finally
            {
                // Tracing runs in finally, so the read is logged even when it fails.
                if (Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
                {
                    Trace.Write("<<< Cox70Tx.BLL4.ReadCommunication()", TraceLevel.Verbose, "CDL-Comm", "CDL");
                    TraceCommOperation(buffer, bytesRead);
                }
            }
        }

        void TraceCommOperation(byte[] data, int length)
        {
            DateTime today = DateTime.Now;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.AppendFormat("0x{0:X2} ", data[i]);
            }
            Trace.Write(String.Format(CultureInfo.InvariantCulture, "{0} - {1}", today.ToString("hh:mm:ss,fff", CultureInfo.InvariantCulture), sb.ToString()), TraceLevel.Verbose, "CDL-Comm", "CDL");
        }

        #endregion
    }
}
