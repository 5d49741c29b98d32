/*
 * Cancellation, refund and related calls to the sales and permission services, each wrapped in
 * PerformServiceCallWithOnlineHandlingOnly with a failure message and
 * UpdateCorrelationIdForServiceAuthentication. Ids that may have been created offline are swapped
 * for their server ids through GetServerIdFromOfflineData, falling back to the id itself. All
 * ticket-item cancellation overloads end in CancelTicketItemsImplementation: the object path
 * flattens multi ticket items with TicketItemsOf, and the id path first searches orders for the
 * one ticket order item holding every id. Times come from CorrectTimestamp on DateTime.Now, and
 * only CalculateCancelationPrice works without a service call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.ServiceCommon;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;
using PermissionService = TorvoZo.Oss.PermissionServices.PermissionService;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Taking back what was sold, online only: the money back of a cancelation worked out, order items and ticket
    /// items cancelled and ticket items refunded by the sales service (which books the cancelation, correction and
    /// refund orders), the return of a data carrier checked, the cancelation data of a permission read; a contact
    /// added to a booked shift transaction.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// The money back for a quantity of an order item: its unit price times the quantity; what stays keeps
        /// the unit price and the rule it was sold with.
        /// </summary>
        public CancelationPriceCalculation CalculateCancelationPrice(Order order, OrderItem orderItem, ulong cancelationQuantity)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            if (orderItem == null) { throw new ArgumentNullException("orderItem"); }
            // Open quantity is what was ordered minus what was already cancelled; e.g. 5 ordered
            // and 2 cancelled leaves 3, so asking for 3 passes and asking for 4 throws.
            var open = orderItem.Quantity.Number - orderItem.CancelationQuantity.Number;
            if (cancelationQuantity > open)
            {
                throw new ArgumentOutOfRangeException("cancelationQuantity", cancelationQuantity,
                    $"SalesServiceManager.CalculateCancelationPrice() - order item '{orderItem.Id}' has {open} left to cancel");
            }
            // Nothing is re-priced: the total is the sold unit price times the quantity, e.g. 4.50
            // times 3 gives 13.50, and the unit price is carried unchanged.
            var calculation = new CancelationPriceCalculation(orderItem.UnitPrice, orderItem.UnitPrice * cancelationQuantity);
            // Guid.Empty stands for no rule, and in that case RuleId keeps its default.
            if (orderItem.RuleId != Guid.Empty)
            {
                calculation.RuleId = orderItem.RuleId;
            }
            return calculation;
        }

        /// <summary>
        /// The money back for one ticket of a ticket order item.
        /// </summary>
        public CancelationPriceCalculation CalculateCancelationPrice(Order order, TicketOrderItem ticketOrderItem)
        {
            // With a quantity of 1, the same checks apply, so a ticket order item with nothing
            // left open throws.
            return CalculateCancelationPrice(order, ticketOrderItem, 1);
        }

        public Price CalculateRefundAmount(Guid ticketItemId)
        {
            // There is no argument check here; the amount comes wholly from the service.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CalculateRefundAmount() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CalculateRefundAmount(_salesWebService, GetServerIdFromOfflineData(ticketItemId) ?? ticketItemId));
        }

        /// <summary>
        /// Cancels a whole order item (a package with what it holds), at the server's time now.
        /// </summary>
        public CancelOrderItemResultData CancelOrderItem(Order order, OrderItem orderItem, bool considerServerTimeCorrection)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            if (orderItem == null) { throw new ArgumentNullException("orderItem"); }
            // The time is taken once, before the call; considerServerTimeCorrection decides
            // whether CorrectTimestamp shifts it.
            var cancelationTime = CorrectTimestamp(DateTime.Now, considerServerTimeCorrection);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CancelOrderItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CancelOrderItem(_salesWebService, GetServerIdFromOfflineData(order.Id) ?? order.Id,
                    GetServerIdFromOfflineData(orderItem.Id) ?? orderItem.Id, cancelationTime));
        }

        public CancelOrderItemResultData CancelOrderItems(Order order, OrderItem orderItem, ulong quantity, Price correctedOrderItemUnitPrice,
            Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            if (orderItem == null) { throw new ArgumentNullException("orderItem"); }
            // The quantity and the corrected prices go to the service as given; the open-quantity
            // check exists only in CalculateCancelationPrice.
            var cancelationTime = CorrectTimestamp(DateTime.Now, considerServerTimeCorrection);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CancelOrderItems() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CancelOrderItems(_salesWebService, GetServerIdFromOfflineData(order.Id) ?? order.Id, GetServerIdFromOfflineData(orderItem.Id) ?? orderItem.Id,
                    quantity, correctedOrderItemUnitPrice, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, cancelationTime));
        }

        public CancelOrderItemResultData CancelTicketItem(Order order, OrderItem orderItem, TicketItemBase ticketItem, Price correctedOrderItemUnitPrice,
            Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection)
        {
            if (ticketItem == null) { throw new ArgumentNullException("ticketItem"); }
            // Wraps the single item in a collection so that it takes the multi-item path,
            // including the expansion of multi ticket items.
            return CancelTicketItems(order, orderItem, new TicketItemCollection { ticketItem }, correctedOrderItemUnitPrice, correctedOrderItemBaseUnitPrice,
                correctedOrderItemRuleId, considerServerTimeCorrection);
        }

        public CancelOrderItemResultData CancelTicketItem(Guid ticketItemId, Price correctedOrderItemUnitPrice, Price correctedOrderItemBaseUnitPrice,
            Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection)
        {
            // Wraps the id in a list so the id-based overload looks up the order and ticket order
            // item that hold it.
            return CancelTicketItems(new List<Guid> { ticketItemId }, correctedOrderItemUnitPrice, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId,
                considerServerTimeCorrection);
        }

        /// <summary>
        /// Cancels ticket items of one ticket order item; a multi ticket item stands for the ticket items
        /// assigned to it.
        /// </summary>
        public CancelOrderItemResultData CancelTicketItems(Order order, OrderItem orderItem, TicketItemCollection ticketItems, Price correctedOrderItemUnitPrice,
            Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            if (orderItem == null) { throw new ArgumentNullException("orderItem"); }
            // An empty collection also throws ArgumentNullException, not ArgumentException.
            if (ticketItems == null || ticketItems.Count == 0) { throw new ArgumentNullException("ticketItems"); }
            // Multi ticket items are expanded into their assigned plain ticket items before their
            // ids are taken; the time is corrected here, and the implementation passes it on
            // without correcting it again.
            return CancelTicketItemsImplementation(order.Id, orderItem.Id, TicketItemsOf(ticketItems).Select(ticketItem => ticketItem.Id).ToList(), correctedOrderItemUnitPrice,
                correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, CorrectTimestamp(DateTime.Now, considerServerTimeCorrection), considerServerTimeCorrection);
        }

        /// <summary>
        /// Cancels one ticket item of an order item at the time given, which is the server's time already
        /// (the ticket handler adds the offset itself when <paramref name="considerServerTimeCorrection"/> is set).
        /// </summary>
        internal CancelOrderItemResultData CancelTicketItemImplementation(Guid? orderId, Guid orderItemId, Guid ticketItemId, Price correctedOrderItemUnitPrice,
            Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, DateTime cancelationTimestamp, bool considerServerTimeCorrection)
        {
            // A null order id throws before anything is sent.
            if (orderId == null) { throw new ArgumentNullException("orderId"); }
            return CancelTicketItemsImplementation(orderId.Value, orderItemId, new List<Guid> { ticketItemId }, correctedOrderItemUnitPrice, correctedOrderItemBaseUnitPrice,
                correctedOrderItemRuleId, cancelationTimestamp, considerServerTimeCorrection);
        }

        private CancelOrderItemResultData CancelTicketItemsImplementation(Guid orderId, Guid orderItemId, List<Guid> ticketItemIds, Price correctedOrderItemUnitPrice,
            Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, DateTime cancelationTimestamp, bool considerServerTimeCorrection)
        {
            // The trace runs before the ids are mapped, so it logs the ids as the caller gave
            // them, which may be offline ids.
            Trace.Write($"SalesServiceManager.CancelTicketItems() - OrderId='{orderId}' OrderItemId='{orderItemId}' TicketItemIds='{string.Join(",", ticketItemIds)}' " +
                $"CancelationTimestamp='{cancelationTimestamp}' ConsiderServerTimeCorrection={considerServerTimeCorrection}", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            // Each id is mapped on its own, and an id with no server counterpart is sent
            // unchanged.
            var serverTicketItemIds = ticketItemIds.Select(id => GetServerIdFromOfflineData(id) ?? id).ToList();
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CancelTicketItems() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CancelTicketOrderItems(_salesWebService, GetServerIdFromOfflineData(orderId) ?? orderId, GetServerIdFromOfflineData(orderItemId) ?? orderItemId,
                    serverTicketItemIds, correctedOrderItemUnitPrice, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, cancelationTimestamp));
        }

        /// <summary>
        /// Cancels ticket items known by their IDs: the order that holds them is read from the sales service;
        /// they must belong to one ticket order item.
        /// </summary>
        public CancelOrderItemResultData CancelTicketItems(List<Guid> ticketItemIds, Price correctedOrderItemUnitPrice, Price correctedOrderItemBaseUnitPrice,
            Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection)
        {
            if (ticketItemIds == null || ticketItemIds.Count == 0) { throw new ArgumentNullException("ticketItemIds"); }
            // The ids are mapped before the search because both the search criteria and the
            // Contains check below compare against the server ids that the returned orders carry.
            var serverIds = ticketItemIds.Select(id => GetServerIdFromOfflineData(id) ?? id).ToList();
            var criteria = new OrderSearchCriteria(new OrderPagingRequestData(serverIds.Count));
            criteria.TicketItemIds.AddRange(serverIds);
            foreach (var order in GetOrders(criteria, false).Orders)
            {
                // Searches ticket order items at any depth, including those inside packages.
                foreach (var ticketOrderItem in TicketOrderItemsOf(order.OrderItems))
                {
                    var found = new TicketItemCollection();
                    foreach (var ticketItem in ticketOrderItem.GetTicketItems().Where(ticketItem => serverIds.Contains(ticketItem.Id)))
                    {
                        found.Add(ticketItem);
                    }
                    // Only a ticket order item holding every requested item wins; e.g. with ids A
                    // and B, where A sits in one item and B in another, nothing matches and the
                    // exception follows. A repeated id counts twice in serverIds but matches one
                    // item, so it also ends in the exception.
                    if (found.Count == serverIds.Count)
                    {
                        return CancelTicketItems(order, ticketOrderItem, found, correctedOrderItemUnitPrice, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId,
                            considerServerTimeCorrection);
                    }
                }
            }
            // Reached when the search returns no orders or no single ticket order item holds all
            // the ids.
            throw new InvalidOperationException("SalesServiceManager.CancelTicketItems() - no ticket order item holds the ticket items '" + string.Join("', '", serverIds) + "'");
        }

        /// <summary>
        /// Refunds a ticket item; the refund is booked at the server's time now.
        /// </summary>
        public RefundTicketItemResultData RefundTicketItem(Guid ticketItemId, Price refundUnitPrice, Price refundBaseUnitPrice, Price calculatedRefundPrice,
            Guid? refundRuleId, Quantity? valueQuantity)
        {
            // Always corrected towards server time, unlike the cancel calls, where the caller
            // decides.
            var refundTime = CorrectTimestamp(DateTime.Now, true);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.RefundTicketItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.RefundTicketItem(_salesWebService, GetServerIdFromOfflineData(ticketItemId) ?? ticketItemId, refundUnitPrice, refundBaseUnitPrice,
                    calculatedRefundPrice, refundRuleId, valueQuantity, refundTime));
        }

        /// <summary>
        /// Whether the data carrier can be taken back with the product; without a connection to the sales
        /// service the result says so (<see cref="DataCarrierReturnResultStatus.ConnectionError"/>).
        /// </summary>
        public DataCarrierReturnResultData CheckDataCarrierReturn(Guid productId, DataCarrier dataCarrier)
        {
            // Only the data carrier is checked; productId is passed as it is.
            if (dataCarrier == null) { throw new ArgumentNullException("dataCarrier"); }
            try
            {
                return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CheckDataCarrierReturn() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => OrderService.CheckDataCarrierReturn(_salesWebService, productId, dataCarrier));
            }
            catch (SalesServiceManagerException exc) when (exc.InnerException != null && AnalyzeException(exc.InnerException).Type == ExceptionSummaryType.OfflineException)
            {
                // Reached only when the inner exception is analysed as offline; every other
                // SalesServiceManagerException still propagates.
                return new DataCarrierReturnResultData(dataCarrier, DataCarrierReturnResultStatus.ConnectionError, DataCarrierReturnResultCode.UnspecifiedError);
            }
        }

        public CancelPermissionResult GetCancelationData(Guid contractorId, DataCarrier dataCarrier, string permissionSerialNumber)
        {
            // A null or empty serial number throws; unlike the order calls, no id here is mapped
            // through GetServerIdFromOfflineData.
            if (string.IsNullOrEmpty(permissionSerialNumber)) { throw new ArgumentNullException("permissionSerialNumber"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetCancelationData() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.GetCancelationData(_permissionWebService, contractorId, dataCarrier, permissionSerialNumber));
        }

        public void AddContactToShiftTransaction(Guid shiftTransactionId, Guid contactId)
        {
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.AddContactToShiftTransaction() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    OrderService.AddContactToShiftTransaction(_salesWebService, GetServerIdFromOfflineData(shiftTransactionId) ?? shiftTransactionId,
                        GetServerIdFromOfflineData(contactId) ?? contactId);
                    // The wrapper expects a result, so the lambda returns true, and the caller
                    // discards it.
                    return true;
                });
        }

        /// <summary>
        /// A plain TicketItem is yielded as it is; any other TicketItemBase is replaced by its
        /// assigned ticket items, recursively, so nested multi ticket items resolve to plain ones.
        /// It runs lazily, when the caller's ToList enumerates it.
        /// </summary>
        private static IEnumerable<TicketItem> TicketItemsOf(IEnumerable<TicketItemBase> ticketItems)
        {
            foreach (var ticketItemBase in ticketItems)
            {
                var ticketItem = ticketItemBase as TicketItem;
                if (ticketItem != null)
                {
                    yield return ticketItem;
                }
                else
                {
                    foreach (var assigned in TicketItemsOf(ticketItemBase.AssignedTicketItems))
                    {
                        yield return assigned;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first: a ticket order item is yielded and its own child items are still searched,
        /// and the children of items that are not ticket order items are searched as well.
        /// </summary>
        private static IEnumerable<TicketOrderItem> TicketOrderItemsOf(IEnumerable<OrderItem> orderItems)
        {
            foreach (var orderItem in orderItems)
            {
                var ticketOrderItem = orderItem as TicketOrderItem;
                if (ticketOrderItem != null)
                {
                    yield return ticketOrderItem;
                }
                var package = orderItem as PackageOrderItem;
                // For a package both lists are walked, so an item present in both OrderItems and
                // PackageOrderItems is yielded twice.
                var inner = package != null ? orderItem.OrderItems.Concat(package.PackageOrderItems) : orderItem.OrderItems;
                foreach (var innerTicketOrderItem in TicketOrderItemsOf(inner))
                {
                    yield return innerTicketOrderItem;
                }
            }
        }
    }
}
