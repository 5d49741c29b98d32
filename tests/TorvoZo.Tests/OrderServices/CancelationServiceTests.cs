/*
 * Books day passes through the back office's sales web service using its generated client, then
 * cancels and refunds them. The constructor builds a one-product catalog with a VAT model and a
 * single price, a conversion context that reads service orders against that catalog, and an
 * authenticated client, which Dispose aborts. BookedDayPasses creates a booked order of three
 * passes and reads it back, so the tests work with the ids the server assigned. One test cancels a
 * ticket once, is refused a second cancel of it, and then refunds another ticket less a fee. The
 * other test shows that a second cancel of the whole item is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Tests.BackOffice;
using OrderModel = TorvoZo.Oss.Orders;
using Proxy = TorvoZo.Oss.OrderServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.OrderServices
{
    [Collection("BackOffice")]
    public class CancelationServiceTests : IDisposable
    {
        /// <summary>
        /// A path relative to the fixture's host, which turns it into the endpoint address.
        /// </summary>
        private const string ServicePath = "webservice/sc/v16/services/DTASalesServiceInterfacePort";
        /// <summary>
        /// The fixed order time. Cancels and refunds use later hours so that they fall after the
        /// booking.
        /// </summary>
        private static readonly DateTime Morning = new DateTime(2026, 12, 14, 9, 0, 0);

        /// <summary>
        /// Shared by the product, the price calculator and the conversion context, so all of them
        /// read the same product and price.
        /// </summary>
        private readonly Catalog _catalog = new Catalog();
        private readonly TicketProduct _dayPass;
        private readonly Proxy.ConversionContext _context;
        private readonly Proxy.TorvozoSalesServiceInterfaceClient _client;

        public CancelationServiceTests(BackOfficeFixture backOffice)
        {
            // A single 19 percent rate for all countries, the only tax in the VAT model the
            // product carries.
            var rate = new TaxRate(TaxRateType.Percentage, 19m, new Date(2020, 1, 1), TaxRateCountryCode.All);
            var vat = new TaxModel("VAT19", false, true, new List<Tax> { new Tax(new List<LocalizedText>(), "VAT", true, new List<TaxRate> { rate }) },
                new Dictionary<string, uint> { { "VAT", 1 } });
            var one = new Quantity(1m, QuantityUnit.ItemQuantityUnit);
            _dayPass = new TicketProduct(new Guid("5d1c9a2e-7b3f-4e6a-8c1d-2f4e6a8b0c11"), "Day pass", "Day pass", "3000", 1, null, null, null, null, false, vat,
                false, false, "DAY", true, null, null, null, null, one, new Quantity(99m, QuantityUnit.ItemQuantityUnit), Money.Zero, Money.Zero, null, PhotoRequiredType.No,
                false, false, false, false, false, false, false, false, null, null, null, null);
            // One price of 59.50 EUR for a quantity of one. The refund test expects 55.00 back
            // from the server, which leaves a fee of 4.50.
            _dayPass.AddPrice(new PriceFilter(PriceListType.Price, null, null, one, 0), new Money(59.50m, "EUR"));
            _catalog.AddProduct(_dayPass);
            var eur = new Currency("EUR");
            var contractor = new Contractor(Guid.NewGuid(), "Resort", "Resort", "de", new List<string> { "de" }, new List<Address>(), eur,
                new Dictionary<ulong, Currency> { { 1, eur } }, new List<uint>(), new List<string>(), false, ContractorInterfaceImplementationType.NoSystem);
            // Orders returned by the service are converted against this catalog, which gives their
            // items the local product.
            _context = new Proxy.ConversionContext("de", new[] { new CatalogContext(new CatalogInfo(Guid.NewGuid(), contractor, "Winter", "WIN"), _catalog, 1, Morning) }, null, null);
            _client = new Proxy.TorvozoSalesServiceInterfaceClient(Proxy.TorvozoSalesServiceInterfaceClient.EndpointConfiguration.Torvozo_SalesServicePort,
                backOffice.Host.UriOf(ServicePath).AbsoluteUri);
            // Every call made with the client carries this header.
            _client.AuthenticationHeader = new Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", null);
        }

        public void Dispose()
        {
            // Abort ends the channel without the close handshake, so it also works on a faulted
            // channel after a refused call.
            _client.Abort();
        }

        /// <summary>Three day passes, booked; read back with the IDs the server gave.</summary>
        private OrderModel.Order BookedDayPasses()
        {
            // The calculator knows the catalog, so the new item is priced from the 59.50 price.
            var calculator = new OrderModel.OrderItemPriceCalculator();
            calculator.AddCatalog(Guid.NewGuid(), _catalog);
            var order = new OrderModel.Order(Morning, null, calculator);
            // Three passes on one item, which gives the three ticket items the cancel tests need.
            order.AddOrderItem(new OrderModel.TicketOrderItem(_dayPass, new Quantity(3m, QuantityUnit.ItemQuantityUnit), 1, Morning, false, _catalog, false, null, false));
            order.SetSortOrder();
            // The item gets a client-side id before it is sent.
            order.OrderItems.Single().Id = Guid.NewGuid();
            // CreateOrder returns the new order's id, and GetOrder reads the order back with the
            // server's ids through _context.
            return Proxy.OrderService.GetOrder(_client, Proxy.OrderService.CreateOrder(_client, order, null, "de", true).OrderId, _context);
        }

        [Fact]
        public void CancelsATicketItemOnceAndRefundsAnotherLessTheRefundFee()
        {
            OrderModel.Order order = BookedDayPasses();
            var passes = (OrderModel.TicketOrderItem)order.OrderItems.Single();
            // One ticket per pass: tickets[0] is canceled and tickets[1] is refunded.
            List<OrderModel.TicketItem> tickets = passes.GetTicketItems();

            // Cancels only tickets[0], one hour after the booking.
            OrderModel.CancelOrderItemResultData canceled = Proxy.OrderService.CancelTicketOrderItems(_client, order.Id, passes.Id, new[] { tickets[0].Id },
                Price.Zero, Price.Zero, null, Morning.AddHours(1));

            Assert.Equal(order.Id, canceled.OriginalOrderId);
            // An empty CorrectionOrderId shows that no correction order came with this cancel.
            Assert.Equal(Guid.Empty, canceled.CorrectionOrderId);
            OrderModel.Order cancelation = Proxy.OrderService.GetOrder(_client, canceled.CancelationOrderId, _context);
            // The cancelation order carries the one pass's price negated, so 59.50 becomes -59.50.
            Assert.Equal(-59.50m, cancelation.OrderItems.Single().Price.GrossPrice.Amount);
            // One of the three passes now counts as canceled.
            Assert.Equal(1m, Proxy.OrderService.GetOrder(_client, order.Id, _context).OrderItems.Single().CancelationQuantity.Number);
            // Canceling the same ticket again is refused with a fault whose error number names the
            // reason.
            var again = Assert.Throws<FaultException<Proxy.InvalidIdException>>(() => Proxy.OrderService.CancelTicketOrderItems(_client, order.Id, passes.Id,
                new[] { tickets[0].Id }, Price.Zero, Price.Zero, null, Morning.AddHours(2)));
            Assert.Equal("AlreadyCanceled", again.Detail.errorNumber);

            // The refund amount is computed by the server for tickets[1].
            Price refund = Proxy.OrderService.CalculateRefundAmount(_client, tickets[1].Id);
            OrderModel.RefundTicketItemResultData refunded = Proxy.OrderService.RefundTicketItem(_client, tickets[1].Id, refund, refund, refund, null, null, Morning.AddHours(2));

            // The 59.50 price less the 4.50 fee gives 55.00.
            Assert.Equal(55.00m, refund.GrossPrice.Amount);
            Assert.Equal(-55.00m, Proxy.OrderService.GetOrder(_client, refunded.OrderId, _context).OrderItems.Single().Price.GrossPrice.Amount);
            // The refund also counts as a cancelation, which raises the canceled quantity to two
            // of the three.
            Assert.Equal(2m, Proxy.OrderService.GetOrder(_client, order.Id, _context).OrderItems.Single().CancelationQuantity.Number);
        }

        [Fact]
        public void CancelingMoreThanIsOpenIsRefused()
        {
            OrderModel.Order order = BookedDayPasses();
            OrderModel.OrderItem passes = order.OrderItems.Single();
            // This cancel of the whole item leaves nothing open, so the second cancel is refused
            // with a CancelationQuantity fault.
            Proxy.OrderService.CancelOrderItem(_client, order.Id, passes.Id, Morning.AddHours(1));

            var refused = Assert.Throws<FaultException<Proxy.InvalidIdException>>(() => Proxy.OrderService.CancelOrderItem(_client, order.Id, passes.Id, Morning.AddHours(2)));
            Assert.Equal("CancelationQuantity", refused.Detail.errorNumber);
        }
    }
}
