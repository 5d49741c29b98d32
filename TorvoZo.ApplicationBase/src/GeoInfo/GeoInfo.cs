/*
 * Looks up places by postal code or by city name through one shared provider and sorts the hits so
 * that favoured countries come first. GetCity and GetZip follow the same path: reject an empty
 * search term, fall back to the calling thread's UI culture, ask the provider, then sort the
 * returned list in place with a comparer built from the caller's favourite country codes. When the
 * provider returns nothing, the caller gets an empty list instead of null. GetFavouriteContryCodes
 * builds such a favourite list from a country code, either one that is given or the region part of
 * the UI culture's language tag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace TorvoZo.ApplicationBase.GeoInfo
{
    /// <summary>
    /// GeoInfo class.
    /// </summary>
    internal class GeoInfo
    {
        #region Static

        /// <summary>
        /// Static and created once, so every GetCity and GetZip call on this class goes through the
        /// same provider instance.
        /// </summary>
        private static IGeoInfoProvider geoInfoProvider = new GeoInfoProviderBing();

        /// <summary>
        /// Get city by zip.
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="countryCode"></param>
        /// <param name="culture"></param>
        /// <param name="favouriteCountries"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static List<GeoInfoResult> GetCity(string zip, string countryCode, CultureInfo culture, List<string> favouriteCountries, int timeout)
        {
            // A null or empty zip fails with ArgumentException before the provider is called; text
            // made only of whitespace still goes through.
            if (String.IsNullOrEmpty(zip))
            {
                throw new ArgumentException("zip");
            }

            //default culture is current ui culture
            var _culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // A supplied culture overrides the thread default and reaches the provider unchanged.
            if (culture != null)
            {
                _culture = culture;
            }

            // countryCode is passed on as given, including null or empty; favouriteCountries is
            // never sent to the provider and only decides the ordering below.
            var result = geoInfoProvider.GetCity(zip, countryCode, _culture, timeout);

            if (result != null)
            {
                // Sorts the provider's own list in place and returns that same object. With null
                // favouriteCountries every country ranks equally, and List.Sort is unstable, so
                // the provider's order is then not guaranteed to survive.
                result.Sort(new GeoInfoResultComparer(favouriteCountries));
                return result;
            }

            // A null provider result becomes an empty list, so callers can enumerate without a
            // null check.
            return new List<GeoInfoResult>();
        }

        /// <summary>
        /// Get zip by city.
        /// </summary>
        /// <param name="city"></param>
        /// <param name="countryCode"></param>
        /// <param name="culture"></param>
        /// <param name="favouriteCountries"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static List<GeoInfoResult> GetZip(string city, string countryCode, CultureInfo culture, List<string> favouriteCountries, int timeout)
        {
            // Same guard as GetCity, applied to the city name.
            if (String.IsNullOrEmpty(city))
            {
                throw new ArgumentException("city");
            }

            //default culture is current ui culture
            var _culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            if (culture != null)
            {
                _culture = culture;
            }

            // Same flow as GetCity; only the provider method differs.
            var result = geoInfoProvider.GetZip(city, countryCode, _culture, timeout);
            if (result != null)
            {
                result.Sort(new GeoInfoResultComparer(favouriteCountries));
                return result;
            }

            return new List<GeoInfoResult>();
        }

        /// <summary>
        /// Get favourite contries by culture.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetFavouriteContryCodes()
        {
            //default
            string ietfLanguageTag = Thread.CurrentThread.CurrentUICulture.IetfLanguageTag;
            // Stays empty when the tag has no region part, and the overload below maps that to an
            // empty favourite list.
            string countryCode = "";
            // Takes the second hyphen-separated token as the region: "de-AT" gives "AT" and
            // "en-US" gives "US", but "sr-Latn-RS" gives "Latn", which matches no branch.
            string[] tokens = ietfLanguageTag.Split('-');
            if (tokens.Length > 1)
            {
                countryCode = tokens[1];
            }

            return GetFavouriteContryCodes(countryCode);
        }

        /// <summary>
        /// Get favourite countries by country code.
        /// </summary>
        /// <param name="countryCode"></param>
        /// <returns></returns>
        public static List<string> GetFavouriteContryCodes(string countryCode)
        {
            // Codes are compared case-sensitively, so "at" matches nothing; any unlisted code,
            // null or empty gives an empty list.
            List<string> contyCodes = new List<string>();

            // Each of the four central European branches holds the same eleven codes, with the
            // given country first and a slightly different order after it. A code's position is
            // its sort rank in GeoInfoResultComparer, with index 0 first.
            if (countryCode == "AT")
            {
                contyCodes.Add("AT");
                contyCodes.Add("DE");
                contyCodes.Add("NL");
                contyCodes.Add("CH");
                contyCodes.Add("IT");
                contyCodes.Add("FR");
                contyCodes.Add("HU");
                contyCodes.Add("CZ");
                contyCodes.Add("SI");
                contyCodes.Add("SK");
                contyCodes.Add("BE");
            }
            else if (countryCode == "DE")
            {
                contyCodes.Add("DE");
                contyCodes.Add("NL");
                contyCodes.Add("AT");
                contyCodes.Add("CH");
                contyCodes.Add("IT");
                contyCodes.Add("FR");
                contyCodes.Add("HU");
                contyCodes.Add("CZ");
                contyCodes.Add("SI");
                contyCodes.Add("SK");
                contyCodes.Add("BE");
            }
            else if (countryCode == "CH")
            {
                contyCodes.Add("CH");
                contyCodes.Add("DE");
                contyCodes.Add("NL");
                contyCodes.Add("AT");
                contyCodes.Add("IT");
                contyCodes.Add("FR");
                contyCodes.Add("HU");
                contyCodes.Add("CZ");
                contyCodes.Add("SI");
                contyCodes.Add("SK");
                contyCodes.Add("BE");
            }
            else if (countryCode == "IT")
            {
                contyCodes.Add("IT");
                contyCodes.Add("DE");
                contyCodes.Add("NL");
                contyCodes.Add("CH");
                contyCodes.Add("AT");
                contyCodes.Add("FR");
                contyCodes.Add("HU");
                contyCodes.Add("CZ");
                contyCodes.Add("SI");
                contyCodes.Add("SK");
                contyCodes.Add("BE");
            }
            else if (countryCode == "RU")
            {
                // RU and JP list only themselves, so every other country ties for last place.
                contyCodes.Add("RU");
            }
            else if (countryCode == "JP")
            {
                contyCodes.Add("JP");
            }
            //default values nothing has to been added

            return contyCodes;
        }

        /// <summary>
        /// Geo info result comparer class.
        /// </summary>
        private class GeoInfoResultComparer : IComparer<GeoInfoResult>
        {
            #region Members

            /// <summary>
            /// Starts as an empty list, so a null constructor argument still gives a working
            /// comparer in which every result ranks equally.
            /// </summary>
            private List<string> _favouriteCountries = new List<string>();

            #endregion Members

            #region Constructors

            /// <summary>
            /// Geo info result comparer class.
            /// </summary>
            /// <param name="favouriteCountries"></param>
            public GeoInfoResultComparer(List<string> favouriteCountries)
            {
                if (favouriteCountries != null)
                {
                    // Keeps the caller's list itself, not a copy, so later changes the caller
                    // makes to it change this comparer's ranking.
                    _favouriteCountries = favouriteCountries;
                }
            }

            #endregion Constructors

            #region Interface IComparer<GeoInfoResult>

            /// <summary>
            /// Compare geo info results.
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public int Compare(GeoInfoResult x, GeoInfoResult y)
            {
                // 999 places a country that is missing from the list after every listed one, as
                // long as the list has fewer than 999 entries; two unlisted countries compare
                // equal. With the AT list, a DE result gets 1 and a US result gets 999, so DE
                // sorts first.
                int indexX = 999;
                int indexY = 999;

                // If a code appears twice in the list, IndexOf ranks it by its first position.
                if (_favouriteCountries.Contains(x.CountryCode))
                {
                    indexX = _favouriteCountries.IndexOf(x.CountryCode);
                }

                if (_favouriteCountries.Contains(y.CountryCode))
                {
                    indexY = _favouriteCountries.IndexOf(y.CountryCode);
                }

                // A lower index sorts earlier, so results come out in ascending favourite rank.
                return indexX.CompareTo(indexY);
            }

            #endregion Interface IComparer<GeoInfoResult>
        }

        #endregion Static
    }
}
