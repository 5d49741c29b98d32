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
    /// them, the order's price and receipt read. (Taking the order into the basket asks the main window for its contacts.)
    /// </summary>
    [Collection("BackOffice")]
    public sealed class CashDeskDocTests : IDisposable
    {
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");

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
            Product keycardDayPass = _ssm.Catalog.Catalog.GetProduct(KeycardDayPassId);

            doc.CurrentProduct = keycardDayPass;

            // One row per consumer category with a price (here only adults), none chosen yet.
            OrderItem adult = Assert.Single(doc.CurrentOrder.OrderItems);
            Assert.Equal("Adult", adult.ConsumerCategory.DisplayName);
            Assert.Equal(0m, adult.Quantity.Number);

            doc.ChangeQuantity(adult, 2);

            Assert.Equal("Keycard day pass", adult.ProductName);
            Assert.Equal(2m, adult.Quantity.Number);
            Assert.Equal(116.00m, doc.CurrentOrder.Price.GrossPrice.Amount);
            Assert.Equal("EUR", doc.CurrentOrder.Price.GrossPrice.Currency.ISOTextCode);
            // Its receipt names what was bought, for whom.
            string receipt = new System.IO.StreamReader(ReceiptProduction.CreateReceiptXML(doc.CurrentOrder, null, null, new OposClientSettings(), null)).ReadToEnd();
            Assert.Contains("<ProductName>Keycard day pass</ProductName>", receipt);
            Assert.Contains("<ConsumerCategory>Adult</ConsumerCategory>", receipt);
        }
    }
}
