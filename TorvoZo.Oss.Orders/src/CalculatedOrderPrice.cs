using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Orders
{
	/// <summary>
	/// Contains the results of the price calculation for an order.
	/// </summary>
	public class CalculatedOrderPrice
	{
		private Price _cumulatedPrice;
		/// <summary>
		/// Starts empty and is filled by callers through the returned list; the cumulated price is
		/// not recomputed from it.
		/// </summary>
		private List<CalculatedOrderItemPrice> _orderItemPrices = new List<CalculatedOrderItemPrice>();

		/// <summary>
		/// The price of all order items in this order.
		/// </summary>
		public Price CumulatedPrice
		{
			get
			{
				return _cumulatedPrice;
			}
		}

		/// <summary>
		/// Prices of the order item that form the total order price.
		/// </summary>
		public IList<CalculatedOrderItemPrice> OrderItemPrices
		{
			get
			{
				return _orderItemPrices;
			}
		}

		/// <summary>
		/// Constructor for this class.
		/// </summary>
		/// <param name="cumulatedPrice">The price of all order items in this order.</param>
		public CalculatedOrderPrice(Price cumulatedPrice)
		{
			// Not checked for null, so an order price may lack a total.
			_cumulatedPrice = cumulatedPrice;
		}
	}
}
