using System;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    /// <summary>
    /// Calls of the sales service on the contingent of a product (the number the back office lets sell in a
    /// period): what is still available, a piece reserved and a reservation given back.
    /// </summary>
    public static partial class OrderService
    {
        /// <summary>The number of pieces of the product still available in the period; null: its contingent is unlimited.</summary>
        public static long? DetermineAvailableContingent(TorvozoSalesServiceInterfaceClient client, Guid productId, DateTime startDate, DateTime endDate)
        {
            DetermineAvailableContingentResponse response = client.DetermineAvailableContingent(client.AuthenticationHeader, new DetermineAvailableContingentRequest
            {
                ProductId = productId.ToString(),
                StartDate = ServiceTimeConverter.ConvertTimeToService(startDate),
                EndDate = ServiceTimeConverter.ConvertTimeToService(endDate)
            });
            return response.AvailableContingentSpecified ? response.AvailableContingent : (long?)null;
        }

        /// <summary>Reserves a piece of the product's contingent in the period; the reservation number the service gives.</summary>
        public static string ReserveItem(TorvozoSalesServiceInterfaceClient client, Guid productId, DateTime startDate, DateTime endDate)
        {
            ReserveItemResponse response = client.ReserveItem(client.AuthenticationHeader, new ReserveItemRequest
            {
                ProductId = productId.ToString(),
                StartDate = ServiceTimeConverter.ConvertTimeToService(startDate),
                EndDate = ServiceTimeConverter.ConvertTimeToService(endDate)
            });
            return response.ReservationNumber;
        }

        /// <summary>Gives a reservation of the product back; the id of the order the service books for it.</summary>
        public static Guid UnreserveItem(TorvozoSalesServiceInterfaceClient client, Guid productId, string reservationNumber)
        {
            UnreserveItemResponse response = client.UnreserveItem(client.AuthenticationHeader, new UnreserveItemRequest
            {
                ProductId = productId.ToString(),
                ReservationNumber = reservationNumber
            });
            return new Guid(response.OrderId);
        }
    }
}
