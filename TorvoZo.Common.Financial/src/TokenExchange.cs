using System;
using System.Collections.Generic;

namespace TorvoZo.Common.Financial
{
	/// <summary>
	/// Converts token denominations into a reference currency: each token denomination has a
	/// value in that currency, set by AddTokenValue.
	/// </summary>
	[Serializable]
	public class TokenExchange
	{
		private readonly Currency _referenceCurrency;

		/// <summary>
		/// The value of one piece of each token denomination in the reference currency.
		/// </summary>
		internal Dictionary<Denomination, decimal> _tokenValues = new Dictionary<Denomination, decimal>();

		[field: NonSerialized]
		public event EventHandler ValueChanged;

		public TokenExchange(Currency referenceCurrency)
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
		/// Sets the value of one piece of the token denomination in the reference currency.
		/// </summary>
		public void AddTokenValue(Denomination denomination, decimal value)
		{
			if (denomination == null)
				throw new ArgumentNullException("denomination");

			_tokenValues[denomination] = value;

			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		public bool CanConvert(Denomination denomination)
		{
			return denomination != null && _tokenValues.ContainsKey(denomination);
		}

		/// <summary>
		/// Converts one piece of the token denomination into the reference currency.
		/// </summary>
		public Money Convert(Denomination denomination)
		{
			if (!CanConvert(denomination))
				throw new ArgumentException("No value for token " + denomination + " in " + _referenceCurrency + ".", "denomination");

			return new Money(_tokenValues[denomination], _referenceCurrency);
		}
	}
}
