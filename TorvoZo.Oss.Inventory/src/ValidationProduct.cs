/*
 * Defines a ticket product that also carries a validation, given by a code, a type (time,
 * percentage or cash discount), a value and a provider, plus the ValidationProvider type itself.
 * The long constructor hands every general product setting to TicketProduct and keeps only the
 * four validation fields here. The copy constructor and Clone duplicate a product; the provider is
 * a class, so the copy shares the same provider instance instead of getting its own.
 * ValidationProvider checks its name length once at construction and keeps Id and Name read-only
 * afterwards.
 */
using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public class ValidationProduct:TicketProduct
    {
        /// <summary>
        /// Set only by the constructors; ValidationCode has no setter, so the code cannot change
        /// after construction.
        /// </summary>
        private string _validationCode;
        private ValidationTypes _validationType;
        private decimal _validationValue;
        private ValidationProvider _validationProvider;

        public string ValidationCode
        {
            get { return _validationCode; }
        }

        public ValidationTypes ValidationType
        {
            get { return _validationType; }
            set { _validationType = value; }
        }

        public decimal ValidationValue
        {
            get { return _validationValue; }
            set { _validationValue = value; }
        }

        public ValidationProvider ValidationProvider
        {
            get { return _validationProvider; }
            set { _validationProvider = value; }
        }


        #region Constructor

        /// <summary>
        /// Private, so outside code cannot call it; it leaves the code and provider null, the value
        /// zero and the type TimeDiscount, the zero value of ValidationTypes.
        /// </summary>
        private ValidationProduct()
        {
        }

        /// <summary>
        /// Every parameter up to allowedManufacturerIds goes in the same order to the TicketProduct
        /// constructor, which runs before the body; the four validation arguments are then stored
        /// without checks, so a null code or provider is accepted.
        /// </summary>
        public ValidationProduct(
            Guid id, string name, string description, string accountNumber,
            ulong sortOrder, Category productCategory, Category consumerCategory,
            Category priceCategory,Category validityCategory,
            bool isAdditionalProductOnly, TaxModel taxModel, bool automaticReceipt,
            bool reservedForSpecialUseCase, string externalId, bool active,
            DataDeletionMode? contactDataDeletionMode, int? contactDataDeletionOffsetDays,
            DataDeletionMode? contactImageDeletionMode, int? contactImageDeletionOffsetDays,
            Common.Quantity minIssueQuantity, Common.Quantity maxIssueQuantity,
            Money variablePriceMin, Money variablePriceMax,
            Common.Time.TimePeriod issueValidityTime,
            PhotoRequiredType photoRequired, bool contactRequired, bool externalContingentManagement,
            bool internalContingentManagement, bool depotPossible, bool predatingPossible,
            bool codingRequired, bool printingRequired, bool dPlus1Possible,
            PrintInfo defaultPrintInfo,
            UnsecureDataCarrierLimitation? dataCarrierLimitation,
            PermissionCharacteristics? permissionCharacteristics,
            System.Collections.Generic.List<int> allowedManufacturerIds, 
            string validationCode,ValidationTypes validationType, decimal validationValue,
            ValidationProvider validationProvider) :
            base(id, name, description, accountNumber, sortOrder,
                 productCategory, consumerCategory, priceCategory, validityCategory,
                 isAdditionalProductOnly, taxModel,
                 automaticReceipt, reservedForSpecialUseCase, externalId, active, contactDataDeletionMode,
                 contactDataDeletionOffsetDays, contactImageDeletionMode, contactImageDeletionOffsetDays,
                 minIssueQuantity, maxIssueQuantity, variablePriceMin,
                 variablePriceMax,
                 issueValidityTime, photoRequired, contactRequired,
                 externalContingentManagement, internalContingentManagement,
                 depotPossible, predatingPossible, codingRequired, printingRequired, dPlus1Possible,
                 defaultPrintInfo, dataCarrierLimitation, permissionCharacteristics, allowedManufacturerIds)
        {
            _validationCode = validationCode;
            _validationProvider = validationProvider;
            _validationType = validationType;
            _validationValue = validationValue;
        }
        #endregion

        #region Copy constructor
        /// <summary>
        /// Runs after base(obj) has copied the TicketProduct part, then copies the validation
        /// fields; because the provider reference is copied, changing AdditionalName on it shows in
        /// both products.
        /// </summary>
        public ValidationProduct(ValidationProduct obj) : base(obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            _contactRequired = obj._contactRequired;
            _validationCode = obj._validationCode;
            _validationValue = obj._validationValue;
            _validationProvider = obj._validationProvider;
            _validationType = obj._validationType;

        }
        #endregion

        /// <summary>
        /// Returns the copy typed as Product, so callers that need the validation fields must cast
        /// it back to ValidationProduct.
        /// </summary>
        public override Product Clone()
        {
            return new ValidationProduct(this);
        }
    }

    [Serializable]
    public class ValidationProvider
    {
        private Guid _id;
        private string _name;
        private string _additionalName;

        public Guid Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Has no length check, unlike Name.
        /// </summary>
        public string AdditionalName
        {
            get { return _additionalName; }
            set { _additionalName = value; }
        }

        /// <summary>
        /// A name of 64 characters passes and 65 throws ArgumentOutOfRangeException; a null name
        /// throws NullReferenceException at name.Length, and either exception aborts construction.
        /// </summary>
        public ValidationProvider(Guid id, string name)
        {
            _id = id;
            if (name.Length > 64)
            {
                throw new ArgumentOutOfRangeException("name", "Length must not exceed 64 characters");
            }
            _name = name;
        }

    }
}
