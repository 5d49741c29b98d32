using System;
using System.Text;
using System.Xml.Serialization;

namespace TorvoZo.Communications
{
    #region TCP Communication Config Object

    /// <summary>
    /// Configuration for a TCP Device.
    /// </summary>
    [Serializable]
    public class TcpCommunicationConfig : CommunicationConfig
    {
        /// <summary>
        /// Defaults are what the parameterless constructor and XML deserialization leave when no
        /// value is supplied.
        /// </summary>
        private string _server = "localhost";
        private int _port = 8080;
        /// <summary>
        /// Timeout in milliseconds; 20000 is 20 seconds.
        /// </summary>
        private int _connectTimeout = 20000;

        /// <summary>
        /// Servername or IP of the server
        /// </summary>
        /// <exception cref="ArgumentException">
        /// Server name must not be null!
        /// </exception>
        public string Server
        {
            get { return _server; }
            set
            {
                if (value == null) 
                {
                    // An empty server name is accepted here; only null is refused.
                    throw new ArgumentException("Server name must not be null!",
                                                "value");
                }

                _server = value;
            }
        }
 
        /// <summary>
        /// TCP/IP Port Number. Must be between 1 and System.Net.IPEndPoint.MaxPort
        /// </summary>
        public int Port
        {
            get { return _port; }
            // The setter does not range-check, so the stated 1 to MaxPort range is not enforced by
            // this class.
            set { _port = value; }
        }

        /// <summary>
        /// Connection timeout in ms
        /// </summary>
        public int ConnectTimeout
        {
            get { return _connectTimeout; }
            set { _connectTimeout = value; }
        }

        /// <summary>
        /// <see cref="TcpCommunicationConfig(string server, int port)"/>
        /// </summary>
        public TcpCommunicationConfig() : base("tcp") 
        {}
		
        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="server">Server name or IP address</param>
        /// <param name="port">Port number of the remote host</param>
		public TcpCommunicationConfig(string server, int port) 
			: base("tcp")
        {
            // Unlike the Server setter, these constructors store server without a null check, so a
            // null server can get in this way.
            _server = server;
            _port = port;
        }

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="server">Server name or IP address</param>
        /// <param name="port">Port number of the remote host</param>
        /// <param name="connectTimeout">Connection timeout in ms</param>
        public TcpCommunicationConfig(string server, int port, int connectTimeout)
            : base("tcp")
        {
            _server = server;
            _port = port;
            _connectTimeout = connectTimeout;
        }

        #region override object

        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();
            myConfig.Append("TcpCommunication: ");
            myConfig.Append(_server);
            myConfig.Append(" / ");
            // Invariant culture keeps the numbers free of locale digit grouping in logs.
            myConfig.Append(_port.ToString(System.Globalization.CultureInfo.InvariantCulture));
            myConfig.Append(" / ");
            myConfig.Append(_connectTimeout.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return myConfig.ToString();
        }

        /// <summary>
        /// Returns a shorter string with only the most determining parameters of an instance of this class.
        /// </summary>
        /// <returns>A string containing the values that are designated as the most determining parameters of an instance of this class</returns>
        public override string ToShortString()
        {
            // The short form identifies the connection by server only, leaving out port and
            // timeout.
            return _server;
        }
        #endregion
    }

    #endregion


    #region Usb Communication Config Object

    /// <summary>
    /// Configuration Object for an USB Interface.
    /// </summary>
    [Serializable]
    public class UsbCommunicationConfig : CommunicationConfig
    {
        #region Private Const

        /// <summary>
        /// The two Guid values are fixed driver class identifiers and must stay exactly as written
        /// to match the drivers they name.
        /// </summary>
        private static class Constants
        {
            public const string UsbCommInterface = "comm";
            public const string UsbTraceInterface = "trace";
            public static readonly Guid StandardUsbDriverGuid = new Guid("CB77E7C6-025A-41f0-9782-32B28FB20E35");
            public static readonly Guid WinUsbDriverGuid = new Guid("51B65163-290C-4BCD-BFF9-08E93CA99ADB");
        }

        #endregion  // Private Const


        #region Private Attributes

        /// <summary>
        /// Guid.Empty stays until a driver Guid is set or copied from a UsbDeviceInfo.
        /// </summary>
        private Guid _driverGuid = Guid.Empty;
        /// <summary>
        /// The interface defaults to the "comm" name; "trace" is the other name kept in Constants.
        /// </summary>
        private string _interfaceName = Constants.UsbCommInterface;
        /// <summary>
        /// Empty ids and serial number mean no filter value has been given; ToString shows an empty
        /// serial as "(any)".
        /// </summary>
        private string _vendorId = "";
        private string _productId = "";
        private string _serialNumber = "";

