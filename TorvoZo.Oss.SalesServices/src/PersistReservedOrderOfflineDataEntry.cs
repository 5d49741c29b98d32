using System;
using System.Linq;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class wraps an order which is reserved, so no payment happened.
    /// This class is used to transfer reserved order and grouped order to the server.
    /// </summary>
    [Serializable]
    public class PersistReservedOrderOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public String OrderConfirmationNumber { get; private set; }

        public Guid OrderId { get; private set; }


        // The shift was started offline at device.
        // When transferring a related shift transactions and order data entries, this shift id will be used
        // to set the shift id from the new shift delivered by the server.
        // The shift id from the new shift then will be used to transfer the data.
        //
        // When creating a reserved order there is no valid shift id, because the order is just reserved but
        // no payment happened. The order will be attached to the current shift.
        public Guid ShiftId { get; set; }

        public Guid TemporaryShiftTransactionId { get; private set; }

        public Guid? CommitId { get; private set; }

        /// <summary>
        /// The order must not be null because its id and confirmation number are read from it here.
        /// </summary>
        public PersistReservedOrderOfflineDataEntry(Order order, Guid shiftId, Guid temporaryShiftTransactionId, 
                                                    Guid? commitId)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            this.Order = order;
            // OrderId and OrderConfirmationNumber are copied at construction, so later changes to
            // the order's id or confirmation number are not reflected in them.
            this.OrderId = order.Id;
            this.OrderConfirmationNumber = order.ConfirmationNumber;
            // ShiftId stays writable so it can be replaced once the server has delivered the
            // shift.
            this.ShiftId = shiftId;
            this.TemporaryShiftTransactionId = temporaryShiftTransactionId;
            this.CommitId = commitId;
        }

    
    }
}
