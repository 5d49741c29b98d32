/*
 * Holds a discount amount and its text description as a value compared by content, with
 * Description read as empty when it was constructed with null. The equality operator, Equals and
 * GetHashCode all go through the properties, and ToExtendedString renders both fields
 * independently of the current culture.
 */
using System;
using System.Globalization;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class Discount
    {
        /// <summary>
        /// Zero amount with an empty description; any Discount built as (0, null) or (0.00m, "")
        /// compares equal to it.
        /// </summary>
        private static readonly Discount _none = new Discount(Decimal.Zero, string.Empty);

        private decimal _amount;
        private string _description;

        public static Discount None
        {
            get { return _none; }
        }
        public decimal Amount
        {
            get { return _amount; }
        }
        public string Description
        {
            get { return _description ?? string.Empty; }
        }

        public Discount(decimal amount, string description)
        {
            _amount = amount;
            _description = description;
        }

        public string ToExtendedString()
        {
            StringBuilder stringBuilder = new StringBuilder(GetType().ToString());
            stringBuilder.AppendLine(":");
            // "F" with the invariant culture uses two decimals, so 12.5m prints as 12.50 and
            // 3.456m as 3.46.
            stringBuilder.AppendFormat("Amount='{0}'", Amount.ToString("F", CultureInfo.InvariantCulture));
            stringBuilder.AppendLine();
            stringBuilder.AppendFormat("Description='{0}'", Description);
            stringBuilder.AppendLine();

            return stringBuilder.ToString();
        }

        public static bool operator ==(Discount discount1, Discount discount2)
        {
            if (((object)discount1 == null) && ((object)discount2 == null))
            {
                return true;
            }

            if (((object)discount1 == null) || ((object)discount2 == null))
            {
                return false;
            }

            // Decimal equality compares value, not scale, so 5.0m and 5.00m with the same
            // description are equal.
            return discount1.Amount == discount2.Amount && discount1.Description == discount2.Description;
        }
        public static bool operator !=(Discount discount1, Discount discount2)
        {
            return !(discount1 == discount2);
        }
        public override bool Equals(object obj)
        {
            return ((obj is Discount) && (this == (obj as Discount)));
        }
        public override int GetHashCode()
        {
            // The decimal hash ignores scale, so amounts equal in value hash the same.
            return unchecked(Amount.GetHashCode() * 31 + Description.GetHashCode());
        }
    }
}
