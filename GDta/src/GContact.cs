using GBasic;
using GDta.GDeclaration;

namespace GDta
{
    /// <summary>
    /// A contact of the internet sales: a person (B2C) or a company's contact.
    /// </summary>
    public class GContact
    {
        public GBString CompanyCode = new GBString();
        public GBString ContactID = new GBString();
        public GBString ContactType = new GBString();

        /// <summary>
        /// The contact, as a GB2CContact when its type is B2C; null when not found.
        /// </summary>
        public static GContact GetContact(GBString companyCode, GBString contactId)
        {
            GMDBResultSet rs = GGDta.Find("Contact", "SELECT * FROM Contact WHERE CompanyCode = @p0 AND ContactID = @p1", companyCode.Value, contactId.Value);
            if (rs == null)
                return null;
            GContact contact = GBString.ConvertFromSQL(rs.get_rdoColumns("ContactType").Value) == "B2C" ? new GB2CContact() : new GContact();
            GMDBMapper.Load(contact, rs);
            return contact;
        }
    }

    /// <summary>
    /// A private customer of the web shop, linked (ClientCode) to a client of the cash desks.
    /// </summary>
    public class GB2CContact : GContact
    {
        public GBString ClientCode = new GBString();
        public GBBoolean UpdateNeeded = new GBBoolean();
        public GBString DTAContactID = new GBString();
        public GBString FirstName = new GBString();
        public GBString LastName = new GBString();
        public EGender Gender;
        public GBDate BirthDate = new GBDate();
        public GBString Phone = new GBString();
        public GBString MobilePhone = new GBString();
        public GBString EMail = new GBString();
        public GBBoolean AcceptsMailing = new GBBoolean();
        public byte[] Photo;

        /// <summary>
        /// The contact's latest address.
        /// </summary>
        public bool FindLastAddress(ref GAddress address)
        {
            GMDBResultSet rs = GGDta.Find("Address", "SELECT * FROM Address WHERE Contact_CompanyCode = @p0 AND Contact_ContactID = @p1 ORDER BY AddressNumber DESC", CompanyCode.Value, ContactID.Value);
            if (rs == null)
                return false;
            address = new GAddress();
            GMDBMapper.Load(address, rs);
            return true;
        }

        public bool Update(bool commit)
        {
            return GMDBMapper.Update(GGDta.DB, this, "Contact", new[] { "CompanyCode", "ContactID" },
                new[] { "ClientCode", "UpdateNeeded", "FirstName", "LastName", "Gender", "BirthDate", "Phone", "MobilePhone", "EMail", "AcceptsMailing" });
        }
    }

    public class GAddress
    {
        public GBString FirstAddress = new GBString();
        public GBString SecondAddress = new GBString();
        public GBString ThirdAddress = new GBString();
        public GBString FourthAddress = new GBString();
        public GBString PostalCode = new GBString();
        public GBString City = new GBString();
        public GBString Region = new GBString();
        public GBString Country = new GBString();
    }

    /// <summary>
    /// A free attribute of a contact (G7CRMCODE, EXTERNALREF, G7CLIENTTYPE...).
    /// </summary>
    public class GContactAttribute
    {
        public GBString AKey = new GBString();
        public GBString StringValue = new GBString();

        public bool Find(GContact contact, GBString key)
        {
            GMDBResultSet rs = GGDta.Find("ContactAttribute", "SELECT * FROM ContactAttribute WHERE Contact_CompanyCode = @p0 AND Contact_ContactID = @p1 AND AKey = @p2",
                contact.CompanyCode.Value, contact.ContactID.Value, key.Value);
            if (rs == null)
                return false;
            GMDBMapper.Load(this, rs);
            return true;
        }
    }

    /// <summary>
    /// Translates a code of the web shop (DCode) into the cash desks' code (FCode) within a
    /// table of codes (COUNT: countries...).
    /// </summary>
    public class GFlexTranslater
    {
        public GBString TableCode = new GBString();
        public GBString DCode = new GBString();
        public GBString FCode = new GBString();

        public bool Find(GBString tableCode, GBString code)
        {
            GMDBResultSet rs = GGDta.Find("FlexTranslater", "SELECT * FROM FlexTranslater WHERE TableCode = @p0 AND DCode = @p1", tableCode.Value, code.Value);
            if (rs == null)
                return false;
            GMDBMapper.Load(this, rs);
            return true;
        }
    }
}
