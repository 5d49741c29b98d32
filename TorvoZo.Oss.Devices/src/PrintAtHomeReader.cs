/*
 * Drives a serial barcode reader over a binary command protocol and parses its answers and barcode
 * frames. Each device command builds a short byte frame that starts with a FrameType and sends it
 * through CommandDirect. CommandDirect writes the frame and reads one answer while holding
 * Synchronizer, and CheckResponse then inspects that answer. Connect builds a 115200-baud serial
 * stack, looking up the port over USB when it is configured as "(auto)". ConnectImpl then reads
 * the firmware version and hardware ID and writes the frame-format settings that DecodeData
 * depends on. DecodeData sends nothing and only waits for frames the device pushes, while the
 * nested HexFile class loads a firmware image and splits it into fixed-size records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Diagnostics;

using TorvoZo.Communications;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// All device I/O goes through Communication under the inherited Synchronizer lock. C# lock is
    /// reentrant, so a method such as IsAlive can take the lock and then call CommandDirect, which
    /// takes it again on the same thread, without deadlocking.
    /// </summary>
    public class PrintAtHomeReader : BaseDevice
    {
        #region Constants

        /// <summary>
        /// DEFAULT_TIMEOUT is in milliseconds and is used for every write and for every command
        /// answer. DecodeData passes its own read timeout. READ_BUFFER_SIZE caps how many bytes one
        /// ReadCommunication call can return.
        /// </summary>
        private class Constants
        {
            public const int DEFAULT_TIMEOUT = 2000;
            public const int READ_BUFFER_SIZE = 2048;
        }

        #endregion

        #region Enumerations

        /// <summary>
        /// Each enum in this region is cast to a byte and sent inside a command frame, so the
        /// device sees the numeric values, not the names; changing a value changes the bytes sent.
        /// </summary>
        public enum TriggerMode
        {
            Continuous = 0x00, 
            Level = 0x01,
            Pulse = 0x02,
            Flashing = 0x03,
            Autostand = 0x04,
            Toggle = 0x05,
            Presentation = 0x06
        }

        public enum AimerMode
        {
            Typical = 0x00,
            OnePullAimAndRead = 0x01,
            OnePullAimSecondPullRead = 0x02
        }

        public enum Aimer
        {
            AlwaysOn = 0x00,
            Flashing = 0x01,
            Off = 0x02
        }

        public enum IlluminationAndAimer
        {
            IlluminationAndAimer = 0x00,
            AimerOnly = 0x01,
            IlluminationOnly = 0x02,
            Disabled = 0x03
        }

        public enum ImagerLightingMode
        {
            LEDPriority = 0x00,
            AperturePriority = 0x01
        }

        public enum ImagerPredefinedOperationMode
        {
            LinearOnly = 0x00,
            LinearAnd2DBarcode = 0x01,
            LinearAnd2DBarcodeBrightEnvironment = 0x02,
            LinearAnd2DBarcodeReflectiveSurface = 0x03
        }

        public enum ImagerDecodeMode
        {
            DM_Linear = 0x00,       // Decode Mode Linear
            DM_2D = 0x01            // Decode Mode 2D
        }

        public enum AECArea
        {
            Small = 0x00,
            Medium = 0x01,
            Large = 0x02
        }

        public enum Initial1DSearchArea
        {
            Center = 0x00,          // IF1D_CENTER
            UpperHalf = 0x01,       // IF1D_UPPERHALF
            LowerHalf = 0x02,       // IF1D_LOWERHALF
            Full = 0x03,            // IF1D_FULL
            SmartRaster = 0x04      // IF1D_SMARTRASTER
        }

        /// <summary>
        /// Two members share 0x01, so both send the same byte, and ToString on that value, used in
        /// the trace text of SetSymbologyIdentifierTransmissionMode, may print either name.
        /// </summary>
        public enum SymbologyIdentifier
        {
            NotTransmitted = 0x00,
            CodeMark = 0x01, Intermec = 0x01,
            AIMIdentifier = 0x02,
            UserDefined = 0x03
        }
        public enum CenterPosition
        {
            BasedOnAcquiredImage = 0x00,
            BasedOnAimerPosition = 0x01
        }

        /// <summary>
        /// Unlike the other enums, these values are sent as the group byte, the second byte of the
        /// frame built by EnableSymbology, rather than as the trailing value byte.
        /// </summary>
        public enum Symbology
        {
            Codabar             = 0x40,
            Code39              = 0x42,
            Code128             = 0x43,
            Interleaved2of5     = 0x44,
            Matrix2of5          = 0x45,
            Standard2of5        = 0x48,
            UPC_A               = 0x4B,
            PDF417              = 0x4C,
            Codablock           = 0x4D,
            Aztec               = 0x53,
            DataMatrix          = 0x54,
            QRCode              = 0x55
        }


        /// <summary>
        /// Written to the same setup address as SetPacketDataFormat, so Packet is the same as
        /// SetPacketDataFormat(true) and Raw the same as SetPacketDataFormat(false).
        /// </summary>
        public enum DataFormat
        {
            Raw     = 0x00,
            Packet  = 0x01
        }

        /// <summary>
        /// DecodeData parses only frames whose first byte is BarcodeDataEx, and ConnectImpl selects
        /// Extended on every connect so that DecodeData gets those frames.
        /// </summary>
        public enum BarcodeDataFrameFormat
        {
            Standard = 0x00,
            Extended = 0x01
        }

        #endregion

        /// <summary>
        /// Result of DecodeData. Barcode is the ASCII-decoded data section, and Type is the raw
        /// 16-bit symbology field from the frame header, which need not equal any Symbology member.
        /// </summary>
        public class BarcodeData
        {
            public string Barcode { get; set; }
            public int Type { get; set; }
        }

        #region Command/ Answer coding
        /// <summary>
        /// First byte of every command frame. It tells the device whether the group and function
        /// bytes that follow are read, written or executed as a control command.
        /// </summary>
        private enum FrameType
        {
            SetupRead = 0x40,
            SetupWrite = 0x41,
            ControlCmd = 0x42,
            StatusRead = 0x43,         
            SetupPermissionRead = 0x44,
            SetupPermissionWrite = 0x45
        }

        /// <summary>
        /// Compared with the first byte of device answers. StatusRead answers are parsed by the
        /// Get* status methods and BarcodeDataEx frames by DecodeData; the acknowledge byte 0x51
        /// that CheckResponse tests is not listed here.
        /// </summary>
        private enum AnswerMessage
        {
            StatusRead = 0x53,           // 'S'
            DecodeData = 0xF3,           // '«'
            BarcodeDataEx= 0x64         // 'd'
        }

        /// <summary>
        /// Second byte of status and control frames. The status parsers also check that the answer
        /// echoes the group at index 1.
        /// </summary>
        private enum CommandGroupID
        {
            Decoding    = 0x20,
            Hardware    = 0x30,
            Operating   = 0x50
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Null is rejected only after the base constructor has already received the value. Connect
        /// replaces the given stack only when MyConfig is non-null and the device is not connected.
        /// </summary>
        public PrintAtHomeReader(Communication communication)
            : base(communication)
        {
            if (communication == null)
            {
                throw new ArgumentNullException("communication", "The specified communication instance must not be null!");
            }
        }


        /// <summary>
        /// No communication stack is created here; Connect builds one from the configuration.
        /// </summary>
        public PrintAtHomeReader(DeviceConfig config)
            : base(config)
        {
            
        }

        #endregion
        /// <summary>
        /// Direct cast, so a DeviceConfig of another type would throw InvalidCastException.
        /// ApplyConfig rejects such configs up front, and a null config yields null.
        /// </summary>
        private PrintAtHomeReaderConfig MyConfig
        {
            get
            {
                return (PrintAtHomeReaderConfig)DeviceConfig;
            }
        }

        #region Internal methods

        /// <summary>
        /// Describes a two-layer stack: a serial port at 115200 baud with 8 data bits, no parity,
        /// one stop bit and no flow control, with the reader protocol config on top. The port name
        /// is upper-cased, so "com3" and "COM3" give the same config, and a null or empty name
        /// throws ArgumentNullException.
        /// </summary>
        private static CommunicationConfigCollection CreateCommConfigCollection(string portName)
        {
            if (string.IsNullOrEmpty(portName))
            {
                throw new System.ArgumentNullException("portName");
            }

            SerialCommunicationConfig serialConfig = new SerialCommunicationConfig(portName.ToUpperInvariant(), EBaudrate.Baudrate115200, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl);

            return new CommunicationConfigCollection{serialConfig, new TorvoZoPrintAtHomeReaderProtocolConfig()};
        }

        /// <summary>
        /// Name-based overload. The private overload that takes a PrintAtHomeReaderConfig first
        /// resolves "(auto)" and then calls this one.
        /// </summary>
        protected static Communication CreateCommunicationStack(string portName)
        {
            return CommunicationFactory.CreateCommunicationStack(CreateCommConfigCollection(portName));
        }

        /// <summary>
        /// The old stack is disposed and replaced inside Synchronizer, so no write/read pair in
        /// CommandDirect can be running on it while it is torn down.
        /// </summary>
        protected void ApplyNewCommunicationStack(Communication comm)
        {
            if (comm == null)
            {
                throw new System.ArgumentNullException("comm");
            }

            lock (Synchronizer)
            {
                if (this.Communication != null)
                {
                    this.Communication.Dispose();
                    this.Communication = null;
                }

                this.Communication = comm;
            }
        }

        /// <summary>
        /// The type check guarantees that the cast in MyConfig succeeds later. Null and foreign
        /// config types are rejected before the base sees them.
        /// </summary>
        public override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new System.ArgumentNullException("config", "config must not be a null instance");
            }

            if (!(config is PrintAtHomeReaderConfig))
            {
                throw new System.InvalidOperationException("no appropriate device config");
            }

            base.ApplyConfig(config);
        }

        #region Overrides

        /// <summary>
        /// The disconnect runs only on explicit disposal and only while Disposed is still false.
        /// The finally block makes sure the base releases its resources even if disconnecting
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.Disposed)
                {
                    if (disposing)
                    {
                        // close com port
                        Disconnect();
                    }
                }
            }
            finally
            {
                // call base dispose method
                base.Dispose(disposing);
            }
        }

        // execute command returns response from device
        private byte[] CommandDirect(string cmdName, byte[] command)
        {
            // Forwards with DEFAULT_TIMEOUT (2000 ms) and waits for the answer.
            return CommandDirect(cmdName, command, Constants.DEFAULT_TIMEOUT);
        }

        private byte[] CommandDirect(string cmdName, byte[] command, int timeout)
        {
            return CommandDirect(cmdName, command, Constants.DEFAULT_TIMEOUT, true);
        }

        // execute command returns response from device
        private byte[] CommandDirect(string cmdName, byte[] command, int timeout, bool waitForAnswer)
        {
            // trace enter
            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
            {
                // The trace text is built only when verbose tracing is active for the
                // communication group.
                TorvoZo.Common.Trace.Trace.Write("PrintAtHomeReader." + cmdName + " entered",
                    TraceLevel.Verbose,
                    "CDL-Comm",
                    "CDL");
            }

            // Stays empty when waitForAnswer is false. CheckResponse would reject that empty array
            // with MessageNotComplete, so a caller that skips the answer must not check it.
            byte[] result = new byte[] { };
            // Write and read happen under one lock, so another thread cannot send its own command
            // in between and consume this command's answer.
            lock (Synchronizer)
            {
                // prepare device to receive command
                this.WriteCommunication(command, command.Length, Constants.DEFAULT_TIMEOUT);

                // Pauses for at least a millisecond before reading; the real pause depends on the
                // OS timer resolution.
                Thread.Sleep(1);

                if (waitForAnswer)
                {
                    // wait for result
                    result = this.ReadCommunication(timeout);
                }
            }

            return result;
        }

        /// <summary>
        /// A short write is handled like a transport failure: both throw DeviceException with
        /// MessageWriteError, and the transport case keeps the CommunicationException as the inner
        /// exception. The length argument, not data.Length, decides how many bytes are sent.
        /// </summary>
        private void WriteCommunication(byte[] data, int length, int timeout)
        {
            // trace response
            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
            {
                TraceCommOperation(">>> PrintAtHomeReader.WriteComm()",
                    data,
                    length,
                    TraceLevel.Verbose,
                    "CDL-Comm",
                    "CDL");
            }

            try
            {
                int written;
                this.Communication.Write(data, length, out written, timeout);

                if (written != length)
                {
                    throw new DeviceException(DeviceErrorCode.MessageWriteError);
                }
            }
            catch (CommunicationException exc)
            {
                throw new DeviceException(DeviceErrorCode.MessageWriteError, exc);
            }
        }

        // read answer from device
        private byte[] ReadCommunication(int timeout)
        {
            // Returns whatever one Read call delivers, at most READ_BUFFER_SIZE (2048) bytes,
            // copied into an array sized to the count actually read.
            byte[] result = new byte[0];
            int bytesRead = 0;

            try
            {
                byte[] data = new byte[Constants.READ_BUFFER_SIZE];

                // wait for response
                this.Communication.Read(ref data, data.Length, out bytesRead, timeout);

                // Zero bytes read becomes MessageNoResponse. DecodeData turns that code into a
                // null result, and IsAlive turns it into false.
                if (bytesRead == 0)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNoResponse);
                }
                // copy read bytes into result array
                result = new byte[bytesRead];
                System.Array.Copy(data, result, bytesRead);

                // trace response
                if (TorvoZo.Common.Trace.Trace.IsActiveLevel("CDL-Comm", TraceLevel.Verbose))
                {
                    TraceCommOperation("<<< PrintAtHomeReader.ReadComm()",
                        data,
                        bytesRead,
                        TraceLevel.Verbose,
                        "CDL-Comm",
                        "CDL");
                }
            }

            catch (CommunicationException exc)
            {
                // Transport failures become MessageReadError, which DecodeData rethrows instead of
                // swallowing.
                throw new DeviceException(DeviceErrorCode.MessageReadError, exc);
            }

            return result;
        }


        /// @brief Checks success response of direct command execution
        /// 
        /// throws an PrintAtHomeReaderDeviceException if command execution fails 
        /// @param response response bytes received from device
        private void CheckResponse(byte[] response)
        {
            // ACK is 0x51 plus 1 versionbyte, the ack1 that can contain an error
            if (response == null)
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }

            // An acknowledge needs at least a header byte and a status byte. Anything shorter,
            // including the empty array returned when no answer was awaited, is
            // MessageNotComplete.
            if (response.Length < 2)
            {
                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
            }

            // Only answers that start with 0x51 carry an error code in byte 1. For example, {0x51,
            // e} throws PrintAtHomeReaderDeviceException unless e equals NoError. Status answers
            // (0x53) and any other first byte pass unchecked, so each caller validates their
            // content itself.
            if (response[0] == 0x51)
            {
                PrintAtHomeReaderErrorCode error = (PrintAtHomeReaderErrorCode)(response[1]);
                if (error != PrintAtHomeReaderErrorCode.NoError)
                {
                    throw new PrintAtHomeReaderDeviceException(error);
                }
            }

        }

        /// @brief the group of trace levels this devices uses
        /// @returns the name of trace groupe
        public override string TraceGroup
        {
            // ConnectImpl uses this group for its trace calls. HexFile has its own property with
            // the same text.
            get { return "Print@Home"; }
        }

        /// <summary>
        /// Uses a decoding-status read as a round-trip probe. Any exception, whether a timeout, a
        /// transport error or a malformed answer, yields false instead of propagating.
        /// </summary>
        public override bool IsAlive()
        {
            bool isAlive = false;

            // let's check if device is really alive. if not an exception will be thrown
            lock (Synchronizer)
            {
                try
                {
                    // try to read decoding status
                    GetDecodingStatus();
                    isAlive = true;
                }
                catch
                {
                }
            }

            return isAlive;
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // A fixed identity that does not depend on anything the device reports.
            return new DeviceTypeInformation("Print@Home", "Main", "");
        }

        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> result = new List<SerialNumberInfo>();

            // Adds an entry only when the base holds a non-empty SerialNumber; otherwise the list
            // is empty.
            if (!string.IsNullOrEmpty(this.SerialNumber))
            {
                result.Add(new SerialNumberInfo("Print@Home", "Main", this.SerialNumber));
            }

            return result;
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            List<VersionInfo> result = new List<VersionInfo>();

            // ConnectImpl passes 0.0.0 when the firmware text cannot be parsed, so an unparsed
            // version produces no entry here.
            if (this.Version != new Version(0, 0, 0))
            {
                result.Add(new VersionInfo("Print@Home", "Main", this.BoardId, "Appl", this.Version, "", ""));

            }

            return result;
        }

        public override UInt64 CreateUniqueID()
        {
            // Queries the device through GetHardwareId, so it needs a working connection and
            // throws when the query fails. The ID is a CRC64 over a fixed ASCII prefix plus the
            // decimal hardware ID, so two readers that report the same hardware ID get the same
            // value.
            string hwId = "Honeywell EA41/ED40 - " + GetHardwareId().ToString();
            return CRC64.Compute(Encoding.ASCII.GetBytes(hwId));
        }
        #endregion


        #endregion

        #region Private methods

        /// <summary>
        /// Resolves the port name. For "(auto)" in any letter case, it searches the USB-attached
        /// serial ports for the two hardware ID strings. If that finds nothing, or the configured
        /// name is anything else, the configured PortName is passed on as given.
        /// </summary>
        private static TorvoZo.Communications.Communication CreateCommunicationStack(PrintAtHomeReaderConfig config)
        {
            if (config == null)
            {
                throw new System.ArgumentNullException("config");
            }

            Communication baseComm = null;

            if (config.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase))
            {
                string[] hardwareId = { "VID_067E&PID_0823", "INUSBSER_067E_0803" }; 
                
                string foundComPortName = UsbDeviceEnumerator.FindConnectedComPortNameByID(hardwareId, true);
                if (!string.IsNullOrEmpty(foundComPortName))
                {
                    baseComm = CreateCommunicationStack(foundComPortName);
                }
            }

            if (baseComm == null)
            {
                baseComm = CreateCommunicationStack(config.PortName);
            }

            return baseComm;
        }

        /// <summary>
        /// A new stack is built and swapped in only when a config exists and the device is not
        /// already connected. ConnectImpl then returns early when already connected, so repeated
        /// Connect calls do not reconnect.
        /// </summary>
        public override void Connect()
        {
            lock (Synchronizer)
            {
                if (this.MyConfig != null && this.ConnectionState != Oss.Devices.ConnectionState.Connected)
                {
                    TorvoZo.Communications.Communication comm = CreateCommunicationStack(this.MyConfig);
                    this.ApplyNewCommunicationStack(comm);
                }

                ConnectImpl();
            }
        }
       

        public override void ConnectImpl()
        {
            TorvoZo.Common.Trace.Trace.Write("PrintAtHomeReader.ConnectImpl() entered",
                   TraceLevel.Verbose,
                   this.TraceGroup,
                   "CDL");

            lock (Synchronizer)
            {
                // do nothing is allready connected
                if (this.ConnectionState == Oss.Devices.ConnectionState.Connected)
                {
                    return;
                }

                try
                {
                    // establish connection
                    this.Communication.Connect();

                    // read version
                    string version = GetFirmwareVersion();
                    Version fwVersion = new Version(0, 0, 0);
                    // The version text must be exactly two space-separated words, and the second
                    // must start with "BF4" in any case. For example, "XYZ BF4A105" yields 1.5.65
                    // through CreateVersionFromVersionInfo, while one word, three words or another
                    // prefix keep 0.0.0.
                    string[] versionInfos = version.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    if ((versionInfos.Length == 2) && versionInfos[1].ToUpper().StartsWith("BF4"))
                    {
                        // create version from version info
                        Version ver = PrintAtHomeReader.CreateVersionFromVersionInfo(versionInfos[1]);
                        if (ver != null)
                        {
                            fwVersion = ver;                            
                        }
                    }

                    // Second device query during connect; if it fails, the whole connect is
                    // aborted like any other step.
                    string boardId = GetHardwareId().ToString();
                    // A fixed date is passed to ApplyVersionInformation instead of one read from
                    // the device.
                    DateTime date = new DateTime(2016, 1, 1);
                    bool isSpecialApp = false;

                    // read type
                    DeviceTypeInformation typeInfo = CreateTypeInformation();

                    this.ApplyVersionInformation("Print@Home", "ED40", boardId, fwVersion, date,
                        version, typeInfo, isSpecialApp);

                    // set preferred device settings
                   
                    SetSilentMode(true);
                    // Silent mode, packet format and the extended frame format are written on
                    // every connect, so these settings are restored after each reconnect.
                    // DecodeData parses only frames that start with 0x64 and relies on the
                    // Extended setting.
                    SetPacketDataFormat(true);
                    SetBarcodeDataFrameFormat(BarcodeDataFrameFormat.Extended);

                    // finally set device and connection state
                    this.SetDeviceState(Oss.Devices.DeviceState.Normal);
                    // Connected is set last, only after every query and setting above has
                    // succeeded.
                    this.SetConnectionState(Oss.Devices.ConnectionState.Connected);
                }


                catch (Exception exc)
                {
                    // don't care about success here as we want to rethrow exception
                    Disconnect();
                    // Any failure, including an ApplicationException from answer parsing, first
                    // disconnects and then surfaces as DeviceConnectError with the cause kept as
                    // the inner exception.
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, exc);
                }

                TorvoZo.Common.Trace.Trace.Write("PrintAtHomeReader.Connect() finished",
                TraceLevel.Verbose,
                this.TraceGroup,
                "CDL");
            }
        }

        /// <summary>
        /// Errors are swallowed. If Communication.Disconnect throws, the device and connection
        /// states stay as they were.
        /// </summary>
        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                try
                {
                    this.Communication.Disconnect();
                    this.SetDeviceState(Oss.Devices.DeviceState.Unknown);
                    this.SetConnectionState(Oss.Devices.ConnectionState.Disconnected);
                }
                catch
                {
                    // ignore
                }
            }
        }

        public string GetXmlData()
        {
            string xmlData = null;

            return xmlData;
        }

        /// <summary>
        /// Argument problems throw, but a parse failure returns null. It only checks that "BF4"
        /// occurs somewhere in the text, ignoring case, and then reads fixed character positions.
        /// </summary>
        public static Version CreateVersionFromVersionInfo(string versionInfo)
        {
            if (string.IsNullOrEmpty(versionInfo))
            {
                throw new System.ArgumentNullException("versionInfo");
            }

            if (!versionInfo.ToUpper().Contains("BF4"))
            {
                throw new System.ArgumentException("versionInfo");
            }

            Version version = null;

            try
            {
                // Major is the digit at index 4, minor the two digits at 5–6, and build the
                // character code at index 3. For "BF4A105" that gives major 1, minor 5 and build
                // 65 ('A'), so 1.5.65. Text shorter than seven characters, or with non-digits at
                // those positions, ends in the catch and returns null.
                int major = int.Parse(versionInfo.Substring(4, 1));
                int minor = int.Parse(versionInfo.Substring(5, 2));
                int build = (byte)versionInfo[3];
                version = new Version(major, minor, build);
            }
            catch
            {
            }

            return version;
        }

        #endregion

        #region General Configuration Commands

        /// <summary>
        /// Each command method below follows the same pattern. It builds a frame of FrameType,
        /// group byte, function byte and, for setters, value bytes, sends it with CommandDirect,
        /// and lets CheckResponse throw when a 0x51 acknowledge carries an error code.
        /// </summary>
        public void ResetAdministratorFactoryDefaults()
        {
            byte[] receivebytes;
            byte[] command = new byte[]{ (byte)FrameType.ControlCmd, 0x40, 0x02 };

            receivebytes = CommandDirect("ResetAdministratorFactoryDefaults()", command);

            this.CheckResponse(receivebytes);
        }

        public void ResetFactoryDefaults()
        {
            byte[] receivebytes;
            byte[] command = new byte[] { (byte)FrameType.ControlCmd, 0x40, 0x06 };

            receivebytes = CommandDirect("ResetFactoryDefaults()", command);

            this.CheckResponse(receivebytes);
        }

        public void DisableConfigurationUsingBarcodes()
        {
            byte[] receivebytes;

            // Same setup address as EnableConfigurationUsingBarcodes; only the value byte differs,
            // 0x02 here and 0x00 there.
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x74, 0x40, 0x02 };

            receivebytes = CommandDirect("DisableConfigurationUsingBarcodes()", command);

            this.CheckResponse(receivebytes);
        }

        public void EnableConfigurationUsingBarcodes()
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x74, 0x40, 0x00 };

            receivebytes = CommandDirect("EnableConfigurationUsingBarcodes()", command);

            this.CheckResponse(receivebytes);
        }


        #endregion

        #region General Decoding Commands

        public void DisableAllSymbologies()
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.ControlCmd, 0x40, 0x03 };

            receivebytes = this.CommandDirect("DisableAllSymbologies()", command);

            this.CheckResponse(receivebytes);
        }

        /// <summary>
        /// The symbology code takes the group position, so each member addresses its own setup
        /// group with function 0x40 and value 0x01.
        /// </summary>
        public void EnableSymbology(Symbology symbology)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, (byte)symbology, 0x40, 0x01 };

            receivebytes = (this.CommandDirect("EnableSymbology(" + symbology.ToString() + ")", command));

            this.CheckResponse(receivebytes);
        }

        public void EnableStandardSymbologies()
        {
            byte[] receivebytes;

            // Sends the same bytes as SetImagerPredefinedOperationMode(LinearAnd2DBarcode).
            byte[] command = new byte[] { (byte)FrameType.ControlCmd, 0x40, 0x50, 0x01};

            receivebytes = this.CommandDirect("EnableStandardSymbologies()", command);

            this.CheckResponse(receivebytes);
        }

        #endregion

        #region Triggering the Device

        public void EnterBoot()
        {
            byte[] receivebytes;

            // Still waits for and checks an acknowledge. If no answer arrives after this command,
            // ReadCommunication throws MessageNoResponse.
            byte[] command = new byte[] { (byte)FrameType.ControlCmd, (byte)CommandGroupID.Hardware, (byte)0x01 };

            receivebytes = CommandDirect("EnterBoot()", command);

            this.CheckResponse(receivebytes);
        }

        public void SetTriggerMode(TriggerMode triggerMode)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x40, (byte)triggerMode };

            receivebytes = CommandDirect("SetTriggerMode(" + triggerMode.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetTriggerTimeout(int timeout)
        {
            // Milliseconds become whole seconds through Convert.ToInt32, which rounds half to
            // even: 5000 ms gives 5, 2500 ms gives 2 and 1499 ms gives 1. The modulo keeps the
            // value below 255, so 255000 ms wraps to 0.
            int trigTimeout = Convert.ToInt32(timeout / 1000f) % 255;

            byte[] receivebytes;
            // The seconds travel as two value bytes, 0x00 followed by the seconds, under function
            // 0x80.
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x80, 0x00, (byte)trigTimeout };

            receivebytes = CommandDirect("SetTriggerTimeout(" + trigTimeout + ")", command);

            this.CheckResponse(receivebytes);
        }

       
        public void SetMultiBarcodeMode(bool onOff)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x59, 0x40, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetMultiBarcodeMode(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetSilentMode(bool onOff)
        {
            byte[] receivebytes;

            // Uses ControlCmd with the Operating group (0x50) instead of SetupWrite. ConnectImpl
            // switches this on during every connect.
            byte[] command = new byte[] { (byte)FrameType.ControlCmd, 0x50, 0x40, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetSilentMode(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

       
        public void SetHardwareTrigger(bool onOff)
        {
            byte[] receivebytes;

            // Shares setup address 0x70/0x41 with ActivateEmulatedTrigger: this method writes 0x00
            // or 0x01, and that method writes 0x02.
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x41, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetHardwareTrigger(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void ActivateEmulatedTrigger()
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x41, 0x02 };

            receivebytes = CommandDirect("ActivateEmulatedTrigger()", command);

            this.CheckResponse(receivebytes);
        }

        #endregion

        #region Options for Aiming in Manual Trigger Mode

        public void SetAimingMode(AimerMode mode)
        {
            byte[] receivebytes;
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x45, (byte)mode };

            receivebytes = CommandDirect("SetAimingMode(" + mode.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetAimer(Aimer aimer)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x44, (byte)aimer };

            receivebytes = CommandDirect("SetAimer(" + aimer.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetAimingBeamDuration(int duration)
        {
            // Accepts 1 to 2550; zero and negative values throw ArgumentException.
            if (duration <= 0)
            {
                throw new ArgumentException("duration must not be zero!", "duration");
            }
            else if (duration > 2550)
            {
                throw new ArgumentException("duration exceeds maximum value of about 2550 milliseconds!", "duration");
            }

            // Sent as a 16-bit value, high byte first. On the usual little-endian host GetBytes
            // puts the low byte at [0], so taking [1] then [0] gives big-endian order; for
            // example, 1000 (0x03E8) ends the frame with 0x03, 0xE8.
            byte[] durationBytes = BitConverter.GetBytes((short)duration);

            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x81, durationBytes[1], durationBytes[0] };

            receivebytes = CommandDirect("SetAimingBeamDuration(" + duration + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetTurnOffAfterGoodRead(bool onOff)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x46, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetTurnOffAfterGoodRead(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetIlluminationAndAimer(IlluminationAndAimer setting)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x43, (byte)setting };

            receivebytes = CommandDirect("SetIlluminationAndAimer(" + setting.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetTimeoutBetweenIdenticalConsecutiveReads(int timeout)
        {
            if (timeout <= 0)
            {
                throw new ArgumentException("timeout must not be zero!", "timeout");
            }
            else if (timeout > 2550)
            {
                throw new ArgumentException("timeout exceeds maximum value of about 2550 milliseconds!", "timeout");
            }

            // Same range check and big-endian 16-bit encoding as SetAimingBeamDuration: 2550
            // (0x09F6) is sent as 0x09, 0xF6.
            byte[] timeoutBytes = BitConverter.GetBytes((short)timeout);

            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x70, 0x81, timeoutBytes[1], timeoutBytes[0] };

            receivebytes = CommandDirect("SetAimingBeamDuration(" + timeout + ")", command);

            this.CheckResponse(receivebytes);
        }

        #endregion

        #region Options for Imaging Targets and Barcodes

        /// <summary>
        /// The goal byte is sent unchecked, so any value from 0 to 255 reaches the device.
        /// </summary>
        public void SetImagerLightingGoal(byte goal)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x42, goal };

            receivebytes = CommandDirect("SetImagerLightingGoal(" + goal + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerLightingMode(ImagerLightingMode mode)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x41, (byte)mode };

            receivebytes = CommandDirect("SetImagerLightingMode(" + mode.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerIlluminationLevel(int intensityPercent)
        {
            if (intensityPercent < 0)
            {
                throw new ArgumentException("intensity must not be less than zero!", "intensity");
            }
            else if (intensityPercent > 100)
            {
                throw new ArgumentException("intensity exceeds maximum value of about 100 percent!", "intensity");
            }

            // The range 0–100 is checked first, and the float expression gives back the
            // percentage, so 75 is sent as 75 (0x4B).
            byte intensity = (byte)(100f * (intensityPercent / 100f));

            byte[] receivebytes;
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x5A, intensity };

            receivebytes = CommandDirect("SetImagerIlluminationLevel(" + intensityPercent + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerIlluminationIdlePresent()
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x5C, 0x05 };

            receivebytes = CommandDirect("SetImagerIlluminationIdlePresent()", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerActivateReflectiveSurface()
        {
            SetImagerPredefinedOperationMode(ImagerPredefinedOperationMode.LinearAnd2DBarcodeReflectiveSurface);
        }

        /// <summary>
        /// Uses ControlCmd rather than SetupWrite, with the mode as the value byte after 0x40 0x50;
        /// EnableStandardSymbologies writes the same address.
        /// </summary>
        public void SetImagerPredefinedOperationMode(ImagerPredefinedOperationMode mode)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.ControlCmd, 0x40, 0x50, (byte)mode };

            receivebytes = CommandDirect("SetImagerPredefinedOperationMode(" + mode.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerDecodeMode(ImagerDecodeMode mode)
        {
            byte[] receivebytes;
            
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x40, (byte)mode };

            receivebytes = CommandDirect("SetImagerDecodeMode(" + mode.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerAECArea(AECArea area)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x4B, (byte)area };

            receivebytes = CommandDirect("SetImagerAECArea(" + area.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerInitial1DSearchArea(Initial1DSearchArea area)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x47, (byte)area };

            receivebytes = CommandDirect("SetImagerInitial1DSearchArea(" + area.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerExtensiveBarcodeSearch(bool onOff)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x54, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetImagerExtensiveBarcodeSearch(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerActivateCellPhoneReading()
        {
            SetImagerCellPhoneReading(true);
        }

        public void SetImagerCellPhoneReading(bool onOff)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x57, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetImagerCellPhoneReading(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerMaximumShutterSpeed()
        {
            byte[] receivebytes;
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0xA2, 0x03, 0x84 };

            receivebytes = CommandDirect("SetImagerMaximumShutterSpeed()", command);

            this.CheckResponse(receivebytes);
        }

        #endregion

        #region Options for Data Formatting
   
        public void SetSymbologyIdentifierTransmissionMode(SymbologyIdentifier symbologyIdentifier)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x60, 0x40, (byte)symbologyIdentifier };

            receivebytes = CommandDirect("SetSymbologyIdentifierTransmissionMode(" + symbologyIdentifier.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerCenterPosition(CenterPosition center)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x4D, (byte)center };

            receivebytes = CommandDirect("SetImagerRegionOfInterest(" + center.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }
        #endregion

        #region Options for Reading High Density Barcodes

        public void SetImagerExposureTimeToMaximum()
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x55, 0x02 };

            receivebytes = CommandDirect("SetImagerExposureTimeToMaximum()", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerRegionOfInterest(byte region)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x60, region };

            receivebytes = CommandDirect("SetImagerRegionOfInterest(" + region + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetImagerExternalLED(bool onOff)
        {
            byte[] receivebytes;

            // On and off map to 0x04 and 0x02, not to 1 and 0 as in the other switches.
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x7B, 0x59, (byte)(onOff ? 0x04 : 0x02) };

            receivebytes = CommandDirect("SetImagerExternalLED(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        #endregion

        #region Options for Audible Feedback

        public void SetGoodReadBeep(bool onOff)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x72, 0x41, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetGoodReadBeep(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetGoodReadBeepDuration(int duration)
        {
            if (duration <= 0)
            {
                throw new ArgumentException("duration must not be zero!", "duration");
            }
            else if (duration > 25500)
            {
                throw new ArgumentException("duration exceeds maximum value of about 25 seconds!", "duration");
            }

            // Up to 25500, which still fits in a short (maximum 32767). It is sent high byte first
            // like SetAimingBeamDuration, so 25500 (0x639C) becomes 0x63, 0x9C.
            byte[] durationBytes = BitConverter.GetBytes((short)duration);

            byte[] receivebytes;
            
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x72, 0x81, durationBytes[1], durationBytes[0] };

            receivebytes = CommandDirect("SetGoodReadBeepDuration(" + duration + ")", command);

            this.CheckResponse(receivebytes);
        }

        #endregion

        #region Options for Status and Diagnostics


        /// @brief Gets firmware version number
        /// 
        /// sequence is:
        /// GID(Hardware) = 0x30 | FID(Firmware version number) = 0xC0
        /// @returns firmware version number as a string
        public string GetFirmwareVersion()
        {
           // Stays "N/A" when the answer declares zero payload bytes.
           string version = "N/A";

           byte[] receivebytes;
           byte[] command = new byte[] { (byte)FrameType.StatusRead, (byte)CommandGroupID.Hardware, 0xC0 };

           receivebytes = CommandDirect("GetFirmwareVersion()", command);

           this.CheckResponse(receivebytes);

            // Status answers have a 5-byte header: answer byte 0x53, the echoed group, the echoed
            // function ID and a 16-bit payload length. The payload starts at index 5.
            if (receivebytes.Length < 5)
            {
                throw new ApplicationException("result length error!");
            }

            // from PamResult structure
            // field    byte    value   descr
            // Answer   0       0x53    Status 
            // GID      1       0x30    Command ID
            // FID      2       0xC0    Function ID
            // Length   3       0x0008  lowbyte highbyte
            // Version  4       1, 5, S revisions number


            if (receivebytes[0] != (byte)AnswerMessage.StatusRead)
            {
                throw new ApplicationException("wrong ANSWER received");
            }
            if (receivebytes[1] != (byte)CommandGroupID.Hardware)
            {
                throw new ApplicationException("wrong GID received");
            }
            if (receivebytes[2] != 0xC0)
            {
                throw new ApplicationException("wrong FID received");
            }

            // received length
            ushort length = (ushort)BitConverter.ToInt16(new byte[] { receivebytes[4], receivebytes[3] }, 0);

            // check if enough bytes received
            if ((length + 5) > receivebytes.Length)
            {
                throw new ApplicationException("answer is not long enough");
            }           

            // The length is read with byte 3 as the high byte and byte 4 as the low byte on the
            // usual little-endian host. So 0x00, 0x08 means 8 payload bytes at indexes 5–12, and
            // the answer must then be at least 13 bytes long.
            if (length > 0)
            {
                version = System.Text.Encoding.ASCII.GetString( receivebytes, 5, length);
            }

            return version;
        }

        /// @brief Gets decoder version
        /// 
        /// sequence is:
        /// GID(Hardware) = 0x30 | FID(Firmware version number) = 0xC2
        /// @returns decoder version as a string
        public string GetDecoderVersion()
        {
            // Same answer layout and checks as GetFirmwareVersion, with function ID 0xC2 instead
            // of 0xC0.
            string version = "N/A";

            byte[] receivebytes;
            byte[] command = new byte[] { (byte)FrameType.StatusRead, (byte)CommandGroupID.Hardware, 0xC2 };

            receivebytes = CommandDirect("GetDecoderVersion()", command);

            this.CheckResponse(receivebytes);

            if (receivebytes.Length < 5)
            {
                throw new ApplicationException("result length error!");
            }

            // from PamResult structure
            // field    byte    value   descr
            // Answer   0       0x53    Status 
            // GID      1       0x30    Command ID
            // FID      2       0xC2    Function ID
            // Length   3       0x0008  lowbyte highbyte
            // Version  4       byteString


            if (receivebytes[0] != (byte)AnswerMessage.StatusRead)
            {
                throw new ApplicationException("wrong ANSWER received");
            }
            if (receivebytes[1] != (byte)CommandGroupID.Hardware)
            {
                throw new ApplicationException("wrong GID received");
            }
            if (receivebytes[2] != 0xC2)
            {
                throw new ApplicationException("wrong FID received");
            }

            // received length
            ushort length = (ushort)BitConverter.ToInt16(new byte[] { receivebytes[4], receivebytes[3] }, 0);

            // check if enough bytes received
            if ((length + 5) > receivebytes.Length)
            {
                throw new ApplicationException("answer is not long enough");
            }

            if (length > 0)
            {
                version = System.Text.Encoding.ASCII.GetString(receivebytes, 5, length);
            }

            return version;
        }


    
        /// @brief Gets decoding status
        /// 
        /// sequence is:
        /// GID(Decoding) = 0x20 | FID(Data Availability) = 0xC0
        /// @returns decoding status as a byte
        public byte GetDecodingStatus()
        {
            // Returned as 0 when the payload length is below 2.
            byte status = 0x00;
            

            byte[] receivebytes = null;
            byte[] command = new byte[] { (byte)FrameType.StatusRead, (byte)CommandGroupID.Decoding, 0xC0 };

            receivebytes = CommandDirect("GetDecodingStatus()", command);

            this.CheckResponse(receivebytes);

            if (receivebytes.Length < 5)
            {
                throw new ApplicationException("result length error!");
            }

            // from PamResult structure
            // field    byte    value   descr
            // Answer   0       0x53    Status 
            // GID      1       0x20    Command ID
            // FID      2       0xC0    Function ID
            // Length   3       0x0008  lowbyte highbyte
            // Status   4       byteString
           
            if (receivebytes[0] != (byte)AnswerMessage.StatusRead)
            {
                throw new ApplicationException("wrong ANSWER received");
            }
            if (receivebytes[1] != (byte)CommandGroupID.Decoding)
            {
                throw new ApplicationException("wrong GID received");
            }
            if (receivebytes[2] != 0xC0)
            {
                throw new ApplicationException("wrong FID received");
            }

            // received length
            ushort length = (ushort)BitConverter.ToInt16(new byte[] { receivebytes[4], receivebytes[3] }, 0);

            // check if enough bytes received
            if ((length + 5) > receivebytes.Length)
            {
                throw new ApplicationException("answer is not long enough");
            }

           

            // The status is the byte at index 7, the third byte after the 5-byte header. The
            // earlier length check guarantees that index exists when the payload length is 3 or
            // more.
            if(length >= 2)
            {
                // decoding status
                status = receivebytes[7];
            }
                    
            return status;
        }

      
        /// @brief get hardware id
        /// 
        /// sequence is:
        /// GID(Hardware) = 0x30 | FID(0x00 = not programmed 1= programmed ) = 0x82
        /// @returns hardware id as an integer
        public int GetHardwareId()
        {
            // Unlike the other status reads, the result is taken from bytes 3 and 4, where the
            // length field sits elsewhere, with byte 3 as the high byte. For example, an answer
            // 0x53, 0x30, 0x82, 0x12, 0x34, … yields 0x1234 = 4660, and at least 6 bytes are
            // required.
            byte[] receivebytes;
            byte[] command = new byte[] { (byte)FrameType.StatusRead, (byte)CommandGroupID.Hardware, 0x82 };

            receivebytes = CommandDirect("GetHardwareId()", command);

            this.CheckResponse(receivebytes);

            if (receivebytes.Length < 5)
            {
                throw new ApplicationException("result length error!");
            }

            // from PamResult structure
            // field    byte    value   descr
            // Answer   0       0x53    Status 
            // GID      1       0x30    Command ID
            // FID      2       0x82    Function ID
            // Length   3       0x0008  lowbyte highbyte
            // HWID     4       2 bytes


            if (receivebytes[0] != (byte)AnswerMessage.StatusRead)
            {
                throw new ApplicationException("wrong ANSWER received");
            }
            if (receivebytes[1] != (byte)CommandGroupID.Hardware)
            {
                throw new ApplicationException("wrong GID received");
            }
            if (receivebytes[2] != 0x82)
            {
                throw new ApplicationException("wrong FID received");
            }

            if (receivebytes.Length < 6)
            {
                throw new ApplicationException("answer is not long enough");
            }
                       
            // The ushort cast keeps raw values 0x8000–0xFFFF positive in the int result instead of
            // sign-extending them.
            return (ushort)BitConverter.ToInt16(new byte[] { receivebytes[4], receivebytes[3] }, 0);
        }

        // rudimentary communication commands
        public void SetPacketDataFormat(bool onOff)
        {
            byte[] receivebytes;

            // Writes the same setup address as SetDataFormat, where true corresponds to Packet and
            // false to Raw.
            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x73, 0x40, (byte)(onOff ? 0x01 : 0x00) };

            receivebytes = CommandDirect("SetPacketDataFormat(" + onOff + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void SetDataFormat(DataFormat dataFormat)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x73, 0x40, (byte)dataFormat };

            receivebytes = CommandDirect("SetDataFormat(" + dataFormat.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void ActivateExtendedBarcodeDataFrameFormat()
        {
            SetBarcodeDataFrameFormat(BarcodeDataFrameFormat.Extended);
        }

        public void SetBarcodeDataFrameFormat(BarcodeDataFrameFormat format)
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.SetupWrite, 0x73, 0x4E, (byte)format };

            receivebytes = CommandDirect("SetBarcodeDataFrameFormat(" + format.ToString() + ")", command);

            this.CheckResponse(receivebytes);
        }

        public void EnableScan()
        {
            byte[] receivebytes;

            // EnableScan and DisableScan differ only in the last byte of this Decoding-group
            // control command, 0x01 versus 0x00.
            byte[] command = new byte[] { (byte)FrameType.ControlCmd, (byte)CommandGroupID.Decoding, 0x40, 0x01 };

            receivebytes = CommandDirect("EnableScan()", command);

            this.CheckResponse(receivebytes);
        }

        public void DisableScan()
        {
            byte[] receivebytes;

            byte[] command = new byte[] { (byte)FrameType.ControlCmd, (byte)CommandGroupID.Decoding, 0x40, 0x00 };

            receivebytes = CommandDirect("DisableScan()", command);

            this.CheckResponse(receivebytes);
        }
        #endregion

        #region Communication with Host

        /// @brief read data from reader
        /// 
        /// @param parameter timeout
        /// @returns BarcodeData
        public BarcodeData DecodeData(int timeout)
        {
            // device sends responses without triggering, so we only wait for a response to arrive
            BarcodeData barcodeData = null;

            // Holding Synchronizer for the whole wait blocks every other command for up to timeout
            // milliseconds. It also keeps this read from consuming the answer to a command sent by
            // another thread.
            lock(Synchronizer)
            {
                try
                {
                    byte[] data = ReadCommunication(timeout);
                   
                    // An empty read cannot reach this point, because ReadCommunication throws on
                    // zero bytes. Frames with any first byte other than 0x64 produce a null
                    // result.
                    if (data.Length > 0)
                    {
                        if (data[0] == (byte)AnswerMessage.BarcodeDataEx)
                        {
                            // received data is extended package
                            if (data.Length < 14)
                            {
                                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                            }

                            byte BCR_SymType = data[1];
                            int utf_factor = 1;

                            // A type flag of 0x02 doubles the prefix and suffix lengths when
                            // locating the data; the decoded data length is not scaled.
                            if (BCR_SymType == 0x02)
                            {
                                utf_factor = 2;
                            }
                            
                            // The header fields are 16-bit values read high byte first from the
                            // byte pairs 2–3, 4–5, 6–7, 8–9, 10–11 and 12–13.
                            UInt16 symType      = (UInt16)BitConverter.ToInt16(new byte[] { data[3], data[2] }, 0);
                            UInt16 prefixLen    = (UInt16)BitConverter.ToInt16(new byte[] { data[5], data[4] }, 0);
                            UInt16 suffixLen    = (UInt16)BitConverter.ToInt16(new byte[] { data[7], data[6] }, 0);
                            UInt16 decodeLen    = (UInt16)BitConverter.ToInt16(new byte[] { data[9], data[8] }, 0);
                            UInt16 IDLen        = (UInt16)BitConverter.ToInt16(new byte[] { data[11], data[10] }, 0);
                            UInt16 timeLen      = (UInt16)BitConverter.ToInt16(new byte[] { data[13], data[12] }, 0);

                            // Example: prefix 2, suffix 1 and a flag other than 0x02 give startPos
                            // 14 + 2 + 1 = 17. With decodeLen 10 the barcode is bytes 17–26, and
                            // the frame must be at least 27 bytes long. With flag 0x02 the same
                            // lengths give startPos 20.
                            int startPos = 14 + prefixLen * utf_factor + suffixLen * utf_factor;
                            if (startPos + decodeLen > data.Length)
                            {
                                throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                            }

                            // Decoded as ASCII, so any byte above 0x7F comes out as '?'.
                            string barcode = Encoding.ASCII.GetString(data, startPos, decodeLen);

                            barcodeData = new BarcodeData()
                            {
                                Barcode = barcode,
                                Type = symType
                            };
                        }
                    }
                }
                catch (DeviceException exception)
                {
                    // Only a read that returns no bytes becomes a null result. Short frames
                    // (MessageNotComplete) and read errors still propagate to the caller.
                    if (exception.Error != DeviceErrorCode.MessageNoResponse)
                    {
                        throw;
                    }
                }
            }

            return barcodeData;
        }


        #endregion

        #region Firmware Flash

        /// <summary>
        /// One chunk of the firmware payload. Address is set to the record index times the record
        /// length, so it is an offset within the payload.
        /// </summary>
        public class HexFileRecord
        {
            public int Address { get; set; }

            public byte[] Data { get; set; } = new byte[0];

            public HexFileRecord()
            {
            }

            public HexFileRecord(int address, byte[] data)
            {
                if (data == null)
                {
                    throw new System.ArgumentNullException("data");
                }

                this.Address = address;
                this.Data = data;
            }
        }

        /// <summary>
        /// Parses a firmware container file into its header product IDs and a list of data records.
        /// The constructor does all the loading, and errors during loading are traced and leave
        /// IsValid false instead of throwing.
        /// </summary>
        public class HexFile
        {
            #region Constructors

            private HexFile()
            {
            }

            /// <summary>
            /// Argument checks throw, but file problems are caught inside LoadFromFile. The
            /// companion driver file takes its name from the first three characters of the firmware
            /// file name in the same directory.
            /// </summary>
            public HexFile(string firmwareFilename, int recordLength = 128)
            {
                if (string.IsNullOrEmpty(firmwareFilename))
                {
                    throw new ArgumentException("File name must nut be null or empty", "firmwareFileName");
                }

                if (recordLength == 0)
                {
                    throw new ArgumentException("record length must be greater than zero", "recordLengthMaximum");
                }

                string driverPath = Path.GetDirectoryName(firmwareFilename);
                string firmwarenName = Path.GetFileName(firmwareFilename);

                // For example, "D:\fw\ABC_2.bin" requires "D:\fw\ABC.drx". A file name shorter
                // than three characters makes Substring throw ArgumentOutOfRangeException out of
                // the constructor.
                string driverFile = firmwarenName.Substring(0, 3) + ".drx";
                if (!string.IsNullOrEmpty(driverPath))
                {
                    driverFile = driverPath + "\\" + firmwarenName.Substring(0, 3) + ".drx"; // DRS 1.0.4 file names like NFM.drx, NFM.HEX change to TEST.drx TEST.HEX
                }


                _firmwareFilename = firmwareFilename;
                _flashDriverFilename = driverFile;
                _recordLength = recordLength;
                // Record lengths above 250 are clamped, so 512 becomes 250 while 128 is kept.
                if (_recordLength > 250)
                {
                    _recordLength = 250;
                }
                             

                this.LoadFromFile(_flashDriverFilename, _firmwareFilename, _recordLength); 

            }

            /// <summary>
            /// Expected layout: a 6-byte magic value, a 2-byte product ID count, that many 4-byte
            /// IDs, a 6-byte address marker, and a 2-byte base address that must be zero. The
            /// firmware payload follows and runs to the end of the file. The driver file is only
            /// checked for existence, never read.
            /// </summary>
            private void LoadFromFile(string flashDriverFileName, string firmwareFileName, int recordLength)
            {
                try
                {
                    if (!File.Exists(flashDriverFileName))
                    {
                        throw new FileNotFoundException("flash driver file not found", flashDriverFileName);
                    }

                    if (!File.Exists(firmwareFileName))
                    {
                        throw new FileNotFoundException("firmware file not found", firmwareFileName);
                    }

                    using (FileStream fs = new FileStream(firmwareFileName, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {

                            // The file size is an upper bound for the payload read. ReadBytes
                            // returns only what remains, so the payload is the file size minus the
                            // header bytes already consumed.
                            long size = new FileInfo(firmwareFileName).Length;

                            byte[] fileHeader = new byte[] { 0x33, 0x05, 0x61, 0x39, 0x98, 0x58 };
                            byte[] readHeader = br.ReadBytes(6);
                            if (readHeader.SequenceEqual(fileHeader) == false)
                            {
                                throw new DeviceException(DeviceErrorCode.DeviceError, "invalid firmware file");
                            }

                            // The two count bytes are passed through DeviceHelper.ReverseByteOrder
                            // before conversion, while each product ID is converted in
                            // BitConverter's native order.
                            UInt16 productIdListLength = BitConverter.ToUInt16( DeviceHelper.ReverseByteOrder( br.ReadBytes(2),0,2), 0);
                            List<int> productIds = new List<int>();
                            for (int x = 0; x < productIdListLength; x++)
                            {
                                Int32 productId = BitConverter.ToInt32(br.ReadBytes(4), 0);
                                                                
                                productIds.Add(productId);
                            }

                            byte[] fileAdresseHeader = new byte[] { 0x33, 0x05, 0x61, 0x39, 0x20, 0x00 };
                            byte[] readAdresseHeader = br.ReadBytes(6);
                            if (readAdresseHeader.SequenceEqual(fileAdresseHeader) == false)
                            {
                                throw new DeviceException(DeviceErrorCode.DeviceError, "invalid firmware file");
                            }

                            byte[] fileBaseAdresseHeader = new byte[] { 0x00, 0x00 };
                            byte[] readBaseAdresseHeader = br.ReadBytes(2);
                            if (readBaseAdresseHeader.SequenceEqual(fileBaseAdresseHeader) == false)
                            {
                                throw new DeviceException(DeviceErrorCode.DeviceError, "invalid firmware file");
                            }


                            // Product IDs are stored before the payload is read, so a failure
                            // after this point leaves ProductIds filled but IsValid false.
                            this._productIds = productIds;

                            var firmware = br.ReadBytes((int)size);
                            // Each record's Address is its index times recordLength, so with 128
                            // the addresses run 0, 128, 256 and so on.
                            var records = firmware.Split(recordLength);
                            for (int i = 0; i < records.Count(); i++)
                            {
                                HexFileRecord record = new HexFileRecord(i * recordLength, records[i]);
                                this._records.Add(record);
                            }
                            this._recordsCount = this._records.Count();

                            this._fileSize = firmware.Length;
                            // Set only after every step above has succeeded; any exception jumps
                            // to the catch and leaves it false.
                            this._isValid = true;
                        }
                    }

                    
                }
                catch(Exception exc)
                {
                    // Exceptions are traced as warnings and not rethrown, so callers must check
                    // IsValid.
                    TorvoZo.Common.Trace.Trace.Write("PrintAtHomeReader.HexFile.LoadFromFile() - error loading '" + _firmwareFilename + "': " + exc.Message,
                                       TraceLevel.Warning,
                                       this.TraceGroup,
                                       "CDL");
                }
            }

            #endregion

            #region Properties

            bool _isValid = false;
            public bool IsValid
            {
                get { return _isValid; }
            }
            /// <summary>
            /// Holds only the payload length, without the header bytes.
            /// </summary>
            int _fileSize = 0;

            public string TraceGroup
            {
                get { return "Print@Home"; }
            }

            string _flashDriverFilename = String.Empty;
            public string FlashDriverFilename
            {
                get { return _flashDriverFilename; }
            }

            string _firmwareFilename = String.Empty;
            public string FirmwareFilename
            {
                get { return _firmwareFilename; }
            }

            int _recordLength = 250;
            public int RecordLength
            {
                get { return _recordLength; }
            }

            public int FirmwareSize
            {
                get { return _fileSize; }
            }

            List<HexFileRecord> _records = new List<HexFileRecord>();
            public List<HexFileRecord> Records
            {
                get { return _records; }
            }

            List<int> _productIds = new List<int>();
            public List<int> ProductIds
            {
                get { return _productIds; }
            }

            public int RecordsCount
            {
                get
                {
                    return this._recordsCount;
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Count cached at the end of LoadFromFile; stays 0 if loading failed before the
            /// records were built.
            /// </summary>
            int _recordsCount = 0;

            /// <summary>
            /// Uses 250-byte records, the maximum, while the constructor defaults to 128.
            /// </summary>
            public static bool IsValidFile(string fileName)
            {
                return IsValidFile(fileName, 250);
            }

            /// <summary>
            /// Loads the whole file only to read IsValid. Argument errors and too-short file names
            /// still throw instead of returning false.
            /// </summary>
            public static bool IsValidFile(string fileName, int recordLength)
            {
                HexFile hexFile = new HexFile(fileName, recordLength);
                return hexFile.IsValid;
            }


            #endregion
        }

        #endregion
    }
}
