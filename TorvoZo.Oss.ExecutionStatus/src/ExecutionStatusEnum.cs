/*
 * Three states an execution can report; Pending, the first, is the default.
 */
namespace TorvoZo.Oss.ExecutionStatus
{
    using System;

    [Serializable]
    public enum ExecutionStatusEnum
    {
        Pending,
        Executed,
        Failed
    }
}
