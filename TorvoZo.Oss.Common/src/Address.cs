using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Represents an address of a BusinessEntity.
	/// </summary>
	[Serializable]
	public class Address : BusinessEntity
	{
		private Guid _id = Guid.Empty;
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
		/// Builds a new instance of this class with the id, city, zip code and first address line.
		/// </summary>
		public Address(
			Guid id, 
			string city, 
			string zipCode, 
			string address1stLine)
		{
			// The short constructor leaves position at 0 and the country code null, which IsEmpty
			// reads as unset.
			_id = id;
			_address1stLine = address1stLine;
			_city = city;
			_zipCode = zipCode;
		}

		/// <summary>
		/// Builds a new instance of this class, all values given.
		/// </summary>
		public Address(
			Guid id, 
			string city, 
			string zipCode, 
			string address1stLine, 
			string address2ndLine, 
			string address3rdLine, 
			string address4thLine, 
			CountryCode? countryCode, 
			string regionName, 
			long position)
			: this(id, city, zipCode, address1stLine)
		{
			_position = position;
			_address2ndLine = address2ndLine;
			_address3rdLine = address3rdLine;
			_address4thLine = address4thLine;
			_countryCode = countryCode;
			_regionName = regionName;
		}


		/// <summary>
		/// Builds a new, empty instance of this class.
		/// </summary>
		public Address()
		{ }

		#region BusinessEntity
		/// <summary>
		/// Gets the id.
		/// </summary>
		public Guid Id
		{
			get { return _id; }
			set
			{
				// Property-changed notification fires only when the id actually differs, so
				// assigning the same Guid raises no event.
				if (!Object.Equals(_id, value))
				{
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the position.
		/// </summary>
		public long Position
		{
			get { return _position; }
			set
			{
				// Position is compared before assigning, so only a real change raises the
				// notification.
				if (_position != value)
				{
					_position = value;
					OnPropertyChanged("Position");
				}
			}
		}

		/// <summary>
		/// Gets the address' line 1.
		/// </summary>
		public string Address1stLine
		{
			get { return _address1stLine; }
			set
			{
				// String setters notify on every assignment, even when the new value equals the
				// old one.
				_address1stLine = value;
				OnPropertyChanged("Address1stLine");
			}
		}

		/// <summary>
		/// Gets the address' line 2.
		/// </summary>
		public string Address2ndLine
		{
			get { return _address2ndLine; }
			set
			{
				_address2ndLine = value;
				OnPropertyChanged("Address2ndLine");
			}
		}

		/// <summary>
		/// Gets the address' line 3.
		/// </summary>
		public string Address3rdLine
		{
			get { return _address3rdLine; }
			set
			{
				_address3rdLine = value;
				OnPropertyChanged("Address3rdLine");
			}
		}

		/// <summary>
		/// Gets the address' line 4.
		/// </summary>
		public string Address4thLine
		{
			get { return _address4thLine; }
			set
			{
				_address4thLine = value;
				OnPropertyChanged("Address4thLine");
			}
		}

		/// <summary>
		/// Gets the city.
		/// </summary>
		public string City
		{ 
			get { return _city; }
			set
			{
				_city = value;
				OnPropertyChanged("City");
			}
		}

		/// <summary>
		/// Gets the zip code.
		/// </summary>
		public string ZipCode
		{
			get { return _zipCode; }
			set
			{
				_zipCode = value;
				OnPropertyChanged("ZipCode");
			}
		}

		/// <summary>
		/// Gets the country code.
		/// </summary>
		public CountryCode? CountryCode
		{ 
			get { return _countryCode; }
			set
			{
				// Nullable.Equals treats two nulls as equal and a null against a value as
				// different, so clearing an already empty country code raises no event.
				if (!Nullable.Equals(_countryCode, value))
				{
					_countryCode = value;
					OnPropertyChanged("CountryCode");
				}
			}
		}

		/// <summary>
		/// Gets the region name.
		/// </summary>
		public string RegionName
		{ 
			get { return _regionName; }
			set
			{
				_regionName = value;
				OnPropertyChanged("RegionName");
			}
		}

		/// <summary>
		/// Indicates whether this is an empty address or not.
		/// </summary>
		public bool IsEmpty()
		{
			// Position counts here: an address with every text field empty but a non-zero position
			// is not empty. Empty strings and nulls are treated alike.
			return
				string.IsNullOrEmpty(_address1stLine) &&
				string.IsNullOrEmpty(_address2ndLine) &&
				string.IsNullOrEmpty(_address3rdLine) &&
				string.IsNullOrEmpty(_address4thLine) &&
				string.IsNullOrEmpty(_city) &&
				!_countryCode.HasValue &&
				_position == 0 &&
				string.IsNullOrEmpty(_regionName) &&
				string.IsNullOrEmpty(_zipCode);
		}
	}
}
