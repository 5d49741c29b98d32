using System;
using System.Linq;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class wraps an order which should be sent as order create offline data entry to
    /// the offline data manager.
    /// </summary>
    [Serializable]
    public class PersistOrderOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        // The shift was started offline at device.
        // When transferring and shift transactions and order data entries, this shift id will be used
        // to set the shift id from the new shift delivered by the server.
        // The shift id from the new shift then will be used to transfer the data.
        //
        // When creating an order there is not valid shift id.
        // The order will be attached to the shift related to the shift transaction that
        // related to the first payment of the order.
        // This avoids some internal errors (shift and order dates do not match)
        public Guid ShiftId { get; set; }

        public Guid TemporaryShiftTransactionId { get; private set; }

        public Guid? CommitId { get; private set; }

        /// <summary>
        /// Only the order is required; the shift id, temporary shift transaction id and a null
        /// commit id are all accepted unchecked.
        /// </summary>
        public PersistOrderOfflineDataEntry(Order order, Guid shiftId, Guid temporaryShiftTransactionId, Guid? commitId)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            this.Order = order;
            // ShiftId keeps a public setter so it can be replaced by the server shift id before
            // the order is sent.
            this.ShiftId = shiftId;
            this.TemporaryShiftTransactionId = temporaryShiftTransactionId;
            this.CommitId = commitId;
        }
    }
}
