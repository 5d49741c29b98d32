using System;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.OrderServices;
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

        /// <summary>
        /// A calculator of dynamic order prices through the sales service, knowing the loaded catalogs.
        /// </summary>
        public DynamicOrderPriceCalculator CreateDynamicPriceCalculater(string promotionCode)
        {
            var calculator = new DynamicOrderPriceCalculator(_salesWebService, _defaultLanguage, promotionCode);
            foreach (var catalogContext in GetCatalogContexts)
            {
                calculator.AddCatalogContext(catalogContext.CatalogId, catalogContext);
            }
            return calculator;
        }

        public Rule GetDynamicPricingRule(Guid ruleId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetDynamicPricingRule() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryServices.Inventory.GetDynamicPricingRule(ruleId, _inventoryWebService));
        }

        /// <summary>
        /// Whether the product's prices are net prices (taxes added on top): so its contractor denotes them.
        /// </summary>
        public bool GetNetPricesForProduct(Guid productId)
        {
            var catalogContext = GetCatalogContexts.FirstOrDefault(c => c.Catalog != null && c.Contractor != null && c.Catalog.GetProduct(productId) != null);
            var contractor = catalogContext != null ? catalogContext.Contractor : GetCatalogInfoForProduct(productId).Contractor;
            return contractor.NetPrices;
        }
    }
}
