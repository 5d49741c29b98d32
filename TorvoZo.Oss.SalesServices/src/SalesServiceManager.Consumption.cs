using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Orders;
using OrderService = TorvoZo.Oss.OrderServices.Proxy.OrderService;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Consumption (pay per use) through the sales service, online only: what an identification consumed is
    /// kept as a consumption item and priced when it is paid.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Keeps the ticket order item as a consumption item at the time given; Guid.Empty when it holds no ticket items.
        /// </summary>
        public Guid CreateConsumptionItem(TicketOrderItem ticketOrderItem, DateTime timestamp)
        {
            if (ticketOrderItem == null) { throw new ArgumentNullException("ticketOrderItem"); }
            if (!ticketOrderItem.TicketItems.Any())
            {
                return Guid.Empty;
            }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreateConsumptionItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CreateConsumptionItem(_salesWebService, ticketOrderItem, timestamp, _defaultLanguage));
        }

        public bool DeleteConsumptionItem(Guid orderItemId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteConsumptionItem() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.DeleteConsumptionItem(_salesWebService, orderItemId));
        }

        public CalculateConsumptionPriceResult CalculateConsumptionPrice(Identification identification, Guid contractorId, DateTime paymentTimestamp)
        {
            if (identification == null) { throw new ArgumentNullException("identification"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CalculateConsumptionPrice() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.CalculateConsumptionPrice(_salesWebService, identification, contractorId, paymentTimestamp, CreateOrderConversionContext()));
        }

        public List<IdentificationPrice> GetAllIdentificationConsumptionPrices()
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetAllIdentificationConsumptionPrices() failed", UpdateCorrelationIdForServiceAuthentication,
                () => OrderService.GetAllIdentificationConsumptionPrices(_salesWebService, CreateOrderConversionContext()));
        }
    }
}
