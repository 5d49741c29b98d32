using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.OrderServices.Proxy;
using TorvoZo.Common.Financial;
using Order = TorvoZo.Oss.Orders.Order;
using OrderItem = TorvoZo.Oss.Orders.OrderItem;
using PackageOrderItem = TorvoZo.Oss.Orders.PackageOrderItem;
using TicketOrderItem = TorvoZo.Oss.Orders.TicketOrderItem;
using Price = TorvoZo.Oss.Common.Price;

namespace TorvoZo.Oss.OrderServices
{
    public class DynamicOrderPriceCalculator : IOrderItemPriceCalculator, IDynamicPriceCalculator
	{
		#region Private properties
		private TorvozoSalesServiceInterfaceClient _salesWebService;
        private string _languageCode;
		private string _promotionCode;
		private IDictionary<Guid, CatalogContext> _catalogDictionary = new Dictionary<Guid, CatalogContext>();
		#endregion Private properties
        #region Properties
		/// <summary>
		/// The sales web service for the calculator.
		/// </summary>
		public TorvozoSalesServiceInterfaceClient SalesWebService
		{
			get { return _salesWebService; }
		}
		
		/// <summary>
		/// Adds a catalog context to the dynamic order price calculator.
		/// Given catalog items and operators will be used in the R-sales
		/// context of the pricing engine.
		/// </summary>
		/// <param name="catalogId">The id of the catalog.</param>
		/// <param name="catalog">The catalog context.</param>
		public void AddCatalogContext(Guid catalogId, CatalogContext catalog)
		{
			if (catalog == null) throw new ArgumentNullException("catalog");
			
			if (_catalogDictionary.ContainsKey(catalogId))
			{
				_catalogDictionary[catalogId] = catalog;
			}
			else
			{
				_catalogDictionary.Add(catalogId, catalog);
			}
		}
		
		/// <summary>
		/// Removes the given catalog context from the context list of the dynamic order price calculator.
		/// Given catalog items and operators will be no longer used for rule evaluation in the R-sales
		/// context of the pricing engine.
		/// </summary>
		/// <param name="catalogId">The id of the catalog.</param>
		public void RemoveCatalogContext(Guid catalogId)
		{
			if (_catalogDictionary.ContainsKey(catalogId))
			{
				_catalogDictionary.Remove(catalogId);
			}
		}
		
		/// <summary>
		/// The language code for the calculator.
		/// </summary>
		public string LanguageCode
		{
            get { return _languageCode; }
		}
		
