using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for the OrderService.SaveMoneyMovement.
    /// </summary>
    [Serializable]
    public class SaveMoneyMovementTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryMoneyMovementId;
        private Guid _serverMoneyMovementId;

        /// <summary>
        /// The temporary money movement id of the client, given with the new money level at save call.
        /// So the client knows where to attach the correct money movement id.
        /// </summary>
        public Guid TemporaryMoneyMovementId
        {
            get { return _temporaryMoneyMovementId; }
        }

        /// <summary>
        /// The server money movement id, delivered from the save money movement call.
        /// </summary>
        public Guid ServerMoneyMovementId
        {
            get { return _serverMoneyMovementId; }
        }

        /// <summary>
        /// As elsewhere, the server id comes first and the temporary id second.
        /// </summary>
        public SaveMoneyMovementTransferredEntry(int remainingDataEntryCount, Guid serverMoneyMovementId, Guid temporaryMoneyMovementId)
            : base(remainingDataEntryCount)
        {
            _temporaryMoneyMovementId = temporaryMoneyMovementId;
            _serverMoneyMovementId = serverMoneyMovementId;
        }
    }
}
