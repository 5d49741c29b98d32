/*
 * Prices an order locally. Two products from a test catalog become order items, the order asks its
 * calculator for each item's price, and the fact checks the gross and net totals and that every
 * item price is local.
 */
using System;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.Inventory;
using Xunit;

namespace TorvoZo.Tests.Orders
{
    public class OrderPricingTests
    {
        [Fact]
        public void PricesAnOrderWithSeveralItemsLocally()
        {
            var catalog = new Catalog();
            // Helper products from the catalog tests, each with its own VAT rate and price; the
            // totals below treat these prices as gross.
            MerchandizeProduct dayPass = CatalogTests.Product("Day pass", "DAY", CatalogTests.Vat(19m), 59.50m);
            MerchandizeProduct locker = CatalogTests.Product("Locker", "LOCK", CatalogTests.Vat(7m), 5.35m);
            catalog.AddProduct(dayPass);
            catalog.AddProduct(locker);

            var calculator = new OrderItemPriceCalculator();
            calculator.AddCatalog(Guid.NewGuid(), catalog);
            var now = new DateTime(2026, 12, 14, 9, 0, 0);
            var order = new Order(now, null, calculator);
            order.AddOrderItem(new OrderItem(dayPass, new Quantity(2m, QuantityUnit.ItemQuantityUnit), 1, now, false, catalog, null, false));
            order.AddOrderItem(new OrderItem(locker, new Quantity(1m, QuantityUnit.ItemQuantityUnit), 1, now, false, catalog, null, false));

            order.CalculatePrice(now, null);

            // Gross: 2 × 59.50 + 5.35 = 124.35. Net: 2 × 59.50 / 1.19 + 5.35 / 1.07 = 100.00 +
            // 5.00 = 105.00.
            Assert.Equal(new Money(124.35m, "EUR"), order.Price.GrossPrice);
            Assert.Equal(new Money(105.00m, "EUR"), order.Price.NetPrice);
            Assert.All(order.OrderItems, item => Assert.True(item.OrderItemPrice.IsLocalPrice));
            // The calculator throws ArgumentOutOfRangeException for a product ID that none of its
            // catalogs contains.
            Assert.Throws<ArgumentOutOfRangeException>(() => calculator.GetUnitPrice(Guid.NewGuid(), now, now,
                new Quantity(1m, QuantityUnit.ItemQuantityUnit), Quantity.Zero, Guid.Empty, Guid.Empty, null, null,
                new TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection(), false, Guid.Empty, false, null, null));
        }
    }
}
