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
    /// coder. The cash desk's main window (WPF basket) can't open under Mono: <see cref="DeskForm"/> is its base form
    /// with the view interface the window gives the document, <see cref="DeskController"/> does what the window's
    /// controller does for the remote calls, without the window.
    /// </summary>
    [Collection("BackOffice")]
    public class TicketingPipeTests : IDisposable
    {
        private static DeskForm _form;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pipe-" + Guid.NewGuid().ToString("N"));
        private readonly OposNamedPipeServer _server;

        public TicketingPipeTests(BackOfficeFixture backOffice)
        {
            Directory.CreateDirectory(_dir);
            if (_form == null || !SalesServiceManagerController.IsSalesServiceManagerAvailable())
                _form = Boot(backOffice);
            _server = new OposNamedPipeServer(@"Torvozo.Opos.CashDesk.Automation");
            _server.Start();
        }

        public void Dispose()
        {
            _server.Stop();
            Directory.Delete(_dir, true);
        }

        /// <summary>The cash desk's boot as the form's Shown starts it, with the settings that point it at the stand-in.</summary>
        private static DeskForm Boot(BackOfficeFixture backOffice)
        {
            // As the boot test (BootTests) points them: custom URIs at the stand-in, a VALLEY cash desk of RESORT.
            var appSettings = TorvoZo.OposCashDesk.Properties.Settings.Default;
            Func<string, string> uriOf = path => backOffice.Host.UriOf(path).ToString();
            appSettings.UseCustomUris = true;
            appSettings.UsePaymentAndShift = true;
            appSettings.InventoryServiceUri = uriOf("webservice/sc/v16/services/DTAInventoryServiceInterfacePort");
            appSettings.PermissionServiceUri = uriOf("webservice/sc/v16/services/DTAPermissionServiceInterfacePort");
            appSettings.SalesServiceUri = uriOf("webservice/sc/v16/services/DTASalesServiceInterfacePort");
            appSettings.ContactServiceUri = uriOf("webservice/sc/v16/services/DTAContactServiceInterfacePort");
            appSettings.ContactSearchUri = uriOf("webservice/sc/v16/services/DTAContactServiceInterfacePort");
            appSettings.ConfigurationServiceUri = uriOf("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort");
            appSettings.SalesMessageServiceUri = uriOf("webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort");
            appSettings.PaymentShiftServiceUri = uriOf("webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort");

            var settings = new OposClientSettings();
            settings.FirstExec = false;
            settings.AutoLogon = true;
            settings.DeviceType = "CoderSimulator";
            settings.ForceCheckFirmwareUpdate = false;
            settings.ServiceAuthenticationOrganization = "RESORT";
            settings.ServiceAuthenticationClient = "VALLEY";
            settings.ServiceAuthenticationPointOfSale = "CASH1";
            settings.ServiceAuthenticationUser = "cashier";
            settings.ServiceAuthenticationPassword = "@secret";
            settings.UpdateUri = string.Empty;
            settings.ProxyUseIESettings = false;
            settings.ProxyHost = string.Empty;

            var form = new DeskForm(settings);
            CashDeskEngine.Instance.Controller = new DeskController(form);
            SetupBusinessLogicResult result = SalesServiceManagerController.SetupBusinessLogic(form);
            Assert.True(result.IsSuccessful, "boot against the back-office stand-in");
            return form;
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
            Assert.Equal((int)TextInterfaceReturnCode.OK, TicketingMain.Main(new[] { "-pl", productList }));
            string number = ProductNumber(productList);

            string input = Path.Combine(_dir, "order.txt");
            string renamed = Path.Combine(_dir, "order.done");
            string result = Path.Combine(_dir, "result.txt");
            File.WriteAllText(input, "1\tT-17\t1\t" + number + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t1\t\t\t1\n");
            Assert.Equal((int)TextInterfaceReturnCode.OK, TicketingMain.Main(new[] { "-i", input, "-o", result, "-r", renamed, "-pb", "0" }));

            Assert.Contains("T-17", File.ReadAllText(result));
            Assert.True(File.Exists(renamed));
        }

        [Fact]
        public void XmlInterface_OrderFile_ProducesTicketsAndWritesResultAndHistory()
        {
            string priceList = Path.Combine(_dir, "prices.xml");
            Assert.Equal((int)XmlInterfaceReturnCode.OK, TicketingMain.Main(new[] { "-pricelist", priceList }));
            string uid = Regex.Match(File.ReadAllText(priceList), "Uid=\"(\\d+)\"").Groups[1].Value;
            Assert.NotEmpty(uid);

            string input = Path.Combine(_dir, "order.xml");
            string output = Path.Combine(_dir, "result.xml");
            string history = Path.Combine(_dir, "history.xml");
            File.WriteAllText(input, "<ProductionOrder><ProductionOrderEntry Uid=\"" + uid + "\" Quantity=\"1\" TransactionNumber=\"X-17\"/></ProductionOrder>");
            Assert.Equal((int)XmlInterfaceReturnCode.OK, TicketingMain.Main(new[] { "-input", input, "-output", output, "-history", history }));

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
                int returnCode = TicketingMain.Main(new[] { "-input", input, "-output", Path.Combine(_dir, "result.xml"), "-displayerror" });
                Assert.Equal((int)XmlInterfaceReturnCode.ErrorCreatingTicketOrder, returnCode);
                Assert.Contains("Error while creating order data", displayed.ToString());
            }
            finally
            {
                Console.SetError(error);
            }
        }

        /// <summary>The cash desk's base form with the view interface its main window gives the document.</summary>
        private sealed class DeskForm : OposCashDeskBaseForm, IVintageOposView
        {
            public DeskForm(OposClientSettings settings)
                : base(settings)
            {
                _doc.AddView(this);
                InitBackgroundWorkerProduction();
                CreateControl();
            }

            public void UpdateView(UpdateHint hint)
            {
            }
        }

        /// <summary>
        /// What VintageOposCashDeskController does for the remote calls (fill the document's basket, start its
        /// production, report its end), less bringing the window forward.
        /// </summary>
        private sealed class DeskController : ICashDeskController
        {
            private readonly DeskForm _form;

            public DeskController(DeskForm form)
            {
                _form = form;
            }

            public event ApplicationShutdownNotify OnApplicationShutdownNotify { add { } remove { } }
            public event ProductionCompletedNotify OnProductionCompletedNotify;

            public ApplicationState CheckAvailability()
            {
                return CashDeskEngine.Instance.ProduceOrderStateX != null &&
                       CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.PRODUCTION
                    ? ApplicationState.Busy
                    : ApplicationState.Available;
            }

            public bool ActivateShoppingBasket()
            {
                return true;
            }

            public void ClearShoppingBasket()
            {
                _form.Doc.ShoppingBasket = null;
                CashDeskEngine.Instance.ResetOrder();
            }

            public void FillShoppingBasket(Order order, bool isPickup)
            {
                ClearShoppingBasket();
                _form.Doc.ShoppingBasket = order;
            }

            public void FillShoppingBasketRemote(Order order, bool isPickup)
            {
                FillShoppingBasket(order, isPickup);
                CashDeskEngine.Instance.ResetProduceOrderStateX();
            }

            public void ProduceShoppingBasket()
            {
                _form.Doc.StartProduction(false, false);
            }

            public void ProduceShoppingBasketRemote()
            {
                _form.Doc.StartProduction(true, false);
            }

            public void ProductionCompleted(Order order, CashDeskControllerEventArgs.Status status)
            {
                _form.Doc.RemoteProductionMode = false;
                OnProductionCompletedNotify?.Invoke(this, new CashDeskControllerEventArgs(order, status));
            }

            public void StartCancelation()
            {
            }

            public void CancelationCompleted()
            {
            }

            public void BeginFetchPriceList()
            {
            }

            public void EndFetchPriceList()
            {
            }
        }
    }
}
