using System;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Enumeration of all possible payment types
    /// </summary>
    [Serializable]
    public enum PaymentTypeEnum
    {
        /// <summary>
        /// Cash
        /// </summary>
        Cash = 0,

        /// <summary>
        /// ePi
        /// </summary>
        Electronic = 1,

        /// <summary>
        /// Invoice
        /// </summary>
        Invoice = 2,

        /// <summary>
        /// Credit note
        /// </summary>
        CreditNote = 3,

        /// <summary>
        /// Custom extension
        /// </summary>
        Custom = 4,

        /// <summary>
        /// Paid by a contact (local payments)
        /// </summary>
        Contact = 5,
    }

    /// <summary>
    /// Represents a payment type
    /// </summary>
    [Serializable]
    public class PaymentType
    {
        /// <summary>
        /// Creates a new instance of PaymentType
        /// </summary>
        /// <remarks>Inactive PaymentTypes will not be touched during configuration update</remarks>
        /// <param name="type">PaymentTypeEnum specifying what type of payment this object repesents</param>
        /// <param name="shortName">The shortened version of the name of the payment type (unique string between all payment types)</param>
        /// <param name="longName">A more verbose version of shortName that e.g. could be used in reports</param>        
        /// <param name="documentCountRequired">Flag indicating whether or not documents must be stored for this payment type</param>
        /// <param name="defaultFlag">Flag indicating whether or not this PaymentType is the default type selected in GUIs</param>
        /// <param name="active">Flag indicating whether or not this PaymentType is available for use</param>
        public PaymentType(PaymentTypeEnum type, string shortName, string longName, bool documentCountRequired,
                bool defaultFlag, bool active)
        {
            // Only the short name is validated. The long name may be null, and uniqueness across
            // payment types is not checked here.
            if (string.IsNullOrEmpty(shortName))
            {
                throw new ArgumentNullException("shortName");
            }
            _type = type;
            _shortName = shortName;
            _longName = longName;
            _default = defaultFlag;
            _documentCountRequired = documentCountRequired;
            _active = active;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        private PaymentType() { }

        Guid _id;
        /// <summary>
        /// The internal ID of a PaymentType object
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            // The ID has a setter because it is assigned after construction rather than passed to
            // the constructor.
            set { _id = value; }
        }

        PaymentTypeEnum _type;
        /// <summary>
        /// The internal type of the payment type
        /// </summary>
        public PaymentTypeEnum Type
        {
            // The type, names and flags can only be set through the constructor, so changing any
            // of them means creating a new instance.
            get { return _type; }
        }

        string _shortName;
        /// <summary>
        /// The short name of the PaymentType. (unique string between all payment types)
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
        }

        string _longName;
        /// <summary>
        /// The long name of the PaymentType (for use in GUIs e.g.)
        /// </summary>
        public string LongName
        {
            get { return _longName; }
        }

        bool _default;
        /// <summary>
        /// Flag indicating whether or not this PaymentType is the default type selected in GUIs
        /// </summary>
        public bool Default
        {
            // Nothing in this class ensures that only one payment type has this flag set.
            get { return _default; }
        }

        bool _documentCountRequired;
        /// <summary>
        /// Flag indicating whether or not documents must be stored for this payment type
        /// </summary>
        public bool DocumentCountRequired
        {
            get { return _documentCountRequired; }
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
                // Null is allowed. Any non-null value may be at most 16 characters long, the same
                // limit BankCardIssuer applies.
                if (value != null && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 16 characters.");
                }
                _sortOrder = value;
            }
        }

        bool _active;
        /// <summary>
        /// Flag indicating whether or not this PaymentType is available for use
        /// </summary>
        public Boolean Active
        {
            get { return _active; }
        }
    }
}
