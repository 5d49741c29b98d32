/*
 * Maps an OSS contact and a tax registration number onto the fiscal-device contact type. It takes
 * only the first address and builds one display name. FiscalDeviceConfig.Convert calls it only
 * when a contractor is set, and passes the result, null included, on as the configuration's
 * contact.
 */
namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    using System;
    using TorvoZo.Oss.Contacts;

    internal sealed class FiscalDeviceHelpers
    {
        /// <summary>
        /// Converts the Contact object to an FiscalDevice Contact.
        /// </summary>
        /// <param name="contact">Contact object from type TorvoZo.Oss.Contacts.Contact.</param>
        /// <param name="taxRegistrationNumber">The tax registration number.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">contact</exception>
        public static TorvoZo.FiscalDevices.Contact ConvertContact(TorvoZo.Oss.Contacts.Contact contact, string taxRegistrationNumber)
        {
            if (contact == null)
            {
                throw new ArgumentNullException("contact");
            }

            TorvoZo.FiscalDevices.Contact result;
            TorvoZo.Oss.Common.Address resultAddress = null;
            // Only the first address is used. With no addresses all five address fields stay null,
            // but a contact is still built if a name is found.
            if (contact.Addresses.Count > 0)
                resultAddress = contact.Addresses[0];

            string addr1 = resultAddress != null ? resultAddress.Address1stLine : null;
            string addr2 = resultAddress != null ? resultAddress.Address2ndLine : null;
            string city = resultAddress != null ? resultAddress.City : null;
            string postcode = resultAddress != null ? resultAddress.ZipCode : null;
            string isoCountryCode = resultAddress != null ? resultAddress.CountryCode.ToString() : null;
            
            //Combine first and last name 
            string name = null;
            // Last name comes first: LastName "Muster" and FirstName "Anna" give "Muster Anna". If
            // only one part is set, the result keeps a leading or trailing space, as in "Muster ".
            // Name is used only when both parts are empty.
            if (!string.IsNullOrEmpty(contact.LastName) || (!string.IsNullOrEmpty(contact.FirstName)))
                name = string.Format("{0} {1}", contact.LastName, contact.FirstName);
            else if (!string.IsNullOrEmpty(contact.Name))
                name = contact.Name;
            // With no name from either source no fiscal contact is created, even when an address
            // and a tax registration number exist.
            if (name != null)
            {
                result = new TorvoZo.FiscalDevices.Contact(name, addr1, addr2, city, postcode, isoCountryCode, taxRegistrationNumber);
            }
            else
            {
                result = null;
            }

            return result;
        }
    }
}
