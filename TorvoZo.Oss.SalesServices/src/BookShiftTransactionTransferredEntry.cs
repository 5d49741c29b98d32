using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Base offline data transfer result entry for the PosSalesService.BookShiftTransaction.
    /// </summary>
    [Serializable]
    public class BookShiftTransactionTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryShiftTransactionId;
        private Guid _serverShiftTransactionId;

        /// <summary>
        /// The temporary shift transaction id of the client, given with the new shift transaction at begin call.
        /// So the client knows where to attach the correct shift transaction id.
        /// </summary>
        public Guid TemporaryShiftTransactionId
        {
            get { return _temporaryShiftTransactionId; }
        }

        /// <summary>
        /// The server shift transaction id, delivered from the book shift transaction call.
        /// </summary>
        public Guid ServerShiftTransactionId
        {
            get { return _serverShiftTransactionId; }
        }

        /// <summary>
        /// The server id comes first and the temporary id second, the reverse of the field
        /// assignments below.
        /// </summary>
        public BookShiftTransactionTransferredEntry(int remainingDataEntryCount, Guid serverShiftTransactionId, Guid temporaryShiftTransactionId)
            : base(remainingDataEntryCount)
        {
            _temporaryShiftTransactionId = temporaryShiftTransactionId;
            _serverShiftTransactionId = serverShiftTransactionId;
        }
    }

    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.BeginShiftTransaction.
    /// </summary>
    [Serializable]
    public class BeginShiftTransactionTransferredEntry : OfflineDataTransferredEntry
    {

        /// <summary>
        /// The temporary shift transaction id of the client, given with the new shift transaction at begin call.
        /// So the client knows where to attach the correct shift transaction id.
        /// </summary>
        public Guid TemporaryShiftTransactionId { get; private set; }

        /// <summary>
        /// The shift transaction number delivered from the begin shift transaction call.
        /// </summary>
        public String ShiftTransactionNumber { get; private set; }


        /// <summary>
        /// Here the temporary id comes before the number, unlike other results where the server
        /// value leads; no server shift transaction id is returned.
        /// </summary>
        public BeginShiftTransactionTransferredEntry(int remainingDataEntryCount, Guid temporaryShiftTransactionId, string shiftTransactionNumber)
            : base(remainingDataEntryCount)
        {
            this.TemporaryShiftTransactionId = temporaryShiftTransactionId;
            this.ShiftTransactionNumber = shiftTransactionNumber;
        }
    }

    /// <summary>
    /// Offline data transfer result entry for the PosSalesService.CommitShiftTransaction.
    /// </summary>
    [Serializable]
    public class CommitShiftTransactionTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// The temporary shift transaction id of the client, given with the new shift transaction at begin call.
        /// So the client knows where to attach the correct shift transaction id.
        /// </summary>
        public Guid TemporaryShiftTransactionId { get; private set; }

        /// <summary>
        /// The server shift transaction id, delivered with the commit shift transaction call.
        /// </summary>
        public Guid ServerShiftTransactionId { get; private set; }

        /// <summary>
        /// The shift id of the server shift instance to which the just committed transaction is attached.
        /// We have to pass this to all orders gathered from the same offline shift instance, because they 
        /// are attached to this id, too.
        /// </summary>
        public Guid ShiftId { get; private set; }

        /// <summary>
        /// Even this seems redundant, when it will be used the temporary shift transaction is 
        /// easier to handle, instead using index to find it, because the client needs it anyway.
        /// </summary>
        public Guid TemporaryShiftTransactionIdForCalls { get; private set; }

        /// <summary>
        /// Both temporary ids are stored separately and nothing checks that they match.
        /// </summary>
        public CommitShiftTransactionTransferredEntry(int remainingDataEntryCount, Guid serverShiftTransactionId, Guid temporaryShiftTransactionId, Guid shiftId, Guid temporaryShiftTransactionIdForCalls)
            : base(remainingDataEntryCount)
        {
            this.TemporaryShiftTransactionId = temporaryShiftTransactionId;
            this.ServerShiftTransactionId = serverShiftTransactionId;
            this.ShiftId = shiftId;
            this.TemporaryShiftTransactionIdForCalls = temporaryShiftTransactionIdForCalls;
        }

    }
}