		/// <summary>
		/// The promotion code for the calculator.
		/// </summary>
		public string PromotionCode
		{
			get { return _promotionCode; }
			set { _promotionCode = value; }
		}
		#endregion Properties
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicOrderPriceCalculator"/> class.
        /// </summary>
        /// <param name="salesWebService">The sales web service for price calculations.</param>
        /// <param name="languageCode">The language code for the item names in the calculations.</param>
        /// <param name="promotionCode">The promotion code for the price calculations.</param>
        public DynamicOrderPriceCalculator(
            TorvozoSalesServiceInterfaceClient salesWebService,
            string languageCode,
			string promotionCode)
        {
            if (salesWebService == null) throw new ArgumentNullException("salesWebService");

            _salesWebService = salesWebService;
            _languageCode = languageCode;
            _promotionCode = promotionCode;
        }
        #endregion Construction
        #region IOrderItemPriceCalculator implementation
        /// <summary>
        /// Calculates the unit price of a product in order item.
        /// </summary>
        /// <param name="productId">Id of the product in the order item.</param>
        /// <param name="dateTime">The time of the price calculation/pricing action.</param>
        /// <param name="validityStart">The validty start of the product behind the order item.</param>
        /// <param name="quantity">Quantity of the order item.</param>
        /// <param name="valueQuantity">Value quantity of the order item (relevant e.g. for order item of type Ticket).</param>
        /// <param name="parentProductId">Parent product in a structure.</param>
        /// <param name="packageProductId">Package product in a structure.</param>
        /// <param name="consumerCategory">The consumer category related to the order item.</param>
        /// <param name="priceCategory">The price category (article category) related to the order item.</param>
        /// <param name="attributes">The object attributes of the order item for additional pricing info.</param>
        /// <param name="depotTicket">True if the order item will be or has been printed at a vending machine.</param>
        /// <param name="contactId">Id of the contact who has ordered the item.</param>
        /// <param name="netPrices">True if the item prices are net prices, otherwise(false) the prices are gross prices.</param>
        /// <param name="foreignCurrencyIndex">Foreign currency index for pricing in other currency than the default currency of the customer.</param>
        /// <param name="countryCode">The country code where the prices should be valid.</param>
        /// <param name="catalogId">Id of the catalog with pricing information.</param>
        /// <returns>UnitPriceCalculation object containing the information about all prices for the given product.</returns>
        /// <remarks>
		/// This method has not been implemented for this calculator class.
		/// </remarks>
        public UnitPriceCalculation GetUnitPrice(
			Guid productId,
			DateTime dateTime,
			DateTime validityStart,
			Quantity quantity,
			Quantity valueQuantity,
			Guid parentProductId,
			Guid packageProductId,
            Category consumerCategory,
            Category priceCategory,
			ObjectAttributesCollection attributes,
			bool depotTicket,
			Guid contactId,
			bool netPrices,
			ulong? foreignCurrencyIndex,
            CountryCode? countryCode,
            Guid? catalogId = null)
			
        {
            return null;
        }
        
        /// <summary>
        /// Calculates the unit price of a product in order item for the given currency.
        /// </summary>
        /// <param name="productId">Id of the product in the order item.</param>
        /// <param name="dateTime">The time of the price calculation/pricing action.</param>
        /// <param name="validityStart">The validty start of the product behind the order item.</param>
        /// <param name="quantity">Quantity of the order item.</param>
        /// <param name="valueQuantity">Value quantity of the order item (relevant e.g. for order item of type Ticket).</param>
        /// <param name="parentProductId">Parent product in a structure.</param>
        /// <param name="packageProductId">Package product in a structure.</param>
        /// <param name="consumerCategory">The consumer category related to the order item.</param>
        /// <param name="priceCategory">The price category (article category) related to the order item.</param>
        /// <param name="attributes">The object attributes of the order item for additional pricing info.</param>
        /// <param name="depotTicket">True if the order item will be or has been printed at a vending machine.</param>
        /// <param name="contactId">Id of the contact who has ordered the item.</param>
        /// <param name="netPrices">True if the item prices are net prices, otherwise(false) the prices are gross prices.</param>
        /// <param name="currency">Currency for pricing in other currency than the default currency of the customer.</param>
        /// <param name="countryCode">The country code where the prices should be valid.</param>
        /// <param name="catalogId">Id of the catalog with pricing information.</param>
        /// <returns>UnitPriceCalculation object containing the information about all prices for the given product.</returns>
        /// <remarks>
		/// This method has not been implemented for this calculator class.
		/// </remarks>
        public UnitPriceCalculation GetUnitPriceForCurrency(Guid productId,
            DateTime dateTime,
			DateTime validityStart,
			Quantity quantity,
			Quantity valueQuantity,
            Guid parentProductId,
            Guid packageProductId,
            Category consumerCategory,
            Category priceCategory,
            ObjectAttributesCollection attributes,
            bool depotTicket,
            Guid contactId,
            bool netPrices,
            Currency currency,
            CountryCode? countryCode,
            Guid? catalogId = null)
        {
            return null;
        }
        
        /// <summary>
        /// Dynamic pricing with the OSS backend.
        /// </summary>
        public bool DynamicPricing
        {
            get { return true; }
        }
        
