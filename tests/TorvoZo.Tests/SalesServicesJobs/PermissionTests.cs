using System;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    /// <summary>
    /// A ticket's permission through <see cref="SalesServiceManager"/> against the back-office stand-in:
    /// created on a keycard, read back from it, blocked, unblocked and revoked.
    /// </summary>
    [Collection("BackOffice")]
    public class PermissionTests : IDisposable
    {
        // The contractor of the stand-in's permissions (Data/Permissions.xml) and its day pass (Data/Inventory.xml).
        private static readonly Contractor Lifts = new Contractor(new Guid("6f1c2a3e-0b4d-4e55-9a71-2c1d3e4f5a60"), "Lifts", "Lifts", "en",
            new[] { "en" }, new Address[0], null, null, new uint[0], new string[0], false, ContractorInterfaceImplementationType.NoSystem);
        private static readonly Guid DayPass = new Guid("55555555-6666-4777-8888-999999999901");

        private readonly SalesServiceManagerFixture _fixture;

        public PermissionTests(BackOfficeFixture backOffice)
        {
            _fixture = new SalesServiceManagerFixture(backOffice);
        }

        public void Dispose()
        {
            _fixture.Dispose();
        }

        [Fact]
        public void APermissionOnAKeycard_IsReadBackBlockedUnblockedAndRevoked()
        {
            SalesServiceManager manager = _fixture.Manager;
            var keycard = new DataCarrier(new RfidTicketIdentification(7000000000000001UL + (ulong)DateTime.UtcNow.Ticks % 1000000), DataCarrierReadWritePosition.InternalAntenna);
            var start = DateTime.Today.AddDays(1).AddHours(8);

            CreatePermissionResult created = manager.CreatePermissionOnlineOnly(new CreatePermissionInput(keycard, Lifts.Id, DayPass, start, false, Quantity.Zero));

            PermissionData read = Assert.Single(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard) { ContractorId = Lifts.Id }, false));
            Assert.Equal(created.Permission.SerialNumber, read.SerialNumber);
            Assert.Equal(start.ToUniversalTime(), read.ActiveFrom.Value.ToUniversalTime());

            Assert.True(manager.BlockPermission(read, Lifts, BlockingReason.User, null, null, null, null, null).Blocked);
            Assert.Empty(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard) { OnlyValidOnes = true }, false));
            Assert.True(manager.UnblockPermission(read.SerialNumber, Lifts).Unblocked);
            Assert.Single(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard) { OnlyValidOnes = true }, false));

            Assert.True(manager.RevokePermission(created.Permission.Id, "customer returned the card"));
            Assert.True(Assert.Single(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard), false)).Canceled);
            // Revoked once only.
            Assert.False(manager.RevokePermission(read.SerialNumber, "customer returned the card"));
        }

        [Fact]
        public void TryRevokePermission_OfAnUnknownSerialNumber_GivesFalseAndTheError()
        {
            Exception error;

            Assert.False(_fixture.Manager.TryRevokePermission("no-such-permission", "test", out error));
            Assert.IsType<SalesServiceManagerException>(error);
        }
    }
}
