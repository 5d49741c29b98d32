/*
 * Gives handlers one offline data entry and the remaining entry count. Handlers report back
 * through the settable members: whether they handled the entry, whether an error occurred and its
 * exception, and an optional transferred entry in the public field.
 */
#pragma warning disable 1591

using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Represents the event data for a ProcessExternalOfflineData event.
    /// </summary>
    public class ProcessExternalOfflineDataRequestedEventArgs : EventArgs
    {
        public OfflineDataTransferredEntry OfflineDataTransferred;

        public OfflineDataEntry OfflineDataEntry { get; }

        public int RemainingDataEntryCount { get; }

        public bool OfflineDataHandled { get; set; }

        public bool OfflineErrorOccured { get; set; }

        public Exception Exception { get; set; }

        public ProcessExternalOfflineDataRequestedEventArgs(OfflineDataEntry offlineDataEntry, int remainingDataEntryCount)
        {
            OfflineDataEntry = offlineDataEntry;
            RemainingDataEntryCount = remainingDataEntryCount;
        }
    }
}
