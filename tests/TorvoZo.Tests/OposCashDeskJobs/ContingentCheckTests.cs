using System;
using System.Collections.Generic;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.ContingentService;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;
using AppSettings = TorvoZo.OposCashDesk.Properties.Settings;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The contingent check of a basket line (<see cref="ContingentManager.ReserveContingentTicketOrderItem"/>, as the
    /// document calls it for each contingent ticket line it adds) against a contingent REST service on 127.0.0.1 that the
    /// desk's settings name (<c>csUri</c>, <c>csUser</c>, <c>csPassword</c>: what the desk keeps of a point of sale's
    /// contingent system), for a product of the back-office stand-in that carries a contingent system and service id.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class ContingentCheckTests
    {
        private static readonly Guid SkiSchoolMorningId = new Guid("55555555-6666-4777-8888-999999999904");

        private readonly BackOfficeFixture _backOffice;

        public ContingentCheckTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void ReservesAPlaceForEachTicketOfTheLine_AtTheServiceTheSettingsName()
        {
            var answers = new Dictionary<string, KeyValuePair<int, string>>
            {
                { "GetAvailableContingent", ContingentServiceClientTests.Ok("{\"Products\":[{\"Id\":\"P7\",\"ServiceId\":\"SKISCHOOL\",\"Name\":\"Ski school morning\",\"Contingent\":5,\"Overbooking\":\"False\"}]}") },
                { "ReserveProduct", ContingentServiceClientTests.Ok("{\"ReservationId\":\"R1\"}") },
            };
            // The contingent service on 127.0.0.1 of the client's own tests.
            using (var service = new ContingentServiceClientTests.Service(answers))
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                AppSettings settings = AppSettings.Default;
                try
                {
                    // Contingent system 1 (the product's), as the desk stores it from the point of sale's settings.
                    settings.csUri = OposDataProtection.Encrypt("1 " + service.Uri);
                    settings.csUser = OposDataProtection.Encrypt("desk1");
                    settings.csPassword = OposDataProtection.Encrypt("secret");

                    Order order = ssm.Manager.CreateOrder(DateTime.Now, true);
                    OrderItem orderItem = ssm.Manager.AddOrderItem(order, ssm.Catalog.Catalog.GetProduct(SkiSchoolMorningId),
                        new Quantity(1m, QuantityUnit.ItemQuantityUnit), DateTime.Today, false, false, false, true);
                    TicketOrderItem contingentItem = Assert.Single(orderItem.GetContingentTicketOrderItems());

                    var dialogs = new List<string>();
                    bool reserved;
                    using (CashDesk.CloseDialogsOf(null, dialogs))
                        reserved = ContingentManager.ReserveContingentTicketOrderItem(contingentItem, DateTime.Today, ssm.Manager);

                    Assert.True(reserved, string.Join(" | ", dialogs));
                    Assert.Empty(dialogs);
                    // The line's validity: from its day, a year long (the product names no validity category).
                    string period = "from=" + DateTime.Today.ToString("s") + "&to=" + DateTime.Today.AddYears(1).ToString("s");
                    Assert.Equal(new[]
                    {
                        "GetAvailableContingent?serviceId=SKISCHOOL&" + period,
                        "ReserveProduct/P7?quantity=1&" + period,
                    }, service.Requests);
                    Assert.Equal("desk1", service.User);
                    Assert.Equal("secret", service.Pass);
                }
                finally
                {
                    settings.Reload();
                }
            }
        }
    }
}
