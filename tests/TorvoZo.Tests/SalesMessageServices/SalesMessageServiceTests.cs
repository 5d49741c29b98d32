/*
 * Tests SalesMessageService.GetServerNotifications against a back-office host started per test on
 * a free loopback port. Each call asks for notifications since a given moment, for a list of
 * recipient ids and an optional language. The tests check which notifications each recipient gets,
 * in what order, and which language the text comes back in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesMessageServices;
using TorvoZo.Oss.SalesMessageServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.SalesMessageServices
{
    [Collection("Back-office proxy services")]
    public class SalesMessageServiceTests : IDisposable
    {
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoSalesMessageServiceInterfaceClient _client;

        public SalesMessageServiceTests()
        {
            // Port 0 makes the operating system pick a free port. The probe releases it at once so
            // the host can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            _client = new TorvozoSalesMessageServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(_backOffice.UriOf("webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort")));
            _client.AuthenticationHeader = new Oss.SalesMessageServices.Proxy.AuthenticationHeader("WEB", "RESORT", "cashier", "secret");
        }

        public void Dispose()
        {
            // The client is aborted before its host is disposed.
            _client.Abort();
            _backOffice.Dispose();
        }

        [Fact]
        public void GetServerNotifications_NewOnesForTheRecipient_InTheBaseLanguage()
        {
            // The moment is built in UTC and then passed as local time, so the test depends on the
            // instant and not on the machine's time zone.
            var since = new DateTime(2026, 1, 5, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();

            List<ServerNotification> notifications = SalesMessageService.GetServerNotifications(_client, since,
                new List<Guid> { new Guid("d1000000-0000-4000-8000-000000000001") }, "de-AT");

            // This recipient gets two notifications, in this order.
            Assert.Equal(new[] { "Lift closed", "Cash count" }, notifications.Select(n => n.Name));
            ServerNotification lift = notifications[0];
            Assert.Equal(new Guid("e1000000-0000-4000-8000-000000000001"), lift.Id);
            // With "de-AT" the lift text is expected in German, while the cash-count text below
            // stays in English. A notification with no German text keeps its English one.
            Assert.Equal("Lift 4 ist wegen Wind geschlossen.", lift.Description);
            Assert.Equal(SeverityType.Warning, lift.Severity);
            // ToTimestamp is compared in UTC, for the same time-zone reason as the since value.
            Assert.Equal(new DateTime(2026, 1, 10, 17, 0, 0, DateTimeKind.Utc), lift.ToTimestamp.ToUniversalTime());
            Assert.Equal("Please count the cash drawer.", notifications[1].Description);
        }

        [Fact]
        public void GetServerNotifications_OtherRecipient_OnlyTheOnesForAll()
        {
            var since = new DateTime(2026, 1, 5, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();

            // An unknown recipient and a null language give only the lift notification, with its
            // English text.
            var notifications = SalesMessageService.GetServerNotifications(_client, since, new List<Guid> { Guid.NewGuid() }, null);

            Assert.Equal("Lift 4 is closed because of wind.", Assert.Single(notifications).Description);
        }
    }
}
