namespace TorvoZo.Oss.ContactServices.Proxy {
    using System.Diagnostics;
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using TorvoZo.Oss.Contacts;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Attributes;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
        public class ContactSearchCriteria {
            
            private string allNamesField;
            
            private string nameField;
            
            private string firstNameField;
            
            private string additionalFirstNameField;
            
            private string lastNameField;
            
            private string additionalLastNameField;
            
            private string emailField;
            
            private string addressStreetsField;
            
            private string addressCityField;
            
            private string addressZipCodeField;
            
            private string addressRegionField;
            
            private CountryCodeEnum addressCountryField;
            
            private bool addressCountryFieldSpecified;
            
            private string externalContactIdField;
            
            private ContactAttribute[] attributesField;
            
            private ContactAttribute exactAttributeField;
            
            private string sourceIdField;
            
            private ContactPagingRequest pagingRequestField;
            
            private string[] ownerShortNameField;
            
            private string[] contactIdsField;
            
            private bool includeDeletedContactsField;
            
            private System.DateTime contractDateFromField;
            
            private bool contractDateFromFieldSpecified;
            
            private System.DateTime contractDateToField;
            
            private bool contractDateToFieldSpecified;
            
            private System.DateTime terminationDateFromField;
            
            private bool terminationDateFromFieldSpecified;
            
            private System.DateTime terminationDateToField;
            
            private bool terminationDateToFieldSpecified;
            
            private System.DateTime birthDateFromField;
            
            private bool birthDateFromFieldSpecified;
            
            private System.DateTime birthDateToField;
            
            private bool birthDateToFieldSpecified;
            
            private CountryCodeEnum nationalityField;
            
            private bool nationalityFieldSpecified;
            
            private IdentificationSearchCriteria identificationSearchCriteriaField;
            
            private bool acceptsMailingField;
            
            private bool acceptsMailingFieldSpecified;
            
            private bool acceptSubmissionOfPersonalDataToThirdPartiesField;
            
            private bool acceptSubmissionOfPersonalDataToThirdPartiesFieldSpecified;
            
            private bool acceptPersonalDataUsageField;
            
            private bool acceptPersonalDataUsageFieldSpecified;
            
            private string[] groupIdsField;

            private string[] contactTypeIdsField;

            private string[] groupOwnerIdsField;

