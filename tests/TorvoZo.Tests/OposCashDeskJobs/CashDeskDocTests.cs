using System;
using System.Linq;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The document below the cash desk's main window (<see cref="VintageOposDoc"/>), as the window drives it,
    /// against the back-office stand-in: a product chosen, its category rows priced, a quantity set on one of
    /// them, the order's price read. (Taking the order into the basket asks the main window for its contacts.)
    /// </summary>
    [Collection("BackOffice")]
    public sealed class CashDeskDocTests : IDisposable
    {
        private static readonly Guid DayPassId = new Guid("55555555-6666-4777-8888-999999999901");

        private readonly SalesServiceManagerFixture _ssm;

        public CashDeskDocTests(BackOfficeFixture backOffice)
        {
            _ssm = new SalesServiceManagerFixture(backOffice);
        }

        public void Dispose()
        {
            _ssm.Dispose();
        }

        [Fact]
        public void ChoosesAProduct_SetsTheAdultRowToTwo_AndTheOrderShowsItsPrice()
        {
            var doc = new VintageOposDoc(new OposClientSettings());
            doc.SalesServiceManager = _ssm.Manager;
            Product dayPass = _ssm.Catalog.Catalog.GetProduct(DayPassId);

            doc.CurrentProduct = dayPass;

            // One row per consumer category with a price (adult, child), none chosen yet.
            Assert.Equal(2, doc.CurrentOrder.OrderItems.Count());
            Assert.All(doc.CurrentOrder.OrderItems, item => Assert.Equal(0m, item.Quantity.Number));
            OrderItem adult = doc.CurrentOrder.OrderItems.Single(item => item.ConsumerCategory.DisplayName == "Adult");

            doc.ChangeQuantity(adult, 2);

            Assert.Equal("Day pass", adult.ProductName);
            Assert.Equal(2m, adult.Quantity.Number);
            Assert.Equal(124.00m, doc.CurrentOrder.Price.GrossPrice.Amount);
            Assert.Equal("CHF", doc.CurrentOrder.Price.GrossPrice.Currency.ISOTextCode);
        }
    }
}
