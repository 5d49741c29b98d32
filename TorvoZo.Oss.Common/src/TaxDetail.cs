#region NameSpaces
using System;
using TorvoZo.Common.Financial;
#endregion

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Struct to hold information of a distinct tax rate applied on a price. Sorted by SortOrder.
    /// </summary>
    [Serializable]
    public struct TaxDetail : IComparable
    {
        #region Member variables

        private String _taxShortName;
        private Nullable<decimal> _taxRatePercentage;
        private Money _taxAmount;
        private int _sortOrder;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the name of the tax.
        /// </summary>
        /// <value>The name of the tax.</value>
        public String TaxShortName
        {
            get { return _taxShortName; }
            set { _taxShortName = value; }
        }

        /// <summary>
        /// Gets or sets the tax rate percentage.
        /// </summary>
        /// <value>The tax rate percentage.</value>
        public Nullable<decimal> TaxRatePercentage
        {
            get { return _taxRatePercentage; }
            set { _taxRatePercentage = value; }
        }

        /// <summary>
        /// Gets or sets the Taxamount
        /// </summary>
        /// <value>The Taxamount.</value>
        public Money TaxAmount
        {
            get { return _taxAmount; }
            set { _taxAmount = value; }
        }

        /// <summary>
        /// Gets or sets the sort order of tax details in collections.
        /// </summary>
        /// <value>The sort order.</value>
        public int SortOrder
        {
            // Price.TaxDetails orders its list by this value in ascending order.
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TaxDetail"/> struct.
        /// </summary>
        /// <param name="taxAmount">The Taxamount.</param>
        /// <param name="taxShortName">The tax short name.</param>
        /// <param name="taxRatePercentage">The tax rate percentage.</param>
        /// <param name="sortOrder">The sort order of tax details in lists / collections etc</param>
        public TaxDetail(Money taxAmount, String taxShortName, Nullable<decimal> taxRatePercentage, int sortOrder)
            : this(taxAmount, sortOrder)
        {
            _taxShortName = taxShortName;
            _taxRatePercentage = taxRatePercentage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaxDetail"/> struct.
        /// </summary>
        /// <param name="taxAmount">The Taxamount.</param>
        /// <param name="sortOrder">The sort order of tax details in collections.</param>
        public TaxDetail(Money taxAmount, int sortOrder)
        {
            _taxAmount = taxAmount;
            _sortOrder = sortOrder;
            // A struct constructor has to assign every field; the four-argument constructor then
            // overwrites name and rate.
            _taxShortName = null;
            _taxRatePercentage = null;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares the current instance witn another 
        /// </summary>
        /// <param name="obj">The object to compare with the current instance</param>
        /// <returns>An <see cref="System.Int32"/> signed result code</returns>
        public int CompareTo(Object obj)
        {
            // Null and any non-TaxDetail object give -1.
            if (!(obj is TaxDetail))
            {
                return -1;
            }
            else
            {
                TaxDetail compare1 = (TaxDetail)obj;

                // Orders by SortOrder in ascending order; 0 only for an equal detail, which
                // Price.CompareTo relies on.
                if (this == compare1)
                {
                    return 0;
                }
                else if (_sortOrder != compare1._sortOrder)
                {
                    return _sortOrder < compare1._sortOrder ? -1 : 1;
                }
                else
                {
                    return 1;
                }
            }
        }

        #endregion

        #region Operators

        public override bool Equals(Object obj)
        {
            return obj is TaxDetail && this == (TaxDetail)obj;
        }

        public override int GetHashCode()
        {
            // The rate is left out of the hash; equal details share amount and name, so their
            // hashes agree.
            return TaxAmount.GetHashCode() ^ (TaxShortName == null ? 0 : TaxShortName.GetHashCode());
        }

        public static bool operator ==(TaxDetail taxDetail1, TaxDetail taxDetail2)
        {
            if (taxDetail1.TaxAmount != taxDetail2.TaxAmount) return false;

            // Ordinal, case-sensitive string comparison; null only equals null.
            if (taxDetail1.TaxShortName != taxDetail2.TaxShortName) return false;

            // A missing rate never equals a present one; two missing rates are equal.
            if (taxDetail1.TaxRatePercentage.HasValue != taxDetail2.TaxRatePercentage.HasValue) return false;

            if (taxDetail1.TaxRatePercentage.HasValue)
            {
                // Decimal equality ignores scale, so rates 19 and 19.00 are equal here.
                return taxDetail1.TaxRatePercentage.Value == taxDetail2.TaxRatePercentage.Value;
            }

            return true;
        }

        public static bool operator !=(TaxDetail taxDetail1, TaxDetail taxDetail2)
        {
            return !(taxDetail1 == taxDetail2);
        }

        #endregion



    }

}