        #endregion  // Private Attributes


        /// <summary>
        /// Device Driver Class Guid.
        /// </summary>
        public Guid DriverGuid
        {
            get { return _driverGuid; }
            set { _driverGuid = value; }
        }

        /// <summary>
        /// Device Driver Interface (communication or trace)
        /// </summary>
        public string Interface
        {
            get { return _interfaceName; }
            set
            {
                if (value == null) 
				{
					throw new ArgumentNullException("Interface");
				}
                _interfaceName = value;
            }
        }

        /// <summary>
        /// USB Device Vendor Id.
        /// </summary>
        public string VendorId
        {
            get { return _vendorId; }
            set
            {
                if (value == null) 
				{
					throw new ArgumentNullException("VendorId");
				}
                _vendorId = value;
            }
        }

        /// <summary>
        /// USB Device Product Id.
        /// </summary>
        public string ProductId
        {
            get { return _productId; }
            set
            {
                if (value == null) 
				{
					throw new ArgumentNullException("ProductId");
				}
                _productId = value;
            }
        }

        /// <summary>
        /// USB Device Serial Number.
        /// </summary>
        public string DeviceSerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (value == null) 
				{
					throw new ArgumentNullException("DeviceSerialNumber");
				}
                _serialNumber = value;
            }
        }
        #region Constructors

        /// <summary>
        /// <see cref="UsbCommunicationConfig(UsbDeviceInfo)"/>
        /// </summary>
        public UsbCommunicationConfig() : base("usb") 
        {}

        /// <summary>
        /// Create and ititialise from an UsbDeviceInfo with provided settings.
        /// </summary>
        /// <param name="usbDeviceInfo">
        /// UsbDeviceInfo object.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// All parameters must not be null!
        /// </exception>
        public UsbCommunicationConfig(UsbDeviceInfo usbDeviceInfo) : base("usb") 
        {
            if (usbDeviceInfo == null) 
			{
				throw new ArgumentNullException("usbDeviceInfo");
			}

            // Values are copied straight from usbDeviceInfo without the null checks the property
            // setters apply, and the interface name keeps its default.
            _vendorId = usbDeviceInfo.VendorId;
            _productId = usbDeviceInfo.ProductId;
            _serialNumber = usbDeviceInfo.SerialNumber;
            _driverGuid = usbDeviceInfo.DriverGuid;
        }

        #endregion

        #region override object

        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();
            myConfig.Append("UsbCommunication: ");
            myConfig.Append(_driverGuid.ToString());
            myConfig.Append(" / ");
            myConfig.Append(_interfaceName);
            myConfig.Append(" / ");
            // An empty serial number means no specific device is picked, so it is shown as "(any)"
            // instead of a blank.
            if (string.IsNullOrEmpty(_serialNumber))
            {
                myConfig.Append("(any)");
            }
            else
            {
                myConfig.Append(_serialNumber);
            }
            return myConfig.ToString();
        }

        /// <summary>
        /// Returns a shorter string with only the most determining parameters of an instance of this class.
        /// </summary>
        /// <returns>A string containing the values that are designated as the most determining parameters of an instance of this class</returns>
        public override string ToShortString()
        {
            // This returns an empty string when no serial number is set, unlike ToString.
            return _serialNumber;
        }
        #endregion
    }
    #endregion


    #region Serial (RS-232) Communication Config Object

    /// <summary>
    /// Port of a TorvoZo.Communication.SerialCommunication object.
    /// </summary>
    [Serializable]
    public class SerialCommunicationConfig : CommunicationConfig
    {
        private string _portName = "COM1";

        /// <summary>
        /// Parity and stop bits are left at their enums' default values; the others use explicit
        /// defaults.
        /// </summary>
        private EBaudrate _baudrate = EBaudrate.Baudrate19200;

        private EParity _parity;
        private EDataBits _dataBits = EDataBits.EightDataBits;
        private EStopBits _stopBits;
        private EFlowControl _flowControl = EFlowControl.RtsCtsFlowControl;

        /// <summary>
        /// Name of port to use (e.g. COM1), if more than 9 the string is internally prefixed with '\\.\'
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set
            {
                // Empty is refused as well as null, yet the exception raised is always
                // ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                _portName = value;
            }
        }

        /// <summary>
        /// Baudrate
        /// </summary>
        public EBaudrate Baudrate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
        }

        /// <summary>
        /// Parity (e.g. no, odd, even)
        /// </summary>
        public EParity Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        /// <summary>
        /// Data Bits (number of data bits, e.g. 7 or 8)
        /// </summary>
        public EDataBits DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        /// <summary>
        /// Stop Bits (e.g. 1, 1.5, 2)
        /// </summary>
        public EStopBits StopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }

        /// <summary>
        /// Flow control (none, hardware or software).
        /// </summary>
        public EFlowControl FlowControl
        {
            get { return _flowControl; }
            set { _flowControl = value; }
        }

        #region Constructors

        /// <summary>
        /// <see cref="SerialCommunicationConfig(string, EBaudrate, EParity, EDataBits, EStopBits, EFlowControl)"/>
        /// </summary>
        public SerialCommunicationConfig() 
            : base("serial") 
        {}

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="portName">Name of the port like COM1</param>
        /// <param name="baudrate">Baudrate</param>
        /// <param name="parity">Parity (e.g. no, odd, even)</param>
        /// <param name="dataBits">Number of data bits (e.g. 7 or 8)</param>
        /// <param name="stopBits">Stop Bits (e.g. 1, 1.5, 2)</param>
        /// <param name="flowControl">Flow control (none, hardware or software)</param>
        /// <exception cref="ArgumentNullException">
		/// COM port settings must not be null!
		/// </exception>
		public SerialCommunicationConfig(string portName, EBaudrate baudrate, EParity parity)
			: this(portName, baudrate, parity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.NoFlowControl)
		{
		}

		public SerialCommunicationConfig(
			string portName,
			EBaudrate baudrate,
			EParity parity,
			EDataBits dataBits,
			EStopBits stopBits,
			EFlowControl flowControl) 
			: base("serial")
        {
            // The port name must be non-empty; the enum arguments are stored without range checks.
            if (string.IsNullOrEmpty(portName)) 
			{
                throw new ArgumentNullException("portName");
            }

            _portName = portName;
            _baudrate = baudrate;
            _parity = parity;
            _dataBits = dataBits;
            _stopBits = stopBits;
            _flowControl = flowControl;
        }

        #endregion

        #region override object

        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();

            myConfig.Append("SerialCommunication: ");
            myConfig.Append(PortName);
            myConfig.Append(" / ");
            // Enum ToString gives the member name, e.g. Enum19200, not a plain number.
            myConfig.Append(Baudrate.ToString());
            myConfig.Append(" / ");
            myConfig.Append(Parity.ToString());
            myConfig.Append(" / ");
            myConfig.Append(DataBits.ToString());
            myConfig.Append(" / ");
            myConfig.Append(StopBits.ToString());
            myConfig.Append(" / ");
            myConfig.Append(FlowControl.ToString());

            return myConfig.ToString();
        }

        /// <summary>
        /// Returns a shorter string with only the most determining parameters of an instance of this class.
        /// </summary>
        /// <returns>A string containing the values that are designated as the most determining parameters of an instance of this class</returns>
        public override string ToShortString()
        {
            return _portName;
        }
        #endregion
    }

    #endregion

    #region Parallel (LPT) Communication Config Object

    /// <summary>
    /// Port of a TorvoZo.Communication.ParallelCommunication object.
    /// </summary>
    [Serializable]
    public class ParallelCommunicationConfig : CommunicationConfig
    {
        #region Attributes

        private string _portName = "LPT1";
        /// <summary>
        /// Milliseconds between reads; the value is not range-checked, so zero or negative values
        /// are stored as given.
        /// </summary>
        private int _readTimeInterval = 10;

        /// <summary>
        /// Defines the name of the Port to be used (e.g. LPT1)
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                _portName = value;
            }
        }

        /// <summary>
        /// Approximate amount of time between reads by the Parallel Communication.
        /// Measured in milliseconds.
        /// </summary>
        public int ReadTimeInterval
        {
            get { return _readTimeInterval; }
            set { _readTimeInterval = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// <see cref="ParallelCommunicationConfig(string, int)"/>
        /// </summary>
        public ParallelCommunicationConfig() 
            : base("parallel") 
        {}

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="portName">Name of the port like LPT1</param>
        /// <exception cref="ArgumentNullException">
        /// Port name must not be null!
        /// </exception>
        public ParallelCommunicationConfig(string portName)
            : base("parallel")
        {
            if (string.IsNullOrEmpty(portName))
            {
                throw new ArgumentNullException("portName");
            }

            _portName = portName;
        }

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="portName">Name of the port like LPT1</param>
        /// <param name="readTimeInterval">Interval in milliseconds
        /// between read attempts made by a <see cref="ParallelCommunication"/> object.</param>
        /// <exception cref="ArgumentNullException">
        /// Port name must not be null!
        /// </exception>
        public ParallelCommunicationConfig(string portName, int readTimeInterval)
            : base("parallel")
        {
            if (string.IsNullOrEmpty(portName))
            {
                throw new ArgumentNullException("portName");
            }

            _portName = portName;
            _readTimeInterval = readTimeInterval;
        }
        #endregion

        #region override object
        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();

            myConfig.Append("ParallelCommunication: ");
            myConfig.Append(_portName);
            myConfig.Append(" / ");
            myConfig.Append(_readTimeInterval.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return myConfig.ToString();
        }

        /// <summary>
        /// Returns a shorter string with only the most determining parameters of an instance of this class.
        /// </summary>
        /// <returns>A string containing the values that are designated as the most determining parameters of an instance of this class</returns>
        public override string ToShortString()
        {
            return _portName;
        }
        #endregion
    }

    #endregion

    #region Windows Printer (Emulation) Communication Config Object

    /// <summary>
    /// A communication used for printing to a Windows printer. This communication
    /// is usually used in printer simulations.
    /// </summary>
    [Serializable]
    public class WindowsPrinterCommunicationConfig : CommunicationConfig
    {
        /// <summary>
        /// The literal "Default" selects the default printer; ToString compares it without regard
        /// to case.
        /// </summary>
        private string _printerName = "Default";
        private string _ski370EquivalentType = "CO460";

        /// <summary>
        /// <see cref="WindowsPrinterCommunicationConfig(string printerName, string ski370EquivalentType)"/>
        /// </summary>
        public WindowsPrinterCommunicationConfig()
            : base("windows-printer")
        {}

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="printerName">The name of the printer in the local printer table.
        /// Use value "Default" to generate an instance, that accesses the default printer.
        /// </param>
        /// <param name="ski370EquivalentType">Printer type to simulate.</param>
        /// <exception cref="ArgumentException">
        /// Printer name and 370 Equivalent Type must not be null or empty!
        /// </exception>
        public WindowsPrinterCommunicationConfig(string printerName, string ski370EquivalentType)
            : base("windows-printer")
        {
            // Both values must be non-empty, so the object is never built with a blank printer or
            // type.
            if (string.IsNullOrEmpty(printerName))
            {
                throw new ArgumentException("printerName");
            }

            if (string.IsNullOrEmpty(ski370EquivalentType))
            {
                throw new ArgumentException("ski370EquivalentType");
            }

            _printerName = printerName;
            _ski370EquivalentType = ski370EquivalentType;
        }

        /// <summary>
        /// The printer name, as it is known in the printer table.
        /// </summary>
        public string PrinterName
        {
            get { return _printerName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }
                _printerName = value;
            }
        }

        /// <summary>
        /// Printer type to simulate.
        /// </summary>
        public string Ski370EquivalentType
        {
            get { return _ski370EquivalentType; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }
                _ski370EquivalentType = value;
            }
        }

        #region override object

        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
		public override string ToString()
		{
			StringBuilder myConfig = new StringBuilder();
			myConfig.Append("WindowsPrinterCommunicationConfig: ");
			// Any casing of "Default" is shown as "(default printer)" rather than the literal
			// name.
			if (_printerName.Equals("Default", StringComparison.OrdinalIgnoreCase))
			{
				myConfig.Append("(default printer)");
			}
			else
			{
				myConfig.Append(_printerName);
			}
			myConfig.Append(" / ");
			myConfig.Append(Ski370EquivalentType);

			return myConfig.ToString();
		}

		#endregion
	}
	#endregion

	#region TorvoZo TCP Device Protocol

	/// <summary>
	/// Configuration Object for a TorvoZo TCP Device Protocol.
	/// </summary>
	[Serializable]
	public class TorvoZoTcpDeviceProtocolConfig : CommunicationConfig
	{
		/// <summary>
		/// Both timing values are in milliseconds and unsigned, so negative values cannot be
		/// stored.
		/// </summary>
		private uint _connectReadWriteTimeout = 3000;
		private uint _delayAfterSend = 20;
		/// <summary>
		/// Receive is the default: the connection is closed after a complete message has been
		/// received, not after the response is sent.
		/// </summary>
		private ETorvoZoTcpProtocolShutdownMode _shutdownMode = ETorvoZoTcpProtocolShutdownMode.ShutdownModeStandard;

		/// <summary>
		/// <see cref="TorvoZoTcpDeviceProtocolConfig(uint connectReadWriteTimeout, uint delayAfterSend, ETorvoZoTcpProtocolShutdownMode shutdownMode)"/>
		/// </summary>
		public TorvoZoTcpDeviceProtocolConfig()
			: base("tcp-device-protocol")
		{}

		/// <summary>
		/// Create and initialize object with provided settings.
		/// </summary>
		/// <param name="connectReadWriteTimeout">Specifies the time to wait between connect and first read/write.
		/// This is necessary because USB over WiFi is capable of hiding disconnect.
		/// Measured in milliseconds.
		/// </param>
		/// <param name="delayAfterSend">Specifies the delay to wait after sending and before ReadMessage.
		/// This is necessary because USB over WiFi is capable of hiding disconnect.
		/// Measured in milliseconds.
		/// </param>
		/// <param name="shutdownMode">Specifies if the connection should be shut down when reading or writing is
		/// done or during sending a response.
		/// </param>
		/// <remarks>
		/// See class TorvoZoUsbDevice.
		/// </remarks>
		public TorvoZoTcpDeviceProtocolConfig(
			uint connectReadWriteTimeout,
			uint delayAfterSend,
			ETorvoZoTcpProtocolShutdownMode shutdownMode)
			: base("tcp-device-protocol")
		{
			_connectReadWriteTimeout = connectReadWriteTimeout;
			_delayAfterSend = delayAfterSend;
			_shutdownMode = shutdownMode;
		}

		/// <summary>
		/// Specifies the time to wait between connect and first read/write.
		/// This is necessary because USB over WiFi is capable of hiding disconnect.
		/// </summary>
		public uint ConnectReadWriteTimeout
		{
			get { return _connectReadWriteTimeout; }
			set { _connectReadWriteTimeout = value; }
		}

		/// <summary>
		/// Specifies the delay to wait after sending and before ReadMessage.
		/// This is necessary because USB over WiFi is capable of hiding disconnect.
		/// </summary>
		public uint DelayAfterSend
		{
			get { return _delayAfterSend; }
			set { _delayAfterSend = value; }
		}

		/// <summary>
		/// Specifies when to close the connection.
		/// If set to <see cref="ETorvoZoTcpProtocolShutdownMode.Receive">ETorvoZoTcpProtocolShutdownMode.Receive</see>,
		/// the unit/manager should close the connection after it received a complete message.
		/// If set to <see cref="ETorvoZoTcpProtocolShutdownMode.Send">ETorvoZoTcpProtocolShutdownMode.Send</see>, the
		/// unit/manager should close the connection after it has sent a response.
		/// </summary>
		public ETorvoZoTcpProtocolShutdownMode ShutdownMode
		{
			get { return _shutdownMode; }
			set { _shutdownMode = value; }
		}

		#region override object

		/// <summary>
		/// Return a string representing current object.
		/// </summary>
		/// <returns>All properties are listed and separated by " / " as string.</returns>
		public override string ToString()
		{
			StringBuilder myConfig = new StringBuilder();
			myConfig.Append("TorvoZoTcpDeviceProtocol: ");
			myConfig.Append(ConnectReadWriteTimeout.ToString(System.Globalization.CultureInfo.InvariantCulture));
			myConfig.Append(" / ");
			myConfig.Append(DelayAfterSend.ToString(System.Globalization.CultureInfo.InvariantCulture));
			myConfig.Append(" / ");
			myConfig.Append(ShutdownMode.ToString());

			return myConfig.ToString();
		}
		#endregion
	}
	#endregion

	#region TorvoZo KeyDetector Protocol

    /// <summary>
    /// Configuration for a TorvoZo KeyDetector Protocol.
    /// </summary>
    [Serializable]
    public class TorvoZoKeyDetectorProtocolConfig : CommunicationConfig
    {
        #region Attributes

        /// <summary>
        /// Host and device ids default to 0x00 and 0x01, so a default config gives them different
        /// values.
        /// </summary>
        private byte _hostId = 0x00;
        private byte _deviceId = 0x01;
        private EKeyDetectorFunctionLevel _functionLevel = EKeyDetectorFunctionLevel.FunctionLevelBase;
        #endregion

        #region Constructors
        /// <summary>
        /// <see cref="TorvoZoKeyDetectorProtocolConfig(byte hostId, byte deviceId, EKeyDetectorFunctionLevel functionLevel)"/>
        /// </summary>
        public TorvoZoKeyDetectorProtocolConfig() : base("torvozo-keydetector-protocol") {}

        /// <summary>
        /// Creae and initialize object with provided settings.
        /// </summary>
        /// <param name="hostId">
        /// Identifies the KeyDetector Device.
        /// </param>
        /// <param name="deviceId">
        /// Identifies the KeyDetector Manager or Device.
        /// </param>
        /// <param name="functionLevel">
        /// Defines the Function Level.
        /// </param>
        public TorvoZoKeyDetectorProtocolConfig(byte hostId, byte deviceId, 
			EKeyDetectorFunctionLevel functionLevel)
            :base("torvozo-keydetector-protocol")
        {
			_hostId = hostId;
            _deviceId = deviceId;
            _functionLevel = functionLevel;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Destination of TorvoZo KeyDetector Frame.
        /// </summary>
        public byte DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// Source of TorvoZo KeyDetector Frame.
        /// </summary>
        public byte HostId
        {
            get { return _hostId; }
            set { _hostId = value; }
        }

        /// <summary>
        /// Current supported Function Level of the KeyDetector.
        /// </summary>
        public EKeyDetectorFunctionLevel FunctionLevel
        {
            // The setter lets XML serialization store and restore the function level.
            get { return _functionLevel; }
            set { _functionLevel = value; }
        }
        #endregion

        #region override Object
        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();
            myConfig.Append("TorvoZoKeyDetectorProtocol: ");
            // Byte ids are written as decimal text, e.g. 0x10 appears as 16.
            myConfig.Append(_hostId.ToString(System.Globalization.CultureInfo.InvariantCulture));
            myConfig.Append(" / ");
            myConfig.Append(_deviceId.ToString(System.Globalization.CultureInfo.InvariantCulture));
            myConfig.Append(" / ");
            myConfig.Append(_functionLevel.ToString());

            return myConfig.ToString();
        }
        #endregion
    }
    #endregion

    #region TorvoZo USB Device Protocol

    /// <summary>
    /// Configuration Object for a TorvoZo USB Device Protocol.
    /// </summary>
    [Serializable]
    public class TorvoZoUsbDeviceProtocolConfig : CommunicationConfig
    {
		#region Attributes

		private byte _connectionId = 0x01;
        private byte _frameType = 0x10;
		/// <summary>
		/// Default buffer size for received messages, in bytes.
		/// </summary>
		private int _maxMessageLength = 2048;
		#endregion

		#region Constructors
        
		/// <summary>
        /// Create and initialize object with default settings.
        /// </summary>
		public TorvoZoUsbDeviceProtocolConfig()
				: base("usb-device-protocol")
        {}

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="frameType">
		/// Frame Type of the TorvoZo USB Device Protocol.
		/// </param>
        /// <param name="connectionId">
		/// Connection Id of the TorvoZo USB Device Protocol.
		/// </param>
        public TorvoZoUsbDeviceProtocolConfig(byte frameType, byte connectionId)
			: base("usb-device-protocol")
        {
            _frameType = frameType;
            _connectionId = connectionId;
        }

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="msgBufferSize">
		/// Size of the message buffer in [Bytes] that is used to store received messages.
		/// </param>
        public TorvoZoUsbDeviceProtocolConfig(int msgBufferSize)
			: base("usb-device-protocol")
        {
            // Like the other constructors, this passes "usb-device-protocol" as the name to the
            // base.
            _maxMessageLength = msgBufferSize;
        }

        /// <summary>
        /// Create and initialize object with provided settings.
        /// </summary>
        /// <param name="frameType">
		/// Frame Type of the TorvoZo USB Device Protocol.
		/// </param>
        /// <param name="connectionId">
		/// Connection Id of the TorvoZo USB Device Protocol.
		/// </param>
        /// <param name="msgBufferSize">
		/// Size of the message buffer in [Bytes] that is used to store received messages.
		/// </param>
        public TorvoZoUsbDeviceProtocolConfig(byte frameType, byte connectionId, int msgBufferSize)
			: base("usb-device-protocol")
        {
            _frameType = frameType;
            _connectionId = connectionId;
            _maxMessageLength = msgBufferSize;
        }
		#endregion

		#region Properties
        /// <summary>
        /// Connection Id of the TorvoZo USB Device Protocol
		/// </summary>
		public byte ConnectionId
		{
			get { return _connectionId; }
			set { _connectionId = value; }
		}

        /// <summary>
        /// Frame Type of the TorvoZo USB Device Protocol
		/// </summary>
		public byte FrameType
		{
			get { return _frameType; }
			set	{ _frameType = value; }
		}

		/// <summary>
        /// Size of the message buffer in [Bytes] that is used to store received messages.
		/// </summary>
		public int MaxMessageLength
		{
			get	{ return _maxMessageLength; }
			set	{ _maxMessageLength = value; }
		}
	    #endregion

        #region override OBject
        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();
            myConfig.Append("TorvoZoUsbDeviceProtocol: ");
            // Frame type comes first here while the two-argument constructor takes frameType first
            // too; keep the order in step when adding fields.
            myConfig.Append(_frameType.ToString(System.Globalization.CultureInfo.InvariantCulture));
            myConfig.Append(" / ");
            myConfig.Append(_connectionId.ToString(System.Globalization.CultureInfo.InvariantCulture));
            myConfig.Append(" / ");
            myConfig.Append(_maxMessageLength.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return myConfig.ToString();
        }
        #endregion
    }
    #endregion

	#region TorvoZo Security Protocol

	/// <summary>
	/// Configuration Object for a TorvoZo Security Protocoll.
	/// </summary>
	[Serializable]
	public class TorvoZoSecurityProtocolConfig : CommunicationConfig
	{
		#region Constructors

		/// <summary>
		/// <see cref="TorvoZoSecurityProtocolConfig(bool ignoreDuplicateMessages, uint ignoreDuplicateMessagesTimeout)"/>
		/// </summary>
		public TorvoZoSecurityProtocolConfig()
			: base("torvozo-security-protocol")
		{}

		/// <summary>
		/// Create and initialize object with provided settings.
		/// </summary>
		/// <param name="ignoreDuplicateMessages">Indicates if duplicate messages will be ignored</param>
		/// <param name="ignoreDuplicateMessagesTimeout">Defines when will a message is considered to
		/// be a duplicate message.</param>
		/// <remarks>
		/// See class TorvoZo.DataTransmission.TorvoZoSecurityUnit. 
		/// </remarks>
		public TorvoZoSecurityProtocolConfig(bool ignoreDuplicateMessages,
											 uint ignoreDuplicateMessagesTimeout)
			: base("torvozo-security-protocol")
		{
			// Assignment in the constructor runs after the field initializers further down, so
			// these arguments win over the defaults.
			_ignoreDuplicateMessages = ignoreDuplicateMessages;
			_ignoreDuplicateMessagesTimeout = ignoreDuplicateMessagesTimeout;
		}
		#endregion

		#region Attributes
		
		private bool _ignoreDuplicateMessages = false;
		/// <summary>
		/// Window in milliseconds within which a repeated message counts as a duplicate.
		/// </summary>
		private uint _ignoreDuplicateMessagesTimeout = 100; //in ms
		#endregion

		#region Properties
		/// <summary>
		/// Indicates if duplicate messages will be ignored.
        /// <remarks>Please note that this will also cause the Security protocol to ignore NACKs - 
        /// that in turn might (under certain circumstances) result in the corresponding device
        /// ending up in an unexpected Re-Init state.</remarks>
		/// </summary>
		public bool IgnoreDuplicateMessages
		{
			get { return _ignoreDuplicateMessages; }
			set	{ _ignoreDuplicateMessages = value; }
		}

		/// <summary>
		/// Defines when will a message be considered to be a duplicate message.
		/// </summary>
		public uint IgnoreDuplicateMessagesTimeout
		{
			get { return _ignoreDuplicateMessagesTimeout; }
			set	{ _ignoreDuplicateMessagesTimeout = value; }
		}
		#endregion

        #region override Object
        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();
            myConfig.Append("TorvoZoSecurityProtocol: ");
            // Bool.ToString gives "True" or "False"; the provider argument has no effect on it.
            myConfig.Append(_ignoreDuplicateMessages.ToString(System.Globalization.CultureInfo.InvariantCulture));
            myConfig.Append(" / ");
            myConfig.Append(_ignoreDuplicateMessagesTimeout.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return myConfig.ToString();
        }
        #endregion
    }
	#endregion

	#region TorvoZo Simple SIO Manager/Unit Protocol

	/// <summary>
	/// Configuration Object for a TorvoZo SIO450 Manager/Unit Simple Protocol.
	/// </summary>
	[Serializable]
	public class TorvoZoSIO450SimpleProtocolConfig : CommunicationConfig
	{
		/// <summary>
		/// <see cref="TorvoZoSIO450SimpleProtocolConfig(byte deviceId, byte hostId)"/>
		/// </summary>
		public TorvoZoSIO450SimpleProtocolConfig()
			: base("torvozo-sio450-simple-protocol")
		{}

		/// <summary>
		/// Create and initialize object with provided settings.
		/// </summary>
		/// <param name="deviceId">
		/// Identifies the SIO Device.
		/// </param>
		/// <param name="hostId">
		/// Identifies the SIO Manager.
		/// </param>
		public TorvoZoSIO450SimpleProtocolConfig(byte deviceId, byte hostId)
			: base("torvozo-sio450-simple-protocol")
		{
			// The parameters arrive as deviceId, hostId but are assigned host first; the order of
			// assignment has no effect.
			HostId = hostId;
			DeviceId = deviceId;
		}

		/// <summary>
		/// Destination of the TorvoZo Frame.
		/// </summary>
		public byte DeviceId { get; set; }

		/// <summary>
		/// Source of the TorvoZo Frame.
		/// </summary>
		public byte HostId { get; set; }

		#region override Object
		/// <summary>
		/// Return a string representing current object.
		/// </summary>
		/// <returns>All properties are listed and separated by " / " as string.</returns>
		public override string ToString()
		{
			StringBuilder myConfig = new StringBuilder();
			myConfig.Append("TorvoZoSIO450SimpleProtocolConfig: ");
			// The device id is written first, matching the constructor's argument order, not the
			// host/device order used by the KeyDetector config.
			myConfig.Append(DeviceId.ToString(System.Globalization.CultureInfo.InvariantCulture));
			myConfig.Append(" / ");
			myConfig.Append(HostId.ToString(System.Globalization.CultureInfo.InvariantCulture));

			return myConfig.ToString();
		}
		#endregion
	}
	#endregion


	/// <summary>
    /// Configuration Object for a DummyCommunications Interface.
    /// </summary>
    [Serializable]
    public class DummyCommunicationConfig : CommunicationConfig
    {
        #region Private Attributes

        /// <summary>
        /// Identification must stay non-empty; the setter refuses null and empty values.
        /// </summary>
        private string _identification = "Standard";

        #endregion  // Private Attributes

        #region Constructors

        /// <summary>
        /// Create and ititialise from provided settings.
        /// </summary>
        public DummyCommunicationConfig() : base("dummy") {}

        /// <summary>
        /// Create with the given name, which is also used as description.
        /// </summary>
        /// <param name="name">Name of the configuration.</param>
        public DummyCommunicationConfig(string name) : base(name) {}
        
        /// <summary>
        /// Create with the given name and description.
        /// </summary>
        /// <param name="name">Name of the configuration.</param>
        /// <param name="description">Description of the configuration.</param>
        public DummyCommunicationConfig(string name, string description) : base(name, description) {}
        #endregion

        /// <summary>
        /// Identification of the dummy communication.
        /// </summary>
        public string Identification
        {
            get { return _identification; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                _identification = value;
            }
        }

        #region override Object

        /// <summary>
        /// Display the object as String
        /// </summary>
        /// <returns>String representing the current object.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();
            myConfig.Append("DummyCommunicationConfig: ");
            myConfig.Append(_identification);
            return myConfig.ToString();
        }
        #endregion
    }

    #region TorvoZo Print At Home Reader Protocol

    /// <summary>
    /// Configuration Object for a TorvoZo Print At Home Reader Protocol.
    /// </summary>
    [Serializable]
    public class TorvoZoPrintAtHomeReaderProtocolConfig : CommunicationConfig
    {
        /// <summary>
        /// Create and initialize object with default settings.
        /// </summary>
        public TorvoZoPrintAtHomeReaderProtocolConfig()
            : base("torvozo-print-at-home-reader-protocol")
        { }

        #region override Object
        /// <summary>
        /// Return a string representing current object.
        /// </summary>
        /// <returns>All properties are listed and separated by " / " as string.</returns>
        public override string ToString()
        {
            StringBuilder myConfig = new StringBuilder();
            // This protocol carries no settings, so the text is fixed.
            myConfig.Append("TorvoZoPrintAtHomeReaderProtocolConfig: (no additional parameters)");

            return myConfig.ToString();
        }
        #endregion
    }
    #endregion

    #region TorvoZoPrintAtHomeScannerProtocolConfig
    /// <summary>
    /// Configuration of the print@home scanner protocol layer (as the reader's, no parameters).
    /// </summary>
    [Serializable]
    public class TorvoZoPrintAtHomeScannerProtocolConfig : CommunicationConfig
    {
        public TorvoZoPrintAtHomeScannerProtocolConfig()
            : base("torvozo-print-at-home-scanner-protocol")
        { }

        public override string ToString()
        {
            return "TorvoZoPrintAtHomeScannerProtocolConfig: (no additional parameters)";
        }
    }
    #endregion
}
