/*
 * Flattens order items into ticket report elements: one per ticket item of each order item, or one
 * per order item whose ticket item list is null, keeping the input order.
 */
using System.Collections.Generic;
using System;
using TorvoZo.Oss.SalesServices.Reporting;

namespace TorvoZo.Oss.SalesServices.Reporting
{
    public class TicketReportItemFactory
    {
        /// Extracts single tickets from orders
        public static List<TicketReportElem> ExtractTicketReportItems(List<OrderItemReportItem> orderItemReportItems)
        {
            List<TicketReportElem> ticketReportItems = new List<TicketReportElem>();
            // A null input gives an empty list rather than null, so callers can always iterate the
            // result.
            if (orderItemReportItems == null)
            {
                return ticketReportItems;
            }

            try
            {
                TicketReportElem ticketReportItem = null;
                foreach (OrderItemReportItem orderItemReportItem in orderItemReportItems)
                {
                    var ticketItemReportItems = orderItemReportItem.TicketOrderItem_TicketItemReportItems;
                    // An empty but non-null ticket list adds nothing for that order item. Example:
                    // order items with 2 tickets, a null list and 0 tickets give 3 elements.
                    if (ticketItemReportItems != null)
                    {
                        foreach (var ticketItemReportItem in ticketItemReportItems)
                        {
                            // Each element carries its parent order item along with the single
                            // ticket item.
                            ticketReportItem = new TicketReportElem(orderItemReportItem, ticketItemReportItem);
                            ticketReportItems.Add(ticketReportItem);
                        }
                    }
                    else
                    {
                        ticketReportItem = new TicketReportElem(orderItemReportItem);
                        ticketReportItems.Add(ticketReportItem);
                    }
                }
            }
            catch (Exception)
            {
                // Continue, 
            }
            return ticketReportItems;
        }
    }
}
