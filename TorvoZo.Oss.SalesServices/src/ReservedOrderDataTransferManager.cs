/*
 * Tags every order item and ticket item in an order tree with a fresh GUID string attribute,
 * copies identity and state from one order to another by matching those tag values, and then
 * strips the tags again. The attach, collect, transfer and remove passes all walk the tree the
 * same way: top-level order items, then the ticket items of a ticket order item (recursing through
 * multi-ticket items) or the items of a package order item, then every child order item. The
 * expected call order is attach, then transfer from the tagged source to a target whose items
 * carry the same tag values, then remove. The attribute key and the catalog contexts are fixed at
 * construction and shared by all passes.
 */
namespace TorvoZo.Oss.SalesServices
{
    using System;
    using System.Collections.Generic;

    using TorvoZo.Oss.Common.Attributes;
    using TorvoZo.Oss.Inventory;
    using TorvoZo.Oss.Orders;

    using InventoryServices;
    

    public class ReservedOrderDataTransferManager
    {
        /// <summary>
        /// Default tag key; only the two-argument constructor replaces it, and the one-argument
        /// public overloads always use it.
        /// </summary>
        string _attributeKey = Constants.AttribInstanceKey_TemporaryId;
        /// <summary>
        /// Searched in sequence order to find the catalog owning a product; only the attach pass
        /// uses it, to obtain the string attribute type.
        /// </summary>
        IEnumerable<CatalogContext> _catalogContexts = new List<CatalogContext>();

        /// <summary>
        /// Private, so an instance always has a non-null catalog context sequence.
        /// </summary>
        private ReservedOrderDataTransferManager() { }

        public ReservedOrderDataTransferManager(IEnumerable<CatalogContext> catalogContexts)
        {
            // Only null is rejected; an empty sequence is accepted, but then no product is found
            // when attaching.
            if (catalogContexts == null) { throw new ArgumentNullException(nameof(catalogContexts));  }

            _catalogContexts = catalogContexts;
        }

        public ReservedOrderDataTransferManager(IEnumerable<CatalogContext> catalogContexts, string attributeKey)
        {
            if (catalogContexts == null) { throw new ArgumentNullException(nameof(catalogContexts)); }
            // A null or empty key both raise ArgumentNullException.
            if (String.IsNullOrEmpty(attributeKey)) { throw new ArgumentNullException(nameof(attributeKey)); }

            _catalogContexts = catalogContexts;
            _attributeKey = attributeKey;
        }

        /// <summary>
        /// Returns the first catalog that knows the product, skipping contexts whose Catalog is
        /// null; returns null when none matches.
        /// </summary>
        Catalog GetCatalogForProduct(Guid productId)
        {
            Catalog catalog = null;

            foreach (var catalogContext in _catalogContexts)
            {
                if (catalogContext.Catalog != null && catalogContext.Catalog.GetProduct(productId) != null)
                {
                    catalog = catalogContext.Catalog;
                    break;
                }
            }

            return catalog;
        }

        /// <summary>
        /// Attach temporary instance IDs with a default attribute key: <see>
        ///      <cref>TorvoZo.Oss.SalesServices.ReservedOrderDataTransferManager.Constants.AttribInstanceKey_TemporaryId</cref>
        ///  </see>
        /// </summary>
        public void AttachTemporaryInstanceIds(Order order)
        {
            // Uses the key fixed at construction.
            AttachTemporaryInstanceIds(order, _attributeKey);
        }

        /// <summary>
        /// Attach temporary instance IDs with the given attribute key.
        /// </summary>
        public void AttachTemporaryInstanceIds(Order order, string attributeKey)
        {
            // Only top-level items are visited here; the per-item overload recurses into
            // everything nested below each one.
            foreach (var orderItem in order.OrderItems)
            {
                AttachTemporaryInstanceIds(orderItem, attributeKey);
            }
        }

