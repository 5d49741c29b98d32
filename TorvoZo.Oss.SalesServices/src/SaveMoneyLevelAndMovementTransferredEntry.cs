using System;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PaymentShifts;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for the OrderService.SaveMoneyLevelAndMovement.
    /// </summary>
    [Serializable]
    public class SaveMoneyLevelAndMovementTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// Both fields hold a result data object, not a Guid; each one carries the paired level and
        /// movement ids.
        /// </summary>
        private SaveMoneyLevelAndMovementResultData _temporaryMoneyLevelAndMovementId;
        private SaveMoneyLevelAndMovementResultData _serverMoneyLevelAndMovementId;

        /// <summary>
        /// The temporary money level and money movement id pair of the client, given with the new money level at save call.
        /// So the client knows where to attach the correct money movement id.
        /// </summary>
        public SaveMoneyLevelAndMovementResultData TemporaryMoneyLevelAndMovementId
        {
            get { return _temporaryMoneyLevelAndMovementId; }
        }

        /// <summary>
        /// The server money level and money movement id pair, delivered from the save money level and movement call.
        /// </summary>
        public SaveMoneyLevelAndMovementResultData ServerMoneyLevelAndMovementId
        {
            get { return _serverMoneyLevelAndMovementId; }
        }

        /// <summary>
        /// Neither object is checked for null, and both are stored by reference.
        /// </summary>
        public SaveMoneyLevelAndMovementTransferredEntry(int remainingDataEntryCount, SaveMoneyLevelAndMovementResultData serverMoneyLevelAndMovementId, 
            SaveMoneyLevelAndMovementResultData temporaryMoneyLevelAndMovementId)
            : base(remainingDataEntryCount)
        {
            _serverMoneyLevelAndMovementId = serverMoneyLevelAndMovementId;
            _temporaryMoneyLevelAndMovementId = temporaryMoneyLevelAndMovementId;
        }
    }
}
