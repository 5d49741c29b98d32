using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;

namespace TorvoZo.Oss.TicketProduction
{
    /// <summary>
    /// Holds the settings for one ticket producer. Timeouts are in milliseconds and default to 7000
    /// for claiming and 9500 for feeding.
    /// </summary>
    public class TicketProducerConfig
    {
        /// <summary>
        /// auto claiming
        /// </summary>
        private bool _autoClaiming = false;
        private TorvoZo.Oss.Devices.DeviceConfig _deviceConfig;

        /// <summary>
		/// root element name
		/// </summary>
        private string _name = String.Empty;

        /// <summary>
        /// description
        /// </summary>
		private string _description = String.Empty;

        /// <summary>
		/// position of printer  imprint
		/// </summary>
        private VectorF _position = new VectorF(0, 0);

        /// <summary>
        /// whether the productiondevice shall be initialized at startup or not
        /// </summary>
        private bool _autoInitialize = true;

        /// <summary>
        /// default claim timeout in milliseconds
        /// </summary>
        private int _claimTimeout = 7000;

        /// <summary>
        /// default feed timeout in milliseconds
        /// </summary>
        private int _defaultFeedTimeout = 9500;

        #region constructor / destructor

        public TicketProducerConfig()
        {
        }

        /// <summary>
        /// Unlike the four-argument constructor, this one accepts a null device config and keeps
        /// the default claim timeout.
        /// </summary>
        public TicketProducerConfig(string name, string description, Devices.DeviceConfig deviceConfig)
        {
            if (String.IsNullOrEmpty(name))
                throw new ArgumentException("Name must not be undefined or empty!", "name");

            if (String.IsNullOrEmpty(description))
                throw new ArgumentException("Description must not be undefined or empty!", "description");

            Name = name;
            Description = description;
            _deviceConfig = deviceConfig;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="description">Usage description of device (i.e. Entry, Exit, etc.)</param>
        /// <param name="claimTimeout">claim timeout</param>
        /// <param name="name">device name</param>
        /// <param name="deviceConfig">device configuration</param>
        public TicketProducerConfig(string name, string description, int claimTimeout, Devices.DeviceConfig deviceConfig)
		{
            if (String.IsNullOrEmpty(name))
                throw new ArgumentException("Name must not be undefined or empty!", "name");

            if (String.IsNullOrEmpty(description))
                throw new ArgumentException("Description must not be undefined or empty!", "description");

            // Zero is allowed here. The ClaimTimeout setter does no check at all, so a negative
            // value can still be set after construction.
            if (claimTimeout < 0)
                throw new ArgumentException("Claim timeout must not be less than 0!", "claimTimeout");

            if (deviceConfig == null)
                throw new ArgumentException("Device config must not be null!", "deviceConfig");

            Name = name;
            Description = description;
            _claimTimeout = claimTimeout;
            _deviceConfig = deviceConfig;
		}
        #endregion

        #region public properties

		/// <summary>
		/// device name
		/// </summary>
		public string Name
		{
			get{return _name;}
			set 
            { 
                if (String.IsNullOrEmpty(value)) 
                    throw new ArgumentException("Name must not be undefined or empty!", "Name");

                _name = value;
            }
		}

        /// <summary>
        /// printer usage (i.e. printEntry, printExit)
        /// </summary>
		public string Description
		{
			get{return _description;}
			set
            {
                // The setter allows an empty description, while the constructors reject one.
                if (value == null)
                    throw new ArgumentNullException("Description");

                _description = value;
            }
		}

        /// <summary>
        /// Printer imprint offset (x/y)
        /// </summary>
		public VectorF ImprintOffset
		{
			get{return _position;}
			set{_position=value;}
		}

        /// <summary>
        /// Sets the printer into claiming mode for the first ticket - allows smart prints as the printer shall hold ready to print
        /// </summary>
        public bool AutoClaiming
        {
            get { return _autoClaiming; }
            set { _autoClaiming = value; }
        }

        /// <summary>
        /// Flag if the production devices shall be initialized at startup
        /// </summary>
        public bool AutoInitialize
        {
            // The value has no setter, so it always keeps its default of true.
            get { return _autoInitialize; }
        }

        /// <summary>
        /// claim timeout in milliseconds
        /// </summary>        
        public int ClaimTimeout
        {
            get { return _claimTimeout; }
            set { _claimTimeout = value; }
        }

        /// <summary>
        /// default feed timeout
        /// </summary>
        public int DefaultFeedTimeout
        {
            get { return _defaultFeedTimeout; }
            set { _defaultFeedTimeout = value; }
        }

        /// <summary>
        /// communicationsconfig = device config which is useful to specify the communication type (Windows Printer, TCPPort, ...)
        /// </summary>
        public Devices.DeviceConfig DeviceConfig
        {
            get { return _deviceConfig; }
            set { _deviceConfig = value; }
        }
        #endregion
	}
}
