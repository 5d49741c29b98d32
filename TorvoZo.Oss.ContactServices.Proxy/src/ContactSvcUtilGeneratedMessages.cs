namespace TorvoZo.Oss.ContactServices.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetContactsPagedRequest1 {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsPagedRequest GetContactsPagedRequest;
        
        public GetContactsPagedRequest1() {
        }
        
        public GetContactsPagedRequest1(AuthenticationHeader AuthenticationHeader, GetContactsPagedRequest GetContactsPagedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactsPagedRequest = GetContactsPagedRequest;
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetContactsPagedResponse1 {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsPagedResponse GetContactsPagedResponse;
        
        public GetContactsPagedResponse1() {
        }
        
        public GetContactsPagedResponse1(GetContactsPagedResponse GetContactsPagedResponse) {
            this.GetContactsPagedResponse = GetContactsPagedResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsCompressedPagedRequest {
        
        private ContactSearchCriteria contactSearchCriteriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactSearchCriteria ContactSearchCriteria {
            get {
                return this.contactSearchCriteriaField;
            }
            set {
                this.contactSearchCriteriaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsCompressedPagedResponse {
        
        private ContactCompressed[] contactsField;
        
        private PagedResult pagedResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Contact", Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactcompresseddata", IsNullable=false)]
        public ContactCompressed[] Contacts {
            get {
                return this.contactsField;
            }
            set {
                this.contactsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PagedResult PagedResult {
            get {
                return this.pagedResultField;
            }
            set {
                this.pagedResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactcompresseddata")]
    public class ContactCompressed {
        
        private string idField;
        
        private string externalContactIdField;
        
        private string abbreviationField;
        
        private string salutationField;
        
        private string phoneField;
        
        private string mobilePhoneField;
        
        private string faxField;
        
        private string emailField;
        
        private string webSiteField;
        
        private Address[] addressesField;
        
        private string correspondingContactIdField;
        
        private bool deletedField;
        
        private bool deletedFieldSpecified;
        
        private string sourceIdField;
        
        private System.DateTime lastUpdateField;
        
        private bool lastUpdateFieldSpecified;
        
        private string masterIdField;
        
        private int versionField;
        
        private bool versionFieldSpecified;
        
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
        
        private string descriptionField;
        
        private bool memberExistsField;
        
        private bool memberExistsFieldSpecified;
        
        private string ibanField;
        
        private string uIDField;
        
        private string additionalNameField;
        
        private string typeIdField;
        
        private ContactAttribute[] attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string externalContactId {
            get {
                return this.externalContactIdField;
            }
            set {
                this.externalContactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Abbreviation {
            get {
                return this.abbreviationField;
            }
            set {
                this.abbreviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Salutation {
            get {
                return this.salutationField;
            }
            set {
                this.salutationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string MobilePhone {
            get {
                return this.mobilePhoneField;
            }
            set {
                this.mobilePhoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=8)]
        public string WebSite {
            get {
                return this.webSiteField;
            }
            set {
                this.webSiteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Address[] Addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string CorrespondingContactId {
            get {
                return this.correspondingContactIdField;
            }
            set {
                this.correspondingContactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeletedSpecified {
            get {
                return this.deletedFieldSpecified;
            }
            set {
                this.deletedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string SourceId {
            get {
                return this.sourceIdField;
            }
            set {
                this.sourceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public System.DateTime LastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdateSpecified {
            get {
                return this.lastUpdateFieldSpecified;
            }
            set {
                this.lastUpdateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string MasterId {
            get {
                return this.masterIdField;
            }
            set {
                this.masterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VersionSpecified {
            get {
                return this.versionFieldSpecified;
            }
            set {
                this.versionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string AdditionalFirstName {
            get {
                return this.additionalFirstNameField;
            }
            set {
                this.additionalFirstNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string AdditionalLastName {
            get {
                return this.additionalLastNameField;
            }
            set {
                this.additionalLastNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string MiddleName {
            get {
                return this.middleNameField;
            }
            set {
                this.middleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public GenderTypeEnum Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GenderSpecified {
            get {
                return this.genderFieldSpecified;
            }
            set {
                this.genderFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=23)]
        public System.DateTime BirthDate {
            get {
                return this.birthDateField;
            }
            set {
                this.birthDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BirthDateSpecified {
            get {
                return this.birthDateFieldSpecified;
            }
            set {
                this.birthDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public CountryCodeEnum Nationality {
            get {
                return this.nationalityField;
            }
            set {
                this.nationalityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NationalitySpecified {
            get {
                return this.nationalityFieldSpecified;
            }
            set {
                this.nationalityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public LanguageCodeEnum Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LanguageSpecified {
            get {
                return this.languageFieldSpecified;
            }
            set {
                this.languageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public bool AcceptsMailing {
            get {
                return this.acceptsMailingField;
            }
            set {
                this.acceptsMailingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcceptsMailingSpecified {
            get {
                return this.acceptsMailingFieldSpecified;
            }
            set {
                this.acceptsMailingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public bool AcceptPersonalDataUsage {
            get {
                return this.acceptPersonalDataUsageField;
            }
            set {
                this.acceptPersonalDataUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcceptPersonalDataUsageSpecified {
            get {
                return this.acceptPersonalDataUsageFieldSpecified;
            }
            set {
                this.acceptPersonalDataUsageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public bool AcceptSubmissionOfPersonalDataToThirdParties {
            get {
                return this.acceptSubmissionOfPersonalDataToThirdPartiesField;
            }
            set {
                this.acceptSubmissionOfPersonalDataToThirdPartiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcceptSubmissionOfPersonalDataToThirdPartiesSpecified {
            get {
                return this.acceptSubmissionOfPersonalDataToThirdPartiesFieldSpecified;
            }
            set {
                this.acceptSubmissionOfPersonalDataToThirdPartiesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=29)]
        public System.DateTime ContactExpirationDate {
            get {
                return this.contactExpirationDateField;
            }
            set {
                this.contactExpirationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContactExpirationDateSpecified {
            get {
                return this.contactExpirationDateFieldSpecified;
            }
            set {
                this.contactExpirationDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=30)]
        public System.DateTime ImageExpirationDate {
            get {
                return this.imageExpirationDateField;
            }
            set {
                this.imageExpirationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageExpirationDateSpecified {
            get {
                return this.imageExpirationDateFieldSpecified;
            }
            set {
                this.imageExpirationDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public bool ImageExists {
            get {
                return this.imageExistsField;
            }
            set {
                this.imageExistsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageExistsSpecified {
            get {
                return this.imageExistsFieldSpecified;
            }
            set {
                this.imageExistsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public bool MemberExists {
            get {
                return this.memberExistsField;
            }
            set {
                this.memberExistsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MemberExistsSpecified {
            get {
                return this.memberExistsFieldSpecified;
            }
            set {
                this.memberExistsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string Iban {
            get {
                return this.ibanField;
            }
            set {
                this.ibanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string AdditionalName {
            get {
                return this.additionalNameField;
            }
            set {
                this.additionalNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string TypeId {
            get {
                return this.typeIdField;
            }
            set {
                this.typeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=39)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata", IsNullable=false)]
        public ContactAttribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }

        internal TorvoZo.Oss.Contacts.Contact Convert() {
            TorvoZo.Oss.Contacts.Contact contact = new TorvoZo.Oss.Contacts.Contact(new Guid(this.TypeId));

            if (!string.IsNullOrEmpty(this.Id))
                contact.Id = new Guid(this.Id);

            if (!string.IsNullOrEmpty(this.externalContactId))
                contact.ExternalId = this.externalContactId;

            if (!string.IsNullOrEmpty(this.Abbreviation))
                contact.Abbreviation = this.Abbreviation;

            if (!string.IsNullOrEmpty(this.Salutation))
                contact.Salutation = this.Salutation;

            if (!string.IsNullOrEmpty(this.Phone))
                contact.Phone = this.Phone;

            if (!string.IsNullOrEmpty(this.MobilePhone))
                contact.MobilePhone = this.MobilePhone;

            if (!string.IsNullOrEmpty(this.Fax))
                contact.Fax = this.Fax;

            if (!string.IsNullOrEmpty(this.Email))
                contact.Email = this.Email;

            if (!string.IsNullOrEmpty(this.WebSite))
                contact.Website = this.WebSite;

            if (!string.IsNullOrEmpty(this.CorrespondingContactId))
                contact.CorrespondingContactId = new Guid(this.CorrespondingContactId);

            System.Collections.Generic.List<Address> addresses = 
                this.Addresses == null ? null : new System.Collections.Generic.List<Address>(this.Addresses);
            foreach (Common.Address address in Address.Convert(addresses))
                contact.Addresses.Add(address);

            System.Collections.Generic.List<ContactAttribute> attributes = 
                this.Attributes == null ? null : new System.Collections.Generic.List<ContactAttribute>(this.Attributes);
            foreach (Common.Attributes.AttributeInstance attribute in 
                (System.Collections.ObjectModel.Collection<Common.Attributes.AttributeInstance>) ContactAttribute.Convert(attributes))
                ((System.Collections.ObjectModel.Collection<Common.Attributes.AttributeInstance>) contact.Attributes).Add(attribute);

            if (this.DeletedSpecified)
                contact.Deleted = this.Deleted;

            if (!string.IsNullOrEmpty(this.SourceId))
                contact.SourceId = new Guid(this.SourceId);

            if (this.LastUpdateSpecified)
                contact.LastUpdateTimestamp = ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(this.LastUpdate);

            if (!string.IsNullOrEmpty(this.MasterId))
                contact.MasterId = new Guid(this.MasterId);

            if (!string.IsNullOrEmpty(this.Title))
                contact.Title = this.Title;

            if (!string.IsNullOrEmpty(this.FirstName))
                contact.FirstName = this.FirstName;

            if (!string.IsNullOrEmpty(this.AdditionalFirstName))
                contact.AdditionalFirstName = this.AdditionalFirstName;

            if (!string.IsNullOrEmpty(this.LastName))
                contact.LastName = this.LastName;

            if (!string.IsNullOrEmpty(this.AdditionalLastName))
                contact.AdditionalLastName = this.AdditionalLastName;

            if (!string.IsNullOrEmpty(this.MiddleName))
                contact.MiddleName = this.MiddleName;

            if (this.GenderSpecified)
                contact.Gender = (Common.GenderType) Enum.Parse(typeof(Common.GenderType), this.Gender.ToString(), true);

            if (this.BirthDateSpecified)
                contact.BirthDate = new Common.Date(this.BirthDate);

            if (this.NationalitySpecified) {
                try {
                    contact.Nationality = (Common.CountryCode) Enum.Parse(typeof(Common.CountryCode), this.Nationality.ToString(), true);
                }
                catch (Exception ex) {
                    TorvoZo.Common.Trace.Trace.WriteException("Exception converting contact nationality", ex, "SSM", "OSS");
                }
            }

            if (this.LanguageSpecified)
                contact.LanguageCode = (Common.LanguageCode) Enum.Parse(typeof(Common.LanguageCode), this.Language.ToString(), true);

            if (this.AcceptsMailingSpecified)
                contact.AcceptsMailing = this.AcceptsMailing;

            if (this.AcceptPersonalDataUsageSpecified)
                contact.AcceptPersonalDataUsage = this.AcceptPersonalDataUsage;

            if (this.AcceptSubmissionOfPersonalDataToThirdPartiesSpecified)
                contact.AcceptsSubmissionOfPersonalDataForThirdParties = this.AcceptSubmissionOfPersonalDataToThirdParties;

            if (this.ContactExpirationDateSpecified)
                contact.ContactExpirationDate = new Common.Date(this.ContactExpirationDate);

            if (this.ImageExpirationDateSpecified)
                contact.ImageExpirationDate = new Common.Date(this.ImageExpirationDate);

            if (this.ImageExistsSpecified)
                contact.ImageExists = this.ImageExists;

            if (!string.IsNullOrEmpty(this.Name))
                contact.Name = this.Name;

            if (!string.IsNullOrEmpty(this.AdditionalName))
                contact.AdditionalName = this.AdditionalName;

            if (!string.IsNullOrEmpty(this.Description))
                contact.Description = this.Description;

            if (this.MemberExistsSpecified)
                contact.MemberExists = this.MemberExists;

            if (!string.IsNullOrEmpty(this.Iban))
                contact.Iban = this.Iban;

            if (!string.IsNullOrEmpty(this.UID))
                contact.Uid = this.UID;

            SetCompressedFlag(contact);
            return contact;
        }

        private static void SetCompressedFlag(TorvoZo.Oss.Contacts.Contact contact) {
            if (contact == null)
                throw new ArgumentNullException("contact");

            contact.GetType().GetProperty("Compressed").SetValue(contact, true, null);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class Address {
        
        private string idField;
        
        private long positionField;
        
        private string address1stLineField;
        
        private string address2ndLineField;
        
        private string address3rdLineField;
        
        private string address4thLineField;
        
        private string cityField;
        
        private string zipCodeField;
        
        private CountryCodeEnum countryCodeField;
        
        private bool countryCodeFieldSpecified;
        
        private string regionNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Address1stLine {
            get {
                return this.address1stLineField;
            }
            set {
                this.address1stLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Address2ndLine {
            get {
                return this.address2ndLineField;
            }
            set {
                this.address2ndLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Address3rdLine {
            get {
                return this.address3rdLineField;
            }
            set {
                this.address3rdLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Address4thLine {
            get {
                return this.address4thLineField;
            }
            set {
                this.address4thLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public CountryCodeEnum CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryCodeSpecified {
            get {
                return this.countryCodeFieldSpecified;
            }
            set {
                this.countryCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string RegionName {
            get {
                return this.regionNameField;
            }
            set {
                this.regionNameField = value;
            }
        }

        public Address() {
        }

        internal Address(Common.Address address) {
            this.Id = ContactService.ConvertGuid(address.Id);
            this.Position = address.Position;

            if (!string.IsNullOrEmpty(address.Address1stLine))
                this.Address1stLine = address.Address1stLine;
            
            this.Address2ndLine = address.Address2ndLine;
            
            this.Address3rdLine = address.Address3rdLine;

            this.Address4thLine = address.Address4thLine;

            if (!string.IsNullOrEmpty(address.City))
                this.City = address.City;

            if (!string.IsNullOrEmpty(address.ZipCode))
                this.ZipCode = address.ZipCode;

            if (address.CountryCode != null)
            {
                if (address.CountryCode != Common.CountryCode.None)
                {
                    this.CountryCode = (CountryCodeEnum) Enum.Parse(typeof (CountryCodeEnum), address.CountryCode.ToString());
                    this.CountryCodeSpecified = true;
                }
            }

            this.RegionName = address.RegionName;
        }

        internal Common.Address Convert() {
            Common.CountryCode? countryCode = null;
            if (this.CountryCodeSpecified)
                countryCode = (Common.CountryCode) Enum.Parse(
                        typeof(Common.CountryCode), this.CountryCode.ToString(), true
                    );

            return new Common.Address(new Guid(this.Id), this.City, this.ZipCode, this.Address1stLine, 
                this.Address2ndLine, this.Address3rdLine, this.Address4thLine, countryCode, this.RegionName, this.Position);
        }

        internal static System.Collections.Generic.List<Common.Address> Convert(System.Collections.Generic.List<Address> addresses) {
            System.Collections.Generic.List<Common.Address> retValue = 
                new System.Collections.Generic.List<TorvoZo.Oss.Common.Address>();

            if (addresses != null) {
                foreach (Address address in addresses)
                    retValue.Add(address.Convert());
            }
            return retValue;
        }

    }

    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetContactsCompressedPagedRequest1 {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsCompressedPagedRequest GetContactsCompressedPagedRequest;
        
        public GetContactsCompressedPagedRequest1() {
        }
        
        public GetContactsCompressedPagedRequest1(AuthenticationHeader AuthenticationHeader, GetContactsCompressedPagedRequest GetContactsCompressedPagedRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContactsCompressedPagedRequest = GetContactsCompressedPagedRequest;
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetContactsCompressedPagedResponse1 {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs", Order=0)]
        public GetContactsCompressedPagedResponse GetContactsCompressedPagedResponse;
        
        public GetContactsCompressedPagedResponse1() {
        }
        
        public GetContactsCompressedPagedResponse1(GetContactsCompressedPagedResponse GetContactsCompressedPagedResponse) {
            this.GetContactsCompressedPagedResponse = GetContactsCompressedPagedResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
    public class GetContactsRequest {
        
        private ContactSearchCriteria contactSearchCriteriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContactSearchCriteria ContactSearchCriteria {
            get {
                return this.contactSearchCriteriaField;
            }
            set {
                this.contactSearchCriteriaField = value;
            }
        }
    }
    
}
