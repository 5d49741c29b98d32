using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TorvoZo.OposCashDesk;
using TorvoZo.OposCashDesk.TicketingAutomation;
using TorvoZo.Oss.Orders;
using TorvoZo.TicketingApplication;
using TorvoZo.TicketingInterface;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The 071 interfaces from their own Main arguments, through the automation pipe to the cash desk's
    /// OposNamedPipeServer with TicketingAutomationLogic, booted against the back-office stand-in with the simulated
    /// coder (<see cref="CashDesk"/>).
    /// </summary>
    [Collection("BackOffice")]
    public class TicketingPipeTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pipe-" + Guid.NewGuid().ToString("N"));
        private readonly DeskForm _form;

        public TicketingPipeTests(BackOfficeFixture backOffice)
        {
            Directory.CreateDirectory(_dir);
            _form = CashDesk.Boot(backOffice);
        }

        public void Dispose()
        {
            CashDesk.Close(_form);
            Directory.Delete(_dir, true);
        }

        /// <summary>The interface's Main, failing the test instead of hanging when the pipe gets no answer.</summary>
        private static int RunMain(string[] args)
        {
            var run = System.Threading.Tasks.Task.Run(() => TicketingMain.Main(args));
            // The cash desk's window goes on handling its messages meanwhile (the production reports to it).
            DateTime end = DateTime.Now.AddMinutes(2);
            while (!run.IsCompleted && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(run.IsCompleted, "the interface got no answer through the pipe");
            return run.Result;
        }

        private static string ProductNumber(string productListFile)
        {
            // "Ticket;<number>;<product>,<consumer category>;<currency>;<price>"
            return File.ReadAllLines(productListFile).First(l => l.StartsWith("Ticket;")).Split(';')[1];
        }

        [Fact]
        public void TextInterface_PriceListThenOrderFile_ProducesTicketsAndWritesResult()
        {
            string productList = Path.Combine(_dir, "products.txt");
            Assert.Equal((int)TextInterfaceReturnCode.OK, RunMain(new[] { "-pl", productList }));
            string number = ProductNumber(productList);

            string input = Path.Combine(_dir, "order.txt");
            string renamed = Path.Combine(_dir, "order.done");
            string result = Path.Combine(_dir, "result.txt");
            File.WriteAllText(input, "1\tT-17\t1\t" + number + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t1\t\t\t1\n");
            Assert.Equal((int)TextInterfaceReturnCode.OK, RunMain(new[] { "-i", input, "-o", result, "-r", renamed, "-pb", "0" }));

            Assert.Contains("T-17", File.ReadAllText(result));
            Assert.True(File.Exists(renamed));
        }

        [Fact]
        public void XmlInterface_OrderFile_ProducesTicketsAndWritesResultAndHistory()
        {
            string priceList = Path.Combine(_dir, "prices.xml");
            Assert.Equal((int)XmlInterfaceReturnCode.OK, RunMain(new[] { "-pricelist", priceList }));
            string uid = Regex.Match(File.ReadAllText(priceList), "Uid=\"(\\d+)\"").Groups[1].Value;
            Assert.NotEmpty(uid);

            string input = Path.Combine(_dir, "order.xml");
            string output = Path.Combine(_dir, "result.xml");
            string history = Path.Combine(_dir, "history.xml");
            File.WriteAllText(input, "<ProductionOrder><ProductionOrderEntry Uid=\"" + uid + "\" Quantity=\"1\" TransactionNumber=\"X-17\"/></ProductionOrder>");
            Assert.Equal((int)XmlInterfaceReturnCode.OK, RunMain(new[] { "-input", input, "-output", output, "-history", history }));

            Assert.Contains("X-17", File.ReadAllText(output));
            Assert.Contains("X-17", File.ReadAllText(history));
        }

        [Fact]
        public void XmlInterface_MalformedInput_ReportedThroughDisplayError()
        {
            string input = Path.Combine(_dir, "bad.xml");
            File.WriteAllText(input, "<ProductionOrder><ProductionOrderEntry Uid=");
            TextWriter error = Console.Error;
            var displayed = new StringWriter();
            Console.SetError(displayed);
            try
            {
                int returnCode = RunMain(new[] { "-input", input, "-output", Path.Combine(_dir, "result.xml"), "-displayerror" });
                Assert.Equal((int)XmlInterfaceReturnCode.ErrorCreatingTicketOrder, returnCode);
                Assert.Contains("Error while creating order data", displayed.ToString());
            }
            finally
            {
                Console.SetError(error);
            }
        }
    }
}
