using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for the OrderService.SaveReceipt.
    /// </summary>
    [Serializable]
    public class SaveReceiptTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryReceiptId;
        private Guid _serverReceiptId;

        /// <summary>
        /// The temporary receipt id of the client, given with the new receipt at save call.
        /// So the client knows where to attach the correct receipt id.
        /// </summary>
        public Guid TemporaryReceiptId
        {
            get { return _temporaryReceiptId; }
        }

        /// <summary>
        /// The server receipt id, delivered from the save receipt call.
        /// </summary>
        public Guid ServerReceiptId
        {
            get { return _serverReceiptId; }
        }

        /// <summary>
        /// The server receipt id comes before the temporary receipt id.
        /// </summary>
        public SaveReceiptTransferredEntry(int remainingDataEntryCount, Guid serverReceiptId, Guid temporaryReceiptId)
            : base(remainingDataEntryCount)
        {
            _temporaryReceiptId = temporaryReceiptId;
            _serverReceiptId = serverReceiptId;
        }
    }
}
