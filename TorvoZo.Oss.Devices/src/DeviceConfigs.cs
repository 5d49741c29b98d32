#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices.Properties;

#endregion

namespace TorvoZo.Oss.Devices
{
    #region class DeviceConfig

    /// <summary>
    /// Base class for every device configuration. The XmlInclude list must name each concrete
    /// subclass so that XmlSerializer can read a DeviceConfig-typed element back into the right
    /// subtype; a subclass left out of it fails to serialize.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Co460Config))]
    [XmlInclude(typeof(CoderBasicConfig))]
    [XmlInclude(typeof(CoderUnlimitedConfig))]
    [XmlInclude(typeof(Cox70TxConfig))]
    [XmlInclude(typeof(KeyDetectorDuoConfig))]
    [XmlInclude(typeof(OposConfig))]
    [XmlInclude(typeof(Cox70TDMConfig))]
    [XmlInclude(typeof(CoderLightConfig))]
    [XmlInclude(typeof(TicketReaderFamilyConfig))]
    [XmlInclude(typeof(KeyDetectorGateConfig))]
    [XmlInclude(typeof(MobileReaderGateConfig))]
    [XmlInclude(typeof(WindowsPrinterConfig))]
    [XmlInclude(typeof(CoderSimulatorConfig))]
    [XmlInclude(typeof(CoderSimulatorGuiConfig))]
    [XmlInclude(typeof(CoderSimulatorConsoleConfig))]
    [XmlInclude(typeof(SD805Config))]
    [XmlInclude(typeof(SD705Config))]
    public abstract class DeviceConfig
    {
        #region [private] {members}

        private string _name = string.Empty;           // property: Name
        private string _description = string.Empty;    // property: Description

        /// <summary>
        /// The permission table, chip id and config record update options all default to Update.
        /// </summary>
        private PermissionTableUpdateOption _bll4PermissionTableUpdateOption = PermissionTableUpdateOption.Update;  // property: PermissionTableUpdateOption

        /// <summary>
        /// This is the only reference member without an initializer, so it stays null unless it is
        /// set. CreateExtendedString calls ToString on it and throws while it is null.
        /// </summary>
        private AccessSystemConfig _accessSystemConfig;   // property: AccessSystemConfig
        private Bll4PermissionTable _bll4PermissionTable = new Bll4PermissionTable();    // property: PermissionTable

        private ChipIdsUpdateOption _bll4ChipIdsUpdateOptions = ChipIdsUpdateOption.Update;    // property: ChipIdsUpdateOption
        private ChipIdCollection _bll4ChipIds = new ChipIdCollection();   // property: ChipIds

        private ConfigRecordsUpdateOption _configRecordsUpdateOption = ConfigRecordsUpdateOption.Update;    // property: ConfigRecordsUpdateOption
        private Bll4ConfigRecordCollection _bll4ConfigRecords = new Bll4ConfigRecordCollection();     // property: ConfigRecords
        private bool _raisePowerstateChangedAfterFirmwareUpdate;

        /// <summary>
        /// Milliseconds; the default of 2335 is about 2.3 seconds.
        /// </summary>
        private int _keepAliveInterval = 2335;            // property: KeepAliveInterval
        private CommunicationConfigCollection _commConfigs = new CommunicationConfigCollection();    // property: CommConfigs
       
        #endregion


        /// <summary>
        /// Registers the standard device factory.
        /// </summary>
        static DeviceConfig()
        {
            // The static constructor runs once, before the first use of any DeviceConfig type, so
            // the standard factory is registered before any device config exists.
            DeviceFactory.RegisterFactory(new StandardDeviceFactory());
        }

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// Required for serialization.
        /// </remarks>
        protected DeviceConfig()
        {
        }

        /// <summary>
        /// This constructor initializes the <see cref="DeviceConfig.Name" /> property.
        /// </summary>
        /// <param name="name">The name of this <see cref="DeviceConfig" />.</param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="name" /> is <see langword="null"/>.
        /// </exception>
        protected DeviceConfig(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            // When only a name is given, the description defaults to the name.
            _name = name;
            _description = name;
        }

