using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using TorvoZo.Opos.ContingentService;
using Xunit;

namespace TorvoZo.Tests.ContingentService
{
    public class ContingentServiceClientTests
    {
        /// <summary>
        /// A contingent service on 127.0.0.1: answers each function path with its JSON and records what it was asked.
        /// </summary>
        internal sealed class Service : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Dictionary<string, KeyValuePair<int, string>> _answers;
            public readonly List<string> Requests = new List<string>();
            public string User;
            public string Pass;
            public readonly string Uri;

            public Service(Dictionary<string, KeyValuePair<int, string>> answers)
            {
                _answers = answers;
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Uri = "http://127.0.0.1:" + port + "/ContingentService.svc";
                _listener.Prefixes.Add(Uri + "/");
                _listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch { return; }
                    string raw = context.Request.RawUrl.Substring("/ContingentService.svc/".Length);
                    lock (Requests) Requests.Add(raw);
                    User = context.Request.Headers["X-User"];
                    Pass = context.Request.Headers["X-Pass"];
                    string function = raw.Split('?', '/')[0];
                    KeyValuePair<int, string> answer;
                    if (!_answers.TryGetValue(function, out answer)) answer = new KeyValuePair<int, string>(404, "");
                    byte[] body = Encoding.UTF8.GetBytes(answer.Value);
                    context.Response.StatusCode = answer.Key;
                    context.Response.ContentType = "application/json";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                _listener.Close();
            }
        }

        internal static KeyValuePair<int, string> Ok(string json) => new KeyValuePair<int, string>(200, json);

        [Fact]
        public void CallsEachRestOperation()
        {
            var answers = new Dictionary<string, KeyValuePair<int, string>>
            {
                { "GetVersion", Ok("\"2.1\"") },
                { "GetAvailableContingent", Ok("{\"Products\":[{\"Id\":\"P1\",\"ServiceId\":\"S1\",\"Name\":\"Ski school\",\"Contingent\":12,\"Overbooking\":\"True\"}]}") },
                { "ReserveProduct", Ok("{\"ReservationId\":\"R7\"}") },
                { "CancelReservation", Ok("{\"ReservationId\":\"R7\"}") },
                { "CommitReservation", Ok("{\"BookingId\":\"B9\"}") },
                { "GetBookingStatus", Ok("{\"Status\":\"Booked\"}") },
                { "CancelBooking", Ok("{\"BookingId\":\"B9\"}") },
            };
            using (var service = new Service(answers))
            {
                var client = new ContingentServiceClient(service.Uri, "desk1", "secret");
                var from = new DateTime(2026, 12, 24, 8, 0, 0);
                var to = new DateTime(2026, 12, 24, 17, 0, 0);

                Assert.Equal("2.1", client.GetVersion());
                ContingentResponse contingent = client.GetAvailableProductContingent("S1", from, DateTime.MaxValue);
                Assert.Equal(12, contingent.Products[0].Contingent);
                Assert.True(contingent.Products[0].Overbooking);
                Assert.Equal("R7", client.ReserveProduct("P1", 2, from, to).ReservationId);
                Assert.Equal("R7", client.CancelReservation("R7", 1).ReservationId);
                Assert.Equal("B9", client.CommitReservation("R7", null, "PERM1", "[]").BookingId);
                Assert.Equal("Booked", client.GetBookingStatus("B9").Status);
                Assert.Equal("B9", client.CancelBooking("B9").BookingId);

                Assert.Equal(new[]
                {
                    "GetVersion",
                    "GetAvailableContingent?serviceId=S1&from=2026-12-24T08:00:00",
                    "ReserveProduct/P1?quantity=2&from=2026-12-24T08:00:00&to=2026-12-24T17:00:00",
                    "CancelReservation/R7?quantity=1",
                    "CommitReservation/R7?permission=PERM1",
                    "GetBookingStatus/B9",
                    "CancelBooking/B9",
                }, service.Requests);
                Assert.Equal("desk1", service.User);
                Assert.Equal("secret", service.Pass);
            }
        }

        [Fact]
        public void ServiceFaultComesBackTypedOtherErrorsStayWebExceptions()
        {
            var answers = new Dictionary<string, KeyValuePair<int, string>>
            {
                { "ReserveProduct", new KeyValuePair<int, string>(500, "{\"Errorcode\":4,\"Message\":\"Sold out\"}") },
            };
            using (var service = new Service(answers))
            {
                var client = new ContingentServiceClient(service.Uri, "desk1", "secret");

                var fault = Assert.Throws<WebFaultException<ContingentServiceErrorResponse>>(
                    () => client.ReserveProduct("P1", 1, DateTime.MinValue, DateTime.MinValue));
                Assert.Equal(4, fault.Detail.Errorcode);
                Assert.Equal("Sold out", fault.Detail.Message);
                Assert.Equal(HttpStatusCode.InternalServerError, fault.StatusCode);

                var missing = Assert.Throws<WebException>(() => client.GetBookingStatus("B1"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            }
        }
    }
}
