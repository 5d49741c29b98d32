using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Represents the issuer of a credit card
    /// </summary>
    [Serializable]
    public class BankCardIssuer
    {
        /// <summary>
        /// Creates a new instance of BankCardIssuer
        /// </summary>
        /// <remarks>Inactive BankCardIssuers will not be touched during configuration update (though existing synonyms will be deleted)</remarks>
        /// <param name="shortName">The short name of the issuer (eg. "VISA")</param>
        /// <param name="longName">The long name of the issuer (eg. "Visa")</param>
        /// <param name="active">Flag indicating whether this bank card issuer is available for use throughout the system</param>
        public BankCardIssuer(string shortName, string longName, bool active)
        {
            // A null or empty short name is rejected; the long name is stored without any check
            // and may be null.
            if (string.IsNullOrEmpty(shortName))
            {
                throw new ArgumentNullException("shortName");
            }
            // Short names are limited to five characters, the same limit the synonyms setter
            // applies to each synonym.
            if (shortName.Length > 5)
            {
                throw new ArgumentOutOfRangeException("shortName", "Length must not exceed 5 characters.");
            }
            _shortName = shortName;
            _longName = longName;
            _active = active;
        }

        /// <summary>
        /// This constructor is parameterless and bypasses validation, so it is only reachable
        /// through reflection, for example by a serializer.
        /// </summary>
        private BankCardIssuer() { }

        Guid _id;
        /// <summary>
        /// The internal ID of the corresponding PaymentType object
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            // The ID has a setter because it is assigned after construction rather than passed to
            // the constructor.
            set { _id = value; }
        }

        string _shortName;
        /// <summary>
        /// The short name of the bank card issuer (corresponds to ShortName property of PaymentType object)
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
        }

        string _longName;
        /// <summary>
        /// The long name of the bank card issuer
        /// </summary>
        public string LongName
        {
            get { return _longName; }
        }

        private List<string> _synonymsForEpi = new List<string>();
        /// <summary>
        /// Synonyms this issuer is known by to credit card terminals.
        /// </summary>
        public List<string> SynonymsForEpi
        {
            get { return _synonymsForEpi; }
            set
            {
                // A null list is stored as it is, with no check, so readers of this property must
                // allow for null. A non-null list is checked entry by entry.
                if (value != null)
                {
                    foreach (string synonym in value)
                    {
                        if (string.IsNullOrEmpty(synonym))
                        {
                            // One empty or null entry rejects the whole list, and the previous
                            // list is kept.
                            throw new ArgumentNullException("value", "Synonym value must not be empty.");
                        }
                        if (synonym.Length > 5)
                        {
                            throw new ArgumentOutOfRangeException("value", "Length of each synonym must not exceed 5 characters.");
                        }
                    }
                }
                // The caller's list instance is stored, not a copy, so later changes the caller
                // makes to that list bypass these checks.
                _synonymsForEpi = value;
            }
        }

        string _sortOrder;
        /// <summary>
        /// Sorting information.
        /// </summary>
        public string SortOrder
        {
            get { return _sortOrder; }
            set
            {
                // Null is allowed. Any non-null value may be at most 16 characters long.
                if (value != null && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 16 characters.");
                }
                _sortOrder = value;
            }
        }

        Boolean _active;
        /// <summary>
        /// Flag indicating whether this bank card issuer is available for use throughout the system
        /// </summary>
        public Boolean Active
        {
            get { return _active; }
        }
    }
}
