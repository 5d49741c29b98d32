/*
 * Every call here is online only, through PerformServiceCallWithOnlineHandlingOnly with the proxy
 * OrderService and _salesWebService. Nothing is queued or cached.
 */
using System;
using TorvoZo.Oss.Inventory;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The contingent of a product (how many the back office lets sell in a period) through the sales service,
    /// online only: what is left, a piece reserved and given back.
    /// </summary>
    public partial class SalesServiceManager
    {
        public long? DetermineAvailableContingent(Product product, DateTime startDate, DateTime endDate)
        {
            if (product == null) { throw new ArgumentNullException("product"); }
            // This call and ReserveItem are also wrapped in WebServiceCall with a service and
            // operation name. UnreserveItem is not.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DetermineAvailableContingent() failed", UpdateCorrelationIdForServiceAuthentication,
                () => WebServiceCall("OrderService", "DetermineAvailableContingent", () => OrderService.DetermineAvailableContingent(_salesWebService, product.Id, startDate, endDate)));
        }

        public string ReserveItem(Product product, DateTime startDate, DateTime endDate)
        {
            if (product == null) { throw new ArgumentNullException("product"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ReserveItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () => WebServiceCall("OrderService", "ReserveItem", () => OrderService.ReserveItem(_salesWebService, product.Id, startDate, endDate)));
        }

        public Guid UnreserveItem(Product product, string reservationNumber)
        {
            if (product == null) { throw new ArgumentNullException("product"); }
            // The reservation number from ReserveItem goes back to the service with the product
            // id. The returned Guid comes straight from that call.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.UnreserveItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.UnreserveItem(_salesWebService, product.Id, reservationNumber));
        }
    }
}
