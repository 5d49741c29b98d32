/*
 * Records the status of one entity. The constructor fixes its identity, type and status, while
 * error details, client context, timestamp and duration are optional and set afterwards.
 */
namespace TorvoZo.Oss.ExecutionStatus
{
    using System;

    [Serializable]
    public class ExecutionStatusEntry
    {
        public Guid EntityId { get; private set; }
        public string EntityType { get; private set; }
        public ExecutionStatusEnum Status { get; private set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public ClientContext ClientContext { get; set; }
        /// <summary>
        /// Nullable, so an entry can leave the creation time or duration unset when it is unknown.
        /// </summary>
        public DateTime? CreationTimestamp { get; set; }
        public ulong? Duration { get; set; }

        public ExecutionStatusEntry(Guid entityId, string entityType, ExecutionStatusEnum status)
        {
            EntityId = entityId;
            EntityType = entityType;
            Status = status;
        }
    }
}