        void AttachTemporaryInstanceIds(OrderItem orderItem, string attributeKey)
        {
            // Requires the product to exist in one of the catalogs, because the result is
            // dereferenced directly; the attribute type found here is reused for all ticket items
            // under this item, while package and child items look up their own.
            var stringAttributeType = GetCatalogForProduct(orderItem.ProductId).DefaultStringAttributeType;

            // A new GUID string per call, so every tagged item in one attach pass gets a distinct
            // value, which the collect pass relies on as a dictionary key.
            orderItem.AttachStringAttributeValue(stringAttributeType, attributeKey, attributeKey, Guid.NewGuid().ToString());

            // Ticket and package handling are exclusive, but child order items are walked
            // afterwards for every kind of item.
            if (orderItem is TicketOrderItem)
            {
                foreach (var ticketItem in ((TicketOrderItem)orderItem).TicketItems)
                {
                    AttachTemporaryInstanceIds(stringAttributeType, ticketItem, attributeKey);
                }
            }
            else if (orderItem is PackageOrderItem)
            {
                foreach (OrderItem packageItem in ((PackageOrderItem)orderItem).PackageOrderItems)
                {
                    AttachTemporaryInstanceIds(packageItem, attributeKey);
                }
            }

            foreach (var childOrderItem in orderItem.OrderItems)
            {
                AttachTemporaryInstanceIds(childOrderItem, attributeKey);
            }
        }

        /// <summary>
        /// Only TicketItem instances are tagged; a MultiTicketItem is recursed into, and any other
        /// TicketItemBase subtype is skipped.
        /// </summary>
        void AttachTemporaryInstanceIds(AttributeType stringAttributeType, TicketItemBase ticketItemBase, string attributeKey)
        {
            if (ticketItemBase is TicketItem)
            {
                ((TicketItem)ticketItemBase).AttachStringAttributeValue(stringAttributeType, attributeKey, attributeKey, Guid.NewGuid().ToString());
            }
            else if (ticketItemBase is MultiTicketItem)
            {
                foreach (var assignedTicketItem in ((MultiTicketItem)ticketItemBase).AssignedTicketItems)
                {
                    AttachTemporaryInstanceIds(stringAttributeType, assignedTicketItem, attributeKey);
                }
            }
        }

        void FillDictionaryWithItemIDs(Order order, string attributeKey, ref Dictionary<string, ReservedOrderTansferData> itemData)
        {
            foreach (var orderItem in order.OrderItems)
            {
                FillDictionaryWithItemIDs(orderItem, attributeKey, ref itemData);
            }
        }

        /// <summary>
        /// Items without a tag contribute nothing, but their nested items are still visited.
        /// </summary>
        void FillDictionaryWithItemIDs(OrderItem orderItem, string attributeKey, ref Dictionary<string, ReservedOrderTansferData> itemData)
        {
            var value = orderItem.RetrieveStringAttributeValue(attributeKey);

            if (value != null)
            {
                // Order item snapshots carry OrderType but leave the two ticket status fields at
                // their defaults.
                var idStateNum = new ReservedOrderTansferData
                {
                    ID = orderItem.Id,
                    OrderType = orderItem.Type,
                    OrderStateHistories = orderItem.OrderStateHistories,
                    SalesStatus = orderItem.SalesStatus,
                    Version = orderItem.Version
                };
                // Add throws ArgumentException if the source tree holds two items with the same
                // tag value.
                itemData.Add(value, idStateNum);
            }

            if (orderItem is TicketOrderItem)
            {
                foreach (var ticketItem in ((TicketOrderItem)orderItem).TicketItems)
                {
                    FillDictionaryWithItemIDs(ticketItem, attributeKey, ref itemData);
                }
            }
            else if (orderItem is PackageOrderItem)
            {
                foreach (OrderItem packageItem in ((PackageOrderItem)orderItem).PackageOrderItems)
                {
                    FillDictionaryWithItemIDs(packageItem, attributeKey, ref itemData);
                }
            }

            foreach (var childOrderItem in orderItem.OrderItems)
            {
                FillDictionaryWithItemIDs(childOrderItem, attributeKey, ref itemData);
            }
        }

