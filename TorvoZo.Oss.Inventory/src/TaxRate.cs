using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Single tax item that relates to a tax.
	/// </summary>
	[Serializable]
	public class TaxRate
	{
		#region properties

		/// <summary>
		/// Type of the tax. The tax can either be fixed (fixed amount) or relative (percentage value of the main amount).
		/// </summary>
		public TaxRateType Type
		{
			get; private set;
		}

		/// <summary>
		/// Tax amount that will be used to calculate the tax as a percentage or fixed amount of the main amount.
		/// </summary>
		public decimal Amount
		{
			get; private set;
		}

		/// <summary>
		/// Defines on which date the TaxRate becomes valid.
		/// </summary>
		public Date ValidFrom
		{
			get; private set;
		}

		/// <summary>
		/// Defines the country code for which a tax rate is valid.
		/// </summary>
		public TaxRateCountryCode CountryCode
		{
			// Compared to CountryCode by name in Tax, with Default as the fallback entry.
			get; private set;
		}

		/// <summary>
		/// Gets or sets the fiscal id.
		/// </summary>
		public string FiscalId
		{
			get;
			set;
		}

		#endregion

		#region constructors

		public TaxRate(TaxRateType type, decimal amount, Date validFrom, TaxRateCountryCode countryCode)
		{
			// Negative rates are rejected; refunds get their sign from the price, not from the
			// rate.
			if (amount < 0.0m)
			{
				throw new ArgumentOutOfRangeException("amount", "Amount for TaxRate must be >= 0!");
			}

			Type = type;
			// A percentage for Relative rates, e.g. 19 means 19%; a money amount per unit for
			// Fixed.
			Amount = amount;
			ValidFrom = validFrom;
			CountryCode = countryCode;
		}

		private TaxRate()
		{ }

		#endregion
	}
}
