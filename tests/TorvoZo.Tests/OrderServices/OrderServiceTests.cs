/*
 * Checks the order service proxy layer in two ways. One fact converts a local order model into the
 * generated proxy types, through their XML, and back. The other books that order on the back
 * office, reads it back and rolls it back. The constructor builds a small in-memory catalog: a
 * ticket product, a merchandise product and a package holding one of it, all under one 19 percent
 * VAT model. It also builds a conversion context over that catalog, which converting proxy data
 * back into the model needs in order to find the products again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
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
    public class OrderServiceTests
    {
        private const string ServicePath = "webservice/sc/v16/services/DTASalesServiceInterfacePort";
        /// <summary>
        /// One fixed instant used for the order, its items and the catalog context, so pricing and
        /// conversion all see the same moment.
        /// </summary>
        private static readonly DateTime Morning = new DateTime(2026, 12, 14, 9, 0, 0);

        private readonly Catalog _catalog = new Catalog();
        private readonly TicketProduct _dayPass;
        private readonly Package _familyDay;
        private readonly Proxy.ConversionContext _context;
        private readonly BackOfficeFixture _backOffice;

        public OrderServiceTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
            // The single VAT rate, wrapped into a tax and then into a tax model that the ticket
            // product, the merchandise product and the package all share.
            var rate = new TaxRate(TaxRateType.Percentage, 19m, new Date(2020, 1, 1), TaxRateCountryCode.All);
            var tax = new Tax(new List<LocalizedText>(), "VAT", true, new List<TaxRate> { rate });
            var vat = new TaxModel("VAT19", false, true, new List<Tax> { tax }, new Dictionary<string, uint> { { "VAT", 1 } });
            var one = new Quantity(1m, QuantityUnit.ItemQuantityUnit);
            var many = new Quantity(99m, QuantityUnit.ItemQuantityUnit);
            _dayPass = new TicketProduct(new Guid("5d1c9a2e-7b3f-4e6a-8c1d-2f4e6a8b0c11"), "Day pass", "Day pass", "3000", 1, null, null, null, null, false, vat,
                false, false, "DAY", true, null, null, null, null, one, many, Money.Zero, Money.Zero, null, PhotoRequiredType.No,
                false, false, false, false, false, false, false, false, null, null, null, null);
            // The ticket is priced at 59.50 EUR; the conversion fact expects exactly this amount
            // back as the gross unit price.
            _dayPass.AddPrice(new PriceFilter(PriceListType.Price, null, null, one, 0), new Money(59.50m, "EUR"));
            var locker = new MerchandizeProduct(new Guid("6e2dab3f-8c4a-4f7b-9d2e-3a5f7b9c1d22"), "Locker", "Locker", "3000", 2, null, null, null, false, vat,
                false, false, null, null, "LOCK", true);
            locker.AddPrice(new PriceFilter(PriceListType.Price, null, null, one, 0), new Money(5.95m, "EUR"));
            _familyDay = new Package(new Guid("7f3ebc4a-9d5b-4a8c-ae3f-4b6a8cad2e33"), "Family day", "Family day", "3000", 3, null, null, null, false, vat,
                false, false, "FAM", true, null, null, one, many, Money.Zero, Money.Zero, null, one, false, false, false);
            // The package holds one locker, which the conversion fact finds again as the package's
            // only sub-item.
            _familyDay.AddPackageItem(new PackageItem(one, locker));
            _catalog.AddProduct(_dayPass);
            _catalog.AddProduct(locker);
            _catalog.AddProduct(_familyDay);

            var eur = new Currency("EUR");
            // The contractor and catalog info give the catalog context its owner, with EUR as the
            // contractor's currency.
            var contractor = new Contractor(Guid.NewGuid(), "Resort", "Resort", "de", new List<string> { "de" }, new List<Address>(), eur,
                new Dictionary<ulong, Currency> { { 1, eur } }, new List<uint>(), new List<string>(), false, ContractorInterfaceImplementationType.NoSystem);
            var catalogContext = new CatalogContext(new CatalogInfo(Guid.NewGuid(), contractor, "Winter", "WIN"), _catalog, 1, Morning);
            // When proxy data is converted into the model, this context looks up its products in
            // the test catalog; "de" is the language passed along.
            _context = new Proxy.ConversionContext("de", new[] { catalogContext }, null, null);
        }

        /// <summary>
        /// Builds a fresh order of two day-pass tickets and one family-day package, priced by a
        /// calculator that knows the test catalog, so the facts share no order state.
        /// </summary>
        private OrderModel.Order TicketAndPackageOrder()
        {
            var calculator = new OrderModel.OrderItemPriceCalculator();
            calculator.AddCatalog(Guid.NewGuid(), _catalog);
            var order = new OrderModel.Order(Morning, null, calculator);
            // A quantity of two on a single ticket order item; after conversion it yields two
            // individual ticket items.
            order.AddOrderItem(new OrderModel.TicketOrderItem(_dayPass, new Quantity(2m, QuantityUnit.ItemQuantityUnit), 1, Morning, false, _catalog, false, null, false));
            order.AddOrderItem(new OrderModel.PackageOrderItem(_familyDay, Morning, false, _catalog, null));
            return order;
        }

        [Fact]
        public void ConvertsAnOrderWithTicketAndPackageItemsToTheProxyTypesAndBack()
        {
            OrderModel.Order order = TicketAndPackageOrder();

            // Through the XML of the message, as the order travels to the service.
            var serializer = new XmlSerializer(typeof(Proxy.Order));
            var xml = new StringWriter();
            serializer.Serialize(xml, new Proxy.Order(order, "de"));
            // Serializes the proxy order to XML text, deserializes it and converts the result into
            // the model through the catalog context.
            OrderModel.Order back = ((Proxy.Order)serializer.Deserialize(new StringReader(xml.ToString()))).Convert(_context);

            Assert.Equal(2, back.OrderItems.Count());
            var tickets = Assert.IsType<OrderModel.TicketOrderItem>(back.OrderItems.First());
            Assert.Equal("Day pass", tickets.ProductName);
            Assert.Equal(2m, tickets.Quantity.Number);
            Assert.Equal(2, tickets.GetTicketItems().Count);
            Assert.Equal(new Money(59.50m, "EUR"), tickets.UnitPrice.GrossPrice);
            var package = Assert.IsType<OrderModel.PackageOrderItem>(back.OrderItems.Last());
            Assert.Equal(_familyDay.Id, package.ProductId);
            Assert.Equal("Locker", package.PackageOrderItems.Single().ProductName);
        }

        [Fact]
        public void BooksAnOrderAndReadsItBack()
        {
            var client = new Proxy.TorvozoSalesServiceInterfaceClient(Proxy.TorvozoSalesServiceInterfaceClient.EndpointConfiguration.Torvozo_SalesServicePort,
                _backOffice.Host.UriOf(ServicePath).AbsoluteUri);
            client.AuthenticationHeader = new Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", null);
            OrderModel.Order order = TicketAndPackageOrder();
            // Sort order and item IDs are set before booking; these item IDs are the temporary IDs
            // that the booking result maps to server IDs.
            order.SetSortOrder();
            foreach (OrderModel.OrderItem item in order.OrderItems)
            {
                item.Id = Guid.NewGuid();
            }

            // The result carries the server's order ID, an execution ID and the map from temporary
            // to server item IDs.
            OrderModel.BookOrderResultData booked = Proxy.OrderService.CreateOrder(client, order, null, "de", true);
            // Reading back through the conversion context resolves the items against the catalog
            // products.
            OrderModel.Order read = Proxy.OrderService.GetOrder(client, booked.OrderId, _context);

            Assert.Equal(booked.OrderId, read.Id);
            Assert.NotNull(booked.ExecutionId);
            Assert.StartsWith("C", read.ConfirmationNumber);
            Assert.Equal(new[] { "Day pass", "Family day" }, read.OrderItems.Select(i => i.ProductName));
            // The temporary IDs of the items map to the IDs the server gave them.
            Assert.Equal(read.OrderItems.First().Id, booked.TemporaryAndServerIdDictionary[order.OrderItems.First().Id]);
            // Rollback returns true; afterwards the raw GetOrder call for the same ID fails with
            // an InvalidIdException fault.
            Assert.True(Proxy.OrderService.RollbackOrder(client, booked.OrderId));
            Assert.Throws<FaultException<Proxy.InvalidIdException>>(
                () => client.GetOrder(client.AuthenticationHeader, new Proxy.GetOrderRequest { OrderId = booked.OrderId.ToString() }));
            client.Abort();
        }
    }
}
