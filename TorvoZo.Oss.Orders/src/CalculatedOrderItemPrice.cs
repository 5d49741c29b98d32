using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
	/// <summary>
	/// Contains the calculated prices for an order item.
	/// </summary>
	public class CalculatedOrderItemPrice
	{
		private Guid _id;
		private Price _cumulatedPrice;
		private CalculatedPrice _orderItemPrice;
		/// <summary>
		/// Child prices nest recursively, so a package item can itself carry additional products
		/// and package items.
		/// </summary>
		private List<CalculatedOrderItemPrice> _additionalProductPrices = new List<CalculatedOrderItemPrice>();
		private List<CalculatedOrderItemPrice> _packageItemPrices = new List<CalculatedOrderItemPrice>();
		/// <summary>
		/// Unsigned, so a quantity can never be negative; zero is accepted.
		/// </summary>
		private ulong _quantity;

		/// <summary>
		/// The id for the order item within the order for which the calculation was carried out.
		/// </summary>
		public Guid Id
		{
			get
			{
				return _id;
			}
			// Id is the only settable scalar; prices and quantity are fixed at construction.
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// The cumulated price for this order item including the forwarded prices of additional products and package items.
		/// </summary>
		public Price CumulatedPrice
		{
			get
			{
				return _cumulatedPrice;
			}
		}

		/// <summary>
		/// The price of the order item.
		/// </summary>
		public CalculatedPrice OrderItemPrice
		{
			get
			{
				return _orderItemPrice;
			}
		}

		/// <summary>
		/// The quantity of the order item for which the price was calculated.
		/// </summary>
		public ulong Quantity
		{
			get
			{
				return _quantity;
			}
		}

		/// <summary>
		/// The calculated prices for the additional products.
		/// </summary>
		public IList<CalculatedOrderItemPrice> AdditionalProductPrices
		{
			// Returns the live list, so callers add child prices directly rather than through a
			// setter.
			get
			{
				return _additionalProductPrices;
			}
		}

		/// <summary>
		/// The calculated prices for the package items.
		/// </summary>
		public IList<CalculatedOrderItemPrice> PackageItemPrices
		{
			get
			{
				return _packageItemPrices;
			}
		}

		/// <summary>
		/// Constructor for this class.
		/// </summary>
		/// <param name="orderItemPrice">The price of the order item.</param>
		/// <param name="cumulatedPrice">The cumulated price for this order item including the forwarded prices of additional products and package items.</param>
		/// <param name="quantity">The quantity of the order item for which the price was calculated.</param>
		public CalculatedOrderItemPrice(CalculatedPrice orderItemPrice, Price cumulatedPrice, ulong quantity)
		{
			// Only the item price is required; the cumulated price may be null and quantity may be
			// zero.
			if (orderItemPrice == null)
			{
				throw new ArgumentNullException("orderItemPrice");
			}

			_orderItemPrice = orderItemPrice;
			_cumulatedPrice = cumulatedPrice;
			_quantity = quantity;
		}
	}
}
