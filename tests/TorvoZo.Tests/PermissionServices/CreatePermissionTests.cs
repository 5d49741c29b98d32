/*
 * Runs a create-then-read round trip against the permission web service on the shared back-office
 * host that the BackOffice collection fixture provides. The constructor points a generated client
 * at that host's service path and attaches an authentication header. The test creates a permission
 * on an RFID data carrier and checks the id, start and identification type it gets back. It then
 * reads the permission again by its serial number under the same contractor. Dispose only aborts
 * the client, because the host stays with the fixture.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices;
using TorvoZo.Oss.PermissionServices.Proxy;
using Xunit;
using DataCarrier = TorvoZo.Oss.DataCarriers.DataCarrier;

namespace TorvoZo.Tests.PermissionServices
{
    /// <summary>
    /// Classes in the same xUnit collection share the injected fixture and never run in parallel
    /// with each other.
    /// </summary>
    [Collection("BackOffice")]
    public class CreatePermissionTests : IDisposable
    {
        private static readonly Guid Contractor = new Guid("6f1c2a3e-0b4d-4e55-9a71-2c1d3e4f5a60");
        private readonly TorvozoPermissionServiceInterfaceClient _client;

        public CreatePermissionTests(BackOffice.BackOfficeFixture backOffice)
        {
            _client = new TorvozoPermissionServiceInterfaceClient(
                TorvozoPermissionServiceInterfaceClient.EndpointConfiguration.Torvozo_PermissionServicePort,
                backOffice.Host.UriOf("webservice/sc/v16/services/DTAPermissionServiceInterfacePort").AbsoluteUri);
            _client.AuthenticationHeader = new Oss.PermissionServices.Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret",
                new Oss.PermissionServices.Proxy.SalesContext(new Oss.Common.SalesContext("Cash desks", "Valley 1")), "c-1");
        }

        public void Dispose()
        {
            // Abort tears the channel down without the closing exchange that Close would attempt.
            _client.Abort();
        }

        [Fact]
        public void CreatePermission_GivesANewPermissionTheServiceThenKnows()
        {
            var dataCarrier = new DataCarrier(new RfidTicketIdentification(4711), DataCarrierReadWritePosition.InternalAntenna);
            var start = new DateTime(2026, 12, 20, 8, 0, 0, DateTimeKind.Utc);
            // The permission is created with no quantity and the false flag, on a carrier read
            // from the internal antenna.
            var input = new CreatePermissionInput(dataCarrier, Contractor, Guid.NewGuid(), start, false, Quantity.Zero);

            CreatePermissionResult result = PermissionService.CreatePermission(_client, input, "en");

            Assert.NotEqual(Guid.Empty, result.Permission.Id);
            // start is given in UTC, so ActiveFrom is converted to UTC before comparing; this way
            // the DateTimeKind of the returned value does not matter.
            Assert.Equal(start, result.Permission.ActiveFrom.Value.ToUniversalTime());
            Assert.IsType<RfidTicketIdentification>(result.DataCarrier.Identification);
            // Reading the permission back by the serial number from the create result shows that
            // the service kept the new permission.
            PermissionData read = PermissionService.GetPermissionInfo(_client, result.Permission.SerialNumber, Contractor, 10000, "en");
            Assert.Equal(result.Permission.SerialNumber, read.SerialNumber);
        }
    }
}
