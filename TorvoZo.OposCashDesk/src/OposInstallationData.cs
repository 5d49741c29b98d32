using TorvoZo.ApplicationBase;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Describes a set of POS-specific installation data that characterize the current
    /// INSTALLED software installed on the POS' server and the FIRMWARE of the
    /// POS' coding unit and other things (for details see below).
    /// On a sports facility's specific POS, configuration is related to specific software storing the configuration
    /// configuration in a facility's database and downloading it into the POS at system start.
    /// If there happen to be differences, the local (at the facility) software
    /// initiates an update by invoking the POS software download service (sdnlate.exe).
    /// This service performs several actions:
    ///  1. Downloads the entire e.g. cash desk software from the server.
    ///  2. De-zips the binary software.
    ///  3. Terminates the current run of the cash desk software.
    ///  4. Starts the cash desk software again.
    /// Analogously to this scenario, an Install(ation)Data will be introduced describing,
    /// the current software vs. firmware and other things set-up on the POS server,
    /// or more precisely ON the coding unit's device server controlling the POS.
    ///
    /// A POS' installation data describes the following things:
    /// Install(ation)Date: a date when the installation (software, firmware...) has been changed;
    ///
    /// SoftwareVersion: the version number of all software installed and running locally on the POS' host; this
    ///                  version MUST be identical to all components listed in a
    ///                  montage kit (number of INST files in the Download area).
    ///
    ///                  Note: The version numbers to be compared are those stored into montage kit item 'POS component software'
    ///                      resp. the INST file mentioned therein (in general '\Oss_Prg\Oss_Download_Area\POS_Components_SW\POS_Installation_Instructions.pdf').
    ///
    /// OSVersion: the version number of the operation system installed on the POS-SERVER.
    ///
    /// CodingUnitFirmwareVersion & CodingUnitName: the firmware version and the device name installed on the POS' coding unit; this
    ///                                             firmware MUST be identical to the firmware number stated in 'Oss_Prg\firmware\Firmware.txt'
    ///                                             on the facility's SERV_LOC1.
    ///
    ///                              Note: The version number to be compared are those stored into the montage kit item POS component "Coding unit CFAT firmware"
    ///                                  or rather the firmware file mentioned therein (normally '\Oss_Prg\Oss_Download_Area\POS_Components_SW\cfat.fw').
    ///</summary>
    internal class OposInstallationData : IComparable
    {
        private static String _cKeyClientStartDate= "ClientStartDate";
        private static String _cKeyConfigurationChangeDate= "ConfigurationChangeDate";
        private static String _cKeySwVersionChangeDate= "SWVersionChangeDate";
        private static String _cKeySwVersion= "SWVersion";
        private static String _cKeyClassicGui= "ClassicGui";
        private static String _cKeyOsVersion= "OSVersion";
        private static String _cKeyCodingUnitName= "CoderName";
        private static String _cKeyCodingUnitFirmwareVersion= "CoderFirmwareVersion";
        private static String _cKeyForceSoftwareUpdate = "ForceUpdate";
        private static String _cKeyUpdateUri = "UpdateUri";
        private static String _cKeySSL = "SSL";
        private static String _cKeyReservationClient = "ReservationClient";
        private static String _cKeyNewShoppingBasket = "NewShoppingBasket";

        /// <summary>
        /// The three dates are settable after construction, while the string fields are fixed by
        /// the constructor.
        /// </summary>
        private DateTime _clientStartDate;
        private DateTime _configurationChangeDate;
        private DateTime _swVersionChangeDate;
        private string _swVersion;
        private string _classicGui;
        private string _osVersion;
        private string _codingUnitName;
        private string _codingUnitFirmwareVersion;
        /// <summary>
        /// The force flag is not a constructor argument. It defaults to false and is set
        /// afterwards, either through the property or while reading properties.
        /// </summary>
        private bool _forceSoftwareUpdate;
        private string _updateUri;
        private string _ssl;
        private string _reservationClient;
        private string _newShoppingBasket;

        /// <summary>
        /// The client start date is used to identify a client.
        /// </summary>
        public DateTime ClientStartDate
        {
            get { return _clientStartDate; }
			set { _clientStartDate = value; }
        }

        /// <summary>
        /// The date the configuration has changed.
        /// </summary>
        public DateTime ConfigurationChangeDate
        {
            get { return _configurationChangeDate; }
			set { _configurationChangeDate = value; }
        }

        /// <summary>
        /// The date the software version has changed.
        /// </summary>
        public DateTime SwVersionChangeDate
        {
            get { return _swVersionChangeDate; }
			set { _swVersionChangeDate = value; }
        }

        /// <summary>
        /// Version of all installed software components
        /// </summary>
        public string SwVersion
        {
            get { return _swVersion; }
        }

        /// <summary>
        /// Ensures that the POS client starts with the classic GUI.
        /// </summary>
        public string ClassicGui
        {
            get { return _classicGui; }
        }

        /// <summary>
        /// The version number of the operation system installed on the POS-SERVER.
        /// </summary>
        public string OsVersion
        {
            get { return _osVersion; }
        }

        /// <summary>
        /// The name of the POS' coding unit (BIK / POSIK).
        /// </summary>
        public string CodingUnitName
        {
            get { return _codingUnitName; }
        }

        /// <summary>
        /// The firmware version installed on the POS' coding unit; this firmware MUST be identical to
        /// the firmware version stated in 'Oss_Prg\Firmware\Firmware.txt' and the version of the file 'Oss_Prg\Firmware\cfat.fw'.
        /// </summary>
        public string CodingUnitFirmwareVersion
        {
            get { return _codingUnitFirmwareVersion; }
        }

        /// <summary>
        /// If true the client of the POSPA will force a software update.
        /// </summary>
        public bool ForceSoftwareUpdate
		{
			get { return _forceSoftwareUpdate; }
			set { _forceSoftwareUpdate = value; }
		}

        /// <summary>
        /// Stores the patch/update URI for the client.
        /// </summary>
        public string UpdateUri
        {
            get { return _updateUri; }
        }

        /// <summary>
        /// Stores the request URI for the client.
        /// </summary>
        public string SSL
        {
            get { return _ssl; }
        }

        /// <summary>
        /// Checks wether the client is a reservation system.
        /// </summary>
        public string ReservationClient
        {
            get { return _reservationClient; }
        }

        /// <summary>
        /// Checks wether new shopping basket is used.
        /// </summary>
        public string NewShoppingBasket
        {
            get { return _newShoppingBasket; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="clientStartDate">The date the client has started for the first time.</param>.
        /// <param name="configurationChangeDate">The change date of the configuration.</param>
        /// <param name="swVersionChangeDate">The change date of the software version.</param>
        /// <param name="swVersion">Version of all installed software components.</param>
        /// <param name="classicGui">Indicates if the client needs to shows its classic GUI.</param>
        /// <param name="osVersion">The name and version of the operation system.</param>
        /// <param name="codingUnitName">The name of the attached coding device.</param>
        /// <param name="codingUnitFirmwareVersion">The firmware version of the attached coding device.</param>
        /// <param name="updateUri">The URI for the coding devices update service.</param>
        /// <param name="ssl">The URI for the coding devices request service.</param>
        /// <param name="reservationClient">Indicates if the client is associated to a reservation system.</param>
        /// <param name="newShoppingBasket">Indicates if new shopping basket is used.</param>
        internal OposInstallationData(DateTime clientStartDate,
            DateTime configurationChangeDate, DateTime swVersionChangeDate,
            string swVersion, string classicGui, string osVersion, string codingUnitName, string codingUnitFirmwareVersion,
            string updateUri, string ssl, string reservationClient, string newShoppingBasket)
        {
            _clientStartDate = clientStartDate;

            _configurationChangeDate = configurationChangeDate;
            _swVersionChangeDate = swVersionChangeDate;
            _swVersion = swVersion;
            _classicGui = classicGui;
            _osVersion = osVersion;
            _codingUnitName = codingUnitName;
            _codingUnitFirmwareVersion = codingUnitFirmwareVersion;
            _updateUri = updateUri;
            _ssl = ssl;
            _reservationClient = reservationClient;
            _newShoppingBasket = newShoppingBasket;
        }

        /// <summary>
        /// The default constructor should never be used. The encapsulating object should
        /// request a _POS_Installation_Data object from its OPOS service functions.
        /// </summary>
        private OposInstallationData() 
        {
			//does nothing
        }

        /// <summary>
        /// Converts the passed POS installation date into a collection appropriate
        /// to store in an OPOS property object.
        /// </summary>
        /// <param name="installationData">The POS installation data.</param>
        /// <param name="resetForceUpdate">If true, ForceSoftwareUpdate will be reset to false,
        /// because the client will soon start reinitialization after a software update.</param>
        /// <returns>A properties collection storing the data from 'installationData'.</returns>
        internal static IDictionary<string, string> CreateProperties(OposInstallationData installationData, bool resetForceUpdate)
        {
            // Reject null here, because every line below reads from installationData.
            if(installationData == null)
            {
                throw new ArgumentNullException("installationData");
            }

            // Every key constant is distinct, so each Add below succeeds. Reusing a key would make
            // Dictionary.Add throw an ArgumentException. The values may be null when the source
            // fields are null.
            IDictionary<string, string> properties= new Dictionary<string, string>();

            // Dates are always written with the de-DE culture, for example "31.12.2024 13:45:00".
            // The reading side has to accept this format.
            properties.Add(new KeyValuePair<string, string>(_cKeyClientStartDate, installationData.ClientStartDate.ToString(CultureInfo.CreateSpecificCulture("de-DE"))));

            properties.Add(new KeyValuePair<string, string>(_cKeyConfigurationChangeDate, installationData.ConfigurationChangeDate.ToString(CultureInfo.CreateSpecificCulture("de-DE"))));

            properties.Add(new KeyValuePair<string, string>(_cKeySwVersionChangeDate, installationData.SwVersionChangeDate.ToString(CultureInfo.CreateSpecificCulture("de-DE"))));

            // String fields are stored unchanged, including null.
            properties.Add(new KeyValuePair<string, string>(_cKeySwVersion, installationData.SwVersion));

            properties.Add(new KeyValuePair<string, string>(_cKeyClassicGui, installationData.ClassicGui));

            properties.Add(new KeyValuePair<string, string>(_cKeyOsVersion, installationData.OsVersion));

            properties.Add(new KeyValuePair<string, string>(_cKeyCodingUnitName, installationData.CodingUnitName));

            properties.Add(new KeyValuePair<string, string>(_cKeyCodingUnitFirmwareVersion, installationData.CodingUnitFirmwareVersion));

            // The force-update key is written only when it is being reset, and then always as
            // false.ToString(), which is "False". When resetForceUpdate is false, the key is left
            // out entirely, so a stored true value is never written back from this object.
            if (resetForceUpdate) properties.Add(new KeyValuePair<string, string>(_cKeyForceSoftwareUpdate, false.ToString()));

            properties.Add(new KeyValuePair<string, string>(_cKeyUpdateUri, installationData.UpdateUri));

            properties.Add(new KeyValuePair<string, string>(_cKeySSL, installationData.SSL));

            properties.Add(new KeyValuePair<string, string>(_cKeyReservationClient, installationData.ReservationClient));

            properties.Add(new KeyValuePair<string, string>(_cKeyNewShoppingBasket, installationData.NewShoppingBasket));

            return properties;
        }

        /// <summary>
        /// Converts the data of the passed property collection into a POS installation data
        /// object.
        /// </summary>
        /// <param name="properties">The properties collection storing the installation data.</param>
        /// <returns>A newly created _POS_Installation_Data object storing the date of 'properties'.</returns>
        internal static OposInstallationData CreateOutOfProperties(IDictionary<string, string> properties)
        {
            // Reject null before any lookup. GetPropertyValue would throw as well, but this
            // reports it against this method's parameter.
            if(properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            // If parsing fails below, MinValue stays. The object is then still created with that
            // date instead of the read being rejected.
            DateTime clientStartDate = DateTime.MinValue;
            string clientStartDateAsString = GetPropertyValue(properties, _cKeyClientStartDate);

            // A missing or empty start date means no installation data was ever stored. Callers
            // must therefore expect null from this method, not an exception.
            if(String.IsNullOrEmpty(clientStartDateAsString))
            {
                // --- No installation data available.
                return null;
            }

            // Any parse error is swallowed, so malformed text gives DateTime.MinValue rather than
            // aborting the read.
            try
            {
                clientStartDate = FormatHelper.ParseDateTimeFromSupportedCultures(clientStartDateAsString);
            }
			catch
            {
				// does nothing
            }

            DateTime configurationChangeDate = DateTime.MinValue;
            string configurationChangeDateAsString = GetPropertyValue(properties, _cKeyConfigurationChangeDate);

            // Like the start date, the configuration change date is mandatory. Its absence returns
            // null, even if every other key is present.
            if(String.IsNullOrEmpty(configurationChangeDateAsString))
            {
                return null;
            }

            try
            {
                configurationChangeDate = FormatHelper.ParseDateTimeFromSupportedCultures(configurationChangeDateAsString);
            }
			catch
            {
				// does nothing
            }

            DateTime swVersionChangeDate = DateTime.MinValue;
            string swVersionChangeDateAsString = GetPropertyValue(properties, _cKeySwVersionChangeDate);
            // The software version change date is optional. When it is absent or empty, the date
            // stays DateTime.MinValue without discarding the data.
            if(!String.IsNullOrEmpty(swVersionChangeDateAsString))
            {
                try
                {
                    swVersionChangeDate = FormatHelper.ParseDateTimeFromSupportedCultures(swVersionChangeDateAsString);
                }
				catch
                {
					// does nothing
                }
            }

            String swVersion = GetPropertyValue(properties, _cKeySwVersion);
            String classicGui = GetPropertyValue(properties, _cKeyClassicGui);
            String osVersion = GetPropertyValue(properties, _cKeyOsVersion);
            String codingUnitName = GetPropertyValue(properties, _cKeyCodingUnitName);
            String codingUnitFirmwareVersion = GetPropertyValue(properties, _cKeyCodingUnitFirmwareVersion);
            string updateUri = GetPropertyValue(properties, _cKeyUpdateUri);
            string ssl = GetPropertyValue(properties, _cKeySSL);
            string reservationClient = GetPropertyValue(properties, _cKeyReservationClient);
            string newShoppingBasket = GetPropertyValue(properties, _cKeyNewShoppingBasket);

            // The string fields are passed through as read. Keys that are missing arrive here as
            // null.
            OposInstallationData retval= new OposInstallationData(clientStartDate,
                configurationChangeDate, swVersionChangeDate, 
                swVersion, classicGui, osVersion, codingUnitName,
                codingUnitFirmwareVersion, updateUri, ssl, reservationClient, newShoppingBasket);

            // The key is only present when CreateProperties ran with resetForceUpdate set. When it
            // is absent or empty, the property keeps its default of false.
            string forceSoftwareUpdateAsString = GetPropertyValue(properties, _cKeyForceSoftwareUpdate);
            if (!String.IsNullOrEmpty(forceSoftwareUpdateAsString))
            {
                // Only the text "True", in any letter case, sets the flag. Any other non-empty
                // value, for example "1" or "yes", gives false.
                retval.ForceSoftwareUpdate = forceSoftwareUpdateAsString.Equals(Boolean.TrueString, StringComparison.OrdinalIgnoreCase);
            }
            
            return retval;

		}

        /// <summary>
        /// Searches in the passed properties collection for the property with key 'key'
        /// and returns the property's value if such a property exists. Otherwise null
        /// will be returned.
        /// The collection's keys will be treated case-INSENSITIVELY,
        /// </summary>
        /// <param name="properties">The collection of key-value pairs where to search the desired key.</param>
        /// <param name="key">The key to search for.</param>
        /// <returns>The value corresponding to the passed property via 'key' if such a property exists in
        /// the collection 'properties'; otherwise null will be returned.</returns>
        private static String GetPropertyValue(IDictionary<string, string> properties, string key)
        {
            if(properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            // An empty key is rejected just like a null key, and both are reported as
            // ArgumentNullException.
            if(String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }

            String retval= null;

			// A linear scan is used so that keys match regardless of case, whatever comparer the
			// passed dictionary uses. If several keys differ only in case, the first one
			// enumerated wins, and that order is not guaranteed for a Dictionary.
			foreach(KeyValuePair<string, string> valuePair in properties)
			{
				if(key.Equals(valuePair.Key, StringComparison.OrdinalIgnoreCase))
				{
					retval= valuePair.Value;
					break;
				}
			}

            // Null means the key is absent. A key that is present with a null value also yields
            // null, so callers cannot tell the two apart.
            return retval;
        }

        #region IComparable implementation.

		/// <summary>
        /// Implements the interface method of the IComparable interface.
        /// Installation data is supposed to equal if the client start date,
        /// software version, classic GUI flag, OS version, coding unit name and firmware version,
        /// update URI, SSL, reservation client and new shopping basket flags are identical.
		/// </summary>
		/// <param name="obj">The object to compare to; must be of type OPOSInstallationData or
        /// a derived type otherwise the comparison will always fail.</param>
		/// <returns>0 if both objects equal resp. 1 if they don't; -1 if the passed object is null or of a
        /// forbidden type.</returns>
		public int CompareTo(object obj)
		{
			// Any object that is not an OposInstallationData, or a null argument, yields -1. That
			// makes the < operator true only for such an argument, because a real mismatch always
			// returns 1 and never -1.
			OposInstallationData dataB = obj as OposInstallationData;

			if(dataB == null)
			{
				// --- Bad usage or null argument.
				return -1;
			}

            // Only the start date and the string fields below decide the result.
            // ConfigurationChangeDate, SwVersionChangeDate and ForceSoftwareUpdate never take
            // part, so changing only those never counts as a change.
            if(dataB.ClientStartDate.Equals(_clientStartDate) == false) return 1;
            // A null value matches only a null value. So two separate instances that both lack a
            // field still compare as 0 for that field.
            // The comparison is ordinal and case-sensitive. For example, "1.2.3" and "1.2.3 "
            // differ, so any change in spelling or spacing counts as a new installation.
            if(String.Equals(dataB.SwVersion, _swVersion, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.ClassicGui, _classicGui, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.OsVersion, _osVersion, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.CodingUnitName, _codingUnitName, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.CodingUnitFirmwareVersion, _codingUnitFirmwareVersion, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.UpdateUri, _updateUri, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.SSL, _ssl, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.ReservationClient, _reservationClient, StringComparison.Ordinal) == false) return 1;
            if(String.Equals(dataB.NewShoppingBasket, _newShoppingBasket, StringComparison.Ordinal) == false) return 1;

			return 0;
		}

        /// <summary>
        /// We need to override Equals() in all classes implementing the IComparable interface
        /// and supporting the custom operators below.
        /// </summary>
        public override bool Equals(object obj)
		{
			// Only null and foreign types are filtered here. Everything else is decided by
			// CompareTo, so Equals inherits its rules, including how null fields match.
			if(obj == null)
			{
				return false;
			}
			if((obj as OposInstallationData) == null)
			{
				return false;
			}

			return CompareTo(obj)== 0;

		}

		// a < b //
		public static bool operator < (OposInstallationData objA, OposInstallationData objB) 
		{
			// Only objA is checked. A null objB reaches CompareTo and returns -1, so "a < null" is
			// true and "a > null" is false.
			if(objA == null)
			{
				throw  new ArgumentNullException("objA");
			}
			return objA.CompareTo(objB) < 0;
		}

		// a > b //
		public static bool operator > (OposInstallationData objA, OposInstallationData objB) 
		{
			if(objA == null)
			{
				throw  new ArgumentNullException("objA");
			}
			// CompareTo returns 1 for any difference, so "a > b" is true whenever the two differ
			// in a compared field, whichever side holds the larger value.
			return objA.CompareTo(objB) > 0;
		}
		
		/// <summary>
		/// Empirical operator method: objA == objB if they're the equal objects or they CompareTo to 0.
		/// </summary>
		/// <param name="objA">Compare this...</param>
		/// <param name="objB">... to this.</param>
		/// <returns>True if the objects are equal otherwise false.</returns>
		public static bool operator == (OposInstallationData objA, OposInstallationData objB) 
		{
			// Object.Equals returns true for the same reference or for two nulls, and false if
			// only one is null. Only after that does it call the Equals override. So a single
			// instance equals itself even when its fields are null.
			return Object.Equals(objA, objB);
		}

		/// <summary>
		/// Empirical operator method: objA != objB if they're not equal objects or they CompareTo NOT to 0.
		/// </summary>
		/// <param name="objA">Compare this...</param>
		/// <param name="objB">... to this.</param>
		/// <returns>False if the objects are equal otherwise true.</returns>
		public static bool operator != (OposInstallationData objA, OposInstallationData objB) 
		{
			// This is always the exact negation of the == operator above.
			return !Object.Equals(objA, objB);
		}

        /// <summary>
        /// We MUST overwrite it because we've overwritten Equals() - .NET documentation states so.
        /// </summary>
        public override int GetHashCode()
        {
            // This is the inherited hash from the base class, not one computed from the compared
            // fields.
            return base.GetHashCode();
        }

        #endregion
    }
}
