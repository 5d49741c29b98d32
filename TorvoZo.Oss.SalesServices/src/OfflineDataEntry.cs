using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Base of every entry of the offline queue (<see cref="IOfflineData"/>): the data an operation could
    /// not send while the back office was not reachable, kept until the replay sends it.
    /// </summary>
    [Serializable]
    public abstract class OfflineDataEntry
    {
        /// <summary>
        /// Gets the point in time the entry was queued.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Gets or sets why the operation went offline; the replay waits longer on <see cref="SalesServices.OfflineErrorReason.ServerBusy"/>.
        /// </summary>
        public OfflineErrorReason OfflineErrorReason { get; set; }

        protected OfflineDataEntry()
        {
            Timestamp = DateTime.Now;
        }
    }

    /// <summary>
    /// Tells what was added to the offline queue: the entry count after adding and the kind of entry.
    /// </summary>
    [Serializable]
    public class OfflineDataAddedEntry
    {
        public int OfflineDataQueueEntryCount { get; private set; }

        public Type OfflineDataEntryType { get; private set; }

        public OfflineDataAddedEntry(int offlineDataQueueEntryCount, Type offlineDataEntryType)
        {
            OfflineDataQueueEntryCount = offlineDataQueueEntryCount;
            OfflineDataEntryType = offlineDataEntryType;
        }
    }

    /// <summary>
    /// Raised when an entry was added to the offline queue.
    /// </summary>
    public class OfflineDataAddedEventArgs : EventArgs
    {
        public OfflineDataAddedEntry Entry { get; private set; }

        public OfflineDataAddedEventArgs(OfflineDataAddedEntry entry)
        {
            Entry = entry;
        }
    }
}
