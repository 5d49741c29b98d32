using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Base class for tranferred entries, which have no additional data.
    /// </summary>
    [Serializable]
    public class EmptyOfflineDataTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// Used for results that carry nothing more than the remaining entry count.
        /// </summary>
        public EmptyOfflineDataTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }
}
