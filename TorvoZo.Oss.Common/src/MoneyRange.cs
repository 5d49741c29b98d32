/*
 * Holds a lower amount, an upper amount and a currency code, set only through the public
 * constructor, which stores them without checking their order or the code.
 */
using System;

namespace TorvoZo.Oss.Common
{
    [Serializable]
    public class MoneyRange
    {
        public decimal AmountFrom { get; private set; }
        public decimal AmountTo { get; private set; }
        public string CurrencyCode { get; private set; }

        public MoneyRange( decimal amountFrom, decimal amountTo, string currencyCode )
        {
            AmountFrom = amountFrom;
            AmountTo = amountTo;
            CurrencyCode = currencyCode;
        }

        private MoneyRange()
        {

        }

    }
}
