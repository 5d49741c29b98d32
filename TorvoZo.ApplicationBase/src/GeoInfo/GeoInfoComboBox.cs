/*
 * Fills its drop-down and auto-complete suggestions from a geo lookup each time it gains focus,
 * using the text of another control as the search term. GeoInfoType decides the direction: postal
 * codes for a city or cities for a postal code, both fetched through GeoInfo. Each hit is shown as
 * "value (Country)". On validation, the country in the trailing parentheses is reported through
 * OnCountryChanged if an earlier lookup stored it, and the parenthesised part is cut from the text
 * either way. A static name-to-code map, shared by all instances, links the lookup step to the
 * validation step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;

namespace TorvoZo.ApplicationBase.GeoInfo
{
    /// <summary>
    /// Geo info comboBox
    /// </summary>
    internal class GeoInfoComboBox : ComboBox
    {
        #region Enum

        /// <summary>
        /// geoinfo types enum.
        /// </summary>
        public enum GeoInfoTypes
        {
            /// <summary>
            /// zip code
            /// </summary>
            Zip,
            /// <summary>
            /// city
            /// </summary>
            City,
        }

        #endregion Enum

        #region Event

        /// <summary>
        /// Coutnry changed event. 
        /// </summary>
        public event CountryChanged OnCountryChanged;

        /// <summary>
        /// Country changed delegate.
        /// </summary>
        public delegate void CountryChanged(string country, string countryCode);

        #endregion Event

        #region Members

        /// <summary>
        /// Defaults to Zip, the first enum value: the box then offers postal codes found for the
        /// city typed in the search control.
        /// </summary>
        private GeoInfoTypes _geoInfoType;
        /// <summary>
        /// Supplies the search term read on Enter. It has no default and Enter reads its Text
        /// without a null check, so it must be assigned before the box can receive focus.
        /// </summary>
        private Control _searchCriteriaControl;
        /// <summary>
        /// Null by default, which sends no country filter with the lookup.
        /// </summary>
        private string _countryCode;
        /// <summary>
        /// Replaced in the constructor by a fixed list; GeoInfo uses it only to rank results.
        /// </summary>
        private List<string> _favouriteCountries = new List<string>();
        /// <summary>
        /// Captured once per instance from the UI culture of the thread that creates the box. There
        /// is no setter, so later culture changes on that thread do not reach this box.
        /// </summary>
        private CultureInfo _cultureInfo = Thread.CurrentThread.CurrentUICulture;
        /// <summary>
        /// Milliseconds handed to the provider. With 0, the Bing provider calls synchronously
        /// without its own wait limit.
        /// </summary>
        private int _timeout = 2000;
        /// <summary>
        /// Maps the country names shown in items to their codes. It is static, so every box reads
        /// from and adds to the same map, and entries are never removed.
        /// </summary>
        private static Dictionary<string, string> countryCodes = new Dictionary<string, string>();

        #endregion Members

        #region Constructors

        /// <summary>
        /// Geo info ComboBox.
        /// </summary>
        public GeoInfoComboBox()
        {
            // Auto-complete is configured on HandleCreated, so the settings are applied again
            // whenever the window handle is recreated.
            this.HandleCreated += new EventHandler(GeoInfoComboBox_HandleCreated);
            this.Enter += new EventHandler(GeoInfoComboBox_Enter);
            this.Validated += new EventHandler(GeoInfoComboBox_Validated);

            // Overwrites the field's empty list with the same eleven codes, in the same order,
            // that GeoInfo.GetFavouriteContryCodes("AT") returns.
            _favouriteCountries = new List<string>()
            {
                "AT",
                "DE",
                "NL",
                "CH",
                "IT",
                "FR",
                "HU",
                "CZ",
                "SI",
                "SK",
                "BE"
            };
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Get or set geo info type.
        /// </summary>
        public GeoInfoTypes GeoInfoType
        {
            get
            {
                return _geoInfoType;
            }
            set
            {
                _geoInfoType = value;
            }
        }

        /// <summary>
        /// Set or get search criteria control.
        /// </summary>
        public Control SearchCriteriaControl
        {
            get
            {
                return _searchCriteriaControl;
            }
            set
            {
                _searchCriteriaControl = value;
            }
        }

        /// <summary>
        /// Set or get favourite countries.
        /// </summary>
        public List<string> FavoriteCountries
        {
            get
            {
                return _favouriteCountries;
            }
            set
            {
                // Null is accepted here; the comparer then ranks every country equally.
                _favouriteCountries = value;
            }
        }

        /// <summary>
        /// Get culture info.
        /// </summary>
        public CultureInfo CultureInfo
        {
            get
            {
                return _cultureInfo;
            }
        }

        /// <summary>
        /// Set or get timeout.
        /// </summary>
        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the ISO 3166-1 alpha-2 country code by which to filter results.
        /// </summary>
        public string CountryCode
        {
            get
            {
                return _countryCode;
            }
            set
            {
                // Used as the provider's country filter on the next Enter; null or empty sends no
                // filter.
                _countryCode = value;
            }
        }


        #endregion Properties

        #region Event Handling

        void GeoInfoComboBox_HandleCreated(object sender, EventArgs e)
        {
            this.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            // CustomSource makes auto-complete draw on AutoCompleteCustomSource, which Enter
            // refills.
            this.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// Runs after the text has been validated. Example: "1010 (Austria)" gives openingIndex 5
        /// and closingIndex 13, so the country is "Austria". If Austria is in the map, the event
        /// fires with its code, and the text becomes "1010".
        /// </summary>
        void GeoInfoComboBox_Validated(object sender, EventArgs e)
        {
            //check for country
            int openingIndex = this.Text.LastIndexOf("(");
            // Only the last "(" counts, so parentheses earlier in the value stay in the text.
            if (openingIndex > -1)
            {
                //split country and zip
                try
                {
                    int closingIndex = this.Text.LastIndexOf(")");
                    // When the last ")" comes before the last "(", no event fires, but the text is
                    // still cut at "(" below.
                    if (closingIndex > openingIndex)
                    {
                        string country = this.Text.Substring(openingIndex + 1, closingIndex - openingIndex - 1);
                        // Names that no lookup has stored fire nothing, so OnCountryChanged
                        // reports only codes that came back in results.
                        if (countryCodes.ContainsKey(country))
                        {
                            string countryCode = countryCodes[country];
                            // Null when nobody has subscribed.
                            if (OnCountryChanged != null)
                            {
                                OnCountryChanged(country, countryCode);
                            }
                        }
                    }
                    // openingIndex - 1 also drops the space before "(". Text that begins with "(" gives
                    // -1 here, throws, and the catch leaves the text unchanged.
                    this.Text = this.Text.Substring(0, openingIndex - 1);
                }
                catch { }
            }
        }

        /// <summary>
        /// On each focus entry, the old items and suggestions are discarded and a new blocking
        /// lookup runs on the UI thread; the provider's waits use Timeout.
        /// </summary>
        void GeoInfoComboBox_Enter(object sender, EventArgs e)
        {
            this.Items.Clear();
            this.AutoCompleteCustomSource.Clear();

            // An empty search control leaves both lists empty, and the box keeps whatever text it
            // already has.
            if (!String.IsNullOrEmpty(_searchCriteriaControl.Text))
            {
                List<GeoInfoResult> geoInfoResults = new List<GeoInfoResult>();
                // Zip mode looks up postal codes for the city in the search control; City mode
                // looks up cities for a postal code.
                if (_geoInfoType == GeoInfoTypes.Zip)
                {
                    geoInfoResults = GeoInfo.GetZip(_searchCriteriaControl.Text, _countryCode, _cultureInfo, _favouriteCountries, _timeout);
                }
                else
                {
                    geoInfoResults = GeoInfo.GetCity(_searchCriteriaControl.Text, _countryCode, _cultureInfo, _favouriteCountries, _timeout);
                }

                foreach (GeoInfoResult geoInfoResult in geoInfoResults)
                {
                    string value = null;
                    if (_geoInfoType == GeoInfoTypes.Zip)
                    {
                        value = geoInfoResult.Zip;
                    }
                    else
                    {
                        value = geoInfoResult.City;
                    }
                    // Hits without the wanted field are skipped and add nothing to the box or the
                    // map.
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Validated parses this "value (Country)" format back, so any change here
                        // must be matched there.
                        this.AutoCompleteCustomSource.Add(value + " (" + geoInfoResult.Country + ")");
                        this.Items.Add(value + " (" + geoInfoResult.Country + ")");

                        // The first code stored for a name wins; a later result with the same name
                        // and a different code leaves the map unchanged.
                        if (!countryCodes.ContainsKey(geoInfoResult.Country))
                        {
                            countryCodes.Add(geoInfoResult.Country, geoInfoResult.CountryCode);
                        }
                    }
                }
            }

            // Only an empty box is prefilled, using the first item, which is the highest-ranked
            // hit; text the user already has is kept.
            if (this.Items.Count > 0 && String.IsNullOrEmpty(this.Text))
            {
                this.Text = this.Items[0] as String;
            }
        }

        #endregion Event Handling
    }
}
