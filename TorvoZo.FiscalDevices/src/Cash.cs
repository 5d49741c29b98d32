using System;
using System.Globalization;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds parameters of a Cash transaction.
    /// </summary>
    [Serializable]
    public class Cash
    {
        private decimal _amount;
        private MovementSource _source;
        private ForeignCurrencyAmount _foreignCurrencyAmount;
        private string _description;

        /// <summary>
        /// The amount in local currency to be cashed in or out of the cash register.
        /// </summary>
        /// <value>The amount part of a local currency denomination.</value>
        public decimal Amount
        {
            get {return this._amount;}
        }

        /// <summary>
        /// The source reason causing the Cash In or Cash Out.
        /// </summary>
        /// <value>Corresponds to BMC 'movement source' or 'receipt content detail'.</value>
        public MovementSource Source
        {
            get {return _source;}
        }

        /// <summary>
        /// Optionally, the amount and currency that is used besides
        /// the local currency.
        /// </summary>
        /// <value>Specifies amounts paid with foreign currency.</value>
        public ForeignCurrencyAmount ForeignCurrencyAmount
        {
            // A missing foreign amount reads as ForeignCurrencyAmount.None, never null, so callers
            // can compare against None and call ToExtendedString without a null check.
            get {return _foreignCurrencyAmount ?? ForeignCurrencyAmount.None;}
        }

        /// <summary>
        /// Optionally, a reason for Cash IN or Cash OUT.
        /// </summary>
        /// <value>The Cash In or Cash Out reason.</value>
        public string Description
        {
            // A null description reads as an empty string, so the formatted output shows
            // Description='' instead of failing.
            get {return _description ?? string.Empty;}
        }

        /// <summary>
        /// Initializes a new instance of the Cash class.
        /// </summary>
        /// <param name="amount">The amount in local currency.</param>
        /// <param name="source">The 'movement source' reason of the Cash In/OUT.</param>
        /// <param name="description">The description of the movement.</param>
        /// <param name="foreignCurrencyAmount">Additional money amount(s) with foreign currency.</param>
        public Cash(decimal amount, MovementSource source, string description, ForeignCurrencyAmount foreignCurrencyAmount)
        {
            // The constructor keeps the values as given: no range or sign check on amount, and
            // null description or foreign amount are allowed because the getters substitute
            // defaults.
            this._amount                 = amount;
            this._source                 = source;
            this._description            = description;
            this._foreignCurrencyAmount  = foreignCurrencyAmount;
        }
        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        public string ToExtendedString()
        {
            StringBuilder stream = new StringBuilder(GetType().ToString());
            stream.AppendLine(":");
            // Invariant "F" keeps the decimal point a period whatever the thread culture, e.g.
            // 12.5 prints as Amount='12.50'.
            stream.AppendFormat("Amount='{0}'", Amount.ToString("F", CultureInfo.InvariantCulture));
            stream.AppendLine();
            stream.AppendFormat("Source='{0}'", Source.ToString());
            stream.AppendLine();
            stream.AppendFormat("Description='{0}'", Description);
            stream.AppendLine();
            // No line break follows the foreign currency block, so the string ends with whatever
            // that method emits.
            stream.AppendFormat("{0}", this.ForeignCurrencyAmount.ToExtendedString());
            
            return stream.ToString();
        }
    }
}
