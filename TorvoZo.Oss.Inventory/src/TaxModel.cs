using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Represents a Tax Model.
	/// </summary>
	[Serializable]
	public class TaxModel
	{
		#region attributes

		private List<Tax> _taxes = new List<Tax>();
		/// <summary>
		/// Maps tax ShortName to sort order; every tax in the model needs an entry, or sorting
		/// throws.
		/// </summary>
		private IDictionary<string, uint> _taxSortOrderDictionary = new Dictionary<string, uint>();

		#endregion

		#region properties

		/// <summary>
		/// The short name of the tax model.
		/// </summary>
		public string ShortName
		{
			get; private set;
		}

		/// <summary>
		/// Gets the calc from previous amount flag.
		/// </summary>
		public bool CalculateFromPreviousAmount
		{
			get; private set;
		}

		/// <summary>
		/// Defines if the tax model is active or not.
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
		/// List of Taxes in an unsorted order.
		/// </summary>
		public IList<Tax> Taxes
		{
			get { return _taxes; }
		}

		/// <summary>
		/// Gets a collection of taxes sorted by the sort order of the tax model.
		/// </summary>
		public List<Tax> SortedTaxes
		{
			get
			{
				List<Tax> sortedTaxes = new List<Tax>();
				// A fresh copy sorted on each call, so callers can change it without touching the
				// model, but it costs a sort every read.
				sortedTaxes.AddRange(_taxes);

				// List.Sort is not stable, so taxes with equal sort order may come out in any
				// order.
				sortedTaxes.Sort(CompareTaxBySortOrder);

				return sortedTaxes;
			}
			private set
			{
				// A null value keeps the current list.
				if (value != null) _taxes = value;
			}
		}

		#endregion

		#region constructors

		public TaxModel(string shortName, bool calculateFromPreviousAmount, bool active, List<Tax> taxes = null, IDictionary<string, uint> taxesSortOrderDictionary = null)
		{
			// A tax list needs its sort order map, since SortedTaxes looks up every tax by short
			// name.
			if (taxes != null && taxesSortOrderDictionary == null)
			{
				throw new ArgumentNullException("taxesSortOrderDictionary", "TaxesSortOrderDictionary must be defined for taxes!");
			}

			ShortName = shortName;
			CalculateFromPreviousAmount = calculateFromPreviousAmount;
			Active = active;
			if (taxes != null)
			{
				_taxes = taxes;
			}
			if (taxesSortOrderDictionary != null)
			{
				_taxSortOrderDictionary = taxesSortOrderDictionary;
			}
		}


		private TaxModel()
		{ }

		#endregion

		#region methods

		/// <summary>
		/// Retrieves the sort order for the tax by looking up its short name
		/// in the sort order dictionary of the tax model.
		/// </summary>
		/// <param name="tax">Tax object to get order for.</param>
		/// <returns>Sort order.</returns>
		public uint GetSortOrderForTax(Tax tax)
		{
			if (tax == null)
			{
				throw new ArgumentNullException("tax");
			}

			if (_taxSortOrderDictionary.ContainsKey(tax.ShortName))
			{
				return _taxSortOrderDictionary[tax.ShortName];
			}
			else
			{
				// Raised for a tax missing from the map; a null ShortName makes the dictionary
				// lookup throw ArgumentNullException first.
				throw new InvalidOperationException(string.Format("TaxModel.GetSortOrderForTax(): Tax with short name '{0}'not found in tax model.", tax.ShortName));
			}
		}

		/// <summary>
		/// Retrieve the first tax rate (according to the taxes sort order) that best matches the given timestamp and country code.
		/// </summary>
		/// <param name="timestamp">Point in time the tax rate must be valid for.</param>
		/// <param name="countryCode">Country for which the TaxRate must be valid for.</param>
		public TaxRate GetFirstBestMatchingTaxRate(DateTime timestamp, CountryCode? countryCode)
		{
			TaxRate taxRate = null;

			List<Tax> sortedTaxes = this.SortedTaxes;

			//Iterate over all taxes (first sorted by sortnumber, first tax that contains a matchhing tax rate gets returned)
			foreach (Tax tax in sortedTaxes)
			{
				// Returns the rate of the first tax in sort order that has any match; later taxes
				// are not compared.
				taxRate = tax.GetBestMatchingTaxRate(timestamp, countryCode);
				if (taxRate != null)
				{
					break;
				}
			}

			return taxRate;
		}

		/// <summary>
		/// Retrieves all the fiscal ids that are beeing used to calculate the price based on
		/// the rules of the tax_model.
		/// </summary>
		/// <param name="timestamp">DateTime stamp to be used.</param>
		/// <param name="countryCode">CountyCode to be used.</param>
		/// <returns>Fiscal id if available.</returns>
		public string GetFiscalTaxId(DateTime timestamp, CountryCode? countryCode)
		{
			string fiscalTaxId = null;

			List<Tax> sortedTaxes = this.SortedTaxes;
			foreach (Tax tax in sortedTaxes)
			{
				string taxIdentifier = tax.GetFiscalTaxId(timestamp, countryCode);
				if (!string.IsNullOrEmpty(taxIdentifier))
				{
					// Fiscal ids are joined in sort order with no separator; the result is null
					// when no tax has one.
					fiscalTaxId += taxIdentifier;
				}
			}

			return fiscalTaxId;
		}

		private int CompareTaxBySortOrder(Tax tax1, Tax tax2)
		{
			if (tax1 == null)
			{
				throw new ArgumentNullException("tax1");
			}
			if (tax2 == null)
			{
				throw new ArgumentNullException("tax2");
			}
			// Any tax missing from the sort order map makes the sort, and so SortedTaxes, throw.
			return this.GetSortOrderForTax(tax1).CompareTo(this.GetSortOrderForTax(tax2));
		}

		#endregion
	}
}
