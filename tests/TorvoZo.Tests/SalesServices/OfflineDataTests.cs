/*
 * Checks that the offline queue and its id mappings survive a round trip through a file. Entries
 * are enqueued and a mapping added on one OfflineData, which is then exported. The file is
 * imported into a fresh instance, drained in order, and its mapping completed. The assertions also
 * pin the queue's bool returns: enqueue gives true only for the first entry into an empty queue,
 * and dequeue gives true only once the queue is empty.
 */
using System;
using System.IO;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using Xunit;

namespace TorvoZo.Tests.SalesServices
{
    public class OfflineDataTests
    {
        // The queue is what the replay works through after a restart: written to the offline data
        // directory and read back, it keeps its entries in order, their data, and the id mappings.
        [Fact]
        public void QueueWrittenAndReadBackKeepsOrderAndMappings()
        {
            // A unique directory per run keeps repeated runs from reading each other's file. The
            // finally block removes it even when an assertion fails.
            var directory = Path.Combine(Path.GetTempPath(), "i14-offline-" + Guid.NewGuid().ToString("N"));
            var fileName = Path.Combine(directory, "OfflineData.dat");
            try
            {
                // A fresh Id and a payment transaction code give the read-back order two values to
                // compare.
                var order = new Order(DateTime.Now, null, "PTC-1", null, null, Guid.Empty) { Id = Guid.NewGuid() };
                IOfflineData data = new OfflineData();
                Assert.True(data.EnqueueOfflineDataEntry(new BookOrderOfflineDataEntry(order, "cart-1", true)));
                Assert.False(data.EnqueueOfflineDataEntry(new RollbackOrderOfflineDataEntry(order.Id)));
                data.AddOfflineIdMappingEntry(new OfflineIdMapping(order.Id));
                // Changing a mapping for an id that was never added returns false.
                Assert.False(data.ModifyOfflineIdMappingEntry(Guid.NewGuid(), Guid.NewGuid()));

                ((IOfflineDataExtension)data).Export(fileName);
                // Importing into a new OfflineData shows the state comes from the file, not from
                // the instance that exported it.
                var read = ((IOfflineDataExtension)new OfflineData()).Import(fileName);

                Assert.Equal(2, read.OfflineDataQueueEntryCount);
                var first = Assert.IsType<BookOrderOfflineDataEntry>(read.PeekOfflineDataEntry());
                Assert.Equal(order.Id, first.Order.Id);
                Assert.Equal("PTC-1", first.Order.PaymentTransactionCode);
                Assert.Equal("cart-1", first.CartId);
                // One entry is still left after this dequeue, so false; the next dequeue empties
                // the queue and returns true.
                Assert.False(read.DequeueOfflineCountEntry());
                Assert.IsType<RollbackOrderOfflineDataEntry>(read.PeekOfflineDataEntry());
                Assert.True(read.DequeueOfflineCountEntry());
                Assert.Null(read.PeekOfflineDataEntry());

                // The imported mapping is still usable: the temporary order id is paired with a
                // server id after the import.
                var serverId = Guid.NewGuid();
                Assert.True(read.ModifyOfflineIdMappingEntry(order.Id, serverId));
                Assert.Equal(serverId, read.GetOfflineIdMappingEntry(order.Id).ServerId);
            }
            finally
            {
                if (Directory.Exists(directory)) Directory.Delete(directory, true);
            }
        }
    }
}
