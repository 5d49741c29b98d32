using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Communication Configuration.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(DummyCommunicationConfig))]
    [XmlInclude(typeof(SerialCommunicationConfig))]
    [XmlInclude(typeof(ParallelCommunicationConfig))]
    [XmlInclude(typeof(TcpCommunicationConfig))]
    [XmlInclude(typeof(UsbCommunicationConfig))]
    [XmlInclude(typeof(WindowsPrinterCommunicationConfig))]
    [XmlInclude(typeof(TorvoZoKeyDetectorProtocolConfig))]
    [XmlInclude(typeof(TorvoZoUsbDeviceProtocolConfig))]
    [XmlInclude(typeof(TorvoZoTcpDeviceProtocolConfig))]
    [XmlInclude(typeof(TorvoZoSecurityProtocolConfig))]
    [XmlInclude(typeof(TorvoZoSIO450SimpleProtocolConfig))]
    [XmlInclude(typeof(TorvoZoPrintAtHomeReaderProtocolConfig))]
    public abstract class CommunicationConfig
    {
        /// <summary>
        /// Both fields start empty rather than null, so the getters never return null even after
        /// the parameterless constructor.
        /// </summary>
        private string _name = string.Empty;
        private string _description = string.Empty;

        /// <summary>
        /// Definition of the communication configuration name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Null is refused but an empty string is accepted, keeping the field non-null
                // without requiring a value.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _name = value;
            }
        }

        /// <summary>
        /// Description of the communication configuration
        /// </summary>
        public string Description
        {
            get { return _description; }
            [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "value", Justification = "Dos nozt validate for string.Empty")] 
            set
            {
                // Same rule as Name: null throws, empty is allowed.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _description = value;
            }
        }
        #region Constructors

        /// <summary>
        /// Create with empty name and description.
        /// </summary>
        protected CommunicationConfig() {}

        /// <summary>
        /// Create and ititialise from provided settings.
        /// </summary>
        /// <param name="name">Name of the configuration.</param>
        /// <exception cref="ArgumentNullException">
		/// name must not be null!
		/// </exception>
		protected CommunicationConfig(string name)
        {
            if (name == null) 
			{
                throw new ArgumentNullException("name");
            }

			_name = name;
            // With only a name given, the name doubles as the description so neither field is left
            // empty.
            _description = name;
        }

        /// <summary>
        /// Create and ititialise from provided settings.
        /// </summary>
        /// <param name="name">Name of the configuration.</param>
        /// <param name="description">Description of the configuration</param>
        /// <exception cref="ArgumentNullException">
		/// name and description must not be null!
		/// </exception>
		protected CommunicationConfig(string name, string description)
        {
            if (name == null) 
			{
                throw new ArgumentNullException("name");
            }
            if (description == null) 
			{
                throw new ArgumentNullException("description");
            }

			_name = name;
            _description = description;
        }

        /// <summary>
        /// Returns a shorter string with only the most determining parameters of an instance of this class.
        /// </summary>
        /// <returns>A string containing the values that are designated as the most determining parameters of an instance of this class</returns>
        public virtual string ToShortString()
        {
            // Subclasses that do not override this return their full ToString text.
            return ToString();
        }

        #endregion
    }
}
