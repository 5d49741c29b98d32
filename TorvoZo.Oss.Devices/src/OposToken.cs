/*
 * Builds the 27-byte token the host sends to open a session, checks the device's reply, and then
 * crypts frame contents with an RC4 state keyed from that exchange. The calls must come in the
 * order GetOposToken, CheckOposToken, Crypt: _secState moves from SEC_UNUSED to SEC_STARTED to
 * SEC_RUNNING, and each step throws if the state is wrong. One _rc4 instance carries the key from
 * token generation through the reply check into every Crypt call.
 */
using System;
using System.Runtime.InteropServices;

namespace TorvoZo.Oss.Devices
{
    public class OposToken
    {
        #region internal enumerations

        /// <summary>
        /// Enumeration of supported security level.
        /// </summary>
        public enum SecType : int
        {
            /// <summary>No security at all.</summary>
            SEC_NO  = 0,
            /// <summary>Communication is encrypted via default RC4 encryption.</summary>
            SEC_RC4 = 1
        };
        
        /// <summary>
        /// Enumeration of security handling states.
        /// </summary>
        public enum SecState : int
        {
            SEC_UNUSED  = 0,
            
            SEC_STARTED = 1,

            SEC_RUNNING = 2
        };
        #endregion

        #region field declaration
        
        private static class Win32NativeMethods
        {
            /// <summary>
            /// P/Invoke into kernel32, so GetOposToken(short) depends on Windows.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool QueryPerformanceCounter(ref Int64 lpPerformanceCount);

            [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool QueryPerformanceFrequency(ref Int64 lpFrequency);
        }

        private readonly byte[]    _token1     = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private readonly byte[]    _token2     = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private readonly byte[]    _token3;
        private readonly byte[]    _token4;
        private SecType     _secType;
        /// <summary>
        /// _secState starts at SEC_UNUSED (0), so Crypt and CheckOposToken throw until a token has
        /// been built.
        /// </summary>
        private SecState    _secState;
        private RC4         _rc4 = new RC4();

        #endregion

