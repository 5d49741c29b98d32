using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Order prices the sales service calculates (dynamic prices, promotion codes), online only.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// The service's price for each item of the order; the order's price is their sum.
        /// </summary>
        public CalculatedOrderPrice CalculateOrderPrice(Order order, string promotionCode)
        {
            if (order == null) { throw new ArgumentNullException("order"); }
            var itemPrices = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CalculateOrderPrice() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CalculateOrderPrice(_salesWebService, order, promotionCode, GetCatalogContexts, _defaultLanguage, order.TaxJurisdiction ?? order.Country));
            var cumulatedPrice = Price.Zero;
            foreach (var itemPrice in itemPrices.OrderItemPrices)
            {
                cumulatedPrice = cumulatedPrice + itemPrice.CumulatedPrice;
            }
            var result = new CalculatedOrderPrice(cumulatedPrice);
            foreach (var itemPrice in itemPrices.OrderItemPrices)
            {
                result.OrderItemPrices.Add(itemPrice);
            }
            return result;
        }
    }
}
