using System;
using System.Linq;
using TorvoZo.Oss.PaymentShifts;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This offline data entry is used to commit a ShiftTransaction.
    /// </summary>
    [Serializable]
    public class CommitShiftTransactionOfflineDataEntry : OfflineDataEntry
    {
        // The shift was started offline at device.
        // When transferring and shift transactions and order data entries this shift id will be used
        // to set the shift id from the new shift delivered by the server.
        // The shift id from the new shift then will be used to transfer the data.
        //
        // When beginning a temporary shift transaction there is no valid shift id.
        // The temporary shift transaction will be attached to the shift.
        // When beginning a new shift transaction the shift transaction will be attached to the first available shift.
        // This avoids some internal errors.
        public Guid ShiftId { get; set; }

        public Guid TemporaryShiftTransactionId { get; private set; }

        public ShiftTransaction ShiftTransaction { get; private set; }

        public Guid? CommitId { get; private set; }

        /// <summary>
        /// The argument order differs from PersistOrderOfflineDataEntry: the shift transaction
        /// comes first and the shift id comes third.
        /// </summary>
        public CommitShiftTransactionOfflineDataEntry(ShiftTransaction shiftTransaction, Guid temporaryShiftTransactionId, Guid shiftId, Guid? commitId) 
        {
            // Only the shift transaction is required; a null commit id and empty Guids are
            // accepted.
            if (shiftTransaction == null)
            {
                throw new ArgumentNullException("shiftTransaction");
            }


            this.ShiftId = shiftId;
            this.TemporaryShiftTransactionId = temporaryShiftTransactionId;
            this.ShiftTransaction = shiftTransaction;
            this.CommitId = commitId;
        }

    }
}
