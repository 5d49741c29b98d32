/*
 * Builds flat report rows for one order, limited to one contractor, by walking each order item
 * tree depth-first. An item's contractor is resolved from the product, the item itself or a
 * contractor attribute. Items that are switched off or belong to another contractor are dropped
 * along with their whole subtree. Quantities are multiplied down through packages and child items,
 * and ticket order items get rows for their ticket items. When the criteria ask for reservation
 * productions only, rows are kept, dropped or split per ticket according to state history entries
 * inside the date range.
 */
using System;
using System.Collections.Generic;

using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;


namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Factory class to create the report items needed for the after sales reports.
    /// </summary>
    public sealed class ReportItemFactory
    {
        #region Constuctors

        /// <summary>
        /// The private constructor means only the static methods are used.
        /// </summary>
        private ReportItemFactory()
        {
        }

        #endregion Constuctors

        #region Methods

        /// <summary>
        /// Uses default localized text and default search criteria.
        /// </summary>
        public static List<OrderItemReportItem> CreateReportItems(ReportItem.ContractorData contractor, Order order, SalesServiceManager salesServiceManager)
        {
            return CreateReportItems(new ReportItem.LocalizedTextData(), contractor, new ReportItem.SearchCriteria(), order, salesServiceManager);
        }

        /// <summary>
        /// Create the simple report items for the given order (that are visible to the given contractor) 
        /// using only the speficied <paramref name="localizedTextData"/> for foreign products
        /// </summary>
        public static List<OrderItemReportItem> CreateReportItems(ReportItem.LocalizedTextData localizedTextData, ReportItem.ContractorData contractorData, ReportItem.SearchCriteria filterCriteria, Order order, SalesServiceManager salesServiceManager)
        {
            List<OrderItemReportItem> orderRoportItems = new List<OrderItemReportItem>();

            FillOrderReportItemsCollection(orderRoportItems, filterCriteria, localizedTextData, contractorData, order, salesServiceManager);

            return orderRoportItems;
        }

        /// <summary>
        /// Fill the order report items from the order items in the order items collection.
        /// </summary>
        private static void FillOrderReportItemsCollection(List<OrderItemReportItem> reportItems, ReportItem.SearchCriteria filterCriteria,
            ReportItem.LocalizedTextData localizedTextData, ReportItem.ContractorData contractorData, Order order, SalesServiceManager salesServiceManager)
        {
            // Top-level items start at level 1, with multiplier 1 and the order Id as their parent
            // Id.
            int itemLevel = 1;
            decimal itemQuantityMultiplier = decimal.One;

            foreach (OrderItem orderItem in order.OrderItems)
            {
                FillOrderReportItemsCollection(reportItems, localizedTextData, filterCriteria, contractorData, order, orderItem, order.Id.ToString(), itemLevel, itemQuantityMultiplier, salesServiceManager);
            }
        }

        /// <summary>
        /// Fill the order report items from the order item.
        /// </summary>
        private static void FillOrderReportItemsCollection(List<OrderItemReportItem> reportItems, ReportItem.LocalizedTextData localizedTextData, ReportItem.SearchCriteria filterCriteria, ReportItem.ContractorData contractorData, Order order, OrderItem orderItem, string parentId, int itemLevel, decimal itemQuantityMultiplier, SalesServiceManager salesServiceManager)
        {
            // Returning here also skips all nested items, so switching off a parent hides its
            // whole subtree.
            if (orderItem.SalesStatus == SalesStatus.SwitchOff)
            {
                return;
            }

            // Lookup order: the product's contractor from the manager, then the item's
            // ContractorId (filled from the product descriptor when empty), then a
            // "key-contractor-id" attribute.
            Guid contractorId = salesServiceManager.GetContractorIdForProduct(orderItem.ProductId);
            if (contractorId == Guid.Empty)
            {
                if (orderItem.ContractorId == Guid.Empty)
                {
                    ProductDescriptor productDescriptor = null;
                    // Any exception from the descriptor lookup is swallowed and treated as no
                    // descriptor.
                    try
                    {
                        productDescriptor = salesServiceManager.GetProductDescriptor(orderItem.ProductId);
                    }
                    catch (Exception)
                    {
                    }

                    if (productDescriptor != null)
                    {
                        //
                        // BZ 4667: OrderItem.ContractorId not set and product in another product config, so we take the ContractorID from productDescriptor making sure that a global product/A bundle product is handled.
                        if (productDescriptor.ContractorId != null)
                        {
                            // This writes the contractor onto the order item itself, so later
                            // lookups on the same item see it.
                            orderItem.ContractorId = productDescriptor.ContractorId.Value;
                        }
                    }
                }

                if (orderItem.ContractorId != Guid.Empty)
                {
                    contractorId = orderItem.ContractorId;
                }
                else
                {
                    foreach (AttributeInstance att in orderItem.GetAllAttributes())
                    {
                        if (att.Key != null && att.Key.Equals("key-contractor-id"))
                        {
                            // neatly placed all the craziness of the while loop into the try-block. now if one does not work, the next could work.
                            try
                            {
                                // The first attribute whose value casts to string and parses as a
                                // Guid wins; values that fail are skipped and the search goes on.
                                contractorId = new Guid((string)att.Value);
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            // Items of other contractors are dropped together with their nested items, even nested
            // items that would match.
            if (contractorId != contractorData.Id)
            {
                return;
            }

            // For example, a package of quantity 2 passes 2 as multiplier, so a contained item of
            // quantity 3 is reported as 6.
            decimal itemQuantity = (orderItem.Quantity.Number * itemQuantityMultiplier);

            OrderItemReportItem reportItem = new OrderItemReportItem(localizedTextData, filterCriteria, contractorData, order, orderItem, parentId, itemQuantity, itemLevel);
            reportItems.Add(reportItem);

            int childLevel = (itemLevel + 1);
            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;

            // Ticket rows are built only when the report item's type string is "TicketOrderItem";
            // the filter below treats a null ticket list as a non-ticket item.
            if (ticketOrderItem != null && reportItem.OrderItem_Type.Equals("TicketOrderItem"))
            {
                List<TicketItemReportItem> ticketItemReportItems = new List<TicketItemReportItem>();
                FillTicketItemReportItemsCollection(ticketItemReportItems, ticketOrderItem.TicketItems, orderItem.Id.ToString(), childLevel);
                reportItem.TicketOrderItem_TicketItemReportItems = ticketItemReportItems;
            }

            // Both branches require the history entry's point of sale name to equal the
            // contractor's sales channel short name, and ChangedAt to fall between StartDate and
            // EndDate with both ends included.
            if (filterCriteria.ReservationProductionsOnly)
            {
                if (reportItem.TicketOrderItem_TicketItemReportItems == null)
                {
                    // A non-ticket item stays only if at least one Paid sales status entry
                    // matches; otherwise its row is removed.
                    bool includeThisItem = false;
                    foreach (OrderStateHistory orderStateHistory in orderItem.OrderStateHistories)
                    {
                        SalesStatusOrderStateHistory salesStatusOrderStateHistory = orderStateHistory as SalesStatusOrderStateHistory;
                        if (salesStatusOrderStateHistory != null)
                        {
                            if (salesStatusOrderStateHistory.SalesStatus == SalesStatus.Paid &&
                                salesStatusOrderStateHistory.ChangedByPointOfSaleName == contractorData.PointOfSaleSalesConfig.SalesChannelShortName &&
                                salesStatusOrderStateHistory.ChangedAt >= filterCriteria.StartDate &&
                                salesStatusOrderStateHistory.ChangedAt <= filterCriteria.EndDate)
                            {
                                includeThisItem = true;
                            }
                        }
                    }
                    if (!includeThisItem)
                    {
                        reportItems.Remove(reportItem);
                    }
                }
                else
                {
                    List<TicketItemReportItem> reservationProductionTicketReportItems = new List<TicketItemReportItem>();
                    foreach (TicketItemReportItem ticketReportItem in reportItem.TicketOrderItem_TicketItemReportItems)
                    {
                        // A ticket is collected once per matching Produced entry, so two matching
                        // entries yield two rows, and the time and user are those of the last
                        // matching entry.
                        foreach (OrderStateHistory orderStateHistory in ticketReportItem.TicketItem.OrderStateHistories)
                        {
                            PermissionStatusOrderStateHistory permissionStatusOrderStateHistory = orderStateHistory as PermissionStatusOrderStateHistory;
                            if (permissionStatusOrderStateHistory != null)
                            {
                                if (permissionStatusOrderStateHistory.PermissionStatus == PermissionStatus.Produced &&
                                    permissionStatusOrderStateHistory.ChangedByPointOfSaleName == contractorData.PointOfSaleSalesConfig.SalesChannelShortName &&
                                    permissionStatusOrderStateHistory.ChangedAt >= filterCriteria.StartDate &&
                                    permissionStatusOrderStateHistory.ChangedAt <= filterCriteria.EndDate)
                                {
                                    reservationProductionTicketReportItems.Add(ticketReportItem);
                                    ticketReportItem.ReservationProductionTime = permissionStatusOrderStateHistory.ChangedAt;
                                    ticketReportItem.ReservationProductionUser = permissionStatusOrderStateHistory.ChangedByUserName;
                                }
                            }
                        }
                    }
                    // Each produced ticket becomes its own row with quantity 1 and just that
                    // ticket, and the combined row is removed, so a ticket order with no produced
                    // ticket in range yields no row.
                    foreach (TicketItemReportItem ticketItemReportItem in reservationProductionTicketReportItems)
                    {
                        OrderItemReportItem orderReportItem = new OrderItemReportItem(localizedTextData, filterCriteria, contractorData, order, orderItem, parentId, itemQuantity, itemLevel);
                        orderReportItem.OrderItem_Quantity = new Quantity(decimal.One, orderReportItem.OrderItem_Quantity.QuantityUnit);
                        orderReportItem.TicketOrderItem_TicketItemReportItems = new List<TicketItemReportItem>();
                        orderReportItem.TicketOrderItem_TicketItemReportItems.Add(ticketItemReportItem);
                        reportItems.Add(orderReportItem);
                    }
                    reportItems.Remove(reportItem);
                }
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                // Nested items are visited even when the filter removed this item's row. They
                // start one level deeper, with this item's Id as parent and its multiplied
                // quantity as multiplier.
                foreach (OrderItem orderItemInPackage in packageOrderItem.PackageOrderItems)
                {
                    FillOrderReportItemsCollection(reportItems, localizedTextData, filterCriteria, contractorData, order, orderItemInPackage, orderItem.Id.ToString(), childLevel, itemQuantity, salesServiceManager);
                }
            }

            foreach (OrderItem orderItemInOrderItem in orderItem.OrderItems)
            {
                FillOrderReportItemsCollection(reportItems, localizedTextData, filterCriteria, contractorData, order, orderItemInOrderItem, orderItem.Id.ToString(), childLevel, itemQuantity, salesServiceManager);
            }
        }

        /// <summary>
        /// Fill all report items of all ticket items of the given ticket items collection.
        /// </summary>
        private static void FillTicketItemReportItemsCollection(List<TicketItemReportItem> ticketReportItems, IEnumerable<TicketItemBase> ticketItems, string parentId, int itemLevel)
        {
            // Only TicketItem instances get rows; other TicketItemBase kinds are skipped.
            foreach (TicketItemBase orderTicketItem in ticketItems)
            {
                TicketItem ticketItem = orderTicketItem as TicketItem;
                if (ticketItem != null)
                {
                    TicketItemReportItem reportItem = new TicketItemReportItem(ticketItem, parentId, itemLevel);
                    ticketReportItems.Add(reportItem);
                }
            }
        }

        #endregion Methods
    }
}
