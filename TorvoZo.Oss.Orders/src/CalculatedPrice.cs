using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
	/// <summary>
	/// Contains the results of the price calculation.
	/// </summary>
	public class CalculatedPrice
	{
		private Price _basePrice;
		private Price _bestPrice;
		private Rule _bestPriceRule;
		private Quantity _calculatedDuration;
		/// <summary>
		/// Offers and attributes start empty and are filled through the returned lists after
		/// construction.
		/// </summary>
		private List<CalculatedOffer> _calculatedOffers = new List<CalculatedOffer>();
		private List<AttributeInstance> _attributes = new List<AttributeInstance>();

		/// <summary>
		/// The base price found in the inventory.
		/// </summary>
		public Price BasePrice
		{
			get
			{
				return _basePrice;
			}
		}

		/// <summary>
		/// The winning price among the effective offers.
		/// </summary>
		public Price BestPrice
		{
			get
			{
				return _bestPrice;
			}
		}

		/// <summary>
		/// The rule that generated the best price.
		/// </summary>
		public Rule BestPriceRule
		{
			get
			{
				return _bestPriceRule;
			}
			// Settable unlike the prices, so the winning rule can be attached after the prices are
			// known.
			set
			{
				_bestPriceRule = value;
			}
		}

		/// <summary>
		/// The calculated duration for a product if there scaling is applied by PriceScaleValue#Time.
		/// </summary>
		public Quantity CalculatedDuration
		{
			get
			{
				return _calculatedDuration;
			}
			set
			{
				_calculatedDuration = value;
			}
		}

		/// <summary>
		/// Offers calculated for the order item.
		/// </summary>
		public IList<CalculatedOffer> CalculatedOffers
		{
			get
			{
				return _calculatedOffers;
			}
		}

		/// <summary>
		/// Attributes produced by overriding or transforming a price attribute.
		/// </summary>
		public IList<AttributeInstance> Attributes
		{
			get
			{
				return _attributes;
			}
		}

		/// <summary>
		/// Constructor for this class.
		/// </summary>
		/// <param name="basePrice">The base product price.</param>
		/// <param name="bestPrice">The best price among all offers.</param>
		public CalculatedPrice(Price basePrice, Price bestPrice)
		{
			// Neither price is checked; base and best price may be null or equal.
			_basePrice = basePrice;
			_bestPrice = bestPrice;
		}
	}
}
