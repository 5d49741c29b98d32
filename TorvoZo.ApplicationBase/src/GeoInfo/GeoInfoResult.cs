/*
 * Holds one lookup result (zip, city, country and country code), set once in the constructor and
 * exposed through read-only properties. GeoInfoProviderYahoo fills it from each reply item, so any
 * field may be null when the reply lacked it.
 */
#region usings


#endregion usings

namespace TorvoZo.ApplicationBase.GeoInfo
{
    public class GeoInfoResult
    {
        #region private

        private string _zip;
        private string _city;
        private string _country;
        private string _countryCode;

        #endregion private

        #region properties

        public string Zip { get { return _zip; } }
        public string City { get { return _city; } }
        public string Country { get { return _country; } }
        public string CountryCode { get { return _countryCode; } }

        #endregion properties

        #region constructors

        public GeoInfoResult(string zip, string city, string country, string countryCode)
        {
            _zip = zip;
            _city = city;
            _country = country;
            _countryCode = countryCode;
        }

        #endregion constructors
    }
}