        /// <summary>
        /// Gets the list of catalog ids containing the product for the order item.
        /// </summary>
        /// <param name="productId">Id of the product in the order item.</param>
        /// <returns>All catalog ids containing the product for the order item.</returns>
        /// <remarks>
		/// This method has not been implemented for this calculator class.
		/// </remarks>
        public IList<Guid> GetCatalogIdsForProduct(Guid productId)
        {
            return new List<Guid>();
        }
        #endregion IOrderItemPriceCalculator implementation

        #region IDynamicPriceCalculator implementation
		/// <summary>
		/// Calculates all order items prices in the order.
		/// Updates the given order including unit prices and exemption flags.
		/// </summary>
		/// <param name="order">The order with order items to update.</param>
		/// <param name="promotionCode">The promotion code for the price calculations.</param>
		/// <param name="countryCode">Country code of an alternative taxation.</param>
		/// <returns>The given order with updated order item unit prices and possibly exemption flags.</returns>
		public Order CalculateOrderPrice(Order order, string promotionCode, CountryCode? countryCode)
		{
            if (order == null) throw new ArgumentNullException("order");
			
			// An empty or null argument falls back to the promotion code given at construction, so
			// a caller can override it per call without changing the calculator.
			string tmpPromotionCode = string.IsNullOrEmpty(promotionCode) ? _promotionCode : promotionCode;
			
			// Backup created ids to be able to remove them before saving the order.
			Hashtable createdIdsBackup = new Hashtable();
			foreach (OrderItem orderItem in order.OrderItems)
			{
				// The backend matches its results to items by id, so every item, package part and
				// sub-item without an id gets a fresh Guid first. Each one is recorded so it can
				// be cleared again before the order is saved.
				CheckModifyOrderItemId(orderItem, true, createdIdsBackup);
			}
			
			// Request price calculation results from the backend.
			CalculatedOrderItemPriceList orderItemPrices = OrderService.CalculateOrderPrice(_salesWebService, order, tmpPromotionCode,
				_catalogDictionary.Values, _languageCode, countryCode);
			
			// Update the prices for all order items in the given order.
			foreach (CalculatedOrderItemPrice orderItemPrice in orderItemPrices.OrderItemPrices)
			{
				// Only top-level items are searched here. Results for package parts and additional
				// products are reached by recursing from their parent in
				// ModifyOrderItemUnitPrices.
				OrderItem orderItem = GetOrderItemForId(order, orderItemPrice.Id);
				// A result with no matching top-level item is ignored, as is an item that opts out
				// of price calculation.
				if (orderItem != null && !orderItem.SkipForPriceCalculation())
				{
					ModifyOrderItemUnitPrices(orderItemPrice, orderItem, order.Date, countryCode);
				}
			}
			
			// Clean-up the order item ids.
			foreach (OrderItem orderItem in order.OrderItems)
			{
				// This reverses the id assignment. An item that already had an id before the call
				// keeps it, because only ids recorded in the backup are reset to Guid.Empty.
				CheckModifyOrderItemId(orderItem, false, createdIdsBackup);
			}
			
			// Return the modified order.
			return order;
		}
		
		private OrderItem GetOrderItemForId(Order order, Guid orderItemId)
		{
			if (order == null) throw new ArgumentNullException("order");
            // Guid.Empty marks an item with no id yet, so it can never be a valid search key.
            if (orderItemId.Equals(Guid.Empty)) throw new ArgumentNullException("orderItemId");

			foreach (OrderItem orderItem in order.OrderItems)
			{
				if (orderItem.Id.Equals(orderItemId))
				{
					return orderItem;
				}
			}
			
			return null;
		}

