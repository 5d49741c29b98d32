using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.TicketingInterface;
using TorvoZo.Tests.BackOffice;
using AppSettings = TorvoZo.OposCashDesk.Properties.Settings;
using Timer = System.Windows.Forms.Timer;

namespace System.Runtime.CompilerServices
{
    /// <summary>Known to the compiler by name; .NET Framework 4.8 doesn't declare it.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The cash desk as its main window joins it, for the job tests: the settings that point it at the back-office
    /// stand-in with the simulated coder, its base form with the view interface the window gives the document
    /// (<see cref="DeskForm"/>), and what the window's controller does for the remote calls (<see cref="DeskController"/>).
    /// The main window itself (<see cref="VintageOposForm"/>) opens on the stand-ins for its WPF basket (a sale: <see cref="OrderPanelTests"/>).
    /// </summary>
    internal static class CashDesk
    {
        /// <summary>
        /// The program's own setting: under Mono no control installs a WinForms synchronization context on the thread that
        /// creates it (the cash desk also creates its wait form on pool threads, which xunit then reuses with no message loop).
        /// A Windows host always runs under a named culture (the cash desk takes its language from it, on any thread).
        /// </summary>
        [ModuleInitializer]
        internal static void AsOnAWindowsHost()
        {
            Program.UseNoWindowContextUnderMono();
            if (string.IsNullOrEmpty(CultureInfo.CurrentCulture.IetfLanguageTag))
                CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
        }

        /// <summary>The app settings: custom URIs on, each service under the given base (the contact search and the contract
        /// service where given).</summary>
        public static void PointSettingsAt(Func<string, string> uriOf, string contactSearchUri = null, string contractServiceUri = null)
        {
            AppSettings s = AppSettings.Default;
            s.UseCustomUris = true;
            s.UsePaymentAndShift = true;
            s.InventoryServiceUri = uriOf("webservice/sc/v16/services/DTAInventoryServiceInterfacePort");
            s.PermissionServiceUri = uriOf("webservice/sc/v16/services/DTAPermissionServiceInterfacePort");
            s.SalesServiceUri = uriOf("webservice/sc/v16/services/DTASalesServiceInterfacePort");
            s.ContactServiceUri = uriOf("webservice/sc/v16/services/DTAContactServiceInterfacePort");
            s.ContactSearchUri = contactSearchUri ?? uriOf(TorvoZo.Stubs.BackOffice.ContactSearchService.ServicePath);
            s.ContractServiceUri = contractServiceUri ?? uriOf(TorvoZo.Stubs.BackOffice.ContractService.ServicePath);
            s.ConfigurationServiceUri = uriOf("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort");
            s.SalesMessageServiceUri = uriOf("webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort");
            s.PaymentShiftServiceUri = uriOf("webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort");
        }

        /// <summary>The user settings of a cash desk of the stand-in's VALLEY channel (organization RESORT), logging on by itself;
        /// the update service location beside the back office.</summary>
        public static OposClientSettings CreateClientSettings(string updateUri, string password = "@secret")
        {
            var settings = new OposClientSettings();
            settings.FirstExec = false;
            settings.AutoLogon = true;
            settings.DeviceType = "CoderSimulator";
            settings.ForceCheckFirmwareUpdate = false;
            settings.ServiceAuthenticationOrganization = "RESORT";
            settings.ServiceAuthenticationClient = "VALLEY";
            settings.ServiceAuthenticationPointOfSale = "CASH1";
            settings.ServiceAuthenticationUser = "cashier";
            settings.ServiceAuthenticationPassword = password;
            settings.UpdateUri = updateUri;
            settings.ProxyUseIESettings = false;
            settings.ProxyHost = string.Empty;
            // Service timeouts are milliseconds (ServiceDescriptor.Timeout).
            settings.WebServiceTimeout = 30000;
            return settings;
        }

        /// <summary>The base form of a cash desk pointed at the stand-in, its handle made (the coder's events are marshalled to it).</summary>
        public static DeskForm CreateForm(BackOfficeFixture backOffice, string password = "@secret")
        {
            // Some tests set the invariant culture on their thread.
            AsOnAWindowsHost();
            PointSettingsAt(path => backOffice.Host.UriOf(path).ToString(), backOffice.ContactSearch.Address.ToString(), backOffice.Contracts.Address.ToString());
            var form = new DeskForm(CreateClientSettings(backOffice.Host.UriOf("update/").ToString(), password));
            form.StartAsShown();
            return form;
        }

