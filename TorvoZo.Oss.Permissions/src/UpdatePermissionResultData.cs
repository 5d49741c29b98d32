/*
 * Carries whether a permission update happened and the Guid of that execution; both are fixed at
 * construction because their setters are private.
 */
using System;

namespace TorvoZo.Oss.Permissions
{
    [Serializable]
    public class UpdatePermissionResultData
    {
        public bool Updated
        {
            get;
            private set;
        }

        public Guid ExecutionId
        {
            get;
            private set;
        }

        public UpdatePermissionResultData(bool updated, Guid executionId)
        {
            Updated = updated;
            ExecutionId = executionId;
        }
    }
}