		/// <summary>
		/// Depth-first search covering the item itself, then its sub-items, then the parts of a
		/// package. The first match wins.
		/// </summary>
		private OrderItem GetOrderItemForId(OrderItem orderItem, Guid orderItemId)
		{
			if (orderItem == null) throw new ArgumentNullException("orderItem");
            if (orderItemId.Equals(Guid.Empty)) throw new ArgumentNullException("orderItemId");

			if (orderItem.Id.Equals(orderItemId))
			{
				return orderItem;
			}
			
			foreach (OrderItem subOrderItem in orderItem.OrderItems)
			{
				OrderItem oi = GetOrderItemForId(subOrderItem, orderItemId);
				if (oi != null)
				{
					return oi;
				}
			}
			
			if (orderItem is PackageOrderItem)
			{
				foreach (OrderItem subOrderItem in (orderItem as PackageOrderItem).PackageOrderItems)
				{
					OrderItem oi = GetOrderItemForId(subOrderItem, orderItemId);
					if (oi != null)
					{
						return oi;
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Flat search of the given sequence only, with no recursion into sub-items. The order
		/// argument is not used.
		/// </summary>
		private OrderItem GetOrderItemForId(Order order, IEnumerable<OrderItem> orderItems, Guid orderItemId)
		{
			if (orderItems == null) throw new ArgumentNullException("orderItems");
            if (orderItemId.Equals(Guid.Empty)) throw new ArgumentNullException("orderItemId");

			foreach (OrderItem orderItem in orderItems)
			{
				if (orderItem.Id.Equals(orderItemId))
				{
					return orderItem;
				}
			}
			
			return null;
		}

		private void ModifyOrderItemUnitPrices(CalculatedOrderItemPrice orderItemPrice, OrderItem orderItem, DateTime timestamp, CountryCode? countryCode)
		{
			if (orderItemPrice == null) throw new ArgumentNullException("orderItemPrice");
			if (orderItem == null) throw new ArgumentNullException("orderItem");
			
			// An item whose result carries package item prices does not get a price of its own.
			// Only its parts are priced, by the loop at the end of this method.
			if (orderItemPrice.PackageItemPrices.Count == 0)
			{
				// Modify the price of the order item.
				Price price = (orderItemPrice.OrderItemPrice.BestPrice != Price.Zero) ? 
					orderItemPrice.OrderItemPrice.BestPrice : orderItemPrice.OrderItemPrice.BasePrice;
				
				// Check for tickets.
				TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
				// Ticket prices are per value unit, so they are scaled by the value quantity. For
				// example, 12 per unit with a value quantity of 5 gives 60. The tax split is then
				// recomputed on that total, keeping only the net or only the gross side depending
				// on the item's NetPrices setting.
				if (ticketOrderItem != null && ticketOrderItem.ValueQuantity != Quantity.Zero)
				{
					price = price * ticketOrderItem.ValueQuantity.Number;
					// Check if the value is net or gross.
					if (orderItem.NetPrices)
					{
						// A missing product means a null tax model is passed to the tax
						// calculator.
						price = TaxCalculator.GetPriceFromNetAmountForNetPrices(price.NetPrice, orderItem.Product != null ? orderItem.Product.TaxModel : null,
							timestamp, countryCode, false, ticketOrderItem.ValueQuantity.Number);
					}
					else
					{
						price = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(price.GrossPrice, orderItem.Product != null ? orderItem.Product.TaxModel : null,
							timestamp, countryCode, false, ticketOrderItem.ValueQuantity.Number);
					}
				}
				orderItem.UnitPrice = price;
				
				// Update the base unit price of the order item.
				if (orderItemPrice.OrderItemPrice.BasePrice != Price.Zero && orderItemPrice.OrderItemPrice.BestPriceRule != null)
				{
					orderItem.BaseUnitPrice = orderItemPrice.OrderItemPrice.BasePrice;
					// Check for tickets.
					if (ticketOrderItem != null && ticketOrderItem.ValueQuantity != Quantity.Zero)
					{
						// The base price goes through the same value-quantity scaling and tax
						// recomputation as the unit price, so the two stay comparable.
						orderItem.BaseUnitPrice = orderItem.BaseUnitPrice * ticketOrderItem.ValueQuantity.Number;
						// Check if the value is net or gross.
						if (orderItem.NetPrices)
						{
							orderItem.BaseUnitPrice = TaxCalculator.GetPriceFromNetAmountForNetPrices(orderItem.BaseUnitPrice.NetPrice, orderItem.Product != null ? orderItem.Product.TaxModel : null,
								timestamp, countryCode, false, ticketOrderItem.ValueQuantity.Number);
						}
						else
						{
							orderItem.BaseUnitPrice = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(orderItem.BaseUnitPrice.GrossPrice, orderItem.Product != null ? orderItem.Product.TaxModel : null,
								timestamp, countryCode, false, ticketOrderItem.ValueQuantity.Number);
						}
					}
				}
				else
				{
					orderItem.BaseUnitPrice = Price.Zero;
				}

				// Update the rule id.
				if (orderItemPrice.OrderItemPrice.BestPriceRule != null)
				{
					orderItem.RuleId = orderItemPrice.OrderItemPrice.BestPriceRule.Id;
				}
				else if (orderItem.RuleId != Guid.Empty)
				{
					orderItem.RuleId = Guid.Empty;
				}
			}
			
			// Update the prices of the product prices.
			foreach (CalculatedOrderItemPrice subOrderItemPrice in orderItemPrice.AdditionalProductPrices)
			{
				OrderItem subOrderItem = GetOrderItemForId(orderItem, subOrderItemPrice.Id);
				if (subOrderItem != null)
				{
					ModifyOrderItemUnitPrices(subOrderItemPrice, subOrderItem, timestamp, countryCode);
				}
			}
			
			// Update the prices of the package item prices.
			foreach (CalculatedOrderItemPrice subOrderItemPrice in orderItemPrice.PackageItemPrices)
			{
				OrderItem subOrderItem = GetOrderItemForId(orderItem, subOrderItemPrice.Id);
				if (subOrderItem != null)
				{
					ModifyOrderItemUnitPrices(subOrderItemPrice, subOrderItem, timestamp, countryCode);
				}
			}
		}

		/// <summary>
		/// Walks the item tree recursively. With setId true, it assigns and records an id for every
		/// item that has none. With setId false, it clears only the ids recorded in createdIds and
		/// removes them from the record. It returns true if any item in the subtree was changed.
		/// </summary>
		private bool CheckModifyOrderItemId(OrderItem orderItem, bool setId, Hashtable createdIds)
		{
			if (orderItem == null) throw new ArgumentNullException("orderItem");
			
			bool modified = false;
			
			if (setId && orderItem.Id == Guid.Empty)
			{
				Guid id = Guid.NewGuid();
				orderItem.Id = id;
				// Hashtable.Add throws on a duplicate key. A new Guid makes a duplicate
				// practically impossible.
				createdIds.Add(id, id);
				modified = true;
			}
			else if (!setId && createdIds.ContainsKey(orderItem.Id))
			{
				createdIds.Remove(orderItem.Id);
				orderItem.Id = Guid.Empty;
				modified = true;
			}
			
			if (orderItem is PackageOrderItem)
			{
				foreach (OrderItem subOrderItem in (orderItem as PackageOrderItem).PackageOrderItems)
				{
					// Every child is always visited. The modified flag only accumulates the result
					// and never stops the walk.
					if (CheckModifyOrderItemId(subOrderItem, setId, createdIds) && !modified)
					{
						modified = true;
					}
				}
			}
			
			foreach (OrderItem subOrderItem in orderItem.OrderItems)
			{
				if (CheckModifyOrderItemId(subOrderItem, setId, createdIds) && !modified)
				{
					modified = true;
				}
			}
			
			return modified;
		}
		#endregion IDynamicPriceCalculator implementation
	}
}
