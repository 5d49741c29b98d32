using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    /// <summary>
    /// Calls of the sales service on consumption (pay per use): what an identification consumed is kept as
    /// consumption items, priced when it is paid; the service's prices of the consumptions per identification.
    /// </summary>
    public static partial class OrderService
    {
        /// <summary>Keeps the ticket order item as a consumption item at the time given; the id the service gives it.</summary>
        public static Guid CreateConsumptionItem(TorvozoSalesServiceInterfaceClient client, Orders.TicketOrderItem ticketOrderItem, DateTime timestamp, string languageCode)
        {
            CreateConsumptionItemResponse response = client.CreateConsumptionItem(client.AuthenticationHeader, new CreateConsumptionItemRequest
            {
                TicketOrderItem = new TicketOrderItem(ticketOrderItem, languageCode),
                Timestamp = ServiceTimeConverter.ConvertTimeToService(timestamp)
            });
            return new Guid(response.OrderItemId);
        }

        /// <summary>Deletes a consumption item; false when the service holds none of that id.</summary>
        public static bool DeleteConsumptionItem(TorvozoSalesServiceInterfaceClient client, Guid orderItemId)
        {
            return client.DeleteConsumptionItem(client.AuthenticationHeader, new DeleteConsumptionItemRequest { OrderItemId = orderItemId.ToString() }).Deleted;
        }

        /// <summary>The open consumptions of the identification at the contractor, priced for a payment at the time given.</summary>
        public static Orders.CalculateConsumptionPriceResult CalculateConsumptionPrice(TorvozoSalesServiceInterfaceClient client, TorvoZo.Oss.Common.Identifications.Identification identification,
            Guid contractorId, DateTime paymentTimestamp, ConversionContext context)
        {
            CalculateConsumptionPriceResponse response = client.CalculateConsumptionPrice(client.AuthenticationHeader, new CalculateConsumptionPriceRequest
            {
                Identification = Identification.Convert(identification),
                ContractorId = contractorId.ToString(),
                PaymentTimestamp = ServiceTimeConverter.ConvertTimeToService(paymentTimestamp)
            });
            Orders.OrderItemCollection orderItems = Order.ConvertOrderItems((response.OrderItems ?? new OrderItem[0]).ToList(), context, paymentTimestamp);
            return new Orders.CalculateConsumptionPriceResult(orderItems, response.PreviousPaymentsCount);
        }

        /// <summary>The consumption prices of all identifications; product and categories from the catalogs of the context.</summary>
        public static List<Orders.IdentificationPrice> GetAllIdentificationConsumptionPrices(TorvozoSalesServiceInterfaceClient client, ConversionContext context)
        {
            GetAllIdentificationConsumptionPricesResponse response = client.GetAllIdentificationConsumptionPrices(client.AuthenticationHeader, new GetAllIdentificationConsumptionPricesRequest());
            var result = new List<Orders.IdentificationPrice>();
            foreach (IdentificationPrice price in response.IdentificationPriceList ?? new IdentificationPrice[0])
            {
                var identificationPrice = new Orders.IdentificationPrice
                {
                    Identification = price.Identification == null ? null : price.Identification.Convert(),
                    Quantity = price.Quantity,
                    LastUpdated = ServiceTimeConverter.ConvertTimeFromService(price.LastUpdated),
                    PermissionSerialNumber = price.PermissionSerialNumber,
                    PreviousPaymentCount = price.PreviousPaymentCountSpecified ? price.PreviousPaymentCount : (int?)null
                };
                if (price.Price != null)
                {
                    identificationPrice.Price = price.Price.Convert();
                }
                if (!string.IsNullOrEmpty(price.ProductId))
                {
                    Guid productId = new Guid(price.ProductId);
                    CatalogContext catalogContext = (context.Catalogs ?? Enumerable.Empty<CatalogContext>())
                        .FirstOrDefault(c => c.Catalog != null && c.Catalog.GetProduct(productId) != null);
                    if (catalogContext != null)
                    {
                        identificationPrice.Product = catalogContext.Catalog.GetProduct(productId);
                        identificationPrice.ConsumerCategory = catalogContext.Catalog.CreateConsumerCategory(price.ConsumerCategoryId, identificationPrice.Product);
                        identificationPrice.PriceCategory = catalogContext.Catalog.CreatePriceCategory(price.PriceCategoryId, identificationPrice.Product);
                    }
                }
                result.Add(identificationPrice);
            }
            return result;
        }
    }
}
