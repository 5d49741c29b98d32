/*
 * Describes one contact as a serializable data object. It holds the ids (Id, TypeId, external,
 * source, master and corresponding ids), name fields, phone and mail details, consent flags,
 * expiration dates, and nested records for addresses, group memberships, identifications,
 * attributes, and customer, termination and blocking data. State sits in private fields or
 * auto-properties with plain getters and setters. The only derived values are ZipCode and City,
 * which read through the first entry of Addresses. The collection members are created with the
 * object and have no setters, so callers fill them in place. The constructor needs only the
 * contact type id; every other member is assigned afterwards.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Contacts
{
	#region class Contact
	[Serializable]
	public class Contact : BusinessEntity
	{
// ----- Attributes -------------------------------------------------
#region Attributes
		private bool _compressed;
		/// <summary>
		/// Non-nullable, so it stays Guid.Empty until a caller assigns an id.
		/// </summary>
		private Guid _id;
		private string _externalId;
		private string _abbreviation;
		private string _salutation;
		private string _phone;
		private string _mobilePhone;
		private string _fax;
		private string _email;
		private string _website;
		private string _title;
		private string _firstName;
		private string _additionalFirstName;
		private string _lastName;
		private string _additionalLastName;
		private string _middleName;
		/// <summary>
		/// These members are nullable, so an unset value stays distinct from a real one; for the
		/// flags, null differs from false.
		/// </summary>
		private GenderType? _gender;
		private Date? _birthDate;
		private CountryCode? _nationality;
		private LanguageCode? _languageCode;
		/// <summary>
		/// Lists are created here and never replaced in the shown code, so the list getters never
		/// return null and expose the list itself, not a copy.
		/// </summary>
		private List<Common.Identifications.Identification> _primaryIdentifications = new List<Common.Identifications.Identification>();
		private List<Common.Identifications.Identification> _secondaryIdentifications = new List<Common.Identifications.Identification>();
		private bool? _acceptsMailing;
		private bool? _acceptPersonalDataUsage;
		private bool? _acceptsSubmissionOfPersonalDataForThirdParties;
		private Date? _contactExpirationDate;
		private Date? _imageExpirationDate;
		private bool? _imageExists;
		private string _name;
		private string _additionalName;
		private string _description;
		private List<Address> _addresses = new List<Address>();
		private Guid? _correspondingContactId;
		private bool? _memberExists;
		private List<GroupInfo> _assignedGroups = new List<GroupInfo>();
		private List<GroupInfo> _ownedGroups = new List<GroupInfo>();
		/// <summary>
		/// Like the lists, the attribute collection is created with the object and has no setter;
		/// callers change it through the returned instance.
		/// </summary>
		private ObjectAttributesCollection _attributes = new ObjectAttributesCollection();
		private CustomerInfo _customerInfo;
		private TerminationInfo _terminationInfo;
		private string _iban;
		private string _uid;
		private string _legalIdentificationNumber;
		#endregion
// -------------------------------------- Attributes -----------------

// ----- Properties -------------------------------------------------
#region Properties
	public bool Compressed 
		{
			// Only code inside this class can change it, and nothing in the shown code does, so it
			// keeps its default of false.
			get { return _compressed; }
			private set { _compressed = value; }
		}

		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public String ExternalId
		{
			get { return _externalId; }
			set { _externalId = value; }
		}

		public string Abbreviation
		{
			get { return _abbreviation; }
			set { _abbreviation = value; }
		}

		public string Salutation
		{
			get { return _salutation; }
			set { _salutation = value; }
		}

		public string Phone
		{
			get { return _phone; }
			set { _phone = value; }
		}

		public string MobilePhone
		{
			get { return _mobilePhone; }
			set { _mobilePhone = value; }
		}

		public string Fax
		{
			get { return _fax; }
			set { _fax = value; }
		}

		public string Email
		{
			get { return _email; }
			set { _email = value; }
		}

		public string Website
		{
			get { return _website; }
			set { _website = value; }
		}

		/// <summary>
		/// Returns the live backing list; adding or removing addresses here also changes what
		/// ZipCode and City report, since both read index 0.
		/// </summary>
		public IList<Address> Addresses
		{
			get { return _addresses; }
		}

		public Guid? CorrespondingContactId
		{
			get { return _correspondingContactId; }
			set { _correspondingContactId = value; }
		}	

		public IList<GroupInfo> AssignedGroups
		{
			get { return _assignedGroups; }
		}

		public IList<GroupInfo> OwnedGroups
		{
			get { return _ownedGroups; }
		}

		public ObjectAttributesCollection Attributes
		{
			get { return _attributes; }
		}

		/// <summary>
		/// May be null when no customer data has been attached; the same holds for TerminationInfo
		/// and BlockingInfo.
		/// </summary>
		public CustomerInfo CustomerInfo
		{
			get { return _customerInfo; }
			set
			{ 
				_customerInfo = value;
			}
		}

		public TerminationInfo TerminationInfo
		{
			get { return _terminationInfo; }
			set
			{
				_terminationInfo = value;
			}
		}

		/// <summary>
		/// True, if the contact has been deleted, otherwise false.<br/>
		/// Null, if the information has not been loaded.<br/>
		/// </summary>
		public bool? Deleted { get; set; }

		/// <summary>
		/// The id of the external identification system.<br/>
		/// Null, if the contact belongs to the system itself.
		/// </summary>
		public Guid? SourceId { get; set; }
#endregion
// -------------------------------------- Properties -----------------

		public BlockingInfo BlockingInfo { get; set; }

		public DateTime? LastUpdateTimestamp { get; set; }

		public Guid? MasterId { get; set; }

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public string FirstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}

		public string AdditionalFirstName
		{
			get { return _additionalFirstName; }
			set { _additionalFirstName = value; }
		}

		public string LastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}

		public string AdditionalLastName
		{
			get { return _additionalLastName; }
			set { _additionalLastName = value; }
		}

		public string MiddleName
		{
			get { return _middleName; }
			set { _middleName = value; }
		}
		
		public GenderType? Gender
		{
			get { return _gender; }
			set { _gender = value; }
		}

		public Date? BirthDate
		{
			get { return _birthDate; }
			set { _birthDate = value; }
		}

		public CountryCode? Nationality
		{
			get { return _nationality; }
			set { _nationality = value; }
		}

		public LanguageCode? LanguageCode
		{
			get { return _languageCode; }
			set { _languageCode = value; }
		}

		public IList<Common.Identifications.Identification> PrimaryIdentifications
		{
			get { return _primaryIdentifications; }
		}

		public IList<Common.Identifications.Identification> SecondaryIdentifications
		{
			get { return _secondaryIdentifications; }
		}

		public bool? AcceptsMailing
		{
			get { return _acceptsMailing; }
			set { _acceptsMailing = value; }
		}

		public bool? AcceptPersonalDataUsage
		{
			get { return _acceptPersonalDataUsage; }
			set { _acceptPersonalDataUsage = value; }
		}

		public bool? AcceptsSubmissionOfPersonalDataForThirdParties
		{
			get { return _acceptsSubmissionOfPersonalDataForThirdParties; }
			set { _acceptsSubmissionOfPersonalDataForThirdParties = value; }
		}

		public Date? ContactExpirationDate
		{
			get { return _contactExpirationDate; }
			set { _contactExpirationDate = value; }
		}

		public Date? ImageExpirationDate
		{
			get { return _imageExpirationDate; }
			set { _imageExpirationDate = value; }
		}

		public bool? ImageExists
		{
			get { return _imageExists; }
			set
			{ 
				_imageExists = value;
			}
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string AdditionalName
		{
			get { return _additionalName; }
			set { _additionalName = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public bool? MemberExists
		{
			get { return _memberExists; }
			set
			{ 
				_memberExists = value;
			}
		}

		public string Iban
		{
			get { return _iban; }
			set
			{ 
				_iban = value;
			}
		}

		public string Uid
		{
			get { return _uid; }
			set
			{ 
				_uid = value;
			}
		}

		public string LegalIdentificationNumber
		{
			get { return _legalIdentificationNumber; }
			set
			{ 
				_legalIdentificationNumber = value;
			}
		}

		/// <summary>
		/// Set by the constructor but still publicly settable, so it can be changed later; it is
		/// separate from the nullable Type below, and nothing here keeps the two consistent.
		/// </summary>
		public Guid TypeId { get; set; }

		public ContactType? Type { get; set; }

		/// <summary>
		/// Derived from the first address only. With no addresses it returns String.Empty; with one
		/// address whose ZipCode is null it returns null, so callers must handle both.
		/// </summary>
		public string ZipCode
		{
			get
			{
				if (Addresses != null && Addresses.Count > 0)
				{
					return Addresses[0].ZipCode;
				}

				return String.Empty;
			}
		}

		/// <summary>
		/// Same rule as ZipCode: the first address's City, or String.Empty when the list is empty.
		/// </summary>
		public string City
		{
			get
			{
				if (Addresses != null && Addresses.Count > 0)
				{
					return Addresses[0].City;
				}

				return String.Empty;
			}
		}

		/// <summary>
		/// The contact type id is the only required input; base() runs the BusinessEntity setup
		/// first.
		/// </summary>
		public Contact(Guid typeId) : base()
		{
			TypeId = typeId;
		}
	}
	#endregion
}
