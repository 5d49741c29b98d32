#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Permissions;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Common.Financial
{
    /// <summary>
    /// The comparer determines how the inner sorted list is sorted.
    /// </summary>
    [Serializable]
    public class DenominationComparer : IComparer
    {

        #region Methods

        /// <summary>
        /// Orders by ISO currency code, then type, then nominal value, then the old-variant flag.
        /// For example, with the same currency and type, 5 sorts before 10, and the current 10
        /// sorts before its old variant.
        /// </summary>
        public int Compare(object x, object y)
        {
            // An object of another type already fails at these casts with InvalidCastException, so
            // the checks below only catch null.
            Denomination a = (Denomination)x;
            Denomination b = (Denomination)y;

            if (a == null)
            {
                throw new ArgumentException("x must be of type 'Denomination'.", "x");
            }

            if (b == null)
            {
                throw new ArgumentException("y must be of type 'Denomination'.", "y");
            }

            // Codes are compared case-sensitively with invariant culture, so the order does not
            // change with the machine's culture.
            int res = string.Compare(a.Currency.ISOTextCode, b.Currency.ISOTextCode, false, CultureInfo.InvariantCulture);

            if (res == 0)
            {
                res = a.Type.CompareTo(b.Type);

                if (res == 0)
                {
                    // Sorting order according to nominal values
                    res = (a.NominalValue.CompareTo(b.NominalValue));

                    if (res == 0)
                    {
                        // current denominations before old variants
                        res = a.IsOldVariant.CompareTo(b.IsOldVariant);
                    }
                }
            }

            return res;
        }
        #endregion
    }

    /// <summary>
    /// A denomination surrogate with public getters and setters for all members.
    /// </summary>
    [Serializable]
    internal struct DenominationSurrogate
    {

        #region Fields

        private Currency currency;
        private int hashCode;
        private decimal nominalValue;

        private Denomination.DenominationTypes type;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the hash code.
        /// </summary>
        /// <value>The hash code.</value>
        public int HashCode
        {
            get { return hashCode; }
            set { hashCode = value; }
        }
        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        /// <value>The currency.</value>
        public Currency Currency
        {
            get { return currency; }
            set { currency = value; }
        }
        /// <summary>
        /// Gets or sets the nominal value.
        /// </summary>
        /// <value>The nominal value.</value>
        public decimal NominalValue
        {
            get { return nominalValue; }
            set { nominalValue = value; }
        }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public Denomination.DenominationTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DenominationSurrogate"/> struct.
        /// </summary>
        /// <param name="currencyCode">The currency code.</param>
        /// <param name="nominalValue">The nominal value.</param>
        /// <param name="type">The type.</param>
        /// <param name="hashCode">The hash code.</param>
        public DenominationSurrogate(string currencyCode, decimal nominalValue, string type, int hashCode = 0)
        {
            this.currency = new Currency(currencyCode);
            // Defaults to 0 when no hash code is given.
            this.hashCode = hashCode;
            this.nominalValue = nominalValue;
            // Enum.Parse accepts member names, comma-separated flag names or numeric strings, and
            // is case-sensitive; any other text throws ArgumentException.
            this.type = (Denomination.DenominationTypes)Enum.Parse(typeof(Denomination.DenominationTypes), type);
        }

        #endregion

    }

}
