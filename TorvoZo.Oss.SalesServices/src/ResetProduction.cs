/*
 * Treats two ticket items as equal when their PermissionId values match, and pairs an original
 * order item with its cancellation items and an optional nested context.
 */
#nullable enable

using System;
using System.Collections.Generic;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    public class TicketItemComparer : EqualityComparer<TicketItem>
    {
        public override bool Equals(TicketItem? x, TicketItem? y)
        {
            // A null x or y throws here instead of comparing.
            return x!.PermissionId.Equals(y!.PermissionId);
        }

        public override int GetHashCode(TicketItem obj)
        {
            // All items share one hash code, so items with equal PermissionId values always hash
            // alike.
            return 4711;
        }
    }

    public class OrderItemCancellationContext
    {
        #region properties

        public OrderItem OriginalOrderItem
        {
            get => _originalOrderItem;

            set => _originalOrderItem = value;
        }

        public List<OrderItem> CancelationOrderItems
        {
            get => _cancelationItems;
        }

        public OrderItemCancellationContext SubCancellationContext
        {
            get => _subCancellationContext;

            set => _subCancellationContext = value;
        }

        #endregion


        #region fields

        private OrderItem _originalOrderItem;
        private List<OrderItem> _cancelationItems = new List<OrderItem>();
        private OrderItemCancellationContext _subCancellationContext;
        #endregion
    }
}
