// The constructor ReportItemFactory calls (missing from the first commit): a report row for one
// sold ticket item, under its order item's row.
using System;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    public partial class TicketItemReportItem
    {
        public TicketItemReportItem(TicketItem ticketItem, string parentId, int itemLevel)
            : base(ticketItem.Id.ToString(), parentId, itemLevel)
        {
            _ticketItem = ticketItem;
            if (ticketItem.ContactId != Guid.Empty)
            {
                AttributeInstance contactName = ticketItem.GetFirstAttribute("TorvoZo.Oss.SalesServices.Reporting.Contact.Name", null, null);
                if (contactName != null && contactName.Value is string)
                    _ticketItemContact = (string)contactName.Value;
            }
        }
    }
}
