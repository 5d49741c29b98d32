/*
 * Holds the payment configuration for one main currency: cash and payment rounding, plus exchange
 * rates keyed by foreign currency code. The rates live in a private dictionary. ExchangeRates
 * copies them into a new list on each read and rebuilds the dictionary on each write, so editing a
 * returned list changes nothing that is stored. GetExchangeRate looks up one code, and
 * SupportedForeignCurrencyCodes lists the codes whose rate is active.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.PaymentConfiguration;

#pragma warning disable 1591

namespace TorvoZo.Oss.SalesServices
{
    internal class PaymentSettings
    {
        private string _mainCurrencyCode;
        private Rounding _cashRounding;
        private Rounding _paymentRounding;
        
        public string MainCurrencyCode
        {
            get { return _mainCurrencyCode; }
        }

        public Rounding CashRounding
        {
            get { return _cashRounding; }
            set { _cashRounding = value; }
        }

        public Rounding PaymentRounding
        {
            get { return _paymentRounding; }
            set { _paymentRounding = value; }
        }

        private IDictionary<string, ExchangeRate> _exchangeRateDictionary =
            new Dictionary<string, ExchangeRate>();

        public List<ExchangeRate> ExchangeRates
        {
            get 
            {
                List<ExchangeRate> exchangeRates = new List<ExchangeRate>();
                if (_exchangeRateDictionary.Count > 0)
                {
                    foreach (ExchangeRate exchangeRate in _exchangeRateDictionary.Values)
                    {
                        exchangeRates.Add(exchangeRate);
                    }
                }
                return exchangeRates;
            }
            set
            {
                // Clearing first makes each assignment replace all rates. Assigning null leaves
                // the settings with no rates.
                _exchangeRateDictionary.Clear();
                if (value != null)
                {
                    foreach (ExchangeRate exchangeRate in value)
                    {
                        // Add throws ArgumentException on a repeated ForeignCurrencyCode. Because
                        // the dictionary was already cleared, a duplicate in the new list leaves
                        // only the rates before it stored.
                        _exchangeRateDictionary.Add(exchangeRate.ForeignCurrencyCode, exchangeRate);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null rather than throwing when no rate exists for the code. The lookup is
        /// case-sensitive, because the dictionary uses the default string comparer.
        /// </summary>
        public ExchangeRate GetExchangeRate(string currencyCode)
        {
            if (string.IsNullOrEmpty(currencyCode))
            {
                // An empty code also raises ArgumentNullException here, not ArgumentException.
                throw new ArgumentNullException(nameof(currencyCode));
            }

            ExchangeRate result = null;
            if (_exchangeRateDictionary != null)
            {
                _exchangeRateDictionary.TryGetValue(currencyCode, out result);
            }
            return result;
        }

        /// <summary>
        /// Skips inactive rates and returns null rather than an empty list when no rate is active.
        /// For example, with EUR active and USD inactive, the result is a one-item list holding
        /// EUR, and with only USD it is null.
        /// </summary>
        public List<string> SupportedForeignCurrencyCodes
        {
            get
            {
                if (_exchangeRateDictionary == null)
                {
                    throw new InvalidOperationException("Exchange rate dictionary must exist.");
                }

                List<string> result = null;
                if (_exchangeRateDictionary.Count > 0)
                {
                    foreach (KeyValuePair<string, ExchangeRate> kvp in _exchangeRateDictionary)
                    {
                        if (kvp.Value.Active)
                        {
                            if (result == null)
                            {
                                result = new List<string>();
                            }
                            result.Add(kvp.Key);
                        }
                    }
                }
                return result;
            }
        }

        public PaymentSettings(string mainCurrencyCode)
        {
            if (string.IsNullOrEmpty(mainCurrencyCode))
            {
                throw new ArgumentNullException(nameof(mainCurrencyCode));
            }
            _mainCurrencyCode = mainCurrencyCode;
        }

        /// <summary>
        /// Leaves _mainCurrencyCode null and can be called only from inside the class.
        /// </summary>
        private PaymentSettings()
        {
        }
    }
}
