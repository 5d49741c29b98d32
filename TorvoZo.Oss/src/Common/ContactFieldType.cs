namespace TorvoZo.Oss.Common
{
  /// <summary>
  /// Types of contact related fields.
  /// </summary>
  /// <remarks>
  /// <para>Do not change!</para>
  /// <para>Used in the database.</para>
  /// </remarks>
  [System.Serializable]
  public enum ContactFieldType
  {
    /// <summary>
    /// None is the enum's default value, so an unset or uninitialized field reads as None rather
    /// than as a real field type.
    /// </summary>
    None = 0,

    AdditionalName = 1,
    AdditionalFirstName = 2,
    AdditionalLastName = 3,

    MiddleName = 4,

    Gender = 5,
    Salutation = 6,
    Title = 7,

    BirthDate = 8,
    Nationality = 9,

    Abbreviation = 10,
    Description = 11,

    Phone = 12,
    MobilePhone = 13,
    Email = 14,
    WebSite = 15,
    Fax = 16,

    Language = 17,

    AcceptsMailing = 18,
    AcceptPersonalDataUsage = 19,           // Strict consent option
    AcceptsSubmissionOfPersonalData = 20,   // Optional consent option

    Iban = 21,
    UniqueId = 22,

    City = 23,
    ZipCode = 24,

    Address1stLine = 25,
    Address2ndLine = 26,
    Address3rdLine = 27,
    Address4thLine = 28,

    CountryCode = 29,
    RegionName = 30,

    FirstName = 31,
    LastName = 32,
    Name = 33,

    Photo = 34,

    Addresses = 35,

    ExternalContactId = 36,

    CorrespondingContact = 37,

    CustomerInfo = 38,
    BlockingInfo = 39,
    TerminationInfo = 40,

    LegalIdentificationNumber = 41,

    PrimaryIdentifications = 42,
    SecondaryIdentifications = 43,

    ContactAttributes = 44,

    UpdateDate = 45,

    ContactExpirationDate = 46,

    // The B2C contact's fields under the names 016's contact forms use (no new numbers).
    B2CAddressCity = City,
    B2CAddressZipCode = ZipCode,
    B2CAddressCountry = CountryCode,
    B2CAddressFirstLine = Address1stLine,
    B2CAddressSecondLine = Address2ndLine,
    B2CBirthdate = BirthDate,
    B2CEmail = Email,
    B2CPhone = Phone,
    B2CSalutation = Salutation,

    /// <summary>
    /// The numbers are stored in the database, so existing values must never be renumbered or
    /// reused. New field types go after the highest value, even if another group fits them better
    /// by topic.
    /// </summary>
    ImageExpirationDate = 47
  }
}
