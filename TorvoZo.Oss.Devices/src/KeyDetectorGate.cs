using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Communications;
using static TorvoZo.Oss.Devices.Bll4;
using TorvoZo.Common.Trace;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Low level implementation class for a KeyDetector.Gate device
    /// </summary>
    public class KeyDetectorGate : TicketReaderFamily
    {
        /// <summary>
        /// Special keyboard input commands for KeyDetector.Gate
        /// </summary>
        public enum KeyboardOption { Enable = 0x00, EmptyBuffer = 0x00, GetBuffer = 0x01, Disable = 0x02, EnableAutoSend = 0x03, EmptyFIFOBuffer = 0x10, GetFIFOBuffer = 0x11 }; // keyboard input commands

        /// <summary>
        /// Default constructor to allow derived classes to act as a dummy
        /// </summary>
        protected KeyDetectorGate()
        {
        }

        /// <summary>
        /// Initializes a new instance of the KeyDetectorGate class
        /// </summary>
        /// <param name="comm">communication object to communicate with SD80x unit</param>
        public KeyDetectorGate(Communication comm) : base(comm)
        {
        } // KeyDetectorGate

        /// <summary>
        /// Initializes a new instance of the KeyDetectorGate class
        /// </summary>
        public KeyDetectorGate(DeviceConfig config) : base(config)
        {
        } // KeyDetectorGate

        /// <summary>
        /// get device configuration
        /// </summary>
        private KeyDetectorGateConfig MyConfig
        {
            get
            {
                // The cast throws InvalidCastException if a different config type was set;
                // ApplyConfig only accepts KeyDetectorGateConfig.
                return (KeyDetectorGateConfig)DeviceConfig;
            }
        } // MyConfig

        /// <summary>
        /// applies the specified configuration
        /// </summary>
        /// <param name="config">physical device configuration</param>
        public override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
            if (!(config is KeyDetectorGateConfig))
            {
                throw new InvalidOperationException("no appropriate device config");
            }
            base.ApplyConfig(config);
        } // ApplyConfig


        /// <summary>
        /// Gets the trace group, the name of the trace channel (nTrace)/group (ANTS) to write messages to in methods of this class and derived classes
        /// </summary>
        /// <value></value>
        public override string TraceGroup
        {
            get
            {
                return "KDGate";
            }
        } // TraceGroup


        /// <summary>
        /// Creates the type information of this device
        /// </summary>
        /// <remarks>This methods is called by the base class to create a new type information (on first request of the type information)</remarks>
        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // The third value is "KDDuo", shared with the DUO helper rather than being the
            // "KDGate" trace group.
            return new DeviceTypeInformation("KeyDetector.Gate", "Main", "KDDuo");
        } // CreateTypeInformation


        /// <summary>
        /// Creates the serial number infos.
        /// </summary>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> result = new List<SerialNumberInfo>();
            // No entry is produced before a serial number is known, so the list may be empty.
            if (!String.IsNullOrEmpty(SerialNumber))
            {
                result.Add(new SerialNumberInfo("KeyDetector.Gate", "RFID", SerialNumber));
            }
            return result;
        } // CreateSerialNumberInfoCollection


        /// <summary>
        /// Creates the firmware infos.
        /// </summary>
        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            List<VersionInfo> result = new List<VersionInfo>();
            // bootloader
            if (BootloaderVersionInfo != null)
            {
                // Bootloader and application entries share the "KC" prefix and differ only in the
                // "b70" and "o70" extensions.
                result.Add(new VersionInfo("KeyDetector.Gate",
                    "RFID",
                    BootloaderVersionInfo.BoardId,
                    "Boot",
                    BootloaderVersionInfo.FwVersion,
                    "KC",
                    "b70"));
            }
            // application
            if (ApplicationVersionInfo != null)
            {
                result.Add(new VersionInfo("KeyDetector.Gate",
                    "RFID",
                    ApplicationVersionInfo.BoardId,
                    "Appl",
                    ApplicationVersionInfo.FwVersion,
                    "KC",
                    "o70"));
            }
            // script
            if (ScriptPackageVersionInfo != null)
            {
                // The script prefix comes from the device, not the fixed "KC" prefix.
                result.Add(new VersionInfo("KeyDetector.Gate",
                    "RFID",
                    ScriptPackageVersionInfo.BoardId,
                    "Script",
                    ScriptPackageVersionInfo.PackageVersion,
                    ScriptPackageVersionInfo.PackagePrefix,
                    "p70"));
            }
            return result;
        } // CreateVersionInfoCollection


        /// <summary>
        /// Determines whether [is valid device] [the specified full program version].
        /// </summary>
        /// <param name="fullProgramVersion">Full version of the program.</param>
        /// <returns></returns>
        /// <exception cref="DeviceException">if an error occurs while calling this function. Pro
        /// perty <see cref="DeviceException.Error">DeviceException.Error</see> specifies the cause of error, which can
        /// be one of the following:
        /// <br><see cref="DeviceErrorCode.MessageWriteError">MessageWriteError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageReadError">MessageReadError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageNotComplete">MessageNotComplete</see></br>
        /// <br><see cref="DeviceErrorCode.MessageDataError">MessageDataError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageChecksumError">MessageChecksumError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageTimeout">MessageTimeout</see></br>
        /// <br><see cref="DeviceErrorCode.MessageUnknownCommand">MessageUnknownCommand</see></br>
        /// <br><see cref="DeviceErrorCode.MessageUnknownResponse">MessageUnknownResponse</see></br>
        /// <br><see cref="DeviceErrorCode.MessageUnexpectedResponse">MessageUnexpectedResponse</see></br>
        protected override void CheckDeviceType(string fullProgramVersion)
        {
            // check version
            if (String.IsNullOrEmpty(fullProgramVersion))
            {
                throw new ArgumentNullException("fullProgramVersion");
            }
            // Only the prefix is checked, ignoring case; the rest of the version string is not
            // examined.
            if (!fullProgramVersion.StartsWith("VKC", StringComparison.OrdinalIgnoreCase))
            {
                throw new DeviceException("physical device is not a 'KeyDetectorGate' device!");
            }
        } // CheckDevice


        /// <summary>
        /// Determines, if the physical device is running in boot mode.
        /// </summary>
        /// <param name="sioVersionInfo">version info read from the physical device.</param>
        /// <returns>
        /// true if physical device is running in bootkernel mode, otherwise false.
        /// </returns>
        protected override bool DetermineBootKernelMode(SioVersionInfo sioVersionInfo)
        {
            if (sioVersionInfo == null)
            {
                throw new ArgumentNullException("sioVersionInfo");
            }
            // The device is treated as being in boot mode when the firmware type is "B" or the
            // version string is exactly "020200".
            return (sioVersionInfo.FwType.Equals("B", StringComparison.OrdinalIgnoreCase) || sioVersionInfo.Version.Equals("020200", StringComparison.OrdinalIgnoreCase));
        } // DetermineBootKernelMode


        /// <summary>
        /// Check physical device type.
        /// </summary>
        /// <param name="versionInfo">version info read from SD80x device.</param>
        /// <exception cref="DeviceException">if an error occurs while calling this function. Pro
        /// perty <see cref="DeviceException.Error">DeviceException.Error</see> specifies the cause of error, which can
        /// be one of the following:
        /// <br><see cref="DeviceErrorCode.MessageWriteError">MessageWriteError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageReadError">MessageReadError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageNotComplete">MessageNotComplete</see></br>
        /// <br><see cref="DeviceErrorCode.MessageDataError">MessageDataError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageChecksumError">MessageChecksumError</see></br>
        /// <br><see cref="DeviceErrorCode.MessageTimeout">MessageTimeout</see></br>
        /// <br><see cref="DeviceErrorCode.MessageUnknownCommand">MessageUnknownCommand</see></br>
        /// <br><see cref="DeviceErrorCode.MessageUnknownResponse">MessageUnknownResponse</see></br>
        /// <br><see cref="DeviceErrorCode.MessageUnexpectedResponse">MessageUnexpectedResponse</see></br>
        protected override void CheckDeviceType(SioVersionInfo versionInfo)
        {
            if (versionInfo == null)
            {
                throw new ArgumentNullException("versionInfo");
            }
            // The product ID must match exactly, ignoring case.
            if (!(versionInfo.ProductID.Equals("TRwaldsk", StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new DeviceException("physical device is not a 'KeyDetectorGate' device!");
            }
        } // CheckDevice


        /// <summary>
        /// Determines whether this device uses a wireless connection (BLE)
        /// </summary>
        /// <returns>
        /// true if this device uses a wireless connection, otherwise false
        /// </returns>
        /// <remarks>
        /// Attention: override the implementation in the derived wireless connected device only! Do not override it in this base class!
        /// </remarks>
        public override bool IsWirelessConnection()
        {
            return false;
        } // IsWirelessConnection


        /// <summary>
        /// Creates the communication stack.
        /// </summary>
        /// <param name="config">The config.</param>
        private static Communication CreateCommunicationStack(KeyDetectorGateConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            Communication result = null;
            // "(auto)" looks up the USB COM port by vendor and product ID; if none is found it
            // falls back to the configured name, which is then "(auto)" itself.
            if (config.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase))
            {
                string COMPortName = UsbDeviceEnumerator.FindConnectedComPortNameByID("VID_1411&PID_001C", true);
                if (!String.IsNullOrEmpty(COMPortName))
                {
                    // create the communication stack
                    result = CreateCommunicationStack(COMPortName, config.Baudrate);
                }
            }
            if (result == null)
            {
                // create the communication stack
                result = CreateCommunicationStack(config.PortName, config.Baudrate);
            }
            return result;
        } // CreateCommunicationStack


        /// <summary>
        /// Connects to the physical device
        /// </summary>
        /// <exception cref="DeviceException">if an communication error occurs while calling this function. 
        /// Property <see cref="DeviceException.Error">DeviceException.Error</see> specifies the cause of error, 
        /// which reflects the error occurred in <see cref="ExchangeProtocol.SendAndReceiveMessage">ExchangeProtocol.SendAndReceiveMessage</see> message method, 
        /// because this method is used to read the version information from the physical device.
        /// </exception>
        public override void Connect()
        {
            // A new communication stack is built on every connect, so a changed configuration
            // takes effect on reconnect.
            lock (Synchronizer)
            {
                // do we have a configuration?
                if (MyConfig != null)
                {
                    // create the communication stack
                    Communication comm = CreateCommunicationStack(MyConfig);
                    // apply the specified communication stack
                    ApplyNewCommunicationStack(comm);
                }
                // do the original connect
                ConnectImpl();
            }
        } // Connect

        /// <summary>
        /// Connects this device
        /// </summary>
        /// <exception cref="DeviceException">if an communication error occurs while calling this function. 
        /// Property Error specifies the cause of error, which reflects the error occurred in 
        /// ExchangeData method, physical connect asserts whether the product ID, which was read 
        /// from the device, equals TRwaldsk. 
        /// </exception>
        public override void ConnectImpl()
        {
            // ConnectImpl from base class
            ConnectToSD80x("KeyDetector.Gate", "SD804");
        } // ConnectImpl


        /// <summary>
        /// Releases the unmanaged resources used by the device and optionally releases the 
        /// managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // Disconnect runs only for an explicit dispose and only once; the base
                        // dispose always runs.
                        Disconnect();
                    }
                }
            }
            finally
            {
                // call Dispose method of ancestor-base class
                base.Dispose(disposing);
            }
        } // Dispose

        /// <summary>
        /// Enable device keyboard input processing
        /// </summary>
        /// <exception cref="Bll4Exception">if an communication error occurs while calling this function
        /// </exception>
        /// <summary>
        /// Unique key detector serial number.
        /// </summary>
        public uint GetKeyDetectorId()
        {
            return Bll4Device.GetId();
        }

        public void EnableKeyboardInput()
        {
            // the command needs no extra package id since keyboard
            // processing disables all pending messages
            byte[] message = new byte[] { 0x56, (byte)KeyboardOption.Enable };
            lock (Synchronizer)
            {
                // Goes through the regular command layer, unlike ReadKeyboardBuffer.
                Command(message);
            }
        } // EnableKeyboardInput

        /// <summary>
        /// Read current device keyboard input buffer
        /// </summary>
        /// <exception cref="Bll4Exception">if an communication error occurs while calling this function
        /// </exception>
        public byte[] ReadKeyboardBuffer()
        {
            byte[] buffer = new byte[0];

            // since during keyboard input processing the device is
            // disabled for regular message processing we have to bypass
            // the command layer
            byte[] message = new byte[] { 0x56, (byte)KeyboardOption.GetBuffer };
            lock (Synchronizer)
            {
                try
                {
                    // While keyboard input is enabled regular message processing is disabled, so
                    // the command layer is bypassed.
                    byte[] response = CommandDirect(message);

                    // first byte of the result field must contain the special command byte
                    if (response[0] != 0x56)
                        throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);

                    if (response.Length < 2)
                        throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                    // response[1] is the number of key bytes that follow, e.g. [0x56, 3, a, b, c]
                    // gives a three-byte buffer.
                    if (response[1] > 0)
                    {
                        buffer = new byte[response[1]];
                        Array.Copy(response, 2, buffer, 0, response[1]);
                    }
                }
                catch (DeviceException connectException)
                {
                    // A read error is taken as "no keys yet" and returns an empty buffer so the
                    // polling loop keeps going; every other error is rethrown.
                    if (connectException.Error == DeviceErrorCode.MessageReadError)
                    {
                        Trace.Write("KeyDetectorGate.ReadKeyboardBuffer() - error 'MessageReadError' when reading the keyboard buffer!", TraceLevel.Warning, "KDGate", "CDL");
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return buffer;
        } // ReadKeyboardBuffer

        /// <summary>
        /// Disable device keyboard input processing
        /// </summary>
        /// <exception cref="Bll4Exception">if an communication error occurs while calling this function
        /// </exception>
        public void DisableKeyboardInput()
        {
            // Exceptions are swallowed because this is called from finally blocks during cleanup.
            try
            {
                byte[] message = new byte[] { 0x56, (byte)KeyboardOption.Disable };
                lock (Synchronizer)
                {
                    Command(message);
                }
            }
            catch
            {
                // make execptions swallow, method to be used also in 
                // case of cleanup/exception handling
            }
        } // DisableKeyboardInput

        #region private methods and properties

        /// <summary>
        /// Execute keyboard command, the response must be a 
        /// SpecialData message
        /// </summary>
        /// <returns>returned message data</returns>
        /// <exception cref="Bll4Exception">if an error occurs while calling this function
        /// </exception>
        private byte[] KeyboardInputCommand(KeyboardOption option)
        {
            byte[] result = new byte[0];
            byte[] message = new byte[] { 0x56, (byte)option };

            lock (Synchronizer)
            {
                result = CommandDirect(message);
            }
            return result;
        } // KeyboardInputCommand

        #endregion private methods and properties
    } // KeyDetectorGate
} // TorvoZo.Oss.Devices
