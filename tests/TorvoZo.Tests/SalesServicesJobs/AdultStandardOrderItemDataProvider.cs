using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Tests.SalesServicesJobs
{
    /// <summary>
    /// What the cashier chooses for an order item when the product leaves it open, as the cash desk's order item
    /// data provider asks for it: an adult at the standard price, no contact, no photo, no additional products,
    /// the default quantities.
    /// </summary>
    public sealed class AdultStandardOrderItemDataProvider : IOrderItemDataProvider
    {
        private const string Adult = "11111111-2222-4333-8444-555555555501";
        private const string Standard = "22222222-3333-4444-8555-666666666601";

        private readonly Catalog _catalog;

        public AdultStandardOrderItemDataProvider(Catalog catalog)
        {
            _catalog = catalog;
        }

        public Category CreateOrderItemPriceCategory(Product product) => _catalog.CreatePriceCategory(Standard, product);

        public Category CreateOrderItemConsumerCategory(Product product) => _catalog.CreateConsumerCategory(Adult, product);

        public ObjectAttributesCollection CreateOrderItemAttributes(Product product, ObjectAttributesCollection unassignedAttributes) => unassignedAttributes;

        public Guid CreateOrderItemContactId(Product product, TicketItem ticketItem, Category consumerCategory, PhotoRequiredType photoRequired,
            DateTime validFrom, int sequenceNumber, int totalNumber) => Guid.Empty;

        public Photo CreateOrderItemContactPhoto(Product product, Category consumerCategory, int sequenceNumber, int totalNumber) => null;

        public bool IsAdditionalProductIncluded(Product productParent, AdditionalProductItem additionalProductItem) => false;

        public Quantity GetPackageItemQuantity(Product product, Category consumerCategory, Package package, Quantity defaultQuantity,
            Quantity minQuantity, Quantity maxQuantity) => defaultQuantity;

        public Quantity CreateOrderItemValueQuantity(Product product, Category consumerCategory, ValidityCategory validityCategory) => Quantity.Zero;
    }
}
