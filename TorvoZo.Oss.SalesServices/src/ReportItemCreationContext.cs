/*
 * Prepares a batch of orders for the after-sales report, then turns each order into report items
 * through ReportItemFactory. CreateReportItems first walks every order item tree to index items by
 * Id, stamping each non-void item as Paid or Canceled. It then groups items by the Id they cancel
 * into cancellation contexts. Each context with several items is reconciled: surplus non-ticket
 * items are switched off and one is re-priced, and unmatched ticket items are moved into cloned
 * ticket order items inside new orders appended to the order collection. Only after that does the
 * factory run, so it sees the added orders and skips switched-off items.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Holds the inputs for one report run. The dictionaries are working state filled by
    /// CreateReportItems and read by the cancellation steps, and the order collection passed in is
    /// extended in place by them.
    /// </summary>
    public class ReportItemCreationContext
        {
            #region Fields

            /// <summary>
            /// Every order item at any depth, including package contents and child items, keyed by
            /// its own Id; Dictionary.Add means a duplicate Id anywhere across the orders throws.
            /// </summary>
            private Dictionary<Guid, OrderItem> _dictOrderItemGuid2Inst = new Dictionary<Guid, OrderItem>();
            /// <summary>
            /// Keyed by the Id an item cancels (its CanceledOrderItemId), not by the item's own Id,
            /// so each context gathers all items that point at that same Id.
            /// </summary>
            private Dictionary<Guid, OrderItemCancellationContext> _dictOrderItemGuid2CancelCtxt = new Dictionary<Guid, OrderItemCancellationContext>();
            /// <summary>
            /// Only top-level order items are mapped to their order, so CorrectTheCancellation
            /// clones a ticket order item only when it sits directly in an order.
            /// </summary>
            private Dictionary<Guid, Order> _dictOrderItemGuid2Order = new Dictionary<Guid, Order>();

            private ReportItem.LocalizedTextData _localizedTextData;
            private ReportItem.ContractorData _contractorData;
            private ReportItem.SearchCriteria _filterCriteria;
            /// <summary>
            /// The caller's collection; CorrectTheCancellation adds new orders to it, so those
            /// additions remain after CreateReportItems returns.
            /// </summary>
            private OrderCollection _orders;

            private SalesServiceManager _salesServiceManager;

            #endregion

            #region Constructors

            public ReportItemCreationContext(ReportItem.LocalizedTextData localizedTextData, ReportItem.ContractorData contractorData, ReportItem.SearchCriteria filterCriteria,
                                             OrderCollection orders, SalesServiceManager salesServiceManager)
            {
                _contractorData = contractorData;
                _filterCriteria = filterCriteria;
                _orders = orders;
                _localizedTextData = localizedTextData;

                _salesServiceManager = salesServiceManager;
            }

            #endregion

            #region Methods

            /// <summary>
            /// The steps must run in this order: the cancellation contexts need the full item
            /// index, and the correction must finish before the factory loop because it sets the
            /// SwitchOff statuses the factory skips on.
            /// </summary>
            public List<OrderItemReportItem> CreateReportItems()
            {
                _dictOrderItemGuid2Inst.Clear();
                _dictOrderItemGuid2CancelCtxt.Clear();

                FillTheDictionaries();
                FillCancelationCtxtDictionary();
                CorrectTheCancellations();

                List<OrderItemReportItem> result = new List<OrderItemReportItem>();
                // Runs over the collection after CorrectTheCancellations, so cloned orders
                // appended there produce report items too.
                foreach (Order order in _orders)
                {
                    var reportItems = ReportItemFactory.CreateReportItems(_localizedTextData, _contractorData, _filterCriteria, order, _salesServiceManager);
                    result.AddRange(reportItems);
                }

                return result;
            }

            private void CorrectTheCancellations()
            {
                foreach (OrderItemCancellationContext cancellationCtxt in _dictOrderItemGuid2CancelCtxt.Values)
                {
                    CorrectTheCancellation(cancellationCtxt);
                }
            }

            /// <summary>
            /// Reconciles all items that reference one canceled Id. Ticket order items are broken
            /// down into their ticket items, sorted into two sides by order type. Non-ticket items
            /// without a parent are netted into a single item. Ticket items found on both sides
            /// cancel out, and leftover ticket items are regrouped into cloned ticket order items
            /// placed in new orders.
            /// </summary>
            private void CorrectTheCancellation(OrderItemCancellationContext cancellationCtxt)
            {
                // A single referencing item needs no reconciliation and keeps the status set while
                // indexing.
                if (cancellationCtxt.CancelationOrderItems.Count == 1)
                    return;

                Dictionary<TicketItem, TicketOrderItem> dictTicketItem2OriginalTicketOrderItem = new Dictionary<TicketItem, TicketOrderItem>();
                Dictionary<TicketItem, TicketOrderItem> dictTicketItem2CanceledTicketOrderItem = new Dictionary<TicketItem, TicketOrderItem>();
                List<OrderItem> parentOrderItems = new List<OrderItem>();

                foreach (OrderItem cancelOrderItem in cancellationCtxt.CancelationOrderItems)
                {
                    TicketOrderItem ticketOrderItem = cancelOrderItem as TicketOrderItem;
                    if (ticketOrderItem != null)
                    {
                        foreach (TicketItem ticketItem in ticketOrderItem.TicketItems)
                        {
                            // Items whose type is not Cancelation go to the "canceled" dictionary
                            // and Cancelation items to the "original" one; Dictionary.Add throws
                            // if the same ticket item occurs twice on one side.
                            if (ticketOrderItem.Type != OrderType.Cancelation)
                            {
                                dictTicketItem2CanceledTicketOrderItem.Add(ticketItem, ticketOrderItem);
                            }
                            else
                            {
                                dictTicketItem2OriginalTicketOrderItem.Add(ticketItem, ticketOrderItem);
                            }
                        }
                    }
                    else
                    {
                        // Non-ticket child items are ignored; only items without a parent take
                        // part in the netting below.
                        if (cancelOrderItem.ParentOrderItem == null)
                        {
                            parentOrderItems.Add(cancelOrderItem);
                        }
                    }
                }

                // With a single parent item there is nothing to net.
                if (parentOrderItems.Count > 1)
                {
                    OrderItem originalParentOrderItem = null;
                    decimal countTimesOrderItem = 0;
                    Price totalPrice = Price.Zero;
                    foreach (OrderItem parentOrderItem in parentOrderItems)
                    {
                        // The first Cancelation item is kept; every other parent item, of either
                        // type, is switched off so the factory will not report it.
                        if (originalParentOrderItem == null && parentOrderItem.Type == OrderType.Cancelation)
                            originalParentOrderItem = parentOrderItem;
                        else
                            parentOrderItem.SalesStatus = SalesStatus.SwitchOff;

                        // Cancelation quantities count positive and others negative, while prices
                        // are simply summed. For example, a Cancelation item of quantity 3 and
                        // price 30 plus another item of quantity 1 and price -10 give count 2 and
                        // total 20, so the kept item gets unit price 10 and quantity 2.
                        if (parentOrderItem.Type == OrderType.Cancelation)
                            countTimesOrderItem += parentOrderItem.Quantity.Number;
                        else
                            countTimesOrderItem -= parentOrderItem.Quantity.Number;

                        totalPrice += parentOrderItem.Price;
                    }

                    // Skipped when no Cancelation item was found or the net count is zero, which
                    // would divide by zero; the switch-offs above still stand.
                    if (originalParentOrderItem != null && countTimesOrderItem != decimal.Zero)
                    {
                        originalParentOrderItem.UnitPrice = totalPrice / countTimesOrderItem; // Die Preiseinheitspreis muss noch mit der Stueckzahl geteilt werden
                        originalParentOrderItem.Quantity = new Quantity(countTimesOrderItem, originalParentOrderItem.Quantity.QuantityUnit);
                    }
                }

                // Ticket items present on both sides, as judged by TicketItemComparer, cancel out.
                // The returned instance belongs to only one of the two dictionaries, so each side
                // is searched by PermissionId for its own key instead of removing the returned
                // item directly.
                foreach (TicketItem ticketItem in CalcIntersection(dictTicketItem2OriginalTicketOrderItem.Keys, dictTicketItem2CanceledTicketOrderItem.Keys, new TicketItemComparer()))
                {
                    foreach (TicketItem t in dictTicketItem2OriginalTicketOrderItem.Keys)
                    {
                        if (t.PermissionId == ticketItem.PermissionId)
                        {
                            dictTicketItem2OriginalTicketOrderItem.Remove(t);
                            // Leaving the loop right after Remove is required, because enumerating
                            // Keys further after changing the dictionary throws
                            // InvalidOperationException. It also limits removal to one ticket item
                            // per side for each match.
                            break;
                        }
                    }
                    foreach (TicketItem t in dictTicketItem2CanceledTicketOrderItem.Keys)
                    {
                        if (t.PermissionId == ticketItem.PermissionId)
                        {
                            dictTicketItem2CanceledTicketOrderItem.Remove(t);
                            break;
                        }
                    }
                }

                // Distinct ticket order items that still own at least one unmatched ticket item,
                // with those from the original side first.
                List<TicketOrderItem> ticketOrderItems = new List<TicketOrderItem>();
                foreach (TicketOrderItem ticketOrderItem in dictTicketItem2OriginalTicketOrderItem.Values)
                {
                    if (!ticketOrderItems.Contains(ticketOrderItem))
                        ticketOrderItems.Add(ticketOrderItem);
                }
                foreach (TicketOrderItem ticketOrderItem in dictTicketItem2CanceledTicketOrderItem.Values)
                {
                    if (!ticketOrderItems.Contains(ticketOrderItem))
                        ticketOrderItems.Add(ticketOrderItem);
                }

                // Each surviving ticket order item is rebuilt with only its unmatched ticket
                // items, so its quantity becomes the number of those tickets.
                foreach (TicketOrderItem toi in ticketOrderItems)
                {
                    // Make a cloned ticket order item with the new ticket item collection
                    TicketItemCollection newTicketItemCollection = new TicketItemCollection();
                    foreach (TicketItem ticketItem in dictTicketItem2OriginalTicketOrderItem.Keys)
                    {
                        if (dictTicketItem2OriginalTicketOrderItem[ticketItem] == toi)
                            newTicketItemCollection.Add(ticketItem);
                    }
                    foreach (TicketItem ticketItem in dictTicketItem2CanceledTicketOrderItem.Keys)
                    {
                        if (dictTicketItem2CanceledTicketOrderItem[ticketItem] == toi)
                            newTicketItemCollection.Add(ticketItem);
                    }

                    // A clone is made only for ticket order items found directly in an order,
                    // because their order's date is needed; nested ones are left unchanged.
                    if (newTicketItemCollection.Count > 0 && _dictOrderItemGuid2Order.ContainsKey(toi.Id))
                    {
                        DateTime orderDate = _dictOrderItemGuid2Order[toi.Id].Date;
                        Quantity newQuantity = new Quantity((decimal)newTicketItemCollection.Count, QuantityUnit.ItemQuantityUnit);
                        SalesStatus newSalesStatus = SalesStatus.Paid;
                        // The clone's status follows the source item's type: Canceled for
                        // Cancelation items, Paid otherwise.
                        if (toi.Type == OrderType.Cancelation)
                            newSalesStatus = SalesStatus.Canceled;
                        TicketOrderItem newTicketOrderItem = CloneTicketOrderItem(toi, newTicketItemCollection, newQuantity, newSalesStatus);
                        // Each clone gets an order of its own, dated like the source order and
                        // appended to _orders, so the report loop in CreateReportItems picks it
                        // up.
                        Order newOrder = new Order(orderDate, null, null);
                        newOrder.AddOrderItem(newTicketOrderItem);
                        _orders.Add(newOrder);

                        // Once any clone exists, every item in the context is switched off,
                        // including the parent item re-priced above, so only the clones are
                        // reported; repeating this for later clones changes nothing.
                        foreach (OrderItem orderItem in cancellationCtxt.CancelationOrderItems)
                        {
                            orderItem.SalesStatus = SalesStatus.SwitchOff;
                        }
                    }
                }
            }

            /// <summary>
            /// Copies a ticket order item, keeping its Id but using the given ticket items,
            /// quantity and status. Of its child items, only non-ticket, non-package ones of type
            /// Cancelation that reference a canceled item are carried over; all others are dropped.
            /// </summary>
            private static TicketOrderItem CloneTicketOrderItem(TicketOrderItem ticketOrderItem, TicketItemCollection newTicketItems,
                                                                Quantity newQuantity, SalesStatus newSalesStatus)
            {
                OrderItemCollection cancelOrderItemCollection = new OrderItemCollection();
                foreach (OrderItem childOrderItem in ticketOrderItem.OrderItems)
                {
                    // all except ticket order items & package order items are interesting
                    if (!(childOrderItem is TicketOrderItem) && !(childOrderItem is PackageOrderItem))
                    {
                        if (childOrderItem.CanceledOrderItemId != Guid.Empty && childOrderItem.Type == OrderType.Cancelation)
                        {
                            cancelOrderItemCollection.Add(childOrderItem);
                        }
                    }
                }

                TicketOrderItem newTicketOrderItem = new TicketOrderItem(ticketOrderItem.Id, ticketOrderItem.ProductId, ticketOrderItem.ProductName, ticketOrderItem.Product,
                                                                         newQuantity, ticketOrderItem.UnitPrice, ticketOrderItem.Discount, ticketOrderItem.Canceled,
                                                                         newSalesStatus, ticketOrderItem.Description, ticketOrderItem.ConsumerCategory, ticketOrderItem.ConsumerCategoryId,
                                                                         ticketOrderItem.PriceCategory, ticketOrderItem.PriceCategoryId, ticketOrderItem.Attributes, ticketOrderItem.ContactId,
                                                                         ticketOrderItem.CanceledOrderItemId, ticketOrderItem.TicketMediaType, ticketOrderItem.ValidFrom, ticketOrderItem.IsDepotTicket,
                                                                         newTicketItems, cancelOrderItemCollection, ticketOrderItem.IsAdditionalProductOnly,
                                                                         ticketOrderItem.ConsumerCategory, ticketOrderItem.ConsumerCategoryId, ticketOrderItem.NetPrices);
                // ContractorId is not among the constructor arguments, so it is copied afterwards;
                // the factory falls back to it when the product lookup yields no contractor.
                newTicketOrderItem.ContractorId = ticketOrderItem.ContractorId;

                return newTicketOrderItem;
            }

            /// <summary>
            /// Returns the distinct values present in both collections, in the order they appear in
            /// the larger one, using the items' own Equals and GetHashCode through a Hashtable. The
            /// smaller collection (lhs when counts are equal) is hashed, and each hit is removed so
            /// a value is returned only once. For example, lhs {a, b, b} and rhs {b, c, b, d}: lhs
            /// is hashed as {a, b}, the first b in rhs hits and is removed, the second misses,
            /// giving [b]. A null item throws.
            /// </summary>
            public static List<T> Intersect<T>(ICollection<T> lhs, ICollection<T> rhs)
            {
                var smaller = lhs.Count <= rhs.Count ? lhs : rhs;
                var larger = lhs.Count <= rhs.Count ? rhs : lhs;

                // determine handles and remove duplicates move to own hashtable
                Hashtable handles = new Hashtable();
                foreach (var item in smaller)
                {
                    var x = item;
                    if (!handles.Contains(x))
                        handles.Add(x, x);
                }

                // now look up the smaller hashtable with every item of the larger list 
                // and move to result list it, if found
                var intersect = new List<T>();
                foreach (var item in larger)
                {
                    if (handles.Contains(item))
                    {
                        handles.Remove(item);
                        intersect.Add(item);
                    }
                }

                return intersect;
            }

            /// <summary>
            /// Works the same way as Intersect but uses the given comparer for equality, so the
            /// returned instances come from the larger collection.
            /// </summary>
            public static List<T> CalcIntersection<T>(ICollection<T> lhs, ICollection<T> rhs, IEqualityComparer<T> comparer)
            {
                var smaller = lhs.Count <= rhs.Count ? lhs : rhs;
                var larger = lhs.Count <= rhs.Count ? rhs : lhs;

                // determine handles and remove duplicates move to own hashtable
                Dictionary<T, T> handles = new Dictionary<T, T>(comparer);
                foreach (var item in smaller)
                {
                    if (!handles.ContainsKey(item))
                        handles.Add(item, item);
                }

                // now look up the smaller hashtable with every item of the larger list 
                // and move to result list it, if found
                var intersect = new List<T>();
                foreach (var item in larger)
                {
                    if (handles.ContainsKey(item))
                    {
                        handles.Remove(item);
                        intersect.Add(item);
                    }
                }

                return intersect;
            }

            private void FillTheDictionaries()
            {
                foreach (Order order in _orders)
                {
                    FillTheDictionaries(order);
                }
            }

            private void FillTheDictionaries(Order order)
            {
                const decimal itemQuantityMultiplier = decimal.One;

                foreach (OrderItem orderItem in order.OrderItems)
                {
                    FillTheDictionaries(orderItem, itemQuantityMultiplier);
                    // Only top-level items are recorded against their order; nested items enter
                    // only the Id index.
                    _dictOrderItemGuid2Order.Add(orderItem.Id, order);
                }
            }

            /// <summary>
            /// Walks one item tree depth-first: package contents, then child items, then the item
            /// itself, so children are indexed before their parent. Each non-void item's status is
            /// reset from its type, Canceled for Cancelation items and Paid otherwise, overwriting
            /// whatever status it had.
            /// </summary>
            private void FillTheDictionaries(OrderItem orderItem, decimal itemQuantityMultiplier)
            {
                decimal itemQuantity = (orderItem.Quantity.Number * itemQuantityMultiplier);

                if (orderItem is TicketOrderItem)
                {
                    FillTheDictionaries2((TicketOrderItem)orderItem, itemQuantity);
                }
                else
                {
                    if (orderItem is PackageOrderItem)
                    {
                        FillTheDictionaries2((PackageOrderItem)orderItem, itemQuantity);
                    }
                }

                foreach (OrderItem orderItemInOrderItem in orderItem.OrderItems)
                {
                    FillTheDictionaries(orderItemInOrderItem, itemQuantity);
                }

                if (orderItem.SalesStatus != SalesStatus.Void)
                {
                    if (orderItem.Type == OrderType.Cancelation)
                    {
                        orderItem.SalesStatus = SalesStatus.Canceled;
                    }
                    else
                    {
                        orderItem.SalesStatus = SalesStatus.Paid;
                    }
                }

                _dictOrderItemGuid2Inst.Add(orderItem.Id, orderItem);
            }

            /// <summary>
            /// Ticket order items add nothing beyond their child items, which the caller walks
            /// anyway.
            /// </summary>
            private void FillTheDictionaries2(TicketOrderItem orderItem, decimal itemQuantityMultiplier)
            {
                // There are no ticket order items inside ticket order items...
                return;
            }

            /// <summary>
            /// Package contents are walked with the package's quantity as multiplier, in addition
            /// to the package's ordinary child items.
            /// </summary>
            private void FillTheDictionaries2(PackageOrderItem orderItem, decimal itemQuantityMultiplier)
            {
                // Go through cross sell products (order items in package order item)
                foreach (OrderItem orderItemInPackageOrderItem in orderItem.PackageOrderItems)
                {
                    FillTheDictionaries(orderItemInPackageOrderItem, itemQuantityMultiplier);
                }
            }

            /// <summary>
            /// Groups every indexed item that references a canceled item under that referenced Id.
            /// A context's OriginalOrderItem is null when the referenced item is not among the
            /// loaded orders, and the referenced item itself is not added to CancelationOrderItems
            /// by this grouping.
            /// </summary>
            private void FillCancelationCtxtDictionary()
            {
                foreach (OrderItem orderItem in _dictOrderItemGuid2Inst.Values)
                {
                    if (orderItem.CanceledOrderItemId != Guid.Empty)
                    {
                        Guid originalOrderItemId = orderItem.CanceledOrderItemId;
                        OrderItem originalOrderItem = null;
                        if (_dictOrderItemGuid2Inst.ContainsKey(originalOrderItemId))
                        {
                            originalOrderItem = _dictOrderItemGuid2Inst[originalOrderItemId];
                        }
                        if (_dictOrderItemGuid2CancelCtxt.ContainsKey(originalOrderItemId))
                        {
                            _dictOrderItemGuid2CancelCtxt[originalOrderItemId].CancelationOrderItems.Add(orderItem);
                        }
                        else
                        {
                            OrderItemCancellationContext cancellationCtxt = new OrderItemCancellationContext();
                            cancellationCtxt.OriginalOrderItem = originalOrderItem;
                            cancellationCtxt.CancelationOrderItems.Add(orderItem);
                            _dictOrderItemGuid2CancelCtxt.Add(originalOrderItemId, cancellationCtxt);
                        }
                    }
                }
            }

            #endregion

        }
}
