/*
 * Loads the shared back office's catalog and prices one product with an OrderItemPriceCalculator.
 * The test checks the catalog's short name and version, the product's name, and the gross, net and
 * currency of its unit price. The catalog is registered with AddCatalog under its contractor's id
 * before GetUnitPrice is asked.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    [Collection("BackOffice")]
    public class CatalogTests
    {
        private static readonly Guid DayPass = new Guid("55555555-6666-4777-8888-999999999901");
        /// <summary>
        /// Consumer and price category ids are kept as strings because CreateConsumerCategory and
        /// CreatePriceCategory take them that way, together with the product.
        /// </summary>
        private const string Child = "11111111-2222-4333-8444-555555555502";
        private const string Standard = "22222222-3333-4444-8555-666666666601";

        private readonly BackOfficeFixture _backOffice;

        public CatalogTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void LoadCatalog_ThenPriceAProductOfIt_GivesItsPriceWithTheTaxIncluded()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                Catalog catalog = ssm.Catalog.Catalog;
                Product dayPass = catalog.GetProduct(DayPass);
                var calculator = new OrderItemPriceCalculator();
                calculator.AddCatalog(ssm.CatalogInfo.Contractor.Id, catalog);
                DateTime now = DateTime.Now;

                // The quantity is one item, and both times passed are the same instant. The net
                // prices for the product are fetched from the manager.
                UnitPriceCalculation calculation = calculator.GetUnitPrice(dayPass.Id, now, now, new Quantity(1, QuantityUnit.ItemQuantityUnit), Quantity.Zero,
                    Guid.Empty, Guid.Empty, catalog.CreateConsumerCategory(Child, dayPass), catalog.CreatePriceCategory(Standard, dayPass),
                    new ObjectAttributesCollection(), false, Guid.Empty, ssm.Manager.GetNetPricesForProduct(dayPass.Id), null, null);

                Assert.Equal("WINTER", ssm.CatalogInfo.ShortName);
                Assert.Equal(3, ssm.Catalog.CatalogVersion);
                Assert.Equal("Day pass", dayPass.Name);
                // Gross and net differ by the tax: 28.68 + 2.32 = 31.00.
                Assert.Equal(31.00m, calculation.Price.GrossPrice.Amount);
                Assert.Equal(28.68m, calculation.Price.NetPrice.Amount);
                Assert.Equal("EUR", calculation.Price.GrossPrice.Currency.ISOTextCode);
            }
        }
    }
}
