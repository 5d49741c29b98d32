/*
 * Represents a party's name, two address lines, city, zip code, country and tax registration
 * number as a value that cannot change after construction and is compared by content rather than
 * by reference. Each getter turns a stored null into an empty string. Equality, hashing and
 * ToExtendedString all read through those getters, so a null field and an empty field behave the
 * same everywhere.
 */
using System;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class Contact
    {
        /// <summary>
        /// Shared instance with every field empty; because the getters map null to empty, a Contact
        /// built with seven nulls compares equal to None.
        /// </summary>
        private static readonly Contact _none = new Contact(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

        private string _name;
        private string _addressLine1;
        private string _addressLine2;
        private string _city;
        private string _zipCode;
        private string _country;
        private string _taxRegistrationNumber;

        public static Contact None
        {
            get { return _none; }
        }
        public string Name
        {
            // Stored nulls are kept as given, and the substitution happens on every read.
            get { return _name ?? string.Empty; }
        }
        public string AddressLine1
        {
            get { return _addressLine1 ?? string.Empty; }
        }
        public string AddressLine2
        {
            get { return _addressLine2 ?? string.Empty; }
        }
        public string City
        {
            get { return _city ?? string.Empty; }
        }
        public string ZipCode
        {
            get { return _zipCode ?? string.Empty; }
        }
        public string Country
        {
            get { return _country ?? string.Empty; }
        }
        public string TaxRegistrationNumber
        {
            get { return _taxRegistrationNumber ?? string.Empty; }
        }

        public Contact(string name, string addressLine1, string addressLine2, string city, string zipCode, string country, string taxRegistrationNumber)
        {
            _name = name;
            _addressLine1 = addressLine1;
            _addressLine2 = addressLine2;
            _city = city;
            _zipCode = zipCode;
            _country = country;
            _taxRegistrationNumber = taxRegistrationNumber;
        }

        public string ToExtendedString()
        {
            // GetType() gives the runtime type, so a subclass would print its own full name on the
            // header line. One Name='...' style line follows for each field, each ending in a
            // newline.
            StringBuilder stringBuilder = new StringBuilder(GetType().ToString());
            stringBuilder.AppendLine(":");
            stringBuilder.AppendFormat("Name='{0}'", Name);
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("AddressLine1='{0}'", AddressLine1);
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("AddressLine2='{0}'", AddressLine2);
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("City='{0}'", City);
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("ZipCode='{0}'", ZipCode);
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("Country='{0}'", Country);
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("TaxRegistrationNumber='{0}'", TaxRegistrationNumber);
            stringBuilder.AppendLine();

            return stringBuilder.ToString();
        }

        public static bool operator ==(Contact contact1, Contact contact2)
        {
            // Casting to object makes these plain reference null checks; comparing the Contact
            // operands here would call this operator again and recurse.
            if (((object)contact1 == null) && ((object)contact2 == null))
            {
                return true;
            }

            if (((object)contact1 == null) || ((object)contact2 == null))
            {
                return false;
            }

            // Ordinal, case-sensitive comparison of the normalized values: Name "Ann" and "ann"
            // differ, while null and empty match.
            return contact1.Name == contact2.Name &&
                contact1.AddressLine1 == contact2.AddressLine1 &&
                contact1.AddressLine2 == contact2.AddressLine2 &&
                contact1.City == contact2.City &&
                contact1.Country == contact2.Country &&
                contact1.ZipCode == contact2.ZipCode &&
                contact1.TaxRegistrationNumber == contact2.TaxRegistrationNumber;
        }
        public static bool operator !=(Contact contact1, Contact contact2)
        {
            return !(contact1 == contact2);
        }
        public override bool Equals(object obj)
        {
            // The is test rejects null and other types before the operator runs, so Equals(null)
            // returns false.
            return ((obj is Contact) && (this == (obj as Contact)));
        }
        public override int GetHashCode()
        {
            // Hashes the concatenation of the same normalized fields the operator compares, so
            // equal contacts hash alike; different splits such as Name "ab" with empty
            // AddressLine1 and Name "a" with AddressLine1 "b" also share a hash but still compare
            // unequal.
            return (Name + AddressLine1 + AddressLine2 +  City + Country + ZipCode + TaxRegistrationNumber).GetHashCode();
        }
    }
}
