#region Using Directives

using System;

using Newtonsoft.Json;

using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Common.Financial
{

    /// <summary>
    /// This class represents an exchange rate for a specified currency.
    /// </summary>
    /// <example>
    /// Euro  0.9503 0.5 1.9500 1.0493  2% EUR 19.22 
    /// |     |      |   |      |       |  |     | 
    /// |     |      |   |      |       |  |     Difference (in money) from the official rate (accounting)
    /// |     |      |   |      |       |  Fee in Percent                                      
    /// |     |      |   |      |       Currency of price differences                          
    /// |     |      |   |      Our sales rate                                                   
    /// |     |      |   Fee in money                                                            
    /// |     |      Fee in percent                                                              
    /// |     Our purchase rate                                                                    
    /// Currency to be exchanged                                                                   
    /// </example>
    [Serializable]
    public class ExchangeRateItem : IEquatable<ExchangeRateItem>
    {

        #region Fields

        private decimal _buyRate;
        private decimal _buySurchargeFactor;
        private Money _buySurchargeAmount;
        private Currency _currency;
        private decimal _sellRate;
        private decimal _sellSurchargeFactor;
        private Money _sellSurchargeAmount;

        #endregion

        #region Properties

        public Currency Currency
        {
            get { return _currency; }
        }

        public decimal BuyRate
        {
            get { return _buyRate; }
        }

        public decimal BuySurchargeFactor
        {
            get { return _buySurchargeFactor; }
        }

        public Money BuySurchargeAmount
        {
            get { return _buySurchargeAmount; }
        }

        public decimal SellRate
        {
            get { return _sellRate; }
        }

        public decimal SellSurchargeFactor
        {
            get { return _sellSurchargeFactor; }
        }

        public Money SellSurchargeAmount
        {
            get { return _sellSurchargeAmount; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Json.NET builds instances through this constructor, so deserialized data goes through
        /// the same null and zero checks.
        /// </summary>
        [JsonConstructor]
        public ExchangeRateItem(
            Currency currency, 
            decimal buyRate, 
            decimal buySurchargeFactor, 
            Money buySurchargeAmount, 
            decimal sellRate, 
            decimal sellSurchargeFactor, 
            Money sellSurchargeAmount)
        {
            if (currency == null)
            {
                throw new ArgumentNullException("currency");
            }

            // Only zero is rejected; negative rates pass.
            if (buyRate == 0.0m)
            {
                throw new ArgumentException("buyRate must not be 0.0m");
            }

            if (sellRate == 0.0m)
            {
                throw new ArgumentException("sellRate must not be 0.0m");
            }

            _currency = currency;
            _buyRate = buyRate;
            _buySurchargeFactor = buySurchargeFactor;
            // Surcharge factors and amounts are not checked and are stored as given.
            _buySurchargeAmount = buySurchargeAmount;
            _sellRate = sellRate;
            _sellSurchargeFactor = sellSurchargeFactor;
            _sellSurchargeAmount = sellSurchargeAmount;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeRateItem"/> class.
        /// </summary>
        /// <param name="currency">The currency.</param>
        /// <param name="buyRate">Buy rate - can't be 0.0</param>
        /// <param name="sellRate">Sell rate - cant't be 0.0</param>
        /// <exception cref="System.ArgumentException">Thrown when rate is 0.0</exception>
        public ExchangeRateItem(Currency currency, decimal buyRate, decimal sellRate)
            : this(
            currency, 
            buyRate, 
            1.0m, 
            Money.Zero, 
            sellRate, 
            1.0m, 
            Money.Zero)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// 	<returns>
        /// True if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ExchangeRateItem other)
        {
            // This uses the overloaded operator, which for a null operand falls back to
            // Object.Equals without calling back into this method.
            if (other == null)
            {
                return false;
            }

            // All seven fields are compared, so two items for the same currency with different
            // rates or surcharges are unequal.
            return (
                       _currency == other._currency &&
                       _buyRate == other._buyRate &&
                       _buySurchargeAmount == other._buySurchargeAmount &&
                       _buySurchargeFactor == other._buySurchargeFactor &&
                       _sellRate == other._sellRate &&
                       _sellSurchargeAmount == other._sellSurchargeAmount &&
                       _sellSurchargeFactor == other._sellSurchargeFactor);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(Object other)
        {
            if (other == null)
                return false;

            ExchangeRateItem item = other as ExchangeRateItem;
            
            if (item == null)
                return false;
            
            return Equals(item);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only the currency is hashed. Equal items always share it, so this stays consistent
            // with Equals, while different items for one currency collide.
            return _currency.GetHashCode();
        }

        public static bool operator ==(ExchangeRateItem exchangeRateItem1, ExchangeRateItem exchangeRateItem2)
        {
            // Casting to object keeps this operator from calling itself. When either side is null,
            // the result is true only if both are null.
            if ((object)exchangeRateItem1 == null || (object)exchangeRateItem2 == null) 
            {
                return Object.Equals(exchangeRateItem1, exchangeRateItem2);
            }

            return exchangeRateItem1.Equals(exchangeRateItem2);
        }

        public static bool operator !=(ExchangeRateItem exchangeRateItem1, ExchangeRateItem exchangeRateItem2)
        {
            // Mirrors == so the two operators always give opposite results.
            if ((object)exchangeRateItem1 == null || (object)exchangeRateItem2 == null)
            {
                return !Object.Equals(exchangeRateItem1, exchangeRateItem2);
            }

            return !exchangeRateItem1.Equals(exchangeRateItem2);
        }

        #endregion
    }
}
