/*
 * Permission and identification life cycles through SalesServiceManager against the shared back
 * office. A permission is created online on a fresh keycard, read back, blocked, unblocked and
 * revoked. A known barcode is blocked and unblocked. A revoke by the Try form fails as expected. A
 * search with OnlyValidOnes shows whether a block took effect, and the unfiltered search shows the
 * revoked permission flagged Canceled.
 */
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
    /// created on a keycard, read back from it, blocked, unblocked and revoked; an identification blocked
    /// and unblocked.
    /// </summary>
    [Collection("BackOffice")]
    public class PermissionTests : IDisposable
    {
        // The keycard day pass of the stand-in's catalog (Data/Inventory.xml).
        private static readonly Guid KeycardDayPass = new Guid("55555555-6666-4777-8888-999999999903");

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
            Contractor lifts = _fixture.CatalogInfo.Contractor;
            // A fixed base plus the current ticks modulo 1000000 gives a card number that repeated
            // runs rarely reuse, e.g. ticks ending in 1234567 add 234567. Reuse matters because
            // the test expects exactly one permission on the card.
            var keycard = new DataCarrier(new RfidTicketIdentification(7000000000000001UL + (ulong)DateTime.UtcNow.Ticks % 1000000), DataCarrierReadWritePosition.InternalAntenna);
            // Tomorrow at 8:00 local time, the start the permission is read back with.
            var start = DateTime.Today.AddDays(1).AddHours(8);

            CreatePermissionResult created = manager.CreatePermissionOnlineOnly(keycard, manager.GetTicketProduct(KeycardDayPass), start, false, null, null, null);

            PermissionData read = Assert.Single(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard) { ContractorId = lifts.Id }, false));
            Assert.Equal(created.Permission.SerialNumber, read.SerialNumber);
            // Both sides are compared in UTC, so a difference in DateTimeKind between what was
            // sent and what came back doesn't fail the check.
            Assert.Equal(start.ToUniversalTime(), read.ActiveFrom.Value.ToUniversalTime());

            Assert.True(manager.BlockPermission(read, lifts, BlockingReason.User, null, null, null, null, null).Blocked);
            // Blocked, the permission no longer counts as valid.
            Assert.Empty(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard) { OnlyValidOnes = true }, false));
            Assert.True(manager.UnblockPermission(read.SerialNumber, lifts).Unblocked);
            Assert.Single(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard) { OnlyValidOnes = true }, false));

            // Revoked by the permission's Id here; the repeat below uses its serial number, and
            // both refer to the same permission.
            Assert.True(manager.RevokePermission(created.Permission.Id, "customer returned the card"));
            // A revoked permission is still found by the plain search, flagged Canceled.
            Assert.True(Assert.Single(manager.GetPermissions(new GetPermissionsSearchCriteria(keycard), false)).Canceled);
            // Revoked once only.
            Assert.False(manager.RevokePermission(read.SerialNumber, "customer returned the card"));
        }

        [Fact]
        public void AnIdentification_IsBlockedForItsContractorAndUnblocked()
        {
            SalesServiceManager manager = _fixture.Manager;
            Contractor lifts = _fixture.CatalogInfo.Contractor;
            // A barcode the stand-in knows (Data/Identifications.xml).
            Identification barcode = IdentificationHelper.CreateBarcodeTicketIdentification("4012345000017", BarcodeSymbology.Code_128);

            Assert.True(manager.BlockIdentification(barcode, lifts, BlockingReason.Copy, null, null, null, null, null).Blocked);
            IdentificationBlockingStatusInfo status = manager.GetIdentificationStatus(barcode, lifts.Id);
            Assert.Equal(LifeCycleState.Blocked, status.LifeCycleState);
            // The reason given when blocking is the one the status reports.
            Assert.Equal(BlockingReason.Copy, status.BlockingReason);

            // Unblocking takes no contractor, while blocking and the status query do.
            Assert.True(manager.UnblockIdentification(barcode).Unblocked);
            Assert.Equal(LifeCycleState.Valid, manager.GetIdentificationStatus(barcode, lifts.Id).LifeCycleState);
        }

        [Fact]
        public void TryRevokePermission_OfAnUnknownSerialNumber_GivesFalseAndTheError()
        {
            Exception error;

            // The Try form reports failure by returning false and handing back the exception
            // through the out parameter, instead of throwing.
            Assert.False(_fixture.Manager.TryRevokePermission("no-such-permission", "test", out error));
            Assert.IsType<SalesServiceManagerException>(error);
        }
    }
}