            public ContactSearchCriteria() {
                this.includeDeletedContactsField = false;
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public string AllNames {
                get {
                    return this.allNamesField;
                }
                set {
                    this.allNamesField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            public string Name {
                get {
                    return this.nameField;
                }
                set {
                    this.nameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=2)]
            public string FirstName {
                get {
                    return this.firstNameField;
                }
                set {
                    this.firstNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=3)]
            public string AdditionalFirstName {
                get {
                    return this.additionalFirstNameField;
                }
                set {
                    this.additionalFirstNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=4)]
            public string LastName {
                get {
                    return this.lastNameField;
                }
                set {
                    this.lastNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=5)]
            public string AdditionalLastName {
                get {
                    return this.additionalLastNameField;
                }
                set {
                    this.additionalLastNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=6)]
            public string Email {
                get {
                    return this.emailField;
                }
                set {
                    this.emailField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=7)]
            public string AddressStreets {
                get {
                    return this.addressStreetsField;
                }
                set {
                    this.addressStreetsField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=8)]
            public string AddressCity {
                get {
                    return this.addressCityField;
                }
                set {
                    this.addressCityField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=9)]
            public string AddressZipCode {
                get {
                    return this.addressZipCodeField;
                }
                set {
                    this.addressZipCodeField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=10)]
            public string AddressRegion {
                get {
                    return this.addressRegionField;
                }
                set {
                    this.addressRegionField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=11)]
            public CountryCodeEnum AddressCountry {
                get {
                    return this.addressCountryField;
                }
                set {
                    this.addressCountryField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool AddressCountrySpecified {
                get {
                    return this.addressCountryFieldSpecified;
                }
                set {
                    this.addressCountryFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=12)]
            public string ExternalContactId {
                get {
                    return this.externalContactIdField;
                }
                set {
                    this.externalContactIdField = value;
                }
            }
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=13)]
            [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata", IsNullable=false)]
            public ContactAttribute[] Attributes {
                get {
                    return this.attributesField;
                }
                set {
                    this.attributesField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=14)]
            public ContactAttribute ExactAttribute {
                get {
                    return this.exactAttributeField;
                }
                set {
                    this.exactAttributeField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=15)]
            public string SourceId {
                get {
                    return this.sourceIdField;
                }
                set {
                    this.sourceIdField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=16)]
            public ContactPagingRequest PagingRequest {
                get {
                    return this.pagingRequestField;
                }
                set {
                    this.pagingRequestField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute("OwnerShortName", Order=17)]
            public string[] OwnerShortName {
                get {
                    return this.ownerShortNameField;
                }
                set {
                    this.ownerShortNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=18)]
            [System.Xml.Serialization.XmlArrayItemAttribute("Id", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
            public string[] ContactIds {
                get {
                    return this.contactIdsField;
                }
                set {
                    this.contactIdsField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=19)]
            [System.ComponentModel.DefaultValueAttribute(false)]
            public bool IncludeDeletedContacts {
                get {
                    return this.includeDeletedContactsField;
                }
                set {
                    this.includeDeletedContactsField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=20)]
            public System.DateTime ContractDateFrom {
                get {
                    return this.contractDateFromField;
                }
                set {
                    this.contractDateFromField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool ContractDateFromSpecified {
                get {
                    return this.contractDateFromFieldSpecified;
                }
                set {
                    this.contractDateFromFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=21)]
            public System.DateTime ContractDateTo {
                get {
                    return this.contractDateToField;
                }
                set {
                    this.contractDateToField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool ContractDateToSpecified {
                get {
                    return this.contractDateToFieldSpecified;
                }
                set {
                    this.contractDateToFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=22)]
            public System.DateTime TerminationDateFrom {
                get {
                    return this.terminationDateFromField;
                }
                set {
                    this.terminationDateFromField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool TerminationDateFromSpecified {
                get {
                    return this.terminationDateFromFieldSpecified;
                }
                set {
                    this.terminationDateFromFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=23)]
            public System.DateTime TerminationDateTo {
                get {
                    return this.terminationDateToField;
                }
                set {
                    this.terminationDateToField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool TerminationDateToSpecified {
                get {
                    return this.terminationDateToFieldSpecified;
                }
                set {
                    this.terminationDateToFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=24)]
            public System.DateTime BirthDateFrom {
                get {
                    return this.birthDateFromField;
                }
                set {
                    this.birthDateFromField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool BirthDateFromSpecified {
                get {
                    return this.birthDateFromFieldSpecified;
                }
                set {
                    this.birthDateFromFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=25)]
            public System.DateTime BirthDateTo {
                get {
                    return this.birthDateToField;
                }
                set {
                    this.birthDateToField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool BirthDateToSpecified {
                get {
                    return this.birthDateToFieldSpecified;
                }
                set {
                    this.birthDateToFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=26)]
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
            
            [System.Xml.Serialization.XmlElementAttribute(Order=27)]
            public IdentificationSearchCriteria IdentificationSearchCriteria {
                get {
                    return this.identificationSearchCriteriaField;
                }
                set {
                    this.identificationSearchCriteriaField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=28)]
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
            
            [System.Xml.Serialization.XmlElementAttribute(Order=29)]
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
            
            [System.Xml.Serialization.XmlElementAttribute(Order=30)]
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
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=31)]
            [System.Xml.Serialization.XmlArrayItemAttribute("Id", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
            public string[] GroupIds {
                get {
                    return this.groupIdsField;
                }
                set {
                    this.groupIdsField = value;
                }
            }
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=32)]
            [System.Xml.Serialization.XmlArrayItemAttribute("Id", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
            public string[] ContactTypeIds {
                get {
                    return this.contactTypeIdsField;
                }
                set {
                    this.contactTypeIdsField = value;
                }
            }
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=33)]
            [System.Xml.Serialization.XmlArrayItemAttribute("Id", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
            public string[] GroupOwnerIds {
                get {
                    return this.groupOwnerIdsField;
                }
                set {
                    this.groupOwnerIdsField = value;
                }
            }

            #region core type conversion

            internal ContactSearchCriteria (TorvoZo.Oss.Contacts.ContactSearchCriteria searchCriteria) {

                // Check parameters
                if (searchCriteria == null) {
                    throw new ArgumentNullException("searchCriteria");
                }

                if (!string.IsNullOrEmpty(searchCriteria.FirstName)) {
                    this.FirstName = searchCriteria.FirstName;
                }

                if (!string.IsNullOrEmpty(searchCriteria.LastName)) {
                    this.LastName = searchCriteria.LastName;
                }

                if (!string.IsNullOrEmpty(searchCriteria.AdditionalFirstName)) {
                    this.AdditionalFirstName = searchCriteria.AdditionalFirstName;
                }

                if (!string.IsNullOrEmpty(searchCriteria.AdditionalLastName)) {
                    this.AdditionalLastName = searchCriteria.AdditionalLastName;
                }

                if (searchCriteria.BirthDateFrom.HasValue) {
                    this.BirthDateFrom = searchCriteria.BirthDateFrom.Value.DateTime;
                    this.BirthDateFromSpecified = true;
                }

                if (searchCriteria.BirthDateTo.HasValue) {
                    this.BirthDateTo = searchCriteria.BirthDateTo.Value.DateTime;
                    this.BirthDateToSpecified = true;
                }

                if (searchCriteria.Nationality.HasValue) {
                    this.Nationality = (CountryCodeEnum)Enum.Parse(typeof(CountryCodeEnum), searchCriteria.Nationality.Value.ToString(), true);
                    this.NationalitySpecified = true;
                }

                if (searchCriteria.AcceptsMailing.HasValue) {
                    this.AcceptsMailing = searchCriteria.AcceptsMailing.Value;
                    this.AcceptsMailingSpecified = true;
                }

                if (searchCriteria.AcceptSubmissionOfPersonalDataToThirdParties.HasValue) {
                    this.AcceptSubmissionOfPersonalDataToThirdParties = searchCriteria.AcceptSubmissionOfPersonalDataToThirdParties.Value;
                    this.AcceptSubmissionOfPersonalDataToThirdPartiesSpecified = true;
                }

                if (searchCriteria.AcceptPersonalDataUsage.HasValue) {
                    this.AcceptPersonalDataUsage = searchCriteria.AcceptPersonalDataUsage.Value;
                    this.AcceptPersonalDataUsageSpecified = true;
                }
                
                if (!string.IsNullOrEmpty(searchCriteria.Name)) {
                    this.Name = searchCriteria.Name;
                }

                if (!string.IsNullOrEmpty(searchCriteria.AllNames)) {
                    this.AllNames = searchCriteria.AllNames;
                }

                if (!string.IsNullOrEmpty(searchCriteria.AddressLines)) {
                    this.AddressStreets = searchCriteria.AddressLines;
                }

                if (!string.IsNullOrEmpty(searchCriteria.AddressCity)) {
                    this.AddressCity = searchCriteria.AddressCity;
                }

                if (!string.IsNullOrEmpty(searchCriteria.AddressZipCode)) {
                    this.AddressZipCode = searchCriteria.AddressZipCode;
                }

                if (!string.IsNullOrEmpty(searchCriteria.AddressRegion)) {
                    this.AddressRegion = searchCriteria.AddressRegion;
                }
                
                if (searchCriteria.AddressCountryCode.HasValue) {
                    this.AddressCountry = (CountryCodeEnum)Enum.Parse(typeof(CountryCodeEnum), searchCriteria.AddressCountryCode.Value.ToString(), true);
                    this.AddressCountrySpecified = true;
                }

                if (!string.IsNullOrEmpty(searchCriteria.Email)) {
                    this.Email = searchCriteria.Email;
                }

                if (searchCriteria.ContactTypeIds.Count > 0) {
                    this.ContactTypeIds = new string[searchCriteria.ContactTypeIds.Count];
                    for (int i = 0; i < searchCriteria.ContactTypeIds.Count; i++) {
                        this.ContactTypeIds[i] = searchCriteria.ContactTypeIds[i].ToString();
                    }
                }

                if (searchCriteria.GroupIds.Count > 0) {
                    this.GroupIds = new string[searchCriteria.GroupIds.Count];
                    for (int i = 0; i < searchCriteria.GroupIds.Count; i++) {
                        this.GroupIds[i] = searchCriteria.GroupIds[i].ToString();
                    }
                }

                if (searchCriteria.GroupOwnerIds.Count > 0) {
                    this.GroupOwnerIds = new string[searchCriteria.GroupOwnerIds.Count];
                    for (int i = 0; i < searchCriteria.GroupOwnerIds.Count; i++) {
                        this.GroupOwnerIds[i] = searchCriteria.GroupOwnerIds[i].ToString();
                    }
                }
                
                if (!string.IsNullOrEmpty(searchCriteria.ExternalContactId)) {
                    this.ExternalContactId = searchCriteria.ExternalContactId;
                }

                if (searchCriteria.OwnerShortNames.Count > 0) {
                    this.OwnerShortName = new string[searchCriteria.OwnerShortNames.Count];
                    for (int i = 0; i < searchCriteria.OwnerShortNames.Count; i++) {
                        this.OwnerShortName[i] = searchCriteria.OwnerShortNames[i];
                    }
                }

                if (searchCriteria.SourceId.HasValue) {
                    this.SourceId = searchCriteria.SourceId.Value.ToString();
                }

                if (searchCriteria.Attributes.Count > 0) {
                    this.Attributes = ContactAttribute.Convert(searchCriteria.Attributes)?.ToArray();
                }

                if (searchCriteria.ContactIds.Count > 0) {
                    this.ContactIds = new string[searchCriteria.ContactIds.Count];
                    for (int i = 0; i < searchCriteria.ContactIds.Count; i++) {
                        this.ContactIds[i] = searchCriteria.ContactIds[i].ToString();
                    }
                }

                this.IncludeDeletedContacts = searchCriteria.IncludeDeletedContacts;

                if (searchCriteria.ContractDateFrom.HasValue) {
                    this.ContractDateFrom = searchCriteria.ContractDateFrom.Value;
                    this.ContractDateFromSpecified = true;
                }

                if (searchCriteria.ContractDateTo.HasValue) {
                    this.ContractDateTo = searchCriteria.ContractDateTo.Value;
                    this.ContractDateToSpecified = true;
                }

                if (searchCriteria.TerminationDateFrom.HasValue) {
                    this.TerminationDateFrom = searchCriteria.TerminationDateFrom.Value;
                    this.TerminationDateFromSpecified = true;
                }

                if (searchCriteria.TerminationDateTo.HasValue) {
                    this.TerminationDateTo = searchCriteria.TerminationDateTo.Value;
                    this.TerminationDateToSpecified = true;
                }

                this.PagingRequest = new ContactPagingRequest(searchCriteria.PagingData);

            }

            #endregion

        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        public class CancelSubscriptionException : BusinessException {
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        public class NotFoundException : BusinessException {
        }


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        public class ValidationException : BusinessException {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        public class InvalidIdException : ValidationException {
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        public class ContactValidationException : BusinessException {
            
            private ContactValidationError[] contactValidationErrorsField;
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
            [System.Xml.Serialization.XmlArrayItemAttribute("ContactValidationErrors", IsNullable=false)]
            public ContactValidationError[] contactValidationErrors {
                get {
                    return this.contactValidationErrorsField;
                }
                set {
                    this.contactValidationErrorsField = value;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        public class ContactValidationError {
            
            private string contactPropertyField;
            
            private string errorNumberField;
            
            private string errorMessageField;
            
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public string ContactProperty {
                get {
                    return this.contactPropertyField;
                }
                set {
                    this.contactPropertyField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            public string ErrorNumber {
                get {
                    return this.errorNumberField;
                }
                set {
                    this.errorNumberField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=2)]
            public string ErrorMessage {
                get {
                    return this.errorMessageField;
                }
                set {
                    this.errorMessageField = value;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
        public class FieldValidationException : ValidationException {
            
            private string[] propertyNamesField;
            
            private int[] propertyLengthsField;
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
            [System.Xml.Serialization.XmlArrayItemAttribute("propertyName", IsNullable=false)]
            public string[] propertyNames {
                get {
                    return this.propertyNamesField;
                }
                set {
                    this.propertyNamesField = value;
                }
            }
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
            [System.Xml.Serialization.XmlArrayItemAttribute("propertyLength", IsNullable=false)]
            public int[] propertyLengths {
                get {
                    return this.propertyLengthsField;
                }
                set {
                    this.propertyLengthsField = value;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public class AuthenticationHeader {
            
            private string clientNameField;
            
            private string workingClientNameField;
            
            private string userNameField;
            
            private string passwordField;
            
            private SalesContext salesContextField;
            
            private string correlationIdField;
            
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public string ClientName {
                get {
                    return this.clientNameField;
                }
                set {
                    this.clientNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            public string WorkingClientName {
                get {
                    return this.workingClientNameField;
                }
                set {
                    this.workingClientNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=2)]
            public string UserName {
                get {
                    return this.userNameField;
                }
                set {
                    this.userNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=3)]
            public string Password {
                get {
                    return this.passwordField;
                }
                set {
                    this.passwordField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=4)]
            public SalesContext SalesContext {
                get {
                    return this.salesContextField;
                }
                set {
                    this.salesContextField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=5)]
            public string CorrelationId {
                get {
                    return this.correlationIdField;
                }
                set {
                    this.correlationIdField = value;
                }
            }

            #region Implicit conversions

            public AuthenticationHeader () {
            }

            public AuthenticationHeader (AuthenticationContext authentication) {
                this.ClientName = authentication.ClientName;
                this.WorkingClientName = authentication.WorkingClientName;
                this.UserName = authentication.UserName;
                this.Password = authentication.Password;
                this.SalesContext = new SalesContext(authentication.SalesContext);
                this.CorrelationId = authentication.CorrelationId;
            }

            public AuthenticationHeader (string clientName, string workingClientName, string userName, string password, SalesContext salesContext, string correlationId) {
                this.ClientName = clientName;
                this.WorkingClientName = workingClientName;
                this.UserName = userName;
                this.Password = password;
                this.SalesContext = salesContext;
                this.CorrelationId = correlationId;
            }

            #endregion
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public class SalesContext {
            
            private string itemField;
            
            private ItemChoiceType itemElementNameField;
            
            private string item1Field;
            
            private Item1ChoiceType item1ElementNameField;
            
            [System.Xml.Serialization.XmlElementAttribute("PointOfSaleId", typeof(string), Order=0)]
            [System.Xml.Serialization.XmlElementAttribute("PointOfSaleName", typeof(string), Order=0)]
            [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
            public string Item {
                get {
                    return this.itemField;
                }
                set {
                    this.itemField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public ItemChoiceType ItemElementName {
                get {
                    return this.itemElementNameField;
                }
                set {
                    this.itemElementNameField = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute("SalesChannelId", typeof(string), Order=2)]
            [System.Xml.Serialization.XmlElementAttribute("SalesChannelName", typeof(string), Order=2)]
            [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item1ElementName")]
            public string Item1 {
                get {
                    return this.item1Field;
                }
                set {
                    this.item1Field = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Order=3)]
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public Item1ChoiceType Item1ElementName {
                get {
                    return this.item1ElementNameField;
                }
                set {
                    this.item1ElementNameField = value;
                }
            }

            #region Implicit conversions

            public SalesContext () {
            }

            public SalesContext(TorvoZo.Oss.Common.SalesContext context) {
                if (context.SalesChannelId.HasValue) {
                    this.Item1 = context.SalesChannelId.ToString();
                    this.Item1ElementName = Item1ChoiceType.SalesChannelId;
                } else if (!String.IsNullOrEmpty(context.SalesChannelName)) {
                    this.Item1 = context.SalesChannelName;
                    this.Item1ElementName = Item1ChoiceType.SalesChannelName;
                }

                if (context.PointOfSaleId.HasValue) {
                    this.Item = context.PointOfSaleId.ToString();
                    this.ItemElementName = ItemChoiceType.PointOfSaleId;
                } else if (!String.IsNullOrEmpty(context.PointOfSaleName)) {
                    this.Item = context.PointOfSaleName;
                    this.ItemElementName = ItemChoiceType.PointOfSaleName;
                }
            }

            public TorvoZo.Oss.Common.SalesContext Convert() {
                Guid? salesChannelId = null;
                String salesChannelName = null;
                Guid? pointOfSaleId = null;
                String pointOfSaleName = null;

                if (!String.IsNullOrEmpty(Item1)) {
                    if (this.Item1ElementName == Item1ChoiceType.SalesChannelId) {
                        salesChannelId = new Guid(this.Item1);
                    } else if (this.Item1ElementName == Item1ChoiceType.SalesChannelName) {
                        salesChannelName = this.Item1;
                    }
                }

                if (!String.IsNullOrEmpty(this.Item)) {
                    if (this.ItemElementName == ItemChoiceType.PointOfSaleId) {
                        pointOfSaleId = new Guid(this.Item);
                    } else if (this.ItemElementName == ItemChoiceType.PointOfSaleName) {
                        pointOfSaleName = this.Item;
                    }
                }

                if (salesChannelId.HasValue) {
                    if (pointOfSaleId.HasValue) {
                        return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value, pointOfSaleId.Value);
                    } else if (!String.IsNullOrEmpty(pointOfSaleName)) {
                        return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value, pointOfSaleName);
                    } else {
                        return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value);
                    }
                } else if (!String.IsNullOrEmpty(salesChannelName)) {
                    if (pointOfSaleId.HasValue) {
                        return new TorvoZo.Oss.Common.SalesContext(salesChannelName, pointOfSaleId.Value);
                    } else if (!String.IsNullOrEmpty(pointOfSaleName)) {
                        return new TorvoZo.Oss.Common.SalesContext(salesChannelName, pointOfSaleName);
                    } else {
                        return new TorvoZo.Oss.Common.SalesContext(salesChannelName);
                    }
                } else {
                    return new TorvoZo.Oss.Common.SalesContext();
                }
            }

            #endregion
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactmsgs")]
        public class GetContactsPagedRequest {
            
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
        public class GetContactsPagedResponse {
            
            private Contact[] contactsField;
            
            private PagedResult pagedResultField;
            
            [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
            [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/contactdata", IsNullable=false)]
            public Contact[] Contacts {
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
    }
