/*
 * Drives a two-line, 20-column character display over a 9600-baud serial port as a GDisplayDriver.
 * Init opens the port, queries the device status and rewrites its configuration only when needed,
 * then clears the screen and turns the backlight on. Display builds one clear-plus-two-lines
 * message, and Transform turns it into device bytes through the remap table, fixed code ranges and
 * the translate table. All writes go through Send, which may reconnect once per call, at most
 * every 15 seconds. Until Init has connected, and after Dispose, _comm is null, so Send and Read
 * do nothing.
 */
using System;
using System.Reflection;
using GDevice;
using GBasic.GDeclaration;
using TorvoZo.Communications;
using TraceLevel = GBasicCS.TraceLevel;
using TraceSourceEnum = GBasicCS.TraceSourceEnum;
using GTrace = GBasicCS.GTrace;

namespace KC350Display
{
    public class KC350DisplayDriver : GDisplayDriver
    {
        /// <summary>
        /// Static, so every driver instance shares the same global objects, created once by the
        /// type's static initializer.
        /// </summary>
        private static GBasic.GGBasic GB = new GBasic.GBGlobal().GB;
        private static GDevice.GGDevice GDev = new GDevice.GDevGlobal().GDev;

        private TorvoZo.Communications.Communication _comm;
        private bool _initDone;
        /// <summary>
        /// Read on every use, so the serial port name always follows the display's current Param
        /// value.
        /// </summary>
        private string _communicationChannel { get { return m_Display.Param; } }
        /// <summary>
        /// Instance-wide, not per call, so the 15-second reconnect limit in Send spans every write
        /// made by this driver.
        /// </summary>
        private DateTime _lastReconnect = DateTime.MinValue;

        private struct TranslateChar
        {
            public char CharValue;
            public byte ByteValue;
            public TranslateChar(char charValue, byte byteValue)
            {
                CharValue = charValue;
                ByteValue = byteValue;
            }
        }

        private struct RemapChar
        {
            public string CharsToRemap;
            public char NewChar;
            public RemapChar(string charsToRemap, char remapChar)
            {
                CharsToRemap = charsToRemap;
                NewChar = remapChar;
            }
        }


        /// <summary>
        /// Searched by Translate only for characters that Transform cannot map by range; upper- and
        /// lower-case umlauts share one byte each.
        /// </summary>
        private static TranslateChar[] _TranslateTable = new TranslateChar[10]
        {
            new TranslateChar('€',  128),
            new TranslateChar('£',  156),
            new TranslateChar('¥',  157),
            new TranslateChar('ß',  226),
            new TranslateChar('ä',  225),
            new TranslateChar('ö',  239),
            new TranslateChar('ü',  245),
            new TranslateChar('Ä',  225),
            new TranslateChar('Ö',  239),
            new TranslateChar('Ü',  245),
        };

