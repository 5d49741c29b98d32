/*
 * Pairs a ticket item with a contractor type on top of EmergencyLayerInfoBase; both properties
 * have private setters and are set only in the constructor, so an instance never changes after it
 * is built.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.TicketProduction;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Emergency-layer details for one ticket item; a null ticket item throws.
    /// </summary>
    public class EmergencyLayerInfo : EmergencyLayerInfoBase {
        public ContractorType ContractorType { get; private set; }
        public TicketItem TicketItem { get; private set; }
        public EmergencyLayerInfo(ContractorType contractorType, TicketItem ticketItem) {
            if(ticketItem == null) throw new ArgumentNullException("ticketItem");
            ContractorType = contractorType;
            TicketItem = ticketItem;
        }
    }
}
