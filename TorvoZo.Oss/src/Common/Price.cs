using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Representing a price value entity.
    /// 
    /// The price will be immutable after instantiation through the class constructor.
    /// Operations on instance will return a new instance of the price representing the result of the operation.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("GrossPrice: {GrossPrice.AmountString} NetPrice: {NetPrice.AmountString} TaxAmount: {TaxAmount.AmountString}")]
    public struct Price: IComparable
    {
        #region Privates

        /// <summary>
        /// Money is taken to be a value, so a copy of the struct shares the net and gross amounts
        /// by value but shares the tax detail list by reference.
        /// </summary>
        private Money _netPrice; //the net amount for total
        private Money _grossPrice; //the gross amount for total
        private List<TaxDetail> _taxDetails; //the tax details for each tax
        private bool _isNetPrice; // specifies whether price data is net or gross price
        /// <summary>
        /// Null means no choice has been made; the constructor always starts it as null, and the
        /// arithmetic operators never carry it into their result.
        /// </summary>
        private bool? _calculateFromPreviousAmount; //specifies whether the amount shall be calculated from a previous amount in a sequence of amounts (fits only for descending prices) or not
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the net amount for total.
        /// </summary>
        public Money NetPrice
        {
            get { return _netPrice; }
        }

        /// <summary>
        /// Gets the gross amount for total.
        /// </summary>
        public Money GrossPrice
        {
            get { return _grossPrice; }
        }

        /// <summary>
        /// Gets the tax details for every tax.
        /// </summary>
        public List<TaxDetail> TaxDetails
        {
            get 
            {
                // Sorts the stored list in place by SortOrder on every read, so the caller gets
                // the instance's own list rather than a copy, and any change to it changes this
                // price.
                _taxDetails.Sort(SortTaxDetails);
                return _taxDetails; 
            }
        }

        /// <summary>
        /// Gets a value indicating whether the price data is a net price.
        /// </summary>
        public bool IsNetPrice
        {
            get { return _isNetPrice; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the amount shall be calculated from a previous amount in a sequence of amounts (fits only for descending prices) or not.
        /// </summary>
        public bool? CalculateFromPreviousAmount
        {
            get { return _calculateFromPreviousAmount; }
            set { _calculateFromPreviousAmount = value; }
        }

        /// <summary>
        /// Gets the tax amount that consists of all the individual taxes.
        /// </summary>
        public Money TaxAmount
        {
            get
            {
                Money totaltaxReturn = Money.Zero;
                foreach (TaxDetail td in _taxDetails)
                {
                    totaltaxReturn += td.TaxAmount;
                }

                // A price with no taxes adds up to Money.Zero; it is replaced by a zero in the
                // price's own currency so that the result can be combined with other amounts in
                // that currency.
                if (totaltaxReturn == Money.Zero && Currency != Currency.None)
                    totaltaxReturn = new Money(0, Currency);

                return totaltaxReturn;
            }
        }

        /// <summary>
        /// Average of the tax rates, rounded to two decimals, for example rates 10 and 20 give 15.
        /// It is null when there are no taxes or when any tax has no rate.
        /// </summary>
        public decimal? TaxPercentage
        {
            get
            {
                decimal? percentageReturn = null;
                int numberOfTaxes = 0;
                foreach(TaxDetail td in _taxDetails)
                {
                    if (td.TaxRatePercentage.HasValue)
                    {
                        if (!percentageReturn.HasValue)
                            percentageReturn = 0;

                        percentageReturn += td.TaxRatePercentage.Value;
                        numberOfTaxes++;
                    }
                    else
                    {
                        // Once a single tax has no rate, no average can be given, so the loop
                        // stops and the result is null.
                        percentageReturn = null;
                        break;
                    }
                }

                if (percentageReturn.HasValue)
                {
                    // numberOfTaxes is at least one here, because a value is only set after a rate
                    // has been counted.
                    percentageReturn = percentageReturn.Value / numberOfTaxes;
                    percentageReturn = Math.Round(percentageReturn.Value, 2);
                }

                return percentageReturn;
            }
        }

        /// <summary>
        /// Gets the currency of the price.
        /// </summary>
        public Currency Currency
        {
            // Net and gross share one currency, since the constructor checks this, so the gross
            // currency stands for the whole price.
            get { return GrossPrice.Currency; }
        }

        /// <summary>
        /// Gets the actual price, it depends on the IsNetPrice flag.
        /// </summary>
        public Money ActualPrice
        {
            get
            {
                if (_isNetPrice)
                    return _netPrice;

                return _grossPrice;
            }
        }
        #endregion

        /// <summary>
        /// Instantiates a Price value object.
        /// </summary>
        /// <param name="netPrice">The net amount for total.</param>
        /// <param name="grossPrice">Gross amount for total.</param>
        /// <param name="taxDetails">The tax details for every tax.</param>
        /// <param name="isNetPrice">Specifies whether price data is net or gross price</param>
        public Price(Money netPrice, Money grossPrice, List<TaxDetail> taxDetails, bool isNetPrice)
        {
            // Net and gross must be in the same currency; Currency and CompareTo rely on this
            // rule.
            if (netPrice.Currency != grossPrice.Currency)
                throw new ArgumentOutOfRangeException("Currencies for net and gross price are different!");

            _netPrice = netPrice;
            _grossPrice = grossPrice;
            _taxDetails = new List<TaxDetail>();
            if (taxDetails != null)
                _taxDetails = taxDetails;
            _isNetPrice = isNetPrice;
            _calculateFromPreviousAmount = null;
        }


        #region Zero

        /// <summary>
        /// The zero price has no taxes, is a gross price, and uses the currency of Money.Zero.
        /// </summary>
        private static readonly Price _zero = new Price(Money.Zero, Money.Zero, null, false);

        /// <summary>
        /// Gets the zero price: no net, no gross and no taxes.
        /// <remarks>
        /// This instance is not a singleton. But two instances of <see cref="Price.Zero"/>
        /// will behave the same (compare the same, sum-up the same).
        /// </remarks>
        /// </summary>
        public static Price Zero
        {
            get { return Price._zero; }
        }

        #endregion

        #region Interface IComparable

        /// <summary>
        /// Compares two instances.
        /// <para>
        /// <ul>
        /// <li>Compares the <see cref="NetPrice"/></li>
        /// <li>Compares the <see cref="GrossPrice"/></li>
        /// <li>Compares the <see cref="IsNetPrice"/></li>
        /// <li>Compares the collection of <see cref="TaxDetails"/></li>
        /// </ul>
        /// </para>
        /// </summary>
        /// <returns>
        /// Returns 0 if this instance equals the other element;
        /// returns a negative value if this instances is less than the other element;
        /// otherwise returns a positive value.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Is thrown when <paramref name="obj"/> is not of type Price
        /// </exception>
        public int CompareTo(object obj)
        {
            // The order is not symmetric. Null and a different currency both give -1 whichever
            // side the value is on, so x.CompareTo(y) and y.CompareTo(x) can both be -1.
            if (obj == null)
                return -1;

            Price p;
            if (obj is Price)
            {
                p = (Price)obj;
                if (_netPrice.Currency != p.NetPrice.Currency)
                    return -1;
                int i = _netPrice.Amount.CompareTo(p.NetPrice.Amount);
                if (i != 0)
                    return i;
                if (_grossPrice.Currency != p.GrossPrice.Currency)
                    return -1;
                i = _grossPrice.Amount.CompareTo(p.GrossPrice.Amount);
                if (i != 0)
                    return i;

                i = _isNetPrice.CompareTo(p.IsNetPrice);
                if (i != 0)
                    return i;

                // The two tax sets are compared as multisets by count and membership, ignoring
                // order; this relies on how TaxDetail defines equality.
                i = _taxDetails.Count.CompareTo(p.TaxDetails.Count);
                if (i != 0)
                    return i;

                for (int j = 0; j < _taxDetails.Count; j++)
                {
                    if (!_taxDetails.Contains(p.TaxDetails[j]))
                        return -1;
                }
                return 0;
            }
            throw new ArgumentException("Type could not be compared with TorvoZo.Oss.Common.Price object!");
        }

        #endregion

        #region Object-Methods

        /// <summary>
        /// Determines whether this object is equal to a specified one.
        /// </summary>
        /// <param name="obj">an object</param>
        /// <returns>Returns true if both objects are equal.</returns>
        public override Boolean Equals(System.Object obj)
        {
            // Equality is the same as CompareTo giving zero, so it covers taxes and the net flag,
            // while GetHashCode looks only at the amounts. Equal prices therefore still have equal
            // hash codes.
            return obj is Price && this == (Price)obj;
        }

        /// <summary>
        /// Gets the hash code. 
        /// As defined by Effective C#, the hash code is derived from XOR'ed hash codes of its field members.
        /// </summary>
        /// <returns>Returns the XOR result of the hash codes.</returns>
        public override Int32 GetHashCode()
        {
            return _grossPrice.GetHashCode() ^ _netPrice.GetHashCode();
        }

        #endregion

        #region Operators

        /// <summary>
        /// "==" operator
        /// </summary>
        /// <param name="price1">first price</param>
        /// <param name="price2">second price</param>
        /// <returns>Returns, whether price1 and price2 are euqal.</returns>
        public static Boolean operator ==(Price price1, Price price2)
        {
            // Price is a struct, so the NullReferenceException path can only come from null fields
            // inside it, for example a default Price whose tax list is null. If both comparisons
            // fail this way, the two prices count as equal.
            try
            {
                return price1.CompareTo(price2) == 0;
            }
            catch (NullReferenceException)
            {
                try
                {
                    return price2.CompareTo(price1) == 0;
                }
                catch (NullReferenceException)
                {
                    // nothing to do
                }
            }
            return true;
        }

        /// <summary>
        ///The != operator 
        /// </summary>
        /// <param name="price1">first price</param>
        /// <param name="price2">second price</param>
        /// <returns>Returns, whether price1 and price2 are not equal.</returns>
        public static Boolean operator !=(Price price1, Price price2)
        {
            return !(price1 == price2);
        }

        public static Price operator +(Price price1, Price price2)
        {
            // Zero on either side may be combined with a net or a gross price. Any other pair must
            // agree on IsNetPrice.
            if (price1 != Zero && price2 != Zero && price1._isNetPrice != price2.IsNetPrice)
                throw new ArgumentException("IsNetPrice property is different for prices! Both prices must have identical value for IsNetPrice.");

            // Taxes of net prices are matched by short name and taxes of gross prices by rate
            // percentage. Two details with the same key in price1 make Add throw.
            Dictionary<string, TaxDetail> taxDictionary = new Dictionary<string, TaxDetail>();
            foreach (TaxDetail td in price1.TaxDetails)
            {
                if (price1.IsNetPrice)
                {
                    if (!string.IsNullOrEmpty(td.TaxShortName))
                        taxDictionary.Add(td.TaxShortName, td);
                    else
                        throw new InvalidOperationException("Price.operator+: Tax detail for net price1 must have a tax short name!");
                }
                else
                {
                    if (td.TaxRatePercentage != null)
                        taxDictionary.Add(td.TaxRatePercentage.Value.ToString(), td);
                    else
                        throw new InvalidOperationException("Price.operator+: Tax detail for gross price1 must have a percentage value!");
                }
            }
            foreach (TaxDetail td in price2.TaxDetails)
            {
                if (price2.IsNetPrice)
                {
                    if (!string.IsNullOrEmpty(td.TaxShortName))
                        CheckUpdateTaxDictionaryAdd(taxDictionary, td, td.TaxShortName);
                    else
                        throw new InvalidOperationException("Price.operator+: Tax detail for net price2 must have a tax short name!");
                }
                else
                {
                    if (td.TaxRatePercentage != null)
                        CheckUpdateTaxDictionaryAdd(taxDictionary, td, td.TaxRatePercentage.Value.ToString());
                    else
                        throw new InvalidOperationException("Price.operator+: Tax detail for gross price2 must have a percentage value!");
                }
            }
            List<TaxDetail> taxDetailList = new List<TaxDetail>();
            int sortOrder = 0;
            // The order of the resulting taxes follows the dictionary's enumeration, and new sort
            // orders 0, 1, 2 and so on are given in that order.
            foreach (TaxDetail taxDetail in taxDictionary.Values)
            {
                taxDetailList.Add(new TaxDetail(taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, sortOrder++));
            }
            // The result is net if either side is net, which only differs from both sides when one
            // of them is Zero.
            return new Price(price1.NetPrice + price2.NetPrice, price1.GrossPrice + price2.GrossPrice, taxDetailList, price1.IsNetPrice || price2.IsNetPrice);
        }

        private static void CheckUpdateTaxDictionaryAdd(Dictionary<string, TaxDetail> taxDictionary, TaxDetail taxDetail, string key)
        {
            if (taxDictionary.ContainsKey(key))
            {
                TaxDetail td = taxDictionary[key];
                // TaxDetail is copied out, changed and written back. This write-back is needed if
                // TaxDetail is a value type.
                td.TaxAmount += taxDetail.TaxAmount;
                taxDictionary[key] = td;
            }
            else
                taxDictionary.Add(key, taxDetail);
        }

        /// <summary>
        /// Subtracts two prices. We assume that this operator is intended to use with Zero Price, therefore
        /// checks for two conditions happens:
        /// 
        /// 1- "price1" must not be Zero or "price2" must not be Zero.
        /// 
        /// 2- "price1" and "price2" must be the same state respect to whether the Price being Net or Gross. 
        /// 
        /// Given these two condition we create a new "Price". Set of taxes, whose details are compiled from "price1" and "price2", arrangeness themselves according to 
        /// string value of tax names or tax rate percentages. "taxDictionary" holds taxes as pair of tax name/tax rate percentage together with tax details. 
        /// </summary>
        public static Price operator -(Price price1, Price price2)
        {
            if (price1 != Zero && price2 != Zero && price1._isNetPrice != price2.IsNetPrice)
                throw new ArgumentException("IsNetPrice property is different for prices! Both prices must have identical value for IsNetPrice.");

            Dictionary<string, TaxDetail> taxDictionary = new Dictionary<string, TaxDetail>();
            foreach (TaxDetail td in price1.TaxDetails)
            {
                if (price1.IsNetPrice)
                {
                    if (!string.IsNullOrEmpty(td.TaxShortName))
                        taxDictionary.Add(td.TaxShortName, td);
                    else
                        throw new InvalidOperationException("Price.operator-: Tax detail for net price1 must have a tax short name!");
                }
                else
                {
                    if (td.TaxRatePercentage != null)
                        taxDictionary.Add(td.TaxRatePercentage.Value.ToString(), td);
                    else
                        throw new InvalidOperationException("Price.operator-: Tax detail for gross price1 must have a percentage value!");
                }
            }

            foreach (TaxDetail td in price2.TaxDetails)
            {
                if (price2.IsNetPrice)
                {
                    if (!string.IsNullOrEmpty(td.TaxShortName))
                        CheckUpdateTaxDictionarySubtract(taxDictionary, td, td.TaxShortName);
                    else
                        throw new InvalidOperationException("Price.operator-: Tax detail for net price2 must have a tax short name!");
                }
                else
                {
                    if (td.TaxRatePercentage != null)
                        CheckUpdateTaxDictionarySubtract(taxDictionary, td, td.TaxRatePercentage.Value.ToString());
                    else
                        throw new InvalidOperationException("Price.operator-: Tax detail for gross price2 must have a percentage value!");
                }
            }
            List<TaxDetail> taxDetailList = new List<TaxDetail>();
            int sortOrder = 0;
            foreach (TaxDetail taxDetail in taxDictionary.Values)
            {
                taxDetailList.Add(new TaxDetail(taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, sortOrder++));
            }
            return new Price(price1.NetPrice - price2.NetPrice, price1.GrossPrice - price2.GrossPrice, taxDetailList, price1.IsNetPrice || price2.IsNetPrice);
        }


        /// <summary>
        /// A tax found only in price2 is added as a negative amount. A tax that comes to exactly
        /// zero is removed.
        /// </summary>
        private static void CheckUpdateTaxDictionarySubtract(Dictionary<string, TaxDetail> taxDictionary, TaxDetail taxDetail, string key)
        {
            if (taxDictionary.ContainsKey(key))
            {
                TaxDetail td = taxDictionary[key];                
                td.TaxAmount -= taxDetail.TaxAmount;
                if (td.TaxAmount.Amount != Money.Zero.Amount)
                    taxDictionary[key] = td;
                else
                    taxDictionary.Remove(key);
            }
            else
                taxDictionary.Add(key, new TaxDetail(-taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.SortOrder));
        }

        /// <summary>
        /// Operator - (unary)
        /// </summary>
        /// <param name="price">The price to be negated.</param>
        /// <returns>Returns the negated price.</returns>
        public static Price operator -(Price price)
        {
            // Zero is returned unchanged so that the result stays equal to Price.Zero.
            if(price == Zero)
            {
                return price;
            }

            List<TaxDetail> taxDetailList = new List<TaxDetail>();
            foreach (TaxDetail taxDetail in price.TaxDetails)
            {
                taxDetailList.Add(new TaxDetail(-taxDetail.TaxAmount, taxDetail.TaxShortName, taxDetail.TaxRatePercentage, taxDetail.SortOrder));
            }
            return new Price(new Money(-(price.NetPrice.Amount), price.NetPrice.Currency), 
                             new Money(-(price.GrossPrice.Amount), price.GrossPrice.Currency), 
                             taxDetailList, 
                             price._isNetPrice);
        }

        /// <summary>
        /// Computes the multiplication of a price with a factor.
        /// </summary>
        /// <param name="price">The price to be multiplied.</param>
        /// <param name="factor">The factor to multiply with.</param>
        /// <returns>Returns the multiplied price.</returns>
        public static Price operator *(Price price, decimal factor)
        {
            List<TaxDetail> taxDetailList = new List<TaxDetail>();
            foreach (TaxDetail td in price.TaxDetails)
            {
                // TaxDetail amounts are scaled with the same factor as net and gross. Any rounding
                // depends on how Money handles multiplication.
                TaxDetail taxMul = new TaxDetail(td.TaxAmount * factor, td.SortOrder);
                taxMul.TaxRatePercentage = td.TaxRatePercentage;
                taxMul.TaxShortName = td.TaxShortName;
                taxDetailList.Add(taxMul);
            }
            return new Price(price.NetPrice * factor, price.GrossPrice * factor, taxDetailList, price._isNetPrice);
        }

        /// <summary>
        /// Computes the division of a price through a denominator.
        /// </summary>
        /// <param name="price">The price to be divided.</param>
        /// <param name="denominator">The denominator for the division.</param>
        /// <returns>Returns the divided price.</returns>
        public static Price operator /(Price price, decimal denominator)
        {
            // Dividing by zero is turned into InvalidOperationException before Money can throw its
            // own division error.
            if (denominator == 0.0M)
                throw new InvalidOperationException("Price division by null !");

            List<TaxDetail> taxDetailList = new List<TaxDetail>();
            foreach (TaxDetail td in price.TaxDetails)
            {
                TaxDetail taxMul = new TaxDetail(td.TaxAmount / denominator, td.SortOrder);
                taxMul.TaxRatePercentage = td.TaxRatePercentage;
                taxMul.TaxShortName = td.TaxShortName;
                taxDetailList.Add(taxMul);
            }
            return new Price(price.NetPrice / denominator, price.GrossPrice / denominator, taxDetailList, price._isNetPrice);
        }
        #endregion

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>Returns the string representation of this instance.</returns>
        public override String ToString()
        {
            if (_isNetPrice)
                return _netPrice.ToString();

            return _grossPrice.ToString();
        }

        /// <summary>
        /// Compares two taxDetail by their sort order.
        /// </summary>
        /// <param name="taxDetail">First tax detail taking part in comparison.</param>
        /// <param name="taxDetail2">Second tax detail taking part in comparison.</param>
        /// <returns>
        /// If the first object is less than the second one, negative one is returned. If taxDetail is greater than taxDetail2,
        /// positive one is returned. If two compared objects are equal, zero is returned.
        /// </returns>
        private static int SortTaxDetails(TaxDetail taxDetail, TaxDetail taxDetail2)
        {
            if(taxDetail.SortOrder < taxDetail2.SortOrder)
            {
                return -1;
            }
            else if(taxDetail.SortOrder > taxDetail2.SortOrder)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
