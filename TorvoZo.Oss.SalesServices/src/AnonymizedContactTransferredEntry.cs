using System;
using TorvoZo.Oss.Contacts;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for processing of the AnonymizedContactTransferredEntry offline data entry. 
    /// </summary>
    [Serializable]
    public class AnonymizedContactTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// A public setter lets callers clear or replace the temporary id after construction.
        /// </summary>
        public Guid? TemporaryContactId { get; set; }

        public Guid ServerContactId { get; private set; }
        
        /// <summary>
        /// No null check is made; a null temporary id is stored as given.
        /// </summary>
        public AnonymizedContactTransferredEntry(int remainingDataEntryCount, Guid serverContactId, Guid? temporaryContactId)
            : base(remainingDataEntryCount)
        {
            ServerContactId = serverContactId;
            TemporaryContactId = temporaryContactId;
        }
    }
}
