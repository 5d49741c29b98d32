using System;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class is used to create "commit ticket production" calls
    /// deferred until the device will be online. Normally it is not possible to make a
    /// "commit ticket production" call without online connection.
    /// </summary>
    [Serializable]
    public class SaveAndCommitPermissionForTicketProductionOfflineDataEntry : OfflineDataEntry
    {
        public Guid TicketItemId { get; private set; }

        //[optional]
        public String PermissionSerialNumber { get; private set; }

        public DataCarrierDescriptor Descriptor { get; private set; }

        /// <summary>
        /// No argument is validated; the serial number is optional, and the descriptor may also be
        /// null.
        /// </summary>
        public SaveAndCommitPermissionForTicketProductionOfflineDataEntry(
            Guid ticketItemId, 
            String permissionSerialNumber, DataCarrierDescriptor descriptor)
        {
            this.TicketItemId = ticketItemId;
            this.PermissionSerialNumber = permissionSerialNumber;
            this.Descriptor = descriptor;
        }
    }
}
