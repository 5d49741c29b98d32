using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Represents rounding operation for payment type processing
    /// </summary>
    [Serializable]
    public class Rounding
    {
        decimal _roundingUnit;
        /// <summary>
        /// The rounding unit
        /// </summary>
        public decimal RoundingUnit
        {
            // MoneyRounding.Round treats a unit of zero as "no rounding" and divides by any other
            // value, including negative ones.
            get { return _roundingUnit; }
        }

        RoundingRule _roundingRule;
        /// <summary>
        /// The rounding rule
        /// </summary>
        public RoundingRule RoundingRule
        {
            // This rule has no effect in MoneyRounding.Round when the unit is zero.
            get { return _roundingRule; }
        }

        /// <summary>
        /// Creates a new object Rounding
        /// </summary>
        /// <param name="roundingUnit">The rounding unit</param>
        /// <param name="roundingRule">The rounding rule</param>
        public Rounding(decimal roundingUnit, RoundingRule roundingRule)
        {
            // Neither value is validated, so a zero or negative unit is accepted.
            _roundingUnit = roundingUnit;
            _roundingRule = roundingRule;
        }

        /// <summary>
        /// Default constructor (for serialization purposes)
        /// </summary>
        private Rounding() { }
    }
}
