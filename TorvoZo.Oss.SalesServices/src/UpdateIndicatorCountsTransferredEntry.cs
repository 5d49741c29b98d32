using System;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transfer result entry for updating indicator counts.
    /// </summary>
    [Serializable]
    public class UpdateIndicatorCountsTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// Carries only the remaining count.
        /// </summary>
        public UpdateIndicatorCountsTransferredEntry(int remainingDataEntryCount) : base(remainingDataEntryCount) { }
    }
}
