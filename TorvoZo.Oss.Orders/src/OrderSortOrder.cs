using System;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// An enumeration used to indicated the sortorder.
  /// </summary>
  [Serializable]
  public class OrderSortOrder
  {
    private OrderSortOrderAttribute _sortOrderAttribute;
    private bool? _ascending;

    /// <summary>
    /// Gets the attribute to sort by.
    /// </summary>
    public OrderSortOrderAttribute SortOrderAttribute
    {
      get { return _sortOrderAttribute; }
    }

    /// <summary>
    /// Gets an indication of whether the resultset should be sorted in ascending or descending order,
    /// or null if no direction was specified.
    /// </summary>
    public bool? Ascending
    {
      // This returns the stored value unchanged; it is null only when the constructor without a
      // direction was used.
      get { return _ascending.HasValue ? (bool?)_ascending : null; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sortOrderAttribute">Specifies the attribute to sort by.</param>
    /// <param name="ascending">Specifies whether to sort in ascending order.</param>
    public OrderSortOrder(OrderSortOrderAttribute sortOrderAttribute, bool ascending)
    {
      _sortOrderAttribute = sortOrderAttribute;
      _ascending = ascending;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sortOrderAttribute">Specifies the attribute to sort by.</param>
    public OrderSortOrder(OrderSortOrderAttribute sortOrderAttribute)
    {
      // No direction is given here, so Ascending stays null and the consumer chooses the default
      // direction.
      _sortOrderAttribute = sortOrderAttribute;
    }

    /// <summary>
    /// Private parameterless constructor; it leaves both fields at their defaults.
    /// </summary>
    private OrderSortOrder()
    {
    }
  }
}
