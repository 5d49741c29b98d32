// Stand-in for the back office's sales service (part 051's client), its contingent side: the products of
// Data/Sales.xml with a contingent element may be sold that many times a day; reservations taken against it
// are kept while the stand-in runs, each for its days, and given back by their number.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using TorvoZo.Oss.OrderServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public partial class SalesService
    {
        private readonly List<ContingentReservation> _contingentReservations = new List<ContingentReservation>();
        private int _reservationNumber;

        /// <summary>The pieces left on the fullest day of the period; unlimited (none given) for a product without contingent.</summary>
        public DetermineAvailableContingentResponse1 DetermineAvailableContingent(DetermineAvailableContingentRequest1 request)
        {
            Authenticate();
            DetermineAvailableContingentRequest query = request.DetermineAvailableContingentRequest;
            long? available = Available(query.ProductId, query.StartDate, query.EndDate);
            return new DetermineAvailableContingentResponse1(new DetermineAvailableContingentResponse
            {
                AvailableContingent = available ?? 0,
                AvailableContingentSpecified = available.HasValue
            });
        }

        public ReserveItemResponse1 ReserveItem(ReserveItemRequest1 request)
        {
            Authenticate();
            ReserveItemRequest reserve = request.ReserveItemRequest;
            long? available = Available(reserve.ProductId, reserve.StartDate, reserve.EndDate);
            if (available == null)
                throw Fault(new FieldValidationException { errorNumber = "2196", errorMessage = "The product " + reserve.ProductId + " has no contingent to reserve from" });
            if (available.Value <= 0)
                throw Fault(new ContingentExceededException { errorNumber = "7002", errorMessage = "The contingent of the product " + reserve.ProductId + " is exhausted" });
            var reservation = new ContingentReservation
            {
                Number = "R" + (++_reservationNumber).ToString("D6"),
                ProductId = reserve.ProductId,
                StartDate = reserve.StartDate.Date,
                EndDate = reserve.EndDate.Date
            };
            _contingentReservations.Add(reservation);
            return new ReserveItemResponse1(new ReserveItemResponse { ReservationNumber = reservation.Number });
        }

        /// <summary>Gives the reservation back; the service books that as an order of its own, whose id it answers.</summary>
        public UnreserveItemResponse1 UnreserveItem(UnreserveItemRequest1 request)
        {
            Authenticate();
            UnreserveItemRequest unreserve = request.UnreserveItemRequest;
            ContingentReservation reservation = _contingentReservations.FirstOrDefault(r => r.Number == unreserve.ReservationNumber
                && string.Equals(r.ProductId, unreserve.ProductId, StringComparison.OrdinalIgnoreCase));
            if (reservation == null)
                throw Business("404", "Unknown reservation " + unreserve.ReservationNumber);
            _contingentReservations.Remove(reservation);
            return new UnreserveItemResponse1(new UnreserveItemResponse { OrderId = Guid.NewGuid().ToString() });
        }

        private static FaultException<T> Fault<T>(T detail) where T : BusinessException
        {
            return new FaultException<T>(detail, new FaultReason(detail.errorMessage));
        }

        private long? Available(string productId, DateTime startDate, DateTime endDate)
        {
            XElement contingent = _data.Root.Elements("Contingent").FirstOrDefault(c => string.Equals((string)c.Attribute("product"), productId, StringComparison.OrdinalIgnoreCase));
            if (contingent == null)
                return null;
            long perDay = (long)contingent.Attribute("perDay");
            long fullest = 0;
            for (DateTime day = startDate.Date; day <= endDate.Date; day = day.AddDays(1))
            {
                DateTime current = day;
                fullest = Math.Max(fullest, _contingentReservations.Count(r => string.Equals(r.ProductId, productId, StringComparison.OrdinalIgnoreCase)
                    && r.StartDate <= current && current <= r.EndDate));
            }
            return perDay - fullest;
        }

        private sealed class ContingentReservation
        {
            public string Number;
            public string ProductId;
            public DateTime StartDate;
            public DateTime EndDate;
        }
    }
}