        /// <summary>
        /// This constructor initializes the <see cref="DeviceConfig.Name" />  and
        /// <see cref="DeviceConfig.Description" /> property.
        /// </summary>
        /// <param name="name">The name of this <see cref="DeviceConfig" />.</param>
        /// <param name="description">The description of this <see cref="DeviceConfig" />.</param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="name" /> or <paramref name="description" /> is
        /// <see langword="null"/>.
        /// </exception>
        protected DeviceConfig(string name,
                               string description)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            if (description == null)
            {
                throw new ArgumentNullException(nameof(description));
            }
            _name = name;
            _description = description;
        }

        #endregion

        #region [public] {properties}

        /// <summary>
        /// Gets or sets the unique name of this configuration instance.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// If the configuration instance is <see langword="null"/>.
        /// </exception>
        public string Name
        {
            get { return _name; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description to be associated with this configuration instance.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// If the configuration instance is <see langword="null"/>.
        /// </exception>
        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _description = value;
            }
        }


#pragma warning disable 1591
        public PermissionTableUpdateOption PermissionTableUpdateOption
        {
            get { return _bll4PermissionTableUpdateOption; }
            set { _bll4PermissionTableUpdateOption = value; }
        }

        public AccessSystemConfig AccessSystemConfig
        {
            get { return _accessSystemConfig; }
            set { _accessSystemConfig = value; }
        }

        public Bll4PermissionTable PermissionTable
        {
            get { return _bll4PermissionTable; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _bll4PermissionTable = value;
            }
        }

        public ChipIdsUpdateOption ChipIdsUpdateOption
        {
            get { return _bll4ChipIdsUpdateOptions; }
            set { _bll4ChipIdsUpdateOptions = value; }
        }

        public ChipIdCollection ChipIds
        {
            get { return _bll4ChipIds; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _bll4ChipIds = value;
            }
        }

        /// <summary>
        /// Compares with ==, so the result depends on how ChipId defines equality. Returns false
        /// when the collection is empty.
        /// </summary>
        public bool ContainsChipId(ChipId requestedChipId)
        {
            bool contains = false;
            if (_bll4ChipIds != null)
            {
                foreach (ChipId id in _bll4ChipIds)
                {
                    if (id == requestedChipId)
                    {
                        contains = true;
                        break;
                    }
                }
            }
            return contains;
        }


        public ConfigRecordsUpdateOption ConfigRecordsUpdateOption
        {
            get { return _configRecordsUpdateOption; }
            set { _configRecordsUpdateOption = value; }
        }

        public Bll4ConfigRecordCollection ConfigRecords
        {
            get { return _bll4ConfigRecords; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _bll4ConfigRecords = value;
            }
        }


        /// <summary>
        /// Time in milliseconds between KeepAlive messages.
        /// </summary>
        /// <remarks>
        /// A link must not be allowed to be closed automatically by the remote when no
        /// data is sent.  Therefore, the link is not allowed to be closed, but it's
        /// allowed to be stopped. The we need a cyclical KeepAliveMessage, to prevent
        /// stopping the link.
        /// </remarks>
        public int KeepAliveInterval
        {
            get { return _keepAliveInterval; }
            set
            {
                // Zero and negative values are rejected. The exception carries only the name as
                // its message, with no parameter name.
                if (value <= 0)
                {
                    throw new ArgumentException("KeepAliveInterval");
                }

                _keepAliveInterval = value;
            }
        }

        /// <summary>
        /// Indicates, that the <see cref="DeviceLayer.OnPowerstateChanged"/> event should
        /// be raised after firmware update was done successful. Default value is
        /// <see langword="false"/>.
        /// </summary>
        public bool RaisePowerStateChangedEventAfterFirmwareUpdate
        {
            get { return _raisePowerstateChangedAfterFirmwareUpdate; }
            set { _raisePowerstateChangedAfterFirmwareUpdate = value; }
        }

        /// <summary>
        /// The base class has no trays. Overrides return their own lists, and XmlIgnore keeps this
        /// read-only view out of the XML.
        /// </summary>
        [XmlIgnore]
        public virtual IEnumerable<TrayConfig> TrayConfigs
        {
            // A new empty list is returned on each call, so adding to it has no effect.
            get { return new List<TrayConfig>(0); }
        }
#pragma warning restore 1591

