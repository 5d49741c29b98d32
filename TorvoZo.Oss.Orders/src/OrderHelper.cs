/*
 * Builds a replacement order that keeps only the produced parts of an order, where a ticket counts
 * as produced when its assigned ticket item has a non-null Identification. An entry method scans
 * every ticket of the order, returns the order itself when every ticket is identified, and
 * otherwise copies the order header into a new Order. Each order item then either passes through
 * as a clone or goes to the recursive private builder, which flattens packages, shrinks ticket
 * items to their identified tickets and scales cloned quantities by the enclosing quantities. Two
 * predicates classify an item as fully produced or fully unproduced. If any item can't be rebuilt,
 * or if adding an item or pricing fails, the entry methods return null, and the out flags show
 * what the scan found.
 */
namespace TorvoZo.Oss.Orders
{
	using System;
	using TorvoZo.Common.Trace;
	using TorvoZo.Oss.Common.Attributes;
	using TorvoZo.Oss.Inventory;

	/// <summary>
	/// Holds only static methods and no fields, so calls share no state and each works only on the
	/// order passed in.
	/// </summary>
	public class OrderHelper
	{
		/// <summary>
		/// Returns the passed order unchanged when nothing is missing, a new priced order holding
		/// only produced parts when a correction succeeds, and null otherwise. The calculator
		/// argument takes precedence over the order's own calculator. isEmpty can also become true
		/// late, when the rebuilt order ends up with no items.
		/// </summary>
		public static Order CreateOrderFromIncompleteProduction(Order order, IOrderItemPriceCalculator orderItemPriceCalculator,  out bool isComplete, out bool isEmpty)
		{
			if (order == null)
			{
				throw new ArgumentException(nameof(order));
			}

			Trace.Write("Order.CreateOrderFromIncompleteProduction() entered", System.Diagnostics.TraceLevel.Verbose, "Order", "OSS");

			// Both flags start true and the scan clears them: one unidentified ticket clears
			// isComplete, one identified ticket clears isEmpty. With no assigned tickets at all
			// both stay true, and the isComplete check wins, so the original order comes back.
			// Example: three tickets, two identified, gives false and false, and the correction
			// goes ahead.
			isComplete = true;
			isEmpty = true;

			#region Check: ist Order vollständig u. unvollständig

			// The scan has no early exit because each flag needs the whole set of tickets;
			// stopping at the first unidentified ticket could leave isEmpty wrongly true.
			foreach (TicketItemBase ti in order.TotalTicketItems)
			{
				foreach (TicketItem assignedTi in ti.AssignedTicketItems)
				{
					if (assignedTi.Identification == null) 
					{
						isComplete = false;
					}
					else
					{
						isEmpty = false;
					}
				}		
			}

			if (isComplete)
			{
				Trace.Write("Order.CreateOrderFromIncompleteProduction() - order is complete, original order returned", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				return order;
			}

			// Reached only when at least one ticket exists and none is identified, so there is
			// nothing produced to keep.
			if (isEmpty)
			{
				Trace.Write("Order.CreateOrderFromIncompleteProduction() - order is empty, no correction necessary", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				return null;
			}

			#endregion

			Order correctedOrder = null;
			// When neither calculator is available, null is returned with isComplete and isEmpty
			// both false.
			if (orderItemPriceCalculator != null)
			{
				correctedOrder = new Order(order.Date, order.Country, orderItemPriceCalculator);
			}
			else if (order.OrderItemPriceCalculator != null)
			{
				correctedOrder = new Order(order.Date, order.Country, order.OrderItemPriceCalculator);
			}
			else
			{
				return null;
			}
			// Header values are assigned as they stand, while the Seller and each attribute are
			// passed through their Clone methods instead.
			correctedOrder.Id = order.Id;
			correctedOrder.Compressed = order.Compressed;
			correctedOrder.ConfirmationNumber = order.ConfirmationNumber;
			correctedOrder.ContactId = order.ContactId;
			correctedOrder.ContractId = order.ContractId;
			correctedOrder.IsCreatedAsReservation = order.IsCreatedAsReservation;
			correctedOrder.PaymentTransactionCode = order.PaymentTransactionCode;
			correctedOrder.VoucherNumber = order.VoucherNumber;
			correctedOrder.DeliveryMode = order.DeliveryMode;
			correctedOrder.TaxJurisdiction = order.TaxJurisdiction;
			correctedOrder.IssueOnSameTicket = order.IssueOnSameTicket;
			correctedOrder.ShiftId = order.ShiftId;
			correctedOrder.IsPendingOrder = order.IsPendingOrder;

			if (order.Seller != null)
			{
				correctedOrder.Seller = (Seller)order.Seller.Clone();
			}

			//Attribute
			foreach (AttributeInstance ai in order.Attributes)
			{
				correctedOrder.Attributes.Add((AttributeInstance)ai.Clone());
			}

			// Each item takes one of three paths. A fully produced item is cloned whole. A partly
			// produced item goes to the builder with a multiplier of 1. A fully unproduced item
			// leaves the new collection empty and is dropped. An item with no tickets passes the
			// produced check first, so it is kept.
			foreach (OrderItem orderItem in order.OrderItems)
			{
				OrderItemCollection correctedOrderItemCollection = new OrderItemCollection();

				if (IsCompletelyProduced(orderItem))
				{
					correctedOrderItemCollection.Add(orderItem.Clone());
				}
				else if (!IsCompletelyUnproduced(orderItem))
				{
					correctedOrderItemCollection = CreateOrderItemsFromIncompleteProduction(orderItem,1);
				}
				
				// Only the builder can yield null here, and a single item that can't be rebuilt
				// voids the whole correction.
				if (correctedOrderItemCollection == null)
				{
					Trace.Write("Order.CreateOrderFromIncompleteProduction() - no order item created possible, return null", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
					return null;
				}

				// Any exception from AddOrderItem is swallowed and turned into a null result;
				// items already added are lost with the discarded correctedOrder.
				try
				{
					foreach (OrderItem orderItem2 in correctedOrderItemCollection)
					{
						//Price is temporarily calculated, if no position thered and quantity error
						// these objekt is discarded
						correctedOrder.AddOrderItem(orderItem2);
					}
				}
				catch 
				{
					Trace.Write("Order.CreateOrderFromIncompleteProduction() - could not add order item", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
					return null;
				}
			}

			// This happens when every item was dropped or the builder returned only empty
			// collections. isEmpty is then forced true even though the scan found identified
			// tickets.
			if (correctedOrder.OrderItemsCount == 0) 
			{
				Trace.Write("Order.CreateOrderFromIncompleteProduction() - corrected order does not contain any order items, no correction done!", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				isEmpty = true;
				return null;
			}

			try
			{
				// The order is priced with the date and country that were passed to its
				// constructor from the original order; any exception makes the method return null.
				correctedOrder.CalculatePrice(correctedOrder.Date, correctedOrder.Country);
			}
			catch (Exception Exp) 
			{
				Trace.WriteException("Order.CreateOrderFromIncompleteProduction() failed - price calculation for corrected order failed", Exp, "Order", "OSS");
				return null;
			}

			Trace.Write("Order.CreateOrderFromIncompleteProduction() finished - order corrected, new order price=" + correctedOrder.Price, System.Diagnostics.TraceLevel.Verbose, "Order", "OSS");

			return correctedOrder;
		}
		/// <summary>
		/// Same contract as the method above, with these differences: isEmpty starts false and only
		/// becomes true when the rebuilt order has no items, the scan stops at the first
		/// unidentified ticket, an order with no identified tickets is not returned early, and
		/// every item goes through the builder.
		/// </summary>
		public static Order CreateOrderFromIncompleteProductionOld(Order order, IOrderItemPriceCalculator orderItemPriceCalculator,  out bool isComplete, out bool isEmpty)
		{
			if (order == null)
			{
				throw new ArgumentException(nameof(order));
			}

			Trace.Write("Order.CreateOrderFromIncompleteProduction() entered", System.Diagnostics.TraceLevel.Verbose, "Order", "OSS");

			isComplete = true;
			isEmpty = false;

			#region Check: ist Order vollständig u. unvollständig

			// The two breaks end both loops at the first unidentified ticket, since this variant
			// needs only isComplete.
			foreach (TicketItemBase ti in order.TotalTicketItems)
			{
				foreach (TicketItem assignedTi in ti.AssignedTicketItems)
				{
					if (assignedTi.Identification == null) 
					{
						isComplete = false;
						break;
					}
				}		
				if (!isComplete)
				{
					break;
				}
			}

			if (isComplete)
			{
				Trace.Write("Order.CreateOrderFromIncompleteProduction() - order is complete, original order returned", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				return order;
			}

			#endregion

			Order correctedOrder = null;
			if (orderItemPriceCalculator != null)
			{
				correctedOrder = new Order(order.Date, order.Country, orderItemPriceCalculator);
			}
			else if (order.OrderItemPriceCalculator != null)
			{
				correctedOrder = new Order(order.Date, order.Country, order.OrderItemPriceCalculator);
			}
			else
			{
				return null;
			}
			correctedOrder.Id = order.Id;
			correctedOrder.Compressed = order.Compressed;
			correctedOrder.ConfirmationNumber = order.ConfirmationNumber;
			correctedOrder.ContactId = order.ContactId;
			correctedOrder.ContractId = order.ContractId;
			correctedOrder.IsCreatedAsReservation = order.IsCreatedAsReservation;
			correctedOrder.PaymentTransactionCode = order.PaymentTransactionCode;
			correctedOrder.VoucherNumber = order.VoucherNumber;
			correctedOrder.DeliveryMode = order.DeliveryMode;
			correctedOrder.TaxJurisdiction = order.TaxJurisdiction;
			correctedOrder.IssueOnSameTicket = order.IssueOnSameTicket;
			correctedOrder.ShiftId = order.ShiftId;
			correctedOrder.IsPendingOrder = order.IsPendingOrder;

			if (order.Seller != null)
			{
				correctedOrder.Seller = (Seller)order.Seller.Clone();
			}

			//Attribute
			foreach (AttributeInstance ai in order.Attributes)
			{
				correctedOrder.Attributes.Add((AttributeInstance)ai.Clone());
			}

			foreach (OrderItem orderItem in order.OrderItems)
			{
				// A fully produced item is cloned inside the builder, and a fully unproduced
				// ticket item reaches the ticket branch, finds no identified tickets and adds
				// nothing. An additional-product-only item returns null there, which voids the
				// whole correction.
				OrderItemCollection correctedOrderItemCollection = CreateOrderItemsFromIncompleteProduction(orderItem,1);
				
				if (correctedOrderItemCollection == null)
				{
					Trace.Write("Order.CreateOrderFromIncompleteProduction() - no order item created possible, return null", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
					return null;
				}

				try
				{
					foreach (OrderItem orderItem2 in correctedOrderItemCollection)
					{
						//Price is temporarily calculated, if no position thered and quantity error
						// these objekt is discarded
						correctedOrder.AddOrderItem(orderItem2);
					}
				}
				catch 
				{
					Trace.Write("Order.CreateOrderFromIncompleteProduction() - could not add order item", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
					return null;
				}
			}

			if (correctedOrder.OrderItemsCount == 0) 
			{
				Trace.Write("Order.CreateOrderFromIncompleteProduction() - corrected order does not contain any order items, no correction done!", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				isEmpty = true;
				return null;
			}

			try
			{
				correctedOrder.CalculatePrice(correctedOrder.Date, correctedOrder.Country);
			}
			catch (Exception Exp) 
			{
				Trace.WriteException("Order.CreateOrderFromIncompleteProduction() failed - price calculation for corrected order failed", Exp, "Order", "OSS");
				return null;
			}

			Trace.Write("Order.CreateOrderFromIncompleteProduction() finished - order corrected, new order price=" + correctedOrder.Price, System.Diagnostics.TraceLevel.Verbose, "Order", "OSS");

			return correctedOrder;
		}

		/// <summary>
		/// Returns the replacement items for one item, or null when it can't be corrected.
		/// totalItemQuantity is the product of the quantities of the enclosing packages or parent
		/// items, and it is 1 at the top level. The method recurses into package children and
		/// additional items and merges their results into one flat collection.
		/// </summary>
		private static OrderItemCollection CreateOrderItemsFromIncompleteProduction (OrderItem orderItem, int totalItemQuantity)
		{
			Trace.Write("Order.CreateOrderItemsFromIncompleteProduction/() - try to correct " + orderItem.ProductName, System.Diagnostics.TraceLevel.Info, "Order", "OSS");

			// When the item is neither a ticket nor a package, only the additional-items section
			// below can add anything.
			TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
			PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
			OrderItemCollection orderItemCol = new OrderItemCollection();

			// A null result here travels up through every recursion level and makes the entry
			// method return null.
			if (orderItem.Product.IsAdditionalProductOnly)
			{
				Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - cannot correct " + orderItem.ProductName + ", is additional product only", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				return null;
			}
			if (IsCompletelyProduced(orderItem))
			{
				Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - orderItem " + orderItem.ProductName + "is complete, clone and add!", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				OrderItem newOrderItem = orderItem.Clone();
				// Example: a child with Number 2 inside a parent of quantity 3 becomes 6. The int
				// cast drops any fraction of Number before multiplying. At a multiplier of 1, the
				// clone keeps its own quantity.
				if (totalItemQuantity > 1)
				{
					newOrderItem.Quantity = new TorvoZo.Oss.Common.Quantity((decimal)((int)orderItem.Quantity.Number * totalItemQuantity), orderItem.Quantity.QuantityUnit);
				}
				orderItemCol.Add(newOrderItem);
				return orderItemCol;
			}

			if (ticketOrderItem != null)
			{
				Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - add ticket items for ticket order item " + ticketOrderItem.ProductName + "," + ticketOrderItem.TicketItemsCount + " Tickets", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
					// The item is rebuilt only when all of TotalTicketItems are its own
					// TicketItems; otherwise the result is null.
					if (ticketOrderItem.TicketItemsCount == ticketOrderItem.TotalTicketItems.Count)
					{
						TicketItemCollection ticketItems = new TicketItemCollection();
						// Only identified assigned tickets are collected, and these same instances
						// go into the new item; unidentified tickets are left out.
						foreach (TicketItemBase orderTicketItem in ticketOrderItem.TicketItems)
						{
							foreach (TicketItem assignedTicketItem in orderTicketItem.AssignedTicketItems)
							{
								if (assignedTicketItem.Identification != null)
								{
									ticketItems.Add(assignedTicketItem);
								}
							}
						}
						// With no identified ticket, no new item is created, but the additional
						// items below are still examined.
						if (ticketItems.Count > 0)
						{
							OrderItemCollection clonedOrderItems = new OrderItemCollection();
							foreach (OrderItem subOrderItem in ticketOrderItem.OrderItems)
							{
								clonedOrderItems.Add(subOrderItem.Clone());
							}

							Category PriceCategoryClone = null;
							if (ticketOrderItem.PriceCategory != null)
							{
								PriceCategoryClone = (Category)ticketOrderItem.PriceCategory.Clone();
							}

							Category ConsumerCategoryClone = null;
							if (ticketOrderItem.ConsumerCategory != null)
							{
								ConsumerCategoryClone = (Category)ticketOrderItem.ConsumerCategory.Clone();
							}

							ObjectAttributesCollection clonedAttributes =
								new ObjectAttributesCollection();
							foreach (AttributeInstance attributeInstance in ticketOrderItem.Attributes)
							{
								clonedAttributes.Add(
									(AttributeInstance)attributeInstance.Clone());
							}


							// The new quantity is the count of identified tickets, so five tickets
							// ordered with three identified gives a quantity of 3;
							// totalItemQuantity is not applied on this path. The product category
							// id comes from the category's Guid when a category is set, and falls
							// back to the item's existing ProductCategoryId.
							TicketOrderItem newTicketOrderItem = new TicketOrderItem(
								ticketOrderItem.Id,
								ticketOrderItem.Product.Id,
								ticketOrderItem.Product.Name,
								ticketOrderItem.Product,
								new TorvoZo.Oss.Common.Quantity((decimal)ticketItems.Count, ticketOrderItem.Quantity.QuantityUnit),
								ticketOrderItem.UnitPrice,
								ticketOrderItem.Discount,
								ticketOrderItem.Canceled,
								ticketOrderItem.SalesStatus,
								ticketOrderItem.Description,
								ConsumerCategoryClone,
								ticketOrderItem.ConsumerCategoryId,
								PriceCategoryClone,
								ticketOrderItem.PriceCategoryId,
								clonedAttributes,
								ticketOrderItem.ContactId,
								ticketOrderItem.CanceledOrderItemId,
								ticketOrderItem.TicketMediaType,
								ticketOrderItem.ValidFrom,
								ticketOrderItem.IsDepotTicket,
								ticketItems,
								clonedOrderItems,
								ticketOrderItem.Product.IsAdditionalProductOnly,
								ticketOrderItem.Product.ProductCategory,
								(ticketOrderItem.Product.ProductCategory != null) ? new Guid(ticketOrderItem.Product.ProductCategory.Guid) : ticketOrderItem.ProductCategoryId,
								ticketOrderItem.NetPrices
							);
							// ValueQuantity is not a constructor argument, so it is copied after
							// construction.
							newTicketOrderItem.ValueQuantity = ticketOrderItem.ValueQuantity;
							orderItemCol.Add(newTicketOrderItem);
							Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - new ticket order Item added for " + orderItem.ProductName, System.Diagnostics.TraceLevel.Info, "Order", "OSS");
						}
					}
					else
					{
						Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - could not correct order item " + orderItem.ProductName + ", it contains incomplete sub order items!", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
						return null;
					}
			}
			else if (packageOrderItem != null)
			{
				// The package item itself is never emitted; only its rebuilt children are added.
				// Example: a package of quantity 2 at the top level passes 2 to its children, and
				// a nested package of quantity 3 passes 6 to its own children. Children with no
				// tickets count as fully unproduced and are skipped.
				foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
				{
					Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - try to correct package order item for " + packageOrderItem.ProductName, System.Diagnostics.TraceLevel.Info, "Order", "OSS");
					
					if (!IsCompletelyUnproduced(subOrderItem))
					{
						OrderItemCollection correctedSubOrderItemCollection = CreateOrderItemsFromIncompleteProduction(subOrderItem,(int)packageOrderItem.Quantity.Number*totalItemQuantity);

						if (correctedSubOrderItemCollection == null)
						{
							//Wenn für einen einzigen Auftragspositon keine Korrektur gemacht werden kann oder die Korrektur fehl 
							// schlägt, wird der ganze Auftrag als nicht korrigierbar angesehen.
							return null;
						}

						foreach (OrderItem correctedSubOrderItem in correctedSubOrderItemCollection)
						{
							orderItemCol.Add(correctedSubOrderItem);
						}
					}
				}
			}

			#region Check Additional OrderItems
			// Children without any ticket items are skipped. The multiplier is this item's
			// quantity times the incoming one, so a ticket item of quantity 4 at the top level
			// passes 4 to its additional items.
			foreach (OrderItem additionalOrderItem in orderItem.OrderItems)
			{
				Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - try to correct additional order item for " + additionalOrderItem.ProductName, System.Diagnostics.TraceLevel.Info, "Order", "OSS");
				if (additionalOrderItem.TotalTicketItems.Count > 0)
				{
					OrderItemCollection correctedSubOrderItemCollection = CreateOrderItemsFromIncompleteProduction(additionalOrderItem, (int)orderItem.Quantity.Number * totalItemQuantity);

					if (correctedSubOrderItemCollection == null)
					{
						//Wenn für einen einzigen Auftragspositon keine Korrektur gemacht werden kann oder die Korrektur fehl 
						// schlägt, wird der ganze Auftrag als nicht korrigierbar angesehen.
						Trace.Write("Order.CreateOrderItemsFromIncompleteProduction() - additional order item " + additionalOrderItem.ProductName + " could not be corrected!", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
						return null;
					}

					foreach (OrderItem correctedSubOrderItem in correctedSubOrderItemCollection)
					{
						orderItemCol.Add(correctedSubOrderItem);
					}
				}
			}
			#endregion

			return orderItemCol;
		}

		/// <summary>
		/// Returns false at the first unidentified ticket. It returns true when every ticket is
		/// identified, and also when the item has no tickets.
		/// </summary>
		private static bool IsCompletelyProduced(OrderItem orderItem)
		{
			bool isComplete = true;
			foreach (TicketItemBase ti in orderItem.TotalTicketItems)
			{
				foreach (TicketItem assignedTi in ti.AssignedTicketItems)
				{
					if (assignedTi.Identification == null) 
					{
						isComplete = false;
						break;
					}			
				}		
				if (!isComplete)
				{
					break;
				}
			}
			return isComplete;
		}

		/// <summary>
		/// Mirror of the check above. It also returns true for an item with no tickets, so such an
		/// item counts as both produced and unproduced, and the order in which a caller tests the
		/// two predicates decides how it is treated.
		/// </summary>
		private static bool IsCompletelyUnproduced(OrderItem orderItem)
		{
			bool isComplete = true;
			foreach (TicketItemBase ti in orderItem.TotalTicketItems)
			{
				foreach (TicketItem assignedTi in ti.AssignedTicketItems)
				{
					if (assignedTi.Identification != null) 
					{
						isComplete = false;
						break;
					}			
				}		
				if (!isComplete)
				{
					break;
				}
			}
			return isComplete;
		}
	}
}
