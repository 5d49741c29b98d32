// Stand-in for the contingent system (the outside system that keeps the places of services such as the ski school, which
// the cash desk's ContingentManager asks), which can't be had here. On 127.0.0.1 it answers the GET requests of 027's
// ContingentServiceClient under its base address (<function>[/<id>][?query], the caller's X-User/X-Pass checked against the
// users of Data/Contingents.xml, else 401) over the services, their products and the places each product has a day in that
// file, keeping its reservations and bookings while it runs. A request's period takes the days from its "from" (today when
// not given) up to its "to" (its first day only when not given): a product's places left over a period are the fewest left
// on any of its days, after the reservations held and the bookings not cancelled that cover the day. A reservation holds
// its places on each day of its period until it is committed (a booking, status "Unused") or cancelled; a cancelled
// booking gives them back. No place left, an unknown product, reservation or booking is answered with status 500 and a
// ContingentServiceErrorResponse; an unknown function with 404.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using TorvoZo.Opos.ContingentService;
using TorvoZo.Stubs.BackOffice;

// The interface version it answers.
[assembly: AssemblyVersion("1.0.0.0")]

namespace TorvoZo.Stubs.ContingentService
{
    public sealed class ContingentServer : JsonService
    {
        /// <summary>The error codes of its faults.</summary>
        public const int UnknownProduct = 1, NoPlaceLeft = 2, UnknownReservation = 3, UnknownBooking = 4;

        private readonly Dictionary<string, string> _users;
        private readonly List<Product> _products;
        private readonly Dictionary<string, Hold> _reservations = new Dictionary<string, Hold>();
        private readonly Dictionary<string, Hold> _bookings = new Dictionary<string, Hold>();
        private int _lastId;

