using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Describes the data used to control the entries to be processed e.g. download,
    /// with the paging technique.
    /// </summary>
    [Serializable]
    public class PagingRequestData
    {
        /// <summary>
        /// The default of 50 applies only through the protected constructor. The 10 to 100 range is
        /// checked in the constructor alone; this setter accepts any value.
        /// </summary>
        private int _blockSize = 50;
        /// <summary>
        /// The number of entries that must be processed per request. For example, if the block
        /// size is 10, then the first request will process the first 10 entries. If witing the
        /// random mode, 10 entries will be also returned for any other <paramref name="_startIndex"/> value.
        /// </summary>
        public int BlockSize
        {
            get { return _blockSize; }
            set { _blockSize = value; }
        }

        private int _startIndex;
        /// <summary>
        /// The index of the entry where the download should start. In the example above,
        /// if <paramref name="_startIndex"/> is 10, then the entries from 10 to 19 in the
        /// sorted result set will be processed (download). Must have a positive value.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">
        /// StartIndex - Start index must have a positive value.
        /// </exception>
        public int StartIndex
        {
            get { return _startIndex; }
            set
            {
                // Zero is accepted as the first entry; only negatives are rejected.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", "Start index must have a positive value.");
                }
                _startIndex = value;
            }
        }
        /// <summary>
        /// Whether the download should be sorted by id / time in ascending or descending order.
        /// If not defined, still somehow sorted, but clients won't get any assumptions. Usually
        /// means "all" records.
        /// </summary>
        public Nullable<bool> Ascending
        {
            get { return _ascending; }
        }
        private Nullable<bool> _ascending;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="blockSize">The <see cref="BlockSize"/>.</param>
        /// <param name="startIndex">The <see cref="StartIndex"/>.</param>
        /// <param name="ascending">The <see cref="Ascending"/> property.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// blockSize - Valid block size range is from 10 to 100.
        /// startIndex - Start index must have a positive value.
        /// </exception>
        public PagingRequestData(int blockSize, int startIndex, Nullable<bool> ascending)
        {
            // Both bounds are inclusive: 10 and 100 pass, 9 and 101 throw.
            if (blockSize < 10 | blockSize > 100)
            {
                throw new ArgumentOutOfRangeException("blockSize", "Valid block size range is" +
                    " from 10 to 100");
            }
            // With block size 10, start index 20 selects entries 20 to 29.
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex", "Start index must have a positive value.");
            }
            _blockSize = blockSize;
            _startIndex = startIndex;
            // Null leaves the sort direction unspecified.
            _ascending = ascending;
        }
        /// <summary>
        /// Convenience constructor
        /// </summary>
        /// <param name="blockSize">The <see cref="BlockSize"/>.</param>
        /// <param name="startIndex">The <see cref="StartIndex"/>.</param>
        public PagingRequestData(int blockSize, int startIndex) : this(blockSize, startIndex, null)
        {
        }

        /// <summary>
        /// Obsolete constructor
        /// </summary>
        /// <remarks>Left non-private for serialization, will become private later on</remarks>
        protected PagingRequestData()
        {
        }
    }
}
