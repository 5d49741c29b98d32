/*
 * Tests PermissionService's wrappers around the permission web service, end to end. Each test gets
 * its own back-office host on a free loopback port and a freshly authenticated client, so state
 * such as produced tickets never carries over from one test to the next. The read tests check how
 * service answers become PermissionData and HistoryEntry objects. Ticket production is checked as
 * a produce-then-commit sequence. Two failure cases cover an unknown serial number and a server
 * that never answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices;
using TorvoZo.Oss.PermissionServices.Proxy;
using Xunit;
using AccessTransaction = TorvoZo.Oss.Permissions.AccessTransaction;
using PropertyUpdateEntry = TorvoZo.Oss.Permissions.PropertyUpdateEntry;

namespace TorvoZo.Tests.PermissionServices
{
    /// <summary>
    /// Sharing the collection keeps these tests from running in parallel with the other classes in
    /// it.
    /// </summary>
    [Collection("OssCommon serial")]
    public class PermissionServiceTests : IDisposable
    {
        private const string ServicePath = "webservice/sc/v16/services/DTAPermissionServiceInterfacePort";
        private static readonly Guid Contractor = new Guid("6f1c2a3e-0b4d-4e55-9a71-2c1d3e4f5a60");
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoPermissionServiceInterfaceClient _client;

        public PermissionServiceTests()
        {
            // Binding to port 0 lets the operating system choose a free port. The probe is stopped
            // at once so the back-office host can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            _client = new TorvozoPermissionServiceInterfaceClient(
                TorvozoPermissionServiceInterfaceClient.EndpointConfiguration.Torvozo_PermissionServicePort,
                _backOffice.UriOf(ServicePath).AbsoluteUri);
            _client.AuthenticationHeader = new Oss.PermissionServices.Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret",
                new SalesContext(new Oss.Common.SalesContext("Cash desks", "Valley 1")), "c-1");
        }

        public void Dispose()
        {
            // The client is aborted before the host is disposed, so no channel is left pointing at
            // a host that has already stopped.
            _client.Abort();
            _backOffice.Dispose();
        }

        [Fact]
        public void GetPermissionInfo_ReadsThePermissionWithItsIdentificationAndProperties()
        {
            // Serial 10001 is read under the fixed contractor; 10000 is the value all the
            // successful calls here pass as the fourth argument.
            PermissionData permission = PermissionService.GetPermissionInfo(_client, "10001", Contractor, 10000, "en");

            Assert.Equal("10001", permission.SerialNumber);
            Assert.Equal(2u, permission.LayerNumber);
            // ActiveFrom is compared in UTC, so the check does not depend on the machine's time
            // zone.
            Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0, DateTimeKind.Utc), permission.ActiveFrom.Value.ToUniversalTime());
            // Assert.Single checks that there is exactly one identification and returns it, so the
            // type check runs on that one.
            var barcode = Assert.IsType<BarcodeTicketIdentification>(Assert.Single(permission.Identifications));
            Assert.Equal("4012345000017", barcode.TicketId);
            Assert.Equal(2, permission.Attributes.Count);
            // Attributes are looked up by display name. Their value is expected to equal the int
            // 7, so the conversion must keep it as a number, not as text.
            Assert.Equal(7, permission.Attributes.Single(a => a.Name == "Rides left").Value);
        }

        [Fact]
        public void GetPermissionHistory_ConvertsAccessesAndPropertyUpdatesWithinTheSpan()
        {
            // Without a start time the whole history comes back: two accesses, then one property
            // update, in that order.
            List<HistoryEntry> history = PermissionService.GetPermissionHistory(_client, "10001", Contractor, 10000, "en");

            Assert.Equal(3, history.Count);
            var granted = Assert.IsType<AccessTransaction>(history[0]);
            Assert.Equal(AccessTransaction.AccessInfos.Granted, granted.AccessInfo);
            Assert.Equal(AccessTransaction.OperationModes.Normal, granted.OperationMode);
            Assert.Equal("Valley station 1", granted.GateName);
            // The second access is expected in degraded mode, so both operation modes must be
            // mapped.
            Assert.Equal(AccessTransaction.OperationModes.Degraded, Assert.IsType<AccessTransaction>(history[1]).OperationMode);
            var update = Assert.IsType<PropertyUpdateEntry>(history[2]);
            // The property update keeps the id of an access transaction and exactly one changed
            // property key.
            Assert.Equal("a-1", update.AccessTransactionId);
            Assert.Equal("ridesLeft", Assert.Single(update.PropertyChanges).Key);

            // Passing a start time narrows the history: only entry a-2 lies after it, so the other
            // two entries are dropped.
            List<HistoryEntry> later = PermissionService.GetPermissionHistory(_client, "10001", Contractor, 10000, "en",
                new DateTime(2026, 12, 12, 10, 0, 0, DateTimeKind.Utc));
            Assert.Equal("a-2", Assert.Single(later).Id);
        }

        /// <summary>
        /// Converts a PermissionDetails object directly, with no service call, to show that a
        /// missing property list gives empty Attributes instead of an exception.
        /// </summary>
        [Fact]
        public void PermissionWithoutProperties_StillConverts()
        {
            // .NET's XmlSerializer leaves Property null when the answer carries no Property element.
            PermissionData permission = new PermissionDetails { SerialNumber = "10002" }.Convert("en");

            Assert.Equal("10002", permission.SerialNumber);
            Assert.Empty(permission.Attributes);
        }

        /// <summary>
        /// Serial 99999 is unknown to the host, so the call must fail. ThrowsAny accepts any
        /// exception type, including derived ones.
        /// </summary>
        [Fact]
        public void GetPermissionInfo_UnknownSerialNumber_PassesTheServiceFaultOn()
        {
            // The stand-in answers with the contract's InvalidIdException fault; Mono's client reads a
            // fault detail only as the operation's first fault type, so the type is not checked here.
            Assert.ThrowsAny<Exception>(() => PermissionService.GetPermissionInfo(_client, "99999", Contractor, 10000, "en"));
        }

        [Fact]
        public void ProduceIdBasedTicket_ThenCommit_GivesTheNewPermissionOneTicket()
        {
            // The barcode given here is expected to reappear as the produced permission's only
            // identification.
            var identifications = new List<Oss.Common.Identifications.Identification>
            {
                IdentificationHelper.CreateBarcodeTicketIdentification("4012345000024", BarcodeSymbology.EAN)
            };

            // Production takes two calls. The first returns a serial number, and the second
            // commits that serial and returns the ticket id in Item1. The permission is read only
            // after the commit.
            string serialNumber = PermissionService.ProduceIdBasedTicket(_client, Guid.NewGuid(), identifications, null);
            Guid ticketId = PermissionService.CommitTicketProduction(_client, serialNumber).Item1;

            // 20000 is the serial the host hands out for this production; the test relies on the
            // host being new for this test.
            Assert.Equal("20000", serialNumber);
            Assert.NotEqual(Guid.Empty, ticketId);
            // Committing the same serial a second time is expected to return the same ticket id.
            Assert.Equal(ticketId, PermissionService.CommitTicketProduction(_client, serialNumber).Item1);
            PermissionData produced = PermissionService.GetPermissionInfo(_client, serialNumber, Contractor, 10000, "en");
            Assert.Equal("4012345000024", Assert.IsType<BarcodeTicketIdentification>(Assert.Single(produced.Identifications)).TicketId);
        }

        [Fact]
        public void GetPermissionInfo_ServiceThatDoesNotAnswerInTime_Throws()
        {
            // A listener that takes the connection but never answers.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            // The listener is bound to a free port and accepts TCP connections, but nothing reads
            // or answers the HTTP request, so the call can only run out of time.
            silent.Start();
            try
            {
                var client = new TorvozoPermissionServiceInterfaceClient(
                    TorvozoPermissionServiceInterfaceClient.EndpointConfiguration.Torvozo_PermissionServicePort,
                    "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/" + ServicePath);
                // The header is copied from the main client, so the request differs from the
                // successful ones only in where it is sent.
                client.AuthenticationHeader = _client.AuthenticationHeader;

                // Passing 300 instead of 10000 as the fourth argument makes the unanswered call
                // end, and it must surface as PermissionServicesException.
                Assert.Throws<PermissionServicesException>(() => PermissionService.GetPermissionInfo(client, "10001", Contractor, 300, "en"));
                client.Abort();
            }
            finally
            {
                // Stop sits in finally so the listener is released even when the assertion fails.
                silent.Stop();
            }
        }
    }
}
