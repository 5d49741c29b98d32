using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Describes a service version.
    /// </summary>
    public class ServiceVersion
    {
        /// <summary>
        /// Read-only; assigned by the constructors only.
        /// </summary>
        private string _systemName;
        /// <summary>
        /// Gets the name of the system being implemented by the service (e.g. "ASF").
        /// </summary>
        /// <value>The name of the system.</value>
        public string SystemName
        {
            get { return _systemName; }
        }

        private string _serviceName;
        /// <summary>
        /// Gets the name of the implemented service (e.g. "Validation").
        /// </summary>
        /// <value>The name of the service.</value>
        public string ServiceName
        {
            get { return _serviceName; }
        }

        /// <summary>
        /// Versions are kept as free text and never parsed or compared here.
        /// </summary>
        private string _majorVersion;
        /// <summary>
        /// Gets the name of the major version.
        /// </summary>
        /// <value>The name of the major version.</value>
        public string MajorVersion
        {
            get { return _majorVersion; }
        }

        private string _minorVersion;
        /// <summary>
        /// Gets the name of the minor version.
        /// </summary>
        /// <value>The name of the minor version.</value>
        public string MinorVersion
        {
            get { return _minorVersion; }
        }

        private string _microVersion;
        /// <summary>
        /// Gets the name of the micro version.
        /// </summary>
        /// <value>The name of the micro version.</value>
        public string MicroVersion
        {
            // Unlike major and minor, the micro version can still be changed after construction.
            get { return _microVersion; }
            set { _microVersion = value; }
        }

        /// <summary>
        /// Not set by any constructor; it stays null until assigned.
        /// </summary>
        private string _systemVersionNumber;
        /// <summary>
        /// Gets the system version number.
        /// </summary>
        /// <value>The system version number.</value>
        public string SystemVersionNumber
        {
            get { return _systemVersionNumber; }
            set { _systemVersionNumber = value; }
        }

        /// <summary>
        /// Stored as passed; DateTimeKind is not normalised.
        /// </summary>
        private DateTime _systemDate;
        /// <summary>
        /// Gets the system date.
        /// </summary>
        /// <value>The system date.</value>
        public DateTime SystemDate
        {
            get { return _systemDate; }
        }

        /// <summary>
        /// Gets or sets the system build number
        /// </summary>
        /// <value>The system build number.</value>
        public string SystemBuildNumber { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="systemName">Name of the system.</param>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="majorVersion">Name of the major version.</param>
        /// <param name="minorVersion">Name of the minor version.</param>
        /// <param name="systemDate">The system date.</param>
        public ServiceVersion(string systemName, string serviceName, string majorVersion, string minorVersion,
            DateTime systemDate)
        {
            // This overload leaves MicroVersion null.
            _systemName = systemName;
            _serviceName = serviceName;
            _majorVersion = majorVersion;
            _minorVersion = minorVersion;
            _systemDate = systemDate;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="systemName">Name of the system's implementation (e.g. "TorvoZo Core v3.2.5").</param>
        /// <param name="serviceName">Name of the service (e.g. "Validation").</param>
        /// <param name="majorVersion">Name of the major version (e.g. "1").</param>
        /// <param name="minorVersion">Name of the minor version (e.g. "0").</param>
        /// <param name="microVersion">Name of the micro version (e.g. "2").</param>
        /// <param name="systemDate">The implementation date.</param>
        public ServiceVersion(string systemName, string serviceName, string majorVersion, string minorVersion,
            string microVersion, DateTime systemDate)
        {
            // No argument is validated, so null names are accepted.
            _systemName = systemName;
            _serviceName = serviceName;
            _majorVersion = majorVersion;
            _minorVersion = minorVersion;
            _microVersion = microVersion;
            _systemDate = systemDate;
        }

        /// <summary>
        /// Obsolete constructor
        /// </summary>
        /// <value>Left private for Serialization, will stay private forever.</value>
        private ServiceVersion()
        {
        }
    }
}
