using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Postal address entity that raises a change notification for each property it sets.
    /// </summary>
    [Serializable()]
    public class Address : BusinessEntity
    {
        private long _position;
        private string _address1stLine;
        private string _address2ndLine;
        private string _address3rdLine;
        private string _address4thLine;
        private string _city;
        private string _zipCode;
        private CountryCode? _countryCode;
        private string _regionName;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public Guid Id
        {
            get { return _id; }
            set
            {
                // Id and Position and CountryCode notify only on a real change, while the string
                // properties notify on every assignment, even when the value is the same.
                if (Object.Equals(this._id, value))
                    return;

                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public long Position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// Gets or sets the first address line.
        /// </summary>
        /// <value>The first address line.</value>
        public string Address1stLine
        {
            get
            {
                return _address1stLine;
            }
            set
            {
                _address1stLine = value;
                OnPropertyChanged("Address1stLine");
            }
        }

        /// <summary>
        /// Gets or sets the second address line.
        /// </summary>
        /// <value>The second address line.</value>
        public string Address2ndLine
        {
            get
            {
                return _address2ndLine;
            }
            set
            {
                _address2ndLine = value;
                OnPropertyChanged("Address2ndLine");
            }
        }

        /// <summary>
        /// Gets or sets the third address line.
        /// </summary>
        /// <value>The third address line.</value>
        public string Address3rdLine
        {
            get
            {
                return _address3rdLine;
            }
            set
            {
                _address3rdLine = value;
                OnPropertyChanged("Address3rdLine");
            }
        }

        /// <summary>
        /// Gets or sets the fourth address line.
        /// </summary>
        /// <value>The fourth address line.</value>
        public string Address4thLine
        {
            get
            {
                return _address4thLine;
            }
            set
            {
                _address4thLine = value;
                OnPropertyChanged("Address4thLine");
            }
        }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>The city.</value>
        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
                OnPropertyChanged("City");
            }
        }

        /// <summary>
        /// Gets or sets the zip code.
        /// </summary>
        /// <value>The zip code.</value>
        public string ZipCode
        {
            get
            {
                return _zipCode;
            }
            set
            {
                _zipCode = value;
                OnPropertyChanged("ZipCode");
            }
        }

        /// <summary>
        /// Gets or sets the country code.
        /// </summary>
        /// <value>The country code.</value>
        public CountryCode? CountryCode
        {
            get
            {
                return _countryCode;
            }
            set
            {
                if (_countryCode != value)
                {
                    _countryCode = value;
                    OnPropertyChanged("CountryCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the region name.
        /// </summary>
        /// <value>The region name.</value>
        public string RegionName
        {
            get
            {
                return _regionName;
            }
            set
            {
                _regionName = value;
                OnPropertyChanged("RegionName");
            }
        }

        /// <summary>
        /// Defaults to Guid.Empty until a constructor or the setter assigns it.
        /// </summary>
        private Guid _id = Guid.Empty;

        /// <summary>
        /// Initializes a minimal instance of the <see cref="Address"/> class.
        /// </summary>
        /// <param name="id">The Id of the record.</param>
        /// <param name="city">The city.</param>
        /// <param name="zipCode">The ZIP code.</param>
        /// <param name="address1stLine">The address1st line.</param>
        public Address(Guid id, string city, string zipCode, string address1stLine)
        {
            _id = id;
            _address1stLine = address1stLine;
            _city = city;
            _zipCode = zipCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Address"/> class.
        /// </summary>
        /// <param name="id">The Id of the record.</param>
        /// <param name="city">The city.</param>
        /// <param name="zipCode">The ZIP code.</param>
        /// <param name="address1stLine">The address1st line.</param>
        /// <param name="address2ndLine">The address2nd line.</param>
        /// <param name="address3rdLine">The address3rd line.</param>
        /// <param name="address4thLine">The address4th line.</param>
        /// <param name="countryCode">The country code.</param>
        /// <param name="regionName">Name of the region.</param>
        /// <param name="position">The position.</param>
        public Address(Guid id, string city, string zipCode, string address1stLine,
                            string address2ndLine, string address3rdLine, string address4thLine,
                            CountryCode? countryCode, string regionName, long position)
            : this(id, city, zipCode, address1stLine)
        {
            _position = position;
            _address2ndLine = address2ndLine;
            _address3rdLine = address3rdLine;
            _address4thLine = address4thLine;
            _countryCode = countryCode;
            _regionName = regionName;
        }

        public Address()
        {
        }

        /// <summary>
        /// Gets whether Address is empty.
        /// </summary>
        /// <returns>True if the address is empty, otherwise false.</returns>
        public bool IsEmpty()
        {
            return (string.IsNullOrEmpty(_address1stLine)
                    && string.IsNullOrEmpty(_address2ndLine)
                    && string.IsNullOrEmpty(_address3rdLine)
                    && string.IsNullOrEmpty(_address4thLine)
                    && string.IsNullOrEmpty(_city)
                    && !_countryCode.HasValue
                    && _position == 0
                    && string.IsNullOrEmpty(_regionName)
                    && string.IsNullOrEmpty(_zipCode));
        }
    }
}
