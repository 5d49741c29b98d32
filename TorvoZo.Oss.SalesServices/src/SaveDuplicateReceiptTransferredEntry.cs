using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for the OrderService.SaveDuplicateReceipt.
    /// </summary>
    [Serializable]
    public class SaveDuplicateReceiptTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryDuplicateReceiptId;
        private Guid _serverDuplicateReceiptId;

        /// <summary>
        /// The temporary receipt id of the client, given with the new receipt at save call.
        /// So the client knows where to attach the correct receipt id.
        /// </summary>
        public Guid TemporaryDuplicateReceiptId
        {
            get { return _temporaryDuplicateReceiptId; }
        }

        /// <summary>
        /// The server receipt id, delivered from the save receipt call.
        /// </summary>
        public Guid ServerDuplicateReceiptId
        {
            get { return _serverDuplicateReceiptId; }
        }

        /// <summary>
        /// The server id comes first and the temporary id second.
        /// </summary>
        public SaveDuplicateReceiptTransferredEntry(int remainingDataEntryCount, Guid serverDuplicateReceiptId, Guid temporaryDuplicateReceiptId)
            : base(remainingDataEntryCount)
        {
            _temporaryDuplicateReceiptId = temporaryDuplicateReceiptId;
            _serverDuplicateReceiptId = serverDuplicateReceiptId;
        }
    }
}
