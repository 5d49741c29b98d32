/*
 * Pairs a finished flag, fixed at construction, with the status entries of one execution.
 */
namespace TorvoZo.Oss.ExecutionStatus
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class ExecutionStatusResult
    {
        public Boolean Finished { get; private set; }
        public Guid? ExecutionId { get; set; }
        public IList<ExecutionStatusEntry> ExecutionStatus { get; private set; }

        public ExecutionStatusResult(Boolean finished)
        {
            Finished = finished;
            // The list starts empty and is never replaced, so callers add entries to it without a
            // null check.
            ExecutionStatus = new List<ExecutionStatusEntry>();
        }
    }
}
