/*
 * Holds the settings a ticket producer reads: name, description, imprint offset, the claiming and
 * initialising flags, the claim and feed timeouts in milliseconds, and the device configuration.
 * The constructors validate their arguments, but the setters check less or not at all, so values a
 * constructor rejects can still be set afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.TicketProduction
{

    public class TicketProducerConfig
    {
    
        #region Constructors

        public TicketProducerConfig() { }

        /// <summary>
        /// Accepts a null deviceConfig and keeps the 7000 ms default claim timeout.
        /// </summary>
        public TicketProducerConfig(string name, string description, DeviceConfig deviceConfig)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new System.ArgumentException("Name must not be undefined or empty!", "name");
            }

            if (string.IsNullOrEmpty(description))
            {
                throw new System.ArgumentException("Description must not be undefined or empty!", "description");
            }

            this._name = name;
            this._description = description;
            this._deviceConfig = deviceConfig;
        }
        
       
        /// <summary>
        /// Rejects a negative claimTimeout and a null deviceConfig, while zero is accepted.
        /// </summary>
        public TicketProducerConfig(string name, string description, int claimTimeout, DeviceConfig deviceConfig)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new System.ArgumentException("Name must not be undefined or empty!", "name");
            }

            if (string.IsNullOrEmpty(description))
            {
                throw new System.ArgumentException("Description must not be undefined or empty!", "description");
            }

            if (claimTimeout < 0)
            {
                throw new System.ArgumentException("Claim timeout must not be less than 0!", "deviceConfig");
            }

            if (deviceConfig == null)
            {
                throw new System.ArgumentException("Device config must not be null!", "deviceConfig");
            }
            
            this._name = name;
            this._description = description;
            this._claimTimeout = claimTimeout;
            this._deviceConfig = deviceConfig;
        }
       
        #endregion

        #region Accesser

        private string _name = string.Empty;
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public string Name
        {
            get { return _name;}

            set 
            { 
                // Same rule as in the constructors: null and empty strings throw.
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentException("Name must not be undefined or empty!", "Name");
                }
                _name = value;
            }
        }


        private string _description = string.Empty;
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public string Description
        {
            get { return _description;}

            set 
            { 
                // Only null throws, so an empty string passes here even though both constructors
                // reject it.
                if (value == null)
                {
                    throw new System.ArgumentNullException("Description");
                }
                _description = value;
            }
        }


        /// <summary>
        /// Starts at (0, 0).
        /// </summary>
        private VectorF _position = new VectorF(0.0f, 0.0f);
        public VectorF ImprintOffset
        {
            get { return this._position; }
            set { this._position = value; }
        }

        private bool _autoClaiming = false;
        public bool AutoClaiming
        {
            get { return this._autoClaiming; }
            set { this._autoClaiming = value; }
        }
        
        /// <summary>
        /// Has no setter, so it stays true for every instance.
        /// </summary>
        private bool _autoInitialize = true;
        public bool AutoInitialize
        {
            get { return this._autoInitialize; }
        }

        /// <summary>
        /// Its setter does not check the value, so a negative timeout that the four-argument
        /// constructor rejects can still be assigned.
        /// </summary>
        private int _claimTimeout = 7000; // ms
        public int ClaimTimeout
        {
            get { return this._claimTimeout; }
            set { this._claimTimeout = value; }
        }

        /// <summary>
        /// Default of 9500 ms. Its setter does not check the value.
        /// </summary>
        private int _defaultFeedTimeout = 9500; // ms
        public int DefaultFeedTimeout
        {
            get { return _defaultFeedTimeout; }
            set { _defaultFeedTimeout = value; }
        }
        
        /// <summary>
        /// Null unless a constructor or the setter supplies it.
        /// </summary>
        private DeviceConfig _deviceConfig;
        public DeviceConfig DeviceConfig
        {
            get { return _deviceConfig; }
            set { _deviceConfig = value; }
        }

        #endregion
    }
}