        public OposToken()
        {
			// token to generate session key
            _token3 = new byte[16];  
            // _token3 is _token1 (10 bytes) at offset 0 followed by _token2 (6 bytes) at offset
            // 10. _token4 below puts _token2 first and _token1 at offset 6. Both fill 16 bytes.
            Array.Copy(_token1, 0, _token3, 0, _token1.Length);
            Array.Copy(_token2, 0, _token3, 10, _token2.Length);

			// token used to encrypt data on request (security option 0) 
            _token4 = new byte[16]; // enc token for completion (security option 0) 
            Array.Copy(_token2, 0, _token4, 0, _token2.Length);
            Array.Copy(_token1, 0, _token4, 6, _token1.Length);
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public byte[] GetOposToken(short securityType)
        {
            Int64 ticks = 0;
            // high-resolution performance counter
            OposToken.Win32NativeMethods.QueryPerformanceCounter(ref ticks);
            // The counter value is the only input that varies. The overload taking ticks builds
            // the same token for the same value.
            return GetOposToken(securityType, ticks);
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public byte[] GetOposToken(short secType, long ticks)
        {
            byte[]          sndopostoken    = new byte[27];

            // Only SEC_NO and SEC_RC4 are accepted; any other value throws before any field
            // changes.
            if (secType == (short) SecType.SEC_RC4 || secType == (short) SecType.SEC_NO)
            {
                _secType = (SecType)secType;
                // give sender transaction in sndopostoken up to 4 bytes
                byte[] t = BitConverter.GetBytes(ticks); // hiword(*lt) in opos
                switch (_secType)
                {
                    case SecType.SEC_NO:
                        {
                            // encode ticks and datetime in container
                            _rc4.Init(_token3);

                            // Layout: [0]='v', [1]='0', [2..5] the first four bytes of
                            // BitConverter.GetBytes(ticks), [6..13] and [14..21] all eight bytes
                            // twice. Bytes 2–21 are then crypted with the _token3 key.
                            sndopostoken[0] = (byte)'v';
                            sndopostoken[1] = (byte)'0';

                            // loword(hiword(*lt))
                            Array.Copy(t, 0, sndopostoken, 2, 4);
                            // lolong
                            Array.Copy(t, 0, sndopostoken, 6, 8);
                            Array.Copy(t, 0, sndopostoken, 14, 8);

                            _rc4.Crypt(ref sndopostoken, 2, 20);

                            // The RC4 state is re-keyed from the 16 crypted bytes at 6–21, so the
                            // session key depends on ticks. 'OPOS' is then written in clear at
                            // 22–25, and byte 26 is set to zero after the switch.
                            _rc4.Init(sndopostoken, 6, 16);
                            sndopostoken[22] = (byte)'O';
                            sndopostoken[23] = (byte)'P';
                            sndopostoken[24] = (byte)'O';
                            sndopostoken[25] = (byte)'S';

                            _secState = SecState.SEC_STARTED;                                

                            break;
                        }

                    case SecType.SEC_RC4:
                        {
                            // encode ticks and datetime in container
                            _rc4.Init(_token3);

                            sndopostoken[0] = (byte)'v';
                            // Same layout and key derivation as SEC_NO, with [1]='1'.
                            sndopostoken[1] = (byte)'1';

                            // loword(hiword(*lt))
                            Array.Copy(t, 0, sndopostoken, 2, 4);
                            // lolong
                            Array.Copy(t, 0, sndopostoken, 6, 8);
                            // lolong
                            Array.Copy(t, 0, sndopostoken, 14, 8);

                            _rc4.Crypt(ref sndopostoken, 2, 20);

                            _rc4.Init(sndopostoken, 6, 16);
                            sndopostoken[22] = (byte)'O';
                            sndopostoken[23] = (byte)'P';
                            sndopostoken[24] = (byte)'O';
                            sndopostoken[25] = (byte)'S';

                            // encrypt 'OPOS' in the sndopostoken
                            RC4 tmpRc4 = new RC4();
                            // A separate RC4 keyed with _token4 then crypts bytes 2–25, covering
                            // the 'OPOS' marker as well. The session key in _rc4 is not affected.
                            tmpRc4.Init(_token4);
                            tmpRc4.Crypt(ref sndopostoken, 2, 24);

                            _secState = SecState.SEC_STARTED;                            
                            break;
                        }
                    default:
                        throw new DeviceException(DeviceErrorCode.MessageEncryptionError, "OposSecurity.GetOposKey() - unexpected security type");
                }
                // last character has to be '\0'
                sndopostoken[26] = 0;
            }
            else
            {
                throw new DeviceException(DeviceErrorCode.MessageEncryptionError, "OposSecurity.GetOposKey() - unexpected security state detected");
            }
            return sndopostoken;
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public byte[] Crypt(byte[] data)
        {
            if(data == null)
            {
                throw new ArgumentNullException("data");
            }
            if(_secState != SecState.SEC_RUNNING)
            {
                throw new DeviceException(DeviceErrorCode.MessageEncryptionError, "OposSecurity.Crypt() - unexpected security state detected");
            }

            // Works on a copy, so the caller's array is untouched. In SEC_NO the copy is returned
            // unchanged, so the STX…ETX frames built by OposIO then carry plain bytes.
            byte[] crypted = new byte[data.Length];
            Array.Copy(data, crypted, data.Length);
            if (_secType == SecType.SEC_RC4)
            {
                // Every call uses the same _rc4 instance, whichever direction the data travels.
                _rc4.Crypt(ref crypted, 0, crypted.Length);
            }
            return crypted;
        }

        /// <exception cref="DeviceException">An[y] error occurs</exception>
        public bool CheckOposToken(byte[] data)
        {
            if(data == null)
            {
                throw new ArgumentNullException("data");
            }
            // Valid only directly after GetOposToken. A second check after a success throws,
            // because the state is then SEC_RUNNING.
            if(_secState != SecState.SEC_STARTED)
            {
                throw new DeviceException(DeviceErrorCode.MessageEncryptionError, "OposSecurity.CheckOposToken() - unexpected sec state detected");
            }

            bool retVal = false;

            switch (_secType)
            {
                case SecType.SEC_NO:
                    {
                        // data is the reply without its leading 'v'. The check looks for 'OPOS' at
                        // indexes 8–11; on a mismatch it returns false and stays SEC_STARTED, so
                        // it can be called again.
                        if(data.Length < 12)
                        {
                            throw new DeviceException(DeviceErrorCode.MessageNotComplete, "OposSecurity.CheckOposToken() - data has not 12 Bytes");
                        }

                        // read from back and check if we have a readable OPOS
                        if (data[8] == (byte)'O' && data[9] == (byte)'P' && data[10] == (byte)'O' && data[11] == (byte)'S')
                        {
                             _secState = SecState.SEC_RUNNING;

                            retVal = true;
                        }
                    }
                    break;

                case SecType.SEC_RC4:
                    {
                        // The RC4 reply is not compared against anything: its first 16 bytes are
                        // crypted with the key from GetOposToken and become the new key. Once 16
                        // bytes are present the method always returns true.
                        if(data.Length < 16)
                        {
                            throw new DeviceException(DeviceErrorCode.MessageNotComplete, "OposSecurity.CheckOposToken() - data has not 16 Bytes");
                        }

                        byte[] tmp = new byte[16];
                        Array.Copy(data, tmp, 16);

                        _rc4.Crypt(ref tmp, 0, 16);
                        _rc4.Init(tmp, 16);

                        _secState = SecState.SEC_RUNNING;                        
                        retVal = true;
                    }
                    break;

                default:
                    throw new DeviceException(DeviceErrorCode.MessageEncryptionError);
            }
            return retVal;
        }
    }
}
