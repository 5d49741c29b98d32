/*
 * Groups the configurations of the ticket reader family. The abstract base stores a port name and
 * a baud rate, and it rebuilds CommConfigs whenever either one changes. Each rebuild pairs a
 * serial or TCP link with the SIO450 simple protocol config. MobileReaderGateConfig, SD705Config
 * and SD805Config differ only in their names, plus a 19200 baud default for SD705.
 * KeyDetectorGateConfig builds its collection from a PortConfig, which can describe either a
 * serial port or a TCP endpoint.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Serialization;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// These attributes let XmlSerializer write and read the four derived configs wherever
	/// TicketReaderFamilyConfig is the declared type.
	/// </summary>
	[XmlInclude(typeof(MobileReaderGateConfig))]
	[XmlInclude(typeof(SD705Config))]
	[XmlInclude(typeof(SD805Config))]
	[XmlInclude(typeof(KeyDetectorGateConfig))]
	[Serializable()]
	public abstract class TicketReaderFamilyConfig : DeviceConfig
	{
		/// <summary>
		/// With RFID as the default, VerifyBll is true until Verify is set to a value without that
		/// flag.
		/// </summary>
		private	VerifyFlags _verify = VerifyFlags.RFID;
		private	EBaudrate	_baudrate = TorvoZo.Communications.EBaudrate.EBr115200;
		private	string		_portName = "COM1";

		public TicketReaderFamilyConfig() : base("TicketReader")
		{
			CommConfigs = CreateCommConfigCollection(this._portName, this._baudrate);
		}

		public TicketReaderFamilyConfig(string name): base(name)
		{
			CommConfigs = CreateCommConfigCollection(this._portName, this._baudrate);
		}

		public TicketReaderFamilyConfig(string name, string description) : base (name, description)
		{
			CommConfigs = CreateCommConfigCollection(this._portName, this._baudrate);
		}

		[XmlIgnore()]
		public bool VerifyBll
		{
			get
			{
                // Only the RFID bit is tested; any other bits in Verify are ignored. The property
                // is read-only and derived from Verify, so it is kept out of XML.
                return ((this._verify & VerifyFlags.RFID) != 0);
			}
		}

		public VerifyFlags Verify
		{
			get
			{
				return this._verify;
			}
			set
			{
				this._verify = value;
			}
		}

		public EBaudrate Baudrate
		{
			get
			{
				return this._baudrate;
			}
			set
			{
				// Every assignment replaces CommConfigs, discarding any collection that was set
				// directly or built by a derived class.
				this._baudrate = value;
				base.CommConfigs = CreateCommConfigCollection(this._portName, this._baudrate);
			}
		}

		public virtual string PortName
		{
			get
			{
				return this._portName;
			}
			set
			{
				// Empty is rejected as well as null, because CreateCommConfigCollection would
				// throw on either value.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException("value");
				this._portName = value;
				base.CommConfigs= CreateCommConfigCollection(this._portName, this._baudrate);
			}
		}

		/// <summary>
		/// The port name is upper-cased before use, so "com3" becomes "COM3". It is checked again
		/// here because derived classes can call this method directly.
		/// </summary>
		protected static CommunicationConfigCollection CreateCommConfigCollection(string portName, EBaudrate baudrate)
		{
			if (string.IsNullOrEmpty(portName)) throw new ArgumentNullException("portName");
            string portId = portName.ToUpper();

            SerialCommunicationConfig commConfig = new SerialCommunicationConfig(portId, baudrate);
            
            TorvoZoSIO450SimpleProtocolConfig protocolConfig = new TorvoZoSIO450SimpleProtocolConfig();
            CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
            commConfigs.Add(commConfig);
            commConfigs.Add(protocolConfig);
            return commConfigs;
        }

        /// <summary>
        /// Builds a TCP link in place of a serial one. The port number is passed on as given,
        /// without any range check.
        /// </summary>
        protected static CommunicationConfigCollection CreateCommConfigCollection(string ipAddress, int portNumber)
        {
            if(string.IsNullOrEmpty(ipAddress)) throw new ArgumentNullException("ipAddress");
            CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
            TcpCommunicationConfig commConfig = new TcpCommunicationConfig(ipAddress, portNumber);
	
            TorvoZoSIO450SimpleProtocolConfig protocolConfig = new TorvoZoSIO450SimpleProtocolConfig();

            commConfigs.Add(commConfig);
            commConfigs.Add(protocolConfig);

            return commConfigs;
        }

        /// <summary>
        /// When ChipIds is null, the text shows "(unchanged)" in place of the chip list.
        /// </summary>
        public override string ToExtendedString()

        {
            StringBuilder ret = new StringBuilder();

            ret.Append("DeviceConfig {");

            ret.Append("Type=");
            ret.Append(this.GetType().Name);

            ret.Append("\", ComPort=\"");
            ret.Append(this.PortName);

            ret.Append("\", Baudrate=\"");
            ret.Append(this.Baudrate.ToString());

            ret.Append("\", ChipIds=");
            // ChipIds comes from the base class and may be null.
            if (base.ChipIds != null)
                ret.Append(base.ChipIds.ToExtendedString());
            else
                ret.Append("(unchanged)");

            ret.Append("} ");
            return ret.ToString();
        }

	}

	/// <summary>
	/// Parameterset for <see cref="TorvoZo.Oss.Devices.MobileGate">MobileGate</see>
	/// </summary>
	[Serializable()]
	public class MobileReaderGateConfig : TicketReaderFamilyConfig
	{
		public MobileReaderGateConfig() : base("MobileReader.Gate")
		{
		}

		public MobileReaderGateConfig(string name, string description) : base(name, description)
		{
		}
	}


	/// <summary>
	/// Parameterset for <see cref="TorvoZo.Oss.Devices..SD705 SD705">SD705</see>
	/// </summary>
	[Serializable()]
	public class SD705Config : TicketReaderFamilyConfig
	{
		public SD705Config() : base("SD705")
		{
			// The base constructor has already built the collection at 115200 baud. Assigning
			// through the setter rebuilds it at 19200 baud.
			base.Baudrate = TorvoZo.Communications.EBaudrate.EBr19200;
		}

		public SD705Config(string name, string description) : base(name, description)
		{
			base.Baudrate = TorvoZo.Communications.EBaudrate.EBr19200;
		}
	}



	/// <summary>
	/// Parameterset for <see cref="TorvoZo.Oss.Devices..SD805 SD805">SD805</see>
	/// </summary>
	[Serializable()]
	public class SD805Config : TicketReaderFamilyConfig
	{
		public SD805Config() : base("SD805")
		{
		}

		public SD805Config(string name, string description) : base(name, description)
		{
		}
	}

	/// <summary>
	/// Parameterset for the KeyDetector gate
	/// </summary>
	[Serializable()]
	public class KeyDetectorGateConfig : TicketReaderFamilyConfig
	{
        /// <summary>
        /// C# runs this initializer before the base constructor, so the field holds COM1 at 115200
        /// baud before the constructor body uses it.
        /// </summary>
        private PortConfig _portConfig = new SerialPortConfig("COM1", TorvoZo.Communications.EBaudrate.EBr115200);

		public KeyDetectorGateConfig() : base("KeyDetector.Gate")
		{
			// This replaces the collection that the base constructor built from its own port and
			// baud fields. A later assignment to the inherited PortName or Baudrate would rebuild
			// it from those fields again.
			CommConfigs = CreateCommConfigCollection(_portConfig);
		}

		public KeyDetectorGateConfig(string name, string description) : base(name, description)
		{
			CommConfigs = CreateCommConfigCollection(_portConfig);
		}

        public PortConfig PortConfig
        {
            get
            {
                return _portConfig;
            }
            set
            {
                // A null value throws before the field changes, so the previous PortConfig and its
                // collection stay in effect.
                if (value == null)
                    throw new ArgumentNullException("value");
                _portConfig = value;
                CommConfigs = CreateCommConfigCollection(_portConfig);
            }
            
        }

        /// <summary>
        /// The TCP case is tested first, then the serial case. Whichever cast succeeds last decides
        /// the collection.
        /// </summary>
        protected static CommunicationConfigCollection CreateCommConfigCollection(PortConfig portConfig)
        {
            if (portConfig == null) throw new ArgumentNullException("portConfig");
            CommunicationConfigCollection commConfigs = null;
            TcpPortConfig tcpConfig = portConfig as TcpPortConfig;
            if (tcpConfig != null) commConfigs = TicketReaderFamilyConfig.CreateCommConfigCollection(tcpConfig.Address, tcpConfig.Port);
            SerialPortConfig serialConfig = portConfig as SerialPortConfig;
            if (serialConfig != null) commConfigs = TicketReaderFamilyConfig.CreateCommConfigCollection(serialConfig.PortName, serialConfig.Baudrate);
            // Any PortConfig that is neither a TcpPortConfig nor a SerialPortConfig leaves
            // commConfigs null and ends here with an ArgumentException.
            if (commConfigs == null) throw new ArgumentException("portConfig");
            if (commConfigs.Count == 0) throw new ArgumentException("portConfig");
            return commConfigs;
        }

	}
}
