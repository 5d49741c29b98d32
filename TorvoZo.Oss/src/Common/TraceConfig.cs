using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Describes the trace configuration
    /// </summary>
    [Serializable]
    public class TraceConfig
    {
        /// <summary>
        /// Null means no limit on the number of archived files.
        /// </summary>
        private uint? _maxNumberOfArchivedTraceFiles;
        /// <summary>
        /// Whether there is a limit in the number of archived trace files. If so, only the most <see cref="_maxNumberOfArchivedTraceFiles"/> will be retained.
        /// </summary>
        public uint? MaxNumberOfArchivedTraceFiles
        {
            get { return _maxNumberOfArchivedTraceFiles; }
        }

        /// <summary>
        /// Null means files are not split by size.
        /// </summary>
        private uint? _maxTraceFileSizeInKB;
        /// <summary>
        /// Whether the size of the trace files is limited. Trace will automatically be continued with a niew file when the size limit is reached
        /// </summary>
        public uint? MaxTraceFileSizeInKB
        {
            get { return _maxTraceFileSizeInKB; }
        }

        private IList<TraceEntry> _traceEntries;
        /// <summary>
        /// Gets the trace entries which can limit the group and the level being traced
        /// </summary>
        /// <value>The trace entries.</value>
        public IList<TraceEntry> TraceEntries
        {
            get { return _traceEntries; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="maxNumberOfArchivedTraceFiles">The <see cref="MaxNumberOfArchivedTraceFiles"/>.</param>
        /// <param name="maxTraceFileSizeInKB">The <see cref="MaxTraceFileSizeInKB"/>.</param>
        /// <param name="traceEntries">The <see cref="TraceEntries"/>.</param>
        public TraceConfig(uint? maxNumberOfArchivedTraceFiles, uint? maxTraceFileSizeInKB, List<TraceEntry> traceEntries)
        {
            // The entry list is required, but an empty list is accepted.
            if (traceEntries == null)
            {
                throw new ArgumentNullException("traceEntries");
            }
            _maxNumberOfArchivedTraceFiles = maxNumberOfArchivedTraceFiles;
            _maxTraceFileSizeInKB = maxTraceFileSizeInKB;
            // The caller's list is kept by reference, so later changes to it show through
            // TraceEntries.
            _traceEntries = traceEntries;
        }
    }
}
