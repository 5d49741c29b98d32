using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for the OrderService.SaveMoneyLevel.
    /// </summary>
    [Serializable]
    public class SaveMoneyLevelTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryMoneyLevelId;
        private Guid _serverMoneyLevelId;

        /// <summary>
        /// The temporary money level id of the client, given with the new money level at save call.
        /// So the client knows where to attach the correct money level id.
        /// </summary>
        public Guid TemporaryMoneyLevelId
        {
            get { return _temporaryMoneyLevelId; }
        }

        /// <summary>
        /// The server money level id, delivered from the save money level call.
        /// </summary>
        public Guid ServerMoneyLevelId
        {
            get { return _serverMoneyLevelId; }
        }

        /// <summary>
        /// The server id comes before the temporary id; both are Guid, so the compiler cannot catch
        /// a swap.
        /// </summary>
        public SaveMoneyLevelTransferredEntry(int remainingDataEntryCount, Guid serverMoneyLevelId, Guid temporaryMoneyLevelId)
            : base(remainingDataEntryCount)
        {
            _temporaryMoneyLevelId = temporaryMoneyLevelId;
            _serverMoneyLevelId = serverMoneyLevelId;
        }
    }
}
