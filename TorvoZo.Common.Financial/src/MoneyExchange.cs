using System;
using System.Collections.Generic;

namespace TorvoZo.Common.Financial
{
	/// <summary>
	/// Converts money into a reference currency: money of the reference currency stays as it
	/// is, money of another currency is bought at the buy rate of its ExchangeRateItem.
	/// </summary>
	[Serializable]
	public class MoneyExchange
	{
		private readonly Currency _referenceCurrency;
		private readonly Dictionary<Currency, ExchangeRateItem> _exchangeRates = new Dictionary<Currency, ExchangeRateItem>();

		[field: NonSerialized]
		public event EventHandler ValueChanged;

		public MoneyExchange(Currency referenceCurrency)
		{
			if (referenceCurrency == null)
				throw new ArgumentNullException("referenceCurrency");

			_referenceCurrency = referenceCurrency;
		}

		public Currency ReferenceCurrency
		{
			get { return _referenceCurrency; }
		}

		/// <summary>
		/// Sets the exchange rate of the item's currency.
		/// </summary>
		public void AddExchangeRate(ExchangeRateItem exchangeRate)
		{
			if (exchangeRate == null)
				throw new ArgumentNullException("exchangeRate");

			_exchangeRates[exchangeRate.Currency] = exchangeRate;

			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		public bool CanConvert(Currency currency)
		{
			return currency != null && (currency == _referenceCurrency || _exchangeRates.ContainsKey(currency));
		}

		public Money Convert(Money money)
		{
			if (money.Currency == _referenceCurrency)
				return money;

			if (!CanConvert(money.Currency))
				throw new ArgumentException("No exchange rate for " + money.Currency + " in " + _referenceCurrency + ".", "money");

			return new Money(money.Amount * _exchangeRates[money.Currency].BuyRate, _referenceCurrency);
		}
	}
}
