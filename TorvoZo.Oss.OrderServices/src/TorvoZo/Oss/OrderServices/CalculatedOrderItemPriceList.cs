using System.Collections.Generic;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.OrderServices
{
    /// <summary>
    /// The prices the sales service calculated for the order items of an order, one for each top-level item.
    /// </summary>
    public class CalculatedOrderItemPriceList
    {
        private readonly List<CalculatedOrderItemPrice> _orderItemPrices = new List<CalculatedOrderItemPrice>();

        public IList<CalculatedOrderItemPrice> OrderItemPrices
        {
            get { return _orderItemPrices; }
        }
    }
}
