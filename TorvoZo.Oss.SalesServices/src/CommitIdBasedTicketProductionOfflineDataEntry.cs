using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Common;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class is used to create "commit ticket production" calls
    /// deferred until the device will be online. Normally it is not possible to make a
    /// "commit ticket production" call without online connection.
    /// </summary>
    [Serializable]
    public class CommitIdBasedTicketProductionOfflineDataEntry : OfflineDataEntry
    {
        /// <summary>
        /// TicketItemId has an internal setter, so code in the same assembly can replace it after
        /// the entry is queued.
        /// </summary>
        public Guid TicketItemId { get; internal set; }

        //[optional]
        public String PermissionSerialNumber { get; private set; }

        /// <summary>
        /// Construct offline data entry with the given ticket item id, identifications and permission serial number.
        /// </summary>
        /// <param name="ticketItemId"></param>
        /// <param name="identifications"></param>
        /// <param name="permissionSerialNumber"></param>
        public CommitIdBasedTicketProductionOfflineDataEntry(Guid ticketItemId, 
            List<Identification> identifications, String permissionSerialNumber)
        {
            // The list passed in replaces the default empty list, so only null is rejected and an
            // empty list is accepted.
            if (identifications == null)
            {
                throw new ArgumentNullException("identifications");
            }

            this.TicketItemId = ticketItemId;
            this.Identifications = identifications;
            this.PermissionSerialNumber = permissionSerialNumber;
        }

        /// <summary>
        /// This initializer runs before the constructor body, which always overwrites the value;
        /// the default list is never observed.
        /// </summary>
        public List<Identification> Identifications { get; private set; } =
                                                        new List<Identification>();
    }
}
