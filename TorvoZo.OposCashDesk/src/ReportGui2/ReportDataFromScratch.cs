using System.Collections.Generic;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.OposCashDesk.ReportGui2
{
    /// <summary>
    /// Used to provide some minimal functions to generate report data for a self-configured order item starting from scratch
    /// </summary>
    class ReportDataFromScratch
    {
        /// <summary>
        /// Always returns null, so callers must handle a null list rather than an empty one.
        /// </summary>
        public List<OrderItemReportItem> CreateSomeReportItems()
        {
            return null;
        }

        /// <summary>
        /// Always returns null; no order is built.
        /// </summary>
        private Order CreateOrderFromScratch()
        {
            return null;
        }

        private void FillOrderReportItemsCollection(List<OrderItemReportItem> reportItems, Order order)
        {
        }

        /// <summary>
        /// Overload taking the item and its nesting depth; like the two-argument overload, it
        /// currently adds nothing to reportItems.
        /// </summary>
        private void FillOrderReportItemsCollection(List<OrderItemReportItem> reportItems, Order order, OrderItem orderItem, int itemLevel)
        {
        }
    }
}
