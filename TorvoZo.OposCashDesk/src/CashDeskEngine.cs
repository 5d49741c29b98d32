/*
 * Keeps the state of one cash desk session in a single process-wide object: the current order, the
 * catalogs loaded per contractor, the registered observers, the ticket production settings and
 * state, and cached receipt XML. Receipts are built in two stages. CreateReceipt,
 * CreatePostReceipt and CreateCancelationReceipt build XML through ReceiptProduction and keep it
 * as a stream. The Fetch methods copy that stream, write or strip the receipt note, and turn it
 * into printable output with an XSL stylesheet chosen by StylesheetReceipt or by the pickup
 * setting. The static client settings are shared by the engine and its nested
 * SendTraceFileMetadata helper, which builds a diagnostic mail and sends the trace log, so they
 * must be assigned before receipts, stylesheets or mails are used. LoadContractorInfo must run
 * before GetContractorsInUse and the cancellation receipts, because both look up contractors in
 * the catalog dictionary it fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

using TorvoZo.ApplicationBase;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;
using TorvoZo.OposCashDesk.Properties;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Diagnostics;
using TorvoZo.Common.Trace;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The private instance constructor and the static constructor make this a singleton reached
    /// through Instance. Every member works on that one object, so state such as the current order
    /// or the cached receipts is shared by all callers in the process.
    /// </summary>
    public class CashDeskEngine
    {
        /// <summary>
        /// The order being worked on; null means no order, which IsOrderAvailable reports and
        /// ResetOrder restores.
        /// </summary>
        private Order          _order                       = null;
        /// <summary>
        /// LoadContractorInfo fills this and clears it on any failure. GetContractorsInUse reads it
        /// to map products to contractors, so it must be loaded before receipts for orders are
        /// built.
        /// </summary>
        private CatalogDictionary _catalogDictionary        = new CatalogDictionary();
        /// <summary>
        /// Free text exposed as TicketUserText; this class only stores it.
        /// </summary>
        private string         _ticketText                  = string.Empty;
        /// <summary>
        /// Observers keyed by their own Id. AddObserver rejects a second observer with an Id
        /// already present, and NotifyObservers walks this dictionary in enumeration order.
        /// </summary>
        private Dictionary<Guid, IObservable> _observers    = new Dictionary<Guid, IObservable>();
        /// <summary>
        /// The list is replaced as a whole through the OrderItemContainerList setter and is never
        /// changed inside this class.
        /// </summary>
        private List<OrderItemContainer> _orderItemContainerList = new List<OrderItemContainer>();
        /// <summary>
        /// The constructor replaces this instance at once through ResetTicketProductionSettings,
        /// which also fills in the default values.
        /// </summary>
        private ProduceTicketSettings _productionSettings    = new ProduceTicketSettings();
        /// <summary>
        /// Static, so every engine member and the nested mail helper read the same settings. Most
        /// readers use it without a null check, so it must be set through ClientSettings before
        /// they run.
        /// </summary>
        private static OposClientSettings _clientSettings;
        /// <summary>
        /// Receipt XML per order id, written by CreateReceipt and read by FetchReceipt(Guid) for
        /// reprints of earlier orders.
        /// </summary>
        private Dictionary<Guid, OrderReceipt> _orderReceiptDict = new Dictionary<Guid, OrderReceipt>();

        /// <summary>
        /// Static helpers that gather the fields of a diagnostic mail and send the trace log. Being
        /// nested lets them read the engine's private static _clientSettings directly.
        /// </summary>
        public class SendTraceFileMetadata
        {
            public static string MailFrom()
            {
                return _clientSettings.OffsiteCashFromEMail;
            }

            public static string MailFromDisplayName()
            {
                return _clientSettings.OffsiteCashFromEMailDisplayName;
            }

            /// <summary>
            /// UseServerEMailSettings picks the support address delivered by the server; otherwise
            /// the feedback address from the client configuration is used. SMTPAddress and
            /// SendTraceFile make the same choice for the mail server.
            /// </summary>
            public static string MailTo()
            {
                if (CashDeskEngine.ClientSettings.UseServerEMailSettings)
                    return CashDeskEngine.ClientSettings.SupportEmailSC;
                else
                    return CashDeskEngine.ClientSettings.FeedbackEmail;
            }

            /// <summary>
            /// Builds a one-line subject of product name and version, followed by the coding device
            /// name and serial number whenever a ticket handler exists.
            /// </summary>
            public static string MailSubject()
            {
                StringBuilder sb                      = new StringBuilder();
                AssemblyInfoAccessor accessor         = new AssemblyInfoAccessor(System.Reflection.Assembly.GetExecutingAssembly());

                sb.Append(accessor.Product + " " + accessor.Version);

                // CodingDevice DESCRIPTION
                TicketHandler ticketHandler = SalesServiceManagerController.TicketHandler;
                if (ticketHandler != null)
                {
                    try
                    {
                        sb.Append(" " + ticketHandler.RetrieveCodingDeviceConfig().Name + " " + ticketHandler.RetrieveCodingDeviceSerialNumber());
                    }
                    catch (Exception ex)
                    {
                        // Any error from the coding device replaces the whole subject with the
                        // error text, so the product and version are lost from the subject.
                        return "TicketHandler error..." + ex.Message;
                    }
                }

                return sb.ToString();
            }

           
            /// <summary>
            /// Builds a multi-line body, with CRLF line breaks and labels from the shared
            /// resources, holding product, client, user, server and device details. Each lookup
            /// that needs the server or the device is guarded on its own, so one failing source
            /// leaves its field empty, "-" or "?" while the rest of the body is still produced.
            /// </summary>
            public static string MailBody()
            {
                StringBuilder sb               = new StringBuilder();
                AssemblyInfoAccessor accessor  = new AssemblyInfoAccessor(System.Reflection.Assembly.GetExecutingAssembly());
                string version                 = accessor.Version;

                try
                {
                    string[] versionParts = version.Split('.');
                    if (versionParts.Length == 4)
                        version = versionParts[0] + "." + versionParts[1] + "." + versionParts[2];
                }
                catch { }

                // The header line is followed by a blank line before the labelled fields.
                sb.Append(accessor.Product + " " + version + " " + accessor.Copyright + " " + accessor.Company + "\r\n\r\n");

                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.Client);
                sb.Append(": ");

                // The configured client name is kept when no point of sale configuration exists or
                // reading it throws.
                string client = CashDeskEngine._clientSettings.ServiceAuthenticationClient;     // ggf. Fallback aus Konfiguration
                try
                {
                    PointOfSaleSalesConfiguration pos = SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig;
                    // The sales channel short name from the server overrides the configured client
                    // name whenever a point of sale configuration is loaded.
                    if (pos != null)
                        client = pos.SalesChannelShortName;             // Kassenbezeichnung vom Server (falls anderer DTA Server)
                }
                catch { }

                sb.Append(client);

                sb.Append("\r\n");
                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.User);
                sb.Append(": ");

                sb.Append(CashDeskEngine._clientSettings.ServiceAuthenticationUser);
                sb.Append("\r\n");
                // The product version line shows the full four-part version, unlike the shortened
                // one in the header.
                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.ProductVersion + ": " + accessor.Version + "\r\n");

                string systemDate = string.Empty;
                string serverName = string.Empty;
                string ossVersion = string.Empty;
                string permVersion = string.Empty;
                // Version info failures leave those fields empty so the diagnostic mail can still
                // be sent while the server is unreachable.
                try
                {
                    // GetVersionInfo returns its cached value or null. A null result makes the
                    // first property read throw, so all four fields stay empty through the catch
                    // below.
                    Oss.SalesServices.VersionInfo versionInfo = CashDeskEngine.Instance.GetVersionInfo();
                    permVersion              = versionInfo.PermissionServiceVersion;
                    systemDate               = versionInfo.SystemDate.ToString();
                    serverName               = versionInfo.ServerName;
                    ossVersion               = versionInfo.OssVersion;
                }
                catch { }

                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.DTAVersion);
                sb.Append(": ");
                sb.Append(permVersion);
                sb.Append("\r\n");

                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.DTATime);
                sb.Append(": ");
                sb.Append(systemDate);
                sb.Append("\r\n");

                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.ClientTime);
                sb.Append(": ");
                // The client clock is printed next to the server time from the version info, so
                // the two can be compared.
                sb.Append(DateTime.Now.ToString());
                sb.Append("\r\n");

                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.DTAServername);
                sb.Append(": ");
                sb.Append(serverName);
                sb.Append("\r\n");

                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.OSSVersion);
                sb.Append(": ");
                sb.Append(ossVersion);
                sb.Append("\r\n");

                // Here the ticket handler is read inside a try, so a failing controller only
                // leaves out the coder block instead of ending the body.
                TicketHandler ticketHandler = null;
                try
                {
                    ticketHandler = SalesServiceManagerController.TicketHandler;
                }
                catch { }

                if (ticketHandler != null)
                {
                    sb.Append(TorvoZo.ApplicationBase.Properties.Resources.Coder + ": ");

                    // Each coder value is read in its own try, so a device that answers for one
                    // value but not another still shows what it could read.
                    try
                    {
                        sb.Append(ticketHandler.RetrieveCodingDeviceConfig().Name);
                    }
                    catch
                    {
                        sb.Append("-");
                    }

                    sb.Append("\r\n");

                    sb.Append(TorvoZo.ApplicationBase.Properties.Resources.CoderFirmwareVersion + ": ");

                    try
                    {
                        sb.Append(ticketHandler.RetrieveCodingDeviceVersionString());
                    }
                    catch (Exception)
                    {
                        sb.Append("?");
                    }

                    sb.Append("\r\n");

                    sb.Append(TorvoZo.ApplicationBase.Properties.Resources.CoderSerialNumber + ": ");

                    // A successful read appends its own CRLF and the line after the catch adds
                    // another, so the serial number is followed by a blank line; after a failure
                    // "?" is followed by one line break only.
                    try
                    {
                        sb.Append(ticketHandler.RetrieveCodingDeviceSerialNumber() + "\r\n");
                    }
                    catch (Exception)
                    {
                        sb.Append("?");
                    }

                    sb.Append("\r\n");
                }

                // The working directory block starts with a blank line of its own.
                try
                {
                    String currentDir = System.IO.Directory.GetCurrentDirectory();
                    sb.Append("\r\n");
                    sb.Append(TorvoZo.ApplicationBase.Properties.Resources.WorkingDirectory + ": ");
                    sb.Append(currentDir);
                    sb.Append("\r\n");
                }
                catch { }

                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.MachineName + ": " + System.Environment.MachineName + "\r\n");
                // The OS version is the last line and has no trailing line break.
                sb.Append(TorvoZo.ApplicationBase.Properties.Resources.OSVersion + ": " + SalesServiceManagerController.GetFullOsVersionString());

                return sb.ToString();
            }

            public static string TracefileInfo()
            {
                string tracepath = CashDeskEngine.TraceFilePath;
                // Without a LimitedFileSizeTraceListener, the default trace log in the application
                // data folder is assumed.
                if (string.IsNullOrEmpty(tracepath))
                {
                    tracepath = Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), "Torvozo.OposCashDesk.Trace.log");
                }

                return tracepath;
            }

            /// <summary>
            /// Fixed path of the copy of the trace log that is zipped or attached; each send
            /// overwrites it.
            /// </summary>
            public static string TracefileInfoTemporary()
            {
                string tracepath = Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), @"Torvozo.Offsite.Cash.Trace.log");
                return tracepath;
            }

            /// <summary>
            /// Fixed path of the zip archive made from the temporary copy; each send overwrites it.
            /// </summary>
            public static string TracefileInfoZip()
            {
                string tracepath = Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), @"Torvozo.Offsite.Cash.Trace.zip");
                return tracepath;
            }

            private static string MXRecordDomain()
            {
                return CashDeskEngine._clientSettings.MXRecordDomain;
            }

            /// <summary>
            /// Used by CreateSendTraceFileData. The same server or client choice is made inline in
            /// SendTraceFile.
            /// </summary>
            private static string SMTPAddress()
            {
                if (CashDeskEngine.ClientSettings.UseServerEMailSettings)
                    return CashDeskEngine.ClientSettings.MailServerSC;      // Mailserver von Server verwenden
                else
                    return CashDeskEngine.ClientSettings.SMTPAddress;       // Mailserver vom Client verwenden
            }

            /// <summary>
            /// Bundles the mail fields without sending anything. MailSubject and MailBody query the
            /// device and the server at the moment this is called, so the data reflects the state
            /// at that time.
            /// </summary>
            public static SendTraceFileData CreateSendTraceFileData()
            {
                return new SendTraceFileData(MailFrom(),
                                             MailFromDisplayName(),
                                             MailTo(),
                                             MailSubject(),
                                             MailBody(),
                                             TracefileInfo(),
                                             TracefileInfoTemporary(),
                                             "",
                                             SendTraceFileMetadata.SMTPAddress());
            }

            /// <summary>
            /// Copies the trace log, zips the copy, mails it and deletes the attachment. The flag
            /// that picks the server comes from the static settings, while the server address and
            /// the MX domain come from the clientSettings argument and sender, recipient, subject
            /// and body again come from the static settings.
            /// </summary>
            public static void SendTraceFile(OposClientSettings clientSettings)
            {
                List<ApplicationBase.EMail.AttachmentInfo> attachments = new List<ApplicationBase.EMail.AttachmentInfo>();

                string tracefilePath     = SendTraceFileMetadata.TracefileInfo();
                string tracefilePathTemp = SendTraceFileMetadata.TracefileInfoTemporary();

                string smtpAddress = "";

                if (CashDeskEngine._clientSettings.UseServerEMailSettings)
                    smtpAddress = clientSettings.MailServerSC;
                else
                    smtpAddress = clientSettings.SMTPAddress;

                // The live trace file is copied first so it can be zipped and sent without holding
                // the file the trace listener is still writing.
                File.Copy(tracefilePath, tracefilePathTemp, true);

                string tracefilePathZip = null;
                try
                {
                    // FastZip packs only the temporary copy: its directory is scanned without
                    // recursion and the copy's file name is the file filter.
                    FastZip fastZip = new FastZip();
                    fastZip.CreateZip(SendTraceFileMetadata.TracefileInfoZip(), System.IO.Path.GetDirectoryName(tracefilePathTemp), false, System.IO.Path.GetFileName(tracefilePathTemp));
                    attachments.Add(new TorvoZo.ApplicationBase.EMail.AttachmentInfo(SendTraceFileMetadata.TracefileInfoZip()));
                    tracefilePathZip = SendTraceFileMetadata.TracefileInfoZip();
                }
                catch
                {
                    attachments.Add(new TorvoZo.ApplicationBase.EMail.AttachmentInfo(tracefilePathTemp));
                    tracefilePathZip = tracefilePathTemp;
                }

                // Subject and body are computed again here, so the device and the server are
                // queried once more at send time.
                TorvoZo.ApplicationBase.EMail mail = new EMail(smtpAddress,
                                                               clientSettings.MXRecordDomain,
                                                               SendTraceFileMetadata.MailFrom(),
                                                               SendTraceFileMetadata.MailFromDisplayName(),
                                                               SendTraceFileMetadata.MailTo(),
                                                               SendTraceFileMetadata.MailSubject(),
                                                               SendTraceFileMetadata.MailBody(),
                                                               attachments);
                // If Send throws, the zip or copy is not deleted; it is overwritten on the next
                // call.
                mail.Send();

                try
                {
                    // Only the attached file is deleted; the temporary copy stays behind when the
                    // zip succeeded.
                    if (!string.IsNullOrEmpty(tracefilePathZip))
                        File.Delete(tracefilePathZip);
                }
                catch { }
            }
        }

        /// <summary>
        /// Carries one ticket production run: the order, its item containers, the production
        /// settings and the ticket text given at construction, plus a step and a final result that
        /// are changed while the run goes on. Order, step, result, description and exception have
        /// setters; the other values are fixed once constructed.
        /// </summary>
        public class ProduceOrderState
        {
            private ProduceTicketSettings _productionSettings;
            private Order _order;
            private List<OrderItemContainer> _orderItemContainerList;

            /// <summary>
            /// Opos_Cancelled has the same value as CanceledByUser (3), so both names compare equal
            /// and a value of 3 stands for either.
            /// </summary>
            public enum ProductionFinalResult
            {
                Unknown                     = 0,
                Exception                   = 1,
                TicketProductionFailed      = 2,
                CanceledByUser              = 3,
                OK                          = 4,
                ProductionTerminatedBeforeStart = 5,
                Opos_Cancelled              = CanceledByUser,
            }

            private Step _step;
            private ProductionFinalResult _productionFinalResult;
            private string _productionFinalResultDescription;
            private Exception _productionFinalResultException;
            private string _ticketText;

            /// <summary>
            /// The constructor starts every run at INPROGRESS; CANCEL and ALLDONE are assigned
            /// through StepInfo.
            /// </summary>
            public enum Step
            {
                INPROGRESS          = 0,
                CANCEL              = 1,
                ALLDONE             = 2,
                // The name the controller checks for a production in progress.
                PRODUCTION          = INPROGRESS,
            }

            /// <summary>
            /// Holds an index passed in by its creator; the -1 default is always replaced by the
            /// constructor.
            /// </summary>
            public class MerchandiseOnlyProduced
            {
                private int _idx = -1;

                public MerchandiseOnlyProduced(int index)
                {
                    _idx = index;
                }

                public int Index
                {
                    get { return this._idx; }
                }
            }

            /// <summary>
            /// An immutable progress record for one shopping basket entry: whether a ticket item
            /// was available and how many tickets were produced out of the number the order item
            /// needs.
            /// </summary>
            public class TicketItemProduced
            {
                private int _iShoppingBasket;
                private int _ticketsProduced;
                private int _amountOfTicketsOfOrderItem;
                private bool _ticketItemAvailable;

                public TicketItemProduced(int iShoppingBasket, bool ticketItemAvailable, int ticketsProduced, int amountOfTicketsOfOrderItem)
                {
                    this._iShoppingBasket = iShoppingBasket;
                    this._ticketsProduced = ticketsProduced;
                    this._amountOfTicketsOfOrderItem = amountOfTicketsOfOrderItem;
                    this._ticketItemAvailable = ticketItemAvailable;
                }

                public int IndexShoppingBasket
                {
                    get { return this._iShoppingBasket; }
                }

                public bool IsTicketItemAvailable()
                {
                    return this._ticketItemAvailable;
                }

                public int TicketsProduced
                {
                    get { return this._ticketsProduced; }
                }

                public int AmoutOfTicketsOfOrderItem
                {
                    get { return this._amountOfTicketsOfOrderItem; }
                }
            }

            /// <summary>
            /// A new run starts at INPROGRESS with result Unknown and an empty description; the
            /// result exception stays null until set.
            /// </summary>
            public ProduceOrderState(Order order, List<OrderItemContainer> orderItemContainerList, ProduceTicketSettings productionSettings, string ticketText)
            {
                this._order = order;
                this._orderItemContainerList = orderItemContainerList;
                this._step = Step.INPROGRESS;
                this._productionSettings = productionSettings;
                this._productionFinalResult = ProductionFinalResult.Unknown;
                this._productionFinalResultDescription = "";
                this._ticketText = ticketText;
            }

            public string TicketText
            {
                get { return this._ticketText; }
            }

            public ProduceTicketSettings ProductionSettings
            {
                get { return this._productionSettings; }
            }

            public List<OrderItemContainer> OrderItemContainerList
            {
                get { return this._orderItemContainerList; }
            }

            public ProductionFinalResult ProductionFinalResultX
            {
                get { return this._productionFinalResult; }
                set { this._productionFinalResult = value; }
            }

            public string ProductionFinalResultDescription
            {
                get { return this._productionFinalResultDescription; }
                set { this._productionFinalResultDescription = value; }
            }

            public Exception ProductionFinalResultException
            {
                get { return this._productionFinalResultException; }
                set { this._productionFinalResultException = value; }
            }

            public Step StepInfo
            {
                get { return this._step; }
                set { this._step = value; }
            }

            public Order Order
            {
                get { return this._order; }
                set { this._order = value; }
            }
        }

        /// <summary>
        /// Null while no production run exists; IsProduceOrderStateAvailable reports this and
        /// ResetProduceOrderStateX restores it.
        /// </summary>
        private ProduceOrderState _produceOrderState = null;

        private static CashDeskEngine _cashDeskEngine;

        /// <summary>
        /// The allowed number of receipt copies, 1 to 99, is published through the two properties
        /// below; this class does not check any copy count against it.
        /// </summary>
        private const int _numberOfReceiptCopiesMinimum = 1;
        private const int _numberOfReceiptCopiesMaximum = 99;

        /// <summary>
        /// Trace levels rise with detail, from 1 for errors to 4 for verbose output, and are
        /// published through the TraceLevel properties.
        /// </summary>
        private const int _tracelevelError     = 1;
        private const int _tracelevelWarning   = 2;
        private const int _tracelevelInfo      = 3;
        private const int _tracelevelVerbose   = 4;

        /// <summary>
        /// Passed to FetchReceiptNoteLines as the most lines a receipt note can have.
        /// </summary>
        private const int _maxReceiptNoteLines = 100;

        /// <summary>
        /// The parsed stylesheet and its path are static, so every print shares one cache;
        /// StylesheetReceipt reloads the document only when the chosen path differs from
        /// CurrentReceiptStylesheetUri.
        /// </summary>
        static XPathDocument stylesheetReceipt = null;
        public static string CurrentReceiptStylesheetUri = null;

        /// <summary>
        /// Both flags are plain settings kept for callers; this class stores them but does not act
        /// on them.
        /// </summary>
        private bool _issueOrderOnSameTicket = false;
        private bool _isAddContactAnywayToEachTicket = false;

        /// <summary>
        /// Null until WireCashDeskControllerWithUI or the Controller setter assigns one.
        /// </summary>
        private ICashDeskController _cashDeskController = null;

        public ICashDeskController Controller
        {
            get { return this._cashDeskController; }
            set { this._cashDeskController = value; }
        }

        public static OposClientSettings ClientSettings
        {
            get { return _clientSettings; }
            set { _clientSettings = value; }
        }

        /// <summary>
        /// The path of the first LimitedFileSizeTraceListener found, or null if there is none.
        /// </summary>
        public static string TraceFilePath
        {
            get
            {
                string traceFilePath = null;
                foreach (TraceListener listener in System.Diagnostics.Trace.Listeners)
                {
                    LimitedFileSizeTraceListener fileSizeListener = listener as LimitedFileSizeTraceListener;
                    if (fileSizeListener != null)
                    {
                        traceFilePath = fileSizeListener.TraceFilePath;
                        break;
                    }
                }
                return traceFilePath;
            }
        }


        /// <summary>
        /// Builds a controller around the given form and replaces any controller set earlier.
        /// </summary>
        public void WireCashDeskControllerWithUI(VintageOposForm ui)
        {
            VintageOposCashDeskController controller = new VintageOposCashDeskController(ui);

            // Reading Handle creates the native window now, which Control.Invoke and BeginInvoke
            // on this controller need before they can be called from other threads.
            IntPtr handleCheck = controller.Handle; // force creation of underlying system windows control!
            this._cashDeskController = controller;
        }

        // hidden instance constructor ...
        private CashDeskEngine()
        {
            // The defaults for ticket production are set here, so they are in place before any
            // caller reads ProductionSettings.
            this.ResetTicketProductionSettings();
        }

        /// <summary>
        /// The single instance is created in the static constructor, which the runtime runs once
        /// and thread-safely.
        /// </summary>
        static CashDeskEngine()
        {
            _cashDeskEngine = new CashDeskEngine();
        }

        /// <summary>
        /// The static constructor has always run before this getter, so the assert only reports if
        /// the field was never set.
        /// </summary>
        public static CashDeskEngine Instance
        {
            get
            {
                System.Diagnostics.Trace.Assert(_cashDeskEngine != null);
                return _cashDeskEngine;
            }
        }

        public string TicketUserText
        {
            get { return this._ticketText; }
            set { this._ticketText = value; }
        }

        public bool IsOrderAvailable()
        {
            if (this._order == null)
                return (false);

            return (true);
        }

        /// <summary>
        /// Clears only the order; receipts, containers and production state keep their values.
        /// </summary>
        public void ResetOrder()
        {
            this._order = null;
        }

        public Order Order
        {
            get { return (this._order); }
            set { this._order = value; }
        }

        public CatalogDictionary       CatalogDictionary
        {
            get { return (this._catalogDictionary); }
        }

        /// <summary>
        /// Loads every catalog of every contractor into the catalog dictionary and returns true
        /// only if at least one contractor ends up in it. On any failure an error box is shown, the
        /// dictionary is emptied and false is returned. Catalogs whose conversion reported problems
        /// are still loaded, and their reports are collected when a result list is passed.
        /// </summary>
        public bool LoadContractorInfo(SalesServiceManager salesServiceManager, int maxContractorCount, List<OposCashDeskBaseForm.ConversionReportInfo> conversionReportInfoResult)
        {
            this._catalogDictionary.Clear();

            IList<Contractor> contractors = null;
            try
            {
                // A null contractor list makes the Count check throw, which lands in the catch as
                // a failed contractor load.
                contractors = SalesServiceManagerController.Contractors;
                // More contractors than allowed is rejected before any catalog is loaded.
                if (contractors.Count > maxContractorCount)
                {
                    CashDeskError.Err(CashDeskError.Error.ContractorCountOverflow, CashDeskError.Activity.MessageBox, maxContractorCount.ToString(), MessageBoxIcon.Error);
                    this._catalogDictionary.Clear();
                    return (false);
                }
            }
            catch(Exception ex)
            {
                CashDeskError.Err(CashDeskError.Error.LoadContractorsFailed, CashDeskError.Activity.MessageBox, ex);
                this._catalogDictionary.Clear();
                return (false);
            }

            foreach (Contractor contractor in contractors)
            {
                // The default language is set per contractor before its catalogs load, because
                // each contractor supports its own languages.
                salesServiceManager.DefaultLanguage = CatalogLanguageDecision(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName,
                                                                              SystemInfo.Instance().OSLanguageDefault,
                                                                              contractor.DefaultLanguage,
                                                                              contractor.SupportedLanguages);

                // After the loop the sales service manager keeps the language chosen for the last
                // contractor.
                Common.Trace.Trace.Write("Load Catalog, ContractorId=" + contractor.Id + " SalesServiceManager.DefaultLanguage=" + salesServiceManager.DefaultLanguage, TraceLevel.Info, "CaskDesk", "OPOS");
                try
                {
                    foreach (CatalogInfo catalogInfo in salesServiceManager.GetCatalogInfos(contractor))
                    {
                        CatalogContext catalogContext = salesServiceManager.LoadCatalog(catalogInfo);

                        // A null report list means conversion reports are not collected; the
                        // catalog is loaded either way.
                        if (!catalogContext.CatalogConversionOk && conversionReportInfoResult != null)
                        {
                            conversionReportInfoResult.Add(new OposCashDeskBaseForm.ConversionReportInfo(contractor, catalogContext.ConversionReport));
                        }

                        this._catalogDictionary.Add(catalogContext);
                    }
                }
                catch (Exception ex)
                {
                    CashDeskError.Err(CashDeskError.Error.LoadCatalogFailed, CashDeskError.Activity.MessageBox, ex);
                    // A failure in any catalog clears all catalogs loaded so far, so the
                    // dictionary is never left partly filled.
                    this._catalogDictionary.Clear();
                    return (false);
                }
            }

            // This also fails when contractors exist but none of them gave a catalog that put it
            // into the dictionary.
            if (this._catalogDictionary.Contractors.Count == 0)
            {
                CashDeskError.Err(CashDeskError.Error.NoContractorsAvailable, CashDeskError.Activity.MessageBox);
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Returns false for any value int.Parse rejects, such as null, "12a" or "2147483648",
        /// which overflows int, and traces each failure.
        /// </summary>
        private bool IsInteger(string value)
        {
            bool result = true;

            try
            {
                int.Parse(value);
            }
            catch (Exception ex)
            {
                Common.Trace.Trace.WriteException("CashDeskEngine.IsInteger() failed", ex, "Cashdesk", "OPOS");

                result = false;
            }

            return (result);
        }

        /// <summary>
        /// Picks the receipt stylesheet from the configured list, may show a selection dialog, and
        /// returns the statically cached parsed document. It opens a form, so it must be called on
        /// a thread that can show dialogs.
        /// </summary>
        public XPathDocument StylesheetReceipt()
        {
            string receiptFile = "";

            // A null setting makes Split throw. For an empty setting Split gives one empty name,
            // which goes to the last branch; there the path is the folder itself, File.Exists is
            // false for a directory, nothing is added and Receipt.xsl is used below.
            string[] listTemplates = _clientSettings.ReceiptStylesheetUri.Split('|');

            // Both folders end with a backslash, so template names are appended by plain
            // concatenation.
            string localFolder = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Receipt\\");
            string userFolder = System.IO.Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), "Receipt\\");

            List<ReceiptTemplateIdentifier> availableTemplates = new List<ReceiptTemplateIdentifier>();
            // Each configured entry, separated by '|', is matched by file name only. A copy in the
            // user data folder wins over the one next to the executable. Unknown names are
            // accepted only if they exist in the user folder.
            foreach (string uriTemp in listTemplates)
            {
                // Known names get a label from the resources; only their file name counts, so any
                // folder written in the setting is ignored.
                if (System.IO.Path.GetFileName(uriTemp) == "Receipt.xsl")
                {
                    if (System.IO.File.Exists(userFolder + "Receipt.xsl"))
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateDefault, userFolder + "Receipt.xsl"));
                    else
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateDefault, localFolder + "Receipt.xsl"));

                }
                else if (System.IO.Path.GetFileName(uriTemp) == "ReceiptWithoutTax.xsl")
                {
                    if (System.IO.File.Exists(userFolder + "ReceiptWithoutTax.xsl"))
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateWithoutTax, userFolder + "ReceiptWithoutTax.xsl"));
                    else
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateWithoutTax, localFolder + "ReceiptWithoutTax.xsl"));
                }
                else if (System.IO.Path.GetFileName(uriTemp) == "ReceiptSmall.xsl")
                {
                    if (System.IO.File.Exists(userFolder + "ReceiptSmall.xsl"))
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateSmall, userFolder + "ReceiptSmall.xsl"));
                    else
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateSmall, localFolder + "ReceiptSmall.xsl"));
                }
                else if (System.IO.Path.GetFileName(uriTemp) == "ReceiptWithoutPrices.xsl")
                {
                    if (System.IO.File.Exists(userFolder + "ReceiptWithoutPrices.xsl"))
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateWithoutPrices, userFolder + "ReceiptWithoutPrices.xsl"));
                    else
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateWithoutPrices, localFolder + "ReceiptWithoutPrices.xsl"));
                }
                else if (System.IO.Path.GetFileName(uriTemp) == "ReceiptContractor.xsl")
                {
                    if (System.IO.File.Exists(userFolder + "ReceiptContractor.xsl"))
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateContractor, userFolder + "ReceiptContractor.xsl"));
                    else
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateContractor, localFolder + "ReceiptContractor.xsl"));
                }
                else if (System.IO.Path.GetFileName(uriTemp) == "ReceiptContractorWithoutTaxes.xsl")
                {
                    if (System.IO.File.Exists(userFolder + "ReceiptContractorWithoutTaxes.xsl"))
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateContractorWithoutTaxes, userFolder + "ReceiptContractorWithoutTaxes.xsl"));
                    else
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateContractorWithoutTaxes, localFolder + "ReceiptContractorWithoutTaxes.xsl"));
                }
                else if (System.IO.Path.GetFileName(uriTemp) == "BookingInfoWithoutTaxes.xsl")
                {
                    if (System.IO.File.Exists(userFolder + "BookingInfoWithoutTaxes.xsl"))
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateBookingInfoWithoutTaxes, userFolder + "BookingInfoWithoutTaxes.xsl"));
                    else
                        availableTemplates.Add(new ReceiptTemplateIdentifier(Properties.Resources.ReceiptTemplateBookingInfoWithoutTaxes, localFolder + "BookingInfoWithoutTaxes.xsl"));
                }
                else
                {
                    // Unknown names are labelled by their path alone; a failure while building the
                    // path skips that entry.
                    try
                    {
                        string path = userFolder + System.IO.Path.GetFileName(uriTemp);
                        if (System.IO.File.Exists(path))
                            availableTemplates.Add(new ReceiptTemplateIdentifier(path));
                    }
                    catch { }
                }
            }

            // With no template configured, Receipt.xsl is used; with exactly one, no dialog is
            // shown; with several, the user must pick one for each call.
            if (availableTemplates.Count == 0)
            {
                if (System.IO.File.Exists(userFolder + "Receipt.xsl"))
                    receiptFile = userFolder + "Receipt.xsl";
                else
                    receiptFile = localFolder + "Receipt.xsl";
            }
            else
            {
                // For example, the setting "Receipt.xsl|ReceiptSmall.xsl" gives two templates, so
                // the dialog is shown each time a receipt is fetched.
                if (availableTemplates.Count == 1)
                {
                    receiptFile = availableTemplates[0].Uri;
                }
                else
                {
                    ReceiptSelectForm selectForm = new ReceiptSelectForm(availableTemplates, false);
                    if (selectForm.ShowDialog() == DialogResult.OK)
                    {
                        ReceiptTemplateIdentifier result = selectForm.GetSelected();
                        if (result != null)
                            receiptFile = result.Uri;
                    }
                }
            }

            // The stylesheet is cached statically and reloaded only when the chosen path changes,
            // so repeated prints with the same template do not reparse the file.
            if (stylesheetReceipt == null || CurrentReceiptStylesheetUri != receiptFile)
            {
                CurrentReceiptStylesheetUri = receiptFile;
                // An empty path happens when the selection dialog was cancelled; then the bundled
                // Receipt.xsl is used.
                if (String.IsNullOrEmpty(CurrentReceiptStylesheetUri))
                {
                    // Default ist "Receipt.xsl"
                    stylesheetReceipt = new XPathDocument(localFolder + "Receipt.xsl", System.Xml.XmlSpace.Default);
                }
                else
                {
                    // Loading the document reads and parses the file; a missing or invalid file
                    // throws to the caller.
                    stylesheetReceipt = new XPathDocument(CurrentReceiptStylesheetUri, System.Xml.XmlSpace.Default);
                }
            }

            return (stylesheetReceipt);
        }

        public int MaxReceiptNoteLines
        {
            get { return (_maxReceiptNoteLines); }
        }

        /// <summary>
        /// The standard .NET application configuration file path: the executable path with
        /// ".config" appended.
        /// </summary>
        public string ConfigFileFQ
        {
            get { return Application.ExecutablePath + ".config"; }
        }

        public int NumberOfReceiptCopiesMinimum
        {
            get { return (_numberOfReceiptCopiesMinimum); }
        }

        public int NumberOfReceiptCopiesMaximum
        {
            get { return (_numberOfReceiptCopiesMaximum); }
        }

        public int TraceLevelError
        {
            get { return (_tracelevelError); }
        }

        public int TraceLevelWarning
        {
            get { return (_tracelevelWarning); }
        }

        public int TraceLevelInfo
        {
            get { return (_tracelevelInfo); }
        }

        public int TraceLevelVerbose
        {
            get { return (_tracelevelVerbose); }
        }

        /// <summary>
        /// Callers can check this before setting IssueOrderOnSameTicket.
        /// </summary>
        public bool IsIssueOrderOnSameTicketPossible(Order order)
        {
            if (order == null)
                return (false);

            foreach (OrderItem oi in order.OrderItems)
            {
                // A single ticket is possible only if no order item has more than one ticket item;
                // a null order gives false.
                if (oi.TotalTicketItems.Count > 1)
                    return (false);
            }

            return (true);
        }

        public bool IssueOrderOnSameTicket
        {
            get { return (this._issueOrderOnSameTicket); }
            set { this._issueOrderOnSameTicket = value; }
        }

        public bool IsAddContactAnywayToEachTicket
        {
            get { return (this._isAddContactAnywayToEachTicket); }
            set { this._isAddContactAnywayToEachTicket = value; }
        }

        /// <summary>
        /// The UI language is used when it equals the contractor default or one of its supported
        /// languages, otherwise the contractor default, always in lower case. The OS default
        /// language passed in is not used.
        /// </summary>
        private string CatalogLanguageDecision(string os, string osDefault, string contractor, IEnumerable<string> supportedLanguages)
        {
            // The comparison ignores case: a UI language "DE" with contractor default "en" and
            // supported languages "de" and "fr" gives "de", while UI "it" gives "en". A null list
            // of supported languages throws once the first check fails.
            if (os.ToLower() == contractor.ToLower())
                return (os.ToLower());

            foreach (string stemp in supportedLanguages)
            {
                if (os.ToLower() == stemp.ToLower())
                    return (os.ToLower());
            }

            return (contractor.ToLower());
        }

        public Guid AddObserver(IObservable observer)
        {
            // Dictionary.Add throws if an observer with the same Id is already registered.
            this._observers.Add(observer.Id, observer);
            return (observer.Id);
        }

        /// <summary>
        /// Returns false for an empty id or an id not registered. Remove is called inside the loop
        /// and the method returns at once, so enumeration does not continue over the changed
        /// dictionary.
        /// </summary>
        public bool RemoveObserver(Guid id)
        {
            if (id == Guid.Empty)
                return (false);

            foreach (KeyValuePair<Guid, IObservable> kvp in this._observers)
            {
                if (kvp.Key == id)
                {
                    return (this._observers.Remove(id));
                }
            }

            return (false);
        }

        /// <summary>
        /// Removes every observer at once.
        /// </summary>
        public void RemoveObserver()
        {
            this._observers.Clear();
        }

        /// <summary>
        /// Observers get null as the changed information.
        /// </summary>
        public void NotifyObservers(CashDeskContext cashDeskContext)
        {
            NotifyObservers(cashDeskContext, null);
        }

        public Dictionary<Guid, IObservable> Observers
        {
            get { return this._observers; }
        }

        public void NotifyObservers(CashDeskContext cashDeskContext, Object changedInfo)
        {
            // Observers must not add or remove observers while being notified, because changing
            // the dictionary during enumeration throws.
            foreach (KeyValuePair<Guid, IObservable> kvp in this._observers)
            {
                kvp.Value.Notify(cashDeskContext, changedInfo);
            }
        }

        public List<OrderItemContainer> OrderItemContainerList
        {
            get { return (this._orderItemContainerList); }
            set { this._orderItemContainerList = value; }
        }

        public bool IsProduceOrderStateAvailable()
        {
            if (this._produceOrderState == null)
                return (false);

            return (true);
        }

        public void ResetProduceOrderStateX()
        {
            this._produceOrderState = null;
        }

        public ProduceOrderState ProduceOrderStateX
        {
            get { return (this._produceOrderState); }
            set { this._produceOrderState = value; }
        }

        public ProduceTicketSettings ProductionSettings
        {
            get { return (this._productionSettings); }
            set { this._productionSettings = value; }
        }

        /// <summary>
        /// Settings are replaced with a new instance rather than changed in place, so anyone
        /// holding the earlier instance keeps the old values. SerialNumberOnly is taken from the
        /// application settings.
        /// </summary>
        private void ResetTicketProductionSettings()
        {
            this._productionSettings                       = new ProduceTicketSettings();
            this._productionSettings.TicketFeedPosition    = TicketPosition.Unknown;
            this._productionSettings.EraseBeforePrint      = false;
            this._productionSettings.ConfirmCancelation    = true;
            this._productionSettings.ReadAntennaUsage      = AntennaUsage.NONE;
            this._productionSettings.OnCardCompatibility   = true;
            this._productionSettings.SerialNumberOnly      = Settings.Default.ReadTicketSerialNumberOnly;
            // Timeouts are in milliseconds: 120 s to feed a ticket by hand and 20 s to remove it.
            this._productionSettings.ManualFeedTimeout     = 120 * 1000;
            this._productionSettings.ManualRemoveTimeout   = 20 * 1000;
        }

        /// <summary>
        /// Builds the post receipt without fiscal data and caches it; it does not touch the receipt
        /// note, the main receipt or the receipts stored per order.
        /// </summary>
        public void CreatePostReceipt(Order order, PointOfSaleSalesConfiguration posSalesConfig, List<Contractor> contractors)
        {
            _receiptPostXML = null;
            _receiptPostXML = ReceiptProduction.CreateReceiptXML(order, posSalesConfig, contractors, _clientSettings, null);
            // Rewound so the stream is read from its start.
            _receiptPostXML.Position = 0;
        }

        /// <summary>
        /// ClearReceipt also empties the receipt note, so a note meant for this receipt has to be
        /// set after this call. The same stream object is stored in both the field and the
        /// per-order dictionary, which is why every fetch rewinds it and copies it instead of
        /// reading it directly.
        /// </summary>
        public void CreateReceipt(Order order, PointOfSaleSalesConfiguration posSalesConfig, List<Contractor> contractors, FiscalResultData fiscalResultData)
        {
            this.ClearReceipt();
            this._receiptXML = ReceiptProduction.CreateReceiptXML(order, posSalesConfig, contractors, ClientSettings, fiscalResultData);
            this._receiptXML.Position = 0;

            // The receipt is stored per order id, and a repeated order replaces the earlier entry
            // so reprints show the latest receipt.
            if (this._orderReceiptDict.ContainsKey(order.Id))
            {
                this._orderReceiptDict[order.Id] = new OrderReceipt(order, this._receiptXML);
            }
            else
            {
                this._orderReceiptDict.Add(order.Id, new OrderReceipt(order, this._receiptXML));
            }
        }

        /// <summary>
        /// The Fetch methods cast these to MemoryStream, so the receipt builder's streams have to
        /// be memory streams.
        /// </summary>
        private System.IO.Stream _receiptXML = null;
        private System.IO.Stream _receiptPostXML = null;
        private System.IO.Stream _cancelationReceiptXML = null;
        /// <summary>
        /// Null until set; ClearReceipt sets it to an empty string, and both count as no note when
        /// fetching.
        /// </summary>
        private string _receiptNote = null;
        private Oss.SalesServices.VersionInfo _versionInfo = null;

        /// <summary>
        /// Cancellation prices are negative. A package with a zero unit price stays zero, a zero
        /// amount negates the existing unit price, and any other amount becomes its negation.
        /// Children always get Price.Zero, so their own prices are only negated.
        /// </summary>
        internal void SetCancelationPrice(OrderItem orderItem, Price money)
        {
            // For example, a unit price of 12 with money 0 becomes -12, with money 5 becomes -5,
            // and a package with unit price 0 stays 0. Package children and plain sub-items are
            // both walked, so the whole tree of the item is negated.
            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null && packageOrderItem.UnitPrice == Price.Zero)
            {
                orderItem.UnitPrice = Price.Zero;
            }
            else if (money == Price.Zero)
            {
                orderItem.UnitPrice = -orderItem.UnitPrice;
            }
            else
            {
                orderItem.UnitPrice = -money;
            }
            if (packageOrderItem != null)
            {
                foreach (OrderItem item in packageOrderItem.PackageOrderItems)
                {
                    SetCancelationPrice(item, Price.Zero);
                }
            }

            foreach (OrderItem item in orderItem.OrderItems)
            {
                SetCancelationPrice(item, Price.Zero);
            }
        }

        public void ResetVersionInfo()
        {
            this._versionInfo = null;
        }

        public Oss.SalesServices.VersionInfo GetVersionInfo()
        {
            // Version info is fetched once and cached until ResetVersionInfo; null is returned
            // while no sales service manager exists.
            if (this._versionInfo == null && SalesServiceManagerController.SalesServiceManager != null)
            {
                this._versionInfo = SalesServiceManagerController.SalesServiceManager.GetVersionInfo();
            }
            return this._versionInfo;
        }

        /// <summary>
        /// Builds a cancellation order for a whole order or for part of one item, then hands it to
        /// the public overload to build the receipt XML. Any exception is traced and swallowed, and
        /// the cancellation receipt keeps whatever it held before.
        /// </summary>
        internal void CreateCancelationReceipt(Order order, OrderItem orderItem, ulong quantity, TicketItem ticketItem, Price moneyBack)
        {
            Order cancelationOrder;
            try
            {
                // An order without an item cancels the whole order: every item is cloned and its
                // price negated, and the receipt lists the contractors of the original order.
                if (order != null && orderItem == null) // Storno Orderlevel ohne Ticket
                {
                    // The new order takes the current time and the original confirmation number,
                    // so the cancellation receipt refers to the original booking.
                    cancelationOrder = new Order(DateTime.Now, null, null);
                    cancelationOrder.ConfirmationNumber = order.ConfirmationNumber;
                    foreach (OrderItem item in order.OrderItems)
                    {
                        OrderItem cancelationOI = item.Clone();
                        this.SetCancelationPrice(cancelationOI, Price.Zero);
                        // Each clone is priced against the new order's date before it is added,
                        // and the order total is computed after all items are in.
                        cancelationOI.CalculatePrice(cancelationOrder.Date, null, null);
                        cancelationOrder.AddOrderItem(cancelationOI);
                    }
                    cancelationOrder.CalculatePrice(cancelationOrder.Date, cancelationOrder.Country);
                    CreateCancelationReceipt(cancelationOrder, SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig, GetContractorsInUse(order));
                    return;
                }
                else
                {
                    // A null order reaches this branch and throws on the confirmation number,
                    // which the catch traces.
                    cancelationOrder = new Order(DateTime.Now, null, null);
                    cancelationOrder.ConfirmationNumber = order.ConfirmationNumber;
                    OrderItem cancelationOI = orderItem.Clone();
                    TicketOrderItem cancelationTOI = cancelationOI as TicketOrderItem;
                    if (cancelationTOI != null)
                    {
                        // A ticket item is first reduced to quantity one, and its ticket items are
                        // replaced by the single cancelled ticket as soon as any assigned ticket
                        // differs from it.
                        cancelationOI.Quantity = new Quantity(decimal.One, cancelationOI.Quantity.QuantityUnit);
                        foreach (TicketItemBase ticketItemBase in cancelationTOI.TicketItems)
                        {
                            foreach (TicketItemBase assignedItem in ticketItemBase.AssignedTicketItems)
                            {
                                if (((TicketItem)assignedItem).Id != ticketItem.Id)
                                {
                                    cancelationTOI.SetTicketItems(new List<TicketItem> { ticketItem });
                                    break;
                                }
                            }
                        }
                    }
                    // The prices of sub-items are taken out of the refund pro rata before the unit
                    // price is set. For example, with moneyBack 30, sub-items worth 10 on an item
                    // of quantity 2 and 1 unit cancelled, the base is 30 - 10 / 2 * 1 = 25 and the
                    // unit price becomes -25 / 1.
                    Price priceOfBases = Price.Zero;
                    foreach (OrderItem item in cancelationOI.OrderItems)
                    {
                        priceOfBases += item.Price;
                    }
                    Price calculationBase = moneyBack;
                    if (priceOfBases != Price.Zero)
                    {
                        calculationBase -= priceOfBases / orderItem.Quantity.Number * quantity;
                    }
                    // A quantity of zero would divide by zero here.
                    this.SetCancelationPrice(cancelationOI, calculationBase / quantity);
                    // The price is set for one unit first, then the quantity becomes the number
                    // cancelled so the item total matches the refund.
                    cancelationOI.Quantity = new Quantity(quantity, cancelationOI.Quantity.QuantityUnit);
                    cancelationOI.CalculatePrice(cancelationOrder.Date, null, null);
                    cancelationOrder.AddOrderItem(cancelationOI);
                    // Here the contractors come from the cancellation order, while the whole-order
                    // branch uses the original order.
                    CreateCancelationReceipt(cancelationOrder, SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig, GetContractorsInUse(cancelationOrder));
                    return;
                }
            }
            catch (Exception ex)
            {
                Common.Trace.Trace.WriteException("Error at CashDeskEngine.CreateCancelationReceipt", ex, "Cashdesk", "OPOS");
            }
        }

        /// <summary>
        /// The old cancellation receipt is cleared first, so on failure the field stays null and
        /// FetchCancelationReceipt returns null.
        /// </summary>
        public void CreateCancelationReceipt(Order order, PointOfSaleSalesConfiguration posSalesConfig, List<Contractor> contractors)
        {
            try
            {
                this.ClearCancelationReceipt();
                this._cancelationReceiptXML = ReceiptProduction.CreateReceiptXML(order, posSalesConfig, contractors, _clientSettings, null);
                this._cancelationReceiptXML.Position = 0;
            }
            catch (Exception ex)
            {
                Common.Trace.Trace.WriteException("CashDeskEngine.Receipt.CreateCancelationReceipt", ex, "Cashdesk", "OPOS");
            }
        }

        public string ReceiptNote
        {
            get { return (this._receiptNote); }
            set { this._receiptNote = value; }
        }

        private List<string> FetchReceiptNoteLines(string receiptNote, int maxReceiptNoteLines)
        {
            // A trailing "\r\n" adds an empty last line, so "a\r\nb\r\n" gives "a", "b" and " ".
            List<string> resultList = new List<string>();

            // Only "\r\n" separates lines; a bare "\n" stays inside one line.
            string[] receiptNoteLines = receiptNote.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            StringBuilder sb = new StringBuilder();

            // Only the first maxReceiptNoteLines - 1 lines are kept as separate lines; everything
            // from that line on is joined with single spaces into one last line. With max 100 and
            // 120 input lines, the result is 99 lines plus one joined line, so at most 100
            // entries.
            for (int i = 0; i < receiptNoteLines.Length; i++)
            {
                if (i < (maxReceiptNoteLines - 1))
                {
                    // An empty line becomes a single space so that WriteReceiptNote does not treat
                    // its slot as empty and delete it, which keeps blank lines visible on the
                    // receipt.
                    if (receiptNoteLines[i].Length > 0)
                        resultList.Add(receiptNoteLines[i]);
                    else
                        resultList.Add(" ");
                }
                else
                {
                    if (sb.Length > 0)
                        sb.Append(" ");
                    sb.Append(receiptNoteLines[i]);
                }
            }

            if (sb.Length > 0)
                resultList.Add(sb.ToString());

            return (resultList);
        }

        /// <summary>
        /// Removes every ReceiptNote element under the Order root and returns a new stream at
        /// position 0. The input stream is read to its end by the load.
        /// </summary>
        private MemoryStream CleanupReceiptNote(MemoryStream receiptXML)
        {
            XmlDocument doc = new XmlDocument();
            MemoryStream orderXML = new MemoryStream();
            try
            {

                doc.Load(receiptXML);

                XPathNavigator navigator = doc.CreateNavigator();
                XPathExpression query;
                XPathNodeIterator nodeIterator = null;

                query = navigator.Compile("/Order/ReceiptNote");
                nodeIterator = navigator.Select(query);

                // Matches are cloned into a list before deletion because deleting while iterating
                // the node set would break the iterator.
                List<XPathNavigator> nodesToBeDeleted = new List<XPathNavigator>();

                while (nodeIterator.MoveNext())
                {
                    XPathNavigator nodeClone = nodeIterator.Current.Clone();
                    nodesToBeDeleted.Add(nodeClone);
                }

                foreach (XPathNavigator node in nodesToBeDeleted)
                {
                    node.DeleteSelf();
                }

                doc.Save(orderXML);
                orderXML.Position = 0;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.Message);
                // On failure the input stream is returned as is, so the receipt still prints, just
                // with the note block left unchanged.
                return receiptXML;
            }
            return orderXML;
        }

        /// <summary>
        /// Fills the note template in the receipt XML: it sets the header caption, writes the note
        /// lines into the existing item slots and removes the slots left empty. It returns a new
        /// stream at position 0.
        /// </summary>
        private MemoryStream WriteReceiptNote(MemoryStream receiptXML, string receiptNote)
        {
            XmlDocument doc = new XmlDocument();
            MemoryStream orderXML = new MemoryStream();
            try
            {
                doc.Load(receiptXML);
                XPathNavigator navigator = doc.CreateNavigator();
                XPathExpression query;
                XPathNodeIterator nodeIterator = null;

                query = navigator.Compile("/Order/ReceiptNote/ReceiptNoteHeader");
                nodeIterator = navigator.Select(query);

                while (nodeIterator.MoveNext())
                {
                    nodeIterator.Current.Clone();
                    // InnerXml parses its value as markup, so the caption from the resources is
                    // inserted as XML content.
                    nodeIterator.Current.InnerXml = Resources.ReceiptNoteCaption + ":";
                }

                query = navigator.Compile("/Order/ReceiptNote/ReceiptNoteItems/ReceiptNoteItem");
                nodeIterator = navigator.Select(query);

                List<string> receiptNoteLines = this.FetchReceiptNoteLines(receiptNote, CashDeskEngine.Instance.MaxReceiptNoteLines);

                int iReceiptNoteLine = 0;
                // Each ReceiptNoteItem slot already present in the receipt XML takes one note line
                // in order. Lines beyond the number of slots are dropped, and slots beyond the
                // number of lines stay empty and are removed below.
                while (nodeIterator.MoveNext())
                {
                    nodeIterator.Current.Clone();
                    if (receiptNoteLines.Count > 0 && iReceiptNoteLine < receiptNoteLines.Count)
                        nodeIterator.Current.InnerXml = @"<ReceiptNoteLine><![CDATA[" + receiptNoteLines[iReceiptNoteLine++] + @"]]></ReceiptNoteLine>";
                }

                // The query is run again because the InnerXml writes above changed the document;
                // nodes are collected first and deleted afterwards so the iterator is not
                // invalidated while it walks.
                query = navigator.Compile("/Order/ReceiptNote/ReceiptNoteItems/ReceiptNoteItem");
                nodeIterator = navigator.Select(query);

                List<XPathNavigator> nodesToBeDeleted = new List<XPathNavigator>();

                while (nodeIterator.MoveNext())
                {
                    XPathNavigator nodeClone = nodeIterator.Current.Clone();
                    if (string.IsNullOrEmpty(nodeClone.Value))
                        nodesToBeDeleted.Add(nodeClone);
                }

                foreach (XPathNavigator node in nodesToBeDeleted)
                {
                    node.DeleteSelf();
                }

                doc.Save(orderXML);
                orderXML.Position = 0;
            }
            catch (Exception ex)
            {
                Common.Trace.Trace.WriteException("CashDeskEngine.WriteReceiptNote() failed", ex, "Cashdesk", "OPOS");
                // On failure the unmodified receipt is returned, so the note is lost but the
                // receipt still prints.
                return receiptXML;
            }
            return orderXML;
        }

        /// <summary>
        /// The shared path of the main and the reprinted receipts: note handling, then an XSL
        /// transform with the chosen stylesheet and the argument list from ReceiptProduction. It
        /// returns null for a null stream, and the cast requires a MemoryStream.
        /// </summary>
        private Stream FetchReceiptExec(bool printReceiptNote, Stream receipt)
        {
            if (receipt != null)
            {
                // The note is written only when printing is requested and the note is non-empty;
                // otherwise any ReceiptNote element is stripped so the template never shows an
                // empty or stale note block. A null ReceiptNote counts as empty.
                if (printReceiptNote && !string.IsNullOrEmpty(this.ReceiptNote))
                    receipt = this.WriteReceiptNote((MemoryStream)receipt, this.ReceiptNote);
                else
                    receipt = this.CleanupReceiptNote((MemoryStream)receipt);

                // The incoming stream is a fresh copy made by the caller, so the note rewrite
                // never touches the cached receipt XML that later reprints start from.
                XPathDocument source = new XPathDocument(receipt);

                MemoryStream targetStream = new MemoryStream();
                XslCompiledTransform xslt = new XslCompiledTransform();

                // This call sits outside the try below, so a failed stylesheet load or a selection
                // dialog problem reaches the caller of the fetch instead of becoming printed error
                // text.
                XPathDocument template = CashDeskEngine.Instance.StylesheetReceipt();
                try
                {
                    xslt.Load(template);
                    xslt.Transform(source, ReceiptProduction.CreateArgumentList(), targetStream);
                    targetStream.Position = 0;
                }
                catch (Exception ex)
                {
                    // A failed transform returns the exception message as the receipt content, so
                    // callers always get a stream and the error text is printed instead of the
                    // receipt. Each char is cast to one byte, so characters outside Latin-1 are
                    // truncated.
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    MemoryStream memoryStream = new MemoryStream();
                    for (int i = 0; i < ex.Message.Length; i++)
                    {
                        memoryStream.WriteByte((byte)ex.Message[i]);
                    }

                    memoryStream.Position = 0;
                    return memoryStream;
                }
                return targetStream;
            }

            return (null);
        }

        /// <summary>
        /// Returns null when no post receipt has been built.
        /// </summary>
        public Stream FetchPostReceipt(bool printReceiptNote)
        {
            if (this._receiptPostXML != null)
            {
                // The cached receipt is copied into a new stream because FetchReceiptExec replaces
                // and consumes the stream; working on the cached one would leave it altered or at
                // its end for the next reprint.
                MemoryStream receiptPostClone = new MemoryStream();
                receiptPostClone.Position = 0;
                // The cached stream is rewound first because WriteTo copies the whole buffer
                // regardless of position, while the reader expects the clone at position 0.
                this._receiptPostXML.Position = 0;
                ((MemoryStream)this._receiptPostXML).WriteTo(receiptPostClone);
                receiptPostClone.Position = 0;
                return FetchReceiptExec(printReceiptNote, receiptPostClone);
            }

            return null;
        }

        /// <summary>
        /// Called with a fresh copy made by the public pickup fetches, so the cached XML is left
        /// unchanged.
        /// </summary>
        private Stream FetchPickupReceiptExec(Stream receipt)
        {
            if (receipt != null)
            {
                receipt = this.CleanupReceiptNote((MemoryStream)receipt);

                XPathDocument source = new XPathDocument(receipt);

                MemoryStream targetStream = new MemoryStream();
                XslCompiledTransform xslt = new XslCompiledTransform();

                string filename = null;
                string localFolder = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Receipt\\");
                string userFolder = System.IO.Path.Combine(OposCashDeskBaseForm.CreateApplicationDataDir(), "Receipt\\");

                // Pickup receipts ignore the selectable templates and always use the pickup
                // stylesheet, small or normal by setting, with the user folder copy preferred. The
                // note is always stripped.
                if (_clientSettings.SmallPickupReceipt)
                {
                    if (System.IO.File.Exists(userFolder + "ReceiptPickUpSmall.xsl"))
                        filename = userFolder + "ReceiptPickUpSmall.xsl";
                    else
                        filename = localFolder + "ReceiptPickUpSmall.xsl";
                }
                else
                {
                    if (System.IO.File.Exists(userFolder + "ReceiptPickUp.xsl"))
                        filename = userFolder + "ReceiptPickUp.xsl";
                    else
                        filename = localFolder + "ReceiptPickUp.xsl";
                }

                // The pickup stylesheet is parsed on every call and, being outside the try, a
                // missing file throws to the caller.
                XPathDocument template = new XPathDocument(filename, System.Xml.XmlSpace.Default);
                try
                {
                    xslt.Load(template);
                    xslt.Transform(source, ReceiptProduction.CreateArgumentList(), targetStream);
                    targetStream.Position = 0;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    MemoryStream memoryStream = new MemoryStream();
                    for (int i = 0; i < ex.Message.Length; i++)
                    {
                        memoryStream.WriteByte((byte)ex.Message[i]);
                    }

                    memoryStream.Position = 0;
                    return memoryStream;
                }
                return targetStream;
            }

            return (null);
        }

        /// <summary>
        /// Same copy-then-transform pattern as FetchPostReceipt, with the pickup layout and without
        /// the note.
        /// </summary>
        public Stream FetchPostPickupReceipt()
        {
            if (this._receiptPostXML != null)
            {
                MemoryStream receiptPostClone = new MemoryStream();
                receiptPostClone.Position = 0;
                this._receiptPostXML.Position = 0;
                ((MemoryStream)this._receiptPostXML).WriteTo(receiptPostClone);
                receiptPostClone.Position = 0;

                return FetchPickupReceiptExec(receiptPostClone);
            }

            return null;
        }

        /// <summary>
        /// Uses the latest receipt from CreateReceipt; returns null when there is none or after
        /// ClearReceipt.
        /// </summary>
        public Stream FetchReceipt(bool printReceiptNote)
        {
            if (this._receiptXML != null)
            {
                MemoryStream receiptClone = new MemoryStream();
                receiptClone.Position = 0;
                this._receiptXML.Position = 0;
                ((MemoryStream)this._receiptXML).WriteTo(receiptClone);
                receiptClone.Position = 0;

                return FetchReceiptExec(printReceiptNote, receiptClone);
            }

            return null;
        }

        /// <summary>
        /// Reprints a receipt stored per order id; the note is never printed for these, and null is
        /// returned for an unknown id.
        /// </summary>
        public Stream FetchReceipt(Guid orderId)
        {
            if (_orderReceiptDict.ContainsKey(orderId))
            {
                Stream receipt = this._orderReceiptDict[orderId].ReceiptXML;

                MemoryStream receiptClone = new MemoryStream();
                receiptClone.Position = 0;
                receipt.Position = 0;
                ((MemoryStream)receipt).WriteTo(receiptClone);
                receiptClone.Position = 0;

                return FetchReceiptExec(false, receiptClone);
            }
            return null;
        }

        /// <summary>
        /// Pickup layout of the latest receipt; null when there is none.
        /// </summary>
        public Stream FetchPickupReceipt()
        {
            if (this._receiptXML != null)
            {
                MemoryStream receiptClone = new MemoryStream();
                receiptClone.Position = 0;
                this._receiptXML.Position = 0;
                ((MemoryStream)this._receiptXML).WriteTo(receiptClone);
                receiptClone.Position = 0;

                return FetchPickupReceiptExec(receiptClone);
            }

            return null;
        }

        /// <summary>
        /// Unlike the other Exec methods, failures while preparing, including stylesheet selection,
        /// are traced and give null; only a failed transform returns the error text as content. The
        /// note is always stripped.
        /// </summary>
        private Stream FetchCancelationReceiptExec(Stream receipt)
        {
            if (receipt != null)
            {
                XPathDocument source;
                MemoryStream targetStream;
                XslCompiledTransform xslt;
                XPathDocument template;
                try
                {
                    receipt = this.CleanupReceiptNote((MemoryStream)receipt);
                    source = new XPathDocument(receipt);
                    targetStream = new MemoryStream();
                    xslt = new XslCompiledTransform();
                    template = CashDeskEngine.Instance.StylesheetReceipt();
                }
                catch (Exception ex)
                {
                    Common.Trace.Trace.WriteException("CashDeskEngine.Receipt.FetchCancelationReceiptExec", ex, "Cashdesk", "OPOS");
                    return null;
                }
                try
                {
                    xslt.Load(template);
                    xslt.Transform(source, ReceiptProduction.CreateArgumentList(), targetStream);
                    targetStream.Position = 0;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    MemoryStream memoryStream = new MemoryStream();
                    for (int i = 0; i < ex.Message.Length; i++)
                    {
                        memoryStream.WriteByte((byte)ex.Message[i]);
                    }
                    memoryStream.Position = 0;
                    return memoryStream;
                }
                return targetStream;
            }

            return (null);
        }

        /// <summary>
        /// Any failure while copying is traced and null is returned, as when no cancellation
        /// receipt exists.
        /// </summary>
        public Stream FetchCancelationReceipt()
        {
            try
            {
                if (this._cancelationReceiptXML != null)
                {
                    MemoryStream cancelationClone = new MemoryStream();
                    cancelationClone.Position = 0;
                    this._cancelationReceiptXML.Position = 0;
                    ((MemoryStream)this._cancelationReceiptXML).WriteTo(cancelationClone);
                    cancelationClone.Position = 0;
                    return FetchCancelationReceiptExec(cancelationClone);
                }
            }
            catch (Exception ex)
            {
                Common.Trace.Trace.WriteException("CashDeskEngine.Receipt.FetchCancelationReceipt", ex, "Cashdesk", "OPOS");
            }
            return null;
        }

        /// <summary>
        /// Only the latest receipt and its note are cleared; the post receipt and the receipts
        /// stored per order stay.
        /// </summary>
        public void ClearReceipt()
        {
            this._receiptNote = "";
            this._receiptXML = null;
        }

        public void ClearCancelationReceipt()
        {
            this._cancelationReceiptXML = null;
        }

        /// <summary>
        /// Fetches server notices since the time stamp in the environment's language and wraps each
        /// in a cash desk notice. It returns an empty list when the server has none.
        /// </summary>
        public List<ServerNotificationCashDesk> GetServerNotifications(DateTime timeStamp, ServerNotificationEnvironment serverNotificationEnvironment)
        {
            List<ServerNotification> serverNotifications = null;
            try
            {
                // A failed request returns null rather than an empty list, so callers can tell a
                // failure from no notices.
                serverNotifications = SalesServiceManagerController.SalesServiceManager.GetServerNotifications(timeStamp, serverNotificationEnvironment.Language, null);
            }
            catch (Exception ex)
            {
                TorvoZo.Common.Trace.Trace.Write(ex.Message, TraceLevel.Error, "Cashdesk", "OPOS");
                return null;
            }

            // One ClientConcerned instance is shared by all returned notices.
            ClientConcerned clientConcerned = new ClientConcerned(serverNotificationEnvironment.ClientCurrent, null);
            NotificationProperties notificationProperties = new NotificationProperties(serverNotificationEnvironment.IdentificationCurrent, false);
            clientConcerned.NotificationPropertiesList.Add(notificationProperties);

            List<ServerNotificationCashDesk> serverNotificationsCashDesk = new List<ServerNotificationCashDesk>();

            if (serverNotifications != null && serverNotifications.Count > 0)
            {
                foreach (ServerNotification serverNotification in serverNotifications)
                {
                    ServerNotificationCashDesk serverNotificationCashDesk = new ServerNotificationCashDesk(serverNotification.Name, serverNotification.Description, serverNotification.Severity, serverNotification.FromTimestamp, serverNotification.ToTimestamp);
                    serverNotificationCashDesk.Id = serverNotification.Id;
                    serverNotificationCashDesk.ClientsConcerned.Add(clientConcerned);
                    serverNotificationsCashDesk.Add(serverNotificationCashDesk);
                }
            }
            return serverNotificationsCashDesk;
        }

        /// <summary>
        /// Lists each contractor of the order once, looked up through the singleton's catalog
        /// dictionary, so catalogs must be loaded first. A null order throws.
        /// </summary>
        public static List<Contractor> GetContractorsInUse(Order order)
        {
            Dictionary<Guid, Contractor> contractorDictionary = new Dictionary<Guid, Contractor>();
            List<Contractor> result = new List<Contractor>();

            foreach (OrderItem orderItem in order.OrderItems)
            {
                Contractor contractor = CashDeskEngine.Instance.CatalogDictionary.GetContractorForProduct(orderItem.ProductId);
                // Duplicates are removed by contractor id, so each contractor appears once. A
                // product without a contractor would throw here.
                if (!contractorDictionary.ContainsKey(contractor.Id))
                {
                    contractorDictionary.Add(contractor.Id, contractor);
                }
            }

            // The values are copied into a plain list for callers that take a List.
            foreach (Contractor contractor in contractorDictionary.Values)
            {
                result.Add(contractor);
            }

            return result;
        }
    }
}
