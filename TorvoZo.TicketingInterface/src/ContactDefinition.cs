using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// ContactDefinition class represents personal data of a contact.
	/// </summary>
	[Serializable]
	public class ContactDefinition
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="definitionNumber">special identification number</param>
		public ContactDefinition( string definitionNumber )
		{
			// An empty number is rejected too, although the exception type reports it as null.
			if( string.IsNullOrEmpty( definitionNumber ) )
			{
				throw new ArgumentNullException( "definitionNumber" );
			}

			// The definition number cannot be changed later; every other field is settable.
			_definitionNumber = definitionNumber;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private ContactDefinition()
		{
		}

		/// <summary>
		/// Sequence number.
		/// </summary>
		private int _sequenceNumber;

		/// <summary>
		/// Identification number.
		/// </summary>
		private string _definitionNumber;
		
		/// <summary>
		/// FirstName.
		/// </summary>
		private string _firstName;

		/// <summary>
		/// LastName.
		/// </summary>
		private string _lastName;

		/// <summary>
		/// Birthdate.
		/// </summary>
		private Date? _birthdate;

		/// <summary>
		/// Gender.
		/// </summary>
		private GenderType? _gender;

		/// <summary>
		/// Phone.
		/// </summary>
		private string _phone;

		/// <summary>
		/// Email.
		/// </summary>
		private string _email;

		/// <summary>
		/// Salutation.
		/// </summary>
		private string _salutation;

		/// <summary>
		/// AddressLine.
		/// </summary>
		private string _addressLine;

		/// <summary>
		/// City.
		/// </summary>
		private string _city;

		/// <summary>
		/// ZipCode.
		/// </summary>
		private string _zipCode;

		/// <summary>
		/// CountryCode.
		/// </summary>
		private CountryCode? _countryCode;

		/// <summary>
		/// RegionName.
		/// </summary>
		private string _regionName;

		/// <summary>
		/// ContactDefinition's SequenceNumber.
		/// </summary>
		public int SequenceNumber
		{
			// The sequence number defaults to 0 and is never assigned here; callers set it.
			get{ return _sequenceNumber; }
			set{ _sequenceNumber = value; }
		}

		/// <summary>
		/// ContactDefinition's DefinitionNumber.
		/// </summary>
		public string DefinitionNumber
		{
			get{ return _definitionNumber; }
		}

		/// <summary>
		/// ContactDefinition's FirstName.
		/// </summary>
		public string FirstName
		{
			get{ return _firstName; }
			set{ _firstName = value; }
		}

		/// <summary>
		/// ContactDefinition's LastName.
		/// </summary>
		public string LastName
		{
			get{ return _lastName; }
			set{ _lastName = value; }
		}

		/// <summary>
		/// ContactDefinition's Birthdate.
		/// </summary>
		public Date? Birthdate
		{
			// Nullable fields such as birthdate, gender and country code stay null when unset,
			// which is different from a default value.
			get{ return _birthdate; }
			set{ _birthdate = value; }
		}

		/// <summary>
		/// ContactDefinition's Gender.
		/// </summary>
		public GenderType? Gender
		{
			get{ return _gender; }
			set{ _gender = value; }
		}

		/// <summary>
		/// ContactDefinition's Phone.
		/// </summary>
		public string Phone
		{
			get{ return _phone; }
			set{ _phone = value; }
		}

		/// <summary>
		/// ContactDefinition's Email.
		/// </summary>
		public string Email
		{
			get{ return _email; }
			set{ _email = value; }
		}

		/// <summary>
		/// ContactDefinition's Salutation.
		/// </summary>
		public string Salutation
		{
			get{ return _salutation; }
			set{ _salutation = value; }
		}

		/// <summary>
		/// ContactDefinition's AddressLine.
		/// </summary>
		public string AddressLine
		{
			get{ return _addressLine; }
			set{ _addressLine = value; }
		}

		/// <summary>
		/// ContactDefinition's City.
		/// </summary>
		public string City
		{
			get{ return _city; }
			set{ _city = value; }
		}

		/// <summary>
		/// ContactDefinition's ZipCode.
		/// </summary>
		public string ZipCode
		{
			get{ return _zipCode; }
			set{ _zipCode = value; }
		}

		/// <summary>
		/// ContactDefinition's CountryCode.
		/// </summary>
		public CountryCode? CountryCode
		{
			get{ return _countryCode; }
			set{ _countryCode = value; }
		}

		/// <summary>
		/// ContactDefinition's RegionName.
		/// </summary>
		public string RegionName
		{
			get{ return _regionName; }
			set{ _regionName = value; }
		}

		/// <summary>
		/// ContactDefinition's PhotoDefinition.
		/// </summary>
		public PhotoDefinition PhotoDefinition
		{
			// The photo is held by reference, so changes made through it are shared with every
			// holder.
			get{ return _photoDefinition; }
			set{ _photoDefinition = value; }
		}

		private PhotoDefinition _photoDefinition; 
	}
}
