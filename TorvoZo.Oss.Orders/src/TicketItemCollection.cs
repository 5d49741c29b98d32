using System;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// A collection of ticket items.
  /// </summary>
	[Serializable]
  public class TicketItemCollection : Collection<TicketItemBase>
	{
    /// <summary>
    /// Initializes a new instance of the <see cref="TicketItemCollection"/> class.
    /// </summary>
		public TicketItemCollection()
			: base()
		{
		}

    /// <summary>
    /// Adds the <see cref="TicketItem"/> elements assigned to each of the given <paramref name="ticketItems"/>.
    /// </summary>
    /// <param name="ticketItems">The <see cref="TicketItemCollection"/> holding the instances to add. Must not be <see langword="null"/>.</param>
    public void AddTicketItems(TicketItemCollection ticketItems)
    {
      foreach (TicketItemBase ticketItem in ticketItems)
      {
        // Each element is expanded through AssignedTicketItems. A TicketItem adds only itself, and
        // other element types add the items assigned to them. Each assigned element is cast to
        // TicketItem.
        foreach (TicketItem assignedTicket in ticketItem.AssignedTicketItems)
          this.Add(assignedTicket);
      }
    }

    /// <summary>
    /// Adds the given <paramref name="ticketItems"/>.
    /// </summary>
    /// <param name="ticketItems">The <see cref="TicketItemCollection"/> holding the instances to add. Must not be <see langword="null"/>.</param>
		public void AddRange(TicketItemCollection ticketItems)
		{
			// Unlike AddTicketItems, this adds each element as-is without expanding it. Passing
			// null throws NullReferenceException.
			foreach (TicketItemBase ticketItem in ticketItems)
			{
				this.Add(ticketItem);
			}
		}

    /// <summary>
    /// Adds a range of <see cref="TicketItemBase"/> elements.
    /// </summary>
    /// <param name="ticketItems">The <see cref="MultiTicketItem"/> array to add.</param>
    public void AddRange(MultiTicketItem[] ticketItems)
    {
      // Elements are added in array order. A null array throws, while null entries are added as
      // they are.
      for (Int32 index = 0; index < ticketItems.Length; index++)
      {
        Add(ticketItems[index]);
      }
    }
  }
}
