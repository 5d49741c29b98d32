/*
 * Frames, encrypts, byte-stuffs and exchanges request/response messages with a device over a
 * Communication channel, and negotiates the security session that decides whether frames are
 * encrypted. A SendMessage call may first run StartSecSession, a token exchange through OposToken.
 * WriteMessage then builds US | DEVICE_ID | HOST_ID | payload | checksum | EOT, turns it into an
 * STX…ETX frame while a session is active, stuffs it, writes it and waits for an acknowledgement,
 * after which ReadMessage collects, unstuffs, checks and unframes the response. All incoming bytes
 * pass through one shared read-ahead buffer, so bytes left over after one frame are consumed by
 * the next read. The session is dropped after any send failure and after the two ticket messages,
 * so the next secure send negotiates again.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Defines a class which handles the messages between Opos-Software 
    /// and the TMC-Hardware. 
	/// This class also takes care of the datacarrier-Encryption/Decryption.
    /// </summary>
    public sealed class OposIO : IBll4MessageCommunication
    {
        #region internal constants

        /// <summary>
        /// Framing bytes shared by both directions: a plain frame runs from US to EOT, an encrypted
        /// one from STX to ETX, and STUFFING escapes any of these bytes when they occur inside a
        /// frame.
        /// </summary>
        private static class Constants
        {
            /// <summary>Protocol identifier between host and machine.</summary>
            public const byte HOST_ID = 0x00;

            /// <summary>Protocol identifier between machine and host</summary>
            public const byte DEVICE_ID = 0x01;

            /// <summary>Unique start/end symbol of the device protocol (host to device and device to host)</summary>
            public const byte US = 0x1F;

            /// <summary>End character of the device protocol (host to device and device to host)</summary>
            public const byte EOT = 0x04;

            /// <summary>Starting character of the device protocol in encrypted mode (device to host)</summary>
            public const byte STX = 0x02;

            /// <summary>End character of the device protocol in encrypted mode (device to host)</summary>
            public const byte ETX = 0x03;

            /// <summary>Character for handling 0x02, 0x03, 0x04, 0x1F and 0xA0 in protocol (host to device and device to host)</summary>
            public const byte STUFFING = 0xA0;
        }
        #endregion

        #region field declaration

        private TorvoZo.Communications.Communication  _comm;
        /// <summary>
        /// Used only as a presence marker: non-null means the token exchange succeeded and outgoing
        /// frames get encrypted. It carries no data.
        /// </summary>
        private SecSession                      _secSession;
        private string _traceGroup = "OposIO";
        /// <summary>
        /// The same OposToken builds the handshake tokens and crypts every frame sent or received
        /// during a session.
        /// </summary>
        private OposToken _secModule = new OposToken();
        /// <summary>
        /// Selects RC4 tokens in StartSecSession and makes SendMessage open a session on demand.
        /// </summary>
        private bool                            _useSecComm;
        /// <summary>
        /// Holds bytes read from the channel but not yet consumed. _readAheadBufferIndex points at
        /// the last byte handed out, with -1 meaning none yet. The list also serves as the lock
        /// object guarding both fields.
        /// </summary>
        private List<byte>                      _readAheadBuffer = new List<byte>(256);
        private int                             _readAheadBufferIndex = -1;
        #endregion 

        #region internal types

        /// <summary>
        /// Empty marker type; only whether _secSession holds an instance matters.
        /// </summary>
        private class SecSession
        {
        }
        #endregion 

        #region public properties

        /// <summary>
        /// Trace-group used for diagnostics messages.
        /// </summary>
        public string TraceGroup
        {
            get { return _traceGroup; }
        }

        /// <summary>
        /// Configure the communication to work in security mode from next request on.
        /// </summary>
        internal void EnableSec()
        {
            _useSecComm = true;
            // Dropping the current session makes the next SendMessage negotiate again under the
            // new mode instead of continuing with the old key.
            ResetSecSession();
        }

        /// <summary>
        /// Configure the communication to work <b>not</b> in security mode from next request on.
        /// </summary>
        internal void DisableSec()
        {
            _useSecComm = false;
            // Same reset as EnableSec. With no session, WriteMessage stops encrypting from the
            // next write on.
            ResetSecSession();
        }

        /// <summary>
        /// Gets true if the communication is configured to work in security mode.
        /// </summary>
        internal bool UseSecComm
        {
            get { return _useSecComm; }
        }

        #endregion 

        #region public methods
        /// <summary>
        /// Initializes a new instance of the <see cref="OposIO"/> class.
        /// </summary>
        /// <param name="comm">Communication with device.</param>
        /// <param name="traceGroup">Group for tracing operations.</param>
        public OposIO(TorvoZo.Communications.Communication comm, string traceGroup)
        {
            if(comm == null)
            {
                throw new ArgumentNullException("comm", "The specified communication instance must not be null!");
            }
            if(traceGroup == null)
            {
                throw new ArgumentNullException("traceGroup", "The specified trace group must not be null!");
            }

            // Both arguments are required, and the caller's trace group replaces the default
            // "OposIO".
            _comm = comm;
            _traceGroup = traceGroup;
        }

        /// <summary>
        /// Starts a new security session.
        /// </summary>
        /// <exception cref="DeviceException">An[y] error occurs</exception>
        /// <remarks>
        /// Depending on the kind of security session (see <see cref="UseSecComm"/>) a new 
        /// OPOS token is generated and sent to the device. All encoded messages until
        /// session end (<see cref="EndSecSession"/>) are encrypted using the token. 
        /// </remarks>
        public void StartSecSession()
        {
            Trace.Write("OposIO.StartSecSession() entered", System.Diagnostics.TraceLevel.Verbose, _traceGroup, "CDL");

            // The SEC_NO token is always built first; in secure mode it is rebuilt as SEC_RC4.
            // Each GetOposToken call re-keys the RC4 state and sets the token state anew, so only
            // the token actually sent counts.
            byte[] sendToken = _secModule.GetOposToken((short)OposToken.SecType.SEC_NO);
            if(_useSecComm)
            {
                sendToken = _secModule.GetOposToken((short)OposToken.SecType.SEC_RC4);
            }

            // now send security request 
            ResetReadAheadBuffer();
            // Leftover buffered bytes are dropped first, so the reply read below belongs to this
            // token. WriteMessage leaves the token unencrypted because it starts with 'v', and it
            // consumes the device's acknowledgement before ReadMessage waits up to 5000 ms for the
            // reply.
            WriteMessage(sendToken, sendToken.Length, 2500);
            byte[] recvToken = ReadMessage(5000);

            if(recvToken == null || recvToken.Length == 0)
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            // A two-byte reply beginning with 70 is an error unless its second byte is 128. A
            // 70/128 reply falls through to the 'v' check below and fails there as an unexpected
            // response.
            if(recvToken.Length == 2 && recvToken[0] == 70 && recvToken[1] != 128)
            {
                throw new DeviceException(DeviceErrorCode.MessageError, "OposIO.StartSecuritySession() - error received from device!");
            }
            if(recvToken[0] != (byte)'v')
            {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse, "OposIO.StartSecuritySession() - unexpected response receive from device!");
            }

            // The leading 'v' is stripped, so an n-byte reply gives CheckOposToken n-1 bytes. A
            // lone 'v' leaves an empty array, which CheckOposToken rejects with
            // MessageNotComplete.
            byte[] checkToken = new byte[recvToken.Length - 1];
            Array.Copy(recvToken, 1, checkToken, 0, checkToken.Length);

            if(_secModule.CheckOposToken(checkToken) == false)
            {
                throw new DeviceException(DeviceErrorCode.MessageError, "OposIO.StartSecuritySession() - key from device is invalid!");
            }

            // Reached only after the check passes; any exception above leaves _secSession as it
            // was.
            _secSession = new SecSession();
            Trace.Write("OposIO.StartSecSession() finished", System.Diagnostics.TraceLevel.Verbose, _traceGroup, "CDL");
        }

        /// <summary>
        /// Resets the current security session.
        /// </summary>
        /// <remarks>
        /// Must be called immediately after reconnecting the device.
        /// </remarks>
        public void ResetSecSession()
        {
            _secSession = null;
        }

        /// <summary>
        /// Ends an active security session.
        /// </summary>
        public void EndSecSession()
        {
            // Only the marker is cleared. The OposToken state stays as it is until the next
            // StartSecSession rebuilds it through GetOposToken.
            _secSession = null;
        }

        /// <summary>
        /// Tells if the communication uses a security session.
        /// </summary>
        /// <returns><b>true</b> if a security session is in progress, otherwise <b>false</b>.</returns>
        public bool SecSessionIsInitialized()
        {
            return _secSession != null;
        }

        /// <summary>
        /// Encrypts an OPOS protocol message.
        /// <br/>
        /// Internal USE only!
        /// </summary>
        /// <param name="message">The message to be encrypted.</param>
        /// <returns>Returns the stuffed, encrypted and formatted protocol message.</returns>
        public byte[] EncryptMessage(byte[] message)
        {
            // Expects a complete unstuffed frame from WriteMessage, with US first and EOT last. An
            // empty array fails on the index access. Everything in between, the ids and the
            // checksum included, is encrypted.
            if(message[0] != Constants.US)
            {
                throw new ArgumentException("message start byte is missing", "message");
            }
            if(message[message.Length - 1] != Constants.EOT)
            {
                throw new ArgumentException("message end byte is missing", "message");
            }

            // build cryptable part
            byte[] cryptable = new byte[message.Length - 2];
            // For a 7-byte frame US,01,00,p0,p1,cs,EOT this copies the 5 bytes from 01 to cs. The
            // result is STX, 5 crypted bytes and ETX, again 7 bytes, with no separate outer
            // checksum. Crypt throws DeviceException unless the token exchange has completed.
            Array.Copy(message, 1, cryptable, 0, message.Length - 2);

            // encrypt it
            byte[] encrypted = _secModule.Crypt(cryptable);

            // build root message
            List<byte> enc_message = new List<byte>(message.Length)
            {
                Constants.STX
            };

            // add encrypted part
            enc_message.AddRange(encrypted);

            // add end of message
            enc_message.Add(Constants.ETX);

            // return enc_message instead of message
            return enc_message.ToArray();
        }

        /// <summary>
        /// Decrypts a protocol message.
        /// <br/>
        /// Internal USE only!
        /// </summary>
        /// <param name="message">The message to be decrypted.</param>
        /// <returns>Returns the stuffed, decrypted and formatted protocol message.</returns>
        public byte[] DecryptMessage(byte[] message)
        {
            // Expects an unstuffed STX…ETX frame whose second-to-last byte is the outer checksum
            // that ReadMessage has already verified. That byte and the two markers are left out of
            // decryption.
            if(message[0] != Constants.STX)
            {
                throw new ArgumentException("message start byte is missing", "message");
            }
            if(message[message.Length - 1] != Constants.ETX)
            {
                throw new ArgumentException("message end byte is missing", "message");
            }

            List<byte> dec_message = new List<byte>(message.Length)
            {
                // add start of a new message
                Constants.US
            };

            // get the crypted part of the message and decrypt it
            byte[] cryptable = new byte[message.Length - 3];
            // For a 9-byte frame STX, c0..c5, cs, ETX, the 6 bytes c0..c5 are decrypted, and the
            // output is US, d0..d5, 0xFF, EOT, again 9 bytes.
            Array.Copy(message, 1, cryptable, 0, message.Length - 3);

            byte[] decrypted = _secModule.Crypt(cryptable);
            for(int i = 0; i < decrypted.Length; i++)
            {
                dec_message.Add(decrypted[i]);
            }

            // add end of message symbols
            dec_message.Add(0xFF);
            // The 0xFF fills the checksum slot. The result then has the same US | ids | payload |
            // checksum | EOT shape as a plain frame, so ReadMessage strips 3 header and 2 trailer
            // bytes alike; the value of that byte is not checked afterwards.
            dec_message.Add(Constants.EOT);

            // return dec_message instead of message
            return dec_message.ToArray();
        }
		/// <summary>
		/// Handles stuffing of a message.
		/// </summary>
		/// <param name="message">Message to be stuffed.</param>
		/// <returns>Stuffed message.</returns>
		private static byte[] DoStuffing(byte[] message)
        {
            // Accepts plain (US…EOT) or encrypted (STX…ETX) frames. The first and last bytes pass
            // through unescaped and only the interior is scanned.
            if(message[0] != Constants.US && message[0] != Constants.STX)
            {
                throw new ArgumentException("message start byte is missing", "message");
            }
            if(message[message.Length - 1] != Constants.EOT && message[message.Length - 1] != Constants.ETX)
            {
                throw new ArgumentException("message end byte is missing", "message");
            }

            // The capacity covers the worst case, in which every interior byte becomes an escape
            // pair.
            List<byte> tmp = new List<byte>(message.Length * 2)
            {
                // copy first symbol thats always US or STX
                message[0]
            };
			
			// check for stuffing in real message
			for (int i = 1; i < (message.Length - 1); i++)
			{
				switch(message[i])
				{
					case Constants.US:
					case Constants.ETX:
					case Constants.EOT:
					case Constants.STX:
					case Constants.STUFFING:
						// Each framing byte, and the escape byte itself, becomes STUFFING followed
						// by the byte minus 0xA0 modulo 256: 0x1F→A0 7F, 0x02→A0 62, 0x03→A0 63,
						// 0x04→A0 64, 0xA0→A0 00. None of these second bytes is a framing byte, so
						// a stuffed frame holds its start and end markers only at its two ends.
						tmp.Add(Constants.STUFFING);
						tmp.Add((byte)(message[i] - Constants.STUFFING));
						break;

					default:
						tmp.Add(message[i]);
						break;
				}
			}
			
            tmp.Add(message[message.Length - 1]);

            return tmp.ToArray();
        }
		/// <summary>
		/// Handles stuffing of a message.
		/// </summary>
		/// <param name="message">Message to be stuffed.</param>
		/// <returns>Stuffed message.</returns>
		private static List<byte> DoStuffing(List<byte> message)
        {
            // Same rule as the array overload, for frames built in a List<byte>. It returns a new
            // list and leaves the input unchanged.
            if(message[0] != Constants.US && message[0] != Constants.STX)
            {
                throw new ArgumentException("message start byte is missing", "message");
            }
            if(message[message.Count-1] != Constants.EOT && message[message.Count - 1] != Constants.ETX)
            {
                throw new ArgumentException("message end byte is missing", "message");
            }

            List<byte> tmp = new List<byte>(message.Count * 2);

            // copy first symbol thats always US or STX
            tmp.Add(message[0]);

			// check for stuffing in real message
			for (int i = 1; i < (message.Count - 1); i++)
			{
				switch(message[i])
				{
					case Constants.US:
					case Constants.ETX:
					case Constants.EOT:
					case Constants.STX:
					case Constants.STUFFING:
						tmp.Add(Constants.STUFFING);
						tmp.Add((byte)(message[i] - Constants.STUFFING));
						break;
					default:
						tmp.Add(message[i]);
						break;
				}
			}

            tmp.Add(message[message.Count - 1]);
            return tmp;
        }

		/// <summary>
		/// Handles unstuffing of a message.
		/// </summary>
		/// <param name="message">Message to be unstuffed.</param>
		/// <returns>Unstuffed message.</returns>
		private static byte[] DoUnstuffing(byte[] message)
        {
            if(message[0] != Constants.US && message[0] != Constants.STX)
            {
                throw new ArgumentException("message start byte is missing", "message");
            }
            if(message[message.Length-1] != Constants.EOT && message[message.Length - 1] != Constants.ETX)
            {
                throw new ArgumentException("message end byte is missing", "message");
            }

            List<byte> tmp = new List<byte>(message.Length);

            // copy first symbol thats always US or STX
            tmp.Add(message[0]);

            // check for stuffing in real message
            for(int i = 1; i < message.Length-1; i++)
            {
                // Reverses DoStuffing: after STUFFING, the loop index skips ahead and the next
                // byte is restored by adding 0xA0 modulo 256, e.g. A0 7F → 0x1F and A0 00 → 0xA0.
                if(message[i] == Constants.STUFFING)
                {
                    i++;
                    tmp.Add((byte)(message[i] + Constants.STUFFING));
                }
                else
                {
                    tmp.Add(message[i]);
                }
            }

            tmp.Add(message[message.Length - 1]);

            return tmp.ToArray();
        }
        /// <summary>
        /// Create a protocol message which is sent to device or which is received from device.
        /// <br/>
        /// Internal USE only!
        /// </summary>
        /// <param name="message">The data.</param>
        /// <param name="encrypt">Parameter is ignored!</param>
        /// <returns>Returns the framed and stuffed message.</returns>
        public static byte[] CreateProtocolMessage(byte[] message, bool encrypt)
        {
            // Builds the same plain frame as WriteMessage, but never encrypts, writes nothing and
            // uses the whole array. For example, 2 data bytes give a 7-byte frame before stuffing.
            List<byte> tmp = new List<byte>(message.Length + 5)
            {
                Constants.US,
                Constants.DEVICE_ID,
                Constants.HOST_ID
            };

            for (int i = 0; i < message.Length; i++)
            {
                tmp.Add(message[i]);
            }
            // add checksum
            byte checksum = DeviceHelper.CalculateChecksum(tmp, 1, tmp.Count - 1);
            // The checksum spans from index 1 through the last data byte, i.e. the two ids and the
            // data, which is the same span WriteMessage writes and ReadMessage checks.
            tmp.Add(checksum);

            // add end character
            tmp.Add(Constants.EOT);

            // apply stuffing rule
            tmp = DoStuffing(tmp);

            return tmp.ToArray();
        }

        #endregion 

        #region private methods

        private void ResetReadAheadBuffer()
        {
            // Discards the unread bytes, so the next ReadNextByte pulls fresh data from the
            // channel.
            lock (_readAheadBuffer)
            {
                _readAheadBufferIndex = -1;
                _readAheadBuffer.Clear();
            }
        }

        private byte ReadNextByte(int timeout)
        {
            lock (_readAheadBuffer)
            {
                // A refill happens only when nothing is buffered or the index already sits on the
                // last byte. For example, with 3 buffered bytes, index 2 triggers a refill and the
                // byte returned is the first one of the new chunk. Bytes beyond the current frame
                // stay buffered for the following ReadMessage.
                if (_readAheadBuffer.Count == 0 || _readAheadBufferIndex == _readAheadBuffer.Count - 1)
                {
                    var buffer = ReadCommunication(timeout);
                    // A channel read that returns no bytes is reported as MessageNoResponse rather
                    // than retried.
                    if (buffer.Length == 0)
                        throw new DeviceException(DeviceErrorCode.MessageNoResponse);

                    _readAheadBufferIndex = -1;
                    _readAheadBuffer.Clear();
                    _readAheadBuffer.AddRange(buffer);
                }

                _readAheadBufferIndex++;
            
                return _readAheadBuffer[_readAheadBufferIndex];
            }
        }

        private bool IsPrintTicketMessage(byte[] message)
        {
            // Matches only the exact two-byte payload 0x40 0x49; longer payloads with the same
            // start do not count.
            return message.Length == 2 && 
            message[0] == 0x40 &&
            message[1] == 0x49;
        }

        private bool IsEraseTicketMessage(byte[] message)
        {
            // Matches only the exact two-byte payload 0x40 0x66.
            return message.Length == 2 &&
            message[0] == 0x40 &&
            message[1] == 0x66;
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public byte[] SendMessage(byte[] message, int length, int timeout)
        {
            byte[] response = SendMessageImpl(message, length, timeout);

            // check for last print or erase message, if true release sec_session
            if (IsEraseTicketMessage(message) || IsPrintTicketMessage(message))
            {
                // After either of these messages the session is dropped even when the exchange
                // succeeded, so the next secure send starts a fresh token exchange.
                EndSecSession();
            }

            return response;
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        private byte[] SendMessageImpl(byte[] message, int length, int timeout)
        {
            byte[] recvMessage  = new byte[0];

            // a new security session must be established
            if (UseSecComm && !SecSessionIsInitialized() && message[0] != (byte)'v')
            {
                // A session is opened on demand only in secure mode, and not for payloads
                // beginning with 'v', which are sent without a prior exchange.
                Trace.Write("OposIO.SendMessageImpl() - starting a new security session", System.Diagnostics.TraceLevel.Verbose, _traceGroup, "CDL");
                StartSecSession();
            }
            try
            {
                // WriteMessage has already consumed the acknowledgement, so ReadMessage here
                // returns the device's actual response.
                WriteMessage(message, length, timeout);
                recvMessage = ReadMessage(timeout);
            }
            catch
            {
                // error situation: just end current security session
                EndSecSession();
                // Any failure, including a checksum, acknowledgement or read error, drops the
                // session so the next secure send negotiates again. The exception is rethrown
                // unchanged.
                throw;
            }
            return recvMessage;
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public void WriteMessage(byte[] message, int length, int timeout)
        {
            // Every write ends with a mandatory ReadAck. A missing or wrong acknowledgement
            // surfaces as a DeviceException from this method, not from a later ReadMessage.
            if(Trace.IsActiveLevel(TraceGroup, System.Diagnostics.TraceLevel.Verbose))
            {
                Trace.Write("OposIO.WriteMessage() - sending message: " + DeviceHelper.ConvertByteArrayToHexString(message, 0, length), System.Diagnostics.TraceLevel.Verbose, _traceGroup, "CDL");
            }

            // check if the message needs to be encrypted
            bool secCom = SecSessionIsInitialized() && message[0] != (byte)'v' && message[0] != 70;

            // add logical header before message is send (Rule: msgUS | UnitId=1 | RessourceId=0 | ...)
            byte[] tmp = new byte[5 + length];
            // Frames are encrypted only inside an established session, and never when the payload
            // begins with 'v' or 70, so handshake traffic is sent in the clear. Only the first
            // length bytes of message are sent, and the frame is 5 bytes longer: for length 2, tmp
            // holds US, 01, 00, p0, p1, checksum, EOT.
            int index = 0;
            tmp[index++] = Constants.US;
            tmp[index++] = Constants.DEVICE_ID;
            tmp[index++] = Constants.HOST_ID;

            // add message before calculating checksum
            Array.Copy(message, 0, tmp, index, length);
            index += length;

            // add checksum
            tmp[index++] = DeviceHelper.CalculateChecksum(tmp, 1, index - 1);

            // add end character
            tmp[index++] = Constants.EOT;

            // encrypt message
            if (secCom)
            {
                // Encryption happens after the checksum, so the checksum travels inside the
                // ciphertext. It happens before stuffing, so the escapes apply to the encrypted
                // bytes.
                tmp = EncryptMessage(tmp);
            }

            // apply stuffing rule to whole message
            byte[] stuffed = DoStuffing(tmp);

            // blursh it out via communication
            WriteCommunication(stuffed, stuffed.Length, timeout);

            // give device time to interpret (order: write, sleep, readack)
            System.Threading.Thread.Sleep(1);

            // read acknowledge in any case
            ReadAck();
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public byte[] ReadMessage(int timeout)
        {
            byte[] recvMessage = new byte[0];

            // Bytes are gathered one at a time. A US or STX starts a new frame and discards any
            // partial one, an end marker seen before a start is ignored, and bytes outside a frame
            // are dropped. This scan works on stuffed data because stuffing never produces a
            // marker inside a frame.
            List<byte> buffer = new List<byte>(512);
            bool assemblingMessage = false;
            bool messageEnded = false;

            // The loop exits only through a completed frame or an exception, for example
            // MessageNoResponse from ReadNextByte when the channel delivers nothing.
            while (!messageEnded)
            {
                byte b = ReadNextByte(timeout);
                
                switch (b)
                {
                    case Constants.STX: 
                    case Constants.US:
                        assemblingMessage = true;
                        buffer.Clear();
                        buffer.Add(b);
                        break;

                    case Constants.ETX:
                    case Constants.EOT:
                        if(!assemblingMessage)
                        {
                            break;
                        }

                        assemblingMessage = false;
                        messageEnded = true;

                        buffer.Add(b);

                        // The shortest accepted frame is 6 bytes, counted before unstuffing:
                        // start, two ids, one payload byte, checksum and end.
                        if(buffer.Count < 6)
                        {
                            throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                        }
                        
                        // unstuff complete message
                        byte[] received = DoUnstuffing(buffer.ToArray());

                        // check the checksum
                        byte checksum = DeviceHelper.CalculateChecksum(received, 1, received.Length - 3);
                        // The checksum is verified on the unstuffed frame before decryption, over
                        // the same span WriteMessage covers. For an STX frame that span is
                        // ciphertext.
                        if(checksum != received[received.Length - 2])
                        {
                            throw new DeviceException(DeviceErrorCode.MessageError, "message checksum error");
                        }

                        // container is always encrypted 
                        if(received[0] == Constants.STX)
                        {
                            // Decryption yields a US…EOT frame of the same length, so the slicing
                            // below is the same for both kinds. The payload is everything after
                            // the 3 header bytes and before the checksum and end byte; for
                            // example, a 7-byte frame gives 2 payload bytes.
                            received = DecryptMessage(received);
                        }

                        // remove logical header from message (MSG_US, SENDER_ID, RECV_ID, ..., CHECKSUM, MSG_EOT)
                        recvMessage = new byte[received.Length - 5];

                        // copy message without header and end symbol and without checksum
                        Array.Copy(received, 3, recvMessage, 0, received.Length - 5);
                        break;

                    default:
                        if(assemblingMessage)
                        {
                            buffer.Add(b);
                        }
                        break;
                }
            }
            if(Trace.IsActiveLevel(TraceGroup, System.Diagnostics.TraceLevel.Verbose))
            {
                Trace.Write("OposIO.ReadMessage() - message received: " + DeviceHelper.ConvertByteArrayToHexString(recvMessage, 0, recvMessage.Length),
                    System.Diagnostics.TraceLevel.Verbose, _traceGroup, "CDL");
            }
            return recvMessage;
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public void ReadAck()
        {
            // Makes a single attempt. The wait is 1000 ms normally and 5000 ms while a session is
            // active.
            int timeout = 1000;

            if(SecSessionIsInitialized())
            {
                timeout = 5000;
            }

            ReadAck(1, timeout);
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public void ReadAck(int retryMax, int timeout)
        {
            int retryCnt = 0;

            // The do-while makes at least one read even when retryMax is 0 or negative. A message
            // counts as the acknowledgement when its first payload byte is 81; any other message
            // is discarded and uses up one attempt, so retryMax 3 lets two stray messages pass
            // before the ack.
            do
            {
                byte[] buffer = ReadMessage(timeout);
                if(buffer.Length > 0 && buffer[0] == 81)
                {
                    return;
                }
            }
            while(++retryCnt < retryMax);
            throw new DeviceException(DeviceErrorCode.MessageNoAcknowledge);
        }

        public void WriteAck()
        {
        }
        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public void WriteCommunication(byte[] message, int length, int timeout)
        {
            if (Trace.IsActiveLevel("CDL-Comm", System.Diagnostics.TraceLevel.Verbose))
            {
                Trace.Write(">>> OposIO.WriteCommunication()", System.Diagnostics.TraceLevel.Verbose, "CDL-Comm", "CDL");
                DeviceHelper.TraceData(message, length, "CDL-Comm");
            }

            // send the message
            int written = 0;
            // Channel errors are wrapped as MessageWriteError with the original as the inner
            // exception, and a short write is reported the same way. The count passed to the
            // channel and compared afterwards is message.Length, while the trace above shows only
            // the first length bytes.
            try
            {
                _comm.Write(message, message.Length, out written, timeout);
            }
            catch (CommunicationException commExc)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError, commExc);
            }
            if (written != message.Length)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError);
            }
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public byte[] ReadCommunication(int timeout)
        {
            byte[] received = new byte[0];
            int recvd = 0;
            byte[] buffer = new byte[1024];

            // read the message
            try
            {
                // One channel read of at most 1024 bytes. Only the recvd bytes actually received
                // are copied out, so the result can be shorter than 1024 or empty.
                _comm.Read(ref buffer, buffer.Length, out recvd, timeout);
            }
            catch (CommunicationException commExc)
            {
                // Channel errors become MessageReadError, with the original exception kept as the
                // inner exception.
                throw new DeviceException(DeviceErrorCode.MessageReadError, commExc);
            }

            received = new byte[recvd];
            Array.Copy(buffer, received, recvd);

            if (Trace.IsActiveLevel("CDL-Comm", System.Diagnostics.TraceLevel.Verbose))
            {
                Trace.Write("<<< OposIO.ReadCommunication()", System.Diagnostics.TraceLevel.Verbose, "CDL-Comm", "CDL");
                DeviceHelper.TraceData(received, received.Length, "CDL-Comm");
            }
            return received;
        }

        #endregion
    }
}
