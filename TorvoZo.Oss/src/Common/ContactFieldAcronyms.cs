using System;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Definitions of the standard contact field types for the DCM Db implementation.
	/// Note that these acronyms are used for the JSON migration file. Therefore:
	/// 1) The acronyms may not be changed.
	/// 2) New acronyms are acceptable when new fields have to be introduced.
	/// </summary>
	[Serializable]
	public sealed class ContactFieldAcronyms
	{
		/// <summary>Additional name field type</summary>
		public const string AdditionalName = "ANa";
	    /// <summary>Additional first name field type</summary>
	    public const string AdditionalFirstName = "AFN";
        /// <summary>Additional last name field type</summary>
        public const string AdditionalLastName = "ALN";
        /// <summary>Middle name field type</summary>
        public const string MiddleName = "MNa";
	    /// <summary>Salutation field type</summary>
	    public const string Salutation = "Sal";
		/// <summary>Abbreviation field type</summary>
		public const string Abbreviation = "Abb";
		/// <summary>Description field type</summary>
		public const string Description = "Dsc";
		/// <summary>Title field type</summary>
        public const string Title = "Tit";
	    /// <summary>BirthDate field type</summary>
	    public const string BirthDate = "BDa";
        /// <summary>Nationality field type</summary>
        public const string Nationality = "Nat";
	    /// <summary>Gender field type</summary>
        public const string Gender = "Gen";
		/// <summary>Language field type</summary>
		public const string Language = "Lan";
		/// <summary>Phone field type</summary>
		public const string Phone = "Pho";
        /// <summary>Mobile phone field type</summary>
        public const string MobilePhone = "Mob";
        /// <summary>Web site field type</summary>
        public const string WebSite = "Web";
        /// <summary>E-mail field type</summary>
        public const string Email = "EMa";
        /// <summary>Mailing accepted field type</summary>
        public const string AcceptsMailing = "AcM";
        /// <summary>Accepting the usage of personal data field type</summary>
        public const string AcceptsUsageOfPersonalData = "AcU";
        /// <summary>Accepting the submission of personal data field type</summary>
        public const string AcceptsSubmissionOfPersonalData = "AcS";
        /// <summary>Fax field type</summary>
        public const string Fax = "Fax";
        /// <summary>IBAN field type</summary>
        public const string Iban = "Iba";
        /// <summary>Unique Id field type</summary>
        public const string UniqueId = "UId";
        // Address fields
		/// <summary>Address1stLine field type</summary>
		public const string Address1stLine = "Ad1";
		/// <summary>Address2ndLine field type</summary>
		public const string Address2ndLine = "Ad2";
		/// <summary>Address3rdLine field type</summary>
		public const string Address3rdLine = "Ad3";
		/// <summary>Address4thLine field type</summary>
		public const string Address4thLine = "Ad4";
		/// <summary>City field type</summary>
		public const string City = "Cty";
		/// <summary>ZipCode field type</summary>
		public const string ZipCode = "Zip";
		/// <summary>CountryCode field type</summary>
		public const string CountryCode = "CoC";
		/// <summary>RegionName field type - full text</summary>
		public const string RegionName = "Reg";

	    public ContactFieldAcronyms()
	    {
	    }

	    /// <summary>
	    /// Gets the contact field type for a record type and individual.
	    /// </summary>
	    /// <param name="acronym">The acronym.</param>
	    /// <param name="contactType">Type of the contact.</param>
	    /// <returns>The contact field type, or null if the acronym is unknown or not valid for the contact type.</returns>
	    public static ContactFieldType? GetContactFieldType(string acronym, ContactType contactType)
	    {
	        ContactFieldType? cft = null;
	        if (!string.IsNullOrEmpty(acronym))
            {
                if (String.Equals(acronym, Abbreviation, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Abbreviation;
                else
                if (String.Equals(acronym, Salutation, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Salutation;
                else
                if (String.Equals(acronym, Email, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Email;
                else
                if (String.Equals(acronym, Fax, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Fax;
                else
                if (String.Equals(acronym, MobilePhone, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.MobilePhone;
                else
                if (String.Equals(acronym, Phone, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Phone;
                else
                if (String.Equals(acronym, WebSite, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.WebSite;
                else
                if (String.Equals(acronym, Address1stLine, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Address1stLine;
                else
                if (String.Equals(acronym, Address2ndLine, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Address2ndLine;
                else
                if (String.Equals(acronym, Address3rdLine, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Address3rdLine;
                else
                if (String.Equals(acronym, Address4thLine, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.Address4thLine;
                else
                if (String.Equals(acronym, ZipCode, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.ZipCode;
                else
                if (String.Equals(acronym, City, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.City;
                else
                if (String.Equals(acronym, RegionName, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.RegionName;
                else
                if (String.Equals(acronym, CountryCode, StringComparison.OrdinalIgnoreCase))
                    cft = Common.ContactFieldType.CountryCode;
                // fields specific for individuals
                else
				if (String.Equals(acronym, AcceptsMailing, StringComparison.OrdinalIgnoreCase))
				{
					// Fields in this group resolve only for individuals.
					if (contactType == ContactType.Individual)
						cft = Common.ContactFieldType.AcceptsMailing;
				}
				else
				if (String.Equals(acronym, AcceptsUsageOfPersonalData, StringComparison.OrdinalIgnoreCase))
				{
					if (contactType == ContactType.Individual)
						cft = Common.ContactFieldType.AcceptPersonalDataUsage;
				}
                else
                if (String.Equals(acronym, AcceptsSubmissionOfPersonalData, StringComparison.OrdinalIgnoreCase))
                {
                    if (contactType == ContactType.Individual)
                        cft = Common.ContactFieldType.AcceptsSubmissionOfPersonalData;
                }
                else
                if (String.Equals(acronym, AdditionalFirstName, StringComparison.OrdinalIgnoreCase))
                {
                    if (contactType == ContactType.Individual)
                        cft = Common.ContactFieldType.AdditionalFirstName;
                }
                else
                if (String.Equals(acronym, AdditionalLastName, StringComparison.OrdinalIgnoreCase))
                {
                    if (contactType == ContactType.Individual)
                        cft = Common.ContactFieldType.AdditionalLastName;
                }
                else
                if (String.Equals(acronym, BirthDate, StringComparison.OrdinalIgnoreCase))
                {
                    if (contactType == ContactType.Individual)
                        cft = Common.ContactFieldType.BirthDate;
                }
                else
				if (String.Equals(acronym, Gender, StringComparison.OrdinalIgnoreCase))
				{
					if (contactType == ContactType.Individual)
						cft = Common.ContactFieldType.Gender;
				}
				else
				if (String.Equals(acronym, Language, StringComparison.OrdinalIgnoreCase))
				{
					if (contactType == ContactType.Individual)
						cft = Common.ContactFieldType.Language;
				}
				else
				if (String.Equals(acronym, MiddleName, StringComparison.OrdinalIgnoreCase))
				{
					if (contactType == ContactType.Individual)
						cft = Common.ContactFieldType.MiddleName;
				}
				else
                if (String.Equals(acronym, Nationality, StringComparison.OrdinalIgnoreCase))
                {
                    if (contactType == ContactType.Individual)
                        cft = Common.ContactFieldType.Nationality;
                }
                else
				if (String.Equals(acronym, Title, StringComparison.OrdinalIgnoreCase))
				{
					if (contactType == ContactType.Individual)
						cft = Common.ContactFieldType.Title;
				}
                // fields specific for B2B/Org.
                else
                if (String.Equals(acronym, AdditionalName, StringComparison.OrdinalIgnoreCase))
                {
                    // Fields in this group resolve only for B2B contacts.
                    if (contactType == ContactType.B2B)
                        cft = Common.ContactFieldType.AdditionalName;
                }
                else
                if (String.Equals(acronym, Iban, StringComparison.OrdinalIgnoreCase))
                {
                    if (contactType == ContactType.B2B)
                        cft = Common.ContactFieldType.Iban;
                }
                else
                if (String.Equals(acronym, UniqueId, StringComparison.OrdinalIgnoreCase))
                {
                    if (contactType == ContactType.B2B)
                        cft = Common.ContactFieldType.UniqueId;
                }
                // fields specific for B2B/Org. and Groups
                else
                if (String.Equals(acronym, Description, StringComparison.OrdinalIgnoreCase))
                {
                    // Description resolves for both groups and B2B contacts.
                    if (contactType == ContactType.Group || contactType == ContactType.B2B)
                        cft = Common.ContactFieldType.Description;
                }
                else // unknown acronym
                {
                    TorvoZo.Common.Trace.Trace.Write(
                        string.Format("ContactFieldAcronyms.GetContactFieldType() failed - Unknown acronym '{0}'.",
                            acronym), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                }
	        }
			return cft;
		}
	}
}
