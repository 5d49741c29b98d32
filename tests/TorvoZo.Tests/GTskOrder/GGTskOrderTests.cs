/*
 * Runs the order queue task GGTskOrder, found by reflection, against seeded databases. LayOut
 * writes the task's ini plus the company, catalogue, partner, contract, published ticket and
 * contact. AddWaitingOrder queues one web order, and InitAndTick runs Init and one timer tick
 * synchronously. Rows flattens chosen columns into pipe-joined strings for the checks. A failing
 * order must mail an alert and set the task's exit flag, which the last test captures with the
 * small SMTP server in Serve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using GBasic;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.GTskOrder
{
    [Collection("G7")]
    public class GGTskOrderTests
    {
        private readonly G7Install _g7;

        public GGTskOrderTests(G7Install g7)
        {
            _g7 = g7;
        }

        /// <summary>
        /// The type is looked up by name in the assembly of frmGTskOrder, which finds it even if it
        /// is not public.
        /// </summary>
        private static readonly Type TaskType = typeof(global::GTskOrder.frmGTskOrder).Assembly.GetType("GTskOrder.GGTskOrder");

        /// <summary>
        /// The company (mail server on the given port), the catalogue and the web shop's partner,
        /// contract and published ticket; no order waits.
        /// </summary>
        private void LayOut(int smtpPort)
        {
            // The task reads its timer interval and the ToList recipient from this file. The alert
            // test expects the mail to go to that recipient.
            File.WriteAllText(Path.Combine(_g7.Folder, "Ini", "GTSKOrder.ini"), "[Config]\r\nTimer=20000\r\nToList=ops@ski21.test\r\n");
            GMDB gdata = _g7.Connect("gdata");
            gdata.Execute("DELETE FROM Company WHERE Code = 'T19'");
            // The mail server port comes from the parameter, so the alert test can point the
            // company at its own listener.
            gdata.Execute("INSERT INTO Company (Code, Name, Mail, MailServerName, MailServerPort) VALUES ('T19', 'Ski Area 21', 'office@ski21.test', '127.0.0.1', @p0)", smtpPort);
            gdata.Execute("DELETE FROM CConfig WHERE CompanyCode = 'T19'");
            // OSourceForQueue 'WEB' is the source the first test later expects in
            // ClientOrder.OrderSource_ListCode.
            gdata.Execute("INSERT INTO CConfig (CompanyCode, OSourceForQueue, CardQuantity) VALUES ('T19', 'WEB', 1)");
            gdata.Execute("DELETE FROM PriceGroup WHERE CompanyCode = 'T19' AND Code = 'PG21'");
            gdata.Execute("INSERT INTO PriceGroup (CompanyCode, Code, Label) VALUES ('T19', 'PG21', 'Adult web')");
            gdata.Execute("DELETE FROM Ticket WHERE CompanyCode = 'T19' AND Code = 'DAY21'");
            // The ticket's TaxCode links to the Tax row below, and its rate 7.7 is the TaxRate
            // expected on SOOrder.
            gdata.Execute("INSERT INTO Ticket (CompanyCode, Code, Label, Tax_CompanyCode, TaxCode) VALUES ('T19', 'DAY21', 'Day pass', 'T19', 'VAT21')");
            gdata.Execute("DELETE FROM TicketInPG WHERE Ticket_CompanyCode = 'T19' AND Ticket_Code = 'DAY21'");
            gdata.Execute("INSERT INTO TicketInPG (PriceGroup_CompanyCode, PriceGroup_Code, Ticket_CompanyCode, Ticket_Code, ValidityDays) VALUES ('T19', 'PG21', 'T19', 'DAY21', 1)");
            gdata.Execute("DELETE FROM Tax WHERE CompanyCode = 'T19' AND Code = 'VAT21'");
            gdata.Execute("INSERT INTO Tax (CompanyCode, Code, StartDate, Rate) VALUES ('T19', 'VAT21', '2000-01-01', 7.7)");
            // Orders from an earlier run are cleared by code prefix, since every expected order
            // code starts with CD21.
            gdata.Execute("DELETE FROM SMIOrder WHERE Order_Code LIKE 'CD21%'");
            gdata.Execute("DELETE FROM SOOrder WHERE Order_Code LIKE 'CD21%'");
            gdata.Execute("DELETE FROM ClientOrder WHERE Code LIKE 'CD21%'");
            // Clients from earlier runs start with W2 and are cleared so the client check sees
            // only this run's client.
            gdata.Execute("DELETE FROM Client WHERE CompanyCode = 'T19' AND Code LIKE 'W2%'");
            gdata.Disconnect();

            GMDB gdta = _g7.Connect("gdta");
            // Child rows go before the order rows they refer to.
            foreach (string table in new[] { "TicketItem", "OrderItem", "OrderAttribute" })
                gdta.Execute("DELETE FROM " + table + " WHERE Order_InternalRef LIKE 'T21-%'");
            gdta.Execute("DELETE FROM \"order\" WHERE InternalRef LIKE 'T21-%'");
            // only this test's orders wait
            gdta.Execute("DELETE FROM OrderAttribute WHERE AKey = 'WAITING_QUEUE'");
            gdta.Execute("DELETE FROM Partner WHERE CompanyCode = 'T19' AND Code = 'WEB21'");
            // WEB21 is the partner the orders use, and its cash desk code CD21 begins the order
            // codes checked later.
            gdta.Execute("INSERT INTO Partner (CompanyCode, Code, CashDeskCode, UserCode) VALUES ('T19', 'WEB21', 'CD21', 'U21')");
            gdta.Execute("DELETE FROM Contract WHERE CompanyCode = 'T19' AND Code = 'C21'");
            gdta.Execute("INSERT INTO Contract (CompanyCode, Code, CashDeskModelCode) VALUES ('T19', 'C21', 'M21')");
            gdta.Execute("DELETE FROM PartnerContract WHERE Partner_Code = 'WEB21'");
            gdta.Execute("INSERT INTO PartnerContract (Partner_CompanyCode, Partner_Code, Contract_CompanyCode, Contract_Code) VALUES ('T19', 'WEB21', 'T19', 'C21')");
            gdta.Execute("DELETE FROM PublishedTicket WHERE CompanyCode = 'T19' AND InternalRef = 'PT21'");
            // The published ticket ties the product, consumer and price category IDs used by the
            // order item to price group PG21 and ticket DAY21.
            gdta.Execute("INSERT INTO PublishedTicket (CompanyCode, InternalRef, Partner_CompanyCode, Partner_Code, Contract_CompanyCode, Contract_Code, ProductID, ConsumerCategoryID, PriceCategoryID, PriceGroupCompanyCode, PriceGroupCode, TicketCompanyCode, TicketCode) " +
                "VALUES ('T19', 'PT21', 'T19', 'WEB21', 'T19', 'C21', 'T19-DAY21', 'ADULT', 'T19-PG21', 'T19', 'PG21', 'T19', 'DAY21')");
            gdta.Execute("DELETE FROM Address WHERE Contact_ContactID = 'W2-ANNA'");
            gdta.Execute("DELETE FROM Contact WHERE ContactID = 'W2-ANNA'");
            // Photo gets a short byte array so the contact has a non-null photo. Gender 1 is
            // expected back as Sex F on the client.
            gdta.Execute("INSERT INTO Contact (CompanyCode, ContactID, ContactType, FirstName, LastName, Gender, EMail, Photo) VALUES ('T19', 'W2-ANNA', 'B2C', 'Anna', 'Muster', 1, 'anna@example.test', @p0)", new byte[] { 0x89, 0x50, 0x4E, 0x47 });
            gdta.Execute("INSERT INTO Address (Contact_CompanyCode, Contact_ContactID, AddressNumber, FirstAddress, PostalCode, City, Country) VALUES ('T19', 'W2-ANNA', 1, 'Dorfstrasse 1', '3920', 'Zermatt', 'CH')");
            gdta.Disconnect();
        }

        /// <summary>
        /// A web order of one day pass for the contact, waiting in the queue.
        /// </summary>
        private void AddWaitingOrder(string internalRef, string partnerCode)
        {
            GMDB gdta = _g7.Connect("gdta");
            gdta.Execute("INSERT INTO \"order\" (InternalRef, Partner_CompanyCode, Partner_Code, Contract_CompanyCode, Contract_Code, Contact_CompanyCode, Contact_ContactID, ConfirmationNumber, OrderDate, InsertDate) " +
                "VALUES (@p0, 'T19', @p1, 'T19', 'C21', 'T19', 'W2-ANNA', @p2, @p3, @p3)", internalRef, partnerCode, "CONF-" + internalRef, DateTime.Today);
            gdta.Execute("INSERT INTO OrderAttribute (Order_InternalRef, AKey) VALUES (@p0, 'WAITING_QUEUE')", internalRef);
            // The item starts three days ahead and is one pass at 52.5, the amount checked on
            // ClientOrder and SOOrder.
            gdta.Execute("INSERT INTO OrderItem (Order_InternalRef, OrderItemID, Contact_CompanyCode, Contact_ContactID, ProductID, ConsumerCategoryID, PriceCategoryID, ValidityStartDate, TicketPrice, Quantity) " +
                "VALUES (@p0, '1', 'T19', 'W2-ANNA', 'T19-DAY21', 'ADULT', 'T19-PG21', @p1, 52.5, 1)", internalRef, DateTime.Today.AddDays(3));
            gdta.Execute("INSERT INTO TicketItem (Order_InternalRef, OrderItemID, TicketItemID, Contact_CompanyCode, Contact_ContactID, TicketNumber, Identification, IdentificationType) " +
                "VALUES (@p0, '1', '1', 'T19', 'W2-ANNA', 1, '1234567890', 1)", internalRef);
            gdta.Disconnect();
        }

        /// <summary>
        /// The task as its Main starts it, then one tick of its timer.
        /// </summary>
        private static object InitAndTick()
        {
            // The second argument lets Activator use a non-public constructor.
            object task = Activator.CreateInstance(TaskType, true);
            Assert.True((bool)TaskType.GetMethod("Init").Invoke(task, null), new GBGlobal().GB.Error.ToString());
            // The private timer handler is called directly with a null sender, so exactly one tick
            // runs on the test thread.
            TaskType.GetMethod("MyTimer_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(task, new object[] { null, EventArgs.Empty });
            return task;
        }

        private static bool ExitRequested(object task)
        {
            // Reads the task's private exit flag; true means the task decided to stop.
            return (bool)TaskType.GetField("bExitApp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(task);
        }

        private List<string> Rows(string database, string columns, string from)
        {
            // The from argument carries the table name and any WHERE clause.
            string sql = "SELECT " + columns + " FROM " + from;
            GMDB db = _g7.Connect(database);
            GMDBResultSet rs = null;
            int count = 0;
            List<string> rows = new List<string>();
            Assert.True(db.ExecuteQueryWithResult(sql, ref rs, ref count), new GBGlobal().GB.Error.ToString());
            while (!rs.EOF)
            {
                StringBuilder row = new StringBuilder();
                // Names are split on commas and trimmed, so columns must be a plain
                // comma-separated list of names.
                string[] names = columns.Split(',');
                for (int i = 0; i < names.Length; i++)
                    row.Append(i > 0 ? "|" : string.Empty).Append(Convert.ToString(rs.get_rdoColumns(names[i].Trim()).Value, System.Globalization.CultureInfo.InvariantCulture));
                rows.Add(row.ToString());
                rs.MoveNext();
            }
            rs.Close();
            db.Disconnect();
            return rows;
        }

        [Fact]
        public void AWaitingWebOrderBecomesABackOfficeOrderWithItsCustomer()
        {
            // No listener is started here, because this order is expected to go through.
            LayOut(25);
            AddWaitingOrder("T21-1", "WEB21");

            object task = InitAndTick();
            // The exit flag must stay false. If it does not, the GB error text shows why.
            Assert.False(ExitRequested(task), new GBGlobal().GB.Error.ToString());

            Assert.Equal(new[] { "W20000001|Muster|Anna|F|3920|Zermatt" }, Rows("gdata", "Code, Name, SurName, Sex, PostCode, Town", "Client WHERE CompanyCode = 'T19' AND Code LIKE 'W2%'"));
            // The order code begins with the partner's cash desk code CD21. TotalAmount is the
            // single pass: 1 × 52.5 = 52.5.
            Assert.Equal(new[] { "CD21000000000001|W20000001|CONF-T21-1|WEB|52.5" }, Rows("gdata", "Code, Client_Code, ExternalRef, OrderSource_ListCode, TotalAmount", "ClientOrder WHERE Code LIKE 'CD21%'"));
            Assert.Equal(new[] { "CD21000000000001|DAY21|PG21|52.5|7.7|1" }, Rows("gdata", "Order_Code, TicketCode, PriceGroupCode, TicketPrice, TaxRate, Quantity", "SOOrder WHERE Order_Code LIKE 'CD21%'"));
            // taken out of the queue
            Assert.Empty(Rows("gdta", "InternalRef", "\"order\" WHERE InternalRef = 'T21-1' AND AccountingDate = '1900-01-01'"));
        }

        [Fact]
        public void AGroupedItemForTwoContactsGivesOneLinePerTicket()
        {
            LayOut(25);
            AddWaitingOrder("T21-3", "WEB21");
            GMDB gdta = _g7.Connect("gdta");
            gdta.Execute("DELETE FROM Address WHERE Contact_ContactID = 'W2-BEN'");
            gdta.Execute("DELETE FROM Contact WHERE ContactID = 'W2-BEN'");
            gdta.Execute("INSERT INTO Contact (CompanyCode, ContactID, ContactType, FirstName, LastName, Gender, EMail) VALUES ('T19', 'W2-BEN', 'B2C', 'Ben', 'Muster', 0, 'ben@example.test')");
            gdta.Execute("INSERT INTO Address (Contact_CompanyCode, Contact_ContactID, AddressNumber, FirstAddress, PostalCode, City, Country) VALUES ('T19', 'W2-BEN', 1, 'Dorfstrasse 1', '3920', 'Zermatt', 'CH')");
            // three day passes on one line: the first for Anna, two for Ben
            gdta.Execute("UPDATE OrderItem SET Quantity = 3 WHERE Order_InternalRef = 'T21-3'");
            for (int n = 2; n <= 3; n++)
                gdta.Execute("INSERT INTO TicketItem (Order_InternalRef, OrderItemID, TicketItemID, Contact_CompanyCode, Contact_ContactID, TicketNumber, Identification, IdentificationType) " +
                    "VALUES ('T21-3', '1', @p0, 'T19', 'W2-BEN', @p1, @p2, 1)", n.ToString(), n, "123456789" + n);
            gdta.Disconnect();

            object task = InitAndTick();
            Assert.False(ExitRequested(task), new GBGlobal().GB.Error.ToString());

            Assert.Equal(new[] { "DAY21|1", "DAY21|1", "DAY21|1" }, Rows("gdata", "TicketCode, Quantity", "SOOrder WHERE Order_Code LIKE 'CD21%'"));
            Assert.Empty(Rows("gdta", "InternalRef", "\"order\" WHERE InternalRef = 'T21-3' AND AccountingDate = '1900-01-01'"));
        }

        [Fact]
        public void AnOrderThatFailsSendsTheAlertMailAndStopsTheTask()
        {
            // Port 0 asks the system for a free port, and the actual port is read back for LayOut.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            List<string> received = new List<string>();
            // The server runs on a background thread so a stuck read cannot keep the test process
            // alive.
            Thread smtp = new Thread(() => Serve(listener, received)) { IsBackground = true };
            smtp.Start();
            LayOut(((IPEndPoint)listener.LocalEndpoint).Port);
            // a partner the internet sales do not know
            AddWaitingOrder("T21-2", "NOSUCH");

            object task = InitAndTick();
            // Waits up to ten seconds for Serve to finish, either on QUIT or on a closed
            // connection.
            Assert.True(smtp.Join(10000));
            listener.Stop();

            Assert.True(ExitRequested(task));
            Assert.Contains("RCPT TO:<ops@ski21.test>", received);
            Assert.Contains("Subject: Ski Area 21 : Erreur sur tache de gestion des commandes en file d'attente", received);
            // the body (base64): date, company, task, then the error
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(received.GetRange(received.IndexOf(string.Empty) + 1, received.Count - received.IndexOf(string.Empty) - 2))));
            Assert.EndsWith("Ski Area 21\r\nTache de gestion des commandes\r\nPartenaire non trouvé : T19 NOSUCH", body);
            // still waiting
            Assert.Single(Rows("gdta", "InternalRef", "\"order\" WHERE InternalRef = 'T21-2' AND AccountingDate = '1900-01-01'"));
        }

        /// <summary>
        /// A bare SMTP server for one mail: records the commands and the message lines.
        /// </summary>
        private static void Serve(TcpListener listener, List<string> received)
        {
            // Serves a single connection and records every line in arrival order.
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                // Each read gives up after ten seconds instead of waiting forever on a silent
                // client.
                client.ReceiveTimeout = 10000;
                writer.WriteLine("220 localhost ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    received.Add(line);
                    string command = line.ToUpperInvariant();
                    // After DATA, every line up to the lone dot is stored as message text; the dot
                    // itself is not.
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go ahead");
                        while ((line = reader.ReadLine()) != null && line != ".")
                            received.Add(line);
                        writer.WriteLine("250 queued");
                    }
                    else if (command.StartsWith("QUIT"))
                    {
                        // QUIT ends the session and the thread, which lets the test's Join return.
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else
                    {
                        // Every other command, such as EHLO, MAIL FROM or RCPT TO, is simply
                        // accepted.
                        writer.WriteLine("250 ok");
                    }
                }
            }
        }
    }
}
