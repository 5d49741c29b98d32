// Stand-in for the TDI green-pass server (the registry of the COVID certificates shown for tickets), which can't be had
// here. On 127.0.0.1 it answers the requests 017's TdiService posts (json/<request name>, the JSON of 017's messages,
// the API key of their authentication header checked) from the certificates it is given while it runs: a certificate's
// valid-until date registered for a permission and data carrier (RegisterDccDate) is in their white list (GetWhiteList);
// one valid longer than the maximum registration days ahead is refused, unless it is the below-age-limit mark. Its
// version and its maximum registration days are answered too; other requests are not provided.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using torvozo.com.tdi.gpc.v1.data;
using torvozo.com.tdi.gpc.v1.msgs;

// The interface version it answers.
[assembly: AssemblyVersion("1.0.0.0")]

namespace TorvoZo.Stubs.GreenPass
{
    public sealed class GreenPassServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _apiKey;
        private readonly int _maxRegistrationDays;
        private readonly List<RegisterDccDate> _certificates = new List<RegisterDccDate>();

        /// <param name="address">The base address the desk's GreenPassServer setting names (its requests go to json/ below it).</param>
        public GreenPassServer(Uri address, string apiKey, int maxRegistrationDays)
        {
            Address = address;
            _apiKey = apiKey;
            _maxRegistrationDays = maxRegistrationDays;
        }

        public Uri Address { get; }

        public void Start()
        {
            _listener.Prefixes.Add(new Uri(Address, "json/").AbsoluteUri);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch { return; }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                object answer = null;
                try
                {
                    if ((string)JObject.Parse(body)["AuthenticationHeader"]?["ApiKey"] != _apiKey)
                        context.Response.StatusCode = 401;
                    else
                        lock (_certificates)
                            answer = Answer(context.Request.Url.Segments.Last(), body);
                    if (answer == null && context.Response.StatusCode == 200)
                        context.Response.StatusCode = 404;
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 400;
                    answer = e.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private object Answer(string request, string body)
        {
            switch (request)
            {
                case "GetVersion":
                    Version version = Assembly.GetExecutingAssembly().GetName().Version;
                    return new GetVersionResponse { SystemVersion = new SystemVersion { MajorVersion = version.Major, MinorVersion = version.Minor, MicroVersion = version.Build } };
                case "GetMaxRegistrationDays":
                    return new GetMaxRegistrationDaysResponse { MaxDays = _maxRegistrationDays };
                case "GetWhiteList":
                    var query = JsonConvert.DeserializeObject<GetWhiteList>(body);
                    return new GetWhiteListResponse
                    {
                        WhiteListEntries = _certificates.Where(c => Names(c.PermissionId, query.PermissionId) || Names(c.DatacarrierId, query.DatacarrierId))
                            .Select(c => new Whitelist { DccValidUntil = c.DccValidUntil, BelowAgeLimit = c.BelowAgeLimit }).ToList()
                    };
                case "RegisterDccDate":
                    // The date comes as "\/Date(milliseconds)\/": the registered day is the desk's local one.
                    var certificate = JsonConvert.DeserializeObject<RegisterDccDate>(body, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });
                    if (!certificate.BelowAgeLimit && certificate.DccValidUntil.Date > DateTime.Today.AddDays(_maxRegistrationDays))
                        return new RegisterDccDateResponse { OperationStatus = OperationResult.ERROR };
                    _certificates.RemoveAll(c => c.PermissionId == certificate.PermissionId && c.DatacarrierId == certificate.DatacarrierId);
                    _certificates.Add(certificate);
                    return new RegisterDccDateResponse { OperationStatus = certificate.BelowAgeLimit ? OperationResult.OKWithBelowAgeLimitFlag : OperationResult.OK };
                default:
                    return null;
            }
        }

        private static bool Names(string registered, string asked)
        {
            return !string.IsNullOrEmpty(asked) && asked == registered;
        }
    }

    internal static class Program
    {
        /// <summary>GreenPass.exe [base address] [API key] [maximum registration days].</summary>
        private static void Main(string[] args)
        {
            var server = new GreenPassServer(new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:8082/"), args.Length > 1 ? args[1] : "valley-green-pass",
                args.Length > 2 ? int.Parse(args[2]) : 60);
            server.Start();
            Console.WriteLine("Green-pass stand-in listening on " + server.Address + "; Enter stops it.");
            Console.ReadLine();
            server.Dispose();
        }
    }
}
