/*
 * Checks the in-memory catalogue and the tax calculator. Vat builds a tax model with a single
 * percentage rate, and Product builds a merchandise product with one gross price for a quantity of
 * one. The tests find a product by external id and split its gross price into net and tax. They
 * also add tax to a net price using the rate in force at a given time, and pick a graduated price
 * by the quantity bought.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;
using Xunit;

namespace TorvoZo.Tests.Inventory
{
    public class CatalogTests
    {
        internal static TaxModel Vat(decimal percentage)
        {
            // The rate starts in 2020 and applies to every country code, so any later time finds
            // it.
            var rate = new TaxRate(TaxRateType.Percentage, percentage, new Date(2020, 1, 1), TaxRateCountryCode.All);
            var tax = new Tax(new List<LocalizedText>(), "VAT", true, new List<TaxRate> { rate });
            // The short name is VAT followed by the percentage, e.g. VAT19, and the dictionary
            // maps the tax VAT to 1.
            return new TaxModel("VAT" + percentage, false, true, new List<Tax> { tax }, new Dictionary<string, uint> { { "VAT", 1 } });
        }

        internal static MerchandizeProduct Product(string name, string externalId, TaxModel taxModel, decimal grossPrice)
        {
            var product = new MerchandizeProduct(Guid.NewGuid(), name, name, "3000", 1, null, null, null, false,
                taxModel, false, false, null, null, externalId, true);
            // The filter's quantity of one item makes this the price from one item on; further
            // AddPrice calls can add graduated prices for larger quantities.
            product.AddPrice(new PriceFilter(PriceListType.Price, null, null, new Quantity(1m, QuantityUnit.ItemQuantityUnit), 0),
                new Money(grossPrice, "EUR"));
            return product;
        }

        [Fact]
        public void FindsAProductAndComputesItsPriceWithTax()
        {
            var catalog = new Catalog();
            catalog.AddProduct(Product("Day pass", "DAY", Vat(19m), 119.00m));
            catalog.AddProduct(Product("Locker", "LOCK", Vat(7m), 5.00m));

            // Stored as DAY but looked up as day, so the external id match ignores case; Value
            // holds because the product is expected to be found.
            Product dayPass = catalog.GetProduct(catalog.GetProductIdForExternalId("day").Value);
            var now = new DateTime(2026, 12, 14);
            Money gross = dayPass.GetUnitPrice(now, new ObjectAttributesCollection(), new Quantity(1m, QuantityUnit.ItemQuantityUnit));
            // Going from gross: 119.00 at 19% gives net 119.00 / 1.19 = 100.00 and tax 19.00.
            Price price = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(gross, dayPass.TaxModel, now, null);

            Assert.Equal("Day pass", dayPass.Name);
            Assert.Equal(new Money(119.00m, "EUR"), price.GrossPrice);
            Assert.Equal(new Money(100.00m, "EUR"), price.NetPrice);
            Assert.Equal(new Money(19.00m, "EUR"), price.TaxDetails[0].TaxAmount);
            Assert.Equal("VAT", price.TaxDetails[0].TaxShortName);
        }

        [Fact]
        public void AddsTaxOnTopOfANetPriceAndUsesTheRateValidAtTheTime()
        {
            var tax = new Tax(new List<LocalizedText>(), "VAT", true, new List<TaxRate>
            {
                new TaxRate(TaxRateType.Percentage, 7.7m, new Date(2018, 1, 1), TaxRateCountryCode.All),
                new TaxRate(TaxRateType.Percentage, 8.1m, new Date(2024, 1, 1), TaxRateCountryCode.All),
            });
            var model = new TaxModel("CH", false, true, new List<Tax> { tax }, new Dictionary<string, uint> { { "VAT", 1 } });

            // A net of 100 in 2023 takes the 7.7% rate from 2018, giving 107.70. In 2025 the 8.1%
            // rate from 2024 applies, giving 108.10.
            Price in2023 = TaxCalculator.GetPriceFromNetAmountForNetPrices(new Money(100m, "CHF"), model, new DateTime(2023, 6, 1), null);
            Price in2025 = TaxCalculator.GetPriceFromNetAmountForNetPrices(new Money(100m, "CHF"), model, new DateTime(2025, 6, 1), null);

            Assert.Equal(new Money(107.70m, "CHF"), in2023.GrossPrice);
            Assert.Equal(new Money(108.10m, "CHF"), in2025.GrossPrice);
        }

        [Fact]
        public void TakesTheGraduatedPriceOfTheLargestQuantityReached()
        {
            MerchandizeProduct coffee = Product("Coffee", "COF", Vat(19m), 4.00m);
            coffee.AddPrice(new PriceFilter(PriceListType.Price, null, null, new Quantity(10m, QuantityUnit.ItemQuantityUnit), 0),
                new Money(3.50m, "EUR"));
            var now = new DateTime(2026, 12, 14);

            // 5 items reach only the quantity-1 price of 4.00, while 12 items reach the
            // quantity-10 price of 3.50.
            Assert.Equal(new Money(4.00m, "EUR"), coffee.GetUnitPrice(now, new ObjectAttributesCollection(), new Quantity(5m, QuantityUnit.ItemQuantityUnit)));
            Assert.Equal(new Money(3.50m, "EUR"), coffee.GetUnitPrice(now, new ObjectAttributesCollection(), new Quantity(12m, QuantityUnit.ItemQuantityUnit)));
        }
    }
}
