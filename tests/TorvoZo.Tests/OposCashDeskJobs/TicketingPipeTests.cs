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
    /// OposNamedPipeServer with TicketingAutomationLogic, at the desk's main window booted against the back-office stand-in
    /// with the simulated coder (<see cref="CashDesk.ShowMainWindow"/>): its own controller takes the orders and brings the
    /// window forward (under Mono through the stand-in of user32's SetForegroundWindow, stubs/User32).
    /// </summary>
    [Collection("BackOffice")]
    public partial class TicketingPipeTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pipe-" + Guid.NewGuid().ToString("N"));
        private readonly BackOfficeFixture _backOffice;
        private VintageOposForm _form;

        public TicketingPipeTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>Runs the test at the main window, shown for it and closed after it on the test's own thread, which handles
        /// the window's messages (xunit may end a test class on another thread).</summary>
        private void AtTheDesk(Action test)
        {
            _form = CashDesk.ShowMainWindow(_backOffice);
            try
            {
                test();
            }
            finally
            {
                CashDesk.CloseMainWindow(_form);
            }
        }

        /// <summary>The interface's Main, failing the test instead of hanging when the pipe gets no answer; the cash
        /// desk's window goes on handling its messages meanwhile, its dialogs answered and written down.</summary>
        private int RunMain(string[] args)
        {
            var dialogs = new System.Collections.Generic.List<string>();
            System.Threading.SynchronizationContext testContext = System.Threading.SynchronizationContext.Current;
            using (CashDesk.CloseDialogsOf(_form, dialogs, dialog => CashDesk.PayAtTheDesk(dialog) || RegisterNoGreenPass(dialog)))
            {
                var run = System.Threading.Tasks.Task.Run(() => TicketingMain.Main(args));
                DateTime end = DateTime.Now.AddMinutes(2);
                while (!run.IsCompleted && DateTime.Now < end)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                // The window's worker took its thread's context when it started.
                System.Threading.SynchronizationContext.SetSynchronizationContext(testContext);
                Assert.True(run.IsCompleted, "the interface got no answer through the pipe");
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                return run.Result;
            }
        }

        /// <summary>A keycard produced, the main window opens its green-pass check-in; the cashier registers none.</summary>
        private static bool RegisterNoGreenPass(System.Windows.Forms.Form dialog)
        {
            if (!(dialog is GreenPassCheckInForm))
                return false;
            dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            return true;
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
            AtTheDesk(() => Assert.NotEmpty(WriteProductList()));
        }

        [Fact]
        public void XmlInterface_PriceList_ListsTheCashDesksProducts()
        {
            AtTheDesk(() => Assert.NotEmpty(WritePriceList()));
        }

        [Fact]
        public void XmlInterface_MalformedInput_ReportedThroughDisplayError()
        {
            AtTheDesk(() =>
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
            });
        }
    }
}
