/*
 * Runs the contingent service client against a local ContingentServer started per test on a free
 * port: the whole path of reserving, partly cancelling, committing and cancelling a booking, the
 * encoding of query values, and how errors come back. The using blocks stop each server at the end
 * of its test.
 */
using System;
using System.Net;
using System.ServiceModel.Web;
using TorvoZo.Opos.ContingentService;
using TorvoZo.Stubs.ContingentService;
using TorvoZo.Tests.CnpDcc;
using Xunit;

namespace TorvoZo.Tests.ContingentService
{
    /// <summary>027's client against the contingent system stand-in (its own, on a free 127.0.0.1 port, on the stand-in's data).</summary>
    public class ContingentServiceClientTests
    {
        private static ContingentServer StartService()
        {
            var service = new ContingentServer(new Uri("http://127.0.0.1:" + CovidCertificateServiceTests.FreePort() + "/ContingentService.svc/"));
            service.Start();
            return service;
        }

        [Fact]
        public void CallsEachRestOperation()
        {
            using (ContingentServer service = StartService())
            {
                var client = new ContingentServiceClient(service.Address.AbsoluteUri, "valley", "snowflake");
                var from = new DateTime(2026, 12, 24, 8, 0, 0);
                var to = new DateTime(2026, 12, 24, 17, 0, 0);

                Assert.Equal("1.0.0.0", client.GetVersion());
                ContingentProduct product = Assert.Single(client.GetAvailableProductContingent("SKISCHOOL", from, DateTime.MaxValue).Products);
                Assert.Equal(new[] { "SKISCHOOL-AM", "SKISCHOOL", "Ski school morning" }, new[] { product.Id, product.ServiceId, product.Name });
                Assert.Equal(5, product.Contingent);
                Assert.False(product.Overbooking);
                // The reservation of 2 places is cut by 1; the cancel answer carries the same
                // reservation id, so the reservation is kept and then committed into a booking.
                string reservation = client.ReserveProduct(product.Id, 2, from, to).ReservationId;
                Assert.Equal(reservation, client.CancelReservation(reservation, 1).ReservationId);
                string booking = client.CommitReservation(reservation, null, "PERM1", "[]").BookingId;
                // The booking status goes from Unused after the commit to Canceled after
                // CancelBooking.
                Assert.Equal("Unused", client.GetBookingStatus(booking).Status);
                Assert.Equal(booking, client.CancelBooking(booking).BookingId);
                Assert.Equal("Canceled", client.GetBookingStatus(booking).Status);
            }
        }

        [Fact]
        public void QueryValuesKeepAmpersandEqualsAndHash()
        {
            var wsParams = new WsParamCollection();
            wsParams.Add("datacarrier", "01-2345");
            wsParams.Add("permission", "Day&Night=2 #1");

            // Reserved characters in values are percent-encoded so they cannot split the query: &
            // to %26, = to %3D, space to %20 rather than +, # to %23; the hyphen and the
            // separators between pairs stay as they are.
            Assert.Equal("datacarrier=01-2345&permission=Day%26Night%3D2%20%231", wsParams.ToString());
        }

        [Fact]
        public void ServiceFaultComesBackTypedOtherErrorsStayWebExceptions()
        {
            using (ContingentServer service = StartService())
            {
                var client = new ContingentServiceClient(service.Address.AbsoluteUri, "valley", "snowflake");

                // More places than the product has a day.
                var fault = Assert.Throws<WebFaultException<ContingentServiceErrorResponse>>(
                    () => client.ReserveProduct("SKISCHOOL-AM", 6, DateTime.MinValue, DateTime.MinValue));
                // 6 places exceed the product's 5, so the server answers with status 500 and a
                // typed error body that the client turns into a WebFaultException with the error
                // code and a message naming the product.
                Assert.Equal(ContingentServer.NoPlaceLeft, fault.Detail.Errorcode);
                Assert.Contains("Ski school morning", fault.Detail.Message);
                Assert.Equal(HttpStatusCode.InternalServerError, fault.StatusCode);

                // A wrong password gives 401, which the client does not convert: it stays a
                // WebException whose response holds the status.
                var refused = Assert.Throws<WebException>(() => new ContingentServiceClient(service.Address.AbsoluteUri, "valley", "wrong").GetVersion());
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);
            }
        }
    }
}
