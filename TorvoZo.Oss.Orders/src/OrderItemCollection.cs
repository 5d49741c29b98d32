using System;
using System.ComponentModel;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// This class is an Orders collection representing list of OrderItem.
  /// </summary>
  [Serializable]
  public class OrderItemCollection : BindingList<OrderItem>
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public OrderItemCollection() : 
      base()
    {
    }
  }
}
