using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.OrderServices;
using CheckedIdentification = TorvoZo.Oss.Orders.CheckedIdentification;
using Identification = TorvoZo.Oss.Common.Identifications.Identification;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Orders through the sales service; while offline, orders are queued under temporary ids that the
    /// replay maps to the server's.
    /// </summary>
    public partial class SalesServiceManager
    {
        public BookOrderResultData BookOrder(Order order)
        {
            return BookOrder(order, false);
        }

        public BookOrderResultData BookOrderAndUpdateIds(Order order)
        {
            var result = BookOrder(order, true);
            UpdateOrderIds(order, result);
            return result;
        }

        private BookOrderResultData BookOrder(Order order, bool resolveIds)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.BookOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CreateOrder(_salesWebService, order, null, _defaultLanguage, resolveIds),
                reason =>
                {
                    EnsureTemporaryOrderId(order);
                    AddOfflineDataEntry(new BookOrderOfflineDataEntry(order, null, resolveIds), reason);
                    return new BookOrderResultData(order.Id, null);
                });
        }

        public BookOrderResultData PersistOrder(Order order, Guid shiftId, Guid temporaryShiftTransactionId, Guid? commitId = null)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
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
                    OrderService.CommitReservedOrder(_salesWebService, order.Id, Guid.Empty);
                    return order.Id;
                },
                reason =>
                {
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
            var cancelationTime = CorrectTimestamp(DateTime.Now, considerServerTimeCorrection);
            return PerformWebCallWithOfflineHandling(Services.Dta_SalesService, "SalesServiceManager.CancelReservedOrder() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CancelReservedOrder(_salesWebService, order.Id, cancelationTime),
                reason =>
                {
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
                    OrderService.UpdateOrderItemAttributes(_salesWebService, orderItem.Id, orderItem.Attributes, _defaultLanguage);
                    return true;
                },
                reason =>
                {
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
                    AddOfflineDataEntry(new ReturnCheckedDataCarriersOfflineDataEntry(order, returnedIdentifications), reason);
                    return new ReturnDataCarriersResultData(order.Id, null);
                });
        }

        /// <summary>
        /// An order booked offline keeps (or gets) a temporary id the replay maps to the server's.
        /// </summary>
        private void EnsureTemporaryOrderId(Order order)
        {
            if (order.Id == Guid.Empty)
            {
                order.Id = Guid.NewGuid();
            }
            _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(order.Id));
        }

        /// <summary>
        /// Gives the order and its items the ids the server returned for their temporary ones.
        /// </summary>
        private static void UpdateOrderIds(Order order, BookOrderResultData result)
        {
            order.Id = result.OrderId;
            UpdateOrderItemIds(order.OrderItems, result.TemporaryAndServerIdDictionary);
        }

        private static void UpdateOrderItemIds(IEnumerable<OrderItem> orderItems, Dictionary<Guid, Guid> temporaryAndServerIds)
        {
            foreach (var orderItem in orderItems)
            {
                Guid serverId;
                if (temporaryAndServerIds.TryGetValue(orderItem.Id, out serverId))
                {
                    orderItem.Id = serverId;
                }
                UpdateOrderItemIds(orderItem.OrderItems, temporaryAndServerIds);
                var package = orderItem as PackageOrderItem;
                if (package != null)
                {
                    UpdateOrderItemIds(package.PackageOrderItems, temporaryAndServerIds);
                }
            }
        }
    }
}