        /// <summary>
        /// Gets or sets the <see cref="CommunicationConfigCollection" /> property.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// If the property of the configuration instance is null.
        /// </exception>
        public CommunicationConfigCollection CommConfigs
        {
            get { return _commConfigs; }
            set
            {
                // Never null, which subclasses rely on when they replace the collection from their
                // port settings.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _commConfigs = value;
            }
        }

        #endregion

        #region [public] {methods}

        #region [public] {abstract|virtual methods}

        /// <summary>
        /// Creates a string representation of this composite.
        /// </summary>
        protected virtual string CreateExtendedString()
        {
            // The text starts with ", " because ToExtendedString appends it straight after the
            // type name.
            StringBuilder s = new StringBuilder();
            s.Append(", Name=");
            s.Append(Name);
            s.Append(", KeepAliveInterval=");
            s.Append(KeepAliveInterval.ToString());
            s.Append(", PermissionTableUpdateOption=");
            s.Append(PermissionTableUpdateOption.ToString());
            s.Append(", AccessSystemConfig=");
            // Throws NullReferenceException while AccessSystemConfig is unset.
            s.Append(AccessSystemConfig.ToString());
            s.Append(", PermissionTable=");
            s.Append(PermissionTable.ToExtendedString());
            s.Append(", ChipIdsUpdateOption=");
            s.Append(ChipIdsUpdateOption.ToString());
            s.Append(", ChipIds=");
            s.Append(ChipIds.ToExtendedString());
            return s.ToString();
        }

        #endregion

        /// <summary>
        /// <see cref="ILoggerExtensions.ToStringEx { Device }" />
        /// </summary>
        public virtual string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DeviceConfig {");   // Device start
                sb.Append("Type=");
                sb.Append(GetType().Name);
                sb.Append(CreateExtendedString());
            sb.Append("} ");               // Device end
            return sb.ToString();
        }

        #endregion
    }

    #endregion

    #region class DeviceConfigCollection

    [Serializable]
    public class DeviceConfigCollection : System.Collections.ObjectModel.Collection<DeviceConfig>
    {
    }

    #endregion

    #region classes PortConfig [SerialPortConfig, TcpPortConfig]

    [Serializable]
    public abstract class PortConfig
    {
        protected PortConfig()
        {
        }
    }


    /// <summary>
    /// Configuration class to define port configuration.
    /// </summary>
    [Serializable]
    public class SerialPortConfig : PortConfig
    {
        public SerialPortConfig()
        {
        }

        public SerialPortConfig(string portName,
                                EBaudrate baudrate)
        {
            // The name is required, so an empty name throws just as null does.
            if (string.IsNullOrEmpty(portName))
            {
                throw new ArgumentNullException(nameof(portName));
            }
            _portName = portName;
            _baudrate = baudrate;
        }

        public EBaudrate Baudrate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
        }

        public string PortName
        {
            get { return _portName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _portName = value;
            }
        }

        /// <summary>
        /// The defaults are COM1 at 115200 baud, used when XmlSerializer builds the object through
        /// the parameterless constructor.
        /// </summary>
        private EBaudrate _baudrate = EBaudrate.Baudrate115200; // default
        private string _portName = "COM1";                // default
    }


    /// <summary>
    /// Configuration class to define port configuration.
    /// </summary>
    [Serializable]
    public class TcpPortConfig : PortConfig
    {
        public TcpPortConfig()
        {
            // The parameterless defaults are localhost on port 8080.
            Address = "localhost";
            Port = 8080;
        }

        /// <summary>
        /// The port number is not range-checked.
        /// </summary>
        public TcpPortConfig(string address, int portNumber)
        {
            if (string.IsNullOrEmpty(address))
            {
                // The exception names "ipAddress" even though the parameter is called address.
                throw new ArgumentNullException("ipAddress");
            }
            Address = address;
            Port = portNumber;
        }

        public string Address { get; set; }

        public int Port { get; set; }
    }
    #endregion
}
