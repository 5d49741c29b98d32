using System;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// ParentTicketOrderItem and AssignedTicketItems are the shared surface that collection code uses
  /// to flatten mixed item types into individual ticket items.
  /// </summary>
  [Serializable]
  public abstract class TicketItemBase
  {
    #region properties

    /// <summary>
    /// Gets the <see cref="TicketOrderItem"/> element this instance belongs to.
    /// </summary>
    public abstract TicketOrderItem ParentTicketOrderItem
    {
      get;
    }

    /// <summary>
    /// Returns the <see cref="TicketItem"/>s that are assigned to this object.
    /// </summary>
    /// <value>The instances of <see cref="TicketItem"/> that are assigned to this object.</value>
    public abstract TicketItemCollection AssignedTicketItems { get; }

    #endregion
  }
}
