using System.Collections.Generic;
using System.Globalization;

namespace TorvoZo.ApplicationBase.GeoInfo
{
    /// <summary>
    /// A geo web API that finds the cities of a postcode and the postcodes of a city.
    /// </summary>
    public interface IGeoInfoProvider
    {
        List<GeoInfoResult> GetCity(string zip, string countryCode, CultureInfo cultureInfo, int timeout);

        List<GeoInfoResult> GetZip(string city, string countryCode, CultureInfo cultureInfo, int timeout);
    }
}
