/*
 * Builds orders and their items on the client, then sends them through the sales web service to be
 * booked, persisted, committed, updated, canceled, rolled back or to have data carriers returned.
 * Each call passes two lambdas to a shared wrapper: one makes the web call, the other receives a
 * reason, queues an offline data entry and returns a locally made result. Several paths give the
 * order a temporary id and register it in the shared `_offlineData` id mappings. Booking with id
 * resolution first gives every unbooked item a temporary id, then writes the server's ids back
 * from the result's dictionary. The expected order of calls is `CreateOrder`, then `AddOrderItem`
 * or `TryAddOrderItem`, then one of the booking methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.OrderServices;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;
using CheckedIdentification = TorvoZo.Oss.Orders.CheckedIdentification;
using Identification = TorvoZo.Oss.Common.Identifications.Identification;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Orders through the sales service; while offline, orders are queued under temporary ids that the
    /// replay maps to the server's.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// A new, empty order of the given time, in the point of sale's country, priced by the manager's price calculator.
        /// </summary>
        public Order CreateOrder(DateTime orderDate, bool considerServerTimeCorrection)
        {
            // The order date goes through `CorrectTimestamp`, so it can differ from `orderDate`.
            // The country code is null when no point-of-sale sales config is loaded, and the order
            // still gets created.
            var order = new Order(CorrectTimestamp(orderDate, considerServerTimeCorrection),
                CurrentPointOfSaleSalesConfig == null ? null : CurrentPointOfSaleSalesConfig.PointOfSaleCountryCode, this.OrderItemPriceCalculator);
            // The trace shows `order.Date`, which is the corrected timestamp, not the value the
            // caller passed.
            Trace.Write($"SalesServiceManager.CreateOrder() - OrderDate='{order.Date}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return order;
        }

        public OrderItem AddOrderItem(Order order, Product product, Quantity quantity, DateTime validFrom, bool considerServerTimeCorrection, bool isDepotTicket, bool setCustomerData)
        {
            // Keeps the older signature by turning the consistency check on.
            return AddOrderItem(order, product, quantity, validFrom, considerServerTimeCorrection, isDepotTicket, setCustomerData, true);
        }

        /// <summary>
        /// Adds an item of the product (from the loaded catalog holding it) to the order; the order prices it. An item
        /// the order refuses (not well defined, not valid, no price) raises the order's error.
        /// </summary>
        public OrderItem AddOrderItem(Order order, Product product, Quantity quantity, DateTime validFrom, bool considerServerTimeCorrection, bool isDepotTicket, bool setCustomerData, bool checkConsistency)
        {
            // `CreateOrderItem` throws before the order is touched, so a null argument or a
            // product in no loaded catalog leaves the order unchanged.
            var orderItem = CreateOrderItem(order, product, quantity, validFrom, considerServerTimeCorrection, isDepotTicket, setCustomerData);
            // On refusal the order raises its error here, so the item made above is dropped and
            // not returned.
            order.AddOrderItem(orderItem, checkConsistency);
            return orderItem;
        }

        /// <summary>
        /// As <see cref="AddOrderItem(Order, Product, Quantity, DateTime, bool, bool, bool, bool)"/>, but an item the order
        /// refuses is not added: null is returned and the reason handed out in <paramref name="exception"/>.
        /// </summary>
        public OrderItem TryAddOrderItem(Order order, Product product, Quantity quantity, DateTime validFrom, bool considerServerTimeCorrection, bool isDepotTicket, bool setCustomerData, bool checkConsistency, out Exception exception, bool suppressTracing = false)
        {
            // Cleared first, so a successful add always hands out a null exception.
            exception = null;
            try
            {
                var orderItem = CreateOrderItem(order, product, quantity, validFrom, considerServerTimeCorrection, isDepotTicket, setCustomerData);
                // This overload reports a refusal through the `ref` exception instead of throwing.
                // The item counts as added only when the exception stays null.
                order.AddOrderItem(orderItem, checkConsistency, ref exception, true);
                if (exception == null)
                {
                    return orderItem;
                }
            }
            catch (Exception exc)
            {
                // This also catches the argument exceptions `CreateOrderItem` throws (null order
                // or product, no catalog, product not orderable), so `TryAddOrderItem` reports
                // them without throwing.
                exception = exc;
            }
            if (!suppressTracing)
            {
                // `product` can be null here when its null check was what failed, so the message
                // falls back to `Guid.Empty`.
                TraceExceptionHelper(exception, $"SalesServiceManager.TryAddOrderItem() - ProductId='{(product == null ? Guid.Empty : product.Id)}' not added");
            }
            // Reached both when the order refused the item and when something threw. Either way no
            // item is returned.
            return null;
        }

        private OrderItem CreateOrderItem(Order order, Product product, Quantity quantity, DateTime validFrom, bool considerServerTimeCorrection, bool isDepotTicket, bool setCustomerData)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            if (product == null) { throw new ArgumentNullException("product"); }
            // Takes the first context in `GetCatalogContexts` order whose catalog holds the
            // product id; contexts without a catalog are skipped. If two catalogs hold the
            // product, the first wins, and its contractor's `NetPrices` decides the pricing mode.
            var catalogContext = GetCatalogContexts.FirstOrDefault(c => c.Catalog != null && c.Catalog.GetProduct(product.Id) != null);
            if (catalogContext == null)
            {
                throw new ArgumentException($"Product '{product.Id}' is in no loaded catalog", "product");
            }
            // The item's `validFrom` is corrected the same way as the order date. It is priced
            // against the matching catalog and that catalog's contractor net-price setting.
            var orderItem = Order.CreateOrderItem(product, quantity, CorrectTimestamp(validFrom, considerServerTimeCorrection), isDepotTicket, catalogContext.Catalog,
                setCustomerData, OrderItemDataProvider, catalogContext.Contractor.NetPrices);
            // `Order.CreateOrderItem` signals "can't be ordered" with null. Turning that into an
            // exception means callers get either an item or an exception, never null.
            if (orderItem == null)
            {
                throw new ArgumentException($"Product '{product.Id}' can't be ordered", "product");
            }
            return orderItem;
        }

        public BookOrderResultData BookOrder(Order order)
        {
            // Books without id resolution: item ids are not prepared, and the result is not
            // written back into the order.
            return BookOrder(order, false);
        }

        public BookOrderResultData BookOrderAndUpdateIds(Order order)
        {
            var result = BookOrder(order, true);
            // Writes the server's order id and item ids from the result back into the order and
            // its nested items.
            UpdateOrderIds(order, result);
            return result;
        }

        private BookOrderResultData BookOrder(Order order, bool resolveIds)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            // `resolveIds` decides two things: whether items get temporary ids first, and the flag
            // sent to the service, so the server can map those ids.
            if (resolveIds)
            {
                // Every item, nested item and ticket item needs a distinct non-empty id before the
                // call, otherwise the returned dictionary could not be matched back.
                EnsureTemporaryItemIds(order.OrderItems);
            }
            // The online call runs through `WebServiceCall` with the service and operation names.
            // The last lambda is the fallback, which receives a reason.
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.BookOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => WebServiceCall("OrderService", "CreateOrder", () => OrderService.CreateOrder(_salesWebService, order, null, _defaultLanguage, resolveIds)),
                reason =>
                {
                    // An order booked through the fallback gets an id and a registered mapping
                    // before it is queued, so the replay can tie the queued entry to the server's
                    // order.
                    EnsureTemporaryOrderId(order);
                    // `resolveIds` is stored with the entry, so the replay books the order the
                    // same way the caller asked for.
                    AddOfflineDataEntry(new BookOrderOfflineDataEntry(order, null, resolveIds), reason);
                    // The fallback result carries the temporary order id and no id dictionary.
                    return new BookOrderResultData(order.Id, null);
                });
        }

        /// <summary>
        /// Books the order with other credentials (a correction produced for another user or point of sale); online only,
        /// the offline queue replays with the manager's own credentials.
        /// </summary>
        public BookOrderResultData BookOrder(Order order, string client, string user, string password, string organization = null, string pointOfSale = null)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            // Starts from the manager's own descriptor: the URL and timeout are kept and only the
            // authentication is replaced.
            var own = _config.SalesServiceDescriptor;
            // Without an organization the own sales context is reused, and `pointOfSale` is then
            // ignored. With one, both go into the new context.
            var salesContext = organization == null ? own.Authentication.SalesContext : new SalesContext(organization, pointOfSale);
            // `client` is used as both the client name and the working client name.
            var descriptor = new ServiceDescriptor(own.Url, new AuthenticationContext(client, client, user, password, salesContext), own.Timeout);
            // A separate proxy is built for this call, so `_salesWebService` and its
            // authentication header stay untouched.
            var salesWebService = CreateClient(descriptor, (b, a) => new OrderServices.Proxy.TorvozoSalesServiceInterfaceClient(b, a));
            // The header takes the given credentials but the manager's current `_correlationId`.
            SetHeader(salesWebService, descriptor, c => new OrderServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            try
            {
                // No fallback lambda is passed, so nothing is queued for this call. It books with
                // id resolution off, so item ids are neither prepared nor mapped.
                return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.BookOrder() with authentication failed", UpdateCorrelationIdForServiceAuthentication,
                    () => OrderService.CreateOrder(salesWebService, order, null, _defaultLanguage, false));
            }
            finally
            {
                // The per-call proxy is aborted in `finally`, so it is torn down whether the
                // booking returned or threw.
                salesWebService.Abort();
            }
        }

        /// <summary>
        /// Books the order as a reservation (picked up later by its confirmation number, which the order gets, and
        /// <see cref="CommitReservedOrder"/>); the order and its items get the server's ids. Online only: the
        /// reservation must be known to the back office to be picked up anywhere.
        /// </summary>
        public Guid BookReservedOrder(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            // Items get temporary ids before the call so the result can map them to the server's
            // ids. No fallback exists here, so nothing is queued.
            EnsureTemporaryItemIds(order.OrderItems);
            var result = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.BookReservedOrder() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CreateReservedOrder(_salesWebService, order, _defaultLanguage, true));
            // Replaces the order id and the mapped item ids with the server's; the returned
            // `order.Id` is therefore the server's id.
            UpdateOrderIds(order, result);
            Trace.Write($"SalesServiceManager.BookReservedOrder() - OrderId='{order.Id}' ConfirmationNumber='{order.ConfirmationNumber}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
            return order.Id;
        }

        public BookOrderResultData PersistOrder(Order order, Guid shiftId, Guid temporaryShiftTransactionId, Guid? commitId = null)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            // The online path returns the service's result. The fallback gives the order a
            // temporary id and queues it with its shift, shift-transaction and optional commit
            // ids.
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.PersistOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.PersistOrder(_salesWebService, order, shiftId, temporaryShiftTransactionId, commitId, _defaultLanguage),
                reason =>
                {
                    EnsureTemporaryOrderId(order);
                    AddOfflineDataEntry(new PersistOrderOfflineDataEntry(order, shiftId, temporaryShiftTransactionId, commitId), reason);
                    return new BookOrderResultData(order.Id, null);
                });
        }

        public Guid PersistReservedOrder(Order order, Guid shiftId, Guid temporaryShiftTransactionId, Guid? commitId = null)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.PersistReservedOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.PersistOrder(_salesWebService, order, shiftId, temporaryShiftTransactionId, commitId, _defaultLanguage).OrderId,
                reason =>
                {
                    EnsureTemporaryOrderId(order);
                    AddOfflineDataEntry(new PersistReservedOrderOfflineDataEntry(order, shiftId, temporaryShiftTransactionId, commitId), reason);
                    return order.Id;
                });
        }

        public Guid CommitReservedOrder(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.CommitReservedOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Only the order id is sent, with `Guid.Empty` as the second argument. Unlike
                    // booking, no temporary id is ensured here, so the order is expected to carry
                    // its id already.
                    OrderService.CommitReservedOrder(_salesWebService, order.Id, Guid.Empty);
                    return order.Id;
                },
                reason =>
                {
                    // Both paths return the same `order.Id`, so callers can't tell from the result
                    // whether the commit was queued.
                    AddOfflineDataEntry(new CommitReservedOrderOfflineDataEntry(order), reason);
                    return order.Id;
                });
        }

        public Guid UpdateReservedOrder(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.UpdateReservedOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Sends the whole order. As with the commit, the id is not prepared here and
                    // both paths return `order.Id`.
                    OrderService.UpdateReservedOrder(_salesWebService, order, _defaultLanguage);
                    return order.Id;
                },
                reason =>
                {
                    AddOfflineDataEntry(new UpdateReservedOrderOfflineDataEntry(order), reason);
                    return order.Id;
                });
        }

        public Guid CancelReservedOrder(Order order, bool considerServerTimeCorrection)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            // The cancelation time is taken once, before the call, so the online call and the
            // queued entry carry the same timestamp.
            var cancelationTime = CorrectTimestamp(DateTime.Now, considerServerTimeCorrection);
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.CancelReservedOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CancelReservedOrder(_salesWebService, order.Id, cancelationTime),
                reason =>
                {
                    // Offline, a fresh id stands for the cancelation's own order. It is registered
                    // as a mapping and returned, and the replay links it to the server's.
                    var cancelOrderId = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(cancelOrderId));
                    AddOfflineDataEntry(new CancelReservedOrderOfflineDataEntry(order, cancelationTime, cancelOrderId), reason);
                    return cancelOrderId;
                });
        }

        public bool RollbackOrder(Guid orderId)
        {
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.RollbackOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.RollbackOrder(_salesWebService, orderId),
                reason =>
                {
                    // The fallback returns true, so the caller sees the same result as a
                    // successful online rollback.
                    AddOfflineDataEntry(new RollbackOrderOfflineDataEntry(orderId), reason);
                    return true;
                });
        }

        public void UpdateOrderAttributes(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.UpdateOrderAttributes() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    OrderService.UpdateOrderAttributes(_salesWebService, order, _defaultLanguage);
                    // The wrapper needs a value, so both lambdas return true; the method discards
                    // it.
                    return true;
                },
                reason =>
                {
                    AddOfflineDataEntry(new UpdateOrderAttributesOfflineDataEntry(order), reason);
                    return true;
                });
        }

        public void UpdateOrderItemAttributes(OrderItem orderItem)
        {
            if (orderItem == null) { throw new ArgumentNullException("orderItem"); }
            PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.UpdateOrderItemAttributes() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Only the item id and its attributes are sent, not the whole order.
                    OrderService.UpdateOrderItemAttributes(_salesWebService, orderItem.Id, orderItem.Attributes, _defaultLanguage);
                    return true;
                },
                reason =>
                {
                    // The item itself is queued, so the replay sends its attributes as they are at
                    // replay time.
                    AddOfflineDataEntry(new UpdateOrderItemAttributesOfflineDataEntry(orderItem), reason);
                    return true;
                });
        }

        public void UpdateTicketItemAttributes(TicketItem ticketItem)
        {
            if (ticketItem == null) { throw new ArgumentNullException("ticketItem"); }
            PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.UpdateTicketItemAttributes() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // Only the ticket item id and its attributes are sent.
                    OrderService.UpdateTicketItemAttributes(_salesWebService, ticketItem.Id, ticketItem.Attributes, _defaultLanguage);
                    return true;
                },
                reason =>
                {
                    AddOfflineDataEntry(new UpdateTicketItemAttributesOfflineDataEntry(ticketItem), reason);
                    return true;
                });
        }

        public ReturnDataCarriersResultData ReturnDataCarriers(Order order, List<Identification> returnedIdentifications)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.ReturnDataCarriers() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.ReturnDataCarriers(_salesWebService, order, returnedIdentifications),
                reason =>
                {
                    // The order gets a temporary id and mapping as in booking. The result then
                    // carries that id and no second value.
                    EnsureTemporaryOrderId(order);
                    AddOfflineDataEntry(new ReturnedDataCarriersOfflineDataEntry(order, returnedIdentifications), reason);
                    return new ReturnDataCarriersResultData(order.Id, null);
                });
        }

        public ReturnDataCarriersResultData ReportReturnedAndCheckedDataCarriers(Order order, List<CheckedIdentification> returnedIdentifications)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.ReportReturnedAndCheckedDataCarriers() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.ReturnCheckedDataCarriers(_salesWebService, order, returnedIdentifications),
                reason =>
                {
                    EnsureTemporaryOrderId(order);
                    // Queued as a separate entry type, so the replay calls the checked variant
                    // again.
                    AddOfflineDataEntry(new ReturnCheckedDataCarriersOfflineDataEntry(order, returnedIdentifications), reason);
                    return new ReturnDataCarriersResultData(order.Id, null);
                });
        }

        /// <summary>
        /// An order booked offline keeps (or gets) a temporary id the replay maps to the server's.
        /// </summary>
        private void EnsureTemporaryOrderId(Order order)
        {
            // An order that already has an id keeps it; only an empty id is replaced.
            if (order.Id == Guid.Empty)
            {
                order.Id = Guid.NewGuid();
            }
            // The mapping is registered whether the id was just made or already present.
            _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(order.Id));
        }

        /// <summary>
        /// Gives the order and its items the ids the server returned for their temporary ones.
        /// </summary>
        private static void UpdateOrderIds(Order order, BookOrderResultData result)
        {
            // The order id is taken from the result without checking it against the current one.
            order.Id = result.OrderId;
            UpdateOrderItemIds(order.OrderItems, result.TemporaryAndServerIdDictionary);
        }

        private static void UpdateOrderItemIds(IEnumerable<OrderItem> orderItems, Dictionary<Guid, Guid> temporaryAndServerIds)
        {
            // Walks the same tree `EnsureTemporaryItemIds` fills: nested items, package items and
            // ticket items. An id with no entry in the dictionary stays as it is. Example: an item
            // with temporary id A and an entry A→B ends up with id B.
            foreach (var orderItem in orderItems)
            {
                Guid serverId;
                if (temporaryAndServerIds.TryGetValue(orderItem.Id, out serverId))
                {
                    orderItem.Id = serverId;
                }
                // Recursion covers nested items at any depth before package contents are handled.
                UpdateOrderItemIds(orderItem.OrderItems, temporaryAndServerIds);
                var package = orderItem as PackageOrderItem;
                if (package != null)
                {
                    UpdateOrderItemIds(package.PackageOrderItems, temporaryAndServerIds);
                }
                var ticketOrderItem = orderItem as TicketOrderItem;
                if (ticketOrderItem != null)
                {
                    // Ticket items are not order items, so they are mapped here on their own and
                    // nothing below them is visited.
                    foreach (var ticketItem in ticketOrderItem.GetTicketItems())
                    {
                        if (temporaryAndServerIds.TryGetValue(ticketItem.Id, out serverId))
                        {
                            ticketItem.Id = serverId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Items not booked yet get temporary ids, so the ids the server gives them can be told apart.
        /// </summary>
        private static void EnsureTemporaryItemIds(IEnumerable<OrderItem> orderItems)
        {
            foreach (var orderItem in orderItems)
            {
                // Items that already have an id keep it, so re-booking prepared items adds no new
                // ids.
                if (orderItem.Id == Guid.Empty)
                {
                    orderItem.Id = Guid.NewGuid();
                }
                // Recurses in the same order as `UpdateOrderItemIds`, so every id the server may
                // map has been set first.
                EnsureTemporaryItemIds(orderItem.OrderItems);
                var package = orderItem as PackageOrderItem;
                if (package != null)
                {
                    EnsureTemporaryItemIds(package.PackageOrderItems);
                }
                var ticketOrderItem = orderItem as TicketOrderItem;
                if (ticketOrderItem != null)
                {
                    // Only ticket items without an id get one.
                    foreach (var ticketItem in ticketOrderItem.GetTicketItems().Where(t => t.Id == Guid.Empty))
                    {
                        ticketItem.Id = Guid.NewGuid();
                    }
                }
            }
        }
    }
}
