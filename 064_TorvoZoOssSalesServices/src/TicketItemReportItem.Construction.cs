// The constructor the report factory builds ticket rows with (missing from the first commit):
// the row reads its values live from the ticket item.
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    public partial class TicketItemReportItem
    {
        public TicketItemReportItem(TicketItem ticketItem, string parentId, int itemLevel)
            : base(ticketItem.Id.ToString(), parentId, itemLevel)
        {
            _ticketItem = ticketItem;
        }
    }
}
