using System;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// SD905 specific configuration information
	/// </summary>
	[Serializable]
	public class SD905Config : DeviceConfig
	{
		#region Fields
		private bool _secureComm = false;
		/// <summary>
		/// The "(auto)" serial number is passed as given; the USB identifiers are hex strings.
		/// </summary>
		protected UsbDeviceInfo _usbDeviceInfo = new UsbDeviceInfo("1411", "002B", "(auto)");
        /// <summary>
        /// Default message buffer size, in bytes or units as interpreted by
        /// TorvoZoUsbDeviceProtocolConfig.
        /// </summary>
        private int _messageBufferSize = 2048;

        /// <summary>
        /// Represents which information is verified by the device before a ticket is accepted.
        /// </summary>
        private VerifyFlags _verify = VerifyFlags.RFID;

        #endregion

        #region Object lifecycle

		/// <summary>
		/// Initializes a new instance of the <see cref="SD905Config"/> class.
		/// </summary>
		public SD905Config() : base("SD905")
		{
            // Field initializers run before this body, so the collection is built from the default
            // USB info, security flag and buffer size.
            CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="SD905Config"/> class.
		/// </summary>
		/// <param name="name">Name of the config.</param>
		/// <param name="description">Description of the config.</param>
		public SD905Config(string name, string description) : base(name, description)
		{
            CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Usb device info
		/// </summary>
		public UsbDeviceInfo UsbDeviceInfo => _usbDeviceInfo;

	    /// <summary>
        /// Selected device serial number.
        /// </summary>
        public string DeviceSerialNumber
        {
            get => _usbDeviceInfo.SerialNumber;
            set
            {
                // An empty string is accepted here; only null is rejected.
                if (value == null) throw new ArgumentNullException(nameof(value), "DeviceSerialNumber must not be null!");
                // The shared UsbDeviceInfo instance is changed in place, and the getter exposes
                // that same object.
                _usbDeviceInfo.SerialNumber = value;
                // The collection is rebuilt so that the new serial number takes effect in
                // CommConfigs.
                CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
            }
        }

        /// <summary>
        /// Start up the secure communication protocol for secure data transfer
        /// </summary>
        public bool SecureCommunication => _secureComm;

        /// <summary>
        /// Adjust the buffer size used by the TorvoZoUsbDeviceProtocol.
        /// </summary>
        public int CommunicationBufferSize
        {
            get => _messageBufferSize;
            set
            {
                // There is no range check, so zero or negative sizes are stored and passed on to
                // the protocol config.
                _messageBufferSize = value;
                CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
            }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Returns an appropriate or user-specified CommunicationConfig object.
        /// </summary>
        private static CommunicationConfigCollection CreateCommConfigCollection(UsbDeviceInfo usbDeviceInfo, bool secureComm, int msgBufferSize)
        {
            var commConfigs = new CommunicationConfigCollection();
            commConfigs.Add(new UsbCommunicationConfig(usbDeviceInfo));
            commConfigs.Add(new TorvoZoUsbDeviceProtocolConfig(msgBufferSize));
            // The security layer is added only when _secureComm is true; nothing in this class
            // sets it, so it stays false.
            if (secureComm) commConfigs.Add(new TorvoZoSecurityProtocolConfig());
            return commConfigs;
        }
        #endregion

        #region Verify

        /// <summary>
        /// Checks if the RFID verify flag is set in the Verify parameter.
        /// This should be <c>true</c> when Bll is used.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool VerifyBll
        {
            get { return (_verify & VerifyFlags.RFID) != 0; }
        }

        /// <summary>
        /// Gets or sets the Verify Flags.
        /// </summary>
        public VerifyFlags Verify
        {
            get => _verify;
            set => _verify = value;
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
            sb.Append(", DeviceSerialNumber=");
            sb.Append(DeviceSerialNumber);
            sb.Append(", SecureComm=");
            sb.Append(SecureCommunication.ToString());
            sb.Append(", CommBufferSize=");
            sb.Append(CommunicationBufferSize.ToString());
            sb.Append("\", ChipIds=");
            if (ChipIds != null)
            {
                sb.Append(ChipIds.ToExtendedString());
            }
            else
            {
                sb.Append("(unchanged)");
            }
            sb.Append("} ");
            // The Verify text is written after the closing brace and without a closing quote.
            sb.Append("\", Verify=\"");
            sb.Append(Verify.ToString());

            return sb.ToString();
        }
        #endregion
    }
}
