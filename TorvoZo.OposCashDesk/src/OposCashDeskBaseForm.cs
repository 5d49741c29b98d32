/*
 * Acts as the base main window of the cash desk and connects the user interface with the
 * sales-service layer, the CashDeskEngine singleton and attached devices. The constructor
 * registers web-service and fiscal-number callbacks; BootApplicationKernel then loads the business
 * logic, shows the main desk and tries to recover an order whose production was interrupted, using
 * the production state file in the common application data folder. StartProduction and
 * StartReservation decide how an order is booked and hand a ProduceOrderState to a background
 * worker; the same state tells the next call whether to reset a finished run or cancel a running
 * one. Configuration changes, updates, receipts, cancellations, server notifications and the About
 * and help dialogs are handled here as well, while derived forms fill in virtual hooks such as
 * ShowMainDesk and ShowServerNotifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using TorvoZo.ApplicationBase;
using TorvoZo.ApplicationBase.ContactGui;
using TorvoZo.ApplicationBase.ErrorDialog2;
using TorvoZo.ApplicationBase.PaymentShiftGui;
using TorvoZo.FiscalDevices;
using TorvoZo.Opos.ContingentService;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.OposCashDesk.NotificationGui;
using TorvoZo.OposCashDesk.TicketingAutomation;
using TorvoZo.OposWpfCustomControls;
using TorvoZo.SoftwareUpdate;
using TorvoZo.Common.Financial;
using TorvoZo.Common.Trace;
using Contact = TorvoZo.Oss.Contacts.Contact;
using PaymentType = TorvoZo.Oss.PaymentConfiguration.PaymentType;
using Payment = TorvoZo.Oss.PaymentShifts.Payment;

namespace TorvoZo.OposCashDesk
{
    #region OposCashDeskBaseForm

    /// <summary>
    /// Description of OposCashDeskForm.
    /// </summary>
    public class OposCashDeskBaseForm : System.Windows.Forms.Form
    {
        #region Members
        /// <summary>
        /// Built in the constructor from the client settings; supplies the contract data manager
        /// used when deciding on pending booking and the bulk reservation setup used by PickUp.
        /// </summary>
        protected readonly VintageOposDoc _doc;
        /// <summary>
        /// The boot progress window and its notifier exist only between
        /// OpenSalesServiceNotifyWindow and CloseSalesServiceNotifyWindow; both are null otherwise,
        /// which MessageToBootProgressInfo relies on to do nothing.
        /// </summary>
        private BootStatusForm _bootStatusDlg;
        private BootProgressNotify _bootProgressNotify;
        /// <summary>
        /// Static, so one named-pipe server reference is shared by all instances of this form;
        /// DestroyRemotingChannel dereferences it and so depends on CreateRemotingChannel having
        /// run.
        /// </summary>
        private static OposNamedPipeServer _oposNamedPipeServer;
        /// <summary>
        /// Closed by Restart and Exit before the application is asked to restart or exit.
        /// </summary>
        private Mutex _applicationMutex;
        private bool _isDiagnosticShell;
        protected bool _isCashDeskBootDone;
        /// <summary>
        /// Starts true and is cleared only at the end of a successful ReLogon or Config run;
        /// failures and the refusal paths leave it as it was.
        /// </summary>
        protected bool _isConfigInProgress = true;
        protected OposClientSettings _clientSettings;
        /// <summary>
        /// When true, GetShutdownConfirmed returns at once without asking; it is set before every
        /// programmatic restart or exit in this class.
        /// </summary>
        private bool _quickShutdown;
        /// <summary>
        /// Passed to the update engine as the application identity.
        /// </summary>
        protected Guid _applicationId = new Guid("b39f654b-b61d-484a-a5ce-747e4110b065");
        /// <summary>
        /// Passed to the update engine and to UpdateEngine.GetDeploymentVersion in About.
        /// </summary>
        protected String _registryKeyVersion = @"Software\TorvoZo\OposCashDesk";
        private readonly UpdateEngine _updateEngine;
        private readonly Dictionary<Guid, Contact> _contactDictionary = new Dictionary<Guid, Contact>();
        /// <summary>
        /// Combined with the common data folder in the constructor into _productionStateFilePath,
        /// which both background workers receive and TryCorrectAndBookIncompleteOrder reads and
        /// deletes.
        /// </summary>
        protected readonly String _productionStateFilename = "productionstate.bin";
        /// <summary>
        /// Written into the common data folder by the constructor together with the application
        /// path.
        /// </summary>
        protected String _pathInfoFileName = "TorvoZo.OposCashDesk.PathInfo.txt";
        protected String _productionStateFilePath;
        /// <summary>
        /// Time of the last catalog comparison in ReloadCatalog; the constructor sets it to the
        /// start time, so the first comparison happens at least one hour after startup.
        /// </summary>
        private DateTime _lastCheck = DateTime.MinValue;
        /// <summary>
        /// Created asynchronously when the form is first shown and passed to every WebView2 that
        /// PrintReceiptDocument creates.
        /// </summary>
        CoreWebView2Environment _cwv2Environment;

        /// <summary>
        /// UI culture of the thread that constructs the form; both background workers receive it.
        /// </summary>
        readonly CultureInfo cultureInfo;


        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE and value name holding the next fiscal
        /// transaction number.
        /// </summary>
        private const String regPath = @"Software\TorvoZo\OposCashDesk\";
        private const String regKey = "Fnt";
        /// <summary>
        /// XORed into the number before storing and again after reading; the same constant must be
        /// used on both sides.
        /// </summary>
        private const int scrambleCode = 902392475;

        /// <summary>
        /// Image that PrintDoc_PrintPage scales onto the printed page.
        /// </summary>
        private Bitmap shoppingBasketImage;

        #endregion

        #region Properties

        public VintageOposDoc Doc
        {
            get { return _doc; }
        }

        public Mutex ApplicationMutex
        {
            get { return _applicationMutex; }
            set { _applicationMutex = value; }
        }

        public bool IsDiagnosticShell
        {
            get { return _isDiagnosticShell; }
            set { _isDiagnosticShell = value; }
        }

        public bool IsCashDeskBootDone
        {
            get { return _isCashDeskBootDone; }
        }

        public bool IsConfigInProgress
        {
            get { return _isConfigInProgress; }
        }

        internal bool QuickShutdown
        {
            get { return _quickShutdown; }
            set { _quickShutdown = value; }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers that add or remove entries
        /// change the form's cache directly.
        /// </summary>
        public Dictionary<Guid, Contact> ContactDictionary
        {
            get { return _contactDictionary; }
        }

        public void CleanupContactDictionary()
        {
            // Empties the shared dictionary; every holder of the reference sees the change.
            _contactDictionary.Clear();
        }

        internal UpdateEngine GetUpdateEngine()
        {
            return _updateEngine;
        }

        public OposClientSettings ClientSettings
        {
            get { return _clientSettings; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves _doc, _updateEngine, cultureInfo and the settings at their defaults and registers
        /// no event handlers.
        /// </summary>
        protected OposCashDeskBaseForm() { }

        public OposCashDeskBaseForm(OposClientSettings oposClientSettings)
        {
            // Makes this instance the main form that WaitFormManager refers to.
            WaitFormManager.OposMainForm = this;

            _doc = new VintageOposDoc(oposClientSettings);

            if (TorvoZo.OposCashDesk.Properties.Settings.Default.NoCertCheck)
            {
                ServicePointManager.ServerCertificateValidationCallback +=
                (RemoteCertificateValidationCallback)((sender, cert, chain, sslPolicyErrors) => { return true; });
            }

            // Shown starts creating the WebView2 environment, FormClosing refuses to close while
            // production runs, and FormClosed closes shifts, saves the window geometry and tears
            // down the pipe server and the sales service manager.
            FormClosing += OposCashDeskBaseForm_FormClosing;
            FormClosed += OposCashDeskBaseForm_FormClosed;
            Shown += OposCashDeskBaseForm_Shown;

            // Read on the constructing thread and later handed to the worker objects, whose
            // handlers run on other threads.
            cultureInfo = Thread.CurrentThread.CurrentUICulture;

            _clientSettings = oposClientSettings;

            // Starting the clock now delays the first catalog comparison in ReloadCatalog by one
            // hour.
            _lastCheck = DateTime.Now;

            // CreateApplicationDataDir only builds the path; the folder itself is created a few
            // lines below if it is missing.
            _productionStateFilePath = OposCashDeskBaseForm.CreateApplicationDataDir() + "\\" + _productionStateFilename;
            // CashDeskEngine shares this same settings object, so changes made through either
            // reference are visible to both.
            CashDeskEngine.ClientSettings = _clientSettings;

            // Determine executable name
            String executableName = System.IO.Path.GetFileName(Application.ExecutablePath);
            _updateEngine = new UpdateEngine(_applicationId
                                            , executableName
                                            , _clientSettings.UpdateUri
                                            , _registryKeyVersion
                                            , false                                         // isChecksumCheck
                                            , true                                          // isVersionCheck
                                            , true                                          // appendCultureToMainUpdateUriOnFallback
                                            , false);

   
            
            // Only on the first run after an update is the last update's information looked up and
            // traced; a missing record is skipped.
            if (_updateEngine.IsFirstRunAfterUpdate)
            {
                LastUpdate lastUpdate = _updateEngine.GetLastUpdateInformation();
                if (lastUpdate != null)
                {
                    Trace.Write(String.Format("OposCashDeskBaseForm.OposCashDeskBaseForm() - SW update information - LastUpdate={0}", lastUpdate.ToExtendedString()), System.Diagnostics.TraceLevel.Info, Trace.Component.Cashdesk, Trace.Module.OPOS);
                }
            }
            // Write "Programm data" directory and current application path into a file.
            // This file will be used by the Automation.
            try
            {
                // Created if missing, so the path file can be written on a first start; any
                // failure in this block is traced and startup continues.
                if (!Directory.Exists(OposCashDeskBaseForm.CreateCommonApplicationDataDir()))
                {
                    Directory.CreateDirectory(OposCashDeskBaseForm.CreateCommonApplicationDataDir());
                }

                ApplicationHelper.WriteApplicationPath(Path.Combine(OposCashDeskBaseForm.CreateCommonApplicationDataDir(), _pathInfoFileName));
            }
            catch (Exception e)
            {
                Trace.WriteException("Could not write to programm data directory!", e, Trace.Component.Cashdesk, Trace.Module.OPOS);
            }

            // Static events: the subscription lives on the SalesServiceManager type, and these
            // handlers then run for every web-service request and response.
            SalesServiceManager.OnWebServiceRequest += new SalesServiceManager.WebserviceRequest(SalesServiceManager_OnWebServiceRequest);
            SalesServiceManager.OnWebServiceResponse += new SalesServiceManager.WebserviceResponse(SalesServiceManager_OnWebServiceResponse);

            // The fiscal device manager calls back into this form to read and store the next
            // fiscal transaction number, which is kept in the registry under regPath.
            SalesServiceManagerController.FiscalDeviceManager.OnGetCurrentFiscalTransactionNumber
                += new FiscalDeviceManager.GetCurrentFiscalTransactionNumber(SalesServiceManager_OnGetCurrentFiscalTransactionNumber);

            SalesServiceManagerController.FiscalDeviceManager.OnStoreNextFiscalTransactionNumber
                += new FiscalDeviceManager.StoreNextFiscalTransactionNumber(SalesServiceManager_OnStoreNextFiscalTransactionNumber);

            PrintMaskDataProvider.UseSalesChannelNameAsCashDeskName = true;
        }

        private async void OposCashDeskBaseForm_Shown(object sender, EventArgs e)
        {
            // The common data folder serves as the WebView2 user data folder; the null first
            // argument lets WebView2 pick its installed runtime.
            String tempDir = OposCashDeskBaseForm.CreateCommonApplicationDataDir();
            // async void handler: the form is already visible while the environment is created,
            // and the field is assigned when the await resumes on the UI thread.
            _cwv2Environment = await CoreWebView2Environment.CreateAsync(null, tempDir);
        }

        #endregion

        #region FiscalTransactionNumber
        /// <summary>
        /// Stores the next fiscal transaction number in HKEY_LOCAL_MACHINE, creating the key when
        /// it is missing. Exceptions, for example when the process lacks write rights, go back to
        /// the fiscal device manager after the finally block has closed the handles.
        /// </summary>
        void SalesServiceManager_OnStoreNextFiscalTransactionNumber(int nextFreeFiscalTransactionNumber)
        {
            RegistryKey localMachine = Registry.LocalMachine;

            RegistryKey key = null;

            try
            {
                key = localMachine.CreateSubKey(regPath);

                RegistryAccessRule rule = new RegistryAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                RegistryRights.FullControl, AccessControlType.Allow);

                RegistrySecurity security = new RegistrySecurity();
                security.AddAccessRule(rule);

                key.SetAccessControl(security);

                // XOR is its own inverse: with small values, 5 ^ 3 = 6 is stored and 6 ^ 3 = 5 is
                // read back, so the reading handler recovers the original number with the same
                // constant.
                nextFreeFiscalTransactionNumber ^= scrambleCode;
                // An int passed to SetValue is stored as a DWORD value, which the read side casts
                // back to int.
                key.SetValue(regKey, nextFreeFiscalTransactionNumber);
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }

                localMachine.Close();
            }
        }

        /// <summary>
        /// Reads the stored value and undoes the XOR. If the key is missing OpenSubKey returns null
        /// and the GetValue call throws; if the value is missing GetValue returns null and the cast
        /// to int throws, so the fiscal device manager gets an exception rather than a number.
        /// </summary>
        int SalesServiceManager_OnGetCurrentFiscalTransactionNumber()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            RegistryKey key = localMachine.OpenSubKey(regPath);

            try
            {
                return (int)key.GetValue(regKey) ^ scrambleCode;
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }

                localMachine.Close();
            }
        }
        #endregion

        /// <summary>
        /// Empty hook that derived forms override to react to each request; the base handler calls
        /// it after starting the timer and before handling wait forms.
        /// </summary>
        public virtual void OnWebServiceRequest(string webService, string methodName)
        {
        }

        /// <summary>
        /// Empty hook called from the response handler before the wait form closes.
        /// </summary>
        public virtual void OnWebServiceResponse(string webService, string methodName)
        {
        }

        #region Methods
        void SalesServiceManager_OnWebServiceRequest(String webService, String methodName)
        {
            // Starts a timing trace keyed "service-method"; the response handler ends it with the
            // same key, so each pair of calls measures one round trip.
            StopClockTrace.Begin(webService+"-"+methodName, Trace.Component.Cashdesk, Trace.Module.OPOS);

            OnWebServiceRequest(webService, methodName);

            // Any open wait form closes first, so at most one is visible even when requests follow
            // each other without a response in between.
            WaitFormManager.CloseWaitForm();

            // Only these five service and method pairs open a wait form, compared exactly and
            // case-sensitively; every other call proceeds without one.
            if (webService == "InventoryService" && methodName == "GetCatalog")
            {
                String title = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_LoadCatalog_Title;
                String text1 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_LoadCatalog_Text1;
                String text2 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_LoadCatalog_Text2;
                // Each wait form uses a title and two texts from the resources plus an icon:
                // Download for the catalog, Upload for order creation and basket transfer, Wait
                // for reservation and contingent queries.
                WaitFormManager.ShowWaitForm(title, text1, text2, WebWaitFormIcon.Download, this);
            }
            else if (webService == "OrderService" && methodName == "CreateOrder")
            {
                String title = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_CreateOrder_Title;
                String text1 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_CreateOrder_Text1;
                String text2 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_CreateOrder_Text2;
                WaitFormManager.ShowWaitForm(title, text1, text2, WebWaitFormIcon.Upload, this);
            }
            else if (webService == "OrderService" && methodName == "CreatePendingOrder")
            {
                String title = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_TransmitShoppingBasket_Title;
                String text1 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_TransmitShoppingBasket_Text1;
                String text2 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_TransmitShoppingBasket_Text2;
                WaitFormManager.ShowWaitForm(title, text1, text2, WebWaitFormIcon.Upload, this);
            }
            else if (webService == "OrderService" && methodName == "ReserveItem")
            {
                String title = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_ReserveItem_Title;
                String text1 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_ReserveItem_Text1;
                String text2 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_ReserveItem_Text2;
                WaitFormManager.ShowWaitForm(title, text1, text2, WebWaitFormIcon.Wait, this);
            }
            else if (webService == "OrderService" && methodName == "DetermineAvailableContingent")
            {
                String title = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_DetermineAvailableContingent_Title;
                String text1 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_DetermineAvailableContingent_Text1;
                String text2 = TorvoZo.OposCashDesk.Properties.Resources.WebWaitDialog_DetermineAvailableContingent_Text2;
                WaitFormManager.ShowWaitForm(title, text1, text2, WebWaitFormIcon.Wait, this);
            }
        }

        /// <summary>
        /// Runs once per web-service response and ends the timing trace that the request handler
        /// began with the identical "service-method" key.
        /// </summary>
        void SalesServiceManager_OnWebServiceResponse(String webService, String methodName)
        {
            StopClockTrace.End(webService + "-" + methodName, Trace.Component.Cashdesk, Trace.Module.OPOS);

            OnWebServiceResponse(webService, methodName);

            // Closes whatever wait form the request opened, including when the request opened
            // none.
            WaitFormManager.CloseWaitForm();
        }

        private void OposCashDeskBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // With payment and shift handling enabled, the open shift is closed at the current
            // time, and the fiscal device shift as well when the device supports shift handling.
            if (Properties.Settings.Default.UsePaymentAndShift)
            {
                if (SalesServiceManagerController.Shift != null)
                {
                    SalesServiceManagerController.SalesServiceManager.CloseShift(SalesServiceManagerController.Shift, DateTime.Now, null, true, false);
                }

                if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice
                    && SalesServiceManagerController.FiscalDeviceManager.FiscalDeviceSupportsShiftHandling)
                {
                    SalesServiceManagerController.FiscalDeviceManager.CloseFiscalDeviceShift();
                }
            }

            //Save the size of the Form
            _clientSettings.MainFormWindowMaximized = WindowState == FormWindowState.Maximized;
            WindowState = FormWindowState.Normal; //Restore normal size before saving window/size to settings
            // Location and Size are read after restoring Normal, so the restored bounds are stored
            // rather than the maximized ones; the maximized flag itself was saved just above.
            _clientSettings.MainFormXPosition = Location.X;
            _clientSettings.MainFormYPosition = Location.Y;
            _clientSettings.MainFormWidth = Size.Width;
            _clientSettings.MainFormHeight = Size.Height;
            // Saving here makes the geometry available to the next start.
            _clientSettings.Save();

            // Stops the static named-pipe server; this requires that CreateRemotingChannel ran
            // earlier.
            DestroyRemotingChannel();

            // Reset last, after the shift calls above that still use the sales service manager.
            SalesServiceManagerController.ResetSalesServiceManager();
        }

        private void OposCashDeskBaseForm_FormClosing(object sender, FormClosingEventArgs args)
        {
            // Closing is refused while the production worker is busy, so the window cannot be
            // closed in the middle of a production; _backgroundWorkerProduction must exist by
            // then, which InitBackgroundWorkerProduction ensures.
            if (_backgroundWorkerProduction.IsBusy)
            {
                args.Cancel = true;
            }
        }

        public bool TryToLoadBusinessLogic()
        {
            // build back to boot progress notify window object
            OpenSalesServiceNotifyWindow();
            // The version line is the first message in the boot progress window.
            MessageToBootProgressInfo(GetVersionInfoOfApplicationString(), true);

            // On failure the configurator opens; Cancel ends with false, otherwise the boot window
            // reopens and setup runs a second time, and a second failure also returns false.
            if (!SalesServiceManagerController.SetupBusinessLogic(this).IsSuccessful)
            {
                // FirstExec is cleared after the first attempt whether it failed or succeeded, so
                // it marks only the very first start of the program.
                if (_clientSettings.FirstExec)
                {
                    _clientSettings.FirstExec = false;
                    _clientSettings.Save();
                }

                // Shown modally with the application mutex, the settings and the current manager;
                // its result chooses between giving up and retrying.
                if (new ConfiguratorForm(ApplicationMutex, _clientSettings, SalesServiceManagerController.SalesServiceManager).ShowDialog() == DialogResult.Cancel)
                {
                    CloseSalesServiceNotifyWindow();
                    return false;
                }

                // Closes without the usual one-second pause, since the window is reopened right
                // away for the second attempt.
                CloseSalesServiceNotifyWindow(waiting: 0);

                // Try again to boot
                OpenSalesServiceNotifyWindow();
                MessageToBootProgressInfo(GetVersionInfoOfApplicationString(), true);

                if (!SalesServiceManagerController.SetupBusinessLogic(this).IsSuccessful)
                {
                    //Error message is already displayed in SetupBusinessLogic()
                    CloseSalesServiceNotifyWindow();
                    return false;
                }
            }
            else if (ClientSettings.FirstExec)
            {
                ClientSettings.FirstExec = false;
                _clientSettings.Save();
            }

            // EMail server settings of sales-channel
            if (ClientSettings.UseServerEMailSettings)
            {
                // With server mail settings on, the sales channel's mail server and support
                // address are copied into the settings; without a point-of-sale configuration both
                // become empty strings rather than keeping older values.
                PointOfSaleSalesConfiguration ss = SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig;
                if (ss != null)
                {
                    ClientSettings.MailServerSC = ss.SalesChannel.MailServer;
                    ClientSettings.SupportEmailSC = ss.SalesChannel.SupportEmail;
                }
                else
                {
                    ClientSettings.MailServerSC = "";
                    ClientSettings.SupportEmailSC = "";
                }
            }

            if (SalesServiceManagerController.SalesServiceManager != null)
            {
                PointOfSaleSalesConfiguration ss = SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig;
                if (ss != null)
                {
                    // Level 1 - Send Trace file metadata to DTA
                    if (ss.SalesChannel.SendTraceFile)
                    {
                        try
                        {
                            CashDeskEngine.SendTraceFileMetadata.SendTraceFile(ClientSettings);
                        }
                        catch(Exception e)
                        {
                            Trace.WriteException("TorvoZo.OposCashDesk.OposCashDeskBaseForm: SendTraceFile", e, Trace.Component.Cashdesk, Trace.Module.OPOS);
                        }
                    }

                    // Level 2 - Adjust logging level
                    if(ss.SalesChannel.TraceLevel != null)
                    {
                        if (ss.SalesChannel.TraceLevel != null)
                        {
                            try
                            {
                                // An invalid level coming from the server is ignored and the
                                // current trace levels stay in effect.
                                Trace.SetAllLevels(ss.SalesChannel.TraceLevel.Value);
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Level 3 - Adjust SOAP trace remote notification
                    bool? wsTraceRemote = false;
                    // wsTraceRemote ends up true only when SoapTrace is true; null and false both
                    // give false.
                    if (ss.SalesChannel.SoapTrace != null && ss.SalesChannel.SoapTrace == true)
                    {
                        wsTraceRemote = true;
                    }
                    // wsTraceRemote is never null at this point, so the lifted comparison and the
                    // cast below always work.
                    if (wsTraceRemote != TorvoZo.OposCashDesk.Properties.Settings.Default.WsTraceRemote)
                    {
                        // The new flag is saved to the application settings before the restart, so
                        // the restarted process starts with it.
                        TorvoZo.OposCashDesk.Properties.Settings.Default.WsTraceRemote = (bool)wsTraceRemote;
                        TorvoZo.OposCashDesk.Properties.Settings.Default.Save();
                        Trace.Write("Restart due to remote ws trace setting = " + TorvoZo.OposCashDesk.Properties.Settings.Default.WsTraceRemote, System.Diagnostics.TraceLevel.Info, Trace.Component.Cashdesk, Trace.Module.OPOS);
                        // Restart in order to be effective
                        QuickShutdown = true;
                        Restart();
                        return false;
                    }

                    // Handle DeleteLayerAppIds attribute
                    if (!String.IsNullOrEmpty(ss.SalesChannel.DeleteLayerAppIds)) 
                    {
                        List<int> lst = new List<int>();

                        // Semicolons are treated like commas and entries that do not parse are
                        // skipped; TryParse accepts surrounding spaces, so "3; x ,7" yields 3 and
                        // 7.
                        String[] numbers = ss.SalesChannel.DeleteLayerAppIds.Replace(';', ',').Split(',');
                        foreach(String number in numbers)
                        {
                            int appId;
                            if (Int32.TryParse(number, out appId)) 
                            {
                                lst.Add(appId);
                            }
                        }

                        // The list is replaced only when the attribute is not empty; an empty
                        // attribute keeps the list from earlier runs.
                        _clientSettings.DeleteLayerAppIds = lst;
                    }
                }
            }

            // The normal close keeps the window for one second before it goes away.
            CloseSalesServiceNotifyWindow();

            // True means the business logic loaded and no restart was started.
            return true;
        }

        public void OpenSalesServiceNotifyWindow()
        {
            // Any previous window is closed first, so no more than one boot window exists at a
            // time.
            CloseSalesServiceNotifyWindow();
            _bootProgressNotify = new BootProgressNotify();
            _bootStatusDlg = new BootStatusForm(_bootProgressNotify);

            // Centres the dialog over this form by hand; with the form at X=100 and 800 wide and
            // the dialog 400 wide, X = 100 + (800 - 400) / 2 = 300.
            System.Drawing.Point loc = new System.Drawing.Point()
            {
                X = this.Location.X + ((this.Size.Width - _bootStatusDlg.Size.Width) / 2),
                Y = this.Location.Y + ((this.Size.Height - _bootStatusDlg.Size.Height) / 2)
            };

            _bootStatusDlg.Location = loc;
            // Manual start position makes the computed Location apply.
            _bootStatusDlg.StartPosition = FormStartPosition.Manual;

            _bootStatusDlg.Show();
            _bootStatusDlg.BringToFront();
            // DoEvents lets the new window paint before the caller continues with blocking work on
            // the UI thread.
            Application.DoEvents();
        }


        public void MessageToBootProgressInfo(String message, bool isNewLine)
        {
            // Does nothing when no boot window is open, so callers may report progress
            // unconditionally.
            if (_bootStatusDlg != null)
            {
                if (_bootProgressNotify != null)
                {
                    _bootProgressNotify.Notify(message, isNewLine);
                }
            }
        }

        public void CloseSalesServiceNotifyWindow()
        {
            // The default close waits 1000 ms on the UI thread, during which the window does not
            // repaint.
            int waiting = 1000;
            CloseSalesServiceNotifyWindow(waiting);
        }

        public void CloseSalesServiceNotifyWindow(int waiting)
        {
            if (_bootStatusDlg != null)
            {
                if (_bootProgressNotify != null)
                {
                    // The notifier is unsubscribed before the window closes; both fields end null,
                    // so a second close call does nothing.
                    _bootStatusDlg.UnsubscribeBootProgress(_bootProgressNotify);
                    _bootProgressNotify = null;
                }
                System.Threading.Thread.Sleep(waiting);
                _bootStatusDlg.Close();
                _bootStatusDlg = null;
            }
        }

        public string GetVersionInfoOfApplicationString()
        {
            // Builds "Product Version Company" followed by CRLF from the executing assembly's
            // attributes.
            AssemblyInfoAccessor ver = new AssemblyInfoAccessor(Assembly.GetExecutingAssembly());

            String productVersion = ver.Version;
            try 
            {
                // Kill 4th version parameter
                String[] items = productVersion.Split('.');
                // A four-part version loses its last part, for example 4.2.1.1234 becomes 4.2.1;
                // versions with another number of parts stay unchanged, and any error keeps the
                // full string.
                if (items.Length == 4)
                {
                    productVersion = items[0] + "." + items[1] + "." + items[2];
                }
            }
            catch
            {
            }

            StringBuilder versionInfo = new StringBuilder();
            versionInfo.Append(ver.Product);
            versionInfo.Append(" ");
            versionInfo.Append(productVersion);
            versionInfo.Append(" ");
            versionInfo.Append(ver.Company);
            versionInfo.Append("\r\n");
            return versionInfo.ToString();
        }

        internal static String CreateApplicationDataDir()
        {
            // Both helpers return the same folder; neither creates it, so callers that write there
            // must create it first as the constructor does.
            return CreateCommonApplicationDataDir();
        }

        internal static String CreateCommonApplicationDataDir()
        {
            // Application data directory - Mixture: Programm parameters and logging
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Torvozo\OposCashDesk");
        }

        internal static System.IO.FileInfo CreateApplicationNotificationServiceFileName()
        {
            // Builds the notification file path from the server notify file name in the
            // application settings with ".xml" appended.
            return new System.IO.FileInfo(
                OposCashDeskBaseForm.CreateCommonApplicationDataDir() + "\\" +
                TorvoZo.OposCashDesk.Properties.Settings.Default.ServerNotifyFileName + ".xml");
        }

        #region Receipt
        //*******************************************************************
        // Receipt
        //*******************************************************************

        /// <summary>
        /// Standard printing of receipt
        /// Fiscal printing, Printing of itemization and handling pickup receipt)
        /// </summary>
        public void PrintReceipt()
        {
            this.PrintReceiptExec(false);
        }

        /// <summary>
        /// Standard printing of receipt doublettes, sales channel "press-a-button"
        /// No payment and fiscal handling. No notifications, Predecesssor line instead of "ENTRY"/"PAYMENT"
        /// </summary>
        public void PrintSubsequentReceipt(Guid orderId)
        {
            this.PrintSubsequentReceiptExec(orderId);
        }

        /// <summary>
        /// Post pickup receipt handling
        /// </summary>
        public void PrintPostPickupReceipt()
        {
            this.PrintPickupReceiptExec(true);
        }

        /// <summary>
        /// Pickup receipt handling
        /// </summary>
        public void PrintPickupReceipt()
        {
            this.PrintPickupReceiptExec(false);
        }



        // -------------------------------------------------------------------------------------------------------------------------------

        public void PrintPickupReceiptExec(bool isPostReceipt)
        {
            // Fetches the normal or the post pickup receipt from the engine and hands it to
            // PrintReceiptDocument, which does nothing with a null stream.
            System.IO.Stream receipt = null;

            if (!isPostReceipt)
            {
                receipt = CashDeskEngine.Instance.FetchPickupReceipt();
            }
            else
            {
                receipt = CashDeskEngine.Instance.FetchPostPickupReceipt();
            }

            this.PrintReceiptDocument(receipt);
        }
        #endregion




        // -------------------------------------------------------------------------------------------------------------------------------
        public void PrintReceiptExec(bool isPostReceipt, Order order)
        {
            // try to print fiscal receipt first
            if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice)
            {
                // A fiscal post receipt is created only for a post receipt with a given order; the
                // order's payment transaction code is passed for both transaction-code parameters,
                // along with the order date.
                if (isPostReceipt && order != null)
                {
                    List<Order> postOrders = new List<Order>();
                    postOrders.Add(order);

                    SalesServiceManagerController.FiscalDeviceManager.CreateFiscalPostReceipt(
                        postOrders, 
                        null,
                        order.ContactId,
                        order.PaymentTransactionCode,
                        order.PaymentTransactionCode, 
                        order.Date, 
                        FiscalTransactionType.Standard);
                }

                // When receipts are printed only on the fiscal device, no paper or HTML receipt is
                // fetched.
                if (SalesServiceManagerController.FiscalDeviceManager.ReceiptPrintingOnlyOnFiscalDevice)
                {
                    return;
                }
            }

            System.IO.Stream receipt = null;

            // IsReceiptNoteButtonPressed() may kill it
            bool isNotePrintActive = IsReceiptNoteButtonPressed();

            // The note button state read above is passed to the engine with the fetch of a normal
            // or post receipt.
            if (!isPostReceipt)
            {
                receipt = CashDeskEngine.Instance.FetchReceipt(isNotePrintActive);
            }
            else
            {
                receipt = CashDeskEngine.Instance.FetchPostReceipt(isNotePrintActive);
            }

            this.PrintReceiptDocument(receipt);
        }
        // -------------------------------------------------------------------------------------------------------------------------------

        public void PrintSubsequentReceiptExec(Guid orderId)
        { 
            // IsReceiptNoteButtonPressed is called for its effect on the button only; its result
            // is discarded and the receipt is fetched by order id.
            System.IO.Stream receipt = null;

            // IsReceiptNoteButtonPressed() may kill it
            IsReceiptNoteButtonPressed();

            receipt = CashDeskEngine.Instance.FetchReceipt(orderId);

            this.PrintReceiptDocument(receipt);
        }

        // -------------------------------------------------------------------------------------------------------------------------------

        public void PrintCancelationReceipt()
        {
            try
            {
                // If the fiscal device check itself throws, the error is traced and the receipt is
                // still fetched and printed.
                if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice
                    && SalesServiceManagerController.FiscalDeviceManager.ReceiptPrintingOnlyOnFiscalDevice)
                {
                    return;
                }
            }
            catch(Exception e)
            {
                Trace.WriteException("CashDeskEngine.PrintCancelationReceipt / ReceiptPrintingOnlyOnFiscalDevice", e, Trace.Component.Cashdesk, Trace.Module.OPOS);
            }

            // The cancellation receipt is fetched from the engine, which creates it in
            // HandleCancelationTransaction before this is called there.
            System.IO.Stream receipt = CashDeskEngine.Instance.FetchCancelationReceipt();
            this.PrintReceiptDocument(receipt);
        }

        private void PrintReceiptDocument(System.IO.Stream receipt)
        {
            // A null stream prints and shows nothing.
            if (receipt != null)
            {
                // "No installed printer" handling - display receipt in ReceiptView form
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    try
                    {
                        // With no printer installed the receipt is shown in a modal viewer
                        // instead; the viewer is disposed only when ShowDialog returns normally.
                        ReceiptView2 receiptView2 = new ReceiptView2(receipt);

                        receiptView2.ShowDialog();

                        receiptView2.Dispose();
                    }
                    catch (Exception e)
                    {
                        CashDeskError.Err(CashDeskError.Error.ViewReceiptFailed, CashDeskError.Activity.MessageBox, e.Message, MessageBoxIcon.Error);
                    }
                }
                else
                { 
                    // Ready to print
                    try
                    {
                        // The WebView2 control is never added to a form; it serves only to render
                        // the HTML and print it.
                        var webView = new Microsoft.Web.WebView2.WinForms.WebView2();

                        // The returned task is not awaited; the work continues in the
                        // initialization-completed handler attached right after this call.
                        webView.EnsureCoreWebView2Async(_cwv2Environment);

                        // Exceptions thrown later inside these handlers are not caught by the
                        // surrounding try, which covers only the synchronous setup.
                        webView.CoreWebView2InitializationCompleted += (sender, args) =>
                        {
                            // The buffer is sized from receipt.Length, one Read fills it, and the
                            // bytes are decoded as UTF-8 HTML.
                            byte[] receiptBytes = new byte[receipt.Length];
                            receipt.Read(receiptBytes, 0, (int)receipt.Length);
                            String htmlReceipt = Encoding.UTF8.GetString(receiptBytes);

                            webView.NavigateToString(htmlReceipt);
                            // Printing waits until the HTML page has finished loading.
                            webView.NavigationCompleted += (e, i) =>
                            {
                                // Build the printer settings
                                Microsoft.Web.WebView2.Core.CoreWebView2PrintSettings settings = webView.CoreWebView2.Environment.CreatePrintSettings();
                                // Header and footer are turned off and backgrounds on, so the
                                // printed page shows only the receipt's own HTML.
                                settings.ShouldPrintHeaderAndFooter = false;
                                settings.ShouldPrintBackgrounds = true;

                                // Print HTML receipt 
                                webView.CoreWebView2.PrintAsync(settings);
                            };

                        };
                    }
                    catch (Exception e)
                    {
                        // Failures during setup show the same view-failed error as the viewer
                        // path.
                        CashDeskError.Err(CashDeskError.Error.ViewReceiptFailed, CashDeskError.Activity.MessageBox, e.Message, MessageBoxIcon.Error);
                    }
                }
            }
        }
        // -------------------------------------------------------------------------------------------------------------------------------

        protected virtual void ShowMainDesk()
        {
        }

        /// <summary>
        /// The base returns false; derived forms report whether the receipt note button is pressed.
        /// </summary>
        protected virtual bool IsReceiptNoteButtonPressed()
        {
            return false;
        }

        protected virtual void ClearMessages()
        {
        }
        // -------------------------------------------------------------------------------------------------------------------------------

        public void PrintReceiptExec(bool isPostReceipt)
        {
            // Delegates with a null order, so no fiscal post receipt is created on this path.
            PrintReceiptExec(isPostReceipt, null);
        }

        public void PrintSubsequentReceiptExec(Order order)
        {
            // A null order prints nothing.
            if (order != null)
            {
                PrintSubsequentReceiptExec(order.Id);
            }
        }

        public static class myPrinters
        {
            /// <summary>
            /// Calls the spooler's SetDefaultPrinter through P/Invoke; SetLastError lets
            /// Marshal.GetLastWin32Error report a failure.
            /// </summary>
            [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern bool SetDefaultPrinter(String Name);
        }

        String GetDefaultPrinter()
        {
            // Returns the first installed printer whose settings report IsDefaultPrinter, or null
            // when none is marked default or no printer is installed.
            String defaultPrinter = null;

            foreach (String printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
                settings.PrinterName = printer;

                if (settings.IsDefaultPrinter)
                {
                    defaultPrinter = printer;
                    break;
                }
            }

            return defaultPrinter;
        }

        String SetDefaultPrinter(String newDefaultPrinterName)
        {
            // Returns the previous default, so the caller can restore it; the previous default is
            // captured before any change.
            String prvDefaultPrinter = GetDefaultPrinter();

            foreach (Object printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                // Changes the default only if the name matches an installed printer exactly and is
                // not already the default; an unknown name leaves the default as it was.
                if ((String)printerName == newDefaultPrinterName)
                {
                    if (prvDefaultPrinter != newDefaultPrinterName)
                    {
                        try
                        {
                            // The bool result of the native call is ignored and exceptions are
                            // swallowed, so a failed switch goes unnoticed here.
                            myPrinters.SetDefaultPrinter(newDefaultPrinterName);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return prvDefaultPrinter;
        }

        private void PrintDocument(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Set old values
            String footer = null;
            // These hold the page-setup values found before the override, so the worker below can
            // put them back.
            String header = null;
            String margin_bottom = null;
            String margin_top = null;
            String margin_left = null;
            String margin_right = null;

            TorvoZo.OposCashDesk.Receipt.ReceiptTemplateProperties receiptTemplateProperties = null;

            try
            {
                Boolean propertiesFileFound = false;
                // The template XML shares the current receipt stylesheet's name with ".xml" as
                // extension; a copy under "Receipt" in the common data folder takes priority over
                // the file next to the stylesheet.
                String xmlFileName = Path.GetFileName(Path.ChangeExtension(TorvoZo.OposCashDesk.CashDeskEngine.CurrentReceiptStylesheetUri, ".xml"));
                String xmlFileNameExt = Path.Combine(OposCashDeskBaseForm.CreateCommonApplicationDataDir(), @"Receipt\" + xmlFileName);
                if (File.Exists(xmlFileNameExt))
                {
                    propertiesFileFound = true;
                }
                else
                {
                    xmlFileNameExt = Path.ChangeExtension(TorvoZo.OposCashDesk.CashDeskEngine.CurrentReceiptStylesheetUri, ".xml");
                    if (File.Exists(xmlFileNameExt))
                    {
                        propertiesFileFound = true;
                    }
                }

                if (propertiesFileFound)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(TorvoZo.OposCashDesk.Receipt.ReceiptTemplateProperties));
                    TextReader reader = new StreamReader(xmlFileNameExt);
                    // Any failure while locating or reading the template is swallowed and
                    // receiptTemplateProperties stays null, which later skips all margin and
                    // printer changes.
                    receiptTemplateProperties = (TorvoZo.OposCashDesk.Receipt.ReceiptTemplateProperties)xmlSerializer.Deserialize(reader);
                    reader.Close();                
                }
            }
            catch { }

            RegistryKey key = null;

            try
            {
                RegistryKey cUser = Registry.CurrentUser;

                // The browser page-setup key under the current user is opened writable because its
                // values are overwritten below; if it does not exist, the null key makes the first
                // GetValue throw, the catch swallows it and nothing is changed.
                key = cUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true);

                // Values are read as strings; a value of another type reads as null and is then
                // treated as absent during the restore.
                footer = key.GetValue("footer") as String;
                header = key.GetValue("header") as String;
                margin_bottom = key.GetValue("margin_bottom") as String;
                margin_top = key.GetValue("margin_top") as String;
                margin_left = key.GetValue("margin_left") as String;
                margin_right = key.GetValue("margin_right") as String;

                // New values
                key.SetValue("footer", "");                 // empty footer
                key.SetValue("header", "");                 // empty header
                // Margins change only where the template gives a non-empty value; empty ones keep
                // the user's setting.
                if (receiptTemplateProperties != null)
                {
                    if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginBottomAsUsInchString)))
                        key.SetValue("margin_bottom", receiptTemplateProperties.MarginBottomAsUsInchString);    
                    
                    if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginTopAsUsInchString)))
                        key.SetValue("margin_top", receiptTemplateProperties.MarginTopAsUsInchString);          
                    
                    if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginLeftAsUsInchString)))
                        key.SetValue("margin_left", receiptTemplateProperties.MarginLeftAsUsInchString);        
                    
                    if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginRightAsUsInchString)))
                        key.SetValue("margin_right", receiptTemplateProperties.MarginRightAsUsInchString);        
                }
            }
            catch { }// if it throws, just fallback to the default footer and header
            finally
            {
                if (key != null)
                {
                    // Flush commits the edits to the registry before printing starts.
                    key.Flush();
                    key.Close();
                }
            }

            String defaultPrinter = null;
            // The default printer changes only when the template names one; defaultPrinter then
            // holds the previous default for the restore, and stays null when there was none or no
            // switch was made.
            if (receiptTemplateProperties != null)
            {
                if (!String.IsNullOrEmpty(receiptTemplateProperties.PrinterName))
                {
                    defaultPrinter = SetDefaultPrinter(receiptTemplateProperties.PrinterName);
                }
            }

            // Runs as a DocumentCompleted handler, so the sender is expected to be the WebBrowser
            // that loaded the receipt.
            WebBrowser browser = sender as WebBrowser;

            if (browser != null)
            {
                // One print call per configured receipt; a count of zero or less prints nothing
                // and the browser is still disposed.
                for (int i = 0; i < _clientSettings.NumberOfReceipts; i++)
                {
                    browser.Print();
                }

                browser.Dispose();
            }

            // Lets pending window messages run before the restore is scheduled.
            Application.DoEvents();

            // Reset old values via asychnronous worker thread
            Task.Run(() =>
            {
                // For five seconds after printing, the overridden page setup and default printer
                // stay in effect; the restore runs on a thread-pool thread.
                System.Threading.Thread.Sleep(5000);

                if (defaultPrinter != null)
                {
                    // Restores the previous default printer only if one was switched.
                    SetDefaultPrinter(defaultPrinter);
                }

                // The lambda shares the outer method's key variable, so it is reset to null before
                // being reused for the restore.
                key = null;

                try
                {
                    RegistryKey cUser = Registry.CurrentUser;

                    key = cUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true);

                    // Header and footer are put back if they existed, otherwise deleted, reversing
                    // the empty values written earlier; any exception ends the restore silently.
                    if (footer != null)
                    {
                        key.SetValue("footer", footer);
                    }
                    else
                    {
                        key.DeleteValue("footer");
                    }

                    if (header != null)
                    {
                        key.SetValue("header", header);
                    }
                    else
                    {
                        key.DeleteValue("header");
                    }

                    // A margin is deleted only when it was absent before and this method wrote a
                    // template value for it, so margins the template did not touch stay as they
                    // are.
                    if (receiptTemplateProperties != null)
                    {
                        if (margin_bottom != null)
                        {
                            key.SetValue("margin_bottom", margin_bottom);
                        }
                        else
                        {
                            if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginBottomAsUsInchString)))
                                key.DeleteValue("margin_bottom");
                        }

                        if (margin_top != null)
                        {
                            key.SetValue("margin_top", margin_top);
                        }
                        else
                        {
                            if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginTopAsUsInchString)))
                                key.DeleteValue("margin_top");
                        }

                        if (margin_left != null)
                        {
                            key.SetValue("margin_left", margin_left);
                        }
                        else
                        {
                            if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginLeftAsUsInchString)))
                                key.DeleteValue("margin_left");
                        }

                        if (margin_right != null)
                        {
                            key.SetValue("margin_right", margin_right);
                        }
                        else
                        {
                            if (!(String.IsNullOrEmpty(receiptTemplateProperties.MarginRightAsUsInchString)))
                                key.DeleteValue("margin_right");
                        }
                    }
                }
                catch { }
                finally
                {
                    if (key != null)
                    {
                        // Flush and Close run even when the restore fails partway.
                        key.Flush();
                        key.Close();
                    }
                }

            });
        }
        // -------------------------------------------------------------------------------------------------------------------------------

        public bool ApplyIds(OrderItem sourceOrderItem, OrderItem targetOrderItem)
        {
            // Copies ids from a booked item tree onto the local one: first the item id, then
            // ticket ids matched by contact, then package and child items paired by SortOrder.
            // False means a ticket found no match or a ticket or package item had no counterpart
            // of the same kind.
            targetOrderItem.Id = sourceOrderItem.Id;

            TicketOrderItem sourceTicketOrderItem = sourceOrderItem as TicketOrderItem;
            if (sourceTicketOrderItem != null)
            {
                TicketOrderItem targetTicketOrderItem = targetOrderItem as TicketOrderItem;
                if (targetTicketOrderItem != null)
                {
                    foreach (TicketItemBase sourceTicketItemBase in sourceTicketOrderItem.TicketItems)
                    {
                        foreach (Oss.Orders.TicketItem sourceTicketItem in sourceTicketItemBase.AssignedTicketItems)
                        {
                            // Match by contact id
                            Boolean idApplied = false;
                            // Searches all assigned tickets of the target for the first one
                            // without an id and with the same contact id as the source ticket.
                            foreach (TicketItemBase targetTicketItemBase in targetTicketOrderItem.TicketItems)
                            {
                                foreach (Oss.Orders.TicketItem targetTicketItem in targetTicketItemBase.AssignedTicketItems)
                                {
                                    // Only targets whose Id is still Guid.Empty qualify, so each
                                    // target receives at most one source id. Example: source
                                    // tickets A and B for contact C and targets T1 and T2 for C
                                    // give T1 = A and T2 = B.
                                    if (targetTicketItem.Id == Guid.Empty
                                        && targetTicketItem.ContactId == sourceTicketItem.ContactId)
                                    {
                                        targetTicketItem.Id = sourceTicketItem.Id;
                                        idApplied = true;
                                        break;
                                    }
                                }

                                // Leaves the outer search loop once the inner loop has assigned an
                                // id.
                                if (idApplied)
                                {
                                    break;
                                }
                            }

                            if (!idApplied)
                            {
                                // A source ticket without a matching target stops the whole copy
                                // and returns false; ids assigned so far stay in place.
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // A ticket item in the source whose counterpart is not a ticket item means the
                    // trees differ.
                    return false;
                }
            }

            PackageOrderItem sourcePackageOrderItem = sourceOrderItem as PackageOrderItem;
            if (sourcePackageOrderItem != null)
            {
                PackageOrderItem targetPackageOrderItem = targetOrderItem as PackageOrderItem;
                if (targetPackageOrderItem != null)
                {
                    // Package contents are paired by SortOrder; the results of these recursive
                    // calls are not checked, so the result depends only on the ticket and type
                    // checks at this level.
                    foreach (OrderItem oi in sourcePackageOrderItem.PackageOrderItems)
                    {
                        foreach (OrderItem oiTarget in targetPackageOrderItem.PackageOrderItems)
                        {
                            if (oi.SortOrder == oiTarget.SortOrder)
                            {
                                ApplyIds(oi, oiTarget);
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            // Ordinary child items are paired by SortOrder in the same way.
            foreach (OrderItem oi in sourceOrderItem.OrderItems)
            {
                foreach (OrderItem oiTarget in targetOrderItem.OrderItems)
                {
                    if (oi.SortOrder == oiTarget.SortOrder)
                    {
                        ApplyIds(oi, oiTarget);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the source items with the same SortOrder as the target and applies their ids;
        /// returns true when none matches, and false as soon as one application fails.
        /// </summary>
        public bool ApplyIds(Order sourceOrder, OrderItem targetOrderItem)
        {
            foreach (OrderItem oi in sourceOrder.OrderItems)
            {
                if (oi.SortOrder == targetOrderItem.SortOrder)
                {
                    if (ApplyIds(oi, targetOrderItem) == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Triggers the creation of a pending order and starts the BackgroundWorker to produce tickets.
        /// </summary>
        public void StartProduction()
        {

            // Without an existing production state a new production starts; otherwise the previous
            // one is reset when it has finished, or cancelled while it still runs.
            if (!CashDeskEngine.Instance.IsProduceOrderStateAvailable())
            {
                // Set date for the order if not set (correctly) before
                try
                {
                    // The order date is set to server time, that is local time plus the server
                    // offset, unless the order was created as a reservation, which keeps its date;
                    // errors are only traced.
                    if (CashDeskEngine.Instance.Order != null)
                    {
                        if (!CashDeskEngine.Instance.Order.IsCreatedAsReservation)
                        {
                            if (SalesServiceManagerController.SalesServiceManager != null)
                            {
                                CashDeskEngine.Instance.Order.Date = DateTime.Now + SalesServiceManagerController.SalesServiceManager.GetServerTimeOffset();
                            }
                            else
                            {
                                CashDeskEngine.Instance.Order.Date = DateTime.Now;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.Write("StartProduction: Could not set order date to production date: " + e.Message, System.Diagnostics.TraceLevel.Warning, Trace.Component.Cashdesk, Trace.Module.OPOS);
                }

                // Copies the engine's "same ticket" choice onto the order before it is booked or
                // produced.
                CashDeskEngine.Instance.Order.IssueOnSameTicket = CashDeskEngine.Instance.IssueOrderOnSameTicket;

                // Pending booking is the default, and each check below can only switch it off. It
                // survives only when none of these apply: active contract data, a
                // reservation-created order, an e-ticket item, classic pending handling on the
                // sales channel, a contractor without required permission creation, external
                // contingent or no-coding products, the manual serial number device, or external
                // contingent management.
                Boolean isBookingPending = true;

                // Week 31/2019: ETicket: Handling
                if (_doc.ContractDataManager.IsActive)
                {
                    isBookingPending = false;
                }


                // Handling in case of ReservationData

                if (CashDeskEngine.Instance.Order.IsCreatedAsReservation)
                {
                    isBookingPending = false;
                }


                // Week 31/2019: DC-Union/E-Ticket: New handling                
                foreach (TicketItemBase orderItem in CashDeskEngine.Instance.Order.TotalTicketItems)
                {
                    // The break leaves only the inner loop; the outer loop continues, which cannot
                    // change the result because the flag only goes from true to false.
                    foreach (TicketItemBase ticketItem in orderItem.AssignedTicketItems)
                    {
                        if(((Oss.Orders.TicketItem)ticketItem).ParentTicketOrderItem.ETicket == true)
                        {
                            // ETicket - Order: Classical pending order handling
                            isBookingPending = false;
                            break;
                        }
                    }
                }


                // New Predecessor feature: Classical pending order handling
                if (SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannel.ClassicPendingOrderHandling == true)
                {
                    isBookingPending = false;
                }


                //  Contractor System supports Permissions
                if (isBookingPending)
                {
                    try
                    {
                        foreach (TicketItemBase orderItem in CashDeskEngine.Instance.Order.TotalTicketItems)
                        {
                            foreach (TicketItemBase ticketItem in orderItem.AssignedTicketItems)
                            {
                                // Every ticket's contractor must require permission creation for
                                // the contractor system; the first one that does not ends the
                                // check, and any exception during the lookup also turns pending
                                // booking off.
                                Guid contractorId = SalesServiceManagerController.SalesServiceManager.GetContractorIdForProduct(ticketItem.ParentTicketOrderItem.Product.Id);
                                if (SalesServiceManagerController.SalesServiceManager.GetContractor(contractorId).CreatePermissionRequiredForContractorSystem != true)
                                {
                                    isBookingPending = false;
                                    break;
                                }
                            }

                            // Leaves the outer loop once one contractor has switched pending
                            // booking off.
                            if (!isBookingPending)
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        isBookingPending = false;
                    }
                }

                // Do not book order as pending
                if (isBookingPending)
                {
                    // Orders with external contingent system products or tickets without coding
                    // are never booked as pending.
                    if (CashDeskEngine.Instance.Order.ContainsExternalContingentSystemProduct
                        || CashDeskEngine.Instance.Order.ContainsNoCodingTicket)
                    {
                        isBookingPending = false;
                    }
                }

                // Do not create pending order if coder is the manual serial number input device
                if (isBookingPending && ClientSettings.DeviceType.Equals("ManualSerialNumberInputDevice", StringComparison.OrdinalIgnoreCase))
                {
                    isBookingPending = false;
                }

                // MC: Do not create pending order if an external contingent management system is involved
                if (isBookingPending && CashDeskEngine.Instance.Order.ContainsExternalContingentManagementProduct())
                {
                    isBookingPending = false;
                }

                // Book order as pending
                if (isBookingPending)
                {
                    try
                    {
                        // OSS permissions of pending order not available - Set type of all order items (beside TicketOrderItems)
                        foreach (OrderItem oi in CashDeskEngine.Instance.Order.OrderItems)
                        {
                            // The recursion also visits child items and package contents, so every
                            // nested ticket order item is marked Pending, not only the top-level
                            // ones.
                            SetTicketOrderItemType(oi,OrderType.Pending);
                        }


                        // The logon context is read once and used to complete the order for
                        // reporting before it is sent to the server.
                        String logonContext = SalesServiceManagerController.SalesServiceManager.ServiceLogonContext;

                        SalesServiceManagerController.SalesServiceManager.CompleteOrderForReporting(CashDeskEngine.Instance.Order, logonContext);

                        // The server books the order as pending and returns its own copy with the
                        // ids it assigned.
                        Order createdOrder = SalesServiceManagerController.SalesServiceManager.BookPendingOrder(CashDeskEngine.Instance.Order);

                        // Set a PaymentTransactionCode for fiscal receipt
                        if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice)
                        {
                            // A fresh payment transaction code is set on the returned order object
                            // only, not on the engine's order.
                            createdOrder.PaymentTransactionCode = System.Guid.NewGuid().ToString();
                        }

                        // The server's pending flag and order id are copied onto the engine's
                        // order, and ApplyIds copies item and ticket ids; a failed copy aborts
                        // production with an exception.
                        CashDeskEngine.Instance.Order.IsPendingOrder = createdOrder.IsPendingOrder;
                        CashDeskEngine.Instance.Order.Id = createdOrder.Id;

                        foreach (OrderItem orderItem in CashDeskEngine.Instance.Order.OrderItems)
                        {
                            if (ApplyIds(createdOrder, orderItem) == false)
                            {
                                throw new ApplicationException("Could not apply id's of pending order!");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // We _want_ to synchronously handle the exception right away!
                        throw e;
                    }
                }

                // Observers learn that production starts, then the state snapshot of order, basket
                // containers, settings and ticket user text is built, then the desk is locked, and
                // finally the worker starts with that same state object as its argument.
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionStart);

                CashDeskEngine.Instance.ProduceOrderStateX = new CashDeskEngine.ProduceOrderState(
                                                                    CashDeskEngine.Instance.Order,
                                                                    CashDeskEngine.Instance.OrderItemContainerList,
                                                                    CashDeskEngine.Instance.ProductionSettings,
                                                                    CashDeskEngine.Instance.TicketUserText);
                
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashdeskBeforeProduction);
                 
                // RunWorkerAsync throws if the worker is still busy; the production state set
                // above is what later calls inspect.
                _backgroundWorkerProduction.RunWorkerAsync(CashDeskEngine.Instance.ProduceOrderStateX);
            }
            else
            {


                // ResetPreviousProduction returns false while the previous production has not
                // reached ALLDONE or CANCEL; then the result is marked as cancelled by the user
                // and the worker is asked to stop, which it notices only through
                // CancellationPending.
                if (!ResetPreviousProduction())
                {
                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX = CashDeskEngine.ProduceOrderState.ProductionFinalResult.CanceledByUser;
                    _backgroundWorkerProduction.CancelAsync();
                }
            }
        }

        private void SetTicketOrderItemType(OrderItem orderItem, OrderType orderType)
        {
            // Only TicketOrderItem nodes receive the type; all other nodes are just traversed.
            TicketOrderItem toi = orderItem as TicketOrderItem;
            if (toi != null)
            {
                toi.Type = orderType;
            }

            foreach (OrderItem oi in orderItem.OrderItems)
            {
                SetTicketOrderItemType(oi, orderType);
            }

            PackageOrderItem poi = orderItem as PackageOrderItem;
            if (poi != null)
            {
                foreach (OrderItem oi in poi.PackageOrderItems)
                {
                    SetTicketOrderItemType(oi, orderType);
                }
            }
        }

        protected Boolean ResetPreviousProduction()
        {
            // Clears a finished or cancelled production. Without a state, or with a state at
            // another step, it returns false and changes nothing.
            if (CashDeskEngine.Instance.IsProduceOrderStateAvailable())
            {
                if (CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.ALLDONE ||
                    CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.CANCEL)
                {
                    // The state is reset and the desk unlocked before the basket is emptied.
                    CashDeskEngine.Instance.ResetProduceOrderStateX();
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.UnlockCashdeskAfterProduction);

                    if (CashDeskEngine.Instance.Order != null)
                    {
                        foreach (OrderItemContainer container in CashDeskEngine.Instance.OrderItemContainerList)
                        {
                            // Every basket container's item is removed from the order, with one
                            // remove notification per container.
                            CashDeskEngine.Instance.Order.RemoveOrderItem(container.OrderItem);
                            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketRemove, container);
                        }
                    }

                    // The container list is cleared after the loop, so the loop above does not
                    // modify the list it walks.
                    CashDeskEngine.Instance.OrderItemContainerList.Clear();
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionNew);

                    // The total is published before ResetOrder, so observers see the order after
                    // the items were removed.
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketTotalAmount, CashDeskEngine.Instance.Order);
                    CashDeskEngine.Instance.ResetOrder();
                    // Focus returns to the form for the next sale.
                    Focus();

                    return true;
                }
            }

            return false;
        }

        public void StartReservation()
        {
            // Same flow as StartProduction without the pending-booking decision: here the date is
            // set even for reservation-created orders, the state is snapshotted, the desk locked
            // and the reservation worker started.
            if (!CashDeskEngine.Instance.IsProduceOrderStateAvailable())
            {
                // Set date for the order if not set (correctly) before
                try
                {
                    if (CashDeskEngine.Instance.Order != null)
                    {
                        if (SalesServiceManagerController.SalesServiceManager != null)
                        {
                            CashDeskEngine.Instance.Order.Date = DateTime.Now + SalesServiceManagerController.SalesServiceManager.GetServerTimeOffset();
                        }
                        else
                        {
                            CashDeskEngine.Instance.Order.Date = DateTime.Now;
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.Write("StartProduction: Could not set order date to production date: " + e.Message, System.Diagnostics.TraceLevel.Warning, Trace.Component.Cashdesk, Trace.Module.OPOS);
                }


                CashDeskEngine.Instance.Order.IssueOnSameTicket = CashDeskEngine.Instance.IssueOrderOnSameTicket;

                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ReservationStart);

                CashDeskEngine.Instance.ProduceOrderStateX = new CashDeskEngine.ProduceOrderState(
                                                                    CashDeskEngine.Instance.Order,
                                                                    CashDeskEngine.Instance.OrderItemContainerList,
                                                                    CashDeskEngine.Instance.ProductionSettings,
                                                                    CashDeskEngine.Instance.TicketUserText);

                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashdeskBeforeProduction);

                _backgroundWorkerReservation.RunWorkerAsync(CashDeskEngine.Instance.ProduceOrderStateX);
            }
            else
            {
                // A second call repeats the reset that ResetPreviousProduction performs when the
                // state is finished or cancelled.
                if (CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.ALLDONE ||
                    CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.CANCEL)
                {
                    CashDeskEngine.Instance.ResetProduceOrderStateX();
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.UnlockCashdeskAfterProduction);

                    if (CashDeskEngine.Instance.Order != null)
                    {
                        foreach (OrderItemContainer container in CashDeskEngine.Instance.OrderItemContainerList)
                        {
                            CashDeskEngine.Instance.Order.RemoveOrderItem(container.OrderItem);
                            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketRemove, container);
                        }
                    }

                    CashDeskEngine.Instance.OrderItemContainerList.Clear();
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionNew);

                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketTotalAmount, CashDeskEngine.Instance.Order);
                    CashDeskEngine.Instance.ResetOrder();
                    Focus();
                }
                else
                {
                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX = CashDeskEngine.ProduceOrderState.ProductionFinalResult.CanceledByUser;
                    // Cancels the reservation worker, not the production worker.
                    this.BackgroundWorkerReservation.CancelAsync();
                }
            }
        }

        public bool BootApplicationKernel()
        {
            // Loads the business logic, then either switches to configuration-only mode or shows
            // the main desk, checks the clock difference to the server and finally tries to
            // recover an interrupted production. The method always returns true.
            bool isConfigLoad = TryToLoadBusinessLogic();

            if (!isConfigLoad)
            {
                // On failure observers are told to start in configuration-only mode and the
                // configuration flag stays set.
                _isConfigInProgress = true;
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.BootApplicationConfigOnly);
            }
            else
            {
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.BootApplication);
                // ShowMainDesk is a virtual hook that derived forms fill in.
                ShowMainDesk();
                Application.DoEvents();
            }

            // Time difference between PC and server
            try
            {
                if (SalesServiceManagerController.SalesServiceManager != null)
                {
                    // The offset is the server's time minus local time as reported by the sales
                    // service manager.
                    System.TimeSpan offset = SalesServiceManagerController.SalesServiceManager.GetServerTimeOffset();
                    // The minutes are truncated toward zero and the sign dropped: an offset of
                    // -5.9 minutes gives 5 and passes, 6.2 gives 6 and builds the message.
                    int minutes = Math.Abs((int)offset.TotalMinutes);
                    if (minutes > 5)
                    {
                        // The message consists of the difference, the minutes label and the server
                        // time formatted as HH:mm:ss.
                        StringBuilder message = new StringBuilder();
                        message.Append(TorvoZo.OposCashDesk.Properties.Resources.TimeCheckLocalTimeDifference);
                        message.Append(" ");
                        message.Append(minutes.ToString());
                        message.Append(" ");
                        message.Append(TorvoZo.OposCashDesk.Properties.Resources.TimeCheckMinutes);
                        message.Append(" ");
                        message.Append(TorvoZo.OposCashDesk.Properties.Resources.TimeCheckServerTime);
                        message.Append(" ");
                        message.Append((DateTime.Now + offset).ToString("HH:mm:ss"));
                        message.Append(".");
                    }
                }
            }
            catch
            {
            }


            Application.DoEvents();

            // incomplete order refurbishing
            if (isConfigLoad)
            {
                // Recovery runs only when the business logic loaded; the null argument makes it
                // read the order from the production state file.
                TryCorrectAndBookIncompleteOrder(null);
            }

            return true;
        }

        /// <summary>
        /// Try to correct an incomplete ordr. 
        /// </summary>
        /// <param name="incompleteOrder">Optional parameter, can be null.</param>
        /// <returns>Returns true if incomplete order was corrected, false otherwise</returns>
        internal bool TryCorrectAndBookIncompleteOrder(Order incompleteOrder)
        {
            // isSuccessfull decides in the finally block whether the production state file is
            // deleted. It starts true and turns false only when a server-busy error shuts the
            // application down or pending permissions could not be blocked, so the file then
            // survives for a later attempt.
            bool isSuccessfull = true;
            IOrderItemPriceCalculator orderItemPriceCalculator = null;

            Order uncompleteOrder = incompleteOrder;
            Order correctedOrder = null;

            // A passed-in order comes from a production that just failed in this session; with
            // null the order is read from the file, and several messages and notifications below
            // appear only in the passed-in case.
            bool isFreshlyDiscoveredIncompleteOrder = (incompleteOrder != null);

            try
            {
                if (uncompleteOrder == null)
                {
                    Order order = null;

                    // Without a state file and without an argument there is nothing to recover,
                    // which the else branch further down handles.
                    if (File.Exists(_productionStateFilePath))
                    {
                        Trace.Write("BootApplicationKernal: Production State file found!", System.Diagnostics.TraceLevel.Warning, Trace.Component.Cashdesk, Trace.Module.OPOS);

                        using (Stream sr = new FileStream(_productionStateFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            try
                            {
                                // The file holds a binary-serialized Order; any read or cast error
                                // traces the problem and deletes the file, leaving order null.
                                order = (Order)BinaryFormatting.Binary.Read(sr);
                            }
                            catch (Exception e)
                            {
                                Trace.WriteException("BootApplicationKernal: Production State file could not be loaded!", e, Trace.Component.Cashdesk, Trace.Module.OPOS);

                                try
                                {
                                    File.Delete(_productionStateFilePath);
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteException("BootApplicationKernal: Production State file could not be deleted!", ex, Trace.Component.Cashdesk, Trace.Module.OPOS);
                                }
                            }
                            finally
                            {
                                sr.Close();
                            }

                        }

                        if (order != null)
                        {
                            SalesServiceManager salesServiceManager = SalesServiceManagerController.SalesServiceManager;
                            if (salesServiceManager != null)
                            {
                                // The price calculator is fetched only on the file path; a
                                // passed-in order is corrected with a null calculator.
                                orderItemPriceCalculator = salesServiceManager.OrderItemPriceCalculator;
                            }

                            uncompleteOrder = order;
                        }
                    }
                }

                // Only an order dated today is corrected; an older one returns false with the flag
                // still true, so its file is deleted without booking.
                if (uncompleteOrder != null)
                {
                    // Only perform checks on current day
                    if (uncompleteOrder.Date.Date == DateTime.Now.Date)
                    {
                        // CreateOrderFromIncompleteProduction reports whether the original was
                        // pending and whether it was a reservation creation; a null corrected
                        // order means nothing could be recovered.
                        Boolean isReservationCreation;
                        Boolean isPendingOrder;

                        // Create correction order
                        correctedOrder = OrderHelper.CreateOrderFromIncompleteProduction(uncompleteOrder, orderItemPriceCalculator, out isPendingOrder, out isReservationCreation);

                        // Correct and book order
                        if (correctedOrder != null)
                        {
                            // Fiscal device intercept checks: Fiscal devices handling
                            bool isSalesOrderHandledOnFiscalDevice = false;
                            // Every booking step is inside this try, so any failure leads to the
                            // undo and blocking logic in the catch below.
                            try
                            {
                                // The fiscal booking happens first and is remembered, so a later
                                // failure can undo it with UndoLastFiscalOrder.
                                if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice && TryBookFiscalOrder(correctedOrder) != null)
                                {
                                    isSalesOrderHandledOnFiscalDevice = true;
                                }

                                String logonContext = SalesServiceManagerController.SalesServiceManager.ServiceLogonContext;

                                // The corrected order is completed for reporting with the current
                                // logon context before any server booking.
                                SalesServiceManagerController.SalesServiceManager.CompleteOrderForReporting(correctedOrder, logonContext);

                                // For a pending corrected order: when the original was pending
                                // too, it is committed; otherwise its ids are cleared and it
                                // replaces the original pending order, taking over the returned id
                                // and confirmation number.
                                if (correctedOrder.IsPendingOrder == true)
                                {
                                    if (isPendingOrder)
                                    {
                                        try
                                        {
                                            SalesServiceManagerController.SalesServiceManager.CommitPendingOrder(correctedOrder);
                                        }
                                        catch (Exception e)
                                        {
                                            // A failed commit is shown to the user but does not
                                            // stop the rest of the recovery.
                                            CashDeskError.Err(CashDeskError.Error.CommitPendingOrderFailed, CashDeskError.Activity.MessageBox, e);
                                        }
                                    }
                                    else
                                    {
                                        RemoveIds(correctedOrder);
                                        // ReplacePendingOrder is called with the original order's
                                        // id, which is why the corrected order's own ids were
                                        // cleared first.
                                        Order replaceOrder = SalesServiceManagerController.SalesServiceManager.ReplacePendingOrder(uncompleteOrder.Id, correctedOrder);

                                        correctedOrder.ConfirmationNumber = replaceOrder.ConfirmationNumber;
                                        correctedOrder.Id = replaceOrder.Id;
                                    }
                                }
                                else
                                {
                                    // Week 31/2019
                                    foreach (OrderItem oi in correctedOrder.OrderItems)
                                    {
                                        try
                                        {
                                            // Contingent booking is attempted per item; a failing
                                            // item is traced and the others are still booked.
                                            ContingentManager.BookContingentItem(oi, SalesServiceManagerController.SalesServiceManager);
                                        }
                                        catch(Exception e)
                                        {
                                            Trace.WriteException("OposCashDeskBaseForm:TryCorrectAndBookIncompleteOrder: Could not book contingent", e, Trace.Component.Cashdesk, Trace.Module.OPOS);
                                        }
                                    }

                                    bool res = false;
                                    try
                                    {
                                        // Passes CashDeskEngine.Instance.Order rather than
                                        // correctedOrder; a false result or an exception is only
                                        // traced.
                                        res = _doc.ContractDataManager.AddSoldForContractIdAttribute(CashDeskEngine.Instance.Order);
                                    }
                                    catch 
                                    {
                                        res = false;
                                    }

                                    if (!res)
                                    {
                                        Trace.Write("TryCorrectAndbookIncompleteOrder: Could not set contract id!",
                                                    System.Diagnostics.TraceLevel.Error, Trace.Component.Cashdesk, "*");
                                    }

                                    // A booking failure here goes to the catch below, which undoes
                                    // the fiscal booking.
                                    SalesServiceManagerController.SalesServiceManager.BookOrder(correctedOrder);
                                }

                                // Pay standard orders for fiscal device - No notifications
                                if (Properties.Settings.Default.UsePaymentAndShift && SalesServiceManagerController.Shift != null)
                                {
                                    // Payment is recorded only with payment and shift handling on
                                    // and an open shift; ClientSettings.PaymentRandom decides
                                    // between a random payment type and the payment dialog.
                                    CreateAndBookShiftTransaction(correctedOrder, ClientSettings.PaymentRandom);
                                }

                                // Notify user: incomplete order was corrected
                                StandardMessageBox.Show(Properties.Resources.OrderCorrected,
                                                        Properties.Resources.OposCashDesk,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning,
                                                        Properties.Resources.OrderCorrection);

                                // The user is told about the correction before the basket is
                                // refilled.
                                try
                                {
                                    // Refills the basket with the corrected order without
                                    // reserving it, then deletes the state file so the same order
                                    // is not recovered again.
                                    CashDeskEngine.Instance.Controller.FillShoppingBasket(correctedOrder, false); // set to false to ensure, that corrected orders are NOT reserved

                                    if (File.Exists(_productionStateFilePath))
                                    {
                                        try
                                        {
                                            File.Delete(_productionStateFilePath);
                                        }
                                        catch
                                        {
                                            Trace.Write("OposCashDeskBaseForm.BackgroundWorkerProduction_RunWorkerCompleted: Couldn't delete production state file '" + _productionStateFilePath + "'", System.Diagnostics.TraceLevel.Error, Trace.Component.Cashdesk, Trace.Module.OPOS);
                                        }
                                    }

                                    // For a passed-in order, the controller is told that
                                    // production ended with an error, using a copy of the
                                    // corrected order; errors there are ignored.
                                    if (isFreshlyDiscoveredIncompleteOrder)
                                    {
                                        // Reset production invalid buttons
                                        try
                                        {
                                            CashDeskEngine.Instance.Controller.ProductionCompleted(
                                                new Order(correctedOrder)
                                                , CashDeskControllerEventArgs.Status.ProductionError);
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // After a production the contingent on the coding device is temporarily reserved                                    
                                    ContingentManager.UnreserveItemsAfterOrderCorrection(uncompleteOrder, correctedOrder, SalesServiceManagerController.SalesServiceManager);
                                    // Returning here still runs the outer finally, which deletes
                                    // the state file if it is still present.
                                    return true;
                                }
                                catch (Exception e)
                                {
                                    // A failure while refilling the basket is shown and the method
                                    // returns false, while the flag stays true and the state file
                                    // is deleted.
                                    CashDeskError.Err(CashDeskError.Error.FillShoppingBasket, CashDeskError.Activity.MessageBox, e);
                                }

                                return false;
                            }
                            catch (Exception e)
                            {
                                // Any failure after building the corrected order lands here: the
                                // fiscal booking is undone, a web exception in the passed-in case
                                // exits the application, a server-busy error exits as well and
                                // keeps the file, and otherwise the original order's pending
                                // permissions are blocked unless the server reported error code
                                // 1042.
                                Trace.WriteException("OposCashDeskBaseForm.TryCorrectAndbookIncompleteOrder: Order could not be corrected!", e, Trace.Component.Cashdesk, Trace.Module.OPOS);

                                // Fiscal device intercept checks: Fiscal devices handling
                                if (isSalesOrderHandledOnFiscalDevice)
                                {
                                    UndoLastFiscalOrder();
                                }

                                // Server permission error
                                if (isFreshlyDiscoveredIncompleteOrder && CheckWebException(e))
                                {
                                    // CheckWebException has already shown the error and started
                                    // the exit when it returns true.
                                    return false;
                                }

                                // Server permission handling: Serverside permission problem requires the application to shutdown
                                if (HandleServerBusyError(e, null))
                                {
                                    // A server-busy error shuts the application down and clears
                                    // the flag, so the state file remains for the next start.
                                    _quickShutdown = true;
                                    isSuccessfull = false;
                                    Exit();
                                    return false;
                                }

                                if (isFreshlyDiscoveredIncompleteOrder)
                                {
                                    // The correction error is shown only for a passed-in order; on
                                    // the file path it is only traced.
                                    CashDeskError.Err(CashDeskError.Error.OrderCorrectionFailed, CashDeskError.Activity.MessageBox, e);
                                }

                                // do not block, if the correct item was not booked because there were not enough items left for booking
                                bool isIgnoresForTMApp = false;
                                SalesServiceManagerException sme = e as SalesServiceManagerException;
                                if (sme != null)
                                {
                                    // The numeric code is compared as an int against the server's
                                    // error code.
                                    if ((int)sme.ErrorCode == 1042)
                                    {
                                        isIgnoresForTMApp = true;
                                    }
                                }

                                if (!isIgnoresForTMApp)
                                {
                                    Trace.Write("OposCashDeskBaseForm.TryCorrectAndbookIncompleteOrder: Corrected order could not be booked!", System.Diagnostics.TraceLevel.Error, Trace.Component.Cashdesk, Trace.Module.OPOS);
                                    // When blocking the permissions fails, the flag turns false
                                    // and the state file stays, so recovery is tried again on the
                                    // next boot.
                                    if (!SalesServiceManagerController.SalesServiceManager.TryBlockPendingPermissions(uncompleteOrder))
                                    {
                                        isSuccessfull = false;
                                    }
                                }
                                return false;
                            }
                        }

                        // Reached when no corrected order could be built. A reservation creation
                        // rolls back the pending original; otherwise a pending original has its
                        // production aborted and a non-pending one has its permissions blocked.
                        // All these paths end with false.
                        if (isReservationCreation)
                        {
                            try
                            {
                                if (uncompleteOrder.IsPendingOrder == true)
                                {
                                    // Only a pending original is rolled back; a rollback failure
                                    // is traced and the method returns false at its end with the
                                    // flag still true.
                                    SalesServiceManagerController.SalesServiceManager.RollbackOrder(uncompleteOrder.Id);
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.WriteException("OposCashDeskBaseForm.TryCorrectAndbookIncompleteOrder: Rollback of order failed!", e, Trace.Component.Cashdesk, Trace.Module.OPOS);
                            }
                        }
                        else
                        {
                            Trace.Write("OposCashDeskBaseForm.TryCorrectAndbookIncompleteOrder: Order could not be corrected!", System.Diagnostics.TraceLevel.Error, Trace.Component.Cashdesk, Trace.Module.OPOS);

                            if (uncompleteOrder.IsPendingOrder == true)
                            {
                                try
                                {
                                    SalesServiceManagerController.SalesServiceManager.AbortProductionOfPendingOrder(uncompleteOrder);
                                    // The error dialog appears after a successful abort; an
                                    // exception from the abort returns false without a message.
                                    CashDeskError.Err(CashDeskError.Error.IncompleteOrderBooked, CashDeskError.Activity.MessageBox, new Exception("Aborting production of pending order!"));
                                    return false;
                                }
                                catch
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // If blocking the permissions fails, the flag turns false and the
                                // state file is kept.
                                if (!SalesServiceManagerController.SalesServiceManager.TryBlockPendingPermissions(uncompleteOrder))
                                {
                                    isSuccessfull = false;
                                }
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Orders from an earlier day are dropped without booking; the true flag
                        // lets the finally block delete their file.
                        isSuccessfull = true;
                        return false;
                    }
                }
                else
                {
                    // Nothing to recover; the flag stays true so any leftover file is removed.
                    Trace.Write("OposCashDeskBaseForm.TryCorrectAndbookIncompleteOrder: Empty order cannot be corrected!", System.Diagnostics.TraceLevel.Info, Trace.Component.Cashdesk, Trace.Module.OPOS);
                    isSuccessfull = true;
                }
            }
            finally
            {                
                // Successfull -> Independent of obsolete or not - Remove production file
                if (isSuccessfull)
                {
                    // Runs on every exit path, including the early returns; a failed delete is
                    // traced and not rethrown.
                    try
                    {
                        if (File.Exists(_productionStateFilePath))
                        {
                            File.Delete(_productionStateFilePath);
                            Trace.Write("OposCashDeskBaseForm.TryCorrectAndbookIncompleteOrder:Production state file '" + _productionStateFilePath + "' was deleted (if existing)!", System.Diagnostics.TraceLevel.Info, Trace.Component.Cashdesk, Trace.Module.OPOS);
                        }
                    }
                    catch
                    {
                        Trace.Write("OposCashDeskBaseForm.TryCorrectAndbookIncompleteOrder: Couldn't delete production state file '" + _productionStateFilePath + "'", System.Diagnostics.TraceLevel.Error, Trace.Component.Cashdesk, Trace.Module.OPOS);
                    }
                }
            }

            return false;
        }

        void RemoveIds(OrderItem orderItem)
        {
            // Clears the ids of the item, its assigned tickets, its package contents and its
            // children recursively, so the order carries no ids when passed to
            // ReplacePendingOrder.
            orderItem.Id = Guid.Empty;

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                foreach (TicketItemBase ticketItemBase in ticketOrderItem.TicketItems)
                {
                    foreach (TicketItemBase tib in ticketItemBase.AssignedTicketItems)
                    {
                        ((Oss.Orders.TicketItem)tib).Id = Guid.Empty;
                    }
                }
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem oi in packageOrderItem.PackageOrderItems)
                {
                    RemoveIds(oi);
                }
            }

            foreach (OrderItem childOrderItem in orderItem.OrderItems)
            {
                RemoveIds(childOrderItem);
            }
        }

        void RemoveIds(Order correctedOrder)
        {
            // Clears the order id first and then every item tree below it.
            correctedOrder.Id = Guid.Empty;

            foreach (OrderItem oi in correctedOrder.OrderItems)
            {
                RemoveIds(oi);
            }
        }

        #region Fiscal device integration

        /// <summary>
        /// Books an order on the fiscal device. Returns an empty result for null or
        /// reservation-created orders, the device's result on success, and null after an error that
        /// has already been shown; the recovery code treats a non-null result as booked.
        /// </summary>
        public FiscalResultData TryBookFiscalOrder(Order order)
        {
            FiscalResultData fiscalResultData = null;
            if (order == null)
            {
                return new FiscalResultData(null);
            }

            // Reservation data:
            // There is no price known, and therefore we have to skip the fiscal handling 
            // (otherwise the app would get stuck).
            if (order.IsCreatedAsReservation)
            {
                return new FiscalResultData(null);
            }

            Trace.Write("OposCashDeskBaseForm.TryBookFiscalOrder() entered", System.Diagnostics.TraceLevel.Info,
                Trace.Component.Cashdesk, Trace.Module.OPOS);
            try
            {
                // assure, that we have our own transaction code 
                // so we can later identify the booked order with the resend call
                if (String.IsNullOrEmpty(order.PaymentTransactionCode))
                {
                    // A new GUID code is assigned only when none exists, so a repeated call for
                    // the same order keeps its code.
                    order.PaymentTransactionCode = System.Guid.NewGuid().ToString();
                }

                if (TorvoZo.OposCashDesk.Properties.Settings.Default.UsePaymentAndShift)
                {
                    // The payment amount comes from CashDeskEngine.Instance.Order rather than from
                    // the order argument, with a fixed transaction number.
                    PaymentItem item =
                        CreatePaymentItem(SalesServiceManagerController.PaymentTypes
                                            , SalesServiceManagerController.CardIssuers
                                            , DateTime.Now
                                            , CashDeskEngine.Instance.Order.Price.GrossPrice
                                            , "XXX", ClientSettings.PaymentRandom);

                    Payment payment = SalesServiceManagerController.SalesServiceManager.CreatePayment(DateTime.Now, null, true);
                    payment.PaymentItems.Add(item);
                }

                List<Order> lst = new List<Order>();
                // The device manager books a list of orders, here holding just this one, with the
                // order's transaction code, contact and date.
                lst.Add(order);

                // Transaction types: (GeneralReceipt, TrainingMode, ProForma, AbortedTransaction)
                // Inpressa: Proforma would be the best choice, but normal General Receipt is ok as well
                fiscalResultData =
                    SalesServiceManagerController.FiscalDeviceManager.BookFiscalOrder(lst
                                                                                , null
                                                                                , order.ContactId
                                                                                , order.PaymentTransactionCode
                                                                                , order.PaymentTransactionCode                                                                                
                                                                                , order.Date
                                                                                , FiscalTransactionType.Standard);

                Trace.Write("OposCashDeskBaseForm.TryBookFiscalOrder() - Booking successfully", 
                    System.Diagnostics.TraceLevel.Info,
                    Trace.Component.Cashdesk, Trace.Module.OPOS);
            }
            catch (Exception e)
            {
                Trace.Write("OposCashDeskBaseForm.TryBookFiscalOrder() failed - Booking error: " + e.Message,
                    System.Diagnostics.TraceLevel.Error, Trace.Component.Cashdesk, Trace.Module.OPOS);
                // The error is shown to the user and the method returns null.
                CashDeskError.Err(CashDeskError.Error.BookFiscalOrderFailed, CashDeskError.Activity.MessageBox, e);
            }

            return fiscalResultData;
        }

        protected static void CreateRemotingChannel()
        {
            // Starts the named-pipe server under a fixed pipe name; the static field keeps it for
            // DestroyRemotingChannel.
            _oposNamedPipeServer = new OposNamedPipeServer("Torvozo.Opos.CashDesk.Automation");
            _oposNamedPipeServer.Start();
        }

        protected static void DestroyRemotingChannel()
        {
            // Stops the server that CreateRemotingChannel started.
            _oposNamedPipeServer.Stop();
        }
        // -------------------------------------------------------------------------------------------------------------------------------
        internal void ApplicationUpdate(bool checkAvailability, bool performLastUpdateCheck, bool showNoUpdateAvailableMessage, bool showNoUpdatePossibleMessage, bool forceUpdate)
        {
            try
            {
                // Asks the update engine for update information; checkAvailability is passed on
                // and also suppresses the outdated-OS message below.
                UpdateInfo updateInfo = _updateEngine.CheckForUpdate(checkAvailability);
                
                // When updateInfo.Installed is true, the rest of this branch offers the new
                // version to the user.
                if (updateInfo.Installed)
                {
                    // Application does not start after updateserver update
                    bool isOsOutdated = false;

                    try
                    {
                        // A different major version between the update and the running assembly
                        // marks the update as requiring the OS check below; any parsing error
                        // leaves the flag false.
                        if (updateInfo.Version.Major.ToString() != new AssemblyInfoAccessor(Assembly.GetExecutingAssembly()).Version.Split('.')[0]) 
                        {
                            isOsOutdated = true;
                        }
                    }
                    catch
                    {
                    }

                    // Ignore "IsGeneralUpdate" flag, if "forceUpdate" auto-download switch is set
                    if (updateInfo.IsGeneralUpdate || forceUpdate)
                    {
                        // General and forced updates skip the daily throttle.
                        performLastUpdateCheck = false;
                    }

                    // With the throttle active the offer appears only once the last check date
                    // plus DaysUntilNextUpdateCheck is reached; a last check on the 3rd with 2
                    // days waits until the 5th.
                    if (!performLastUpdateCheck || (performLastUpdateCheck && DateTime.Now.Date >= _clientSettings.DateOfLastUpdateCheck.AddDays(Convert.ToDouble(_clientSettings.DaysUntilNextUpdateCheck))))
                    {
                        // There is a new version available for installation
                        if (isOsOutdated)
                        {
                            // A major-version update needs Windows 10 build 14393 or later; on
                            // older systems it is skipped, with a message only when
                            // checkAvailability is false.
                            if (Environment.OSVersion.Version.Major < 10 || (Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Build < 14393))
                            {
                                if (!checkAvailability)
                                {
                                    StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.NoUpdatePossibleWindowsVersionOutdated, 
                                        TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        TorvoZo.OposCashDesk.Properties.Resources.CashDeskUpdate);
                                }

                                return;
                            }
                        }

                        // General and forced updates show an OK-only message, so the user cannot
                        // decline them; other updates offer OK and Cancel.
                        DialogResult dr = DialogResult.None;

                        if (forceUpdate || updateInfo.IsGeneralUpdate)
                        {
                            dr = StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.NewVersionAvailableInfo,
                                                       TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Information,
                                                       TorvoZo.OposCashDesk.Properties.Resources.CashDeskUpdate);
                        }
                        else
                        {
                            dr = StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.NewVersionAvailable,
                                                       TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                                                       MessageBoxButtons.OKCancel,
                                                       MessageBoxIcon.Information,
                                                       TorvoZo.OposCashDesk.Properties.Resources.CashDeskUpdate);                       
                        }

                        if (dr == DialogResult.OK)
                        {
                            // Set before DownloadAndApplyUpdate, so a close that follows skips the
                            // shutdown confirmation; the catch below clears it again if the update
                            // throws.
                            _quickShutdown = true;
                            _updateEngine.DownloadAndApplyUpdate(this,
                                TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                                TorvoZo.OposCashDesk.Properties.Resources.CashDeskUpdate,
                                forceUpdate);
                        }
                        // AND we remember that we were off for today
                        else if (performLastUpdateCheck)
                        {
                            // Declining saves today's date, so the offer returns after
                            // DaysUntilNextUpdateCheck days.
                            _clientSettings.DateOfLastUpdateCheck = DateTime.Now.Date;
                            _clientSettings.Save();
                        }
                    }
                }
                else if (showNoUpdateAvailableMessage)
                {
                    StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.NoNewVersionAvailable, 
                        TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Information,
                        TorvoZo.OposCashDesk.Properties.Resources.CashDeskUpdate);
                }
            }
            catch (Exception ex)
            {
                // Every failure is traced; the error box appears only when
                // showNoUpdatePossibleMessage is set.
                Trace.WriteException("No update possible", ex, Trace.Component.Cashdesk, Trace.Module.OPOS);
                if (showNoUpdatePossibleMessage)
                {
                    StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.NoUpdatePossible, 
                        TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        TorvoZo.OposCashDesk.Properties.Resources.CashDeskUpdate);
                }
                _quickShutdown = false;
            }
        }

        protected void Restart()
        {
            if (_applicationMutex != null)
            {
                // The mutex is closed before Application.Restart shuts this instance down and
                // starts a new process.
                _applicationMutex.Close();
            }
            System.Windows.Forms.Application.Restart();
        }

        internal void Exit()
        {
            if (_applicationMutex != null)
            {
                // Exceptions from Application.Exit are swallowed, so the caller continues
                // normally.
                _applicationMutex.Close();
            }
            try
            {
                System.Windows.Forms.Application.Exit();
            }
            catch
            { 
            }
        }

        protected void About()
        {
            // Collects version, deployment, server, coder, OS, catalog, mail, cash desk and
            // directory details into the detail text of an About dialog; each optional block sits
            // in its own try, so a missing service or device only drops or marks that block.
            AssemblyInfoAccessor ver = new AssemblyInfoAccessor(Assembly.GetExecutingAssembly());
            String productVersion = ver.Version;

            SalesServiceManager service = SalesServiceManagerController.SalesServiceManager;

            try
            {
                // Kill 4th version parameter
                String[] items = productVersion.Split('.');
                // Shortens a four-part version for the main text only; the detail text shows the
                // full version.
                if (items.Length == 4)
                {
                    productVersion = items[0] + "." + items[1] + "." + items[2];
                }
            }
            catch
            {
            }

            StringBuilder sbMainText = new StringBuilder();
            sbMainText.Append(ver.Product);
            sbMainText.Append(" ");
            sbMainText.Append(productVersion);
            sbMainText.Append("\r\n\r\n");
            sbMainText.Append(ver.Copyright);

            StringBuilder sbDetailText = new StringBuilder();
            sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.ProductVersion);
            sbDetailText.Append(": ");
            sbDetailText.Append(ver.Version);
            sbDetailText.Append("\r\n");

            // The deployment version line appears only when the update engine finds one under the
            // registry key.
            String deploymentVersion = UpdateEngine.GetDeploymentVersion(_registryKeyVersion);
            if (!String.IsNullOrEmpty(deploymentVersion))
            {
                sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.DeploymentVersion);
                sbDetailText.Append(": ");
                sbDetailText.Append(deploymentVersion);
                sbDetailText.Append("\r\n");
            }

            if (service != null)
            {
                VersionInfo versionInfo = null;
                try
                {
                    // Server version and time come from one GetVersionInfo call; if it fails, none
                    // of the three lines appear.
                    versionInfo = CashDeskEngine.Instance.GetVersionInfo();

                    sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.DTAVersion);
                    sbDetailText.Append(": ");
                    sbDetailText.Append(versionInfo.PermissionServiceVersion);
                    sbDetailText.Append("\r\n");

                    sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.DTATime);
                    sbDetailText.Append(": ");
                    sbDetailText.Append(versionInfo.SystemDate.ToString());
                    sbDetailText.Append("\r\n");

                    sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.OSSVersion);
                    sbDetailText.Append(": ");
                    sbDetailText.Append(versionInfo.OssVersion);
                    sbDetailText.Append("\r\n");
                }
                catch
                {

                }
            }

            // Backward compatibility
            if(GreenPassManager.GreenPassService != null)
            {
                // The version line appears only when GreenPassManager has a service.
                sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.GPCServerVersion);
                sbDetailText.Append(": ");
                sbDetailText.Append(GreenPassManager.GreenPassService.TdiVersion);
                sbDetailText.Append("\r\n");
            }

            TicketHandler ticketHandler = SalesServiceManagerController.TicketHandler;
            if (ticketHandler != null)
            {
                sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.Coder);
                sbDetailText.Append(": ");
                try
                {
                    // Each coder query has its own try; a failure prints "-" for the name and "?"
                    // for version or serial number.
                    sbDetailText.Append(ticketHandler.RetrieveCodingDeviceConfig().Name);
                }
                catch
                {
                    sbDetailText.Append("-");
                }
                sbDetailText.Append("\r\n");

                sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.CoderFirmwareVersion);
                sbDetailText.Append(": ");
                try
                {
                    sbDetailText.Append(ticketHandler.RetrieveCodingDeviceVersion().ToString());
                    sbDetailText.Append("\r\n");
                    // Both the numeric firmware version and its string form are listed, each on
                    // its own line.
                    sbDetailText.Append(ticketHandler.RetrieveCodingDeviceVersionString()); // MC: Firmware version of coder is sometimes wrong
                    sbDetailText.Append("\r\n");
                }
                catch
                {
                    sbDetailText.Append("?");
                    sbDetailText.Append("\r\n");
                }

                sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.CoderSerialNumber);
                sbDetailText.Append(": ");
                try
                {
                    sbDetailText.Append(ticketHandler.RetrieveCodingDeviceSerialNumber());
                    sbDetailText.Append("\r\n");
                }
                catch
                {
                    sbDetailText.Append("?");
                    sbDetailText.Append("\r\n");
                }
            }

            sbDetailText.Append("OS Version: ");
            // The OS line always appears, even without a service.
            sbDetailText.Append(SalesServiceManagerController.GetFullOsVersionString());
            sbDetailText.Append("\r\n\r\n");

            sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.CatalogVersionAndImportDateHeader);
            sbDetailText.Append(":");
            sbDetailText.Append("\r\n--------------------------------------------------------------");

            if (service != null)
            {
                IEnumerable<CatalogContext> catalogContexts = service.GetCatalogContexts;

                // One line per catalog with name and version and, when known, its import date.
                foreach (CatalogContext context in catalogContexts)
                {
                    sbDetailText.Append("\r\n");
                    sbDetailText.Append(context.CatalogName);
                    sbDetailText.Append(", ");
                    sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.Version);
                    sbDetailText.Append(": #");
                    sbDetailText.Append(context.CatalogVersion);
                    if (context.ImportDate.HasValue)
                    {
                        sbDetailText.Append(", ");
                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.ImportDate);
                        sbDetailText.Append(": ");
                        sbDetailText.Append(context.ImportDate.Value);
                    }
                }
            }

            if (service != null)
            {
                StringBuilder sbMailServer = new StringBuilder();
                try
                {
                    String mailServerSource;
                    String supportEmailDesc;
                    String supportEmail;
                    String eMailServerDesc;
                    String eMailServer;

                    // Mail details come from the sales channel when server settings are used, with
                    // "-" for missing values, otherwise from the local client settings; any error
                    // drops the whole mail block.
                    if (_clientSettings.UseServerEMailSettings)
                    {
                        mailServerSource = TorvoZo.OposCashDesk.Properties.Resources.Server;
                        supportEmailDesc = TorvoZo.OposCashDesk.Properties.Resources.SupportEmail;
                        if (service.CurrentPointOfSaleSalesConfig != null && !String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannel.SupportEmail))
                        {
                            supportEmail = service.CurrentPointOfSaleSalesConfig.SalesChannel.SupportEmail;
                        }
                        else
                        {
                            supportEmail = "-";
                        }

                        eMailServerDesc = TorvoZo.OposCashDesk.Properties.Resources.MailServer;
                        if (service.CurrentPointOfSaleSalesConfig != null && !String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannel.MailServer))
                        {
                            eMailServer = service.CurrentPointOfSaleSalesConfig.SalesChannel.MailServer;
                        }
                        else
                        {
                            eMailServer = "-";
                        }
                    }
                    else
                    {
                        mailServerSource = TorvoZo.OposCashDesk.Properties.Resources.Client;
                        supportEmailDesc = TorvoZo.OposCashDesk.Properties.Resources.FeedbackEmail;
                        supportEmail = _clientSettings.FeedbackEmail;
                        eMailServerDesc = TorvoZo.OposCashDesk.Properties.Resources.SMTPServer;
                        eMailServer = _clientSettings.SMTPAddress;
                    }

                    sbMailServer.Append("\r\n");
                    sbMailServer.Append(TorvoZo.OposCashDesk.Properties.Resources.MailSource + ": ");
                    sbMailServer.Append(mailServerSource);
                    sbMailServer.Append("\r\n");
                    sbMailServer.Append(supportEmailDesc + ": ");
                    sbMailServer.Append(supportEmail);
                    sbMailServer.Append("\r\n");
                    sbMailServer.Append(eMailServerDesc + ": ");
                    sbMailServer.Append(eMailServer);

                    sbDetailText.Append("\r\n");
                    sbDetailText.Append(sbMailServer.ToString());
                }
                catch
                { 
                }
            }

            if (service != null)
            {
                try
                {
                    // Names from the client settings serve as defaults and are replaced by values
                    // from the point-of-sale configuration and the current user only when those
                    // are not empty.
                    String clientLongName = ClientSettings.ServiceAuthenticationClient;
                    String pointOfSaleName = null;
                    String pointOfSaleLongName = null;
                    String userName = ClientSettings.ServiceAuthenticationUser;
                    String displayName = null;
                    String organizationName = null;
                    String addressStreet = null;
                    String addressCity = null;
                    String timezone = null;
                    String uid = null;
                    String dPlus1Time = null;

                    if (service.CurrentPointOfSaleSalesConfig != null)
                    {
                        if (!String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannelShortName))
                        {
                            clientLongName = service.CurrentPointOfSaleSalesConfig.SalesChannelShortName;
                        }

                        if (!String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannelName))
                        {
                            pointOfSaleName = service.CurrentPointOfSaleSalesConfig.SalesChannelName;
                        }

                        // A D+1 time of zero counts as not set and is left out.
                        if (service.CurrentPointOfSaleSalesConfig.SalesChannel.DPlus1Time != System.TimeSpan.Zero)
                        {
                            dPlus1Time = service.CurrentPointOfSaleSalesConfig.SalesChannel.DPlus1Time.ToString();
                        }

                        if (!String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannelExternalId))
                        {
                            pointOfSaleLongName = service.CurrentPointOfSaleSalesConfig.SalesChannelExternalId;
                        }

                        if (!String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannelTimezone))
                        {
                            timezone = service.CurrentPointOfSaleSalesConfig.SalesChannelTimezone;
                        }

                        if (!String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannel.UID))
                        {
                            uid = service.CurrentPointOfSaleSalesConfig.SalesChannel.UID;
                        }

                        if (!String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactName))
                        {
                            organizationName = service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactName;
                        }

                        if (!String.IsNullOrEmpty(service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactStreet))
                        {
                            addressStreet = service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactStreet;
                        }

                        StringBuilder addressCitySb = new StringBuilder();
                        // The non-short-circuit & evaluates both operands; the country prefix is
                        // added only when country and zip code are both set, so "XX", "1234" and
                        // "Town" give "XX-1234 Town".
                        if (service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BCountryAbbreviation != null & service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactZipcode != null)
                        {
                            addressCitySb.Append(service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BCountryAbbreviation);
                            addressCitySb.Append("-");
                        }

                        if (service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactZipcode != null)
                        {
                            addressCitySb.Append(service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactZipcode);
                            addressCitySb.Append(" ");
                        }

                        if (service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactCity != null)
                        {
                            addressCitySb.Append(service.CurrentPointOfSaleSalesConfig.SalesChannel.B2BContactCity);
                        }

                        // An empty builder leaves addressCity null, which omits it from the
                        // address line.
                        if (addressCitySb.Length > 0)
                        {
                            addressCity = addressCitySb.ToString();
                        }
                    }

                    if (service.CurrentUser != null)
                    {
                        if (!String.IsNullOrEmpty(service.CurrentUser.Name))
                        {
                            userName = service.CurrentUser.Name;
                        }

                        if (!String.IsNullOrEmpty(service.CurrentUser.Info))
                        {
                            displayName = service.CurrentUser.Info;
                        }
                    }

                    sbDetailText.Append("\r\n\r\n");
                    sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.CashDesk + ": ");
                    sbDetailText.Append(clientLongName);
                    if (pointOfSaleName != null)
                    {
                        sbDetailText.Append(" - " + pointOfSaleName);
                    }
                    if (pointOfSaleLongName != null)
                    {
                        sbDetailText.Append(" - " + pointOfSaleLongName);
                    }
                    sbDetailText.Append("\r\n");
                    sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.User + ": ");
                    sbDetailText.Append(userName);
                    if (displayName != null)
                    {
                        sbDetailText.Append(" - " + displayName);
                    }
                    sbDetailText.Append("\r\n");

                    if (dPlus1Time != null)
                    {
                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.Dplus1Time + ": ");
                        sbDetailText.Append(dPlus1Time);
                        sbDetailText.Append("\r\n");
                    }

                    if (uid != null)
                    {
                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.UID + ": ");
                        sbDetailText.Append(uid);
                        sbDetailText.Append("\r\n");
                    }

                    if (timezone != null)
                    {
                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.Timezone + ": ");
                        sbDetailText.Append(timezone);
                        sbDetailText.Append("\r\n");
                    }

                    // The address line appears only when an organization name exists; street and
                    // city are appended after it when present.
                    if (organizationName != null)
                    {
                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.Address + ": ");
                        sbDetailText.Append(organizationName);
                        if (addressStreet != null)
                        {
                            sbDetailText.Append(", " + addressStreet);
                        }
                        if (addressCity != null)
                        {
                            sbDetailText.Append(", " + addressCity);
                        }
                        sbDetailText.Append("\r\n");
                    }

                    // Delete-layer app ids are joined with commas, for example 3,7; the line is
                    // left out when the list is empty.
                    if (_clientSettings.DeleteLayerAppIds.Count > 0)
                    {
                        StringBuilder delLayerIdsSb = new StringBuilder();
                        foreach (int i in _clientSettings.DeleteLayerAppIds) 
                        {
                            if (delLayerIdsSb.Length > 0)
                            {
                                delLayerIdsSb.Append(",");
                            }
                            delLayerIdsSb.Append(i.ToString());
                        }

                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.DeleteLayerAppIds);
                        sbDetailText.Append(": ");
                        sbDetailText.Append(delLayerIdsSb.ToString());
                        sbDetailText.Append("\r\n");
                    }

                    if (service.CurrentPointOfSaleSalesConfig != null)
                    {
                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.ReadTicketReadDataCarrierOnly);
                        sbDetailText.Append(": ");
                        // Shows Yes or No for the read-only flag and the online data count from
                        // the sales channel.
                        if (service.CurrentPointOfSaleSalesConfig.SalesChannel.ReadDataCarrierOnly)
                        {
                            sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.Yes);
                        }
                        else 
                        {
                            sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.No);
                        }
                        sbDetailText.Append("\r\n");

                        sbDetailText.Append(TorvoZo.OposCashDesk.Properties.Resources.ReadTicketReadOnlineDataCount);
                        sbDetailText.Append(": ");
                        sbDetailText.Append(service.CurrentPointOfSaleSalesConfig.SalesChannel.ReadOnlineDataCount.ToString());
                        sbDetailText.Append("\r\n");
                    }

                }
                catch
                {

                }
            }

            // new: current working directory
            try
            {
                // Working directory, data directory and update URI are appended in angle brackets,
                // each in its own try.
                String s = System.IO.Directory.GetCurrentDirectory();
                sbDetailText.Append("\r\n\r\n");
                sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.WorkingDirectory);
                sbDetailText.Append(": <file://");
                sbDetailText.Append(s);
                sbDetailText.Append(">");
            }
            catch
            {
            }

            // new: data directory
            try
            {
                String dataDir = OposCashDeskBaseForm.CreateApplicationDataDir();
                sbDetailText.Append("\r\n");
                sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.DataDirectory);
                sbDetailText.Append(": <file://");
                sbDetailText.Append(dataDir);
                sbDetailText.Append(">");
            }
            catch
            {
            }



            // new: update uri
            try
            {
                String updateUri = _clientSettings.UpdateUri;
                sbDetailText.Append("\r\n");
                sbDetailText.Append(TorvoZo.ApplicationBase.Properties.Resources.UpdateUri);
                sbDetailText.Append(": <");
                sbDetailText.Append(updateUri);
                sbDetailText.Append(">");
            }
            catch
            {
            }

            // The dialog gets trace-file data so it can send traces along with the message.
            MessageDlgAdvancedForm2 mdaf = new MessageDlgAdvancedForm2(CashDeskEngine.SendTraceFileMetadata.CreateSendTraceFileData(), TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk);
            mdaf.Text = TorvoZo.OposCashDesk.Properties.Resources.About + " " + ver.Product;
            mdaf.Info(String.Empty, sbMainText.ToString(), sbDetailText.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);

            try
            {
                // If the dialog cannot be shown, a second dialog owned by this form reports the
                // error message.
                mdaf.ShowDialog();                
            }
            catch(Exception e)
            {
                MessageDlgAdvancedForm2 mdaf2 = new MessageDlgAdvancedForm2(CashDeskEngine.SendTraceFileMetadata.CreateSendTraceFileData(), TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk);
                mdaf2.Info(String.Empty, TorvoZo.OposCashDesk.Properties.Resources.ErrorAboutDialog, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);        
                mdaf2.ShowDialog(this);
            }
        }

        private void SetNewCulture(String culture)
        {
            // Sets both the culture and the UI culture of the current thread before resources are
            // reapplied.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);

            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                // A resource manager for this form's type is created per top-level control and
                // passed down to its descendants.
                System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(this.GetType());
                manager.ApplyResources(control, control.Name, new System.Globalization.CultureInfo(culture));
                SetNewCultureForSubControls(control, culture, manager);
            }
        }

        private void SetNewCultureForSubControls(System.Windows.Forms.Control control, String culture, System.ComponentModel.ComponentResourceManager resources)
        {
            foreach (System.Windows.Forms.Control ctrl in control.Controls)
            {
                // User controls are resolved with a manager for their own type, which is then used
                // for their descendants; if creating it fails the parent's manager is kept.
                if (ctrl is System.Windows.Forms.UserControl)
                {
                    try
                    {
                        resources = new System.ComponentModel.ComponentResourceManager(ctrl.GetType());
                    }
                    catch
                    {

                    }
                }

                // Applies the resources stored for the control's name in the new culture, then
                // recurses into its children.
                resources.ApplyResources(ctrl, ctrl.Name, new System.Globalization.CultureInfo(culture));
                SetNewCultureForSubControls(ctrl, culture, resources);
            }
        }

        protected void ReLogon()
        {
            // Reruns the business logic setup without the configurator. It is refused while the
            // basket has unconfirmed items; on success an interrupted production is recovered and
            // the main desk shown, on failure observers learn about the failure.
            _isConfigInProgress = true;

            // The filter state is remembered and restored on every exit path; in this class the
            // filter methods are empty and IsMessageFilterActive always returns false.
            bool isMsgFltr = IsMessageFilterActive();
            RemoveMessageFilter();

            // The system panel stays locked until the run ends successfully or is refused.
            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashDeskControlsSystemPanel, true);



            if (!IsConfigurationChangePossible())
            {
                StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.TryToChangeConfigButShoppingBasketNotEmpty,
                    TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        "Configuration change");
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashDeskControlsSystemPanel, false);
                ActivateMessageFilter(isMsgFltr);
                return;
            }

            // ClearMessages is a virtual hook that derived forms fill in.
            ClearMessages();

            OpenSalesServiceNotifyWindow();
            MessageToBootProgressInfo(GetVersionInfoOfApplicationString(), true);

            if (SalesServiceManagerController.SetupBusinessLogic(this).IsSuccessful)
            {
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.PostRebootOfBusinessLogicSuccessful);
                Application.DoEvents();

                CloseSalesServiceNotifyWindow();
                // The boot window is already closed when recovery runs; the close after this
                // branch then does nothing because both fields are null.
                TryCorrectAndBookIncompleteOrder(null);
            }
            else
            {
                // This path leaves _isConfigInProgress set and does not send the panel unlock
                // notification that follows below.
                FailedThatsItBackToCaller(String.Empty, isMsgFltr);
                return;
            }

            CloseSalesServiceNotifyWindow();
            Application.DoEvents();

            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashDeskControlsSystemPanel, false);

            _isConfigInProgress = false;

            ActivateMessageFilter(isMsgFltr);

            // The empty Guid is passed to the main desk hook, then observers are asked to refresh
            // preorders.
            ThatsItMoveToMainDesk(Guid.Empty);
            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.RefreshPreorder);
        }

        /// <summary>
        /// Configuration change
        /// </summary>
        /// <returns></returns>
        protected ConfiguratorCtrl.ChangesInfo Config(out bool businessLogicResetDone)
        {
            // businessLogicResetDone tells the caller whether SetupBusinessLogic ran, whether or
            // not it succeeded.
            businessLogicResetDone = false;
            _isConfigInProgress = true;

            bool isMsgFltr = IsMessageFilterActive();
            RemoveMessageFilter();

            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashDeskControlsSystemPanel, true);

            // The same basket check as in ReLogon refuses the change while unconfirmed items are
            // present.
            if (!IsConfigurationChangePossible())
            {
                StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.TryToChangeConfigButShoppingBasketNotEmpty,
                    TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        "Configuration change");
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashDeskControlsSystemPanel, false);
                ActivateMessageFilter(isMsgFltr);
                return ConfiguratorCtrl.ChangesInfo.None;
            }

            ClearMessages();

            // Configurator
            ConfiguratorForm configuratorForm = new ConfiguratorForm(_clientSettings, SalesServiceManagerController.SalesServiceManager);
            // The configurator runs modally; Cancel returns None and restores the filter state.
            configuratorForm.ShowDialog();

            if (configuratorForm.DialogResult == DialogResult.Cancel)
            {
                CloseSalesServiceNotifyWindow();
                ActivateMessageFilter(isMsgFltr);
                return ConfiguratorCtrl.ChangesInfo.None;
            }

            // A restart is offered only when the configurator asks for it; declining goes on with
            // the change handling below.
            if (configuratorForm.Restart)
            {
                if (StandardMessageBox.Show(Properties.Resources.RestartDlg_Message, 
                                            Properties.Resources.OposCashDesk,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            Properties.Resources.RestartDlg_Header) == DialogResult.Yes)
                {
                    _quickShutdown = true;
                    Restart();
                    return ConfiguratorCtrl.ChangesInfo.None;
                }
            }

            // Reaction (lighthouse effect)
            ConfiguratorCtrl.ChangesInfo ci = configuratorForm.ChangesInfo;

            // The reaction depends on the change: PrinterOnly rebuilds the ticket handler chain,
            // FiscalDeviceOnly reinitialises the fiscal device, and the business-logic flag or
            // both device flags together restart the whole business logic; any other value changes
            // nothing here.
            if (ci == ConfiguratorCtrl.ChangesInfo.PrinterOnly)
            {
                OpenSalesServiceNotifyWindow();
                MessageToBootProgressInfo(GetVersionInfoOfApplicationString(), true);

                // coder and printer
                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoSetTicketHandler + " ", false);

                // The existing ticket handler is removed before a new one is set up.
                if (SalesServiceManagerController.TicketHandler != null)
                {
                    SalesServiceManagerController.RemoveTicketHandler(SalesServiceManagerController.TicketHandler);
                }

                // The steps run in a fixed order: ticket handler, coder firmware check, device
                // initialisation, logon, update data check; the first failure reports it and
                // returns ci.
                if (!SalesServiceManagerController.SetupTicketHandler(ClientSettings, this, TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk).IsSuccessful)
                {
                    FailedThatsItBackToCaller(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoFailed, isMsgFltr);
                    return ci;
                }

                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoDone, true);


                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoCheckFirmewareVersion + " ", false);
                if (!SalesServiceManagerController.CheckFirmwareVersionForCodingDevice(_clientSettings).IsSuccessful)
                {
                    FailedThatsItBackToCaller(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoFailed, isMsgFltr);
                    return ci;
                }

                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoDone, true);


                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoDeviceInitialization + " ", false);
                if (!SalesServiceManagerController.FinalizeDeviceInitialization().IsSuccessful)
                {
                    FailedThatsItBackToCaller(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoFailed, isMsgFltr);
                    return ci;
                }

                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoDone, true);


                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoLogonForProduction + " ", false);
                if (!SalesServiceManagerController.SetupLogon(ClientSettings).IsSuccessful)
                {
                    FailedThatsItBackToCaller(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoFailed, isMsgFltr);
                    return ci;
                }

                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoDone, true);

                // The result of this check is not evaluated; "done" is reported anyway.
                SalesServiceManagerController.CheckUpdateInstallationData(false, ClientSettings.SimpleGui);             

                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoDone, true);

                CloseSalesServiceNotifyWindow();

                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.PostChangeOfCodingDeviceSuccessful);
                Application.DoEvents();
            }
            else if (ci == ConfiguratorCtrl.ChangesInfo.FiscalDeviceOnly)
            {
                OpenSalesServiceNotifyWindow();
                MessageToBootProgressInfo(GetVersionInfoOfApplicationString(), true);

                // SetupFiscalDeviceLogic returns a plain bool, unlike the other setup steps.
                if (SalesServiceManagerController.FiscalDeviceManager.SetupFiscalDeviceLogic(this))
                {
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.PostRebootOfBusinessLogicSuccessful);
                    Application.DoEvents();

                    CloseSalesServiceNotifyWindow();
                }
                else
                {
                    FailedThatsItBackToCaller(String.Empty, isMsgFltr);
                    return ci;
                }

                CloseSalesServiceNotifyWindow();
                Application.DoEvents();
            }
            else if ((ci & ConfiguratorCtrl.ChangesInfo.ConfigChangedRebootOfBusinessLogic) == ConfiguratorCtrl.ChangesInfo.ConfigChangedRebootOfBusinessLogic
                || ci == (ConfiguratorCtrl.ChangesInfo.PrinterOnly | ConfiguratorCtrl.ChangesInfo.FiscalDeviceOnly))
            {
                // whole business logic
                OpenSalesServiceNotifyWindow();
                MessageToBootProgressInfo(GetVersionInfoOfApplicationString(), true);

                // The business-logic flag counts even when other bits are set with it, while the
                // two device flags count only as that exact pair.
                var logicResult = 
                    SalesServiceManagerController.SetupBusinessLogic(this);

                // Set before the result is checked, so the caller learns that a reset was
                // attempted even when it failed.
                businessLogicResetDone = true;

                if (logicResult.IsSuccessful)
                {
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.PostRebootOfBusinessLogicSuccessful);
                    Application.DoEvents();

                    CloseSalesServiceNotifyWindow();
                    // After a reset of the whole business logic, an interrupted production is
                    // recovered just as at boot.
                    TryCorrectAndBookIncompleteOrder(null);
                }
                else
                {
                    FailedThatsItBackToCaller(String.Empty, isMsgFltr);
                    return ci;
                }

                CloseSalesServiceNotifyWindow();
                Application.DoEvents();
            }

            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LockCashDeskControlsSystemPanel, false);

            _isConfigInProgress = false;

            ActivateMessageFilter(isMsgFltr);

            // The main desk is shown only when the configurator closed with OK.
            if (configuratorForm.DialogResult == DialogResult.OK)
            {
                ThatsItMoveToMainDesk(Guid.Empty);
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.RefreshPreorder);
            }

            return ci;
        }

        protected virtual void ThatsItMoveToMainDesk(Guid guid)
        {
        }

        private void FailedThatsItBackToCaller(String message, Boolean isMsgFltr)
        {
            // message only decides whether a failure line is written; the written text is always
            // BootProgressInfoFailed.
            if (message.Length > 0)
            {
                MessageToBootProgressInfo(TorvoZo.OposCashDesk.Properties.Resources.BootProgressInfoFailed, true);
            }

            CloseSalesServiceNotifyWindow();

            // Observers are told that the configuration change failed; the system panel is not
            // unlocked here.
            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.PostConfigChangeFailure);

            ActivateMessageFilter(isMsgFltr);
        }

        protected Boolean IsConfigurationChangePossible()
        {
            // A change is blocked only when the order has items and no confirmation number yet; a
            // confirmed order with items does not block it.
            if (CashDeskEngine.Instance.IsOrderAvailable())
            {
                if (CashDeskEngine.Instance.Order.OrderItemsCount > 0)
                {
                    if (String.IsNullOrEmpty(CashDeskEngine.Instance.Order.ConfirmationNumber))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// These message filter methods do nothing in this class, and IsMessageFilterActive always
        /// returns false.
        /// </summary>
        public void AddMessageFilter()
        {
        }

        public void RemoveMessageFilter()
        {
        }

        private void ActivateMessageFilter(Boolean isActive)
        {
        }

        public Boolean IsMessageFilterActive()
        {
            return false;
        }

        protected void OnlineHelp()
        {
            // Default major version used when the assembly version cannot be read.
            String uiVersion = "11";

            try
            {
                AssemblyInfoAccessor ver = new AssemblyInfoAccessor(Assembly.GetExecutingAssembly());
                String productVersion = ver.Version;
                String[] items = ver.Version.Split('.');
                if (items.Length > 0)
                {
                    // Only the first part of the assembly version selects the help path.
                    uiVersion = items[0];
                }
            }
            catch
            {
            }

            HttpResponseMessage response = null;

            HttpClient httpClientLocal = null;
            response = null;

            bool isLocalEmpty = false;


            // The second - language-independent - update uri
            String updateUri = String.Format(@"https://updateserver.torvozo.example/pub/torvozo/software/opos{0}/doc/en/OposCashDeskHelp.pdf", uiVersion); // Fallback - *CAUTION*: no-language specific
            // The localized address uses the two-letter UI language code, the fallback the English
            // folder.
            String updateUriLocal = String.Format(@"https://updateserver.torvozo.example/pub/torvozo/software/opos{0}/doc/{1}/OposCashDeskHelp.pdf",
                                uiVersion, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);


            String url = updateUriLocal;

            try
            {
                try
                {
                    httpClientLocal = new HttpClient();
                    httpClientLocal.Timeout = new System.TimeSpan(0, 0, 5);

                    // The request runs on the thread pool and is awaited with Result, blocking the
                    // UI thread for up to the five-second timeout.
                    response = Task.Run(async () => await httpClientLocal.GetAsync(new Uri(url))).Result;
                }
                catch
                {
                    isLocalEmpty = true;
                }

                // An exception or a non-OK status for the localized address triggers one try with
                // the English one; if that fails too, the localized address is kept. With English
                // as UI language both addresses match and no second request is made.
                if (isLocalEmpty || response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    if (url != updateUri)
                    {
                        url = updateUri;

                        httpClientLocal = new HttpClient();
                        httpClientLocal.Timeout = new System.TimeSpan(0, 0, 5);
                        response = Task.Run(async () => await httpClientLocal.GetAsync(new Uri(url))).Result;
                        if (response.StatusCode != System.Net.HttpStatusCode.OK)
                        {
                            url = updateUriLocal;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteException("Error accessing online help!", e, Trace.Component.Cashdesk, Trace.Module.OPOS);
                // Any error in the fallback also ends with the localized address.
                url = updateUriLocal;
            }

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = url;
            // UseShellExecute hands the address to the system's default handler for it.
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.RedirectStandardOutput = false;
            try
            {
                p.Start(); 
                return;
            }
            catch (Exception e)
            {
                CashDeskError.Err(CashDeskError.Error.HelpLaunchFailed, CashDeskError.Activity.MessageBox, e.Message, MessageBoxIcon.Error);
            }
        }

        protected void Help()
        {
            OnlineHelp();
        }

        private String DetectHelpfilePath(String fileHelp, String fileHelpFallback)
        {
            // Returns the first of the two paths that exists, or an empty string when neither
            // does.
            String path = "";
            if (System.IO.File.Exists(fileHelp))
            {
                path = fileHelp;
            }
            else if (System.IO.File.Exists(fileHelpFallback))
            {
                path = fileHelpFallback;
            }

            return path;
        }

        protected bool PickUp()
        {
            // Shows the pickup dialog owned by this window. A single selected reservation loads if
            // its products exist; with several, the available ones are kept, two or more start
            // bulk production with the first loaded, one is loaded alone. False means nothing
            // could be loaded or the dialog was not confirmed.
            PickupDialog pickupDlg = new PickupDialog(SalesServiceManagerController.SalesServiceManager, _clientSettings.BulkReservationProduction);

            // WindowInteropHelper sets this WinForms handle as owner of the WPF dialog, so
            // CenterOwner has a window to centre on.
            new System.Windows.Interop.WindowInteropHelper(pickupDlg).Owner = this.Handle;

            pickupDlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            if (pickupDlg.ShowDialog().Value == true)

            {
                if (Doc.ShowDataCarrier == true)
                {
                    // Switches off the data carrier view before a reservation is loaded.
                    Doc.ShowDataCarrier = false;
                }

                List<Order> reservations = pickupDlg.SelectedOrders;
                if (reservations.Count == 1)
                {
                    if (!AppOrderHelper.ReservationProductsAvailable(reservations[0]))
                    {
                        StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.ProductForReservationNotFound_Message, TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                            System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, TorvoZo.OposCashDesk.Properties.Resources.ProductForReservationNotFound_Header);
                        return false;
                    }

                    CashDeskEngine.Instance.Controller.FillShoppingBasketRemote(reservations[0], true);

                    return true;
                }
                else if (reservations.Count > 1)
                {
                    // Reservations whose products are unavailable are skipped.
                    List<Order> sufficientReservations = new List<Order>();
                    int countInsufficientReservations = 0;

                    foreach (Order reservation in reservations)
                    {
                        if (!AppOrderHelper.ReservationProductsAvailable(reservation))
                        {
                            ++countInsufficientReservations;
                            continue;
                        }
                        sufficientReservations.Add(reservation);
                    }

                    // mass production with several orders
                    if (sufficientReservations.Count > 1)
                    {
                        // Bulk production is initialised with all available reservations and then
                        // the first of them is loaded into the basket.
                        _doc.InitBulkReservationProduction(sufficientReservations);
                        CashDeskEngine.Instance.Controller.FillShoppingBasketRemote(sufficientReservations[0], true);

                        return true;
                    }
                    // single
                    else if (sufficientReservations.Count == 1)
                    {
                        CashDeskEngine.Instance.Controller.FillShoppingBasketRemote(sufficientReservations[0], true);
                        return true;
                    }

                    return false;
                }

                return false;
            }



            return false;
        }

        protected bool IsIssueTimePeriodValid(Product product)
        {
            // A merchandise product with an issue validity period is valid only when the
            // server-corrected current time lies inside it; other products and those without a
            // period always pass.
            MerchandizeProduct mProd = product as MerchandizeProduct;
            if (mProd != null)
            {
                TimePeriod issueTimePeriod = mProd.IssueValidityTime;
                DateTime currentTime = DateTime.Now + SalesServiceManagerController.SalesServiceManager.GetServerTimeOffset();

                if (issueTimePeriod != null && !issueTimePeriod.IsIncluding(currentTime))
                {
                    Trace.Write("IsIssueTimePeriodValid failed, product=" + mProd.Name + " " + issueTimePeriod.ToString() + " now (corrected)=" + currentTime.ToString(),
                        System.Diagnostics.TraceLevel.Warning,
                        Trace.Component.Cashdesk,
                        Trace.Module.OPOS); 
                    return false;
                }
            }

            return true;
        }

        protected Boolean GetShutdownConfirmed()
        {
            // Quick shutdown returns true at once without asking.
            if (_quickShutdown)
            {
                return true;
            }

            Boolean isShutdownConfirmed = false;

            Cursor cursor = Cursor;
            // Wait cursor and a disabled form make the confirmation modal; only Cancel re-enables
            // the form and restores the cursor, while OK leaves both as they are.
            Cursor = Cursors.WaitCursor;
            Enabled = false;

            if (MessageBox.Show(this,
                    TorvoZo.OposCashDesk.Properties.Resources.ShutdownDlg_Message,
                        TorvoZo.OposCashDesk.Properties.Resources.ShutdownDlg_Header,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK)
            {
                isShutdownConfirmed = true;
            }
            else
            {
                Enabled = true;
                Cursor = cursor;
            }

            return isShutdownConfirmed;
        }

        public virtual Bitmap GetShoppingBasketImage()
        {
            return null;
        }

        public void PrintShoppingBasket()
        {
            PrintShoppingBasketFromModel();
        }

        protected virtual void PrintShoppingBasketFromModel()
        {
        }

        // Printer
        // 20191024: Use the default printer instead of ownly selecting a printer
        protected PrinterSettings GetDefaultPrinterSettings()
        {
            // Returns settings for the default printer; if none is marked default the last
            // installed printer's settings come back, and null when no printer is installed.
            PrinterSettings printerSettings = null;
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                printerSettings = new PrinterSettings();
                printerSettings.PrinterName = printer;

                if (printerSettings.IsDefaultPrinter)
                {
                    break;
                }
            }

            return printerSettings;
        }

        protected PrinterSettings SelectPrinterSettings()
        {
            // Returns the chosen printer's settings, or null when the dialog is not confirmed.
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return printDialog.PrinterSettings;
            }

            return null;
        }

        void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            ImageAttributes imageAttributes = new ImageAttributes();
            // White pixels become transparent while the image is drawn.
            imageAttributes.SetColorKey(Color.White, Color.White);

            float printableWidth;
            float printableHeight;

            // For landscape pages the printable area's width and height are swapped.
            if (e.PageSettings.Landscape)
            {
                printableWidth = (int)e.PageSettings.PrintableArea.Height;
                printableHeight = e.PageSettings.PrintableArea.Width;
            }
            else
            {
                printableWidth = e.PageSettings.PrintableArea.Width;
                printableHeight = (int)e.PageSettings.PrintableArea.Height;
            }

            Size imageSizeInMM;
            // The larger ratio of image size to printable size sets the scale, so the image fits
            // in both directions with its aspect ratio kept. Example: a 2000x1000 image on an
            // 800x1100 area gives ratios 2.5 and about 0.91, and dividing by 2.5 gives 800x400.
            Single factorToDividePrintableWidth = shoppingBasketImage.Width / printableWidth;
            Single factorToDividePrintableHeight = shoppingBasketImage.Height / printableHeight;

            if (factorToDividePrintableWidth > factorToDividePrintableHeight)
            {
                imageSizeInMM = Size.Truncate(new SizeF(shoppingBasketImage.Width / factorToDividePrintableWidth, shoppingBasketImage.Height / factorToDividePrintableWidth));
            }
            else
            {
                imageSizeInMM = Size.Truncate(new SizeF(shoppingBasketImage.Width / factorToDividePrintableHeight, shoppingBasketImage.Height / factorToDividePrintableHeight));
            }

            // Drawn from the page origin at the computed size, with the whole image as the source
            // rectangle in pixels.
            e.Graphics.DrawImage(shoppingBasketImage,
                new Rectangle(0, 0, imageSizeInMM.Width, imageSizeInMM.Height),
                0, 0, shoppingBasketImage.Width, shoppingBasketImage.Height, GraphicsUnit.Pixel, imageAttributes);

            // The basket always fits on one page.
            e.HasMorePages = false;
        }

        delegate B2CContactImageResult ShowB2CContactFormDelegate(Contact contact, Photo contactImage, List<ContactFieldType> mandatoryContactFields, SalesServiceManager salesServiceManager, ClientSettings clientSettings, String captionText, Product product, Category consumerCategory, PhotoRequiredType photoRequired, int sequenceNumber, int totalNumber);

        public B2CContactImageResult ShowB2CContactForm(Contact contact,
                                                        Photo contactImage,
                                                        List<ContactFieldType> mandatoryContactFields,
                                                        SalesServiceManager salesServiceManager,
                                                        ClientSettings clientSettings,
                                                        String captionText, 
                                                        Product product, 
                                                        Category consumerCategory, 
                                                        PhotoRequiredType photoRequired, 
                                                        int sequenceNumber, 
                                                        int totalNumber)
        {
            // Called from another thread, the method re-enters itself on the UI thread through
            // Invoke and returns that call's result.
            if (this.InvokeRequired)
            {
                return (B2CContactImageResult)Invoke(new ShowB2CContactFormDelegate(ShowB2CContactForm), new object[] { contact, contactImage, mandatoryContactFields, salesServiceManager, clientSettings, captionText, product, consumerCategory, photoRequired, sequenceNumber, totalNumber });
            }

            String productName = String.Empty;
            if (product != null)
            {
                productName = product.Name;
            }

            String categoryName = String.Empty;
            if (consumerCategory != null)
            {
                categoryName = consumerCategory.DisplayName;
                IAgeLimits ageLimits = consumerCategory.AgeLimits;
            }

            TorvoZo.ApplicationBase.ContactGui.ContactFormHeader header =
                new TorvoZo.ApplicationBase.ContactGui.ContactFormHeader(TorvoZo.OposCashDesk.Properties.Resources.B2C_ContactManagement
                                                                        , TorvoZo.OposCashDesk.Properties.Resources.Product
                                                                        , productName                                                                            
                                                                        , categoryName                                                                            
                                                                        , sequenceNumber
                                                                        , totalNumber);
            
            B2CContactForm dlg = 
                new B2CContactForm(header
                                    , null
                                    , clientSettings
                                    , contact
                                    , contactImage
                                    , photoRequired
                                    , null
                                    , false
                                    , mandatoryContactFields
                                    , product
                                    , consumerCategory
                                    , true);

            // Cancel or any other non-OK result gives a Cancel result without image data.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return new B2CContactImageResult(DialogResult.Cancel);
            }
            else
            {
                // On OK the result carries the dialog's contact image and the changes made to it.
                return new B2CContactImageResult(dlg.ContactImage, dlg.ContactImageChanges, DialogResult.OK);
            }
        }

        delegate Photo ShowPhotoUploadFormDelegate(ClientSettings clientSettings, String captionText, Product product, Category consumerCategory, int sequenceNumber, int totalNumber);
        public Photo ShowPhotoUploadForm(ClientSettings clientSettings, String captionText, Product product, Category consumerCategory, int sequenceNumber, int totalNumber)
        {
            // Marshals to the UI thread in the same way as the contact form.
            if (this.InvokeRequired)
            {
                return (Photo)Invoke(new ShowPhotoUploadFormDelegate(ShowPhotoUploadForm), new object[] { clientSettings, captionText, product, consumerCategory, sequenceNumber, totalNumber });
            }

            String productName = String.Empty;
            if (product != null)
            {
                productName = product.Name;
            }

            String categoryName = String.Empty;
            if (consumerCategory != null)
            {
                categoryName = consumerCategory.DisplayName;
                IAgeLimits ageLimits = consumerCategory.AgeLimits;
            }

            TorvoZo.ApplicationBase.ContactGui.ContactFormHeader header = 
                new TorvoZo.ApplicationBase.ContactGui.ContactFormHeader(TorvoZo.OposCashDesk.Properties.Resources.B2C_PhotoSelection
                                                                        , TorvoZo.OposCashDesk.Properties.Resources.Product
                                                                        , productName                                                                            
                                                                        , categoryName                                                                            
                                                                        , sequenceNumber
                                                                        , totalNumber);
            
            PhotoUploadForm dlg = 
                new PhotoUploadForm(header
                                    , null
                                    , clientSettings);
            dlg.ShowCapturePhotoConext = true;

            DialogResult dr = DialogResult.None;
            // Repeats until the user confirms with an image or cancels; OK without an image, and
            // any other result, reopens the dialog.
            do
            {
                dr = dlg.ShowDialog();
                if (dr == System.Windows.Forms.DialogResult.OK && dlg.Image != null)
                {
                    break;
                }
            } while(dr != System.Windows.Forms.DialogResult.Cancel);

            Photo photo = null;
            // Only a confirmed image becomes a Photo; cancelling returns null.
            if (dr == System.Windows.Forms.DialogResult.OK && dlg.Image != null)
            {
                photo = new Photo(dlg.Image);
            }

            return photo;
        }

        delegate Contact ShowContactSelectFormDelegate(SalesServiceManager salesServiceManager, ClientSettings clientSettings, String captionText, Product product, Category consumerCategory, PhotoRequiredType photoRequired, int sequenceNumber, int totalNumber, DateTime validFrom);
        public Contact ShowContactSelectForm(SalesServiceManager salesServiceManager, ClientSettings clientSettings, String captionText, Product product, Category consumerCategory, PhotoRequiredType photoRequired, int sequenceNumber, int totalNumber, DateTime validFrom)
        {
            // Marshals to the UI thread, then shows the contact selection with the consumer
            // category's age limits; the selected contact comes back on OK, otherwise null.
            if (this.InvokeRequired)
            {
                return (Contact)Invoke(new ShowContactSelectFormDelegate(ShowContactSelectForm), new object[] { salesServiceManager, clientSettings, captionText, product, consumerCategory, photoRequired, sequenceNumber, totalNumber, validFrom });
            }

            String productName = String.Empty;
            if (product != null)
            {
                productName = product.Name;
            }

            String categoryName = String.Empty;
            IAgeLimits ageLimits = null;
            if (consumerCategory != null)
            {
                categoryName = consumerCategory.DisplayName;
                ageLimits = consumerCategory.AgeLimits;
            }

            TorvoZo.ApplicationBase.ContactGui.ContactFormHeader header =
                new TorvoZo.ApplicationBase.ContactGui.ContactFormHeader(TorvoZo.OposCashDesk.Properties.Resources.B2C_ContactManagement
                                                                        , TorvoZo.OposCashDesk.Properties.Resources.Product
                                                                        , productName
                                                                        , categoryName
                                                                        , sequenceNumber
                                                                        , totalNumber);

            ContactSelectForm dlg = new ContactSelectForm(header
                                                            , salesServiceManager
                                                            , clientSettings
                                                            , photoRequired
                                                            , null
                                                            , false
                                                            , true
                                                            , ageLimits
                                                            , product
                                                            , consumerCategory
                                                            , validFrom
                                                            , SalesServiceManagerController.GetB2CContactTypeData()
                                                            , SalesServiceManagerController.GetB2CContactTypesData()
                                                            );
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return dlg.SelectedContact;
            }
            return null;
        }

        internal void HandleCancelationTransaction(Order order, OrderItem orderItem, Oss.Orders.TicketItem ticketItem, ulong quantity, Price moneyBack, CancelOrderItemResultData cancelResult)
        {
            // Records a cancellation: a shift transaction with a refund payment when shifts are
            // used, a fiscal booking of the cancellation orders when a fiscal device exists,
            // release of contingent bookings, and a cancellation receipt printed automatically
            // when AutoReceipt is on. payment stays null without shift handling and is passed to
            // the fiscal booking as is.
            Payment payment = null;
            if (Properties.Settings.Default.UsePaymentAndShift && SalesServiceManagerController.Shift != null)
            {
                DateTime timestamp = DateTime.Now;
                String transactionNumber = order.ConfirmationNumber;

                // The shift transaction amount is zero; the returned money appears only through
                // the payment item built from moneyBack.
                ShiftTransaction shiftTransaction = 
                    SalesServiceManagerController.SalesServiceManager.CreateShiftTransaction(timestamp
                                                                                            , SalesServiceManagerController.PointOfSaleId
                                                                                            , null
                                                                                            , transactionNumber
                                                                                            , TorvoZo.Common.Financial.Money.Zero
                                                                                            , null
                                                                                            , true);

                // Protocol faulty cancellations for easier traceability
                CancelationInfo cancelationInfo = new CancelationInfo(cancelResult.OriginalOrderId, cancelResult.CancelationOrderId, cancelResult.CorrectionOrderId, moneyBack.GrossPrice);
                // The cancellation info links original, cancellation and correction order ids with
                // the gross amount returned.
                SalesServiceManagerController.SalesServiceManager.AddCancelationInfoToShiftTransaction(shiftTransaction, cancelationInfo);
                
                // The final true forces a random payment type, so no payment dialog appears here.
                PaymentItem item =
                    CreatePaymentItem(SalesServiceManagerController.PaymentTypes
                                            , SalesServiceManagerController.CardIssuers
                                            , timestamp
                                            , moneyBack.GrossPrice
                                            , transactionNumber, true);

                List<PaymentItem> paymentItems = new List<PaymentItem>();
                paymentItems.Add(item);
                payment = new Payment(timestamp, paymentItems);

                SalesServiceManagerController.SalesServiceManager.SetPaymentForShiftTransaction(shiftTransaction, payment);

                SalesServiceManagerController.SalesServiceManager.BookShiftTransaction(SalesServiceManagerController.Shift, shiftTransaction);
            }

            // Fiscal device transaction handling
            if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice && cancelResult != null)
            {
                Order origOrderX = null;
                Order cancelOrderX = null;

                DateTime transactionDate = DateTime.Now;
                String transactionCode = null;

                // a.) Retrieve data
                if (cancelResult.CancelationOrderId != Guid.Empty)
                {
                    // The order fetched with CancelationOrderId is stored in origOrderX and
                    // supplies the date and transaction code for the fiscal booking.
                    origOrderX = SalesServiceManagerController.SalesServiceManager.GetOrder(cancelResult.CancelationOrderId);
                }

                // b.) Retrieve potential additional cancelation target order
                if (cancelResult.CorrectionOrderId != Guid.Empty && cancelResult.CorrectionOrderId != cancelResult.CancelationOrderId)
                {
                    // The correction order is fetched only when it exists and differs from the
                    // cancellation order, so the same order is not booked twice.
                    cancelOrderX = SalesServiceManagerController.SalesServiceManager.GetOrder(cancelResult.CorrectionOrderId);
                }

                // c.) Create set of orders
                List<Order> cancelationOrders = new List<Order>();
                if (origOrderX != null)
                {
                    cancelationOrders.Add(origOrderX);

                    transactionDate = origOrderX.Date;
                    transactionCode = origOrderX.PaymentTransactionCode;
                }

                // Without a cancellation order the fiscal booking uses the current time and a null
                // transaction code.
                if (cancelOrderX != null)
                {
                    cancelationOrders.Add(cancelOrderX);
                }

                // d.) Try to use transaction code from original order
                SalesServiceManagerController.FiscalDeviceManager.BookFiscalOrder(
                    cancelationOrders, 
                    payment, 
                    Guid.Empty, 
                    transactionCode, 
                    transactionCode, 
                    transactionDate,
                    FiscalTransactionType.Standard);                
            }

            try
            {
                // Contingent release narrows to the single ticket if given, otherwise covers every
                // ticket of the item, otherwise of the whole order; errors are only traced.
                if (ticketItem != null)
                {
                    ContingentManager.CancelBooking(ticketItem, SalesServiceManagerController.SalesServiceManager);                    
                }
                else
                {
                    if (orderItem != null)
                    {
                        foreach (TicketItemBase tb1 in orderItem.TotalTicketItems)
                        {
                            foreach (TicketItemBase tb2 in tb1.AssignedTicketItems)
                            {
                                ContingentManager.CancelBooking((Oss.Orders.TicketItem)tb2, SalesServiceManagerController.SalesServiceManager);        
                            }
                        }
                    }
                    else if (order != null)
                    {
                        foreach (TicketItemBase tb1 in order.TotalTicketItems)
                        {
                            foreach (TicketItemBase tb2 in tb1.AssignedTicketItems)
                            {
                                ContingentManager.CancelBooking((Oss.Orders.TicketItem)tb2, SalesServiceManagerController.SalesServiceManager);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Trace.WriteException("Could not cancel contingent management booking!", e, Trace.Component.Cashdesk, Trace.Module.OPOS);
            }

            // The receipt is created for every cancellation, while printing depends on
            // AutoReceipt.
            CashDeskEngine.Instance.CreateCancelationReceipt(order, orderItem, quantity, ticketItem, moneyBack);

            if (_clientSettings.AutoReceipt == true)
            {
                PrintCancelationReceipt();
            }
        }

        internal static PaymentItem CreatePaymentItem(List<PaymentType> paymentTypes, 
                                                        List<BankCardIssuer> cardIssuers, 
                                                        DateTime timestamp, 
                                                        TorvoZo.Common.Financial.Money amount,
                                                        String transactionNumber, 
                                                        Boolean isPaymentRandom)
        {
            // Creates one deposit payment item for the amount; with isPaymentRandom a payment type
            // is picked at random, otherwise PaymentForm2 lets the user choose and its Payment is
            // returned.
            PaymentItem paymentItem = null;

            if (isPaymentRandom)
            {
                if (paymentTypes == null)
                    throw new ArgumentNullException("paymentTypes");

                if (paymentTypes.Count == 0)
                    throw new InvalidOperationException("No payment types defined.");

                // A new Random per call; Next(count) gives an index from 0 to count - 1, so each
                // defined payment type can be chosen.
                Random random = new Random();
                int index = random.Next(paymentTypes.Count);
                PaymentType type = paymentTypes[index];
                if (type.Type == PaymentTypeEnum.Electronic)      // Electronic payment types
                {
                    // The authorization number is built from the current tick count, so
                    // consecutive calls get different numbers.
                    string authorizationNumber = string.Format("OPOS_AUTHNO_{0}", DateTime.Now.Ticks.ToString());
                    paymentItem = new ElectronicPaymentItem(type, amount, PaymentItemUsage.Deposit, timestamp, false)
                    {
                        TransactionNumber = transactionNumber,
                        AuthorizationNumber = authorizationNumber
                    };
                }
                else    // Cash, Check, Voucher, Contact
                {
                    paymentItem = new PaymentItem(type, amount, PaymentItemUsage.Deposit);

                    // ExternalContactId is used for local payments only and is mandatory, if contact payment type is selected
                    if (type.Type == PaymentTypeEnum.Contact)
                    {
                        // Contact payments get a new random contact id.
                        paymentItem.ContactId = Guid.NewGuid();
                    }
                }
            }
            else
            {
                PaymentForm2 dlg = new PaymentForm2( paymentTypes, cardIssuers, timestamp, amount, transactionNumber);
                dlg.ShowDialog();
                paymentItem = dlg.Payment;
            }

            return paymentItem;
        }

        #endregion

        internal static void UndoLastFiscalOrder()
        {
            // Does nothing without a fiscal device; when the device cannot cancel, the user gets a
            // warning instead.
            if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice)
            {
                if (SalesServiceManagerController.FiscalDeviceManager.FiscalDeviceAllowsCancel)
                {
                    try
                    {
                        // Errors from the cancel are swallowed, so the caller continues as if the
                        // undo had worked.
                        SalesServiceManagerController.FiscalDeviceManager.CancelLastFiscalOrder();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    StandardMessageBox.Show(
                        Properties.Resources.FiscalDeviceUndoTransactionNotSupported
                        , Properties.Resources.OposCashDesk
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning
                        , Properties.Resources.CashDeskErrorDialogCaption);
                }
            }
        }

        internal static void CreateAndBookShiftTransaction(Order order, Boolean isPaymentRandom)
        {
            // Books a shift transaction for the order's gross price: the transaction is created,
            // the order linked, a payment with one item built and attached, and the whole booked
            // into the current shift; each step uses the previous one's result.
            if (order == null)
                throw new ArgumentNullException("order");

            DateTime timestamp = DateTime.Now;
            // The confirmation number serves as transaction number for both the shift transaction
            // and the payment item.
            String transactionNumber = order.ConfirmationNumber;

            ShiftTransaction shiftTransaction =
                SalesServiceManagerController.SalesServiceManager.CreateShiftTransaction(
                    timestamp,
                    SalesServiceManagerController.PointOfSaleId,
                    null,
                    transactionNumber,
                    order.Price.GrossPrice,
                    null,
                    true);

            SalesServiceManagerController.SalesServiceManager.SetOrderForShiftTransaction(
                shiftTransaction,
                order);

            PaymentItem item =
                CreatePaymentItem(SalesServiceManagerController.PaymentTypes,
                                    SalesServiceManagerController.CardIssuers, timestamp, order.Price.GrossPrice, transactionNumber, isPaymentRandom);

            Payment payment = SalesServiceManagerController.SalesServiceManager.CreatePayment(timestamp, null, true);
            SalesServiceManagerController.SalesServiceManager.AddPaymentItem(payment, item, true);

            SalesServiceManagerController.SalesServiceManager.SetPaymentForShiftTransaction(
                shiftTransaction, payment);

            SalesServiceManagerController.SalesServiceManager.BookShiftTransaction(
                SalesServiceManagerController.Shift, shiftTransaction);
        }

        /// <summary>
        /// Check, whether the exception has been caused by incompleteShoppingBasketInfo.Count != 0.
        /// </summary>
        /// <param name="exc">The exception that occured while producing the tickets</param>
        /// <param name="incompleteShoppingBasketInfo">List of names of still erroneous shopping basket items, may be null</param>
        /// <returns>True if exception has been handled.</returns>
        internal bool HandleServerBusyError(Exception exc, List<String> incompleteShoppingBasketInfo)
        {
            // Server busy is detected from the catalog-update error code on a production or
            // service exception with server details, or else from a fixed message text anywhere in
            // the inner exception chain.
            bool isServerBusy = false;
            TicketProductionException te = exc as TicketProductionException;
            if (te != null)
            {
                if (te.ServerExceptionDetails != null && te.ErrorCode == SalesServiceErrorCode.DTA_ServerBusyCatalogUpdate)    // For some reason sometimes DetermineProduct fails. Often it works at the next try.
                {
                    isServerBusy = true;
                }
            }
            else
            {
                SalesServiceManagerException se = exc as SalesServiceManagerException;
                if (se != null && se.ServerExceptionDetails != null && se.ErrorCode == SalesServiceErrorCode.DTA_ServerBusyCatalogUpdate)    // For some reason sometimes DetermineProduct fails. Often it works at the next try.
                {
                    isServerBusy = true;
                }
            }

            if(!isServerBusy)
            {
                // Walks the whole InnerException chain; after a text match exc refers to the
                // matching inner exception, and that one is passed to the error box below.
                while(exc != null)
                {
                    if(exc.Message.Contains("contractor is currently updating catalog data"))
                    {
                        isServerBusy = true;
                        break;
                    }

                    exc = exc.InnerException;
                }
            }

            if (isServerBusy)
            {
                // With basket info the production error dialog is shown using the state's
                // description; without it a plain error box appears.
                if (incompleteShoppingBasketInfo != null)
                {
                    ShowProductionError(CashDeskError.Error.ServerBusy,
                        CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, incompleteShoppingBasketInfo);
                    TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                }
                else
                {
                    CashDeskError.Err(CashDeskError.Error.ServerBusy, CashDeskError.Activity.MessageBox, exc);
                    Trace.Write("BackgroundWorkerProduction_RunWorkerCompleted: Server busy error because of catalog import happened!", System.Diagnostics.TraceLevel.Error, Trace.Component.Cashdesk, Trace.Module.OPOS);
                }

                // Server notifications are processed at once as after an exception, without
                // forcing shutdown on error notifications.
                this.ProcessServerNotifications(true, false);


                return true;
            }

            return false;
        }

        private void TraceProductionException(Exception exception)
        {
            if (exception != null)
            {
                Trace.WriteException("Production exception occured", exception, Trace.Component.Cashdesk, Trace.Module.OPOS);
            }
        }

        internal bool CheckWebException(Exception exception)
        {
            // Any WebException shows an error and exits the application, returning true; other
            // exceptions return false.
            WebException web = exception as WebException;
            if (web != null)
            {
                CashDeskError.Err(CashDeskError.Error.WebExceptionShutdown, CashDeskError.Activity.MessageBox, web);
                _quickShutdown = true;
                Exit();
                return true;
            }

            return false;
        }

        internal Boolean HandleProductionException(List<String> incompleteShoppingBasketInfo, TicketProductionException exc)
        {
            // A contingent-exceeded error shows the product's name in the message; a server-busy
            // error exits the application and returns false; anything else is shown as a fatal
            // production error. True means the error was shown and the application keeps running.
            if (exc.ServerExceptionDetails != null && exc.ErrorCode == SalesServiceErrorCode.DTA_ProductContingentExceeded)
            {
                object[] formatArgs = new object[1];
                try
                {
                    formatArgs[0] = exc.TicketItem.ParentTicketOrderItem.Product.Name;
                }
                catch
                {
                    // A product name that cannot be reached is replaced by the resource text for
                    // unknown.
                    formatArgs[0] = Properties.Resources.Unknown;
                }

                ShowProductionError(CashDeskError.Error.ContingentExceeded,
                                    formatArgs,
                                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription,
                                    incompleteShoppingBasketInfo);
                TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
            }
            else if (!HandleServerBusyError(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException, incompleteShoppingBasketInfo))
            {
                // Reached when HandleServerBusyError found no server-busy condition and therefore
                // showed nothing.
                ShowProductionError(CashDeskError.Error.ProductionFatalError,
                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, incompleteShoppingBasketInfo);
                TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
            }
            else
            {
                // HandleServerBusyError has already shown the message; the application exits
                // without confirmation.
                _quickShutdown = true;
                Exit();
                return false;
            }

            return true;
        }

        public class ConversionReportInfo
        {
            private readonly Contractor _contractor;
            private readonly ConversionReport _conversionReport;

            /// <summary>
            /// Holds a contractor and its conversion report together; both are read-only after
            /// construction.
            /// </summary>
            public ConversionReportInfo(Contractor contractor, ConversionReport conversionReport)
            {
                _contractor = contractor;
                _conversionReport = conversionReport;
            }

            public Contractor ContractorX
            {
                get { return _contractor; }
            }

            public ConversionReport ConversionReportX
            {
                get { return _conversionReport; }
            }
        }

        delegate Boolean ReloadCatalogDelegate();
        public Boolean ReloadCatalog()
        {
            // Handle multiple access issues by invoke
            try
            {
                // Checks at most once an hour whether any local catalog version differs from the
                // server's; a difference shows a message and restarts the application, returning
                // true.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ReloadCatalogDelegate(ReloadCatalog));
                }

                Boolean isCatalogExpired = false;


                // A call within an hour of the last check returns false at once; with a check at
                // 10:00, a call at 10:40 does nothing and one at 11:05 compares again.
                if ((DateTime.Now - _lastCheck).TotalHours < 1)
                {
                    return false;
                }

                // The time is updated before the comparison, so a failed comparison also waits an
                // hour before the next attempt.
                _lastCheck = DateTime.Now;

                SalesServiceManager svc = SalesServiceManagerController.SalesServiceManager;
                if (svc != null)
                {
                    // Compare catalog version context local to catalog version from middleware
                    foreach (CatalogContext catalogContext in svc.GetCatalogContexts)
                    {
                        // Check for unequal catalog version (no comparsion of version string parameter, because of lack of operator <, >)
                        if (svc.GetCatalogVersion(catalogContext.CatalogId) != catalogContext.CatalogVersion)
                        {
                            // Any unequal version counts, whether older or newer.
                            isCatalogExpired = true;
                            break;
                        }
                    }
                }

                if (isCatalogExpired)
                {
                    StandardMessageBox.Show(TorvoZo.OposCashDesk.Properties.Resources.CatalogExpired_Message,
                            TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            TorvoZo.OposCashDesk.Properties.Resources.CatalogExpired_Header);

                    _quickShutdown = true;
                    // The application restarts without confirmation to load the current catalog.
                    Restart();

                    return true;
                }
            }
            catch
            {
                return false;   // Avoid "Catalog could not reload!" messagebox flooding
            }

            return false;
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OposCashDeskBaseForm));
            this.SuspendLayout();
            // 
            // OposCashDeskBaseForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OposCashDeskBaseForm";
            this.ResumeLayout(false);

        }
        #endregion

        #region Background worker
        /// <summary>
        /// Created by InitBackgroundWorkerProduction, which has to run before production starts or
        /// the form closes, since both use this field.
        /// </summary>
        private BackgroundWorker _backgroundWorkerProduction;
        public System.ComponentModel.BackgroundWorker BackgroundWorkerProduction
        {
            get { return _backgroundWorkerProduction; }
        }
        private BackgroundWorker _backgroundWorkerReservation;
        public System.ComponentModel.BackgroundWorker BackgroundWorkerReservation
        {
            get { return _backgroundWorkerReservation; }
        }

        protected void InitBackgroundWorkerProduction()
        {
            _backgroundWorkerProduction = new BackgroundWorker();

            // The handlers live on a separate object that receives the culture, settings, state
            // file path and this form; when the worker is started from the UI thread, its progress
            // and completion events run on that thread.
            BackgroundWorkerProduction bwp = new BackgroundWorkerProduction(cultureInfo, _clientSettings, _productionStateFilePath, this);
            _backgroundWorkerProduction.DoWork += new System.ComponentModel.DoWorkEventHandler(bwp.BackgroundWorkerProduction_DoWork);
            _backgroundWorkerProduction.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bwp.BackgroundWorkerProduction_ProgressChanged);
            _backgroundWorkerProduction.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwp.BackgroundWorkerProduction_RunWorkerCompleted);
            // Progress reporting and cancellation are switched on; without
            // WorkerSupportsCancellation the CancelAsync call in StartProduction would throw
            // InvalidOperationException.
            _backgroundWorkerProduction.WorkerReportsProgress = true;
            _backgroundWorkerProduction.WorkerSupportsCancellation = true;
        }

        protected void InitBackgroundWorkerReservation()
        {
            _backgroundWorkerReservation = new BackgroundWorker();

            // Set up the same way as the production worker, with handlers on a reservation worker
            // object.
            BackgroundWorkerReservation bwr = new BackgroundWorkerReservation(cultureInfo, _clientSettings, _productionStateFilePath, this);
            _backgroundWorkerReservation.DoWork += new System.ComponentModel.DoWorkEventHandler(bwr.BackgroundWorkerReservation_DoWork);
            _backgroundWorkerReservation.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bwr.BackgroundWorkerReservation_ProgressChanged);
            _backgroundWorkerReservation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwr.BackgroundWorkerReservation_RunWorkerCompleted);
            _backgroundWorkerReservation.WorkerReportsProgress = true;
            _backgroundWorkerReservation.WorkerSupportsCancellation = true;
        }
        #endregion

        #region Locker
        internal bool DoLockerAssigment(Order order, TicketOrderItem ticketOrderItem, SalesServiceManager salesServiceManager)
        {
            // Asks for one locker per ticket in turn; the first cancelled dialog returns false and
            // leaves identifications already added to earlier tickets in place. The foreach casts
            // every element to TicketItem.
            foreach (Oss.Orders.TicketItem ticketItem in ticketOrderItem.TicketItems)
            {
                LockerAssignmentForm lockerAssignmentForm = new LockerAssignmentForm(order, ticketOrderItem, ticketItem, salesServiceManager);

                if (lockerAssignmentForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }

                // The dialog's identifications are added to the ticket's list and do not replace
                // entries already there.
                foreach (Identification id in lockerAssignmentForm.Identifications)
                {
                    ticketItem.Identifications.Add(id);
                }
            }

            return true;
        }
        #endregion

        #region Helper methods

        internal void ShowProductionError(CashDeskError.Error error,
                                          String productionFinalResultDescription,
                                          List<String> incompleteShoppingBasketInfo)
        {
            // Overload without format arguments.
            ShowProductionError(error, null, productionFinalResultDescription, incompleteShoppingBasketInfo);
        }

        public void ShowProductionError(CashDeskError.Error error,
            object[] formatArgs, String productionFinalResultDescription, List<String> incompleteShoppingBasketInfo)
        {
            // Builds a short message from the translated error name, formatted with formatArgs
            // when given, and a detail text listing the incomplete basket entries followed by the
            // result description; both go into the advanced message dialog.
            // incompleteShoppingBasketInfo must not be null because its Count is read.
            Trace.Write("ShowProductionError called: " + error.ToString() + "-" + productionFinalResultDescription,
                System.Diagnostics.TraceLevel.Error,
                Trace.Component.Cashdesk,
                Trace.Module.OPOS);

            // 20160204: Use message box within whole dialog
            String mbContent = "";
            String dContent = "";

            String errorMessage = "";
            ResourceManagerWrapper rmw = new ResourceManagerWrapper();
            // The error is looked up by its enum name; a formatting failure keeps the unformatted
            // text.
            errorMessage = rmw.Translate(error.ToString());

            try
            {
                if (formatArgs != null)
                {
                    errorMessage = String.Format(errorMessage, formatArgs);
                }
            }
            catch
            {
            }

            mbContent += errorMessage;
            // The hint that the basket is invalid is added only when entries are listed.
            if (incompleteShoppingBasketInfo.Count > 0)
            {
                mbContent += "\r\n";
                mbContent += "\r\n";
                mbContent += TorvoZo.OposCashDesk.Properties.Resources.ProductionIncomplete2ShoppingBasketInvalid;
            }

            dContent += "\r\n";
            foreach (string info in incompleteShoppingBasketInfo)
            {
                dContent += info;
                dContent += "\r\n";
            }

            dContent += "\r\n";
            dContent += "\r\n";
            // The result description follows two blank lines after the list of basket entries.
            dContent += productionFinalResultDescription;

            MessageDlgAdvancedForm2 mdaf = new MessageDlgAdvancedForm2(CashDeskEngine.SendTraceFileMetadata.CreateSendTraceFileData(), TorvoZo.OposCashDesk.Properties.Resources.OposCashDesk);
            mdaf.Info(String.Empty, mbContent, dContent, MessageBoxButtons.OK, MessageBoxIcon.Error);
            mdaf.ShowDialog();
        }
        #endregion

        #region Process Server Notifications
        private delegate bool ProcessServerNotificationsDelegate(bool isException, bool forceShutdown);

        public bool ProcessServerNotifications(bool isException)
        {
            // The standard call forces a shutdown when error notifications arrive.
            return ProcessServerNotifications(isException, true);                                               // Standard behaviour
        }

        internal bool ProcessServerNotifications(bool isException, bool forceShutdown)
        {
            // Fetches new notifications from the server when due, then shows stored warnings in a
            // dialog and hands info notices to ShowServerNotifications. Returns false only when an
            // error notification was shown; without a manager or logged-on user it returns true
            // without doing anything.
            if (this.InvokeRequired)
            {
                this.Invoke(new ProcessServerNotificationsDelegate(ProcessServerNotifications), new object[] {isException, forceShutdown});
            }

            SalesServiceManager ssw = SalesServiceManagerController.SalesServiceManager;
            if (ssw == null)
            {
                return true;
            }
            if (ssw.CurrentUser == null)
            {
                return true;
            }

            if (this.ProcessServerNotificationsDTA(isException, forceShutdown))
            {
                // Week 34/2019 - Get message data from XML-File

                // handle server notifications if any
                DateTime notifyTime = DateTime.Now;

                // The container is scoped by organization id, which is the empty Guid when the
                // user has none, by user id, by the XML file in the common data folder and by the
                // two-letter UI language.
                ServerNotificationContainer container =
                    new ServerNotificationContainer(
                                              new ServerNotificationEnvironment(
                                                  SalesServiceManagerController.SalesServiceManager.CurrentUser.OrganizationId.HasValue ?
                                                      SalesServiceManagerController.SalesServiceManager.CurrentUser.OrganizationId.Value :
                                                      Guid.Empty,
                                                  SalesServiceManagerController.SalesServiceManager.CurrentUser.Id,
                                                  OposCashDeskBaseForm.CreateApplicationNotificationServiceFileName(),
                                                  Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName));

                container.LoadNotificationsFromXML();

                // Generelle-Meldungen werden nur nach einem zweiten Login angezeigt
                if (container.IsNewUserIdToAssign())
                {
                    // Records the current authentication information when the container reports a
                    // new user id to assign.
                    container.SetCurrentAuthenticationInfo();
                }

                if (container.AnyActiveNotifications(notifyTime))
                {
                    Trace.Write("SERVERNOTIFY New notifications found inside XML-File",
                        System.Diagnostics.TraceLevel.Info,
                        Trace.Component.Cashdesk,
                        Trace.Module.OPOS);

                    List<ServerNotificationCashDesk> warningServerNotificationList = container.ExtractActiveNotifications(notifyTime, SeverityType.Warning);
                    List<ServerNotificationCashDesk> infoServerNotificationList = container.ExtractActiveNotifications(notifyTime, SeverityType.Info);

                    if (warningServerNotificationList != null && warningServerNotificationList.Count > 0)
                    {
                        Trace.Write("SERVERNOTIFY Processing WARNING messages count=" + warningServerNotificationList.Count.ToString(),
                            System.Diagnostics.TraceLevel.Info,
                            Trace.Component.Cashdesk,
                            Trace.Module.OPOS);

                        // From/To: Sort in ascending order
                        warningServerNotificationList.Sort(SortByFromTimestamp);
                        // The ascending sort followed by Reverse puts the newest warning first.
                        warningServerNotificationList.Reverse();

                        ShowNotificationForm snf = new ShowNotificationForm(TorvoZo.OposCashDesk.Properties.Resources.ServerNotifyWarningInfoText, container.ServerNotificationEnvironment, warningServerNotificationList);
                        snf.ShowDialog();
                        // Only the notifications the dialog returns are marked as processed.
                        container.UpdateProcessed(snf.GetNotifications());
                    }

                    if (infoServerNotificationList != null && infoServerNotificationList.Count > 0)
                    {
                        Trace.Write("SERVERNOTIFY Processing INFO messages count=" + infoServerNotificationList.Count.ToString(),
                            System.Diagnostics.TraceLevel.Info,
                            Trace.Component.Cashdesk,
                            Trace.Module.OPOS);

                        // No ShowNotificationForm -> Mark INFO-Severity messages manually as processed
                        container.UpdateProcessedFlag(infoServerNotificationList, true);

                        // From/To: Sort in ascending order
                        infoServerNotificationList.Sort(SortByFromTimestamp);

                        // Info notices stay in ascending order, oldest first, and are marked
                        // processed before they are shown.
                        ShowServerNotifications(infoServerNotificationList);
                    }

                    // Remove obsolete messages
                    container.RemoveExpiredNotifications(DateTime.Now);

                    // The file is saved only when active notifications existed; otherwise it is
                    // not rewritten.
                    container.StoreNotificationsToXML();
                }

                return true;
            }

            return false;
        }

        private bool ProcessServerNotificationsDTA(bool isException, bool forceShutdown)
        {
            // Asks the server for notifications newer than ServerNotifyLastUpdate when an
            // exception forces it or the configured period in minutes has passed. Error
            // notifications are shown at once and close the form when forceShutdown is set;
            // warnings and infos are merged into the XML file. Returns false only after showing
            // errors.
            DateTime notifyTime = DateTime.Now;

            Trace.Write("SERVERNOTIFY ServerNotifiyUpdateNext=" + notifyTime.ToString()
                + " ServerNotifyLastUpdate=" + _clientSettings.ServerNotifyLastUpdate.ToString()
                + " ServerNotifyPeriod=" + TorvoZo.OposCashDesk.Properties.Settings.Default.ServerNotifyPeriod.ToString()
                + " in minutes",
                System.Diagnostics.TraceLevel.Info,
                Trace.Component.Cashdesk,
                Trace.Module.OPOS);

            if (SalesServiceManagerController.SalesServiceManager.CurrentUser != null)
            {
                // With the last update at 09:00 and a 30-minute period, no query is made at 09:20
                // and one is made at 09:31.
                if (isException
                    || notifyTime > _clientSettings.ServerNotifyLastUpdate
                        + new System.TimeSpan(0, TorvoZo.OposCashDesk.Properties.Settings.Default.ServerNotifyPeriod, 0))
                {
                    Trace.Write("SERVERNOTIFY Check for new messages, call to DTA",
                        System.Diagnostics.TraceLevel.Info,
                        Trace.Component.Cashdesk,
                        Trace.Module.OPOS);

                    Guid organizationId = SalesServiceManagerController.SalesServiceManager.CurrentUser.OrganizationId.HasValue ?
                                                    SalesServiceManagerController.SalesServiceManager.CurrentUser.OrganizationId.Value :
                                                        Guid.Empty;
                    
                    List<ServerNotificationCashDesk> list = CashDeskEngine.Instance.GetServerNotifications(
                        _clientSettings.ServerNotifyLastUpdate,
                        new ServerNotificationEnvironment(organizationId,
                                                            SalesServiceManagerController.SalesServiceManager.CurrentUser.Id,
                                                            OposCashDeskBaseForm.CreateApplicationNotificationServiceFileName(),
                                                            Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
                        );

                    if (list != null && list.Count > 0)
                    {
                        Trace.Write("SERVERNOTIFY Messages from DTA, count=" + list.Count.ToString(),
                            System.Diagnostics.TraceLevel.Info,
                            Trace.Component.Cashdesk,
                            Trace.Module.OPOS);

                        ServerNotificationContainer container =
                            new ServerNotificationContainer(
                                new ServerNotificationEnvironment(organizationId,
                                                                    SalesServiceManagerController.SalesServiceManager.CurrentUser.Id,
                                                                    OposCashDeskBaseForm.CreateApplicationNotificationServiceFileName(),
                                                                    Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName),
                                list);

                        // Extract notifications with SeverityType.ERROR
                        List<ServerNotificationCashDesk> errorList
                            = container.ExtractActiveNotifications(DateTime.Now, SeverityType.Error);

                        // Error notifications are taken from the fresh server list, not from the
                        // XML file.
                        if (errorList != null && errorList.Count > 0)
                        {
                            Trace.Write("SERVERNOTIFY Severity=ERROR found, message count=" + errorList.Count.ToString(),
                                System.Diagnostics.TraceLevel.Info,
                                Trace.Component.Cashdesk,
                                Trace.Module.OPOS);

                            // From/To: Sort in ascending order
                            errorList.Sort(SortByFromTimestamp);
                            errorList.Reverse();

                            // Show message box
                            ShowNotificationForm snf = new ShowNotificationForm(TorvoZo.OposCashDesk.Properties.Resources.ServerNotifyErrorInfoText, container.ServerNotificationEnvironment, errorList);
                            snf.ShowDialog();

                            if(forceShutdown)
                            {
                                // Force shutdown
                                _quickShutdown = true;
                                // Closes the form after _quickShutdown has been set, so no
                                // confirmation is asked.
                                this.Close();
                            }

                            // Returning here skips updating ServerNotifyLastUpdate, so the next
                            // call queries from the same time again.
                            return false;
                        }

                        // Append to XML file
                        Trace.Write("SERVERNOTIFY Severity=WARNING and/or INFO found, append to XML-file",
                            System.Diagnostics.TraceLevel.Info,
                            Trace.Component.Cashdesk,
                            Trace.Module.OPOS);

                        // Merging errors are traced and the timestamp below is still advanced.
                        try
                        {
                            ServerNotificationContainer container2 =
                                new ServerNotificationContainer(
                                    new ServerNotificationEnvironment(organizationId,
                                                                        SalesServiceManagerController.SalesServiceManager.CurrentUser.Id,
                                                                        OposCashDeskBaseForm.CreateApplicationNotificationServiceFileName(),
                                                                        Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName));

                            container2.LoadNotificationsFromXML();
                            // The new notifications are appended to those already stored, and
                            // expired ones are removed before saving.
                            container2.Append(list);

                            // Remove obsolete messages
                            container2.RemoveExpiredNotifications(notifyTime);

                            container2.StoreNotificationsToXML();
                        }
                        catch (Exception e)
                        {
                            Trace.WriteException("Error at message handling", e, "*");
                        }
                    }

                    Trace.Write("SERVERNOTIFY No new messages from DTA, count=0 (or object=null)",
                        System.Diagnostics.TraceLevel.Info,
                        Trace.Component.Cashdesk,
                        Trace.Module.OPOS);

                    Trace.Write("SERVERNOTIFY Assign 'ServerNotifyLastUpdate' to Client-Settings value=" + notifyTime.ToString(),
                        System.Diagnostics.TraceLevel.Info,
                        Trace.Component.Cashdesk,
                        Trace.Module.OPOS);

                    // The timestamp is stored in the settings object only; this method does not
                    // call Save.
                    _clientSettings.ServerNotifyLastUpdate = notifyTime;
                }
            }

            return true;
        }

        private int SortByFromTimestamp(ServerNotificationCashDesk n1, ServerNotificationCashDesk n2)
        {
            // Comparison for List.Sort: negative when n1 starts earlier, positive when later, zero
            // when both start at the same time.
            if (n1.FromTimestamp < n2.FromTimestamp)
                return -1;

            if (n1.FromTimestamp > n2.FromTimestamp)
                return 1;

            return 0;
        }

        /// <summary>
        /// The base does nothing with info notices; derived forms display them.
        /// </summary>
        protected virtual void ShowServerNotifications(List<ServerNotificationCashDesk> serverNotificationList)
        {         
        }
        #endregion

    }
    #endregion
}
