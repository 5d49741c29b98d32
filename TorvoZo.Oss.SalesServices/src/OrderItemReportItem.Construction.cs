// The constructor the public OrderItemReportItem constructor chains to (missing from the first
// commit): takes the order item's data into the report row.
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    public partial class OrderItemReportItem
    {
        /// <summary>
        /// Passes the order item's Id as text, the parent row id and the level to the base;
        /// orderItem is dereferenced with no check and must not be null, while order may be null.
        /// </summary>
        private OrderItemReportItem(Order order, OrderItem orderItem, string parentId, decimal itemQuantityNumber, int itemLevel)
            : base(orderItem.Id.ToString(), parentId, itemLevel)
        {
            _order = order;
            _orderItem = orderItem;
            if (orderItem.SortOrder.HasValue)
                _orderItemSortOrder = orderItem.SortOrder.Value.ToString("0000");
            // The number comes from the caller rather than the order item, but the unit is the
            // item's own.
            _itemQuantity = new Quantity(itemQuantityNumber, orderItem.Quantity.QuantityUnit);
            _itemPrice = orderItem.Price.ActualPrice;
            if (order != null && order.Seller != null)
                _orderItem_LoginUserName = order.Seller.UserName;

            // Ticket items are tested first, then packages; anything else is reported as
            // merchandise.
            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                _orderItemType = "TicketOrderItem";
                _ticketMediaType = ticketOrderItem.TicketMediaType;
                _validFrom = ticketOrderItem.ValidFrom;
                _isDepotTicket = ticketOrderItem.IsDepotTicket;
                _issueOnSameTicket = ticketOrderItem.IssueOnSameTicket;
            }
            else if (orderItem is PackageOrderItem)
            {
                _orderItemType = "PackageOrderItem";
                _packagePriceCalculated = orderItem.Price;
            }
            else
            {
                _orderItemType = "MerchandiseOrderItem";
            }
        }
    }
}
