using System;
using TorvoZo.Oss.OrderServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.OrderServices
{
    /// <summary>A product's daily contingent: reserved pieces count on each day they cover, given back they are free again.</summary>
    [Collection("BackOffice")]
    public class ContingentTests : IDisposable
    {
        private static readonly Guid FamilyDay = new Guid("7f3ebc4a-9d5b-4a8c-ae3f-4b6a8cad2e33");
        private static readonly Guid Locker = new Guid("6e2dab3f-8c4a-4f7b-9d2e-3a5f7b9c1d22");
        private readonly TorvozoSalesServiceInterfaceClient _client;

        public ContingentTests(BackOffice.BackOfficeFixture backOffice)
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
        public void ReserveItem_UntilTheDayIsFull_ThenRefusedUntilOneIsGivenBack()
        {
            // Days of their own, apart from those of other tests on the shared stand-in.
            var day = new DateTime(2031, 2, 3);
            string first = OrderService.ReserveItem(_client, FamilyDay, day, day.AddDays(1));
            OrderService.ReserveItem(_client, FamilyDay, day.AddDays(1), day.AddDays(1));

            Assert.Equal(1, OrderService.DetermineAvailableContingent(_client, FamilyDay, day, day));
            Assert.Equal(0, OrderService.DetermineAvailableContingent(_client, FamilyDay, day, day.AddDays(1)));
            // The service answers a ContingentExceededException fault; Mono's client reads a fault as the first type
            // the operation declares (FieldValidationException) and fails on it, so only the refusal is checked.
            Assert.ThrowsAny<Exception>(() => OrderService.ReserveItem(_client, FamilyDay, day.AddDays(1), day.AddDays(2)));
            Assert.Equal(0, OrderService.DetermineAvailableContingent(_client, FamilyDay, day.AddDays(1), day.AddDays(1)));

            OrderService.UnreserveItem(_client, FamilyDay, first);
            Assert.Equal(1, OrderService.DetermineAvailableContingent(_client, FamilyDay, day, day.AddDays(1)));
            Assert.Null(OrderService.DetermineAvailableContingent(_client, Locker, day, day));
        }
    }
}