        /// <param name="address">The base address the point of sale's ContingentSystemLink_ names (its functions below it).</param>
        /// <param name="dataFile">Its data, else Data/Contingents.xml beside the assembly.</param>
        public ContingentServer(Uri address, string dataFile = null)
            : base(address)
        {
            // CodeBase, not Location: a test runner may run a shadow copy of the assembly, without the Data folder.
            DataFile = dataFile ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(ContingentServer).Assembly.CodeBase).LocalPath), "Data", "Contingents.xml");
            XElement data = XElement.Load(DataFile);
            _users = data.Elements("User").ToDictionary(user => (string)user.Attribute("name"), user => (string)user.Attribute("password"));
            _products = data.Elements("Service").SelectMany(service => service.Elements("Product").Select(product => new Product
            {
                Id = (string)product.Attribute("id"),
                ServiceId = (string)service.Attribute("id"),
                Name = (string)product.Attribute("name"),
                Places = (int)product.Attribute("places"),
            })).ToList();
        }

        public string DataFile { get; }

        protected override object Answer(HttpListenerContext context, ref int status)
        {
            string password;
            if (!_users.TryGetValue(context.Request.Headers["X-User"] ?? "", out password) || password != context.Request.Headers["X-Pass"])
            {
                status = 401;
                return null;
            }
            try
            {
                string[] path = context.Request.Url.AbsolutePath.Substring(Address.AbsolutePath.TrimEnd('/').Length + 1).Split('/');
                object answer;
                lock (_products)
                    answer = Answer(path[0], path.Length > 1 ? Uri.UnescapeDataString(path[1]) : null, context.Request.QueryString);
                if (answer == null)
                    status = 404;
                return answer;
            }
            catch (Fault fault)
            {
                status = 500;
                return new ContingentServiceErrorResponse { Errorcode = fault.Code, Message = fault.Message };
            }
            catch (Exception e)
            {
                status = 400;
                return e.Message;
            }
        }

        private object Answer(string function, string id, NameValueCollection query)
        {
            switch (function)
            {
                case "GetVersion":
                    return Assembly.GetExecutingAssembly().GetName().Version.ToString();
                case "GetAvailableContingent":
                {
                    Hold period = Period(query);
                    string serviceId = query["serviceId"];
                    return new ContingentResponse
                    {
                        Products = _products.Where(p => serviceId == null || p.ServiceId == serviceId)
                            .Select(p => new ContingentProduct { Id = p.Id, ServiceId = p.ServiceId, Name = p.Name, Contingent = PlacesLeft(p, period) }).ToArray()
                    };
                }
                case "ReserveProduct":
                {
                    Hold reservation = Period(query);
                    reservation.Product = _products.FirstOrDefault(p => p.Id == id) ?? throw new Fault(UnknownProduct, "Unknown product " + id);
                    reservation.Quantity = int.Parse(query["quantity"], CultureInfo.InvariantCulture);
                    int left = PlacesLeft(reservation.Product, reservation);
                    if (left < reservation.Quantity)
                        throw new Fault(NoPlaceLeft, left + " place(s) of " + reservation.Product.Name + " left for the period, " + reservation.Quantity + " asked");
                    string reservationId = "R" + ++_lastId;
                    _reservations.Add(reservationId, reservation);
                    return new ReservationResponse { ReservationId = reservationId };
                }
                case "CancelReservation":
                {
                    Hold reservation = Reservation(id);
                    reservation.Quantity -= Math.Min(reservation.Quantity, int.Parse(query["quantity"], CultureInfo.InvariantCulture));
                    if (reservation.Quantity == 0)
                        _reservations.Remove(id);
                    return new CancelReservationResponse { ReservationId = id };
                }
                case "CommitReservation":
                {
                    Hold booking = Reservation(id);
                    _reservations.Remove(id);
                    booking.Status = "Unused";
                    string bookingId = "B" + ++_lastId;
                    _bookings.Add(bookingId, booking);
                    return new CommitReservationResponse { BookingId = bookingId };
                }
                case "GetBookingStatus":
                    return new BookingStatusResponse { Status = Booking(id).Status };
                case "CancelBooking":
                {
                    Hold booking = Booking(id);
                    if (booking.Status == "Canceled")
                        throw new Fault(UnknownBooking, "Booking " + id + " is already canceled");
                    booking.Status = "Canceled";
                    return new CancelBookingResponse { BookingId = id };
                }
                default:
                    return null;
            }
        }

        private Hold Reservation(string id)
        {
            Hold reservation;
            if (id == null || !_reservations.TryGetValue(id, out reservation))
                throw new Fault(UnknownReservation, "No reservation " + id + " held");
            return reservation;
        }

        private Hold Booking(string id)
        {
            Hold booking;
            if (id == null || !_bookings.TryGetValue(id, out booking))
                throw new Fault(UnknownBooking, "No booking " + id);
            return booking;
        }

        /// <summary>The days a request's from and to take.</summary>
        private static Hold Period(NameValueCollection query)
        {
            DateTime from = query["from"] != null ? DateTime.Parse(query["from"], CultureInfo.InvariantCulture) : DateTime.Today;
            DateTime to = query["to"] != null ? DateTime.Parse(query["to"], CultureInfo.InvariantCulture) : from;
            DateTime last = from.Date;
            while (last.AddDays(1) < to)
                last = last.AddDays(1);
            return new Hold { First = from.Date, Last = last };
        }

        /// <summary>The fewest places of the product left on a day of the period.</summary>
        private int PlacesLeft(Product product, Hold period)
        {
            IEnumerable<Hold> holds = _reservations.Values.Concat(_bookings.Values.Where(b => b.Status != "Canceled")).Where(h => h.Product == product).ToList();
            int left = product.Places;
            for (DateTime day = period.First; day <= period.Last; day = day.AddDays(1))
                left = Math.Min(left, product.Places - holds.Where(h => h.First <= day && day <= h.Last).Sum(h => h.Quantity));
            return Math.Max(left, 0);
        }

        private sealed class Product
        {
            public string Id, ServiceId, Name;
            public int Places;
        }

        /// <summary>A reservation or booking: places of a product on the days from First to Last.</summary>
        private sealed class Hold
        {
            public Product Product;
            public DateTime First, Last;
            public int Quantity;
            public string Status;
        }

        private sealed class Fault : Exception
        {
            public Fault(int code, string message)
                : base(message)
            {
                Code = code;
            }

            public int Code { get; }
        }
    }

    internal static class Program
    {
        /// <summary>ContingentService.exe [base address] [data file]: serves until Enter is pressed (a closed input keeps it serving).</summary>
        private static void Main(string[] args)
        {
            using (var server = new ContingentServer(new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:8083/ContingentService.svc/"), args.Length > 1 ? args[1] : null))
            {
                server.Start();
                Console.WriteLine("Contingent system stand-in listening on " + server.Address + ", answering from " + server.DataFile + "; Enter stops it.");
                if (Console.In.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