        /// <summary>A cash desk booted against the stand-in as its window's Shown boots it.</summary>
        public static DeskForm Boot(BackOfficeFixture backOffice)
        {
            DeskForm form = CreateForm(backOffice);
            var dialogs = new List<string>();
            try
            {
                using (CloseDialogsOf(form, dialogs))
                    Xunit.Assert.True(SalesServiceManagerController.SetupBusinessLogic(form).IsSuccessful, string.Join(" | ", dialogs));
            }
            catch
            {
                Close(form);
                throw;
            }
            // As the window's Boot hands the business logic to the document.
            form.Doc.SalesServiceManager = SalesServiceManagerController.SalesServiceManager;
            return form;
        }

        /// <summary>Closes the window as the user does (its FormClosed closes the shift, the pipe and the business logic),
        /// then puts the settings back.</summary>
        public static void Close(DeskForm form)
        {
            // Never shown (its base Shown waits for the Edge runtime), the window gets no close message: closing raises it.
            Close(form, form.ClientSettings, form.RaiseFormClosed);
        }

        /// <summary>Closes the window (<paramref name="close"/>: as the user does) and ends its program as
        /// <see cref="Close(DeskForm)"/> does.</summary>
        public static void Close(OposCashDeskBaseForm form, OposClientSettings settings, Action close)
        {
            // The window hears every sales service call (its wait forms) for the life of the program, which here
            // goes on with other cash desks.
            foreach (string name in new[] { "OnWebServiceRequest", "OnWebServiceResponse" })
            {
                EventInfo serviceEvent = typeof(SalesServiceManager).GetEvent(name);
                var handlers = (Delegate)typeof(SalesServiceManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                foreach (Delegate handler in handlers?.GetInvocationList() ?? new Delegate[0])
                    if (handler.Target == form)
                        serviceEvent.RemoveEventHandler(null, handler);
            }
            try
            {
                close();
            }
            finally
            {
                form.Dispose();
                // Its document hears the cash desk engine (the remote calls' productions) for the life of the program.
                foreach (Guid id in new List<Guid>(CashDeskEngine.Instance.Observers.Keys))
                {
                    object observer = CashDeskEngine.Instance.Observers[id];
                    if (observer.GetType().GetField("_vintageOposDoc", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(observer) == form.Doc)
                        CashDeskEngine.Instance.RemoveObserver(id);
                }
                SalesServiceManagerController.ResetSalesServiceManager();
                // The program ends with its window; the next desk of the test process starts without a shift.
                typeof(SalesServiceManagerController).GetField("_shift", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                settings.Reset();
                AppSettings.Default.Reload();
            }
        }

        /// <summary>The main window shown as the program shows it, booted against the stand-in by its Shown (the automation pipe,
        /// the desk's own controller, <see cref="VintageOposCashDeskController"/>, and the boot); its worker's reports run on its
        /// thread (<see cref="WindowContext"/>).</summary>
        public static VintageOposForm ShowMainWindow(BackOfficeFixture backOffice)
        {
            AsOnAWindowsHost();
            PointSettingsAt(path => backOffice.Host.UriOf(path).ToString(), backOffice.ContactSearch.Address.ToString(), backOffice.Contracts.Address.ToString());
            var window = new VintageOposForm(CreateClientSettings(backOffice.Host.UriOf("update/").ToString()));
            // The base form's Shown starts the Edge runtime of its receipt view, which isn't here (no WebView2 loader).
            window.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), window,
                typeof(OposCashDeskBaseForm).GetMethod("OposCashDeskBaseForm_Shown", BindingFlags.Instance | BindingFlags.NonPublic));
            var dialogs = new List<string>();
            try
            {
                using (CloseDialogsOf(window, dialogs))
                    window.Show();
                Xunit.Assert.True(window.Doc.SalesServiceManager != null, string.Join(" | ", dialogs));
            }
            catch
            {
                CloseMainWindow(window);
                throw;
            }
            window.Doc.AddView(new WindowContext(window));
            return window;
        }

        /// <summary>
        /// A sale at the main window shown and booted as the program's start leaves it (<see cref="ShowMainWindow"/>, under the
        /// window thread's context): <paramref name="pick"/> fills the order panel as the cashier does (no dialog opening), Buy is
        /// run to its end (<see cref="RunToItsEnd"/>) and <paramref name="check"/> looks at the order sold; then the window closes.
        /// </summary>
        public static void SellAtTheMainWindow(BackOfficeFixture backOffice, Action<VintageOposForm> pick, Action<Order> check)
        {
            SellAtTheMainWindow(backOffice, pick, null, (window, sold, dialogs) => check(sold));
        }

        /// <summary>The sale, Buy's dialogs that <paramref name="answer"/> knows answered; <paramref name="check"/> also sees the
        /// window and the dialogs seen.</summary>
        public static void SellAtTheMainWindow(BackOfficeFixture backOffice, Action<VintageOposForm> pick, Func<Form, bool> answer,
            Action<VintageOposForm, Order, List<string>> check)
        {
            InstallReceiptTemplate("Receipt.xsl");
            var dialogs = new List<string>();
            var completions = new List<CashDeskControllerEventArgs>();
            SynchronizationContext testContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new Program.WindowThreadContext());
            VintageOposForm window = ShowMainWindow(backOffice);
            try
            {
                CashDeskEngine.Instance.Controller.OnProductionCompletedNotify += (sender, e) => completions.Add(e);
                using (CloseDialogsOf(window, dialogs))
                    pick(window);
                Xunit.Assert.Empty(dialogs);
                check(window, RunToItsEnd(window, dialogs, completions, () => OrderPanelTests.Click(window, "buttonBuy"), answer).OrderX, dialogs);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
                CloseMainWindow(window);
            }
        }

