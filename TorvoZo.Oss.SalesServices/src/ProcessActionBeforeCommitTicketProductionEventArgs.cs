/*
 * Event data pairing one permission with a list of ticket items, both set once by the constructor
 * and then read-only.
 */
using System;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.SalesServices
{
    using TorvoZo.Oss.Permissions;
    using System.Collections.Generic;

    public class ProcessActionBeforeCommitTicketProductionEventArgs : EventArgs
    {
        public PermissionData Permission { get; }
        public List<TicketItem> TicketItems { get; } = new List<TicketItem>();
        public ProcessActionBeforeCommitTicketProductionEventArgs( PermissionData permission, List<TicketItem> ticketItems )
        {
            Permission = permission;
            // A null list keeps the initializer's empty list, so TicketItems is never null.
            if( ticketItems != null ) TicketItems = ticketItems;
        }
    }
}
