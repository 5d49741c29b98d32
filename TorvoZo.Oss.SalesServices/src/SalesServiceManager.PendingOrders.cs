using System;
using System.Diagnostics;
using TorvoZo.Oss.Orders;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Pending orders: booked before their tickets are produced, then committed, replaced by a corrected order or their
    /// production aborted. Online only: a pending order waits on the back office.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Books the order as pending and hands back the booked copy with the server's ids (the caller's order keeps its
        /// own ids, the cash desk applies the copy's by sort order; it gets the confirmation number).
        /// </summary>
        public Order BookPendingOrder(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            var booked = order.Clone();
            EnsureTemporaryItemIds(booked.OrderItems);
            var result = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.BookPendingOrder() failed", UpdateCorrelationIdForServiceAuthentication,
                () => WebServiceCall("OrderService", "CreatePendingOrder", () => OrderService.CreatePendingOrder(_salesWebService, booked, _defaultLanguage, true)));
            UpdateOrderIds(booked, result);
            booked.IsPendingOrder = true;
            // The caller's order is paid and receipted under the confirmation number (its transaction number).
            order.ConfirmationNumber = booked.ConfirmationNumber;
            Trace.Write($"SalesServiceManager.BookPendingOrder() - OrderId='{booked.Id}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
            return booked;
        }

        public CommitPendingOrderResultData CommitPendingOrder(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CommitPendingOrder() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CommitPendingOrder(_salesWebService, order.Id));
        }

        /// <summary>
        /// Cancels the pending order (and so its ticket productions) and books the replacement as pending in its place;
        /// the booked copy of the replacement, with the server's ids, is handed back (not committed).
        /// </summary>
        public Order ReplacePendingOrder(Guid pendingOrderId, Order replacementOrder)
        {
            if (replacementOrder == null) { throw new ArgumentNullException("replacementOrder"); }
            var booked = replacementOrder.Clone();
            EnsureTemporaryItemIds(booked.OrderItems);
            var result = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ReplacePendingOrder() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.ReplacePendingOrder(_salesWebService, pendingOrderId, booked, _defaultLanguage));
            UpdateOrderIds(booked, result);
            booked.IsPendingOrder = true;
            Trace.Write($"SalesServiceManager.ReplacePendingOrder() - PendingOrderId='{pendingOrderId}' OrderId='{booked.Id}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
            return booked;
        }

        public Guid? AbortProductionOfPendingOrder(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.AbortProductionOfPendingOrder() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.AbortProductionOfPendingOrder(_salesWebService, order.Id));
        }
    }
}
