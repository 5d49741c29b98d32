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
    public partial class TicketingPipeTests : IDisposable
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

        /// <summary>The interface's Main, failing the test instead of hanging when the pipe gets no answer; the cash
        /// desk's window goes on handling its messages meanwhile, its dialogs answered and written down.</summary>
        private int RunMain(string[] args)
        {
            var dialogs = new System.Collections.Generic.List<string>();
            using (CashDesk.CloseDialogsOf(_form, dialogs, CashDesk.PayAtTheDesk))
            {
                var run = System.Threading.Tasks.Task.Run(() => TicketingMain.Main(args));
                DateTime end = DateTime.Now.AddMinutes(2);
                while (!run.IsCompleted && DateTime.Now < end)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.True(run.IsCompleted, "the interface got no answer through the pipe");
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                return run.Result;
            }
        }

        /// <summary>The text interface's product list (-pl), through the pipe; the number of its first ticket product.</summary>
        private string WriteProductList()
        {
            string productList = Path.Combine(_dir, "products.txt");
            Assert.Equal((int)TextInterfaceReturnCode.OK, RunMain(new[] { "-pl", productList }));
            // "Ticket;<number>;<product>,<consumer category>;<currency>;<price>"
            return File.ReadAllLines(productList).First(l => l.StartsWith("Ticket;")).Split(';')[1];
        }

        /// <summary>The XML interface's price list (-pricelist), through the pipe; the Uid of its first entry (of the product named).</summary>
        private string WritePriceList(string productName = null)
        {
            string priceList = Path.Combine(_dir, "prices.xml");
            Assert.Equal((int)XmlInterfaceReturnCode.OK, RunMain(new[] { "-pricelist", priceList }));
            return Regex.Match(File.ReadAllText(priceList), (productName == null ? "" : "Name=\"" + productName + "\".*?") + "Uid=\"(\\d+)\"").Groups[1].Value;
        }

        [Fact]
        public void TextInterface_ProductList_ListsTheCashDesksTicketProducts()
        {
            Assert.NotEmpty(WriteProductList());
        }

        [Fact]
        public void XmlInterface_PriceList_ListsTheCashDesksProducts()
        {
            Assert.NotEmpty(WritePriceList());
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
