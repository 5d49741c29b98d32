using System;
using System.Diagnostics;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Describes one entry in the <see cref="TraceConfig"/>'s <see cref="TraceConfig.TraceEntries"/> list
    /// </summary>
    [Serializable]
    public class TraceEntry
    {
        private TraceLevel? _level;
        /// <summary>
        /// Gets the trace level being resticted to.
        /// </summary>
        /// <value>The level.</value>
        public TraceLevel? Level
        {
            get { return _level; }
        }

        private string _group;
        /// <summary>
        /// Gets the source type name being resticted to.
        /// </summary>
        /// <value>The name of the source.</value>
        public string Group
        {
            get { return _group; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="level">The <see cref="Level"/>.</param>
        /// <param name="group">The <see cref="Group"/>.</param>
        /// <exception cref="ArgumentNullException">
        /// Group must be defined...
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// group - Lenght must not exceed 64 characters.
        /// </exception>
        public TraceEntry(TraceLevel? level, string group)
        {
            // A null level is allowed; only the group is required.
            _level = level;
            // An empty group is rejected as well, still as ArgumentNullException.
            if (String.IsNullOrEmpty(group))
            {
                throw new ArgumentNullException("group");
            }
            // 64 characters pass; 65 throw.
            if (group.Length > 64)
            {
                throw new ArgumentOutOfRangeException("group", "Lenght must not exceed 64 characters.");
            }
            _group = group;
        }
    }
}
