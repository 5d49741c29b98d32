/*
 * Models a price in one currency as a net amount, a gross amount and a list of tax lines, with a
 * flag saying which of net or gross is the real price. The constructor checks that both amounts
 * share a currency and stores the caller's tax list; TaxAmount and TaxPercentage are derived from
 * that list on each read. Equality and CompareTo walk amounts, flag and tax lines in a fixed
 * order, and Price.Zero acts as a neutral operand. Addition and subtraction merge tax lines by a
 * key, while scaling rounds to the currency's digits and rebuilds the non-real amount so net plus
 * tax equals gross.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TorvoZo.Common.Financial.PricesAndTax
{
    /// <summary>
    /// Both amounts are kept side by side; IsNetPrice decides which one ToString and ActualPrice
    /// report and which one the scaling operators keep as the fixed side.
    /// </summary>
    [DebuggerDisplay("GrossPrice: {GrossPrice.AmountString} " +
                      "NetPrice: {NetPrice.AmountString} " +
                      "TaxAmount: {TaxAmount.AmountString}")]
    [Serializable]
    public struct Price : IComparable
    {
        #region private properties

        private Money _netPrice;
        private Money _grossPrice;
        /// <summary>
        /// Holds the very list passed to the constructor when it is not null, not a copy, so the
        /// caller's list is sorted in place by TaxDetails, and all copies of this struct share it.
        /// A Price made with default leaves it null.
        /// </summary>
        private List<TaxDetail> _taxDetails;
        private bool _isNetPrice;
        /// <summary>
        /// Only stored and exposed; the constructor resets it to null, so every Price built by the
        /// operators below starts with null here.
        /// </summary>
        private bool? _calculateFromPreviousAmount;

        #endregion

        #region public properties

        /// <summary>
        /// Netto Price exclusive tax amount
        /// </summary>
        public Money NetPrice
        {
            get { return _netPrice; }
        }

        /// <summary>
        /// Brutto Price inclusive tax amount and net price
        /// </summary>
        public Money GrossPrice
        {
            get { return _grossPrice; }
        }

        /// <summary>
        /// Sorted Tax Detail List
        /// </summary>
        public List<TaxDetail> TaxDetails
        {
            get 
            {
                // Sorts the stored list itself by SortOrder on every read, so callers, CompareTo
                // and the operators see ascending SortOrder. List.Sort is not stable, so lines
                // with equal SortOrder may swap.
                _taxDetails.Sort(SortTaxDetails);
                return _taxDetails; 
            }
        }

        /// <summary>
        /// Is the net price the real price?
        /// </summary>
        public bool IsNetPrice
        {
            get { return _isNetPrice; }
        }


        public bool? CalculateFromPreviousAmount
        {
            get { return _calculateFromPreviousAmount; }
            set { _calculateFromPreviousAmount = value; }
        }

        /// <summary>
        /// Tax Total 
        /// </summary>
        public Money TaxAmount
        {
            get
            {
                Money tax = Money.Zero;

                foreach (TaxDetail taxDetail in _taxDetails)
                {
                    tax += taxDetail.TaxAmount;
                }

                // When the sum compares equal to Money.Zero, for example with no tax lines, it is
                // rebuilt as zero in this price's currency so a zero tax still carries that
                // currency; with Currency.None the plain sum is returned.
                if (tax == Money.Zero && Currency != Currency.None)
                {
                    tax = new Money(0, Currency);
                }

                return tax;
            }
        }

        /// <summary>
        /// Tax percentage
        /// </summary>
        public decimal? TaxPercentage
        {
            get
            {
                // Returns the plain mean of the rates, not weighted by amount, rounded to two
                // places: rates 19 and 7 give 26 / 2 = 13.00, and 10, 20 and 5 give 35 / 3 =
                // 11.666… rounded to 11.67. An empty list leaves percent null, so null is
                // returned.
                decimal? percent = null;
                int percentCount = 0;
                foreach (TaxDetail taxDetail in _taxDetails)
                {
                    decimal? taxRatePercentage = taxDetail.TaxRatePercentage;
                    if (taxRatePercentage != null)
                    {
                        if (percent == null) percent = 0;
                        percent += (decimal)taxRatePercentage;
                        percentCount++;
                    }
                    else
                    {
                        // One line without a rate makes the whole percentage unknown, even if the
                        // other lines have one.
                        return null;
                    }
                }

                if (percent != null) 
                {
                    percent = percent / percentCount;
                    percent = Math.Round((decimal)percent, 2);
                }

                return percent;
            }
        }

        /// <summary>
        /// The Currency.
        /// </summary>
        public Currency Currency
        {
            get { return GrossPrice.Currency; }
        }

        /// <summary>
        /// Return the really used price. In case of gross price this is the brutto price. In case of net price it's the netto price.
        /// </summary>
        public Money ActualPrice
        {
            get
            {
                if (!IsNetPrice)
                    return _grossPrice;

                return _netPrice;
            }
        }

        #endregion
 
        #region constructors

        public Price(Money netPrice, Money grossPrice, List<TaxDetail> taxDetails, bool isNetPrice)
        {
            // Rejecting mixed currencies here, before anything is stored, is what lets Currency
            // read only the gross amount.
            if (netPrice.Currency != grossPrice.Currency)
                throw new ArgumentOutOfRangeException("Currencies for net and gross price are different!");

            _netPrice = netPrice;
            _grossPrice = grossPrice;
            // A null list becomes a new empty list, so a constructed Price always has a list; only
            // a Price made with default has none.
            _taxDetails = new List<TaxDetail>();
            if (taxDetails != null)
            {
                _taxDetails = taxDetails;
            }

            _isNetPrice = isNetPrice;
            _calculateFromPreviousAmount = null;
        }

        #endregion

        #region public methods

        /// <summary>
        /// The shared zero Price: zero amounts, an empty tax list and IsNetPrice false.
        /// </summary>
        public static Price Zero
        {
            get { return _zero; }
        }

        /// <summary>
        /// Orders by net amount, then gross amount, then IsNetPrice (false before true), then
        /// number of tax lines, then the lines pairwise. A null argument or a currency mismatch
        /// returns -1 whichever side it is on; any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
                return -1;

            if (obj is Price)
            {
                Price price = (Price)obj;

                if (_netPrice.Currency != price.NetPrice.Currency)
                    return -1;

                int result = _netPrice.Amount.CompareTo(price.NetPrice.Amount);
                if (result != 0)
                    return result;

                if (_grossPrice.Currency != price.GrossPrice.Currency)
                    return -1;

                result = _grossPrice.Amount.CompareTo(price.GrossPrice.Amount);
                if (result != 0)
                    return result;

                result = _isNetPrice.CompareTo(price.IsNetPrice);
                if (result != 0)
                    return result;

                // Reading TaxDetails on both prices sorts both lists by SortOrder before the loop
                // below indexes _taxDetails, so lines are paired by position in sort order; equal
                // counts keep price.TaxDetails[i] in range.
                result = TaxDetails.Count.CompareTo(price.TaxDetails.Count);
                if (result != 0)
                    return result;

                for (int i = 0; i < _taxDetails.Count; i++)
                {
                    // TaxDetail.CompareTo gives only 0 or 1 here, so the first unequal line makes
                    // this price compare greater.
                    result = _taxDetails[i].CompareTo(price.TaxDetails[i]);
                    if (result != 0)
                        return result;
                }

                return 0;
            }

            throw new ArgumentException("Type could not be compared with TorvoZo.Oss.Common.Price object!");
        }

        public override bool Equals(object obj)
        {
            if (obj is Price)
            {
                Price price = (Price)obj;
                // Delegates to operator ==, which goes through CompareTo, so Equals and == agree.
                return this == price;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Only the two amounts feed the hash; prices that differ only in tax lines or
            // IsNetPrice share a hash.
            return _grossPrice.GetHashCode() ^ _netPrice.GetHashCode();
        }

        #endregion

        #region operators

        public static bool operator ==(Price price1, Price price2)
        {
            // A Price made with default has a null list, so CompareTo throws
            // NullReferenceException once it reaches TaxDetails; the reversed call is then tried,
            // and if that also throws the two are treated as equal, leaving equality decided by
            // the amounts, currencies and flag compared before the list.
            try
            {
                if (price1.CompareTo(price2) == 0)
                    return true;
            }
            catch (NullReferenceException)
            {
                try
                {
                    if (price2.CompareTo(price1) == 0)
                        return true;
                }
                catch (NullReferenceException)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool operator !=(Price price1, Price price2)
        {
            return !(price1 == price2);
        }

        public static Price operator +(Price price1, Price price2)
        {
            // The net flags must match unless either side equals Price.Zero, so Zero can be added
            // to a net or a gross price; the result's flag is the OR at the end, so Zero plus a
            // net price is a net price.
            if (price1 != Price.Zero && price2 != Price.Zero)
            {
                if (price1._isNetPrice != price2.IsNetPrice)
                    throw new ArgumentException("IsNetPrice property is different for prices! Both prices must have identical value for IsNetPrice.");
            }

            // Tax lines are merged by key: the short name when that operand is a net price, the
            // rate's text when it is a gross price. price1's lines go in with Add, so two price1
            // lines with the same key throw ArgumentException from the dictionary.
            Dictionary<string, TaxDetail> taxDictionary = new Dictionary<string, TaxDetail>();

            foreach (TaxDetail taxDetail in price1.TaxDetails)
            {
                if (price1.IsNetPrice)
                {
                    if(!String.IsNullOrEmpty(taxDetail.TaxShortName))
                    {
                        taxDictionary.Add(taxDetail.TaxShortName, taxDetail);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator+: Tax detail for net price1 must have a tax short name!");
                    }
                }
                else if (taxDetail.TaxRatePercentage != null)
                {
                    taxDictionary.Add(taxDetail.TaxRatePercentage.Value.ToString(), taxDetail);
                }
                else
                {
                    throw new InvalidOperationException("Price.operator+: Tax detail for gross price1 must have a percentage value!");
                }
            }

            // price2's lines are added onto a matching key's amount or inserted as new lines.
            foreach (TaxDetail taxDetail in price2.TaxDetails)
            {
                if (price2.IsNetPrice)
                {
                    if (!String.IsNullOrEmpty(taxDetail.TaxShortName))
                    {
                        CheckUpdateTaxDictionaryAdd(taxDictionary, taxDetail, taxDetail.TaxShortName);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator+: Tax detail for net price2 must have a tax short name!");
                    }
                }
                else if (taxDetail.TaxRatePercentage != null)
                {
                    CheckUpdateTaxDictionaryAdd(taxDictionary, taxDetail, taxDetail.TaxRatePercentage.Value.ToString());
                }
                else
                {
                    throw new InvalidOperationException("Price.operator+: Tax detail for gross price2 must have a percentage value!");
                }
            }

            List<TaxDetail> taxList = new List<TaxDetail>();

            int taxSortOrder = 0;
            // Rebuilt lines get SortOrder 0, 1, 2… in the dictionary's enumeration order,
            // replacing the operands' own orders.
            foreach (TaxDetail taxDetail in taxDictionary.Values)
            {
                taxList.Add(new TaxDetail(taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.Id, taxSortOrder++));
            }

            return new Price(price1.NetPrice + price2.NetPrice, price1.GrossPrice + price2.GrossPrice, taxList, price1.IsNetPrice || price2.IsNetPrice);
        }

        /// <summary>
        /// TaxDetail is a struct, so the fetched value is a copy; writing it back to the dictionary
        /// is what stores the new amount. Example: key A at 1.90 plus a price2 line A at 0.95
        /// becomes 2.85.
        /// </summary>
        private static void CheckUpdateTaxDictionaryAdd(Dictionary<string, TaxDetail> taxDictionary, TaxDetail taxDetail, string key)
        {
            if (taxDictionary.ContainsKey(key))
            {
                TaxDetail value = taxDictionary[key];
                value.TaxAmount += taxDetail.TaxAmount;
                taxDictionary[key] = value;
            }
            else
            {
                taxDictionary.Add(key, taxDetail);
            }
        }

        /// <summary>
        /// Flag check and keying mirror operator +; only the way price2's lines are applied
        /// differs, so a line present only in price2 ends up negative.
        /// </summary>
        public static Price operator -(Price price1, Price price2)
        {
            if (price1 != Price.Zero && price2 != Price.Zero)
            {
                if (price1._isNetPrice != price2.IsNetPrice)
                    throw new ArgumentException("IsNetPrice property is different for prices! Both prices must have identical value for IsNetPrice.");
            }

            Dictionary<string, TaxDetail> taxDictionary = new Dictionary<string, TaxDetail>();

            foreach (TaxDetail taxDetail in price1.TaxDetails)
            {
                if (price1.IsNetPrice)
                {
                    if (!String.IsNullOrEmpty(taxDetail.TaxShortName))
                    {
                        taxDictionary.Add(taxDetail.TaxShortName, taxDetail);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator-: Tax detail for net price1 must have a tax short name!");
                    }
                }
                else if (taxDetail.TaxRatePercentage != null)
                {
                    taxDictionary.Add(taxDetail.TaxRatePercentage.Value.ToString(), taxDetail);
                }
                else
                {
                    throw new InvalidOperationException("Price.operator-: Tax detail for gross price1 must have a percentage value!");
                }
            }

            foreach (TaxDetail taxDetail in price2.TaxDetails)
            {
                if (price2.IsNetPrice)
                {
                    if (!String.IsNullOrEmpty(taxDetail.TaxShortName))
                    {
                        CheckUpdateTaxDictionarySubtract(taxDictionary, taxDetail, taxDetail.TaxShortName);
                    }
                    else
                    {
                        throw new InvalidOperationException("Price.operator-: Tax detail for net price2 must have a tax short name!");
                    }
                }
                else if (taxDetail.TaxRatePercentage != null)
                {
                    CheckUpdateTaxDictionarySubtract(taxDictionary, taxDetail, taxDetail.TaxRatePercentage.Value.ToString());
                }
                else
                {
                    throw new InvalidOperationException("Price.operator-: Tax detail for gross price2 must have a percentage value!");
                }
            }

            List<TaxDetail> taxList = new List<TaxDetail>();

            int taxSortOrder = 0;
            foreach (TaxDetail taxDetail in taxDictionary.Values)
            {
                taxList.Add(new TaxDetail(taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.Id, taxSortOrder++));
            }

            return new Price(price1.NetPrice - price2.NetPrice, price1.GrossPrice - price2.GrossPrice, taxList, price1.IsNetPrice || price2.IsNetPrice);
        }

        /// <summary>
        /// Lines whose key already came from price1 are reduced. A price2 line with no match
        /// is added with its amount negated. A line that reaches exactly zero is removed.
        /// </summary>
        private static void CheckUpdateTaxDictionarySubtract(Dictionary<string, TaxDetail> taxDictionary, TaxDetail taxDetail, string key)
        {
            if (taxDictionary.ContainsKey(key))
            {
                TaxDetail value = taxDictionary[key];
                value.TaxAmount -= taxDetail.TaxAmount;
                // Compares the bare amount, so a line whose tax cancels to zero is dropped
                // whatever its currency; 1.90 minus 1.90 removes the key.
                if (value.TaxAmount.Amount != Money.Zero.Amount)
                {
                    taxDictionary[key] = value;
                }
                else
                {
                    taxDictionary.Remove(key);
                }
            }
            else
            {
                taxDictionary.Add(key, new TaxDetail(-taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.Id, taxDetail.SortOrder));
            }
        }

        public static Price operator -(Price price)
        {
            // Zero is returned as is; any other price gets net, gross and each tax line negated,
            // keeping names, rates, ids, sort orders and the flag.
            if (price == Price.Zero)
            {
                return price;
            }
            
            List<TaxDetail> taxList = new List<TaxDetail>();
            foreach (TaxDetail taxDetail in price.TaxDetails)
            {
                taxList.Add(new TaxDetail(-taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.Id, taxDetail.SortOrder));
            }

            return new Price(
                new Money(-price.NetPrice.Amount, price.NetPrice.Currency),
                new Money(-price.GrossPrice.Amount, price.GrossPrice.Currency), taxList, price._isNetPrice);
        }

        public static Price operator *(Price price, decimal factor)
        {
            // roundVal is one unit of the currency's last decimal digit: DecimalDigits 2 gives 1 /
            // 100 = 0.01, 0 gives 1. Every scaled amount is passed to Round with it.
            decimal roundVal = 1 / (decimal)Math.Pow(10, price.Currency.DecimalDigits);

            Money taxSum = Money.Zero;
            List<TaxDetail> taxList = new List<TaxDetail>();
            // Each line is scaled and rounded on its own, then summed, so taxSum is the total of
            // the rounded lines rather than the rounded total.
            foreach (TaxDetail taxDetail in price.TaxDetails)
            {
                TaxDetail newDetail = new TaxDetail((taxDetail.TaxAmount * factor).Round(roundVal), taxDetail.SortOrder);
                newDetail.TaxRatePercentage = taxDetail.TaxRatePercentage;
                newDetail.TaxShortName = taxDetail.TaxShortName;
                newDetail.Id = taxDetail.Id;
                taxList.Add(newDetail);
                taxSum += newDetail.TaxAmount;
            }

            if (taxSum == Money.Zero && price.Currency != Currency.None)
            {
                taxSum = new Money(0, price.Currency);
            }

            Money netPrice = (price.NetPrice * factor).Round(roundVal);
            Money grossPrice = (price.GrossPrice * factor).Round(roundVal);

            // Only the real side keeps its own rounded value; the other side is rebuilt from it
            // and taxSum, so net plus tax equals gross after rounding. Example, net price 10.00
            // with tax 1.90 times 2: net 20.00, tax 3.80, gross rebuilt as 23.80.
            if (!price.IsNetPrice)
            {
                netPrice = grossPrice - taxSum;
            }
            else
            {
                grossPrice = netPrice + taxSum;
            }

            return new Price(netPrice, grossPrice, taxList, price._isNetPrice);
        }

        public static Price operator /(Price price, decimal denominator)
        {
            // Zero is rejected before any amount is divided.
            if (denominator == 0.0m)
            {
                throw new InvalidOperationException("Price division by null !");
            }

            // Same rounding and rebuilding as operator *; dividing a gross price 11.90 with tax
            // 1.90 by 2 gives gross 5.95, tax 0.95 and net rebuilt as 5.00.
            decimal roundVal = 1 / (decimal)Math.Pow(10, price.Currency.DecimalDigits);

            Money taxSum = Money.Zero;
            List<TaxDetail> taxList = new List<TaxDetail>();
            foreach (TaxDetail taxDetail in price.TaxDetails)
            {
                TaxDetail newDetail = new TaxDetail((taxDetail.TaxAmount / denominator).Round(roundVal), taxDetail.SortOrder);
                newDetail.TaxRatePercentage = taxDetail.TaxRatePercentage;
                newDetail.TaxShortName = taxDetail.TaxShortName;
                newDetail.Id = taxDetail.Id;
                taxList.Add(newDetail);
                taxSum += newDetail.TaxAmount;
            }

            if (taxSum == Money.Zero && price.Currency != Currency.None)
            {
                taxSum = new Money(0, price.Currency);
            }

            Money netPrice = (price.NetPrice / denominator).Round(roundVal);
            Money grossPrice = (price.GrossPrice / denominator).Round(roundVal);

            if (!price.IsNetPrice)
            {
                netPrice = grossPrice - taxSum;
            }
            else
            {
                grossPrice = netPrice + taxSum;
            }

            return new Price(netPrice, grossPrice, taxList, price._isNetPrice);
        }

        /// <summary>
        /// Shows the same amount as ActualPrice, so the flag decides which side is printed.
        /// </summary>
        public override string ToString()
        {
            if(_isNetPrice)
            {
                return _netPrice.ToString();
            }

            return _grossPrice.ToString();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Built through the constructor, so unlike a Price made with default it has an empty tax
        /// list, and its Currency is that of Money.Zero.
        /// </summary>
        private static readonly Price _zero = new Price(Money.Zero, Money.Zero, null, false);

        /// <summary>
        /// Ascending by SortOrder; this is the comparison List.Sort uses in TaxDetails.
        /// </summary>
        private static int SortTaxDetails(TaxDetail taxDetail, TaxDetail taxDetail2)
        {
            if (taxDetail.SortOrder < taxDetail2.SortOrder)
                return -1;
            if (taxDetail.SortOrder > taxDetail2.SortOrder)
                return 1;

            return 0;
        }

        #endregion
    }
}
