using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
	/// <summary>
	/// Results in one possible offer price calculation.
	/// </summary>
	public class CalculatedOffer
	{
		private Price _offerPrice;
		private Rule _offerRule;
		
		/// <summary>
		/// Price of the offer.
		/// </summary>
		public Price OfferPrice
		{
			get
			{
				return _offerPrice;
			}
		}

		/// <summary>
		/// Rule of the offer.
		/// </summary>
		public Rule OfferRule
		{
			get
			{
				return _offerRule;
			}
		}
		
		/// <summary>
		/// Constructor for this class.
		/// </summary>
		/// <param name="offerPrice">Price of the offer.</param>
		/// <param name="offerRule">Rule of the offer.</param>
		public CalculatedOffer(Price offerPrice, Rule offerRule)
		{
			// Neither argument is checked, so both the price and the rule may be null.
			_offerPrice = offerPrice;
			_offerRule = offerRule;
		}
	}
}
