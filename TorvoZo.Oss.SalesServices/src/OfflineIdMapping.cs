using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Represents an offline ID mapping.
    /// </summary>
    [Serializable]
    public class OfflineIdMapping
    {
        private Guid _temporaryId;
        /// <summary>
        /// Stays null until the server has assigned an ID, so null means the temporary ID is still
        /// unmapped.
        /// </summary>
        private Guid? _serverId;

        /// <summary>
        /// The temporary ID used while offline.
        /// </summary>
        public Guid TemporaryId
        {
            get { return _temporaryId; }
        }

        /// <summary>
        /// The regular server-side ID.
        /// </summary>
        public Guid? ServerId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        /// <summary>
        /// Optional DataTag object.
        /// </summary>
        public object DataTag { get; set; }

        /// <summary>
        /// Initializes a new instance of OfflineIdMapping.
        /// </summary>
        /// <param name="temporaryId">The temporary ID for offline mode.</param>
        public OfflineIdMapping(Guid temporaryId)
        {
            // The temporary ID is fixed at construction; only the server ID changes afterwards.
            _temporaryId = temporaryId;
        }
    }
}
