using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transferred entry for processing of the SaveOrUpdateContact offline data entry. 
    /// </summary>
    [Serializable]
    public class AddressTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// A null temporary id marks an update; a value marks a newly created address.
        /// </summary>
        private Guid? _temporaryAddressId;
        private Guid _serverAddressId;

        /// <summary>
        /// Stores the temporary address id.
        /// (used for correcting address id's in dependent offline data entries).
        /// </summary>
        public Guid? TemporaryAddressId
        {
            get { return _temporaryAddressId; }

            // Clearing this value also makes Created return false.
            set { _temporaryAddressId = value; }
        }

        /// <summary>
        /// The server address id.
        /// If Created is true this property is the only accessor for the server address id.
        /// If Created is false the server address id is equal to the already set temporary address id.
        /// </summary>
        public Guid ServerAddressId
        {
            get { return _serverAddressId; }
        }

        /// <summary>
        /// Pass null for an update, where the server id equals the existing address id.
        /// </summary>
        public AddressTransferredEntry(int remainingDataEntryCount, Guid serverAddressId, Guid? temporaryAddressId)
            : base(remainingDataEntryCount)
        {
            _serverAddressId = serverAddressId;
            _temporaryAddressId = temporaryAddressId;
        }

        /// <summary>
        /// Indicates if the address entry was created or updated.
        /// </summary>
        public bool Created
        {
            // True only while a temporary id is set.
            get { return _temporaryAddressId.HasValue; }
        }
    }
}
