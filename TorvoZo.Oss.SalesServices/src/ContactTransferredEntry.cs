using System;
using TorvoZo.Oss.Contacts;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for processing of the SaveOrUpdateContact offline data entry. 
    /// </summary>
    [Serializable]
    public class ContactTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// A null temporary id marks an update rather than a creation; see Created.
        /// </summary>
        private Guid? _temporaryContactId;
        private Guid _serverContactId;

        /// <summary>
        /// Stores the temporary contact id.
        /// (used for correcting contact id's in dependent offline data entries).
        /// </summary>
        public Guid? TemporaryContactId
        {
            get { return _temporaryContactId; }

            // Setting this to null turns Created to false for the same entry.
            set { _temporaryContactId = value; }
        }

        /// <summary>
        /// The server contact.
        /// If Created is true this property is the only accessor for the server contact id.
        /// If Created is false the server contact id is equal to the already set temporary contact id.
        /// </summary>
        public Guid ServerContactId
        {
            get { return _serverContactId; }
        }

        /// <summary>
        /// Pass null as the temporary id for an update, where the server id then equals the
        /// existing id.
        /// </summary>
        public ContactTransferredEntry(int remainingDataEntryCount, Guid serverContactId, Guid? temporaryContactId)
            : base(remainingDataEntryCount)
        {
            _serverContactId = serverContactId;
            _temporaryContactId = temporaryContactId;
        }
        
        /// <summary>
        /// Indicates if the contact entry was created or updated.
        /// </summary>
        public bool Created
        {
            // Derived solely from whether a temporary id is present; the server id plays no part.
            get { return _temporaryContactId.HasValue; }
        }
    }
}
