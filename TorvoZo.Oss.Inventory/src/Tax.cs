using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Represents a tax object within a tax model.
	/// </summary>
	[Serializable]
	public class Tax
	{
		#region attributes

		private List<TaxRate> _taxRates = new List<TaxRate>();

		#endregion

		#region properties

		/// <summary>
		/// Name of the tax.
		/// </summary>
		public List<LocalizedText> Names
		{
			get; private set;
		}

		/// <summary>
		/// ShortName of the tax.
		/// </summary>
		public string ShortName
		{
			get; private set;
		}
		
		/// <summary>
		/// Defines if the tax is active or not.
		/// </summary>
		public bool Active
		{
			get; private set;
		}

		/// <summary>
		/// Gets/Sets the Id.
		/// </summary>
		public Guid? Id
		{
			get;
			set;
		}
		
		public string ExternalId
		{
			get;
			set;
		}

		/// <summary>
		/// Collection of tax rates.
		/// </summary>
		public List<TaxRate> TaxRates
		{
			get { return _taxRates; }
		}

		#endregion

		#region constructors

		public Tax(List<LocalizedText> names, string shortName, bool active, List<TaxRate> taxRates = null)
		{
			if (names == null)
			{
				throw new ArgumentNullException("names");
			}

			// The names list is kept by reference; shortName is not checked, yet TaxModel looks it
			// up as a dictionary key.
			Names = names;
			ShortName = shortName;
			Active = active;

			if (taxRates != null)
			{
				// A null list keeps the empty default, so TaxRates is never null.
				_taxRates = taxRates;
			}
		}

		private Tax()
		{ }

		#endregion

		#region methods

		/// <summary>
		/// Get the tax rate that best matches timestamp and country code or null if no match can be found.
		/// </summary>
		public TaxRate GetBestMatchingTaxRate(DateTime timestamp, CountryCode? countryCode)
		{
			TaxRate taxRate = null;

			// With no rates at all, neither lookup runs and the result is null.
			if (_taxRates.Count == 0)
			{
				return null;
			}

			//try to find a matching tax for given country code
			if (countryCode != null && countryCode != CountryCode.None)
			{
				//A)try to get exact match
				taxRate = RetrieveBestTaxRate(timestamp, countryCode.Value);

				// Falls back to Default-country rates only when no rate for the given country is
				// valid at the timestamp.
				if (taxRate==null)
				{
					//exact match not found.
					//B)try to get the correct match by switching to the default country code.
					taxRate = RetrieveBestTaxRate(timestamp);
				}
			}
			else
			{
				//C)try to get a correct match by switching to the default country code
				taxRate = RetrieveBestTaxRate(timestamp);

			}

			return taxRate;
		}

		private TaxRate RetrieveBestTaxRate(DateTime timestamp)
		{
			TaxRate taxRate = null;

			TimeSpan timeDifference = TimeSpan.MaxValue;
			foreach (TaxRate rate in _taxRates)
			{
				// Only rates marked All take part here; country-specific rates are ignored.
				if (rate.CountryCode == TaxRateCountryCode.All)
				{
					// Rates starting after the timestamp are skipped; of the rest the latest
					// ValidFrom wins. Example: rates from Jan 1 and Jul 1, timestamp Aug 5, gives
					// the Jul 1 rate.
					if (timestamp >= rate.ValidFrom.DateTime)
					{
						TimeSpan validDifference = timestamp - rate.ValidFrom.DateTime;
						// Strict comparison: of two rates with the same ValidFrom, the earlier one
						// in the list is kept.
						if (validDifference < timeDifference) //Is it closer than the existing one? (min distance)
						{
							taxRate = rate;
							timeDifference = validDifference;
						}
					}
				}
			}
			return taxRate;
		}

		private TaxRate RetrieveBestTaxRate(DateTime timestamp, CountryCode countryCode)
		{
			TimeSpan timeDifference = TimeSpan.MaxValue;
			TaxRate taxRate = null;
			foreach (TaxRate rate in _taxRates)
			{
				// The two enum types are matched by their names, case-insensitively, so a country
				// is found only if both enums spell it the same way.
				if (rate.CountryCode.ToString().Equals(countryCode.ToString(), StringComparison.InvariantCultureIgnoreCase))
				{
					if (timestamp >= rate.ValidFrom.DateTime)
					{
						TimeSpan validDifference = timestamp - rate.ValidFrom.DateTime;
						if (validDifference < timeDifference) //Is it closer than the existing one? (min distance)
						{
							taxRate = rate;
							timeDifference = validDifference;
						}
					}
				}
			}
			return taxRate;
		}

		/// <summary>
		/// Returns the best matching TaxRate's fiscal id for the given parameters.
		/// </summary>
		/// <param name="timestamp">DateTime stamp to be used.</param>
		/// <param name="countryCode">CountryCode to be used.</param>
		/// <returns>Fiscal id of the best matching tax rate.</returns>
		public string GetFiscalTaxId(DateTime timestamp, CountryCode? countryCode)
		{
			TaxRate taxRate = null;
			string fiscalTaxId = null;

			if (_taxRates.Count == 0)
			{
				return null;
			}

			//try to find a matching tax for given country code
			if (countryCode != null && countryCode.Value != CountryCode.None)
			{
				//1. try to get exact match
				taxRate = RetrieveBestTaxRate(timestamp, countryCode.Value);

				if (taxRate == null)
				{
					//2. try to get the correct match by switching to the default country code
					taxRate = RetrieveBestTaxRate(timestamp);
				}
			}
			else
			{
				//try to get a correct match by switching to the default country code
				taxRate = RetrieveBestTaxRate(timestamp);
			}

			// Null when no rate matches, or when the matching rate has no FiscalId.
			if (taxRate != null)
			{
				fiscalTaxId = taxRate.FiscalId;
			}

			return fiscalTaxId;
		}

		#endregion

	}
}
