using System;
using System.Collections.Generic;
using TorvoZo.Oss.Indicators;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data transfer result entry for the BookIndicators call.
    /// If temporary and server ids are lists of ids rollback is not supported in case of internet connection failures.
    /// If these lists would have one element only this functionaliy would be available.
    /// To save time we trust of BookIndicators works at all or not at all. For example we neglegt internet
    /// connection failures. 
    /// </summary>
    [Serializable]
    public class BookIndicatorsTransferredEntry : OfflineDataTransferredEntry
    {
        /// <summary>
        /// The two lists are matched by index, but nothing enforces equal length, either here or
        /// through the public setters.
        /// </summary>
        private List<Guid> _temporaryIndicatorIdList;
        private List<Guid> _serverIndicatorIdList;

        /// <summary>
        /// The tempeorary indicator ids. This list aligns with ServerIndicatorIds.
        /// </summary>
        public List<Guid> TemporaryIndicatorIds
        {
            get { return _temporaryIndicatorIdList; }
            // The public setter accepts null even though the constructor rejects it.
            set { _temporaryIndicatorIdList = value; }
        }

        /// <summary>
        /// The server indicator ids. This list aligns with TemporaryIndicatorIds.
        /// </summary>
        public List<Guid> ServerIndicatorIds
        {
            get { return _serverIndicatorIdList; }
            // Replacing this list alone can break its index alignment with TemporaryIndicatorIds.
            set { _serverIndicatorIdList = value; }
        }

        /// <exception cref="ArgumentNullException">thrown when serverIndicatorIds or temporaryIdicatorIds is Null.</exception>
        public BookIndicatorsTransferredEntry(int remainingDataEntryCount, List<Guid> serverIndicatorIds, List<Guid> temporaryIndicatorIds)
            : base(remainingDataEntryCount)
        {
            // Both lists are stored by reference without being copied, and empty lists are
            // accepted.
            if (serverIndicatorIds == null)
            {
                throw new ArgumentNullException("serverIndicatorIds");
            }
            if (temporaryIndicatorIds == null)
            {
                throw new ArgumentNullException("temporaryIndicatorIds");
            }

            this.ServerIndicatorIds = serverIndicatorIds;
            this.TemporaryIndicatorIds = temporaryIndicatorIds;
        }
    }
}