        /// <summary>Closes the main window as the cashier does (the shutdown confirmed) and ends its program as
        /// <see cref="Close(DeskForm)"/> does.</summary>
        public static void CloseMainWindow(VintageOposForm window)
        {
            Close(window, window.ClientSettings, () =>
            {
                using (CloseDialogsOf(window, new List<string>(), ConfirmShutdown))
                    window.Close();
            });
        }

        /// <summary>The cashier confirms closing the desk.</summary>
        private static bool ConfirmShutdown(Form dialog)
        {
            if (dialog.Text != TorvoZo.OposCashDesk.Properties.Resources.ShutdownDlg_Header)
                return false;
            dialog.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Closes each modal window opened while it runs (message boxes, error dialogs) and writes down its type and texts.
        /// </summary>
        /// <param name="answer">Answers the dialogs it knows as the cashier does (on the dialog's own thread) and says so.</param>
        public static IDisposable CloseDialogsOf(Form mainForm, List<string> dialogs, Func<Form, bool> answer = null)
        {
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    open.Add(form);
                foreach (Form form in open)
                {
                    if (form == mainForm || !form.Modal || answered.Contains(form))
                        continue;
                    if (answer != null && answer(form))
                    {
                        answered.Add(form);
                        continue;
                    }
                    dialogs.Add(form.GetType().Name + ": " + TextsOf(form));
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>The cashier takes the payment of an order the desk produced or reserved: the payment dialog's first payment type, applied.</summary>
        public static bool PayAtTheDesk(Form dialog)
        {
            if (!(dialog is TorvoZo.ApplicationBase.PaymentShiftGui.PaymentForm2))
                return false;
            var apply = (Button)dialog.Controls.Find("buttonApply", true)[0];
            dialog.BeginInvoke(new Action(apply.PerformClick));
            return true;
        }

        /// <summary>
        /// A receipt's template the desk takes from the machine's common application data folder (under Mono
        /// /usr/share/Torvozo/OposCashDesk, shared by every run on the machine), else from beside the program (here the test
        /// host, where it isn't): without it printing the receipt throws (in a worker's completion, which the window's invoke
        /// swallows, so the end never comes). It is put there as a desk's installation has it and left there: taken away
        /// again, it would be missing from another run's production under way.
        /// </summary>
        public static void InstallReceiptTemplate(string fileName)
        {
            string folder = System.IO.Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), "Receipt");
            string template = System.IO.Path.Combine(folder, fileName);
            if (System.IO.File.Exists(template))
                return;
            System.IO.Directory.CreateDirectory(folder);
            // Moved in whole, as another run may read it meanwhile.
            string part = template + "." + Guid.NewGuid().ToString("N");
            System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(typeof(CashDesk).Assembly.CodeBase).LocalPath), "Receipt", fileName), part);
            try
            {
                System.IO.File.Move(part, template);
            }
            catch (System.IO.IOException)
            {
                // Another run put it there first.
                System.IO.File.Delete(part);
            }
        }

        /// <summary>Starts the desk's worker as the window does and pumps the window until the controller hears its end,
        /// the cashier taking the shift payment (and answering the dialogs <paramref name="answer"/> knows); the end, done
        /// unless <paramref name="expected"/> says otherwise.</summary>
        public static CashDeskControllerEventArgs RunToItsEnd(Form form, List<string> dialogs, List<CashDeskControllerEventArgs> completions, Action start,
            Func<Form, bool> answer = null, CashDeskControllerEventArgs.Status expected = CashDeskControllerEventArgs.Status.ProductionDone)
        {
            SynchronizationContext testContext = SynchronizationContext.Current;
            int before = completions.Count;
            using (CloseDialogsOf(form, dialogs, dialog => PayAtTheDesk(dialog) || answer != null && answer(dialog)))
            {
                start();
                SynchronizationContext.SetSynchronizationContext(testContext);
                DateTime end = DateTime.UtcNow.AddMinutes(2);
                while (completions.Count == before && DateTime.UtcNow < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            Xunit.Assert.True(completions.Count == before + 1, "the worker didn't end: " + string.Join(" | ", dialogs));
            CashDeskControllerEventArgs completed = completions[before];
            Xunit.Assert.True(expected == completed.StatusX, string.Join(" | ", dialogs));
            return completed;
        }

        /// <summary>
        /// What the WinForms context of the program's UI thread gives a worker started there: its reports run on the
        /// window's thread. Mono's own context marshals every post to the one thread that first touched the class, and
        /// Mono's web requests continue on the calling thread's context (a blocking service call made under a window
        /// context never ends), so this context is current only while the worker starts: as a view of the document
        /// it takes over when the desk locks itself just before.
        /// </summary>
        internal sealed class WindowContext : SynchronizationContext, IVintageOposView
        {
            private readonly Control _window;

            public WindowContext(Control window)
            {
                _window = window;
                // A shown window has its handle; a window never shown has none (CreateControl makes none for a hidden form).
                if (!_window.IsHandleCreated)
                    _window.Handle.ToString();
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _window.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _window.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public void UpdateView(UpdateHint hint)
            {
                if (hint == UpdateHint.LockCashdeskBeforeProduction)
                    SetSynchronizationContext(this);
            }
        }

        internal static string TextsOf(Control control)
        {
            var texts = new List<string> { control.Text };
            // Mono's message box draws its text itself (no child control holds it).
            var messageField = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (messageField != null)
                texts.Add((string)messageField.GetValue(control));
            foreach (Control child in control.Controls)
                texts.Add(TextsOf(child));
            return string.Join(" ", texts);
        }
    }

    /// <summary>The cash desk's base form with the view interface its main window gives the document.</summary>
    internal sealed class DeskForm : OposCashDeskBaseForm, IVintageOposView
    {
        public DeskForm(OposClientSettings settings)
            : base(settings)
        {
            ClientSettings = settings;
            _doc.AddView(this);
            InitBackgroundWorkerProduction();
            InitBackgroundWorkerReservation();
            CreateControl();
        }

        public OposClientSettings ClientSettings { get; }

        /// <summary>What the main window's Shown does before its boot: the automation pipe and the controller.</summary>
        public void StartAsShown()
        {
            CreateRemotingChannel();
            CashDeskEngine.Instance.Controller = new DeskController(this);
        }

        public void RaiseFormClosed()
        {
            OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
        }

        public void UpdateView(UpdateHint hint)
        {
        }
    }

    /// <summary>
    /// What VintageOposCashDeskController does for the remote calls (fill the document's basket, start its
    /// production, report its end), less bringing the window forward.
    /// </summary>
    internal sealed class DeskController : ICashDeskController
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
