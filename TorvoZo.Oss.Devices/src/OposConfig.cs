using System;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents the Opos device configuration data.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(Cox70TDMConfig))]
    [System.Xml.Serialization.XmlInclude(typeof(CoderLightConfig))]
    public abstract class OposConfig : DeviceConfig
    {
        #region Fields

        /// <summary>
        /// Represents which information is verified by the printer before ticket insertion.
        /// Possible values: 0=nothing, 1=RFID only, 2=Barcode only, 3=Both RFID and Barcode
        /// </summary>
        private VerifyFlags _verify = VerifyFlags.RFID;

        /// <summary>
        /// Holds the name of the COM port on Windows or the special device name on Linux.
        /// </summary>
        private string _portName = "COM3";

        /// <summary>
        /// Holds the print intensity in percent.
        /// </summary>
        private int _printIntensityPercent = 100;

        /// <summary>
        /// Holds the erase intensity in percent.
        /// </summary>
        private int _eraseIntensityPercent = 100;

        /// <summary>
        /// Time in ms in which the device must receive the insertion command before it goes back.
        /// </summary>
        private int _manualFeedTimeout = 7000;

        #endregion

        #region Object lifecycle

        /// <summary>
        /// Creates a new instance of this class. Only for serialization purposes.
        /// </summary>
        private OposConfig()
        {
            // put the portname into the _commConfigs member
            this.CommConfigs = CreateCommConfigCollection(_portName);
        }

        /// <summary>
        /// Initializes a new instance of the OposConfig class which can hold configuration
        /// object for a specific coder hardware device.
        /// </summary>
        /// <param name="name">Name and description of this device configuration.</param>
        protected OposConfig(string name)
            : base(name)
        {
            // put the portname into the _commConfigs member
            this.CommConfigs = CreateCommConfigCollection(_portName);
        }

        /// <summary>
        /// Initializes a new instance of the OposConfig class which can hold configuration
        /// information for a specific coder hardware device.
        /// </summary>
        /// <param name="name">Name of this configuration. This name is just something to identify the configuration.</param>
        /// <param name="description">Description  of this ticket coder configuration. This name is just something to identify this configuration.</param>
        /// <remarks>Treat the <c>name</c> parameter as an ID string, which can be used to identify 
        /// different instances of DeviceConfig classes. The <c>description</c> parameter is something 
        /// like a descriptive remark without technical value.</remarks>
        protected OposConfig(string name, string description)
            : base(name, description)
        {
            // don't put a PortName into the _commConfigs member because it should be
            // set by the caller with another constructor or with the PortName property.
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the Verify Flags.
        /// </summary>
        public VerifyFlags Verify
        {
            // Verify is a flags value, so RFID and Barcode can be combined; the getter returns the
            // stored value unchanged and the setter accepts any combination.
            get { return _verify; }
            set { _verify = value; }
        }

        /// <summary>
        /// Checks if the RFID verify flag is set in the Verify parameter.
        /// This should be <c>true</c> when Bll is used.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool VerifyBll
        {
            // True whenever the RFID bit is set, whether or not Barcode is set too; for example
            // RFID|Barcode gives true and Barcode alone gives false.
            get { return (_verify & VerifyFlags.RFID) != 0; }
        }

        /// <summary>
        /// Gets or sets the port name.
        /// </summary>
        /// <remarks>
        /// This property must be set before a valid DeviceConfig can be returned from the 
        /// DeviceConfigStorage's <see cref="DeviceConfig.Read{T}()">Read()</see> method.
        /// </remarks>
        public string PortName
        {
            get { return _portName; }
            set
            {
                // An empty name is rejected along with null, because CreateCommConfigCollection
                // would throw for it anyway and the field must not diverge from CommConfigs.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }

                // save the new port name
                _portName = value;

                // create a new collection and assign it with the communication.config
                this.CommConfigs = CreateCommConfigCollection(_portName);
            }
        }

        /// <summary>
        /// Gets or sets the print intensity in percent.
        /// Valid values are from 50 to 150 percent. Default value is 100 percent.
        /// </summary>
        public int PrintIntensityPercent
        {
            get { return _printIntensityPercent; }
            set
            {
                // The range is inclusive on both ends, so 50 and 150 are accepted and 49 or 151
                // throw without changing the stored value.
                if (value < 50) throw new ArgumentOutOfRangeException("value");
                if (value > 150) throw new ArgumentOutOfRangeException("value");
                _printIntensityPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets the erase intensity in percent.
        /// Valid values are from 50 to 150 percent. Default value is 100 percent.
        /// </summary>
        public int EraseIntensityPercent
        {
            get { return _eraseIntensityPercent; }
            set
            {
                // Same inclusive 50 to 150 range as the print intensity; a rejected value leaves
                // the previous setting in place.
                if (value < 50) throw new ArgumentOutOfRangeException("value");
                if (value > 150) throw new ArgumentOutOfRangeException("value");
                _eraseIntensityPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout value for the BLL manual feed.
        /// </summary>
        public int ManualFeedTimeout
        {
            get { return _manualFeedTimeout; }
            set
            {
                // Inclusive range of 1000 to 20000 ms; the 7000 ms default lies inside it.
                if (value < 1000) throw new ArgumentOutOfRangeException("value", "ManualFeedTimeout is not in valid range (1000 to 20000)!");
                if (value > 20000) throw new ArgumentOutOfRangeException("value", "ManualFeedTimeout is not in valid range (1000 to 20000)!");
                _manualFeedTimeout = value;
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Returns an appropriate <see cref="SerialCommunicationConfig"/> object to connect to a printer.
        /// </summary>
        /// <param name="portName">Name of the COM port.</param>
        /// <returns>A configured <see cref="SerialCommunicationConfig"/> instance.</returns>
        protected static SerialCommunicationConfig CreateSerialCommunicationConfig(string portName)
        {
            // The printer link is always 38400 baud, 8 data bits, no parity, one stop bit with
            // XON/XOFF; only the port name varies.
            return new SerialCommunicationConfig(portName, EBaudrate.Baudrate38400, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.XonXoffFlowControl);
        }

        /// <summary>
        /// Creates a <see cref="CommunicationConfigCollection"/> based on the specified COM port name.
        /// </summary>
        /// <param name="portName">Name of the COM port.</param>
        /// <returns>A configured <see cref="CommunicationConfigCollection"/> instance.</returns>
        protected internal static CommunicationConfigCollection CreateCommConfigCollection(string portName)
        {
            if (string.IsNullOrEmpty(portName))
            {
                throw new ArgumentNullException("portName");
            }

            // Invariant upper-casing keeps the result independent of the current culture, so a
            // name such as "com3" always becomes "COM3". Linux device paths are kept as given.
            string upperPortName = portName.StartsWith("/", StringComparison.Ordinal) ? portName : portName.ToUpperInvariant();
            return new CommunicationConfigCollection
            {
                CreateSerialCommunicationConfig(upperPortName),
            };
        }

        #endregion

        #region ToString

        /// <summary>
        /// Returns a verbose string representation of this object.
        /// </summary>
        /// <returns>A <see cref="String"/> object.</returns>
        public override string ToExtendedString()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("DeviceConfig {");
            sb.Append("Type=");
            sb.Append(GetType().Name);
            // The quote marks in the output are not balanced, so it should not be parsed as
            // structured data.
            sb.Append("\", ComPort=\"");
            sb.Append(PortName);
            sb.Append("\", ChipIds=");
            // A null ChipIds is written as "(unchanged)" rather than left empty.
            if (ChipIds != null)
            {
                sb.Append(ChipIds.ToExtendedString());
            }
            else
            {
                sb.Append("(unchanged)");
            }
            sb.Append("\", PrintIntensity=");
            // Invariant culture keeps the number format independent of the machine's regional
            // settings.
            sb.Append(PrintIntensityPercent.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append("%");
            sb.Append("\", EraseIntensity=");
            sb.Append(EraseIntensityPercent.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append("%");
            sb.Append("\", Verify=\"");
            sb.Append(Verify.ToString());
            sb.Append("\"");
            sb.Append("} ");

            return sb.ToString();
        }

        #endregion
    }
}
