/*
 * Sends the sales service's requests that undo a sale and turns the answers into result data:
 * cancelling order items or ticket items, refunding a ticket item, checking a data carrier return,
 * and adding a contact to a shift transaction. Each public method converts its Guid and DateTime
 * arguments into the service's strings and service time. It then calls the client with the
 * client's own authentication header and converts the IDs and dates that come back. Every price
 * argument passes through CorrectedPrice, so null and zero reach the service the same way.
 * CancelResult builds the cancel results and shares ExecutionId with the order calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    /// <summary>
    /// Calls of the sales service that take back what was sold: order items and ticket items cancelled (the
    /// service books a cancelation order and, where the unit price of what stays changes, a correction order),
    /// ticket items refunded, the return of a data carrier checked; and a contact added to a shift transaction.
    /// </summary>
    public static partial class OrderService
    {
        /// <summary>Cancels a whole order item.</summary>
        public static CancelOrderItemResultData CancelOrderItem(TorvozoSalesServiceInterfaceClient client, Guid orderId, Guid orderItemId, DateTime cancelationTime)
        {
            // The cancelation time goes to the service in service time. The system date in the
            // answer is converted back with ConvertTimeFromService.
            CancelOrderItemResponse response = client.CancelOrderItem(client.AuthenticationHeader, new CancelOrderItemRequest
            {
                OrderId = orderId.ToString(),
                OrderItemId = orderItemId.ToString(),
                CancelationDate = ServiceTimeConverter.ConvertTimeToService(cancelationTime)
            });
            // If there is no token or the execution ID is empty, the result gets Guid.Empty, not
            // null. No correction order ID is read from this answer.
            return new CancelOrderItemResultData(ExecutionId(response.AsynchronousExecutionToken) ?? Guid.Empty, new Guid(response.OriginalOrderId),
                new Guid(response.CancelationOrderId), ServiceTimeConverter.ConvertTimeFromService(response.CancelationSystemDate));
        }

        /// <summary>Cancels a quantity of an order item; what stays may get a corrected unit price.</summary>
        public static CancelOrderItemResultData CancelOrderItems(TorvozoSalesServiceInterfaceClient client, Guid orderId, Guid orderItemId, ulong quantity,
            TorvoZo.Oss.Common.Price correctedOrderItemUnitPrice, TorvoZo.Oss.Common.Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, DateTime cancelationTime)
        {
            // Two things are sent as null: a null or zero corrected price, and a missing rule ID.
            // The quantity is sent unchecked against the item's quantity.
            CancelOrderItemsResponse response = client.CancelOrderItems(client.AuthenticationHeader, new CancelOrderItemsRequest
            {
                OrderId = orderId.ToString(),
                OrderItemId = orderItemId.ToString(),
                Quantity = quantity,
                CorrectedOrderItemUnitPrice = CorrectedPrice(correctedOrderItemUnitPrice),
                CorrectedOrderItemBaseUnitPrice = CorrectedPrice(correctedOrderItemBaseUnitPrice),
                CorrectedOrderItemRuleId = correctedOrderItemRuleId?.ToString(),
                CancelationDate = ServiceTimeConverter.ConvertTimeToService(cancelationTime)
            });
            // CancelResult turns a missing correction order ID into Guid.Empty. Callers can test
            // for that to see that no correction order was booked.
            return CancelResult(response.AsynchronousExecutionToken, response.OriginalOrderId, response.CancelationOrderId, response.CancelationSystemDate, response.CorrectionOrderId);
        }

        /// <summary>Cancels ticket items of a ticket order item; what stays may get a corrected unit price.</summary>
        public static CancelOrderItemResultData CancelTicketOrderItems(TorvozoSalesServiceInterfaceClient client, Guid orderId, Guid orderItemId, IEnumerable<Guid> ticketItemIds,
            TorvoZo.Oss.Common.Price correctedOrderItemUnitPrice, TorvoZo.Oss.Common.Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, DateTime cancelationTime)
        {
            // The ticket item IDs are enumerated once, into a string array. An empty sequence
            // sends an empty array.
            CancelTicketOrderItemsResponse response = client.CancelTicketOrderItems(client.AuthenticationHeader, new CancelTicketOrderItemsRequest
            {
                OrderId = orderId.ToString(),
                OrderItemId = orderItemId.ToString(),
                TicketItemIds = ticketItemIds.Select(id => id.ToString()).ToArray(),
                CorrectedOrderItemUnitPrice = CorrectedPrice(correctedOrderItemUnitPrice),
                CorrectedOrderItemBaseUnitPrice = CorrectedPrice(correctedOrderItemBaseUnitPrice),
                CorrectedOrderItemRuleId = correctedOrderItemRuleId?.ToString(),
                CancelationDate = ServiceTimeConverter.ConvertTimeToService(cancelationTime)
            });
            return CancelResult(response.AsynchronousExecutionToken, response.OriginalOrderId, response.CancelationOrderId, response.CancelationSystemDate, response.CorrectionOrderId);
        }

        /// <summary>What a refund of the ticket item pays back, refund costs deducted.</summary>
        public static TorvoZo.Oss.Common.Price CalculateRefundAmount(TorvozoSalesServiceInterfaceClient client, Guid ticketItemId)
        {
            CalculateRefundAmountResponse response = client.CalculateRefundAmount(client.AuthenticationHeader, new CalculateRefundAmountRequest { TicketItemId = ticketItemId.ToString() });
            // If the answer has no refund amount, the result is Price.Zero. CorrectedPrice treats
            // that same value as no price.
            return response.RefundAmount != null ? response.RefundAmount.Convert() : TorvoZo.Oss.Common.Price.Zero;
        }

        /// <summary>Refunds a ticket item; the service books a refund order.</summary>
        public static RefundTicketItemResultData RefundTicketItem(TorvozoSalesServiceInterfaceClient client, Guid ticketItemId, TorvoZo.Oss.Common.Price refundUnitPrice,
            TorvoZo.Oss.Common.Price refundBaseUnitPrice, TorvoZo.Oss.Common.Price calculatedRefundPrice, Guid? refundRuleId, TorvoZo.Oss.Common.Quantity? valueQuantity, DateTime refundTime)
        {
            // All three prices go through CorrectedPrice, so a zero calculated refund price is
            // sent as no price rather than as a refund of zero. The value quantity is sent only
            // when it has a value.
            RefundTicketItemResponse response = client.RefundTicketItem(client.AuthenticationHeader, new RefundTicketItemRequest
            {
                TicketItemId = ticketItemId.ToString(),
                RefundUnitPrice = CorrectedPrice(refundUnitPrice),
                RefundBaseUnitPrice = CorrectedPrice(refundBaseUnitPrice),
                CalculatedRefundPrice = CorrectedPrice(calculatedRefundPrice),
                RefundRuleId = refundRuleId?.ToString(),
                ValueQuantity = valueQuantity.HasValue ? new Value(valueQuantity.Value) : null,
                RefundDate = ServiceTimeConverter.ConvertTimeToService(refundTime)
            });
            // The refund order ID must be a GUID string; new Guid throws on a missing or malformed
            // ID.
            return new RefundTicketItemResultData(new Guid(response.OrderId), ExecutionId(response.AsynchronousExecutionToken) ?? Guid.Empty);
        }

        /// <summary>Whether the data carrier can be taken back with the product, and what stays on it.</summary>
        public static DataCarrierReturnResultData CheckDataCarrierReturn(TorvozoSalesServiceInterfaceClient client, Guid productId, TorvoZo.Oss.DataCarriers.DataCarrier dataCarrier)
        {
            // The local data carrier is wrapped in the proxy type for the request. The same local
            // object is then put into the result.
            CheckDataCarrierReturnResponse response = client.CheckDataCarrierReturn(client.AuthenticationHeader, new CheckDataCarrierReturnRequest
            {
                ProductId = productId.ToString(),
                DataCarrier = new DataCarrier(dataCarrier)
            });
            // Status and code are matched by enum name, case-sensitively. A name the local enum
            // does not have makes Enum.Parse throw ArgumentException.
            var result = new DataCarrierReturnResultData(dataCarrier,
                (DataCarrierReturnResultStatus)Enum.Parse(typeof(DataCarrierReturnResultStatus), response.Status.ToString()),
                (DataCarrierReturnResultCode)Enum.Parse(typeof(DataCarrierReturnResultCode), response.Code.ToString()));
            // RemainingValue stays unset unless the service marked it as specified. A remaining
            // value without a specified unit gets DataCarrierReturnRemainingValueUnit.Undefined.
            if (response.RemainingValueSpecified)
            {
                result.RemainingValue = new DataCarrierReturnRemainingValue(response.RemainingValue, response.RemainingValueUnitSpecified
                    ? (DataCarrierReturnRemainingValueUnit)Enum.Parse(typeof(DataCarrierReturnRemainingValueUnit), response.RemainingValueUnit.ToString())
                    : DataCarrierReturnRemainingValueUnit.Undefined);
            }
            // If the check ID is null or empty, DataCarrierCheckId keeps its default. A non-empty
            // ID must parse as a GUID.
            if (!String.IsNullOrEmpty(response.DataCarrierCheckId))
            {
                result.DataCarrierCheckId = new Guid(response.DataCarrierCheckId);
            }
            return result;
        }

        /// <summary>
        /// Nothing from the answer is returned; a failure reaches the caller only as an exception
        /// from the client call.
        /// </summary>
        public static void AddContactToShiftTransaction(TorvozoSalesServiceInterfaceClient client, Guid shiftTransactionId, Guid contactId)
        {
            client.AddContactToShiftTransaction(client.AuthenticationHeader, new AddContactToShiftTransactionRequest
            {
                ShiftTransactionId = shiftTransactionId.ToString(),
                ContactId = contactId.ToString()
            });
        }

        // A zero price means: no correction, the service keeps the price it has.
        private static Price CorrectedPrice(TorvoZo.Oss.Common.Price price)
        {
            // A null price and Price.Zero both give null. Any other price is wrapped in the proxy
            // Price.
            return price == null || price == TorvoZo.Oss.Common.Price.Zero ? null : new Price(price);
        }

        private static CancelOrderItemResultData CancelResult(AsynchronousExecutionToken token, string originalOrderId, string cancelationOrderId, DateTime cancelationSystemDate,
            string correctionOrderId)
        {
            // The original and cancelation order IDs must be GUID strings. Only the correction
            // order ID may be missing: null or empty gives Guid.Empty.
            return new CancelOrderItemResultData(ExecutionId(token) ?? Guid.Empty, new Guid(originalOrderId), new Guid(cancelationOrderId),
                ServiceTimeConverter.ConvertTimeFromService(cancelationSystemDate), String.IsNullOrEmpty(correctionOrderId) ? Guid.Empty : new Guid(correctionOrderId));
        }
    }
}
