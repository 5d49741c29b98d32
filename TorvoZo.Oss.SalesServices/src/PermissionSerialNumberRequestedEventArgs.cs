#pragma warning disable 1591

using System;

namespace TorvoZo.Oss.SalesServices
{
    public class PermissionSerialNumberRequestedEventArgs : EventArgs
    {
        private uint _permissionSerialNumber;

        /// <summary>
        /// Stays Guid.Empty when the single-argument constructor is used.
        /// </summary>
        public Guid ContractorId { get; private set; } = Guid.Empty;

        /// <summary>
        /// Gets the ticket item ID if the generated serial number
        /// is used to produce the permission. Null if the permission 
        /// is not related to ticket production.
        /// </summary>
        public Guid? TicketItemId { get; private set; }

        /// <summary>
        /// Gets or sets the permission serial number to be used by
        /// the coller of the <see cref="PermissionSerialNumberRequestedEventHandler"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Note that the generated serial number must lie in the range 
        /// 0 - <see cref="int.MaxValue"/>.
        /// </para>
        /// </remarks>
        public uint PermissionSerialNumber
        {
            get { return _permissionSerialNumber; }
            set
            {
                // Values above int.MaxValue are rejected so the number still fits when stored as a
                // signed int: 2147483647 passes, 2147483648 throws.
                if (value > int.MaxValue)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), $"Value must be <= 0x{int.MaxValue:X}.");
                }
                _permissionSerialNumber = value;
            }
        }

        /// <summary>
        /// Leaves ContractorId as Guid.Empty.
        /// </summary>
        public PermissionSerialNumberRequestedEventArgs(Guid? ticketItemId)
            : base()
        {
            TicketItemId = ticketItemId;
        }

        public PermissionSerialNumberRequestedEventArgs(
            Guid contractorId, Guid? ticketItemId)
            : base()
        {
            ContractorId = contractorId;
            TicketItemId = ticketItemId;
        }
    }
}
