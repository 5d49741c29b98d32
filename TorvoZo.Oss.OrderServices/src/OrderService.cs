/*
 * Wraps the order calls of the sales service. Each public method builds the proxy request from the
 * local order types, calls the client with its authentication header, and converts the answer
 * back, mostly through a ConversionContext. All booking calls end in CreateBookResult: create,
 * persist, reserve, pending and replace. CreateBookResult can map the temporary IDs of the order's
 * items and ticket items to the IDs the server gave. Search calls end in CreateOrdersResult, which
 * adds the request's paging to the total the service counted. ExecutionId turns an asynchronous
 * execution token into an optional GUID for every result that has one, and CheckAndCompletePrice
 * completes and checks prices sent by the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    /// <summary>
    /// Calls of the sales service for orders: converts the orders to the proxy types, calls the service with the
    /// client's authentication header and converts the answers back.
    /// </summary>
    public static partial class OrderService
    {
        /// <summary>
        /// Books an order. With <paramref name="resolveIds"/> the result maps the temporary IDs of the order items
        /// and ticket items to the IDs the server gave them.
        /// </summary>
        public static BookOrderResultData CreateOrder(TorvozoSalesServiceInterfaceClient client, Orders.Order order, string cartId, string languageCode, bool resolveIds)
        {
            var request = new CreateOrderRequest { Order = new Order(order, languageCode), CartId = cartId };
            CreateOrderResponse response = client.CreateOrder(client.AuthenticationHeader, request);
            // The caller's order object is changed: it receives the server's confirmation number
            // before the IDs are resolved.
            order.ConfirmationNumber = response.ConfirmationNumber;
            return CreateBookResult(order, response.OrderId, response.AsynchronousExecutionToken, response.OrderElements, resolveIds);
        }

        /// <summary>Books an order paid within a shift transaction begun before.</summary>
        public static BookOrderResultData PersistOrder(TorvozoSalesServiceInterfaceClient client, Orders.Order order, Guid shiftId,
            Guid shiftTransactionId, Guid? commitId, string languageCode)
        {
            // A null commit ID is sent as null.
            var request = new PersistOrderRequest
            {
                Order = new Order(order, languageCode),
                ShiftId = shiftId.ToString(),
                ShiftTransactionId = shiftTransactionId.ToString(),
                CommitId = commitId?.ToString()
            };
            PersistOrderResponse response = client.PersistOrder(client.AuthenticationHeader, request);
            // Unlike CreateOrder, where the caller chooses, this call always resolves the
            // temporary IDs.
            return CreateBookResult(order, response.OrderId, response.AsynchronousExecutionToken, response.OrderElements, true);
        }

        /// <summary>Reads an order by its ID.</summary>
        public static Orders.Order GetOrder(TorvozoSalesServiceInterfaceClient client, Guid orderId, ConversionContext context)
        {
            GetOrderResponse response = client.GetOrder(client.AuthenticationHeader, new GetOrderRequest { OrderId = orderId.ToString() });
            // The caller's context supplies what the conversion reads; the method builds none
            // itself.
            return response.Order.Convert(context);
        }

        /// <summary>
        /// Books an order as a reservation, to be picked up later under the confirmation number the server gives it
        /// (set on the order). With <paramref name="resolveIds"/> the result maps the temporary IDs to the server's.
        /// </summary>
        public static BookOrderResultData CreateReservedOrder(TorvozoSalesServiceInterfaceClient client, Orders.Order order, string languageCode, bool resolveIds)
        {
            // The flag is set on the caller's order before conversion, so the request carries it.
            // It stays set even if the call then throws.
            order.IsCreatedAsReservation = true;
            CreateReservedOrderResponse response = client.CreateReservedOrder(client.AuthenticationHeader, new CreateReservedOrderRequest { Order = new Order(order, languageCode) });
            order.ConfirmationNumber = response.ConfirmationNumber;
            return CreateBookResult(order, response.OrderId, response.AsynchronousExecutionToken, response.OrderElements, resolveIds);
        }

        /// <summary>The orders matching the criteria, one page of them as the criteria's paging asks.</summary>
        public static GetOrdersResultData GetOrders(TorvozoSalesServiceInterfaceClient client, Orders.OrderSearchCriteria criteria, ConversionContext context)
        {
            // GetOrdersRequest builds its proxy criteria itself. The compressed search below
            // converts through OrderSearchCriteriaExt instead.
            GetOrdersResponse response = client.GetOrders(client.AuthenticationHeader, new GetOrdersRequest(criteria));
            // The result's block size and start index are read from the criteria's paging, not
            // from the answer.
            return CreateOrdersResult(response.Orders, response.TotalNumberOfEntries, criteria.PagingData, context, false);
        }

        /// <summary>The orders matching the criteria without the attributes of the orders and their items (compressed).</summary>
        public static GetOrdersResultData GetOrdersCompressed(TorvozoSalesServiceInterfaceClient client, Orders.OrderSearchCriteria criteria, ConversionContext context)
        {
            // OrderSearchCriteriaExt adds the reservation and production-date filters. Its
            // constructor casts the criteria to AllOrdersSearchCriteria, so any other criteria
            // type throws InvalidCastException here.
            GetOrdersCompressedResponse response = client.GetOrdersCompressed(client.AuthenticationHeader,
                new GetOrdersCompressedRequest { OrderSearchCriteria = new OrderSearchCriteriaExt(criteria) });
            // Passing true marks every converted order as Compressed.
            return CreateOrdersResult(response.Orders, response.TotalNumberOfEntries, criteria.PagingData, context, true);
        }

        /// <summary>The reserved orders (not picked up yet) matching the criteria, one page of them.</summary>
        public static GetOrdersResultData GetReservedOrders(TorvozoSalesServiceInterfaceClient client, Orders.ReservedOrderSearchCriteria criteria, ConversionContext context)
        {
            // Reserved-order criteria go through the proxy OrderSearchCriteria constructor,
            // without the extended filters.
            GetReservedOrdersResponse response = client.GetReservedOrders(client.AuthenticationHeader,
                new GetReservedOrdersRequest { OrderSearchCriteria = new OrderSearchCriteria(criteria) });
            return CreateOrdersResult(response.Orders, response.TotalNumberOfEntries, criteria.PagingData, context, false);
        }

        public static void UpdateContactOfOrderItem(TorvozoSalesServiceInterfaceClient client, Guid orderItemId, Guid contactId)
        {
            client.UpdateContactOfOrderItem(client.AuthenticationHeader, new UpdateContactOfOrderItemRequest { OrderItemId = orderItemId.ToString(), ContactId = contactId.ToString() });
        }

        public static void UpdateContactOfTicketItem(TorvozoSalesServiceInterfaceClient client, Guid ticketItemId, Guid contactId)
        {
            client.UpdateContactOfTicketItem(client.AuthenticationHeader, new UpdateContactOfTicketItemRequest { TicketItemId = ticketItemId.ToString(), ContactId = contactId.ToString() });
        }

        /// <summary>Books an order as pending: its tickets are produced before it is committed (or replaced, or its production aborted).</summary>
        public static BookOrderResultData CreatePendingOrder(TorvozoSalesServiceInterfaceClient client, Orders.Order order, string languageCode, bool resolveIds)
        {
            CreatePendingOrderResponse response = client.CreatePendingOrder(client.AuthenticationHeader, new CreatePendingOrderRequest { Order = new Order(order, languageCode) });
            // The confirmation number is set on the caller's order, as in CreateOrder.
            order.ConfirmationNumber = response.ConfirmationNumber;
            return CreateBookResult(order, response.OrderId, response.AsynchronousExecutionToken, response.OrderElements, resolveIds);
        }

        public static CommitPendingOrderResultData CommitPendingOrder(TorvozoSalesServiceInterfaceClient client, Guid orderId)
        {
            CommitPendingOrderResponse response = client.CommitPendingOrder(client.AuthenticationHeader, new CommitPendingOrderRequest { OrderId = orderId.ToString() });
            // When no token is sent, the execution ID stays null here. The cancel calls fall back
            // to Guid.Empty instead.
            return new CommitPendingOrderResultData(response.ConfirmationNumber, ExecutionId(response.AsynchronousExecutionToken));
        }

        /// <summary>Cancels a pending order and books the replacement as pending in its place.</summary>
        public static BookOrderResultData ReplacePendingOrder(TorvozoSalesServiceInterfaceClient client, Guid pendingOrderId, Orders.Order replacementOrder, string languageCode)
        {
            ReplacePendingOrderResponse response = client.ReplacePendingOrder(client.AuthenticationHeader, new ReplacePendingOrderRequest
            {
                PendingOrderId = pendingOrderId.ToString(),
                Order = new Order(replacementOrder, languageCode)
            });
            // IDs are always resolved, against the replacement order's temporary IDs.
            return CreateBookResult(replacementOrder, response.OrderId, response.AsynchronousExecutionToken, response.OrderElements, true);
        }

        /// <summary>Aborts the ticket production of a pending order; the ID of the permission already created for it, if any.</summary>
        public static Guid? AbortProductionOfPendingOrder(TorvozoSalesServiceInterfaceClient client, Guid orderId)
        {
            AbortProductionOfPendingOrderResponse response = client.AbortProductionOfPendingOrder(client.AuthenticationHeader, new AbortProductionOfPendingOrderRequest { OrderId = orderId.ToString() });
            // A null or empty permission ID gives null rather than Guid.Empty.
            return String.IsNullOrEmpty(response.PermissionId) ? (Guid?)null : new Guid(response.PermissionId);
        }

        public static Guid AddTicketItemIdentification(TorvozoSalesServiceInterfaceClient client, Guid ticketItemId, TorvoZo.Oss.Common.Identifications.Identification identification)
        {
            AddTicketItemIdentificationResponse response = client.AddTicketItemIdentification(client.AuthenticationHeader, new AddTicketItemIdentificationRequest
            {
                TicketItemId = ticketItemId.ToString(),
                Identification = Identification.Convert(identification)
            });
            // The returned ID is parsed from the answer, not taken from the argument.
            return new Guid(response.TicketItemId);
        }

        public static Guid RemoveTicketItemIdentification(TorvozoSalesServiceInterfaceClient client, Guid ticketItemId, TorvoZo.Oss.Common.Identifications.Identification identification)
        {
            RemoveTicketItemIdentificationResponse response = client.RemoveTicketItemIdentification(client.AuthenticationHeader, new RemoveTicketItemIdentificationRequest
            {
                TicketItemId = ticketItemId.ToString(),
                Identification = Identification.Convert(identification)
            });
            return new Guid(response.TicketItemId);
        }

        /// <summary>Replaces the identification of a coded ticket item, found by its permission's serial number.</summary>
        public static ReplaceTicketItemIdentificationResultData ReplaceTicketItemIdentification(TorvozoSalesServiceInterfaceClient client, Orders.CodedTicketItemReplacement replacement)
        {
            // A coded item is found by its old permission serial number, so TicketItemId is left
            // unset and the new serial number is sent along.
            return ReplaceTicketItemIdentification(client, new ReplaceTicketItemIdentificationRequest
            {
                OldPermissionSerialNumber = replacement.OldPermissionSerialNumber,
                OldIdentification = Identification.Convert(replacement.OldIdentification),
                NewIdentification = Identification.Convert(replacement.NewIdentification),
                NewPermissionSerialNumber = replacement.NewPermissionSerialNumber
            });
        }

        /// <summary>Replaces the identification of an uncoded ticket item, found by its ID.</summary>
        public static ReplaceTicketItemIdentificationResultData ReplaceTicketItemIdentification(TorvozoSalesServiceInterfaceClient client, Orders.UncodedTicketItemReplacement replacement)
        {
            // An uncoded item is found by its ID, so no serial numbers are sent.
            return ReplaceTicketItemIdentification(client, new ReplaceTicketItemIdentificationRequest
            {
                TicketItemId = replacement.TicketItemId.ToString(),
                OldIdentification = Identification.Convert(replacement.OldIdentification),
                NewIdentification = Identification.Convert(replacement.NewIdentification)
            });
        }

        private static ReplaceTicketItemIdentificationResultData ReplaceTicketItemIdentification(TorvozoSalesServiceInterfaceClient client, ReplaceTicketItemIdentificationRequest request)
        {
            // Both public overloads send their request through this call.
            ReplaceTicketItemIdentificationResponse response = client.ReplaceTicketItemIdentification(client.AuthenticationHeader, request);
            return new ReplaceTicketItemIdentificationResultData(new Guid(response.OrderId), ExecutionId(response.AsynchronousExecutionToken) ?? Guid.Empty);
        }

        /// <summary>The ticket items matching the search (ticket item, permission, serial number, identification, period).</summary>
        public static List<TicketItemSearchResultData> SearchTicketItem(TorvozoSalesServiceInterfaceClient client, SearchTicketItemData searchData, ConversionContext context)
        {
            SearchTicketItemResponse response = client.SearchTicketItem(client.AuthenticationHeader, new SearchTicketItemRequest(searchData));
            // A null result list gives an empty list, never null.
            return (response.TicketItemSearchResultList ?? new TicketItemSearchResult[0]).Select(r => r.Convert(context)).ToList();
        }

        public static Orders.TicketItemDetails GetTicketItemDetails(TorvozoSalesServiceInterfaceClient client, Guid ticketItemId, ConversionContext context)
        {
            GetTicketItemDetailsResponse response = client.GetTicketItemDetails(client.AuthenticationHeader, new GetTicketItemDetailsRequest { TicketItemId = ticketItemId.ToString() });
            return response.TicketItemDetails.Convert(context);
        }

        /// <summary>The identifications the order's e-tickets were issued on.</summary>
        public static List<TorvoZo.Oss.Common.Identifications.Identification> GetETicketInfos(TorvozoSalesServiceInterfaceClient client, Guid orderId)
        {
            ETicketAbleIdentification[] identifications = client.GetETicketInfos(client.AuthenticationHeader, new GetETicketInfosRequest { OrderId = orderId.ToString() });
            // A null answer gives an empty list, never null.
            return (identifications ?? new ETicketAbleIdentification[0]).Select(i => i.Convert()).ToList();
        }

        public static void UpdateReservedOrder(TorvozoSalesServiceInterfaceClient client, Orders.Order order, string languageCode)
        {
            client.UpdateReservedOrder(client.AuthenticationHeader, new UpdateReservedOrderRequest { Order = new Order(order, languageCode) });
        }

        public static void CommitReservedOrder(TorvozoSalesServiceInterfaceClient client, Guid orderId, Guid commitId)
        {
            client.CommitReservedOrder(client.AuthenticationHeader, new CommitReservedOrderRequest
            {
                OrderId = orderId.ToString(),
                CommitId = commitId != Guid.Empty ? commitId.ToString() : null
            });
        }

        /// <summary>Cancels a reserved order; returns the ID of the cancelation order.</summary>
        public static Guid CancelReservedOrder(TorvozoSalesServiceInterfaceClient client, Guid orderId, DateTime cancelationTime)
        {
            CancelReservedOrderResponse response = client.CancelReservedOrder(client.AuthenticationHeader, new CancelReservedOrderRequest
            {
                OrderId = orderId.ToString(),
                CancelationDateTime = ServiceTimeConverter.ConvertTimeToService(cancelationTime)
            });
            // The ID read from the answer is that of the cancelation order, not the reserved order
            // passed in.
            return new Guid(response.OrderId);
        }

        /// <summary>Takes a booked order back; true if the server rolled it back.</summary>
        public static bool RollbackOrder(TorvozoSalesServiceInterfaceClient client, Guid orderId)
        {
            // Only the Success flag of the answer is returned.
            return client.RollbackOrder(client.AuthenticationHeader, new RollbackOrderRequest { OrderId = orderId.ToString() }).Success;
        }

        public static void UpdateOrderAttributes(TorvozoSalesServiceInterfaceClient client, Orders.Order order, string languageCode)
        {
            client.UpdateOrderAttributes(client.AuthenticationHeader, new UpdateOrderAttributesRequest
            {
                OrderId = order.Id.ToString(),
                Attributes = OrderItem.CreateAttributes(languageCode, order.Attributes)?.ToArray()
            });
        }

        public static void UpdateOrderItemAttributes(TorvozoSalesServiceInterfaceClient client, Guid orderItemId, ObjectAttributesCollection attributes, string languageCode)
        {
            client.UpdateOrderItemAttributes(client.AuthenticationHeader, new UpdateOrderItemAttributesRequest
            {
                OrderItemId = orderItemId.ToString(),
                Attributes = OrderItem.CreateAttributes(languageCode, attributes)?.ToArray()
            });
        }

        public static void UpdateTicketItemAttributes(TorvozoSalesServiceInterfaceClient client, Guid ticketItemId, ObjectAttributesCollection attributes, string languageCode)
        {
            client.UpdateTicketItemAttributes(client.AuthenticationHeader, new UpdateTicketItemAttributesRequest
            {
                TicketItemId = ticketItemId.ToString(),
                Attributes = OrderItem.CreateAttributes(languageCode, attributes)?.ToArray()
            });
        }

        public static void SaveReceiptImageToOrder(TorvozoSalesServiceInterfaceClient client, Guid orderId, byte[] receiptImageData)
        {
            client.SaveReceiptImageToOrder(client.AuthenticationHeader, new SaveReceiptImageToOrderRequest { OrderId = orderId.ToString(), ReceiptImage = receiptImageData });
        }

        public static void SendAttributesToContractor(TorvozoSalesServiceInterfaceClient client, Guid contractorId, List<Orders.AttributeKeyValue> attributeKeyValues,
            string entityName, string entityId)
        {
            client.SendAttributesToContractor(client.AuthenticationHeader, new SendAttributesToContractorRequest
            {
                ContractorId = contractorId.ToString(),
                EntityName = entityName,
                EntityId = entityId,
                AttributeKeyValues = attributeKeyValues?.Select(a => new AttributeKeyValue(a)).ToArray()
            });
        }

        /// <summary>Reports the identifications of an order returned at the point of sale.</summary>
        public static ReturnDataCarriersResultData ReturnDataCarriers(TorvozoSalesServiceInterfaceClient client, Orders.Order order,
            List<TorvoZo.Oss.Common.Identifications.Identification> returnedIdentifications)
        {
            ReturnDataCarriersResponse response = client.ReturnDataCarriers(client.AuthenticationHeader, new ReturnDataCarriersRequest(order, returnedIdentifications));
            return new ReturnDataCarriersResultData(new Guid(response.OrderId), ExecutionId(response.AsynchronousExecutionToken));
        }

        /// <summary>Reports the identifications of an order returned after a check at the point of sale.</summary>
        public static ReturnDataCarriersResultData ReturnCheckedDataCarriers(TorvozoSalesServiceInterfaceClient client, Orders.Order order,
            List<Orders.CheckedIdentification> returnedIdentifications)
        {
            ReturnCheckedDataCarriersResponse response = client.ReturnCheckedDataCarriers(client.AuthenticationHeader, new ReturnCheckedDataCarriersRequest(order, returnedIdentifications));
            return new ReturnDataCarriersResultData(new Guid(response.OrderId), ExecutionId(response.AsynchronousExecutionToken));
        }

        /// <summary>Lets the sales service calculate the prices of the order items of an order.</summary>
        public static CalculatedOrderItemPriceList CalculateOrderPrice(TorvozoSalesServiceInterfaceClient client, Orders.Order order, string promotionCode,
            IEnumerable<TorvoZo.Oss.InventoryServices.CatalogContext> catalogs, string languageCode, TorvoZo.Oss.Common.CountryCode? countryCode)
        {
            // The context is built before the call, with null as its fourth value. It is used only
            // to convert the prices in the answer.
            var context = new ConversionContext(languageCode, catalogs, countryCode, null);
            CalculateOrderPriceResponse response = client.CalculateOrderPrice(client.AuthenticationHeader, new CalculateOrderPriceRequest
            {
                Order = new Order(order, languageCode),
                PromotionCode = promotionCode
            });
            var result = new CalculatedOrderItemPriceList();
            // A missing price list gives an empty result.
            foreach (CalculatedItemPrice price in response.OrderItemPrices ?? new CalculatedItemPrice[0])
            {
                // A price is matched to the order item whose Guid.ToString() equals its ID
                // exactly, so the service's IDs must use the same form and case. If no item
                // matches, Guid.Empty is passed as the product ID.
                Orders.OrderItem orderItem = order.OrderItems.FirstOrDefault(i => i.Id.ToString() == price.Id);
                result.OrderItemPrices.Add(price.Convert(context, orderItem != null ? orderItem.ProductId : Guid.Empty));
            }
            return result;
        }

        /// <summary>
        /// Converts a price the service sent. The service may send one of the net and gross amounts only: the
        /// other is completed from the tax details. A unit price can't be negative; a line price can (refunds).
        /// </summary>
        internal static TorvoZo.Oss.Common.Price CheckAndCompletePrice(Price price, ConversionContext context, Guid productId, bool isLinePrice)
        {
            if (price == null)
            {
                // A missing price becomes Price.Zero, so callers never get null.
                return TorvoZo.Oss.Common.Price.Zero;
            }
            // Completion runs only when exactly one of net and gross is specified. With both or
            // neither, the amounts stay as sent.
            if (price.AmountNetSpecified != price.AmountGrossSpecified)
            {
                // The taxes are the sum of all tax detail amounts, or 0 without details. For
                // example, gross 11.90 with one tax of 1.90 gives net 10.00.
                decimal taxes = price.TaxDetails?.Sum(t => t.TaxAmount) ?? 0m;
                if (price.AmountGrossSpecified)
                {
                    // The proxy price passed in is changed in place, so the caller's object also
                    // holds the completed amount.
                    price.AmountNet = price.AmountGross - taxes;
                    price.AmountNetSpecified = true;
                }
                else
                {
                    price.AmountGross = price.AmountNet + taxes;
                    price.AmountGrossSpecified = true;
                }
            }
            // Unit prices are checked after completion. For example, a gross of 5 with taxes of 6
            // gives a net of -1, and this throws.
            if (!isLinePrice && (price.AmountGross < 0m || price.AmountNet < 0m))
            {
                throw new InvalidOperationException("Negative unit price " + price.AmountGross + " " + price.CurrencyCode + " for product " + productId);
            }
            return price.Convert();
        }

        private static Guid? ExecutionId(AsynchronousExecutionToken token)
        {
            // A null token or an empty execution ID gives null. A malformed ID throws from new
            // Guid.
            return token == null || String.IsNullOrEmpty(token.ExecutionId) ? (Guid?)null : new Guid(token.ExecutionId);
        }

        private static GetOrdersResultData CreateOrdersResult(Order[] orders, int totalNumberOfEntries, TorvoZo.Oss.Common.PagingRequestData paging,
            ConversionContext context, bool compressed)
        {
            var collection = new Orders.OrderCollection();
            // A null orders array gives an empty collection.
            foreach (Order order in orders ?? new Order[0])
            {
                Orders.Order converted = order.Convert(context);
                converted.Compressed = compressed;
                collection.Add(converted);
            }
            // The total comes from the service. The block size and start index are null when the
            // request had no paging.
            return new GetOrdersResultData(collection, new TorvoZo.Oss.Common.PagingResponseData(totalNumberOfEntries, paging?.BlockSize, paging?.StartIndex));
        }

        private static BookOrderResultData CreateBookResult(Orders.Order order, string orderId, AsynchronousExecutionToken token, OrderElement[] elements, bool resolveIds)
        {
            var result = new BookOrderResultData(new Guid(orderId), ExecutionId(token));
            // Without resolveIds, or when the answer has no elements, the ID map of the result
            // stays empty.
            if (!resolveIds || elements == null)
            {
                return result;
            }

            // Temporary elements are matched to the server's by type, sort order and (already matched) parent.
            var temporary = new List<OrderIdDefinition>();
            // The candidates are every item, sub-item, package item and ticket item of the local
            // order. They are flattened depth-first, each with its local parent ID.
            AddDefinitions(temporary, order.Id, order.OrderItems);
            // Seeding the map with server order ID to local order ID lets top-level elements match
            // the local order as their parent.
            var serverToTemporary = new Dictionary<Guid, Guid> { { result.OrderId, order.Id } };
            foreach (OrderIdDefinition server in elements.Select(e => e.Convert()))
            {
                Guid parent;
                // An element whose parent has not been matched yet is skipped. The service must
                // therefore list parents before children, and the children of an unmatched parent
                // stay unresolved.
                if (!serverToTemporary.TryGetValue(server.ParentId, out parent))
                {
                    continue;
                }
                // Type, local parent and sort order must all agree. If two candidates have the
                // same sort order, the first in depth-first order wins.
                OrderIdDefinition match = temporary.FirstOrDefault(t => t.ElementType == server.ElementType && t.ParentId == parent && t.SortOrder == server.SortOrder);
                if (match == null)
                {
                    continue;
                }
                // Removing the match keeps one local element from being given to two server
                // elements.
                temporary.Remove(match);
                // Mapping the server ID to the local ID lets this element's own children find
                // their parent later in the loop.
                serverToTemporary[server.Id] = match.Id;
                // Only changed IDs go into the map. For example, local item A with server ID B
                // adds A to B, while an item whose ID the server kept is left out.
                if (match.Id != server.Id)
                {
                    result.TemporaryAndServerIdDictionary[match.Id] = server.Id;
                }
            }
            return result;
        }

        private static void AddDefinitions(List<OrderIdDefinition> definitions, Guid parentId, IEnumerable<Orders.OrderItem> orderItems)
        {
            foreach (Orders.OrderItem orderItem in orderItems)
            {
                // A package is tested first. Anything that is neither a package nor a ticket order
                // item counts as a plain OrderItem.
                OrderElementType type = orderItem is Orders.PackageOrderItem ? OrderElementType.PackageOrderItem
                    : orderItem is Orders.TicketOrderItem ? OrderElementType.TicketOrderItem : OrderElementType.OrderItem;
                definitions.Add(new OrderIdDefinition(orderItem.Id, parentId, type) { SortOrder = orderItem.SortOrder });
                // Sub-items, and the package items below, recurse with this item as their parent.
                // All of them land in the same flat list.
                AddDefinitions(definitions, orderItem.Id, orderItem.OrderItems);
                var package = orderItem as Orders.PackageOrderItem;
                if (package != null)
                {
                    AddDefinitions(definitions, orderItem.Id, package.PackageOrderItems);
                }
                var ticketOrderItem = orderItem as Orders.TicketOrderItem;
                if (ticketOrderItem != null)
                {
                    // Ticket items get the ticket order item as their parent and are not recursed
                    // into.
                    foreach (Orders.TicketItem ticketItem in ticketOrderItem.GetTicketItems())
                    {
                        definitions.Add(new OrderIdDefinition(ticketItem.Id, orderItem.Id, OrderElementType.TicketItem) { SortOrder = ticketItem.SortOrder });
                    }
                }
            }
        }
    }
}
