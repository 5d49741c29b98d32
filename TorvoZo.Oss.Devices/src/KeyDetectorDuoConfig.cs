#region Using directives

using System;
using System.Text;
using System.Xml.Serialization;

using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Devices.Properties;

#endregion

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Configuration for the KeyDetector DUO on a serial port, with RFID verification and a BLL
    /// firmware version string.
    /// </summary>
    [Serializable]
    public class KeyDetectorDuoConfig : DeviceConfig
    {
        #region private static members

        /// <summary>
        /// Convenience method to construct the communication configuration object.
        /// </summary>
        /// <param name="portName">The port name to use (e.g., "COM1").</param>
        /// <returns>The initialized communication configuration object.</returns>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="portName" /> is null or empty.
        /// </exception>
        private static SerialCommunicationConfig CreateSerialCommunicationConfig(
            string portName)
        {
            if (string.IsNullOrEmpty(portName))
            {
                throw new ArgumentNullException(nameof(portName));
            }
            // The settings are fixed at 19200 baud, 8 data bits, no parity, one stop bit and
            // hardware flow control; only the port name can vary. The name is upper-cased.
            SerialCommunicationConfig commConfig =
                new SerialCommunicationConfig(portName.ToUpperInvariant(),
                                              EBaudrate.Baudrate19200,
                                              EParity.NoParity,
                                              EDataBits.EightDataBits,
                                              EStopBits.OneStopBit,
                                              EFlowControl.RtsCtsFlowControl);
            return commConfig;
        }

        /// <summary>
        /// Convenience method that creates the communication configuration collection.
        /// </summary>
        /// <param name="portName">The port name to use (e.g., "COM1").</param>
        /// <returns>The newly constructed communication configuration collection.</returns>
        private static CommunicationConfigCollection CreateCommConfigCollection(string portName)
        {
            CommunicationConfigCollection commConfigs =
                new CommunicationConfigCollection
                    {
                        CreateSerialCommunicationConfig(portName),

                        // used for sending PowerUpNotifications to app-layer.
                        new TorvoZoKeyDetectorProtocolConfig(
                            0,
                            1,
                            EKeyDetectorFunctionLevel.FunctionLevelHandleAck),
                    };
            return commConfigs;
        }

        #endregion

        #region private instance members

        /// <summary>
        /// The default version string. Null is rejected, but the format is not checked.
        /// </summary>
        private string bllFirmwareVersion = "02.00.46"; // property: BllFirmwareVersion

        private VerifyFlags _verify = VerifyFlags.RFID;   // property: Verify
        private string _portName = "COM1";             // property: PortName

        #endregion

        #region ~KeyDetectorDuoConfig()
        /// <summary>
        /// This is the default constructor.
        /// </summary>
        /// <remarks>
        /// The default name is "KeyDetector DUO".
        /// </remarks>
        public KeyDetectorDuoConfig()
            : base("KeyDetector DUO")
        {
            CommConfigs = CreateCommConfigCollection(_portName);
        }
        #endregion

        #region ~KeyDetectorDuoConfig(name, description)
        /// <summary>
        /// This constructor initializes the <see cref="DeviceConfig.Name" />  and
        /// <see cref="DeviceConfig.Description" /> property.
        /// </summary>
        /// <param name="name">
        /// The new name of this <see cref="KeyDetectorDuoConfig" />.
        /// </param>
        /// <param name="description">
        /// The new description of this <see cref="KeyDetectorDuoConfig" />.
        /// </param>
        public KeyDetectorDuoConfig(string name,
                                    string description)
            : base(name, description)
        {
            CommConfigs = CreateCommConfigCollection(_portName);
        }
        #endregion

        #region [public] {methods}
        /// <summary>
        /// <see cref="ILoggerExtensions.ToStringEx { Device }" />
        /// </summary>
        public override string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DeviceConfig {"); // Device start
                sb.Append("Type=");
                sb.Append(GetType().Name);
                // The quote marks in the output do not pair up, and Verify is left without a
                // closing quote.
                sb.Append("\", ComPort=\"");
                sb.Append(PortName);
                sb.Append("\", ChipIds=");
                if (ChipIds != null)
                {
                    sb.Append(ChipIds.ToExtendedString());
                }
                else
                {
                    sb.Append("(unchanged)");
                }
                sb.Append("\", Verify=\"");
                sb.Append(Verify.ToString());
            sb.Append("} ");                 // Device end
            return sb.ToString();
        }
        #endregion

        #region [public] {properties}

        public string BllFirmwareVersion
        {
            get { return bllFirmwareVersion; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                bllFirmwareVersion = value;
            }
        }

        /// <summary>
        /// Device verifies BLL (id != buffer).
        /// </summary>
        [XmlIgnore]
        public bool VerifyBll
        {
            get
            {
                return (_verify & VerifyFlags.RFID) != 0;
            }
        }

        /// <summary>
        /// Device verification options.
        /// </summary>
        public VerifyFlags Verify
        {
            get { return _verify; }
            set { _verify = value; }
        }

        /// <summary>
        /// The name of the COM port that the KeyDetector DUO is attached to (e.g., "COM1").
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set
            {
                // Both null and empty values throw ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _portName = value;

                // Replaces CommConfigs with both the serial config and the protocol config for the
                // new port.
                CommConfigs = CreateCommConfigCollection(_portName);
            }
        }

        #endregion
    }
}
