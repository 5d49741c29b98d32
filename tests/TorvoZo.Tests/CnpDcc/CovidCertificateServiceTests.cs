/*
 * Provides a minimal TDI JSON endpoint on the loopback address, which CertificateCheckTests also
 * uses, and checks CovidCertificateService.GetTicketStatus with it. The server records each
 * request body together with its request name and user agent. The test can therefore assert both
 * the whitelist entry the service reports and what the client sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Torvozo.cnp.dcc;
using torvozo.com.tdi.gpc.v1.data;
using Xunit;

namespace TorvoZo.Tests.CnpDcc
{
    public class CovidCertificateServiceTests
    {
        /// <summary>
        /// A TDI service on 127.0.0.1 answering each request (by name) with a JSON body; it serves
        /// the given number of requests and stops.
        /// </summary>
        internal static Task<List<JObject>> ServeTdi(HttpListener listener, Dictionary<string, string> answers, int requestCount)
        {
            // A name missing from the dictionary throws KeyNotFoundException inside the serving
            // task, and the task then faults.
            return ServeTdi(listener, (name, request) => answers[name], requestCount);
        }

        /// <summary>
        /// Answers exactly requestCount requests in order on a pool thread and returns their
        /// bodies. answer receives the request name, taken from the path after /json/, and the
        /// parsed body.
        /// </summary>
        internal static Task<List<JObject>> ServeTdi(HttpListener listener, Func<string, JObject, string> answer, int requestCount)
        {
            // Stops by itself at the latest after 30 seconds.
            Task.Delay(30000).ContinueWith(t => listener.Close());
            return Task.Run(() =>
            {
                var requests = new List<JObject>();
                for (int i = 0; i < requestCount; i++)
                {
                    // Blocks until a request arrives. Once the listener is closed it throws, so
                    // the task ends with a fault instead of hanging.
                    HttpListenerContext context = listener.GetContext();
                    string name = context.Request.Url.AbsolutePath.Substring("/json/".Length);
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        JObject request = JObject.Parse(reader.ReadToEnd());
                        // Added to the parsed body so a test can check them together with the
                        // fields the client sent.
                        request["RequestName"] = name;
                        request["UserAgent"] = context.Request.UserAgent;
                        requests.Add(request);
                    }
                    // The reply is computed from the request that was just recorded.
                    byte[] body = Encoding.UTF8.GetBytes(answer(name, requests[requests.Count - 1]));
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                listener.Stop();
                return requests;
            });
        }

        /// <summary>
        /// Binding to port 0 lets the system pick a free loopback port; the port is then released
        /// for HttpListener to take.
        /// </summary>
        internal static int FreePort()
        {
            var tcpListener = new TcpListener(IPAddress.Loopback, 0);
            tcpListener.Start();
            int port = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            tcpListener.Stop();
            return port;
        }

        [Fact]
        public async Task GetTicketStatusReportsLatestWhitelistEntry()
        {
            string url = "http://127.0.0.1:" + FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add(url + "/json/");
            listener.Start();
            var answers = new Dictionary<string, string>
            {
                { "GetWhiteList", "{\"WhiteListEntries\":[" +
                    "{\"DccValidUntil\":\"2021-11-20T00:00:00\",\"BelowAgeLimit\":false,\"SingleDayRegistrationLimited\":true}," +
                    "{\"DccValidUntil\":\"2021-12-24T00:00:00\",\"BelowAgeLimit\":false,\"SingleDayRegistrationLimited\":false}," +
                    "{\"DccValidUntil\":\"2021-12-01T00:00:00\",\"BelowAgeLimit\":false,\"SingleDayRegistrationLimited\":false}]}" }
            };
            Task<List<JObject>> served = ServeTdi(listener, answers, 1);

            using (var tdiService = new TdiService(TdiService.CreateTdiClient(url), TdiService.CreateAuthenticationHeader("key-1")))
            {
                var service = new CovidCertificateService(tdiService, RegisteringDeviceType.OPOS, "Desk-1", "3.11");

                Whitelist whitelist = await service.GetTicketStatus("P-100", null);

                // Of the three entries, the one with the latest DccValidUntil (2021-12-24) is
                // reported.
                Assert.Equal(new DateTime(2021, 12, 24), whitelist.DccValidUntil);
                // The single-day limit of another entry carries over to the reported one.
                Assert.True(whitelist.SingleDayRegistrationLimited);
            }

            JObject request = (await served)[0];
            Assert.Equal("GetWhiteList", (string)request["RequestName"]);
            Assert.Equal("P-100", (string)request["PermissionId"]);
            Assert.Equal("key-1", (string)request["AuthenticationHeader"]["ApiKey"]);
            // The user agent joins device type and device name with an underscore and appends the
            // version: OPOS, Desk-1, 3.11.
            Assert.Equal("OPOS_Desk-1/3.11", (string)request["UserAgent"]);
        }
    }
}
