using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Orders;

namespace TorvoZo.ApplicationBase
{
    /// <summary>
    /// Order helpers of the cash desk screens: produced and unproduced tickets (a ticket counts as
    /// produced once it has an identification), whether a reservation's products are all there, and
    /// the order of the items by consumer category.
    /// </summary>
    public static class AppOrderHelper
    {
        public static int GetProducedTickets(Order order)
        {
            return CountTickets(order, true);
        }

        public static int GetUnproducedTickets(Order order)
        {
            return CountTickets(order, false);
        }

        private static int CountTickets(Order order, bool produced)
        {
            int count = 0;
            if (order == null)
                return count;
            foreach (TicketItemBase ticketItem in order.TotalTicketItems)
            {
                foreach (TicketItem assigned in ticketItem.AssignedTicketItems)
                {
                    if ((assigned.Identification != null) == produced)
                        count++;
                }
            }
            return count;
        }

        /// <summary>
        /// A reservation can be taken over only when the product of each of its items (and of their
        /// sub and package items) was found.
        /// </summary>
        public static bool ReservationProductsAvailable(Order order)
        {
            foreach (OrderItem orderItem in order.OrderItems)
            {
                if (!ProductsAvailable(orderItem))
                    return false;
            }
            return true;
        }

        private static bool ProductsAvailable(OrderItem orderItem)
        {
            if (orderItem.Product == null)
                return false;
            foreach (OrderItem subOrderItem in orderItem.OrderItems)
            {
                if (!ProductsAvailable(subOrderItem))
                    return false;
            }
            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem packageItem in packageOrderItem.PackageOrderItems)
                {
                    if (!ProductsAvailable(packageItem))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Puts the order's items in the order of their consumer categories' names; items of one
        /// category keep their order.
        /// </summary>
        public static void SortOrderItemsByConsumerCategory(Order order)
        {
            List<OrderItem> items = new List<OrderItem>(order.OrderItems);
            List<OrderItem> sorted = items.OrderBy(item => item.ConsumerCategory != null ? item.ConsumerCategory.DisplayName : "").ToList();
            if (items.SequenceEqual(sorted))
                return;
            foreach (OrderItem item in items)
                order.RemoveOrderItem(item);
            foreach (OrderItem item in sorted)
                order.AddOrderItem(item, false);
        }
    }
}
