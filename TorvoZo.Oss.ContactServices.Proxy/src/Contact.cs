using System.Linq;

namespace TorvoZo.Oss.ContactServices.Proxy
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
	public class Contact {
		private string idField;
		
		private string externalContactIdField;
		
		private string abbreviationField;
		
		private string salutationField;
		
		private string phoneField;
		
		private string mobilePhoneField;
		
		private string faxField;
		
		private string emailField;
		
		private string webSiteField;
		
		private string[] addressIdsField;
		
		private string correspondingContactIdField;
		
		private GroupInfo[] assignedGroupsField;
		
		private GroupInfo[] ownedGroupsField;
		
		private ContactAttribute[] attributesField;
		
		private CustomerInfo customerInfoField;
		
		private TerminationInfo terminationInfoField;
		
		private bool deletedField;
		
		private bool deletedFieldSpecified;
		
		private string sourceIdField;
		
		private BlockingInfo blockingInfoField;
		
		private System.DateTime lastUpdateField;
		
		private bool lastUpdateFieldSpecified;
		
		private string masterIdField;
		
		private string titleField;
		
		private string firstNameField;
		
		private string additionalFirstNameField;
		
		private string lastNameField;
		
		private string additionalLastNameField;
		
		private string middleNameField;
		
		private GenderTypeEnum genderField;
		
		private bool genderFieldSpecified;
		
		private System.DateTime birthDateField;
		
		private bool birthDateFieldSpecified;
		
		private CountryCodeEnum nationalityField;
		
		private bool nationalityFieldSpecified;
		
		private LanguageCodeEnum languageField;
		
		private bool languageFieldSpecified;
		
		private Identification[] primaryIdentificationsField;
		
		private Identification[] secondaryIdentificationsField;
		
		private bool acceptsMailingField;
		
		private bool acceptsMailingFieldSpecified;
		
		private bool acceptPersonalDataUsageField;
		
		private bool acceptPersonalDataUsageFieldSpecified;
		
		private bool acceptSubmissionOfPersonalDataToThirdPartiesField;
		
		private bool acceptSubmissionOfPersonalDataToThirdPartiesFieldSpecified;
		
		private System.DateTime contactExpirationDateField;
		
		private bool contactExpirationDateFieldSpecified;
		
		private System.DateTime imageExpirationDateField;
		
		private bool imageExpirationDateFieldSpecified;
		
		private bool imageExistsField;
		
		private bool imageExistsFieldSpecified;
		
		private string nameField;
		
		private string additionalNameField;
		
		private string descriptionField;
		
		private bool memberExistsField;
		
		private bool memberExistsFieldSpecified;
		
		private string ibanField;
		
		private string uIDField;
		
		private string legalIdentificationNumberField;
		
		private string typeIdField;
		
		private ContactTypeEnum typeField;
		
		private bool typeFieldSpecified;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string Id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string externalContactId {
			get {
				return this.externalContactIdField;
			}
			set {
				this.externalContactIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string Abbreviation {
			get {
				return this.abbreviationField;
			}
			set {
				this.abbreviationField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public string Salutation {
			get {
				return this.salutationField;
			}
			set {
				this.salutationField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public string Phone {
			get {
				return this.phoneField;
			}
			set {
				this.phoneField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=5)]
		public string MobilePhone {
			get {
				return this.mobilePhoneField;
			}
			set {
				this.mobilePhoneField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=6)]
		public string Fax {
			get {
				return this.faxField;
			}
			set {
				this.faxField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=7)]
		public string Email {
			get {
				return this.emailField;
			}
			set {
				this.emailField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=8)]
		public string WebSite {
			get {
				return this.webSiteField;
			}
			set {
				this.webSiteField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order=9)]
		[System.Xml.Serialization.XmlArrayItemAttribute("addressId", IsNullable=false)]
		public string[] AddressIds {
			get {
				return this.addressIdsField;
			}
			set {
				this.addressIdsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=10)]
		public string CorrespondingContactId {
			get {
				return this.correspondingContactIdField;
			}
			set {
				this.correspondingContactIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order=11)]
		[System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
		public GroupInfo[] AssignedGroups {
			get {
				return this.assignedGroupsField;
			}
			set {
				this.assignedGroupsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order=12)]
		[System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
		public GroupInfo[] OwnedGroups {
			get {
				return this.ownedGroupsField;
			}
			set {
				this.ownedGroupsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order=13)]
		[System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
		public ContactAttribute[] Attributes {
			get {
				return this.attributesField;
			}
			set {
				this.attributesField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=14)]
		public CustomerInfo CustomerInfo {
			get {
				return this.customerInfoField;
			}
			set {
				this.customerInfoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=15)]
		public TerminationInfo TerminationInfo {
			get {
				return this.terminationInfoField;
			}
			set {
				this.terminationInfoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=16)]
		public bool Deleted {
			get {
				return this.deletedField;
			}
			set {
				this.deletedField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DeletedSpecified {
			get {
				return this.deletedFieldSpecified;
			}
			set {
				this.deletedFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=17)]
		public string SourceId {
			get {
				return this.sourceIdField;
			}
			set {
				this.sourceIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=18)]
		public BlockingInfo BlockingInfo {
			get {
				return this.blockingInfoField;
			}
			set {
				this.blockingInfoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=19)]
		public System.DateTime LastUpdate {
			get {
				return this.lastUpdateField;
			}
			set {
				this.lastUpdateField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LastUpdateSpecified {
			get {
				return this.lastUpdateFieldSpecified;
			}
			set {
				this.lastUpdateFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=20)]
		public string MasterId {
			get {
				return this.masterIdField;
			}
			set {
				this.masterIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=21)]
		public string Title {
			get {
				return this.titleField;
			}
			set {
				this.titleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=22)]
		public string FirstName {
			get {
				return this.firstNameField;
			}
			set {
				this.firstNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=23)]
		public string AdditionalFirstName {
			get {
				return this.additionalFirstNameField;
			}
			set {
				this.additionalFirstNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=24)]
		public string LastName {
			get {
				return this.lastNameField;
			}
			set {
				this.lastNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=25)]
		public string AdditionalLastName {
			get {
				return this.additionalLastNameField;
			}
			set {
				this.additionalLastNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=26)]
		public string MiddleName {
			get {
				return this.middleNameField;
			}
			set {
				this.middleNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=27)]
		public GenderTypeEnum Gender {
			get {
				return this.genderField;
			}
			set {
				this.genderField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GenderSpecified {
			get {
				return this.genderFieldSpecified;
			}
			set {
				this.genderFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=28)]
		public System.DateTime BirthDate {
			get {
				return this.birthDateField;
			}
			set {
				this.birthDateField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool BirthDateSpecified {
			get {
				return this.birthDateFieldSpecified;
			}
			set {
				this.birthDateFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=29)]
		public CountryCodeEnum Nationality {
			get {
				return this.nationalityField;
			}
			set {
				this.nationalityField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool NationalitySpecified {
			get {
				return this.nationalityFieldSpecified;
			}
			set {
				this.nationalityFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=30)]
		public LanguageCodeEnum Language {
			get {
				return this.languageField;
			}
			set {
				this.languageField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LanguageSpecified {
			get {
				return this.languageFieldSpecified;
			}
			set {
				this.languageFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order=31)]
		[System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
		public Identification[] PrimaryIdentifications {
			get {
				return this.primaryIdentificationsField;
			}
			set {
				this.primaryIdentificationsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order=32)]
		[System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
		public Identification[] SecondaryIdentifications {
			get {
				return this.secondaryIdentificationsField;
			}
			set {
				this.secondaryIdentificationsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=33)]
		public bool AcceptsMailing {
			get {
				return this.acceptsMailingField;
			}
			set {
				this.acceptsMailingField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool AcceptsMailingSpecified {
			get {
				return this.acceptsMailingFieldSpecified;
			}
			set {
				this.acceptsMailingFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=34)]
		public bool AcceptPersonalDataUsage {
			get {
				return this.acceptPersonalDataUsageField;
			}
			set {
				this.acceptPersonalDataUsageField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool AcceptPersonalDataUsageSpecified {
			get {
				return this.acceptPersonalDataUsageFieldSpecified;
			}
			set {
				this.acceptPersonalDataUsageFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=35)]
		public bool AcceptSubmissionOfPersonalDataToThirdParties {
			get {
				return this.acceptSubmissionOfPersonalDataToThirdPartiesField;
			}
			set {
				this.acceptSubmissionOfPersonalDataToThirdPartiesField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool AcceptSubmissionOfPersonalDataToThirdPartiesSpecified {
			get {
				return this.acceptSubmissionOfPersonalDataToThirdPartiesFieldSpecified;
			}
			set {
				this.acceptSubmissionOfPersonalDataToThirdPartiesFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=36)]
		public System.DateTime ContactExpirationDate {
			get {
				return this.contactExpirationDateField;
			}
			set {
				this.contactExpirationDateField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ContactExpirationDateSpecified {
			get {
				return this.contactExpirationDateFieldSpecified;
			}
			set {
				this.contactExpirationDateFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=37)]
		public System.DateTime ImageExpirationDate {
			get {
				return this.imageExpirationDateField;
			}
			set {
				this.imageExpirationDateField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ImageExpirationDateSpecified {
			get {
				return this.imageExpirationDateFieldSpecified;
			}
			set {
				this.imageExpirationDateFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=38)]
		public bool ImageExists {
			get {
				return this.imageExistsField;
			}
			set {
				this.imageExistsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ImageExistsSpecified {
			get {
				return this.imageExistsFieldSpecified;
			}
			set {
				this.imageExistsFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=39)]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=40)]
		public string AdditionalName {
			get {
				return this.additionalNameField;
			}
			set {
				this.additionalNameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=41)]
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=42)]
		public bool MemberExists {
			get {
				return this.memberExistsField;
			}
			set {
				this.memberExistsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MemberExistsSpecified {
			get {
				return this.memberExistsFieldSpecified;
			}
			set {
				this.memberExistsFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=43)]
		public string Iban {
			get {
				return this.ibanField;
			}
			set {
				this.ibanField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=44)]
		public string UID {
			get {
				return this.uIDField;
			}
			set {
				this.uIDField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=45)]
		public string LegalIdentificationNumber {
			get {
				return this.legalIdentificationNumberField;
			}
			set {
				this.legalIdentificationNumberField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=46)]
		public string TypeId {
			get {
				return this.typeIdField;
			}
			set {
				this.typeIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=47)]
		public ContactTypeEnum Type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TypeSpecified {
			get {
				return this.typeFieldSpecified;
			}
			set {
				this.typeFieldSpecified = value;
			}
		}

		/// <remarks />
		public Contact()
		{
		}

		/// <remarks />
		internal Contact(TorvoZo.Oss.Contacts.Contact contact)
		{
			if (contact == null)
			{
				throw new System.ArgumentNullException(nameof(contact));
			}

			TypeId = ContactService.ConvertGuid(contact.TypeId);
			Id = ContactService.ConvertGuid(contact.Id);

			if (!string.IsNullOrEmpty(contact.ExternalId))
				externalContactId = contact.ExternalId;

			if (!string.IsNullOrEmpty(contact.Abbreviation))
				abbreviationField = contact.Abbreviation;

			if (!string.IsNullOrEmpty(contact.Salutation))
				salutationField = contact.Salutation;

			if (!string.IsNullOrEmpty(contact.Phone))
				phoneField = contact.Phone;

			if (!string.IsNullOrEmpty(contact.MobilePhone))
				mobilePhoneField = contact.MobilePhone;

			if (!string.IsNullOrEmpty(contact.Fax))
				faxField = contact.Fax;

			if (!string.IsNullOrEmpty(contact.Email))
				emailField = contact.Email;

			if (!string.IsNullOrEmpty(contact.Website))
				webSiteField = contact.Website;

			if (contact.Addresses.Count > 0)
			{
				addressIdsField = new string[contact.Addresses.Count];

				for (int i = 0; i < contact.Addresses.Count; i++)
				{
					addressIdsField[i] = ContactService.ConvertGuid(contact.Addresses[i].Id);
				}
			}

			if (contact.CorrespondingContactId is not null)
				correspondingContactIdField = ContactService.ConvertGuid((System.Guid)contact.CorrespondingContactId);

			if (contact.AssignedGroups.Count > 0)
			{
				AssignedGroups = new GroupInfo[contact.AssignedGroups.Count];

				for (int i = 0; i < contact.AssignedGroups.Count; i++)
				{
					AssignedGroups[i] = new GroupInfo(contact.AssignedGroups[i]);
				}
			}

			if (contact.OwnedGroups.Count > 0)
			{
				OwnedGroups = new GroupInfo[contact.OwnedGroups.Count];

				for (int i = 0; i < contact.OwnedGroups.Count; i++)
				{
					OwnedGroups[i] = new GroupInfo(contact.OwnedGroups[i]);
				}
			}

			Attributes = ContactAttribute.Convert(contact.Attributes)?.ToArray();

			if (contact.CustomerInfo is not null)
				CustomerInfo = new CustomerInfo(contact.CustomerInfo);

			if (contact.TerminationInfo is not null)
				TerminationInfo = new TerminationInfo(contact.TerminationInfo);

			if (contact.Deleted != null)
			{
				Deleted = (bool)contact.Deleted;
				DeletedSpecified = true;
			}

			if (contact.SourceId is not null)
				SourceId = ((System.Guid)contact.SourceId).ToString();

			if (contact.BlockingInfo is not null)
				BlockingInfo = new BlockingInfo(contact.BlockingInfo);

			if (contact.LastUpdateTimestamp != null)
			{
				LastUpdate = ServiceCommon.ServiceTimeConverter.ConvertTimeToService((System.DateTime)contact.LastUpdateTimestamp);
				LastUpdateSpecified = true;
			}

			if (contact.MasterId is not null)
				MasterId = ((System.Guid)contact.MasterId).ToString();

			if (!string.IsNullOrEmpty(contact.Title))
				Title = contact.Title;

			if (!string.IsNullOrEmpty(contact.FirstName))
				FirstName = contact.FirstName;

			if (!string.IsNullOrEmpty(contact.AdditionalFirstName))
				AdditionalFirstName = contact.AdditionalFirstName;

			if (!string.IsNullOrEmpty(contact.LastName))
				LastName = contact.LastName;

			if (!string.IsNullOrEmpty(contact.AdditionalLastName))
				AdditionalLastName = contact.AdditionalLastName;

			if (!string.IsNullOrEmpty(contact.MiddleName))
				MiddleName = contact.MiddleName;

			if (contact.Gender != null)
			{
				if (contact.Gender != default(Common.GenderType))
				{
					Gender = (GenderTypeEnum)System.Enum.Parse(typeof(GenderTypeEnum), contact.Gender.ToString(), true);
					GenderSpecified = true;
				}
			}

			if (contact.BirthDate is not null)
			{
				BirthDate = new System.DateTime(((Common.Date)contact.BirthDate).Year, ((Common.Date)contact.BirthDate).Month, ((Common.Date)contact.BirthDate).Day);
				BirthDateSpecified = true;
			}

			if (contact.Nationality is not null)
			{
				try
				{
					Nationality = (CountryCodeEnum)System.Enum.Parse(typeof(CountryCodeEnum), contact.Nationality.ToString(), true);
					NationalitySpecified = true;
				}
				catch (System.Exception exception)
				{
					TorvoZo.Common.Trace.Trace.WriteException("Exception converting contact nationality", exception, "SSM", "OSS");
				}
			}

			if (contact.LanguageCode is not null)
			{
				Language = (LanguageCodeEnum)System.Enum.Parse(typeof(LanguageCodeEnum), contact.LanguageCode.ToString(), true);
				LanguageSpecified = true;
			}

			if (contact.PrimaryIdentifications != null)
				PrimaryIdentifications = Identification.Convert(contact.PrimaryIdentifications)?.ToArray();

			if (contact.SecondaryIdentifications != null)
				SecondaryIdentifications = Identification.Convert(contact.SecondaryIdentifications)?.ToArray();

			if (contact.AcceptsMailing != null)
			{
				AcceptsMailing = (bool)contact.AcceptsMailing;
				AcceptsMailingSpecified = true;
			}

			if (contact.AcceptPersonalDataUsage != null)
			{
				AcceptPersonalDataUsage = (bool)contact.AcceptPersonalDataUsage;
				AcceptPersonalDataUsageSpecified = true;
			}

			if (contact.AcceptsSubmissionOfPersonalDataForThirdParties != null)
			{
				AcceptSubmissionOfPersonalDataToThirdParties = (bool)contact.AcceptsSubmissionOfPersonalDataForThirdParties;
				AcceptSubmissionOfPersonalDataToThirdPartiesSpecified = true;
			}

			if (contact.ContactExpirationDate is not null)
			{
				ContactExpirationDate = new System.DateTime(((Common.Date)contact.ContactExpirationDate).Year, ((Common.Date)contact.ContactExpirationDate).Month, ((Common.Date)contact.ContactExpirationDate).Day);
				ContactExpirationDateSpecified = true;
			}

			if (contact.ImageExpirationDate is not null)
			{
				ImageExpirationDate = new System.DateTime(((Common.Date)contact.ImageExpirationDate).Year, ((Common.Date)contact.ImageExpirationDate).Month, ((Common.Date)contact.ImageExpirationDate).Day);
				ImageExpirationDateSpecified = true;
			}

			if (contact.ImageExists != null)
			{
				ImageExists = (bool)contact.ImageExists;
				ImageExistsSpecified = true;
			}

			if (!string.IsNullOrEmpty(contact.Name))
				Name = contact.Name;

			if (!string.IsNullOrEmpty(contact.AdditionalName))
				AdditionalName = contact.AdditionalName;

			if (!string.IsNullOrEmpty(contact.Description))
				Description = contact.Description;

			if (contact.MemberExists != null)
			{
				MemberExists = (bool)contact.MemberExists;
				MemberExistsSpecified = true;
			}

			if (!string.IsNullOrEmpty(contact.Iban))
				Iban = contact.Iban;

			if (!string.IsNullOrEmpty(contact.Uid))
				UID = contact.Uid;

			if (!string.IsNullOrEmpty(contact.LegalIdentificationNumber))
				LegalIdentificationNumber = contact.LegalIdentificationNumber;

			if (contact.Type is not null)
			{
				Type = (ContactTypeEnum)(int)contact.Type.Value;
				TypeSpecified = true;
			}
		}

		internal Contacts.Contact Convert()
		{
			var contact = new Contacts.Contact(new System.Guid(TypeId));

			if (!string.IsNullOrEmpty(Id))
		   	contact.Id = new System.Guid(Id);

			if (!string.IsNullOrEmpty(externalContactId))
				contact.ExternalId = externalContactId;

			if (!string.IsNullOrEmpty(Abbreviation))
				contact.Abbreviation = Abbreviation;

			if (!string.IsNullOrEmpty(Salutation))
				contact.Salutation = Salutation;

			if (!string.IsNullOrEmpty(Phone))
				contact.Phone = Phone;

			if (!string.IsNullOrEmpty(MobilePhone))
				contact.MobilePhone = MobilePhone;

			if (!string.IsNullOrEmpty(Fax))
				contact.Fax = Fax;

			if (!string.IsNullOrEmpty(Email))
				contact.Email = Email;

			if (!string.IsNullOrEmpty(WebSite))
				contact.Website = WebSite;

			if (!string.IsNullOrEmpty(CorrespondingContactId))
				contact.CorrespondingContactId = new System.Guid(CorrespondingContactId);

			foreach (var assignedGroup in GroupInfo.Convert(AssignedGroups?.ToList()))
				contact.AssignedGroups.Add(assignedGroup);

			foreach (var ownedGroup in GroupInfo.Convert(OwnedGroups?.ToList()))
				contact.OwnedGroups.Add(ownedGroup);

			foreach (var attribute in ContactAttribute.Convert(Attributes?.ToList()))
				contact.Attributes.Add(attribute);

			if (CustomerInfo != null)
				contact.CustomerInfo = CustomerInfo.Convert();

			if (TerminationInfo != null)
				contact.TerminationInfo = TerminationInfo.Convert();

			if (DeletedSpecified)
				contact.Deleted = Deleted;

			if (!string.IsNullOrEmpty(SourceId))
				contact.SourceId = new System.Guid(SourceId);

			if (BlockingInfo != null)
				contact.BlockingInfo = BlockingInfo.Convert();

			if (LastUpdateSpecified)
				contact.LastUpdateTimestamp = ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(LastUpdate);

			if (!string.IsNullOrEmpty(MasterId))
				contact.MasterId = new System.Guid(MasterId);

			if (!string.IsNullOrEmpty(Title))
				contact.Title = Title;

			if (!string.IsNullOrEmpty(FirstName))
				contact.FirstName = FirstName;

			if (!string.IsNullOrEmpty(AdditionalFirstName))
				contact.AdditionalFirstName = AdditionalFirstName;

			if (!string.IsNullOrEmpty(LastName))
				contact.LastName = LastName;

			if (!string.IsNullOrEmpty(AdditionalLastName))
				contact.AdditionalLastName = AdditionalLastName;

			if (!string.IsNullOrEmpty(MiddleName))
				contact.MiddleName = MiddleName;

			if (GenderSpecified)
				contact.Gender = (Common.GenderType)System.Enum.Parse(typeof(Common.GenderType), Gender.ToString(), true);

			if (BirthDateSpecified)
				contact.BirthDate = new Common.Date(BirthDate);

			if (NationalitySpecified)
			{
				try
				{
					contact.Nationality = (Common.CountryCode)System.Enum.Parse(typeof(Common.CountryCode), Nationality.ToString(), true);
				}
				catch (System.Exception exception)
				{
					TorvoZo.Common.Trace.Trace.WriteException("Exception converting contact nationality", exception, "SSM", "OSS");
				}
			}

			if (LanguageSpecified)
				contact.LanguageCode = (Common.LanguageCode)System.Enum.Parse(typeof(Common.LanguageCode), Language.ToString(), true);

			foreach (Common.Identifications.Identification identification in Identification.Convert(PrimaryIdentifications))
				contact.PrimaryIdentifications.Add(identification);

			foreach (Common.Identifications.Identification identification in Identification.Convert(SecondaryIdentifications))
				contact.SecondaryIdentifications.Add(identification);

			if (AcceptsMailingSpecified)
				contact.AcceptsMailing = AcceptsMailing;

			if (AcceptPersonalDataUsageSpecified)
				contact.AcceptPersonalDataUsage = AcceptPersonalDataUsage;

			if (AcceptSubmissionOfPersonalDataToThirdPartiesSpecified)
				contact.AcceptsSubmissionOfPersonalDataForThirdParties = AcceptSubmissionOfPersonalDataToThirdParties;

			if (ContactExpirationDateSpecified)
				contact.ContactExpirationDate = new Common.Date(ContactExpirationDate);

			if (ImageExpirationDateSpecified)
				contact.ImageExpirationDate = new Common.Date(ImageExpirationDate);

			if (ImageExistsSpecified)
				contact.ImageExists = ImageExists;

			if (!string.IsNullOrEmpty(Name))
				contact.Name = Name;

			if (!string.IsNullOrEmpty(AdditionalName))
				contact.AdditionalName = AdditionalName;

			if (!string.IsNullOrEmpty(Description))
				contact.Description = Description;

			if (MemberExistsSpecified)
				contact.MemberExists = MemberExists;

			if (!string.IsNullOrEmpty(Iban))
				contact.Iban = Iban;

			if (!string.IsNullOrEmpty(UID))
				contact.Uid = UID;

			if (!string.IsNullOrEmpty(LegalIdentificationNumber))
				contact.LegalIdentificationNumber = LegalIdentificationNumber;

			if (TypeSpecified)
				contact.Type = (Common.ContactType)System.Enum.Parse(typeof(Common.ContactType), Type.ToString(), true);

			return contact;
		}
	}
}
