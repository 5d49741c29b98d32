using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for the OrderService.SaveIdentificationReplacement.
    /// </summary>
    [Serializable]
    public class SaveIdentificationReplacementTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid _temporaryIdentificationReplacementId;
        private Guid _serverIdentificationReplacementId;

        /// <summary>
        /// The temporary identification replacement id of the client, given with the new money level at save call.
        /// So the client knows where to attach the correct identification replacement id.
        /// </summary>
        public Guid TemporaryIdentificationReplacementId
        {
            get { return _temporaryIdentificationReplacementId; }
        }

        /// <summary>
        /// The server identification replacement id, delivered from the save identification replacement call.
        /// </summary>
        public Guid ServerIdentificationReplacementId
        {
            get { return _serverIdentificationReplacementId; }
        }

        /// <summary>
        /// The server id comes first and the temporary id second.
        /// </summary>
        public SaveIdentificationReplacementTransferredEntry(int remainingDataEntryCount, Guid serverIdentificationReplacementId, 
            Guid temporaryIdentificationReplacementId)
            : base(remainingDataEntryCount)
        {
            _temporaryIdentificationReplacementId = temporaryIdentificationReplacementId;
            _serverIdentificationReplacementId = serverIdentificationReplacementId;
        }
    }
}
