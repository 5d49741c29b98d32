using System;
using TorvoZo.Oss.Contacts;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for processing of the SaveOrUpdateContact offline data entry. 
    /// </summary>
    [Serializable]
    public class SaveContactImageTransferredEntry : OfflineDataTransferredEntry
    {
        private Guid? _temporaryContactId;
        private Guid _serverContactId;

        /// <summary>
        /// Stores the temporary contact id.
        /// (used for correcting contact image id's in dependent offline data entries).
        /// </summary>
        public Guid? TemporaryContactId
        {
            get { return _temporaryContactId; }

            // The public setter allows the temporary id to be replaced after construction.
            set { _temporaryContactId = value; }
        }

        /// <summary>
        /// The server contact.
        /// </summary>
        public Guid ServerContactId
        {
            get { return _serverContactId; }
        }

        /// <summary>
        /// The temporary id may be null; unlike ContactTransferredEntry, this class has no Created
        /// flag.
        /// </summary>
        public SaveContactImageTransferredEntry(int remainingDataEntryCount, Guid serverContactId, Guid? temporaryContactId)
            : base(remainingDataEntryCount)
        {
            _serverContactId = serverContactId;
            _temporaryContactId = temporaryContactId;
        }
    }
}
