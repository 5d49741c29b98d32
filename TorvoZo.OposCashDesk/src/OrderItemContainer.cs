using System.Collections.Generic;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Orders;

namespace TorvoZo.OposCashDesk
{
  /// <summary>
  /// Represents an order item and the associated contacts
  /// </summary>
  public class OrderItemContainer
  {
    /// <summary>
    /// May differ from the order item's own key; order items with acceptances are identified by
    /// this value.
    /// </summary>
    private System.Guid _id;            // the effective order key
    private OrderItem _orderItem;
    private Dictionary<System.Guid, Contact> _contactDictionary;

    /// <param name="id">key to identify this order. Relevant for order items with acceptances</param>
    public OrderItemContainer(System.Guid id, OrderItem orderItem, Dictionary<System.Guid, Contact> contactDictionary)
    {
      _id = id;
      _orderItem = orderItem;
      // The dictionary is stored and exposed as given, so later changes by the caller show through
      // ContactDictionary.
      _contactDictionary = contactDictionary;
    }

    public System.Guid Id
    {
      get { return _id; }
    }

    public OrderItem OrderItem
    {
      get { return _orderItem; }
    }

    public Dictionary<System.Guid, Contact> ContactDictionary
    {
      get { return _contactDictionary; }
    }

  }
}
