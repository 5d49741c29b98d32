using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This abstract class is used as part of the event arguments of the OnDataTransferred
    /// event method, as a result of processing a call to transfer offline data. 
    /// Different type of data will return with derived classes.
    /// In order to know which call type produced an entry, the manager checks for the actual Type of the 
    /// data entry, to downcast it to the appropriate type.
    /// Hence every specific OfflineDataEntry has a corresponding class derived from this class,
    /// in which the corresponding if the offline data entry was transferred to server.
    /// </summary>
    [Serializable]
    public abstract class OfflineDataTransferredEntry
    {
        /// <summary>
        /// The count is set at construction and can be adjusted through the internal setter; no
        /// range is enforced, so negative values are possible.
        /// </summary>
        private int _remainingDataEntryCount;

        /// <summary>
        /// Return the remaining data entry count after processing this result.
        /// This can be used, e.g., to inform the user how many more data would need 
        /// time to processing, if the device look like being online.
        /// </summary>
        public int RemainingDataEntryCount {
            get { return _remainingDataEntryCount; } 
            internal set { _remainingDataEntryCount = value; } 
        }


        /// <summary>
        /// The constructor is public on an abstract type, so in practice only derived classes call
        /// it.
        /// </summary>
        public OfflineDataTransferredEntry(int remainingDataEntryCount)
        {
            _remainingDataEntryCount = remainingDataEntryCount;
        }
    }
}
