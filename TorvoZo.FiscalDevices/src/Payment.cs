/*
 * Carries one payment as an object that is only read after construction: amount, change, payment
 * type, name, description and a foreign-currency amount. Null strings read as empty, and a null
 * foreign-currency amount reads as ForeignCurrencyAmount.None. ToExtendedString writes a
 * multi-line dump with decimals in fixed-point invariant format.
 */
using System;
using System.Text;
using System.Globalization;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class Payment
    {
        #region private fields ....................................................................

        private decimal _amount;
        private decimal _change;
        private ForeignCurrencyAmount _foreignCurrencyAmount;
        private string _name;
        private string _description;
        private PaymentType _paymentType;

        #endregion

        #region public properties .................................................................

        public decimal Amount
        {
            get { return _amount; }
        }

        public decimal Change
        {
            get { return _change; }
        }

        public ForeignCurrencyAmount ForeignCurrencyAmount
        {
            get { return _foreignCurrencyAmount ?? ForeignCurrencyAmount.None; }
        }
        
        public string Name
        {
            get { return _name ?? string.Empty; }
        }

        public string Description
        {
            get { return _description ?? string.Empty; }
        }

        public PaymentType PaymentType
        {
            get { return _paymentType; }
        }

        #endregion

        #region Constructors .....................................................................

        /// <summary>
        /// Values are stored as given. Nothing checks their sign or how change relates to amount.
        /// </summary>
        public Payment(
            decimal amount,
            PaymentType paymentType,
            string name,
            string description,
            ForeignCurrencyAmount foreignCurrencyAmount, 
            decimal change)
        {
            _amount = amount;
            _paymentType = paymentType;
            _name        = name;
            _description = description;
            _foreignCurrencyAmount = foreignCurrencyAmount;
            _change = change;
        }

        #endregion

        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder(GetType().ToString());
            sb.AppendLine(":");
            // "F" with the invariant culture uses two decimals and a dot, so 12.5m prints as 12.50
            // and 3m as 3.00.
            sb.AppendFormat("Amount='{0}'", Amount.ToString("F", CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("PaymentType='{0}'", PaymentType.ToString()); sb.AppendLine();
            sb.AppendFormat("Name='{0}'", Name); sb.AppendLine();
            sb.AppendFormat("Description='{0}'", Description); sb.AppendLine();
            if (ForeignCurrencyAmount != null)
            {
                // This is appended without a label or an AppendLine, so the Change line follows
                // directly after whatever text the nested dump ends with.
                sb.AppendFormat("{0}", ForeignCurrencyAmount.ToExtendedString());
            }
            sb.AppendFormat("Change='{0}'", Change.ToString("F", CultureInfo.InvariantCulture)); sb.AppendLine();
            return sb.ToString();
        }
    }
}
