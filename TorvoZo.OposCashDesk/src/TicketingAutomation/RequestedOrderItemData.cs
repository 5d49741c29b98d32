namespace TorvoZo.OposCashDesk.TicketingAutomation
{
  /// <summary>
  /// The order item values an automation request asks for, handed to the automation's order item
  /// data providers.
  /// </summary>
  internal class RequestedOrderItemData
  {
    private readonly string _consumerCategory;

    public RequestedOrderItemData(string consumerCategory)
    {
      _consumerCategory = consumerCategory;
    }

    /// <summary>
    /// Display name of the requested consumer category; null or empty for the product's own.
    /// </summary>
    public string ConsumerCategory
    {
      get { return _consumerCategory; }
    }
  }
}
