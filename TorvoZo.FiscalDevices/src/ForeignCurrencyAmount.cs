/*
 * Pairs an amount with a currency label as a value that does not change after construction and is
 * compared by content; a null currency reads as empty. Equality and hashing use the normalized
 * Currency property. ToExtendedString prints the amount with two invariant-culture decimals,
 * followed by the currency on its own line.
 */
using System;
using System.Globalization;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class ForeignCurrencyAmount
    {
        /// <summary>
        /// Zero amount with no currency; equal to any instance built with a zero amount and a null
        /// or empty currency.
        /// </summary>
        private static readonly ForeignCurrencyAmount _none = new ForeignCurrencyAmount(Decimal.Zero, string.Empty);

        private decimal _amount;
        private string _currency;

        public static ForeignCurrencyAmount None
        {
            get { return _none; }
        }
        public decimal Amount
        {
            get { return _amount; }
        }
        public string Currency
        {
            get { return _currency ?? string.Empty; }
        }

        public ForeignCurrencyAmount(decimal amount, string currency)
        {
            _amount = amount;
            _currency = currency;
        }

        public string ToExtendedString()
        {
            StringBuilder stringBuilder = new StringBuilder(GetType().ToString());
            stringBuilder.AppendLine(":");
            stringBuilder.AppendFormat("Amount='{0}'", Amount.ToString("F", CultureInfo.InvariantCulture));
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("Currency='{0}'", Currency);
            stringBuilder.AppendLine();

            return stringBuilder.ToString();
        }

        public static bool operator ==(ForeignCurrencyAmount foreignCurrencyAmount1, ForeignCurrencyAmount foreignCurrencyAmount2)
        {
            // The object casts keep these as reference checks instead of recursing into this
            // operator.
            if (((object)foreignCurrencyAmount1 == null) && ((object)foreignCurrencyAmount2 == null))
            {
                return true;
            }

            if (((object)foreignCurrencyAmount1 == null) || ((object)foreignCurrencyAmount2 == null))
            {
                return false;
            }

            // Currency is compared ordinally, so "EUR" and "eur" make different amounts even when
            // the numbers match.
            return foreignCurrencyAmount1.Amount == foreignCurrencyAmount2.Amount && foreignCurrencyAmount1.Currency == foreignCurrencyAmount2.Currency;
        }
        public static bool operator !=(ForeignCurrencyAmount foreignCurrencyAmount1, ForeignCurrencyAmount foreignCurrencyAmount2)
        {
            return !(foreignCurrencyAmount1 == foreignCurrencyAmount2);
        }
        public override bool Equals(object obj)
        {
            return ((obj is ForeignCurrencyAmount) && (this == (obj as ForeignCurrencyAmount)));
        }
        public override int GetHashCode()
        {
            // Multiplying by 31 mixes the two hashes; unchecked lets the product wrap instead of
            // throwing when the code is compiled with overflow checking.
            return unchecked(Amount.GetHashCode() * 31 + Currency.GetHashCode());
        }
    }
}
