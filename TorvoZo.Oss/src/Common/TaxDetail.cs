using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Represents the components of a tax, when split into its tax groups (one per tax target), for example.
    /// </summary>
    [Serializable]
    public struct TaxDetail : IComparable
    {
        /// <summary>
        /// default(TaxDetail) has a null name, a null rate, default Money and sort order 0.
        /// </summary>
        private string _taxShortName;
        private decimal? _taxRatePercentage;
        private TorvoZo.Common.Financial.Money _taxAmount;

        /// <summary>
        /// Gets or sets the tax short name.
        /// </summary>
        /// <value>The tax short name.</value>
        public string TaxShortName
        {
            get { return _taxShortName; }
            set { _taxShortName = value; }
        }

        /// <summary>
        /// Gets or sets the tax rate percentage.
        /// </summary>
        /// <value>The tax rate percentage.</value>
        public decimal? TaxRatePercentage
        {
            get { return _taxRatePercentage; }
            set { _taxRatePercentage = value; }
        }

        /// <summary>
        /// Gets or sets the tax amount.
        /// </summary>
        /// <value>The tax amount.</value>
        public TorvoZo.Common.Financial.Money TaxAmount
        {
            get { return _taxAmount; }
            set { _taxAmount = value; }
        }

        /// <summary>
        /// Not part of equality or hashing; two details differing only in sort order compare equal.
        /// </summary>
        private int _sortOrder;

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        /// <value>The sort order.</value>
        public int SortOrder
        {
            get
            {
                return this._sortOrder;
            }
            set
            {
                this._sortOrder = value;
            }
        }


        #region Constructors ...
        /// <summary>
        /// Initializes a new instance of the <see cref="TaxDetail"/> class.
        /// </summary>
        /// <param name="taxAmount">The tax amount.</param>
        /// <param name="taxShortName">Short name of the tax.</param>
        /// <param name="taxRatePercentage">The tax rate percentage.</param>
        /// <param name="sortOrder">The sort order.</param>
        public TaxDetail(TorvoZo.Common.Financial.Money taxAmount, string taxShortName, decimal? taxRatePercentage, int sortOrder)
            : this(taxAmount, sortOrder)
        {
            this._taxShortName = taxShortName;
            this._taxRatePercentage = taxRatePercentage;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TaxDetail"/> class.
        /// </summary>
        /// <param name="taxAmount">The tax amount.</param>
        /// <param name="sortOrder">The sort order.</param>
        public TaxDetail(TorvoZo.Common.Financial.Money taxAmount, int sortOrder)
        {
            this._taxAmount = taxAmount;
            this._sortOrder = sortOrder;
            // A struct constructor must assign every field before returning, so these are set
            // explicitly.
            this._taxShortName = null;
            this._taxRatePercentage = null;
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // 0 for an equal detail, else ordered by sort order; a differing detail of the same
            // sort order gives 1, and null or another type gives -1.
            if (!(obj is TaxDetail)) return -1;
            TaxDetail taxDetail = (TaxDetail) obj;
            if (this == taxDetail) return 0;
            if (this._sortOrder != taxDetail._sortOrder) return this._sortOrder.CompareTo(taxDetail._sortOrder);
            return 1;
        }
        #endregion
        #region Equals/GetHashCode/==/!= methods ...
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null or non-TaxDetail argument gives false before the cast is tried.
            return obj is TaxDetail && this == (TaxDetail) obj;
        }
        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <value></value>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // Built only from fields that == also compares, so equal details hash alike; the rate
            // is left out.
            return this.TaxAmount.GetHashCode() ^ (this.TaxShortName == null ? 0 : this.TaxShortName.GetHashCode());
        }
        /// <summary>
        /// Implement operator ==.
        /// </summary>
        /// <param name="taxDetail1">The Tax detail.</param>
        /// <param name="taxDetail2">The Tax1.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(TaxDetail taxDetail1, TaxDetail taxDetail2)
        {
            // Amounts compare through Money's own != operator.
            if (taxDetail1.TaxAmount != taxDetail2.TaxAmount) return false;
            // Names compare ordinally and case-sensitively, and two null names count as equal.
            if (taxDetail1.TaxShortName != taxDetail2.TaxShortName) return false;
            // A detail with a rate never equals one without, even at zero percent.
            if (taxDetail1.TaxRatePercentage.HasValue != taxDetail2.TaxRatePercentage.HasValue) return false;
            if (taxDetail1.TaxRatePercentage.HasValue)
            {
                // Decimal equality is numeric, so 7.5 and 7.50 match.
                return taxDetail1.TaxRatePercentage.Value == taxDetail2.TaxRatePercentage.Value;
            }
            return true;
        }
        /// <summary>
        /// Implement operator !=.
        /// </summary>
        /// <param name="taxDetail1">The Tax detail.</param>
        /// <param name="taxDetail2">The Tax1.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(TaxDetail taxDetail1, TaxDetail taxDetail2)
        {
            return !(taxDetail1 == taxDetail2);
        }
        #endregion
    }

}
