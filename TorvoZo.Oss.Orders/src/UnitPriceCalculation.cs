/*
 * Carries the outcome of a unit price calculation: the price, the discount, an optional graduation
 * attribute, whether it was computed locally or offline, and whether prices are net. The
 * constructor fixes those values; BaseUnitPrice and the rule fields can be filled in afterwards.
 */
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using System;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
    public class UnitPriceCalculation
    {
        #region Private members

        Price _price = Price.Zero;
        /// <summary>
        /// Starts at Price.Zero until a caller sets it.
        /// </summary>
        Price _baseUnitPrice = Price.Zero;
        decimal _discount;
        AttributeInstance _graduationAttribute;
        bool _offline;
        bool _localCalculation;

        #endregion // Private members

        #region Public properties

        public Price Price
        {
            get { return _price; }
        }

        public decimal Discount
        {
            get { return _discount; }
        }

        public AttributeInstance GraduationAttribute
        {
            get { return _graduationAttribute; }
        }

        public bool Offline
        {
            get { return _offline; }
        }

        public bool LocalCalculation
        {
            get { return _localCalculation; }
        }

        public Price BaseUnitPrice
        {
            get { return _baseUnitPrice; }
            set { _baseUnitPrice = value; }
        }

        #endregion // Public properties

        #region Constructor

        /// <summary>
        /// Same as the full constructor, with no graduation attribute.
        /// </summary>
        public UnitPriceCalculation(Price price, decimal discount, bool localCalculation, bool offline, bool netPrices) :
            this(price, discount, localCalculation, offline, netPrices, null)
        {
        }

        public UnitPriceCalculation(Price price, decimal discount, bool localCalculation, bool offline, bool netPrices, AttributeInstance graduationAttribute)
        {
            _price = price;
            _discount = discount;
            _graduationAttribute = graduationAttribute;

            _offline = offline;
            _localCalculation = localCalculation;
            NetPrices = netPrices;
        }

        #endregion // #region Constructor

        #region Pricing

        /// <summary>
        /// Identify an optional pricing rule; they stay null unless set after construction.
        /// </summary>
        public Guid? RuleId { get; set; }
        public string RuleName { get; set; }
        public string RuleDescription { get; set; }
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public bool NetPrices { get; private set; }
        #endregion Pricing

    }
}
