using System;
using System.Text;using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Represents daily exchange rate for a payment type
    /// </summary>
    [Serializable]
    public class ExchangeRate
    {
        private string _foreignCurrencyCode;
        /// <summary>
        /// The currency code of the currency to exchange into 
        /// (configured as "DCM_CONF_CURRENCY_FOREIGN")
        /// </summary>
        public string ForeignCurrencyCode
        {
            get { return _foreignCurrencyCode; }
        }

        private decimal _buyRate; 
        /// <summary>
        /// The current exchange rate used to buy the given amount of foreign currency (configured as "DCM_CONF_CURRENCY_BASE_BUY_RATE")
        /// </summary>
        public decimal BuyRate
        {
            get { return _buyRate; }
        }

        Rounding _currencyRounding;
        public Rounding CurrencyRounding
        {
            get { return _currencyRounding; }
        }

        bool _active;
        /// <summary>
        /// Flag indicating whether this exchange rate is active
        /// </summary>
        public bool Active
        {
            get { return _active; }
        }

        /// <summary>
        /// Creates a new ExchangeRate object
        /// </summary>
        /// <param name="foreignCurrencyCode">Currency code of currency to exchange into</param>
        /// <param name="buyRate">Buy rate for the given currency</param>
        /// <param name="currencyRounding">Rounding options for the given currency</param>
        /// <param name="active">Flag indicating whether this exchange rate is active</param>
        public ExchangeRate(string foreignCurrencyCode, decimal buyRate, Rounding currencyRounding, bool active)
        {
            // Only the currency code is validated. The buy rate is accepted as given, including
            // zero or negative values.
            if (string.IsNullOrEmpty(foreignCurrencyCode))
            {
                throw new ArgumentNullException("foreignCurrencyCode");
            }
            _foreignCurrencyCode = foreignCurrencyCode;
            _buyRate = buyRate;
            // The rounding may be null here. MoneyRounding.Round throws for a null rounding, so
            // callers must check it before using it there.
            _currencyRounding = currencyRounding;
            _active = active;
        }

        /// <summary>
        /// Default constructor (only for serialization purposes)
        /// </summary>
        private ExchangeRate() { }
    }
}