        /// <summary>
        /// Ticket snapshots carry identification and permission status but leave OrderType at its
        /// default.
        /// </summary>
        void FillDictionaryWithItemIDs(TicketItemBase ticketItemBase, string attributeKey, ref Dictionary<string, ReservedOrderTansferData> itemData)
        {
            if (ticketItemBase is TicketItem)
            {
                var ticketItem = (TicketItem)ticketItemBase;
                var value = ticketItem.RetrieveStringAttributeValue(attributeKey);
                if (value != null)
                {
                    var idStateNum = new ReservedOrderTansferData
                    {
                        ID = ticketItem.Id,
						IdentificationStatus = ticketItem.IdentificationStatus,
						PermissionStatus = ticketItem.PermissionStatus,
                        OrderStateHistories = ticketItem.OrderStateHistories,
                        SalesStatus = ticketItem.SalesStatus,
                        Version = ticketItem.Version
                    };
                    itemData.Add(value, idStateNum);
                }
            }
            else if (ticketItemBase is MultiTicketItem)
            {
                foreach (var assignedTicketItem in ((MultiTicketItem)ticketItemBase).AssignedTicketItems)
                {
                    FillDictionaryWithItemIDs(assignedTicketItem, attributeKey, ref itemData);
                }
            }
        }

        /// <summary>
        /// Uses the key fixed at construction.
        /// </summary>
        public void TransferInstanceIDs(Order fromOrder, Order toOrder)
        {
            if (fromOrder == null) { throw new ArgumentNullException(nameof(fromOrder)); }
            if (toOrder == null) { throw new ArgumentNullException(nameof(toOrder)); }

            TransferInstanceIDs(fromOrder, toOrder, _attributeKey);
        }

        public void TransferInstanceIDs(Order fromOrder, Order toOrder, string attributeKey)
        {
            if (fromOrder == null) { throw new ArgumentNullException(nameof(fromOrder)); }
            if (toOrder == null) { throw new ArgumentNullException(nameof(toOrder)); }

            // The order Id is copied even if no item ends up matching.
            toOrder.Id = fromOrder.Id;
            // Collecting the whole source first means matching is by tag value, not by position: a
            // source ticket item tagged "abc" inside a package gives its Id to a target ticket
            // item tagged "abc" at the top level.
            var itemData = new Dictionary<string, ReservedOrderTansferData>();
            FillDictionaryWithItemIDs(fromOrder, attributeKey, ref itemData);
            TransferInstanceIDs(toOrder, attributeKey, itemData);
        }

        void TransferInstanceIDs(Order order, string attributeKey, Dictionary<string, ReservedOrderTansferData> itemData)
        {
            foreach (var orderItem in order.OrderItems)
            {
                TransferInstanceIDs(orderItem, attributeKey, itemData);
            }
        }

        void TransferInstanceIDs(OrderItem orderItem, string attributeKey, Dictionary<string, ReservedOrderTansferData> itemData)
        {
            var value = orderItem.RetrieveStringAttributeValue(attributeKey);
            // Target items with no tag or with a tag absent from the source keep all their current
            // values.
            if (value != null && itemData.ContainsKey(value))
            {
                var idStateNum = itemData[value];
                orderItem.Id = idStateNum.ID;
                orderItem.Type = idStateNum.OrderType;
                orderItem.SalesStatus = idStateNum.SalesStatus;
                orderItem.OrderStateHistories = idStateNum.OrderStateHistories;
                orderItem.Version = idStateNum.Version;
            }

            // The same walk as attaching and collecting, so nested items are matched wherever they
            // sit.
            if (orderItem is TicketOrderItem)
            {
                foreach (var ticketItem in ((TicketOrderItem)orderItem).TicketItems)
                {
                    TransferInstanceIDs(ticketItem, attributeKey, itemData);
                }
            }
            else if (orderItem is PackageOrderItem)
            {
                foreach (OrderItem packageItem in ((PackageOrderItem)orderItem).PackageOrderItems)
                {
                    TransferInstanceIDs(packageItem, attributeKey, itemData);
                }
            }

            foreach (var childOrderItem in orderItem.OrderItems)
            {
                TransferInstanceIDs(childOrderItem, attributeKey, itemData);
            }
        }

