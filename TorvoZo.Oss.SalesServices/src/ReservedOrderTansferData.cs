/*
 * Holds one item's identity and state, captured from a source order and written onto the matching
 * item of a target order.
 */
namespace TorvoZo.Oss.SalesServices
{
    using System;
    using System.Collections.Generic;

    using Orders;

    public class ReservedOrderTansferData
    {
        public int Version { get; set; }

        public Guid ID { get; set; } = Guid.Empty;

        public OrderType OrderType { get; set; } = OrderType.None;
        public SalesStatus SalesStatus { get; set; } = SalesStatus.NoStatus;
        public List<OrderStateHistory> OrderStateHistories { get; set; } = new List<OrderStateHistory>();

        public PermissionStatus PermissionStatus { get; set; } = PermissionStatus.NoStatus;
        /// <summary>
        /// Nullable and left null in order item snapshots, since only ticket snapshots set it.
        /// </summary>
        public IdentificationStatus? IdentificationStatus { get; set; }
    }
}
