// Stand-in for the host's HS2 (handshake) access-control server, which 006 TestHandshake sends
// its inquiries to: an XML request (HSHData) per TCP connection, answered when the client has
// closed its sending side. It answers from a data file of data carriers (coding, UTID), their
// properties, permissions and transactions, and the server's counters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace HS2Server
{
    /// <summary>
    /// Each accepted connection is read to its end, passed to Answer, and the reply written back on
    /// the same socket before it closes; connections are served one at a time on a background
    /// thread, and Dispose stops the listener, which ends that thread. Answer mirrors the request's
    /// Header with Issuer and Receiver swapped and adds one Inquiry element per inquiry, built from
    /// _data, with the option bits choosing suppressions and filters. Malformed XML, a missing
    /// Header or an unknown inquiry type yields a lone Error element instead.
    /// </summary>
    public sealed class HS2AccessControlServer : IDisposable
    {
        private const int OptSuppressTSProperties = 2;
        private const int OptSuppressPermissionDetails = 4;
        private const int OptLimitToLastMonth = 16;
        private const int OptJustAmountOfUsedTicket = 32;
        private const int OptWithErroneous = 64;
        private const int OptWithUserCounter = 256;

        private readonly XElement _data;
        private readonly TcpListener _listener;
        private readonly Thread _thread;

        /// <summary>
        /// Listens on 127.0.0.1:port (0: a free port, see Port) and answers from the data file.
        /// </summary>
        public HS2AccessControlServer(string dataFile, int port)
        {
            _data = XDocument.Load(dataFile).Root;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "HS2 server" };
            _thread.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        client.ReceiveTimeout = 20000;
                        NetworkStream stream = client.GetStream();
                        MemoryStream request = new MemoryStream();
                        stream.CopyTo(request);
                        byte[] answer = Encoding.UTF8.GetBytes(Answer(Encoding.UTF8.GetString(request.ToArray())));
                        stream.Write(answer, 0, answer.Length);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("HS2 server: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The answer to one request.
        /// </summary>
        public string Answer(string requestXml)
        {
            XElement request;
            try
            {
                request = XDocument.Parse(requestXml).Root;
            }
            catch (Exception ex)
            {
                return Error(null, "1", "Invalid XML: " + ex.Message);
            }
            XElement header = request == null ? null : request.Element("Header");
            if (request.Name != "HSHData" || header == null)
                return Error(null, "2", "HSHData with a Header expected");

            XElement answer = new XElement("HSHData", new XElement("Header",
                new XAttribute("Version", "HS2"),
                new XAttribute("Issuer", (string)header.Attribute("Receiver") ?? "0"),
                new XAttribute("Receiver", (string)header.Attribute("Issuer") ?? "0"),
                new XAttribute("CreationTime", DateTime.Now.ToString("s", CultureInfo.InvariantCulture))));
            if (request.Element("IsAlive") != null)
                answer.Add(new XElement("IsAlive"));
            foreach (XElement inquiry in request.Elements("Inquiry"))
            {
                string type = (string)inquiry.Attribute("Type");
                int option = (int?)inquiry.Attribute("Option") ?? 0;
                switch (type)
                {
                    case "eachs2itCurrentInquiryPermissions":
                        answer.Add(Permissions(inquiry, option, Carriers(inquiry, true).Take(1)));
                        break;
                    case "eachs2itCurrentInquiryPermissionsMultiDC":
                        answer.Add(Permissions(inquiry, option, Carriers(inquiry, false)));
                        break;
                    case "eachs2itInquiryTransactions":
                        answer.Add(Transactions(inquiry, option));
                        break;
                    case "eachs2itInquiryCounter":
                        answer.Add(new XElement("Inquiry", new XAttribute("Type", type),
                            _data.Elements("Counter")
                                .Where(c => (option & OptWithUserCounter) != 0 || !((bool?)c.Attribute("User") ?? false))
                                .Select(c => new XElement(c))));
                        break;
                    default:
                        return Error(header, "3", "Unknown inquiry type " + type);
                }
            }
            return answer.ToString();
        }

        private static string Error(XElement header, string code, string text)
        {
            XElement answer = new XElement("HSHData");
            if (header != null)
                answer.Add(new XElement(header));
            answer.Add(new XElement("Error", new XAttribute("Code", code), new XAttribute("Text", text)));
            return answer.ToString();
        }

        /// <summary>
        /// The data carriers of the inquiry's UTID, of its coding when one is named (and asked).
        /// </summary>
        private IEnumerable<XElement> Carriers(XElement inquiry, bool byCoding)
        {
            string utid = (string)inquiry.Attribute("UTID") ?? string.Empty;
            string coding = (string)inquiry.Attribute("Coding") ?? "eachs2cNoCoding";
            return _data.Elements("DataCarrier").Where(dc =>
                (string)dc.Attribute("UTID") == utid
                && (!byCoding || coding == "eachs2cNoCoding" || (string)dc.Attribute("Coding") == coding));
        }

        private static XElement Permissions(XElement inquiry, int option, IEnumerable<XElement> carriers)
        {
            string status = (string)inquiry.Attribute("PermissionStatus") ?? "eacps2ipsNoRestriction";
            XElement answer = new XElement("Inquiry", new XAttribute("Type", "eachs2itCurrentInquiryPermissions"));
            foreach (XElement dc in carriers)
            {
                XElement ticket = new XElement("Ticket", dc.Attribute("Coding"), dc.Attribute("UTID"));
                if ((option & OptSuppressTSProperties) == 0)
                    ticket.Add(dc.Elements("Property").Select(p => new XElement(p)));
                foreach (XElement permission in dc.Elements("Permission"))
                {
                    bool blocked = (bool?)permission.Attribute("Blocked") ?? false;
                    if ((status == "eacps2ipsValid" && blocked) || (status == "eacps2ipsBlocked" && !blocked))
                        continue;
                    XElement p = new XElement("Permission", permission.Attribute("UPId"), new XAttribute("Blocked", blocked));
                    if ((option & OptSuppressPermissionDetails) == 0)
                        p.Add(permission.Attributes().Where(a => a.Name != "UPId" && a.Name != "Blocked"));
                    ticket.Add(p);
                }
                answer.Add(ticket);
            }
            return answer;
        }

        private XElement Transactions(XElement inquiry, int option)
        {
            XElement answer = new XElement("Inquiry", new XAttribute("Type", "eachs2itInquiryTransactions"));
            DateTime from = DateTime.MinValue;
            DateTime to = DateTime.MaxValue;
            if (inquiry.Attribute("From") != null)
                from = (DateTime)inquiry.Attribute("From");
            if (inquiry.Attribute("To") != null)
                to = (DateTime)inquiry.Attribute("To");
            if ((option & OptLimitToLastMonth) != 0 && from < DateTime.Now.AddMonths(-1))
                from = DateTime.Now.AddMonths(-1);
            string upid = (string)inquiry.Attribute("UPId");
            foreach (XElement dc in Carriers(inquiry, true))
            {
                List<XElement> transactions = dc.Elements("Transaction").Where(t =>
                    (DateTime)t.Attribute("Time") >= from && (DateTime)t.Attribute("Time") <= to
                    && (upid == null || (string)t.Attribute("UPId") == upid)
                    && ((option & OptWithErroneous) != 0 || !((bool?)t.Attribute("Erroneous") ?? false))).ToList();
                XElement ticket = new XElement("Ticket", dc.Attribute("Coding"), dc.Attribute("UTID"));
                if ((option & OptJustAmountOfUsedTicket) != 0)
                    ticket.Add(new XElement("UsedTickets", new XAttribute("Count", transactions.Select(t => (string)t.Attribute("UPId")).Distinct().Count())));
                else
                    ticket.Add(transactions.Select(t => new XElement(t)));
                answer.Add(ticket);
            }
            return answer;
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