        void TransferInstanceIDs(TicketItemBase ticketItemBase, string attributeKey, Dictionary<string, ReservedOrderTansferData> itemData)
        {
            if (ticketItemBase is TicketItem)
            {
                var ticketItem = (TicketItem)ticketItemBase;
                var value = ticketItem.RetrieveStringAttributeValue(attributeKey);
                // Same matching rule as for order items: missing or unknown tags leave the ticket
                // item unchanged.
                if (value != null && itemData.ContainsKey(value))
                {
                    var idStateNum = itemData[value];
                    ticketItem.Id = idStateNum.ID;
					ticketItem.IdentificationStatus = idStateNum.IdentificationStatus;
					ticketItem.PermissionStatus = idStateNum.PermissionStatus;
                    ticketItem.SalesStatus = idStateNum.SalesStatus;
                    ticketItem.OrderStateHistories = idStateNum.OrderStateHistories;
                    ticketItem.Version = idStateNum.Version;
                }
            }
            else if (ticketItemBase is MultiTicketItem)
            {
                foreach (var subTicketItem in ((MultiTicketItem)ticketItemBase).AssignedTicketItems)
                {
                    TransferInstanceIDs(subTicketItem, attributeKey, itemData);
                }
            }
        }

        /// <summary>
        /// Remove  temporary instance IDs with a default attribute key: <see>
        ///      <cref>TorvoZo.Oss.SalesServices.ReservedOrderDataTransferManager.Constants.AttribInstanceKey_TemporaryId</cref>
        ///  </see>
        /// </summary>
        public void RemoveTemporaryInstanceIds(Order order)
        {
            // Uses the key fixed at construction after rejecting a null order.
            if (order == null) { throw new ArgumentNullException(nameof(order)); }
            RemoveTemporaryInstanceIds(order, _attributeKey);
        }

        /// <summary>
        /// Remove temporary instance IDs with the given attribute key.
        /// </summary>
        public void RemoveTemporaryInstanceIds(Order order, string attributeKey)
        {
            foreach (var orderItem in order.OrderItems)
            {
                RemoveTemporaryInstanceIds(orderItem, attributeKey);
            }
        }

        void RemoveTemporaryInstanceIds(OrderItem orderItem, string attributeKey)
        {
            // Called on every visited order item, whether or not it was tagged.
            orderItem.RemoveAttributeInstance(attributeKey);

            if (orderItem is TicketOrderItem)
            {
                foreach (var ticketItem in ((TicketOrderItem)orderItem).TicketItems)
                {
                    RemoveTemporaryInstanceIds(ticketItem, attributeKey);
                }
            }
            else if (orderItem is PackageOrderItem)
            {
                foreach (OrderItem packageItem in ((PackageOrderItem)orderItem).PackageOrderItems)
                {
                    RemoveTemporaryInstanceIds(packageItem, attributeKey);
                }
            }

            foreach (var childOrderItem in orderItem.OrderItems)
            {
                RemoveTemporaryInstanceIds(childOrderItem, attributeKey);
            }
        }

        void RemoveTemporaryInstanceIds(TicketItemBase ticketItemBase, string attributeKey)
        {
            // As with attaching, only TicketItem instances are touched; multi-ticket items are
            // recursed into.
            if (ticketItemBase is TicketItem)
            {
                ((TicketItem)ticketItemBase).RemoveAttributeInstance(attributeKey);
            }
            else if (ticketItemBase is MultiTicketItem)
            {
                foreach (var assignedTicketItem in ((MultiTicketItem)ticketItemBase).AssignedTicketItems)
                {
                    RemoveTemporaryInstanceIds(assignedTicketItem, attributeKey);
                }
            }
        }

        public static class Constants
        {
            public static string AttribInstanceKey_TemporaryId = "TorvoZo.Oss.SalesServices.TemporaryId.Key";
        }
    }
}
