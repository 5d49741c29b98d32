using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// All specified search parameters must match for the contact.<br/>
	/// If any given value is null, the criteria will match for all available values.<br/>
	/// If one or more of the given values match, the contact will match.<br/>
	/// </summary>
	#region class ContactSearchCriteria
	public class ContactSearchCriteria
	{
		/// <summary>
		/// Paging request data is required.
		/// </summary>
		public ContactPagingRequestData PagingData { get; private set; }

		/// <summary>
		/// No summary like the other names; its matching rule is decided by the search code.
		/// </summary>
		public string AllNames { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to names.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to firstNames.
		/// </summary>
		public string FirstName { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to additionalFirstNames.
		/// </summary>
		public string AdditionalFirstName { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to lastNames.
		/// </summary>
		public string LastName { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to additionalLastNames.
		/// </summary>
		public string AdditionalLastName { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to email.
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to AddressLines.
		/// </summary>
		public string AddressLines { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to AddressCity.
		/// </summary>
		public string AddressCity { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to AddressZipCode.
		/// </summary>
		public string AddressZipCode { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to AddressRegion.
		/// </summary>
		public string AddressRegion { get; set; }

		/// <summary>
		/// If null, no restrictions are applied to AddressCountry.
		/// </summary>
		public CountryCode? AddressCountryCode { get; set; }

		/// <summary>
		/// External id of contact.
		/// </summary>
		public string ExternalContactId { get; set; }

		/// <summary>
		/// If not null, no contact of that identification system are applied to contacts.
		/// </summary>
		public Guid? SourceId { get; set; }

		/// <summary>
		/// One of the provided short names must match.<br/>
		/// If empty, no restrictions are applied to system origins.
		/// </summary>
		private List<string> _ownerShortNames = new List<string>();

		/// <summary>
		/// Getter only; an empty list applies no restriction on owner short names.
		/// </summary>
		public IList<string> OwnerShortNames
		{
			get { return _ownerShortNames; }
		}

		private List<Guid> _contactIds = new List<Guid>();
		/// <summary>
		/// One of the provided contact ids must match the specified contact id.<br/>
		/// If empty, search results are not restricted
		/// </summary>
		public IList<Guid> ContactIds
		{
			get { return _contactIds; }
		}

		private ObjectAttributesCollection _attributes = new ObjectAttributesCollection();
		/// <summary>
		/// A null assignment is ignored, so Attributes is never null.
		/// </summary>
		public ObjectAttributesCollection Attributes
		{
			get
			{
				return _attributes;
			}
			set
			{
				if (value != null)
				{
					_attributes = value;
				}
			}
		}

		/// <summary>
		/// A single attribute value to match, kept apart from the Attributes collection.
		/// </summary>
		public AttributeInstance ExactAttribute { get; set; }

		/// <summary>
		/// True to retrieve all contacts, including deleted contacts.<br/>
		/// False to retrieve non deleted contacts only.
		/// </summary>
		public bool IncludeDeletedContacts { get; set; }

		/// <summary>
		/// From and to bounds are separate nullable values; a null bound leaves that side open.
		/// </summary>
		public DateTime? ContractDateFrom { get; set; }

		public DateTime? ContractDateTo { get; set; }

		public DateTime? TerminationDateFrom { get; set; }

		public DateTime? TerminationDateTo { get; set; }

		public Date? BirthDateFrom { get; set; }

		public Date? BirthDateTo { get; set; }
	
		public CountryCode? Nationality { get; set; }

		public IdentificationSearchCriteria IdentificationSearchCriteria { get; set; }

		/// <summary>
		/// One of the provided contact group ids must match the specified contact group id.<br/>
		/// If empty, search results are not restricted
		/// </summary>
		private List<Guid> _groupIds = new List<Guid>();
		public IList<Guid> GroupIds
		{
			get { return _groupIds; }
		}

		private List<Guid> _groupOwnerIds = new List<Guid>();
		/// <summary>
		/// One of the provided contact group owner ids must match the specified contact group owner id.<br/>
		/// If empty, search results are not restricted
		/// </summary>
		public IList<Guid> GroupOwnerIds
		{
			get { return _groupOwnerIds; }
		}

		private List<Guid> _contactTypeIds = new List<Guid>();
		/// <summary>
		/// One of the provided contact type ids must match the specified contact type id.<br/>
		/// If empty, search results are not restricted
		/// </summary>
		public IList<Guid> ContactTypeIds
		{
			get { return _contactTypeIds; }
		}

		public bool? AcceptsMailing { get; set; }
		public bool? AcceptSubmissionOfPersonalDataToThirdParties { get; set; }
		public bool? AcceptPersonalDataUsage { get; set; }

		/// <summary>
		/// Throws ArgumentNullException when pagingRequest is null. PagingData cannot be replaced
		/// later.
		/// </summary>
		public ContactSearchCriteria(ContactPagingRequestData pagingRequest) 
			: base()
		{
			if (pagingRequest == null)
			{
				throw new ArgumentNullException("pagingRequest");
			}

			PagingData = pagingRequest;
		}

		/// <summary>
		/// Clears every filter but keeps PagingData. Lists get new instances, so references
		/// obtained earlier no longer affect this object.
		/// </summary>
		public void Reset()
		{
			AllNames = default;
			Name = default;
			FirstName = default;
			AdditionalFirstName = default; 
			LastName = default;
			AdditionalLastName = default;
			Email = default;
			AddressLines = default;
			AddressCity = default;
			AddressZipCode = default;
			AddressRegion = default;
			AddressCountryCode = default;
			ExternalContactId = default;
			SourceId = default;
			ExactAttribute = default;
			// default makes this false, so deleted contacts are excluded again.
			IncludeDeletedContacts = default;
			ContractDateFrom = default;
			ContractDateTo = default;
			TerminationDateFrom = default;
			TerminationDateTo = default;
			BirthDateFrom = default;
			BirthDateTo = default;
			Nationality = default;
			IdentificationSearchCriteria = default;
			AcceptsMailing = default;
			AcceptSubmissionOfPersonalDataToThirdParties = default;
			AcceptPersonalDataUsage = default;

			// Lists
			_ownerShortNames = new List<string>();
			_contactIds = new List<Guid>();
			_groupIds = new List<Guid>();
			_groupOwnerIds = new List<Guid>();
			_contactTypeIds = new List<Guid>();
			_attributes = new ObjectAttributesCollection();
		}
	}
	#endregion
}
