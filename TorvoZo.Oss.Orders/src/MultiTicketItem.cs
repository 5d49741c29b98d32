/*
 * Groups several ticket items under one item and takes its parent order item and display name from
 * the first of them.
 */
using System;

namespace TorvoZo.Oss.Orders
{
	public class MultiTicketItem : TicketItemBase
	{
		private TicketItemCollection _ticketItems = new TicketItemCollection();

		public override TicketOrderItem ParentTicketOrderItem
		{
			get
			{
				// Throws for an empty list, and again when the first entry is not a TicketItem,
				// instead of returning null.
				if (AssignedTicketItems.Count == 0)
				{
					throw new InvalidOperationException("Empty list of 'assigned ticket items'!");
				}
				TicketItem ticketItem = AssignedTicketItems[0] as TicketItem;
				if (ticketItem == null)
				{
					throw new InvalidOperationException("no ticket item found!");
				}

				return ticketItem.ParentTicketOrderItem;
			}
		}

		public override TicketItemCollection AssignedTicketItems
		{
			get
			{
				return _ticketItems;
			}
		}

		/// <summary>
		/// Falls back from the parent's product name to the product's own name, and to "unknown"
		/// when neither applies.
		/// </summary>
		public override string ToString()
		{
			string name = "unknown";
			// Only the first entry is used; an empty list or a first entry that is not a
			// TicketItem leaves the name as "unknown".
			TicketItem ticketItem = _ticketItems.Count > 0 ? _ticketItems[0] as TicketItem : null;
			if (ticketItem != null)
			{
				if (!string.IsNullOrEmpty(ticketItem.ParentTicketOrderItem.ProductName))
				{
					name = ticketItem.ParentTicketOrderItem.ProductName;
				}
				else if (ticketItem.ParentTicketOrderItem.Product != null)
				{
					name = ticketItem.ParentTicketOrderItem.Product.Name;
				}
			}
			return name;
		}
	}
}
