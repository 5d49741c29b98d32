using System;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents the Sio450 device configuration data.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(MobileReaderGateConfig))]
    [System.Xml.Serialization.XmlInclude(typeof(KeyDetectorGateConfig))]
    [System.Xml.Serialization.XmlInclude(typeof(SD705Config))]
    [System.Xml.Serialization.XmlInclude(typeof(SD805Config))]
    public abstract class TicketReaderFamilyConfig : DeviceConfig
	{
		#region Verify

		/// <summary>
		/// Checks if the RFID verify flag is set in the Verify parameter.
		/// This should be <c>true</c> when Bll is used.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool VerifyBll => (_verify & VerifyFlags.RFID) != 0;

		/// <summary>
		/// Gets or sets the Verify Flags.
		/// </summary>
		public VerifyFlags Verify
		{
			get => _verify;
			set => _verify = value;
		}

		#endregion

		#region Communication Settings

		/// <summary>
		/// Gets or sets the baudrate.
		/// </summary>
		public EBaudrate Baudrate
		{
			// The setter rebuilds CommConfigs at once, so subclasses such as SD705Config only need
			// to set the rate to change the link.
			get => _baudrate;
			set
			{
				// save the baudrate
				_baudrate = value;

				// create a new collection and assign it with the communication.config
				CommConfigs = CreateCommConfigCollection(_portName, _baudrate);
			}
		}
		#endregion

		#region Communication Settings

		/// <summary>
		/// Gets or sets the port name.
		/// </summary>
		/// <remarks>
		/// This property must be set before a valid DeviceConfig can be returned from the 
		/// DeviceConfigStorage's <see cref="DeviceConfig.Read{T}()">Read()</see> method.
		/// </remarks>
		public virtual string PortName
		{
			get => _portName;
			set
			{
				// Null and empty names are both rejected; CreateCommConfigCollection would reject
				// them as well.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(nameof(value));
				}

				// save the new port name
				_portName = value;

				// create a new collection and assign it with the communication.config
				CommConfigs = CreateCommConfigCollection(_portName, _baudrate);
			}
		}
		#endregion

		#region Implementation

		/// <summary>
		/// Returns an appropriate or user-specified CommunicationConfig object.
		/// </summary>
		protected internal static CommunicationConfigCollection CreateCommConfigCollection(string portName, EBaudrate baudrate)
		{
			if (string.IsNullOrEmpty(portName))
			{
				throw new ArgumentNullException(nameof(portName));
			}

			// The stored _portName keeps the caller's casing; only the serial config receives the
			// upper-cased name. Linux device paths are kept as given.
			var upperPortName = portName.StartsWith("/", StringComparison.Ordinal) ? portName : portName.ToUpperInvariant();

			var serialConfig = new SerialCommunicationConfig(upperPortName, baudrate, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.XonXoffFlowControl);

			// The two arguments are fixed for every reader in this family; they are passed through
			// without interpretation here.
			var torvoZo450SimpleConfig =new TorvoZoSIO450SimpleProtocolConfig((byte)0x1F,(byte)1);

            var sioConfigs = new CommunicationConfigCollection
            {
	            serialConfig,
                torvoZo450SimpleConfig
            };

			return sioConfigs;
		}

        /// <summary>
        /// Returns an appropriate or user-specified CommunicationConfig object for an TCP connected KDG.
        /// </summary>
        protected static CommunicationConfigCollection CreateCommConfigCollection(string ipAddress, int portNumber)
        {
            // portNumber is not range-checked here, and the timeout is fixed at 10000.
            if (string.IsNullOrEmpty(ipAddress))
            {
                throw new ArgumentNullException(nameof(ipAddress));
            }

            var sioConfigs = new CommunicationConfigCollection();

            // create a TCP comm config here initialized with an IP address
            var tcpConfig = new TcpCommunicationConfig(ipAddress, portNumber, 10000);

            // initialize device protocol based on DLE and ETE
            var torvoZo450SimpleConfig = new TorvoZoSIO450SimpleProtocolConfig((byte)0x1F, 1);

            sioConfigs.Add(tcpConfig);
            sioConfigs.Add(torvoZo450SimpleConfig);

            return sioConfigs;
        }

        #endregion

        #region Fields

		/// <summary>
		/// Represents which information is verified by the device before a ticket is accepted.
		/// Valid values are: 0=nothing, 1=RFID only, 2=Barcode only, 3=Both RFID and Barcode
		/// </summary>
		private VerifyFlags _verify = VerifyFlags.RFID;

		/// <summary>
		/// Holds the baudrate.
		/// </summary>
		private EBaudrate _baudrate = EBaudrate.Baudrate115200;

		/// <summary>
		/// Holds the name of the COM port on Windows or the special device name on Linux.
		/// </summary>
		private string _portName = "COM1";

		#endregion

		#region Object lifecycle

		/// <summary>
		/// Initializes a new instance of the <see cref="TicketReaderFamilyConfig"/> class.
		/// </summary>
		public TicketReaderFamilyConfig() : base("TicketReader")
		{
			// put the portname and baudrate into the _commConfigs member
			CommConfigs = CreateCommConfigCollection(_portName, _baudrate);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TicketReaderFamilyConfig"/> class.
		/// </summary>
		/// <param name="name">Name of the config.</param>
		public TicketReaderFamilyConfig(string name) : base(name)
		{
			// put the portname and baudrate into the _commConfigs member
			CommConfigs = CreateCommConfigCollection(_portName, _baudrate);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TicketReaderFamilyConfig"/> class.
		/// </summary>
		/// <param name="name">Name of the config.</param>
		/// <param name="description">Description of the config.</param>
		public TicketReaderFamilyConfig(string name, string description) : base(name, description)
		{
			// put the portname and baudrate into the _commConfigs member
			CommConfigs = CreateCommConfigCollection(_portName, _baudrate);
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
            sb.Append("\", ComPort=\"");
            sb.Append(PortName);
            sb.Append("\", Baudrate=\"");
            sb.Append(Baudrate.ToString());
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
            sb.Append("\", Verify=\"");
            sb.Append(Verify.ToString());

            return sb.ToString();
        }
        #endregion
    }
}
