using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;

namespace TorvoZo.ApplicationBase.OrderGui
{
    // The events of the order history (OrderHistoryForm) that the cash desk handles: cancellations
    // (to book them and print their receipts), pick-up receipts and green-pass checks.

    public delegate void OrderItemCanceled(Order order, OrderItem orderItem, ulong quantity, Price moneyBack, CancelOrderItemResultData cancelResult);

    public delegate void ETicketCanceled(Order order, OrderItem orderItem, TicketItem ticketItem, ulong quantity, Price moneyBack, CancelOrderItemResultData cancelResult);

    public delegate void PackageCanceled(Order order, PackageOrderItem packageOrderItem, Price moneyBack, CancelOrderItemResultData cancelResult);

    public delegate void ReservationCanceled(Order order);

    public delegate void PrintCancelationReceipt(Order order, OrderItem orderItem, ulong quantity, Price moneyBack);

    public delegate void PrintPickupReceipt(Order order);

    public delegate void DoGreenPassCheckForOrder(Order order);

    public delegate void DoGreenPassCheckForTicketItem(TicketItem ticketItem);
}
