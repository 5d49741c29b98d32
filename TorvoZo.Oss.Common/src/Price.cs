/*
 * Holds a price as a net amount and a gross amount in one currency, a list of per-tax amounts, and
 * a flag choosing whether the net or the gross amount is the one in effect. Arithmetic operators
 * build new prices: net and gross amounts are combined directly, and tax details are scaled,
 * negated or merged. For addition and subtraction, details are merged in a dictionary keyed by tax
 * short name for net prices or by the rate percentage's string for gross prices, then renumbered.
 * Equality and ordering both go through CompareTo, which checks currencies, amounts, the flag and
 * then each detail. The detail list is kept by reference and sorted in place by SortOrder whenever
 * TaxDetails is read.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Struct to hold information of a price over various tax types
    /// </summary>
    [Serializable, System.Diagnostics.DebuggerDisplay("GrossPrice: {GrossPrice.AmountString} NetPrice: {NetPrice.AmountString} TaxAmount: {TaxAmount.AmountString}")]
    public struct Price : IComparable
    {
        #region Member variables

        /// <summary>
        /// The net price 
        /// </summary>
        private Money _netPrice;

        /// <summary>
        /// The gross price 
        /// </summary>
        private Money _grossPrice;

        /// <summary>
        /// The tax details which contain information about applied tax type and the resulting tax amount of the prices.
        /// </summary>
        private List<TaxDetail> _taxDetails;

        /// <summary>
        /// Chooses which amount ActualPrice and ToString return, and how the + and - operators key
        /// this price's tax details: by short name when true, by percentage when false.
        /// </summary>
        private bool _isNetPrice;
        /// <summary>
        /// Only stored and exposed; it takes no part in comparison, hashing or arithmetic, and
        /// every operator result starts with it null because the constructor resets it.
        /// </summary>
        private Nullable<bool> _calculateFromPreviousAmount;
        #endregion

        #region Properties

        /// <summary>
        /// Eligible for serialiation
        /// </summary>
        public Money NetPrice { get { return _netPrice; } }

        /// <summary>
        /// Eligible for serialiation
        /// </summary>
        public Money GrossPrice { get { return _grossPrice; } }

        /// <summary>
        /// Eligible for serialiation
        /// Gets the tax details.
        /// </summary>
        public List<TaxDetail> TaxDetails
        {
            // List.Sort is not stable, so details sharing a SortOrder may come back in either
            // order. Because the list is the one passed to the constructor, the caller's list is
            // reordered as well.
            get
            {
                _taxDetails.Sort(SortTaxDetails);
                return _taxDetails;
            }
        }

        /// <summary>
        /// Gets a value indicating if the net value should be used for calculation.
        /// </summary>
        /// <value><c>true</c> if this instance is net price; otherwise, <c>false</c>.</value>
        public bool IsNetPrice { get { return _isNetPrice; } }

        /// <summary>
        /// Gets or sets a value indicating if the amount needs to be calculated from the previous amount.
        /// If not set, the property is NULL.
        /// </summary>
        public Nullable<bool> CalculateFromPreviousAmount
        {
            get { return _calculateFromPreviousAmount; }
            set { _calculateFromPreviousAmount = value; }
        }

        /// <summary>
        /// Gets the tax amount.
        /// </summary>
        /// <value>The sum of all tax detail amounts.</value>
        public Money TaxAmount
        {
            get
            {
                // The sum starts from Money.Zero and accumulates each detail's amount, so a price
                // without details yields Money.Zero before the currency adjustment below.
                Money loTaxAmount = Money.Zero;
                foreach (TaxDetail toTaxDetail in _taxDetails)
                {
                    loTaxAmount += toTaxDetail.TaxAmount;
                }
                // A zero total is rebuilt as zero in the gross price's currency, so the result
                // carries the price's currency unless that currency is Currency.None.
                if (loTaxAmount == Money.Zero && Currency != Currency.None)
                {
                    loTaxAmount = new Money(0, Currency);
                }
                return loTaxAmount;
            }
        }

        /// <summary>
        /// The unweighted mean of all detail percentages, rounded to two places. Rates 19 and 7
        /// give 13.00, and rates 19 and null give null. An empty list also gives null, since the
        /// value is never initialised and the division is skipped.
        /// </summary>
        public Nullable<decimal> TaxPercentage
        {
            get
            {
                Nullable<decimal> loTaxPercentage = null;
                int liTaxCounter = 0;
                foreach (TaxDetail toTaxDetail in _taxDetails)
                {
                    if (toTaxDetail.TaxRatePercentage != null)
                    {
                        if (loTaxPercentage == null) loTaxPercentage = 0;
                        loTaxPercentage = loTaxPercentage + toTaxDetail.TaxRatePercentage;
                        liTaxCounter++;
                    }
                    else
                    {
                        // A single detail without a percentage makes the whole result null, even
                        // if other details have one.
                        return null;
                    }
                }

                if (loTaxPercentage != null)
                {
                    loTaxPercentage = loTaxPercentage / (decimal)liTaxCounter;
                    // Math.Round with no mode rounds midpoints to even. For example, rates 10.00
                    // and 10.01 average to 10.005, which becomes 10.00.
                    loTaxPercentage = Math.Round(loTaxPercentage.Value, 2);
                }

                return loTaxPercentage;
            }
        }

        /// <summary>
        /// Gets the currency.
        /// </summary>
        /// <value>The currency.</value>
        public Currency Currency
        {
            // Taken from the gross amount; the constructor ensures the net amount has the same
            // currency.
            get { return GrossPrice.Currency; }
        }

        /// <summary>
        /// The amount selected by IsNetPrice: the net amount when it is true, otherwise the gross
        /// amount.
        /// </summary>
        public Money ActualPrice
        {
            get
            {
                if (!_isNetPrice) return _grossPrice;
                return _netPrice;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Price"/> struct.
        /// </summary>
        /// <param name="netPrice">The net price.</param>
        /// <param name="grossPrice">The gross price.</param>
        /// <param name="taxDetails">The tax details.</param>
        /// <param name="isNetPrice">Set to <c>true</c> if the net value should be used for calculation. </param>

        public Price(Money netPrice, Money grossPrice, List<TaxDetail> taxDetails, bool isNetPrice)
        {
            // Rejecting mismatched currencies here also makes every operator that builds a new
            // Price throw when its combined net and gross amounts end up in different currencies.
            if (netPrice.Currency != grossPrice.Currency)
            {
                throw new ArgumentOutOfRangeException("Currencies for net and gross price are different!");
            }

            _netPrice = netPrice;
            _grossPrice = grossPrice;
            // A null argument leaves an empty list, so the loops in TaxAmount, TaxPercentage and
            // the operators can iterate without a null check. A non-null list is stored as the
            // same reference, not copied.
            _taxDetails = new List<TaxDetail>();
            if (taxDetails != null)
            {
                _taxDetails = taxDetails;
            }
            _isNetPrice = isNetPrice;
            _calculateFromPreviousAmount = null;
        }

        #endregion

        #region Zero Price

        /// <summary>
        /// Gets the zero price.
        /// </summary>
        public static Price Zero
        {
            get { return _zero; }
        }
        /// <summary>
        /// A gross-mode price with zero amounts and no details. The + and - operators compare
        /// against it to skip the IsNetPrice consistency check.
        /// </summary>
        static readonly Price _zero = new Price(Money.Zero, Money.Zero, null, false);

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares the current instance witn another 
        /// </summary>
        /// <param name="obj">The object to compare with the current instance</param>
        /// <returns>An <see cref="System.Int32"/> signed result code</returns>
        public int CompareTo(Object obj)
        {
            // A null argument yields -1 rather than an exception.
            if (obj == null) return -1;
            if (obj is Price)
            {
                Price loOtherObj = (Price)obj;

                // A currency mismatch returns -1 whichever side is called, so prices in different
                // currencies never compare equal.
                if (_netPrice.Currency != loOtherObj.NetPrice.Currency) return -1;
                int liCompResult = _netPrice.Amount.CompareTo(loOtherObj.NetPrice.Amount);
                if (liCompResult != 0) return liCompResult;
                if (_grossPrice.Currency != loOtherObj.GrossPrice.Currency) return -1;
                liCompResult = _grossPrice.Amount.CompareTo(loOtherObj.GrossPrice.Amount);
                if (liCompResult != 0) return liCompResult;
                // Booleans order false before true, so a gross-mode price sorts before an
                // otherwise equal net-mode price.
                liCompResult = _isNetPrice.CompareTo(loOtherObj.IsNetPrice);
                if (liCompResult != 0) return liCompResult;
                // Reading loOtherObj.TaxDetails sorts the other price's list in place, while this
                // price's own list is read in its stored order.
                liCompResult = _taxDetails.Count.CompareTo(loOtherObj.TaxDetails.Count);
                if (liCompResult != 0) return liCompResult;

                // Details are compared position by position. With equal counts of two, a
                // difference in the second detail alone decides the result.
                for (int liCounter = 0; liCounter < _taxDetails.Count; liCounter++)
                {
                    // TaxDetail.CompareTo returns 0 only for equal details, so any differing detail yields non-zero.
                    liCompResult = _taxDetails[liCounter].CompareTo(loOtherObj.TaxDetails[liCounter]);
                    if (liCompResult != 0) return liCompResult;
                }

                return 0;
            }

            // Any non-Price, non-null argument throws, and Equals avoids this by checking the type
            // first.
            throw new ArgumentException("Type could not be compared with TorvoZo.Oss.Common.Price object!");
        }

        #endregion

        #region Operators

        public override bool Equals(Object obj)
        {
            return obj is Price && this == (Price)obj;
        }
        /// <summary>
        /// Only the gross and net amounts feed the hash, so prices that differ only in tax details
        /// or IsNetPrice share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return _grossPrice.GetHashCode() ^ _netPrice.GetHashCode();
        }

        /// <summary>
        /// Equality means CompareTo returns 0, so it covers currencies, amounts, IsNetPrice and
        /// every tax detail.
        /// </summary>
        public static bool operator ==(Price price1, Price price2)
        {
            try
            {
                return price1.CompareTo(price2) == 0;
            }
            catch (NullReferenceException)
            {
                // enforce CompareTo method to run in other direction
                try
                {
                    // The same comparison is retried from the second operand when the first
                    // direction throws NullReferenceException.
                    return price2.CompareTo(price1) == 0;
                }
                catch (NullReferenceException)
                { // do nothing, may be a test for null -> return true
                }
            }
            // Reached only when both directions threw NullReferenceException, in which case the
            // operands count as equal.
            return true;

        }

        public static bool operator !=(Price price1, Price price2)
        {
            return !(price1 == price2);
        }

        /// <summary>
        /// Adds two prices and merges their tax details.
        /// </summary>
        /// <param name="price1">The price1.</param>
        /// <param name="price2">The price2.</param>
        /// <returns>The sum of both prices.</returns>
        public static Price operator +(Price price1, Price price2)
        {
            // A Zero operand skips the mode check. The result's mode is the OR of both flags, so
            // Zero + a net price gives a net price.
            if (price1 != Zero && price2 != Zero && price1._isNetPrice != price2.IsNetPrice)
            {
                throw new ArgumentException("IsNetPrice property is different for prices! Both prices must have identical value for IsNetPrice.");
            }

            // First add tax details of both prices
            Dictionary<string, TaxDetail> loTaxDetails = new Dictionary<string, TaxDetail>();

            // Dictionary.Add throws ArgumentException if two of price1's details share a key, such
            // as two details both at 19%.
            foreach (TaxDetail toTaxDetail in price1.TaxDetails)
            {
                if (price1.IsNetPrice)
                {
                    if (!String.IsNullOrEmpty(toTaxDetail.TaxShortName))
                    {
                        loTaxDetails.Add(toTaxDetail.TaxShortName, toTaxDetail);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator+: Tax detail for net price1 must have a tax short name!");
                    }
                }
                else
                {
                    if (toTaxDetail.TaxRatePercentage != null)
                    {
                        // The key is the decimal's string form, so only percentages that format
                        // identically end up under the same key.
                        loTaxDetails.Add(toTaxDetail.TaxRatePercentage.Value.ToString(), toTaxDetail);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator+: Tax detail for gross price1 must have a percentage value!");
                    }
                }
            }


            // Details of price2 merge into matching keys. For example, 1.90 tax at 19% plus 3.80
            // tax at 19% leaves one 19% detail of 5.70, keeping price1's short name and
            // percentage.
            foreach (TaxDetail toTaxDetail in price2.TaxDetails)
            {
                if (price2.IsNetPrice)
                {
                    if (!String.IsNullOrEmpty(toTaxDetail.TaxShortName))
                    {
                        CheckUpdateTaxDictionaryAdd(loTaxDetails, toTaxDetail, toTaxDetail.TaxShortName);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator+: Tax detail for net price2 must have a tax short name!");
                    }
                }
                else
                {
                    if (toTaxDetail.TaxRatePercentage != null)
                    {
                        CheckUpdateTaxDictionaryAdd(loTaxDetails, toTaxDetail, toTaxDetail.TaxRatePercentage.Value.ToString());
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator+: Tax detail for gross price2 must have a percentage value!");
                    }
                }

            }

            List<TaxDetail> loFinalTaxDetails = new List<TaxDetail>();
            int liSortOrder = 0;

            // SortOrder is renumbered 0, 1, 2, … in the dictionary's enumeration order, so the
            // operands' original SortOrder values are discarded.
            foreach (TaxDetail toTaxDetail in loTaxDetails.Values)
            {
                loFinalTaxDetails.Add(new TaxDetail(toTaxDetail.TaxAmount, toTaxDetail.TaxShortName, toTaxDetail.TaxRatePercentage, liSortOrder++));
            }

            // Money addition combines the amounts; if the sums end in different currencies, the
            // constructor throws.
            Price toTotal = new Price(price1.NetPrice + price2.NetPrice, price1.GrossPrice + price2.GrossPrice, loFinalTaxDetails, (price1.IsNetPrice || price2.IsNetPrice));

            return toTotal;
        }


        /// <summary>
        /// Sums the amount into an existing entry with the same key, or inserts the detail as
        /// given.
        /// </summary>
        static void CheckUpdateTaxDictionaryAdd(Dictionary<string, TaxDetail> taxDictionary, TaxDetail taxDetail, String key)
        {
            if (taxDictionary.ContainsKey(key))
            {
                TaxDetail updatedTaxDetail = taxDictionary[key];
                updatedTaxDetail.TaxAmount += taxDetail.TaxAmount;
                // TaxDetail is a struct, so the local copy changed above must be written back, or
                // the dictionary would keep the old amount.
                taxDictionary[key] = updatedTaxDetail;
            }
            else
            {
                taxDictionary.Add(key, taxDetail);
            }
        }


        /// <summary>
        /// Subtracts the second price from the first and merges their tax details.
        /// </summary>
        /// <param name="price1">The price1.</param>
        /// <param name="price2">The price2.</param>
        /// <returns>The difference of both prices.</returns>
        public static Price operator -(Price price1, Price price2)
        {
            // As with addition, a Zero operand skips the mode check and the result's mode is the
            // OR of both flags.
            if (price1 != Zero && price2 != Zero && price1._isNetPrice != price2.IsNetPrice)
            {
                throw new ArgumentException("IsNetPrice property is different for prices! Both prices must have identical value for IsNetPrice.");
            }

            // First subtracts tax details of both prices
            Dictionary<string, TaxDetail> loTaxDetails = new Dictionary<string, TaxDetail>();

            foreach (TaxDetail toTaxDetail in price1.TaxDetails)
            {
                if (price1.IsNetPrice)
                {
                    if (!String.IsNullOrEmpty(toTaxDetail.TaxShortName))
                    {
                        loTaxDetails.Add(toTaxDetail.TaxShortName, toTaxDetail);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator-: Tax detail for net price1 must have a tax short name!");
                    }
                }
                else
                {
                    if (toTaxDetail.TaxRatePercentage != null)
                    {
                        loTaxDetails.Add(toTaxDetail.TaxRatePercentage.Value.ToString(), toTaxDetail);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator-: Tax detail for gross price1 must have a percentage value!");
                    }
                }
            }


            // Details of price2 are subtracted by key. For example, 1.90 at 19% minus 1.90 at 19%
            // removes that detail entirely.
            foreach (TaxDetail toTaxDetail in price2.TaxDetails)
            {
                if (price2.IsNetPrice)
                {
                    if (!String.IsNullOrEmpty(toTaxDetail.TaxShortName))
                    {
                        CheckUpdateTaxDictionarySubtract(loTaxDetails, toTaxDetail, toTaxDetail.TaxShortName);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator-: Tax detail for net price2 must have a tax short name!");
                    }
                }
                else
                {
                    if (toTaxDetail.TaxRatePercentage != null)
                    {
                        CheckUpdateTaxDictionarySubtract(loTaxDetails, toTaxDetail, toTaxDetail.TaxRatePercentage.Value.ToString());
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator-: Tax detail for gross price2 must have a percentage value!");
                    }
                }

            }

            List<TaxDetail> loFinalTaxDetails = new List<TaxDetail>();
            int liSortOrder = 0;

            foreach (TaxDetail toTaxDetail in loTaxDetails.Values)
            {
                loFinalTaxDetails.Add(new TaxDetail(toTaxDetail.TaxAmount, toTaxDetail.TaxShortName, toTaxDetail.TaxRatePercentage, liSortOrder++));
            }

            // The difference is built like the sum; a currency mismatch between the differences
            // makes the constructor throw.
            Price toTotal = new Price(price1.NetPrice - price2.NetPrice, price1.GrossPrice - price2.GrossPrice, loFinalTaxDetails, (price1.IsNetPrice || price2.IsNetPrice));

            return toTotal;
        }

        /// <summary>
        /// Subtracts into an existing entry, dropping it once its amount reaches zero, or inserts
        /// the negated detail when no entry has that key.
        /// </summary>
        static void CheckUpdateTaxDictionarySubtract(Dictionary<string, TaxDetail> taxDictionary, TaxDetail taxDetail, String key)
        {
            if (taxDictionary.ContainsKey(key))
            {
                TaxDetail updatedTaxDetail = taxDictionary[key];
                updatedTaxDetail.TaxAmount -= taxDetail.TaxAmount;
                // Only the decimal amounts are compared here, so the currency plays no part in
                // deciding whether the entry is removed.
                if (updatedTaxDetail.TaxAmount.Amount != Money.Zero.Amount)
                {
                    taxDictionary[key] = updatedTaxDetail;
                }
                else
                {
                    // Remaining tax amount is zero -> remove the tax detail
                    taxDictionary.Remove(key);
                }
            }
            else
            {
                // A tax that only price2 has appears with a negative amount. For example, 0.70 at
                // 7% missing from price1 becomes -0.70, keeping its original SortOrder.
                taxDictionary.Add(key, new TaxDetail(-taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.SortOrder));
            }
        }


        public static Price operator -(Price price)
        {
            // Zero is returned unchanged; no check is needed to keep its currency or details.
            if (price == Zero) return price;

            List<TaxDetail> taxDetails = new List<TaxDetail>();
            foreach (TaxDetail taxDetail in price.TaxDetails)
            {
                // Each detail keeps its short name, percentage and SortOrder; only its amount is
                // negated.
                taxDetails.Add(new TaxDetail(-taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.SortOrder));
            }
            // Negation is done on the decimal amounts with each currency reattached, and
            // IsNetPrice is kept.
            Price result = new Price(new Money(-price.NetPrice.Amount, price.NetPrice.Currency), new Money(-price.GrossPrice.Amount, price.GrossPrice.Currency), taxDetails, price._isNetPrice);

            return result;
        }


        public static Price operator *(Price price, decimal factor)
        {
            List<TaxDetail> taxDetails = new List<TaxDetail>();
            foreach (TaxDetail toTaxDetail in price.TaxDetails)
            {
                // The two-argument constructor leaves name and percentage null, so both are copied
                // over afterwards. SortOrder is kept, so detail order does not change.
                TaxDetail toMulTaxDetail = new TaxDetail(toTaxDetail.TaxAmount * factor, toTaxDetail.SortOrder);
                toMulTaxDetail.TaxRatePercentage = toTaxDetail.TaxRatePercentage;
                toMulTaxDetail.TaxShortName = toTaxDetail.TaxShortName;
                taxDetails.Add(toMulTaxDetail);
            }

            // Net, gross and every tax amount are scaled by the same factor; for example, factor 2
            // doubles a 1.90 tax to 3.80.
            Price toTotal = new Price(price.NetPrice * factor, price.GrossPrice * factor, taxDetails, price._isNetPrice);

            return toTotal;
        }

        public static Price operator /(Price price, decimal denominator)
        {
            // Checked before any detail is processed, so a zero denominator throws
            // InvalidOperationException without building anything.
            if (denominator == 0.0m)
            {
                throw new InvalidOperationException("Price division by null !");
            }

            List<TaxDetail> taxDetails = new List<TaxDetail>();
            foreach (TaxDetail toTaxDetail in price.TaxDetails)
            {
                TaxDetail toMulTaxDetail = new TaxDetail(toTaxDetail.TaxAmount / denominator, toTaxDetail.SortOrder);
                toMulTaxDetail.TaxRatePercentage = toTaxDetail.TaxRatePercentage;
                toMulTaxDetail.TaxShortName = toTaxDetail.TaxShortName;
                taxDetails.Add(toMulTaxDetail);
            }

            // Like multiplication, every amount is divided by the same value, and SortOrder, name,
            // percentage and IsNetPrice carry over.
            Price toTotal = new Price(price.NetPrice / denominator, price.GrossPrice / denominator, taxDetails, price._isNetPrice);

            return toTotal;
        }


        #endregion

        #region To String
        /// <summary>
        /// Returns the text of the same amount that ActualPrice selects.
        /// </summary>
        public override String ToString()
        {
            if (_isNetPrice)
            {
                return _netPrice.ToString();
            }
            else
            {
                return _grossPrice.ToString();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Ascending order by SortOrder, returning 0 for equal values. TaxDetails uses it to order
        /// the list in place.
        /// </summary>
        private static int SortTaxDetails(TaxDetail taxDetail, TaxDetail taxDetail2)
        {
            if (taxDetail.SortOrder < taxDetail2.SortOrder) return -1;
            if (taxDetail.SortOrder > taxDetail2.SortOrder) return 1;
            return 0;
        }
        #endregion


    }
}
