/*
 * Carries a blocked flag and an optional execution id, both set once by the constructor and
 * read-only afterwards.
 */
using System;

namespace TorvoZo.Oss.Common
{
    [Serializable]
    public class BlockResultData
    {
        public bool Blocked { get; private set;}
        public Guid? ExecutionId { get; private set; }

        public BlockResultData(bool blocked, Guid? executionId)
        {
            this.Blocked = blocked;
            this.ExecutionId = executionId;
        }
    }
}
