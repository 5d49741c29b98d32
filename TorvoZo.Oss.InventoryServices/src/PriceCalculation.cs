/*
 * Holds the outcome of one price calculation as a value type: unit price, discount and graduation
 * attribute are fixed at construction, while base unit price and rule details stay settable.
 * Equality and hashing consider only part of this state.
 */
using System;

using TorvoZo.Oss.Common;
using Attributes = TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.InventoryServices
{
    public struct PriceCalculation
    {
        private Price _unitPrice;
        private decimal _discount;
        private Attributes::AttributeInstance _graduationAttribute;
        private Price _baseUnitPrice;
        private Guid? _ruleId;
        private string? _ruleName;
        private string? _ruleDescription;

        public Price BaseUnitPrice { get { return _baseUnitPrice; } set { _baseUnitPrice = value; } }
        public Guid? RuleId { get { return _ruleId; } set { _ruleId = value; } }
        public string? RuleName { get { return _ruleName; } set { _ruleName = value; } }
        public string? RuleDescription { get { return _ruleDescription; } set { _ruleDescription = value; } }

        public PriceCalculation(
            Price unitPrice, decimal discount,
            Attributes::AttributeInstance graduationAttribute,
            Guid? ruleId, string? ruleName, string? ruleDescription)
        {
            _unitPrice = unitPrice;
            _discount = discount;
            _graduationAttribute = graduationAttribute;
            // Base unit price is not a constructor argument; it starts at Price.Zero and changes
            // only through the BaseUnitPrice setter.
            _baseUnitPrice = Price.Zero;
            _ruleId = ruleId;
            _ruleName = ruleName;
            _ruleDescription = ruleDescription;
        }

        public Price UnitPrice { get { return _unitPrice; } }
        public decimal Discount { get { return _discount; } }
        public Attributes::AttributeInstance GraduationAttribute { get { return _graduationAttribute; } }

        public override bool Equals(object obj)
        {
            return ((obj is PriceCalculation) && (this == (PriceCalculation)obj));
        }

        /// <summary>
        /// Only unit price and discount are compared, so calculations with different graduation
        /// attributes, base prices or rules still compare equal.
        /// </summary>
        public static bool operator ==(PriceCalculation x, PriceCalculation y)
        {
            return ((x._unitPrice == y._unitPrice) && (x._discount == y._discount));
        }

        public static bool operator !=(PriceCalculation x, PriceCalculation y)
        {
            return !(x == y);
        }

        public override int GetHashCode()
        {
            // Hashing the unit price alone stays consistent with ==, because equal values always
            // share a unit price.
            return _unitPrice.GetHashCode();
        }
    }
}