        /// <summary>
        /// Translation table to remove accents characters
        /// </summary>
        private static RemapChar[] _RemapTable = new RemapChar[]
        {
            new RemapChar("àâ", 'a'),
            new RemapChar("éêèë", 'e'),
            new RemapChar("îï", 'i'),
            new RemapChar("ô", 'o'),
            new RemapChar("ùû", 'u'),
            new RemapChar("ç", 'c'),
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="display">The display.</param>
        public KC350DisplayDriver(GDisplay display) : base(display)
        { }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Init()
        {
            // Makes repeated calls cheap: once a call has succeeded, later calls return true
            // without touching the port.
            if (_initDone) return true;
            // A failure here returns false without tracing or registering an error, unlike the
            // catch below.
            if (!GDev.Init()) return false;
            try
            {
                Initialize();
            }
            catch (Exception ex)
            {
                TraceException(string.Format("Init KC350 on <{0}>", _communicationChannel), ex);
                string msg = "KC350 Display Init Error\r\n" + ex.Message;
                GB.Error.InitWithString(ref msg, EErrorLevel.ELEVEL_ERROR, GetType().Name, MethodBase.GetCurrentMethod().Name, _communicationChannel, "", 0, "");
                // Closes any port that Connect opened before the failure, so a later Init starts
                // from a null connection.
                Dispose();
                return false;
            }
            _initDone = true;
            return true;
        }

        private void Initialize()
        {
            Connect();

            Trace(TraceLevel.INFO, "KC350DN: Connected on {0}", _communicationChannel);

            // Must follow Connect, because SetMode350 purges and reads from _comm; a read of fewer
            // than 7 bytes throws and lands in Init's catch.
            SetMode350();
            Clear();
            SetBackLightOn();
        }

        /// <summary>
        /// Clear the device display
        /// </summary>
        /// <returns></returns>
        public override bool Clear()
        {
            // The same single byte that Display puts in front of its text.
            return SendData(new byte[] { 26 });
        }

        /// <summary>
        /// Turn on the screen backlight
        /// </summary>
        public void SetBackLightOn()
        {
            Send(new byte[] { 27, 72, 69 });                        // turn on LCD backlight
        }

        /// <summary>
        /// Turn off the screen backlight
        /// </summary>
        public void SetBackLightOff()
        {
            Send(new byte[] { 27, 72, 65 });                        // turn off LCD backlight
        }

        /// <summary>
        /// Send setMode command to current com port if this is not already done.
        /// If already done, nothing will be done. Assumes a COM port is opened.
        /// </summary>
        private void SetMode350()
        {
            // Drops stale input so the 7-byte reply read below lines up with the query just sent.
            _comm.Purge();

            // Decimal ASCII Chr Hex Description
            // 27  ESC       Escape character
            // 6   ACK       acknowledge (valid data received) command (only valid at 9600 baud)
            // 83  S         ASCII S character
            Send(new byte[] { 27, 6, 83 });
            byte[] rep = Read(7);

            // An invalid reply is only traced; Initialize still goes on to clear the screen and
            // switch the backlight on.
            if (rep == null || rep.Length != 7 || rep[0] != 27 || rep[1] != 5 || rep[2] != 83)
            {
                // Invalid reply
                Trace(TraceLevel.ERROR, "KC350DN: Get Config: invalid answer");
                return;
            }

            Trace(TraceLevel.INFO, "KC350DN: Read status byte: 0x" + rep[5].ToString("X"));

            // Modification must not be done if LCD already in right mode
            if (rep[5] == 132)
                return;

            Trace(TraceLevel.INFO, "KC350DN: Set new display mode (mode 350)");

            // Only byte 5 is forced to 132; bytes 3, 4 and 6 are copied from the reply, so the
            // device's other settings are written back unchanged.
            byte[] ConfigMode350 = new byte[7] { 27, 5, 83, 128, 144, 132, 133 };
            ConfigMode350[3] = rep[3];
            ConfigMode350[4] = rep[4];
            ConfigMode350[6] = rep[6];
            Send(ConfigMode350);
        }

        /// <summary>
        /// Send two lines to the KC display
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public override bool Display(string line1, string line2)
        {
            if (line1 == null) line1 = string.Empty;
            if (line2 == null) line2 = string.Empty;

            // Each line is padded or cut to exactly 20 characters, so the message is always 41
            // characters; for example "Hi" becomes "Hi" plus 18 spaces, and a 25-character line
            // loses its last 5.
            string msg = (char)26 + line1.PadRight(20).Substring(0, 20) + line2.PadRight(20).Substring(0, 20);
            byte[] buffer = Transform(msg);

            return SendData(buffer);
        }

        private byte Translate(char c)
        {
            foreach (TranslateChar tc in _TranslateTable)
            {
                if (c == tc.CharValue)
                    return tc.ByteValue;
            }
            // 0 means "not in the table"; Transform replaces it with '?'.
            return 0;
        }

        /// <summary>
        /// Produces one byte per UTF-16 char, so the output has the same length as the input
        /// string.
        /// </summary>
        private byte[] Transform(string message)
        {
            byte[] buf = new byte[message.Length];

            for (int cntr = 0; cntr < message.Length; ++cntr)
            {
                char c = message[cntr];
                // Accented letters are first reduced to plain ASCII, so "é" leaves this loop as
                // 'e' and takes the ch < 128 branch.
                foreach (RemapChar rc in _RemapTable)
                {
                    if (rc.CharsToRemap.IndexOf(c) >= 0)
                    {
                        c = rc.NewChar;
                        break;
                    }
                }

                int ch = (int)c; /* Read next Unicode char */
                if (ch < 128)
                    buf[cntr] = (byte)ch;
                else if (ch == 0xA0) // ' '
                    buf[cntr] = 0x20;
                else if (ch == 0xFF61)
                    buf[cntr] = 0xA1;
                else if (ch == 0xFF62)
                    buf[cntr] = 0xA2;
                else if (ch >= 0xFF66 && ch <= 0xFF9F) // 0xA6 to 0xDF
                    buf[cntr] = (byte)(0xA6 + ch - 0xFF66);
                else
                {
                    // Uses the unmapped character; this is equivalent, because every remap result
                    // is below 128 and never reaches this branch.
                    byte b = Translate(message[cntr]);
                    if (b == 0)
                        b = 0x3F; // '?';
                    buf[cntr] = b;
                }
            }
            return buf;
        }

        private void Connect()
        {
            SerialProperties prop = new SerialProperties();
            prop.PortName = _communicationChannel;
            // 9600 baud is needed by the status query in SetMode350, which the device accepts only
            // at that rate.
            prop.Baudrate = EBaudrate.Baudrate9600;
            prop.Parity = EParity.NoParity;
            prop.DataBits = EDataBits.EightDataBits;
            prop.StopBits = EStopBits.OneStopBit;
            prop.FlowControl = EFlowControl.RtsCtsFlowControl;
            prop.InputBufferSize = 64;
            // Disconnects any earlier connection object before replacing it.
            if (_comm != null)
            {
                // Errors from the old connection are ignored so that a broken port can still be
                // replaced.
                try { _comm.Disconnect(); }
                catch { }
            }
            _comm = new SerialCommunication(prop);
            _comm.Connect();
        }

        private bool SendData(byte[] data)
        {
            try
            {
                // Unlike Send, failures are turned into a false result plus a registered error
                // instead of an exception.
                Send(data);
                return true;
            }
            catch (Exception ex)
            {
                TraceException(string.Format("SendData on <{0}>", _communicationChannel), ex);
                string msg = "KC350 Display SendData Error\r\n" + ex.Message;
                GB.Error.InitWithString(ref msg, EErrorLevel.ELEVEL_ERROR, GetType().Name, MethodBase.GetCurrentMethod().Name, _communicationChannel, "", 0, "");
                return false;
            }
        }

        // Exceptions does NOT raise error !
        public void Send(byte[] data)
        {
            // Silently sends nothing when not connected, so callers such as Display still report
            // success.
            if (_comm == null) return;

            /*
            In case the serial port is disturbed, 
            we should try to reconnect to the serial port.
            */
            bool forceReconnect = false;

            while (true)
            {
                try
                {
                    int cntBytes;
                    // Write does not use cntBytes, so a partial write is not detected here.
                    _comm.Write(data, data.Length, out cntBytes, 100);
                }
                catch (CommunicationException ex)
                {
                    if (forceReconnect == false)
                    {
                        // Reconnects only on the first failure in this call, and only if more than
                        // 15 seconds have passed since the last reconnect; otherwise the exception
                        // is rethrown to the caller.
                        if (DateTime.Now.Subtract(_lastReconnect).TotalSeconds > 15)
                        {
                            _lastReconnect = DateTime.Now;  // prevent too many reconnections
                            forceReconnect = true;
                            Connect();
                            // Retries the same data on the new connection; a second failure in
                            // this call is rethrown because forceReconnect is now true.
                            continue;   // try sending again on new connection
                        }
                    }
                    // Exceptions that are not CommunicationException skip the reconnect logic and
                    // leave the loop directly.
                    throw ex;
                }
                break;
            }
        }

        // Exceptions does NOT raise error !
        // Does NOT Retry to avoid unnecessary delay on Exception
        private byte[] Read(int count)
        {
            if (_comm == null) return null;
            byte[] buf = new byte[count];
            int cntBytes;
            _comm.Read(ref buf, count, out cntBytes, 500);
            // A short read throws instead of returning a partial buffer; SetMode350 relies on
            // either a full 7-byte reply or an exception.
            if (cntBytes != count)
                throw new System.Exception("Insufficient bytes read");
            return buf;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public override void Dispose()
        {
            if (_comm == null) return;
            Trace(TraceLevel.INFO, "KC350 was disposed on {0}", _communicationChannel);
            try
            {
                // Clear reports its own failures through SendData, while SetBackLightOff can
                // throw; the catch keeps either from stopping the disconnect below.
                Clear();
                SetBackLightOff();
            }
            catch { }
            _comm.Disconnect();
            // Makes later Send and Read calls no-ops and a second Dispose return at once.
            _comm = null;
        }

        private void Trace(TraceLevel level, string format, params object[] args)
        {
            GTrace.GetTrace(TraceSourceEnum.DEVICE, true).Print(level, format, args);
        }

        private void Trace(TraceLevel level, string message)
        {
            // A separate overload for messages that already contain their values, such as the
            // status byte line.
            GTrace.GetTrace(TraceSourceEnum.DEVICE, true).Print(level, message);
        }

        private void TraceException(string msg, Exception ex)
        {
            // Appends the full exception text, including its stack trace, to the context message.
            GTrace.GetTrace(TraceSourceEnum.DEVICE, true).Print(TraceLevel.ERROR, msg + " " + ex.ToString());
        }
    }
}
