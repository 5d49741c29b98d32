/*
 * Carries an unblocked flag and an optional execution id; the constructor sets both and private
 * setters keep them fixed afterwards.
 */
using System;

namespace TorvoZo.Oss.Common
{
    [Serializable]
    public class UnblockResultData
    {
        public bool Unblocked { get; private set; }
        public Guid? ExecutionId { get; private set; }

        public UnblockResultData(bool unblocked, Guid? executionId)
        {
            this.Unblocked = unblocked;
            this.ExecutionId = executionId;
        }
    }
}
