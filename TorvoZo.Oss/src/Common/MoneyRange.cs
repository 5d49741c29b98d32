using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Encapsulates an amount range and its currency
    /// </summary>
    [Serializable]
    public class MoneyRange
    {
        /// <summary>
        /// Gets amount from
        /// </summary>
        /// <value>
        /// The amount from
        /// </value>
        public decimal AmountFrom { get; private set; }

        /// <summary>
        /// Gets amount to
        /// </summary>
        /// <value>
        /// The amount to
        /// </value>
        public decimal AmountTo { get; private set; }

        /// <summary>
        /// Gets currency code
        /// </summary>
        public string CurrencyCode { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoneyRange"/> class.
        /// </summary>
        /// <param name="amountFrom">The amount lowerbound.</param>
        /// <param name="amountTo">The amount upperbound.</param>
        /// <param name="currencyCode">The currency code.</param>
        public MoneyRange(decimal amountFrom, decimal amountTo, string currencyCode)
        {
            AmountFrom = amountFrom;
            AmountTo = amountTo;
            CurrencyCode = currencyCode;
        }

        /// <summary>
        /// Used for serialization.
        /// </summary>
        private MoneyRange()
        {
        }
    }
}
