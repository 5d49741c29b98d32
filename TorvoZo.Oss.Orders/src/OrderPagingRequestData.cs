using System;
using System.Data.Common;
using System.Runtime.Serialization.Formatters.Binary;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// This class represents all data used to page through a result set.
  /// </summary>
  [Serializable]
  public class OrderPagingRequestData : PagingRequestData
  {
    /// <summary>
    /// Stays null when a constructor without a sort order is used; consumers must handle a null
    /// SortOrder.
    /// </summary>
    private OrderSortOrder _sortOrder = null;

    /// <summary>
    /// Gets an indication of how oder items should be sorted.
    /// </summary>
    public OrderSortOrder SortOrder
    {
      get { return _sortOrder; }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="blockSize">Specifies the size of a block, i.e. the amount of order items to return at a time.</param>
    /// <param name="startIndex">Specifies the startindex (zero-based).</param>
    /// <param name="sortOrder">The sort order.</param>
    public OrderPagingRequestData(int blockSize, int startIndex, OrderSortOrder sortOrder) :
      base(blockSize, startIndex)
    {
      // Only this constructor enforces a sort order; the others leave it null on purpose.
      if (sortOrder == null)
      {
        throw new ArgumentNullException("sortOrder");
      }

      _sortOrder = sortOrder;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="blockSize">Specifies the size of a block, i.e. the amount of order items to return at a time.</param>
    /// <param name="startIndex">Specifies the startindex (zero-based).</param>
    public OrderPagingRequestData(int blockSize, int startIndex) :
      base(blockSize, startIndex)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="blockSize">Specifies the size of a block, i.e. the amount of order items to return at a time.</param>
    public OrderPagingRequestData(int blockSize) :
      this(blockSize, 0)
    {
    }

    /// <summary>
    /// Parameterless constructor kept private so that code cannot create an instance without a
    /// block size.
    /// </summary>
    private OrderPagingRequestData ()
    {
    }

  }
}
