/*
 * Exercises pay per use against the back office sales service. Each fact books timed consumptions
 * for a fresh card identification, reads back the priced totals for all identifications and picks
 * out the one for that card. The constructor creates a new SOAP client for every test, and Dispose
 * aborts it. The back office host comes from the shared xUnit "BackOffice" collection fixture.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.OrderServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.OrderServices
{
    /// <summary>Pay per use: the consumptions kept for an identification are priced at its payment, up to the payment time.</summary>
    [Collection("BackOffice")]
    public class ConsumptionTests : IDisposable
    {
        private const string DayPass = "55555555-6666-4777-8888-999999999901";
        private readonly TorvozoSalesServiceInterfaceClient _client;

        /// <summary>
        /// Points the generated client at the sales endpoint of the shared host; every call in the
        /// test reuses the authentication header set here.
        /// </summary>
        public ConsumptionTests(BackOffice.BackOfficeFixture backOffice)
        {
            _client = new TorvozoSalesServiceInterfaceClient(TorvozoSalesServiceInterfaceClient.EndpointConfiguration.Torvozo_SalesServicePort,
                backOffice.Host.UriOf("webservice/sc/v16/services/DTASalesServiceInterfacePort").AbsoluteUri);
            _client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", "c-1");
        }

        public void Dispose()
        {
            _client.Abort();
        }

        [Fact]
        public void ConsumptionItems_OfAnIdentification_CountedAndDeleted()
        {
            // A new card number per run keeps consumptions from other runs out of the count,
            // because the price query returns every identification.
            string card = "CONSUME-" + Guid.NewGuid().ToString("N");
            var morning = new DateTime(2031, 3, 1, 9, 0, 0);
            string first = Consume(card, morning);
            Consume(card, morning.AddHours(2));

            // Two consumptions for one card add up to a quantity of two in that card's price.
            Assert.Equal(2u, PriceOf(card).Quantity);
            // The first delete returns true; the second returns false because that item is already
            // gone, and the card's total then drops from two to one.
            Assert.True(OrderService.DeleteConsumptionItem(_client, new Guid(first)));
            Assert.False(OrderService.DeleteConsumptionItem(_client, new Guid(first)));
            Oss.Orders.IdentificationPrice left = PriceOf(card);
            Assert.Equal(1u, left.Quantity);
            Assert.Equal(card, ((Oss.Common.Identifications.GenericIdentification)left.Identification).Identificator);
            // The remaining price is dated by the surviving consumption, two hours after the
            // deleted one.
            Assert.Equal(morning.AddHours(2), left.LastUpdated);
        }

        private string Consume(string card, DateTime timestamp)
        {
            var item = new TicketOrderItem
            {
                ProductId = DayPass,
                Quantity = 1,
                TicketItems = new[] { new TicketItem { Identifications = new Identification[] { new GenericIdentification { Identificator = card, Type = "CARD" } } } }
            };
            // The service returns the new order item ID as a string; the test parses it into a
            // Guid to delete it.
            return _client.CreateConsumptionItem(_client.AuthenticationHeader, new CreateConsumptionItemRequest { TicketOrderItem = item, Timestamp = timestamp }).OrderItemId;
        }

        private Oss.Orders.IdentificationPrice PriceOf(string card)
        {
            List<Oss.Orders.IdentificationPrice> prices = OrderService.GetAllIdentificationConsumptionPrices(_client,
                new Oss.OrderServices.Proxy.ConversionContext("en", new List<CatalogContext>(), null, null));
            // Find yields null when no returned price carries this card's GenericIdentification.
            return prices.Find(p => p.Identification is Oss.Common.Identifications.GenericIdentification g && g.Identificator == card);
        }
    }
}
