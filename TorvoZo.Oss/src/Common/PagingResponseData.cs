using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Describes the data that is used to control the entries processed, with the paging technique.
    /// </summary>
    [Serializable]
    public class PagingResponseData
    {
        /// <summary>
        /// Counts all matching entries, not just those in this block.
        /// </summary>
        private int _totalNumberOfEntries;
        /// <summary>
        /// The total number of entries that matches the search parameters.
        /// </summary>
        public int TotalNumberOfEntries
        {
            get { return _totalNumberOfEntries; }
        }

        /// <summary>
        /// Null when the response was not paged.
        /// </summary>
        private Nullable<int> _blockSize;
        /// <summary>
        /// The number of entries that were processed per request. For example.
        /// </summary>
        public Nullable<int> BlockSize
        {
            get { return _blockSize; }
        }

        /// <summary>
        /// Null when no start position applies.
        /// </summary>
        private Nullable<int> _startIndex;
        /// <summary>
        /// The index of the entry that was used as the start of processing. Can by <see langword="null"/> if not applicable.
        /// </summary>
        public Nullable<int> StartIndex
        {
            get { return _startIndex; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="totalNumberOfEntries">The <see cref="TotalNumberOfEntries"/>.</param>
        /// <param name="blockSize">The <see cref="BlockSize"/>.</param>
        /// <param name="startIndex">The <see cref="StartIndex"/>.</param>
        public PagingResponseData(int totalNumberOfEntries, Nullable<int> blockSize, Nullable<int> startIndex)
        {
            // Stored without validation; for example, nothing keeps the start index below the
            // total.
            _totalNumberOfEntries = totalNumberOfEntries;
            _blockSize = blockSize;
            _startIndex = startIndex;
        }

        /// <summary>
        /// Obsolete constructor
        /// </summary>
        /// <remarks>Left private for serialization, will stay private forever</remarks>
        private PagingResponseData()
        {
        }
    }
}
