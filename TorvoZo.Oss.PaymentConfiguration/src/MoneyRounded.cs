using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Contains result of Money rounding operation
    /// </summary>
    public class MoneyRounded
    {
        /// <summary>
        /// Both amounts are stored as given and are not checked against each other.
        /// </summary>
        private Money _rounded;
        /// <summary>
        /// Rounded amount
        /// </summary>
        public Money Rounded
        {
            get { return _rounded; }
        }

        private Money _roundingDifference;
        /// <summary>
        /// Difference between original amout and rounded one
        /// </summary>
        public Money RoundingDifference
        {
            get { return _roundingDifference; }
        }

        /// <summary>
        /// Creates a new object MoneyRounded
        /// </summary>
        /// <param name="rounded">Result of rounding</param>
        /// <param name="roundingDifference">Difference between original amount and result of rounding</param>
        public MoneyRounded(Money rounded, Money roundingDifference)
        {
            // The difference is expected to be the original amount minus the rounded amount, as
            // MoneyRounding.Round produces it.
            _rounded = rounded;
            _roundingDifference = roundingDifference;
        }

        /// <summary>
        /// Default constructor (for serialization purposes)
        /// </summary>
        private MoneyRounded() { }
    }
}
