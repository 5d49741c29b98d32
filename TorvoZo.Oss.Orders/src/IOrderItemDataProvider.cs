/*
 * Contract that supplies, from a Product, the data needed to build an order item: price and
 * consumer categories, attributes, contact id and photo, package and value quantities, and whether
 * an additional product is included. Several members take the consumer category that another
 * member produces, so a caller needs it before calling them.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
    public interface IOrderItemDataProvider
    {
        Category CreateOrderItemPriceCategory(
            Product product);

        Category CreateOrderItemConsumerCategory(
            Product product);

        ObjectAttributesCollection CreateOrderItemAttributes(
            Product product,
            ObjectAttributesCollection unassignedAttributes);

        /// <summary>
        /// The sequence number and total count let calls for several units of the same product be
        /// told apart.
        /// </summary>
        Guid CreateOrderItemContactId(
            Product product,
            TicketItem ticketItem,
            Category consumerCategory,
            PhotoRequiredType photoRequired,
            DateTime validFrom,
            int sequenceNumber,
            int totalNumber);

        Photo CreateOrderItemContactPhoto(
            Product product,
            Category consumerCategory,
            int sequenceNumber,
            int totalNumber);

        bool IsAdditionalProductIncluded(
            Product productParent,
            AdditionalProductItem additionalProductItem);

        /// <summary>
        /// Takes the default, minimum and maximum quantities along with the product and package, so
        /// an implementation can pick a quantity within those bounds.
        /// </summary>
        Quantity GetPackageItemQuantity(
            Product product,
            Category consumerCategory,
            Package package,
            Quantity defaultQuantity,
            Quantity minQuantity,
            Quantity maxQuantity);

        Quantity CreateOrderItemValueQuantity(
            Product product,
            Category consumerCategory,
            ValidityCategory validityCategory);
    }

}
