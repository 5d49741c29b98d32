/*
 * Exercises the text and XML cash-desk interfaces by calling their private static methods through
 * reflection, using files in a temporary directory. Each test gets its own directory, created in
 * the constructor and removed in Dispose. PriceLists provides one pool product with Adult and
 * Child details, and the generated product lists number them. Order parsing looks products up in
 * the private static _productDictionary. Because that field is static, each test sets it first,
 * either from imported application data or to an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.TicketingApplication;
using TorvoZo.TicketingInterface;
using Xunit;

namespace TorvoZo.Tests.TicketingApplication
{
    // The cash desk's pipe server (029 OposNamedPipeServer with TicketingAutomationLogic) is not in the build yet:
    // these tests follow the interfaces' jobs up to the pipe, from the price lists the cash desk would send.
    public class TicketingApplicationTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so the GUID suffix gives every test a
        /// separate directory.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "i17-" + Guid.NewGuid().ToString("N"));

        public TicketingApplicationTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file a test wrote.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Only non-public static methods are found. For a public or instance method, GetMethod
        /// returns null and the Invoke call throws. Invoke copies out-parameter values back into
        /// args, which the order tests read from index 1.
        /// </summary>
        private static object Call(Type type, string name, params object[] args)
        {
            return type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        /// <summary>
        /// Adult costs 40/44 EUR and Child 20/22 EUR. The product-file assertion expects 22 for
        /// Child, so the second Money value is what appears in that file.
        /// </summary>
        private static IList<PriceList> PriceLists()
        {
            PriceList priceList = new PriceList(new DateTime(2026, 12, 14, 8, 0, 0), "Pool A", new CatalogIdentifier(Guid.NewGuid(), 3, "de"));
            PriceListEntry entry = new PriceListEntry("Pool A", "Day ticket", false, true, false, 1, new List<string> { "Keycard" });
            entry.Details.Add(new PriceListEntryDetails("Adult", new Price(new Money(40.00m, "EUR"), new Money(44.00m, "EUR"), new List<TaxDetail>(), false)));
            entry.Details.Add(new PriceListEntryDetails("Child", new Price(new Money(20.00m, "EUR"), new Money(22.00m, "EUR"), new List<TaxDetail>(), false)));
            priceList.Products.Add(entry);
            return new List<PriceList> { priceList };
        }

        [Fact]
        public void TextInterface_ProductListAndOrderFile()
        {
            string productListFile = Path.Combine(_dir, "products.txt");
            // Returns the product dictionary keyed by product number, with one definition per
            // consumer-category detail, which gives 2 here.
            var products = (Dictionary<uint, ProductDefinition>)Call(typeof(TextInterface), "CreateProductList", new ApplicationTag(), PriceLists(), true, productListFile);

            string[] lines = File.ReadAllLines(productListFile);
            Assert.Equal("Pool;Pool A", lines[1]);
            Assert.StartsWith("Ticket;10000001;Day ticket,Child;EUR;22", lines[3]);
            Assert.Equal(2, products.Count);

            // A later run reads the products back from the catalog file and takes the order file's product numbers from it.
            var applicationData = (ApplicationData)Call(typeof(TextInterface), "ImportApplicationData", Call(typeof(TextInterface), "CreateApplicationDataPath"));
            // Overwrites the private static lookup so that product number 10000001 in the order
            // file resolves to the Child definition.
            typeof(TextInterface).GetField("_productDictionary", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, applicationData.ProductDefinitions);
            string orderFile = Path.Combine(_dir, "order.txt");
            // The fields are tab separated, and the fourth is the product number. A final 1 marks
            // a production line; the second line written later ends in 0.
            File.WriteAllText(orderFile, "1\tT-17\t1\t10000001\t2026-12-14 09:00\t1\t\t\t1\n");
            // Index 1 receives the parsed order through the out parameter.
            object[] args = { orderFile, null };
            Assert.Equal(TextInterfaceReturnCode.OK, Call(typeof(TextInterface), "CreateTicketOrderFromFile", args));
            TicketProductionOrderEntry entry = (TicketProductionOrderEntry)System.Linq.Enumerable.First(((TicketHandlingOrder)args[1]).OrderEntries);
            Assert.Equal("Child", entry.ConsumerCategory);
            Assert.Equal("Keycard", entry.TicketMediaName);

            // A production and a cancelation line in one file are refused.
            File.WriteAllText(orderFile, "1\tT-17\t1\t10000001\t2026-12-14 09:00\t1\t\t\t1\n1\tT-18\t1\t10000000\t2026-12-14 09:00\t1\t\t\t0\n");
            // The args array is reused, so this call overwrites the previous out value.
            Assert.Equal(TextInterfaceReturnCode.ErrorInInputFile, Call(typeof(TextInterface), "CreateTicketOrderFromFile", args));
        }

        [Fact]
        public void TextInterface_PackageSubTicketsGetTheirContacts()
        {
            // A package entry whose two contacts are ordered by SequenceNumber 0 and 1.
            var entry = new TicketProductionOrderEntry("Pool A", "Family", "Adult", 1, "Keycard", null, false, "T-3", true);
            entry.ContactDefinitions.Add(new ContactDefinition("C-1") { SequenceNumber = 0 });
            entry.ContactDefinitions.Add(new ContactDefinition("C-2") { SequenceNumber = 1 });
            var order = new TicketProductionOrder();
            order.AddOrderEntry(entry);
            var result = new TicketProductionResult();
            // The package header result comes first, and the two sub-ticket results follow it. The
            // expected output gives the first sub-ticket C-1 and the second C-2, so contacts are
            // matched to sub-tickets in sequence order.
            result.AddResultEntry(new TicketProductionResultEntry("Pool A", "Family", "Adult", Price.Zero, 0m, 1, false, false, false) { IsPackage = true });
            result.AddResultEntry(new TicketProductionResultEntry("Pool A", "Day ticket", "Adult", Price.Zero, 0m, null, "S-1", 1, true, true));
            result.AddResultEntry(new TicketProductionResultEntry("Pool A", "Pool", "Adult", Price.Zero, 0m, null, "S-2", 1, true, true));
            string outFile = Path.Combine(_dir, "out.txt");
            Call(typeof(TextInterface), "CreateProcessingOutput", outFile, order, result);
            string[] lines = File.ReadAllLines(outFile);
            Assert.EndsWith("\tC-1", lines[1]);
            Assert.EndsWith("\tC-2", lines[2]);
        }

        [Fact]
        public void XmlInterface_PriceListOrderFileAndHistory()
        {
            string priceListFile = Path.Combine(_dir, "prices.xml");
            Call(typeof(XmlInterface), "CreateProductList", new ApplicationTag(), PriceLists(), true, priceListFile);
            string priceList = File.ReadAllText(priceListFile);
            Assert.Contains("Day ticket", priceList);
            Assert.Contains("10000001", priceList);

            var applicationData = (ApplicationData)Call(typeof(XmlInterface), "ImportApplicationData", Call(typeof(XmlInterface), "CreateApplicationDataPath"));
            typeof(XmlInterface).GetField("_productDictionary", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, applicationData.ProductDefinitions);
            string orderFile = Path.Combine(_dir, "order.xml");
            // Quantity 2 on the order entry must come through as the entry's ProductQuantity.
            File.WriteAllText(orderFile, "<ProductionOrder><ProductionOrderEntry Uid=\"10000001\" Quantity=\"2\" TransactionNumber=\"X-17\"/></ProductionOrder>");
            object[] args = { orderFile, null };
            Assert.Equal(XmlInterfaceReturnCode.OK, Call(typeof(XmlInterface), "CreateTicketOrderFromFile", args));
            TicketProductionOrderEntry entry = (TicketProductionOrderEntry)System.Linq.Enumerable.First(((TicketHandlingOrder)args[1]).OrderEntries);
            Assert.Equal("Child", entry.ConsumerCategory);
            Assert.Equal(2, entry.ProductQuantity);

            // The history file keeps each run's order.
            string historyFile = Path.Combine(_dir, "history.xml");
            // The same order content is handled twice. Both runs must remain in the history file,
            // so X-17 appears twice rather than being replaced.
            Call(typeof(XmlInterface), "PerformHistoryFileHandling", historyFile, XmlFormatHelper.GetXmlContent(orderFile), null);
            Call(typeof(XmlInterface), "PerformHistoryFileHandling", historyFile, XmlFormatHelper.GetXmlContent(orderFile), null);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(historyFile), "X-17").Count);
        }

        [Fact]
        public void XmlFormatHelper_ShortProductionAndRepeatedCancelation()
        {
            // A second order entry finds no result left: the result must still be written.
            typeof(XmlInterface).GetField("_productDictionary", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<uint, ProductDefinition>());
            // Two entries share transaction T-1, but only the Adult entry has a result. The Child
            // entry therefore finds nothing left.
            var order = new TicketProductionOrder();
            order.AddOrderEntry(new TicketProductionOrderEntry("Pool A", "Day ticket", "Adult", 1, "Keycard", null, false, "T-1", false));
            order.AddOrderEntry(new TicketProductionOrderEntry("Pool A", "Day ticket", "Child", 1, "Keycard", null, false, "T-1", false));
            var result = new TicketProductionResult();
            result.AddResultEntry(new TicketProductionResultEntry("Pool A", "Day ticket", "Adult", 1, "Production error", true, false));
            var xml = new StringWriter();
            using (var writer = System.Xml.XmlWriter.Create(xml))
                XmlFormatHelper.CreateTicketProductionResult(writer, result, order, new Currency("EUR"));
            // The document must still close every element even though one entry produced nothing.
            Assert.EndsWith("</ProductionResultEntry></ProductionResultEntries></ProductionResult>", xml.ToString());

            // A non-detailed cancelation of 3 units whose results repeat a product before another one.
            var cancel = new TicketCancelationOrder();
            // One non-detailed entry for 3 units. The three results Adult, Adult, Child should
            // group into Adult 2 and Child 1.
            cancel.AddOrderEntry(new TicketCancelationOrderEntry(3));
            var cancelResult = new TicketCancelationResult();
            foreach (string category in new[] { "Adult", "Adult", "Child" })
                cancelResult.AddResultEntry(new TicketCancelationResultEntry("Pool A", "Day ticket", category, "Not found"));
            xml = new StringWriter();
            using (var writer = System.Xml.XmlWriter.Create(xml))
                XmlFormatHelper.CreateTicketCancelationResult(writer, cancelResult, cancel, new Currency("EUR"));
            Assert.Contains("ConsumerCategory=\"Child\" Quantity=\"1\"", xml.ToString());
            // Having a product repeat before a different one must not be reported as an aborted
            // cancelation.
            Assert.DoesNotContain("Cancelation aborted", xml.ToString());
        }

        [Fact]
        public void Main_WithoutCashDesk_ReportsThroughDisplayError()
        {
            // Standard error is redirected so the displayed message can be read. The finally block
            // restores it even when an assertion fails.
            TextWriter error = Console.Error;
            StringWriter displayed = new StringWriter();
            Console.SetError(displayed);
            try
            {
                // The input path names a file in the fresh directory, and with -displayerror the
                // failure text goes to Console.Error. With no cash desk to reach, Main returns the
                // remote-object error code.
                int returnCode = TicketingMain.Main(new[] { "-input", Path.Combine(_dir, "order.xml"), "-output", Path.Combine(_dir, "result.xml"), "-displayerror" });
                Assert.Equal((int)XmlInterfaceReturnCode.ErrorCreatingRemoteObject, returnCode);
                Assert.Contains("Error while creating remote object", displayed.ToString());
            }
            finally
            {
                Console.SetError(error);
            }
        }
    }
}
