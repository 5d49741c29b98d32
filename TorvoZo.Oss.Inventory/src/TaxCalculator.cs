using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Tax calculator for calculating the gross amount if a net amount is given and vica versa.
	/// The static methods calculate net and gross prices in any direction.
	/// </summary>
	public sealed class TaxCalculator
	{
		#region public methods

		/// <summary>
		/// Calculate the price object based on a total value containing taxes.
		/// </summary>
		/// <param name="grossPrice">The total value including taxes</param>
		/// <param name="taxModel">The tax model to apply.</param>
		/// <param name="timestamp">Timestamp used internally to look for valid tax rates.</param>
		/// <param name="countryCode">Country code used internally to look for valid tax rates.</param>
		/// <param name="ignoreCalculatedFromPreviousAmount">Overwrite calculation setting.</param>
		/// <param name="quantityNumber">Quantity number for fixed tax calculation.</param>
		/// <returns>The price object ready for printing and storing.</returns>
		public static Price GetPriceFromGrossAmountForGrossPrices(Money grossPrice, TaxModel taxModel, DateTime timestamp, CountryCode? countryCode, bool ignoreCalculatedFromPreviousAmount = false, decimal quantityNumber = 1.0m)
		{
			// A zero amount yields Price.Zero at once, before the currency is checked.
			if (grossPrice == Money.Zero)
			{
				return Price.Zero;
			}

			if (grossPrice.Currency == Currency.None)
			{
				throw new ArgumentOutOfRangeException("grossPrice", "Currency.None is no valid currency.");
			}

			Money netPrice = grossPrice;

			List<TaxDetail> taxDetails = null;
			bool? calculateFromPreviousAmount = null;

			// A null model or no taxes give a price with net equal to gross; with no taxes the
			// detail list is empty, not null.
			List<Tax> sortedTaxes = taxModel != null ? taxModel.SortedTaxes : null;
			if (sortedTaxes != null)
			{
				taxDetails = new List<TaxDetail>();
				int index = 0;

				foreach (Tax tax in sortedTaxes)
				{
					TaxRate taxRate = tax.GetBestMatchingTaxRate(timestamp, countryCode);
					if (taxRate != null)
					{
						decimal taxAmount = 0.0m;
						decimal? taxPercentage = null;
						switch (taxRate.Type)
						{
							case TaxRateType.Percentage:
								taxPercentage = taxRate.Amount;
								if (taxPercentage.HasValue && taxPercentage.Value != 0.0m)
								{
									// Extracts the tax contained in a gross amount. Example: gross
									// 119 at 19% gives 119 × 19 / 119 = 19, net 100.
									taxAmount = grossPrice.Amount * taxPercentage.Value / (100.0m + taxPercentage.Value);
								}
								break;

							case TaxRateType.Fixed:
								// A fixed tax takes the sign of the gross price, so refunds reduce
								// it; it scales with quantityNumber.
								decimal sign = (grossPrice.Amount < 0.0m) ? -1 : 1;
								taxAmount = taxRate.Amount * sign * quantityNumber;
								break;
						}

						// Each tax is rounded by itself before subtraction, so net is gross minus
						// the sum of rounded taxes.
						Money money = CreateRoundedTax(taxAmount, grossPrice.Currency);
						netPrice -= money;

						// Unlike the net-based method, zero tax amounts are still recorded here;
						// index follows the sorted tax order.
						TaxDetail taxDetail = new TaxDetail(money, index++);
						taxDetail.TaxRatePercentage = taxPercentage;
						taxDetail.TaxShortName = tax.ShortName;

						taxDetails.Add(taxDetail);
					}
				}
			}

			if (taxDetails != null && taxDetails.Count > 0 && ignoreCalculatedFromPreviousAmount == false)
			{
				// The model's flag is copied only when some tax applied and the caller has not
				// asked to ignore it.
				calculateFromPreviousAmount = taxModel.CalculateFromPreviousAmount;
			}

			return new Price(netPrice, grossPrice, taxDetails, false) { CalculateFromPreviousAmount = calculateFromPreviousAmount };
		}

		/// <summary>
		/// Calculate the price object based on a total value and a tax percentage (e.g.vat).
		/// Typically this method is used to get the internal price values (net price and tax details) based on the receipt specification (receipt contains no amounts or tax details). 
		/// </summary>
		/// <param name="grossPrice">The total value including taxes</param>
		/// <param name="taxPercentage">The tax percentage which had been applied totalPrice</param>
		/// <param name="taxShortName">The name of the tax object.</param>
		/// <returns>The price object ready for printing and storing.</returns>
		public static Price GetPriceFromGrossAmountAndTaxPercentageForGrossPrices(Money grossPrice, decimal? taxPercentage, string taxShortName)
		{
			if (grossPrice == Money.Zero)
			{
				return Price.Zero;
			}

			if (grossPrice.Currency == Currency.None)
			{
				throw new ArgumentOutOfRangeException("grossPrice", "Currency.None is no valid currency.");
			}

			Money netPrice = grossPrice;

			List<TaxDetail> taxDetails = null;
			bool? calculateFromPreviousAmount = null;

			// A null percentage gives no tax details and net equal to gross; a zero percentage
			// gives one detail of zero.
			if (taxPercentage != null)
			{
				taxDetails = new List<TaxDetail>();
				int index = 0;

				decimal taxAmount = 0.0m;
				if (taxPercentage.HasValue && taxPercentage.Value != 0.0m)
				{
					taxAmount = grossPrice.Amount * taxPercentage.Value / (100.0m + taxPercentage.Value);
				}

				Money money = CreateRoundedTax(taxAmount, grossPrice.Currency);
				netPrice -= money;

				TaxDetail taxDetail = new TaxDetail(money, index++);
				taxDetail.TaxRatePercentage = taxPercentage;
				taxDetail.TaxShortName = taxShortName;

				taxDetails.Add(taxDetail);
			}
			if (taxDetails != null && taxDetails.Count > 0)
			{
				// With a single tax there is no previous amount to build on, so the flag is always
				// false here.
				calculateFromPreviousAmount = false;
			}

			return new Price(netPrice, grossPrice, taxDetails, false) { CalculateFromPreviousAmount = calculateFromPreviousAmount };
		}

		/// <summary>
		/// Calculate the price object based on a net value.
		/// </summary>
		/// <param name="netPrice">The total value without taxes</param>
		/// <param name="taxModel">The tax model to apply.</param>
		/// <param name="timestamp">Timestamp used internally to look for valid tax rates.</param>
		/// <param name="countryCode">Country code used internally to look for valid tax rates.</param>
		/// <param name="ignoreCalculatedFromPreviousAmount">Overwrite calculation setting.</param>
		/// <param name="quantityNumber">Quantity number for fixed tax calculation.</param>
		/// <returns>The price object ready for printing and storing.</returns>
		public static Price GetPriceFromNetAmountForNetPrices(Money netPrice, TaxModel taxModel, DateTime timestamp, CountryCode? countryCode, bool ignoreCalculatedFromPreviousAmount = false, decimal quantityNumber = 1.0m)
		{
			if (netPrice == Money.Zero)
			{
				return Price.Zero;
			}

			if (netPrice.Currency == Currency.None)
			{
				throw new ArgumentOutOfRangeException("netPrice", "Currency.None is no valid currency.");
			}

			Money grossPrice = netPrice;

			List<TaxDetail> taxDetails = null;
			bool? calculateFromPreviousAmount = null;

			List<Tax> sortedTaxes = taxModel != null ? taxModel.SortedTaxes : null;
			if (sortedTaxes != null)
			{
				taxDetails = new List<TaxDetail>();
				int index = 0;

				foreach (Tax tax in sortedTaxes)
				{
					TaxRate taxRate = tax.GetBestMatchingTaxRate(timestamp, countryCode);

					if (taxRate != null)
					{
						decimal taxAmount = 0.0m;
						decimal? taxPercentage = null;
						switch (taxRate.Type)
						{
							case TaxRateType.Percentage:
								taxPercentage = taxRate.Amount;
								if (taxPercentage.HasValue && taxPercentage.Value != 0.0m)
								{
									// With CalculateFromPreviousAmount each percentage applies to
									// the gross so far, compounding. Example: net 100, 10% then 5%
									// gives 10 then 5.50, gross 115.50; otherwise 10 and 5, gross
									// 115.
									taxAmount = (taxModel.CalculateFromPreviousAmount ? grossPrice.Amount : netPrice.Amount) * taxPercentage.Value / 100.0m;
								}
								break;

							case TaxRateType.Fixed:
								// Checks the gross accumulated so far, which has the net's sign
								// unless earlier taxes changed it.
								decimal sign = (grossPrice.Amount < 0.0m) ? -1 : 1;
								taxAmount = taxRate.Amount * sign * quantityNumber;
								break;
						}

						Money money = CreateRoundedTax(taxAmount, netPrice.Currency);
						grossPrice += money;

						// Taxes that round to zero are left out of the details, and indexes stay
						// contiguous.
						if (money.Amount != 0.0m)
						{
							TaxDetail taxDetail = new TaxDetail(money, index++);
							taxDetail.TaxRatePercentage = taxPercentage;
							taxDetail.TaxShortName = tax.ShortName;

							taxDetails.Add(taxDetail);
						}
					}
				}

				if (taxDetails != null && taxDetails.Count > 0 && ignoreCalculatedFromPreviousAmount == false)
				{
					calculateFromPreviousAmount = taxModel.CalculateFromPreviousAmount;
				}
			}

			// The last argument is true here and false in the gross-based methods, marking which
			// side the price was computed from.
			return new Price(netPrice, grossPrice, taxDetails, true) { CalculateFromPreviousAmount = calculateFromPreviousAmount };
		}

		#endregion

		#region private methods

		/// <summary>
		/// Create a rounded money object containing the tax amount
		/// </summary>
		/// <param name="taxAmount">Tax amount.</param>
		/// <param name="currency">Currency.</param>
		/// <returns>Rounded money object containing the tax amount.</returns>
		private static Money CreateRoundedTax(decimal taxAmount, Currency currency)
		{
			if (currency == null)
			{
				throw new ArgumentNullException("currency");
			}
			// One unit of the currency's smallest digit, e.g. 2 decimal digits gives 0.01.
			decimal roundingAmount = decimal.One / (decimal)Math.Pow(10.0d, currency.DecimalDigits);

			return new Money(taxAmount, currency).Round(roundingAmount);
		}

		#endregion
	}
}
