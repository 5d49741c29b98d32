/*
 * Holds one tax line of a Price: its amount, an optional short name, an optional rate percentage,
 * an optional id and a sort position. The constructors chain down to the shortest one, and
 * equality compares amount, short name and rate only, so Id and SortOrder never affect ==, Equals
 * or the hash. The properties are settable, so code holding a copy must store it back for a change
 * to stick.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Common.Financial.PricesAndTax
{
    [Serializable]
    public struct TaxDetail : IComparable
    {
        #region private properties

        private string _taxShortName;
        private decimal? _taxRatePercentage;
        private Money _taxAmount;
        private string _id;
        private int _sortOrder;

        #endregion

        #region public properties

        public string TaxShortName
        {
            get { return _taxShortName; }
            set { _taxShortName = value; }
        }

        public decimal? TaxRatePercentage
        {
            get { return _taxRatePercentage; }
            set { _taxRatePercentage = value; }
        }

        public Money TaxAmount
        {
            get { return _taxAmount; }
            set { _taxAmount = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Chains down to the two-argument constructor, which sets every field first; each longer
        /// form then overwrites the fields it adds.
        /// </summary>
        public TaxDetail(Money taxAmount, string taxShortName, decimal? taxRatePercentage, string id, int sortOrder)
            : this(taxAmount, taxShortName, taxRatePercentage, sortOrder)
        {
            _id = id;
        }

        public TaxDetail(Money taxAmount, string taxShortName, decimal? taxRatePercentage, int sortOrder)
            : this(taxAmount, sortOrder)
        {
            _taxShortName = taxShortName;
            _taxRatePercentage = taxRatePercentage;
        }

        /// <summary>
        /// A struct constructor must assign every field, so name, rate and id start as null here.
        /// </summary>
        public TaxDetail(Money taxAmount, int sortOrder)
        {
            _taxAmount = taxAmount;
            _sortOrder = sortOrder;
            _taxShortName = null;
            _taxRatePercentage = null;
            _id = null;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gives 0 for equal lines, 1 for unequal ones and -1 for anything that is not a TaxDetail,
        /// including null; it marks difference rather than an order.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (!(obj is TaxDetail))
                return -1;

            TaxDetail taxDetail = (TaxDetail)obj;
            if (this == taxDetail)
                return 0;

            return 1;
        }

        public override bool Equals(object obj)
        {
            if (obj is TaxDetail)
            {
                TaxDetail price = (TaxDetail)obj;
                return this == price;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Uses amount and short name only, with a null name adding 0; lines equal under ==
            // match in both, so they hash alike.
            return TaxAmount.GetHashCode() ^ (TaxShortName != null ? TaxShortName.GetHashCode() : 0);
        }

        #endregion

        #region operators

        /// <summary>
        /// Compares Money, string and nullable decimal values; two null rates count as equal, a
        /// null and a set rate do not.
        /// </summary>
        public static bool operator ==(TaxDetail taxDetail1, TaxDetail taxDetail2)
        {
            if (taxDetail1.TaxAmount != taxDetail2.TaxAmount)
                return false;

            if (taxDetail1.TaxShortName != taxDetail2.TaxShortName)
                return false;

            if (taxDetail1.TaxRatePercentage != taxDetail2.TaxRatePercentage)
                return false;

            if (taxDetail1.TaxRatePercentage != null)
                return (taxDetail1.TaxRatePercentage == taxDetail2.TaxRatePercentage);

            return true;
        }

        public static bool operator !=(TaxDetail taxDetail1, TaxDetail taxDetail2)
        {
            return !(taxDetail1 == taxDetail2);
        }

        #endregion
    }
}
