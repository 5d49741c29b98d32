/*
 * Defines the XML shapes that XmlSerializer reads geocode replies into: a ResultSet root with
 * Error, ErrorMessage and any number of Result elements, each holding quality, city, uzip, country
 * and countrycode. Elements missing from a reply leave their properties null.
 */
using System.Xml.Serialization;

namespace TorvoZo.ApplicationBase.GeoInfo
{
    [XmlRoot("ResultSet")]
    public class GeoInfoResultSet 
    {
        private string _error;
        private string _errorMessage;
        private GeoResultItem[] _geoResults;

        /// <summary>
        /// Kept as text; the provider accepts results only when this value is "0".
        /// </summary>
        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// XmlElement on the array maps each repeated Result element directly under ResultSet, with
        /// no wrapping element around them.
        /// </summary>
        [XmlElement("Result")]
        public GeoResultItem[] GeoResults
        {
            get { return _geoResults; }
            set { _geoResults = value; }
        }
        
    }

    
    [XmlRoot("Result")]
    public class GeoResultItem
    {
        private string _quality;
        private string _city;
        private string _mainCity;
        private string _uzip;
        private string _country;
        private string _countryCode;

        [XmlElement("quality")]
        public string Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        [XmlElement("city")]
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        /// <summary>
        /// With no attribute, the element name is the property name, MainCity, unlike the lowercase
        /// names of the other fields.
        /// </summary>
        public string MainCity
        {
            get { return _mainCity; }
            set { _mainCity = value; }
        }

        [XmlElement("uzip")]
        public string Uzip
        {
            get { return _uzip; }
            set { _uzip = value; }
        }

        [XmlElement("country")]
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }

        [XmlElement("countrycode")]
        public string CountryCode
        {
            get { return _countryCode; }
            set { _countryCode = value; }
        }
    }

}
