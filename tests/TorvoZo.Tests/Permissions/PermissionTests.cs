/*
 * Checks the permission input and result types together with the data-carrier helpers on a card
 * that is read locally, with no service. An RFID carrier gets a read layer whose fixed data is
 * built from an expiry date. That carrier then serves as the create input and the cancel input. A
 * clone of it has the layer invalidated and is wrapped in a CancelPermissionResult, and the test
 * checks that the original carrier stays untouched.
 */
using System;
using System.Collections;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Permissions;
using Xunit;

namespace TorvoZo.Tests.Permissions
{
    public class PermissionTests
    {
        [Fact]
        public void CreationInputCarriesTheCardAndCancellationResultTheInvalidatedLayer()
        {
            // a keycard as read by a coder: one TorvoZo layer whose fix data holds expiry and flags
            var dcRead = new DataCarrier(new RfidTicketIdentification(815), DataCarrierReadWritePosition.InternalAntenna);
            // The prefix is built from the expiry date, and the read layer reports that date back
            // as ExpiryDate.
            byte[] fix = DataCarrierHelper.CreateFixDataPrefix(new Date(2027, 4, 30));
            // The layer is added with LayerAction.Read and the values 1, 5 and 120. The same 1 and
            // 5 are passed again below to FindRFLayer and to the layer-data helpers.
            RFLayer read = dcRead.AddNewRFLayer(LayerAction.Read, 1, 5, 120, new BitArray(fix), new BitArray(8));

            var input = new CreatePermissionInput(dcRead, Guid.NewGuid(), Guid.NewGuid(), new DateTime(2026, 12, 20),
                false, new Quantity(3m, QuantityUnit.ItemQuantityUnit));
            Assert.Same(dcRead, input.DataCarrier);
            // ConsumerCategoryId is not a constructor argument and is expected to stay Guid.Empty;
            // Attributes start out empty.
            Assert.Equal(Guid.Empty, input.ConsumerCategoryId);
            Assert.Empty(input.Attributes);
            Assert.Equal(new Date(2027, 4, 30), read.ExpiryDate);
            // A layer added only for reading does not count as a pending update.
            Assert.False(dcRead.HasPendingLayerUpdates());

            var cancel = new CancelPermissionInput(input.ContractorId, dcRead, null);
            // The invalidation works on a clone, and the last assertion checks that the read
            // carrier still has no pending updates.
            DataCarrier toWrite = cancel.DataCarrier.Clone();
            DataCarrierModifier.InvalidateRFLayer(toWrite, DataCarrierHelper.FindRFLayer(toWrite, 1, LayerAction.Read));
            var result = new CancelPermissionResult(toWrite);

            // After invalidation the layer is found under LayerAction.Update, and the carrier now
            // reports a pending update to write.
            RFLayer written = DataCarrierHelper.FindRFLayer(result.DataCarrier, 1, LayerAction.Update);
            Assert.True(result.DataCarrier.HasPendingLayerUpdates());
            Assert.True(written.Invalidated);
            Assert.True(DataCarrierHelper.InvalidatedFlagFromLayerData(5, written.DataBits));
            // Invalidation sets the flag in the layer bits and leaves the expiry date stored in
            // them unchanged.
            Assert.Equal(new Date(2027, 4, 30), DataCarrierHelper.ExpiryDateFromLayerData(5, written.DataBits));
            Assert.False(dcRead.HasPendingLayerUpdates());
        }
    }
}
