/*
 * Builds, holds and tears down the single sales service manager for the cash desk, together with
 * the state that depends on it: the coding device ticket handler, a second simulator-backed
 * handler, the contractor list, the open payment shift, active payment types and card issuers, and
 * cached contact type data. SetupBusinessLogic runs the boot sequence. It resets earlier state,
 * turns client settings into an authentication context and service endpoints, creates the manager,
 * sets up the ticket handler, checks firmware, logs on, starts update checks, loads contractors,
 * sends chip ids to the device and activates the catalog. Every step reports progress to the main
 * form, and a failing step returns early with an unsuccessful SetupBusinessLogicResult. All state
 * is static and lasts between calls; most members use _salesServiceManager directly, so they
 * depend on SetupBusinessLogic having created it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using TorvoZo.Common.Trace;
using TorvoZo.Communications;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.TicketProduction;

using TorvoZo.ApplicationBase;
using TorvoZo.ApplicationBase.ContactGui;
using TorvoZo.ApplicationBase.TicketProcessingGui;
using TorvoZo.SoftwareUpdate;

using TorvoZo.OposCashDesk.Properties;
using VersionInfo = TorvoZo.Oss.SalesServices.VersionInfo;

using OposTrace = TorvoZo.Common.Trace.Trace;

#endregion Using Directives

namespace TorvoZo.OposCashDesk
{
    public class SalesServiceManagerController
    {
        #region Fields

        /// <summary>
        /// Copied unchanged into SalesServiceManagerConfig.DefaultLanguageCode while
        /// SetupBusinessLogic builds the configuration.
        /// </summary>
        const string _salesServiceConfigDefaultLanguageCode = "";

        /// <summary>
        /// The one manager instance. It is null until SetupBusinessLogic assigns the result of
        /// CreateSalesServiceManager, and null again after ResetSalesServiceManager. Logon,
        /// PointOfSaleId, the contact type getters and the installation data methods use it without
        /// checking, so they need setup to have run first.
        /// </summary>
        private static SalesServiceManager _salesServiceManager = null;

        /// <summary>
        /// Handler for the configured physical coding device. SetTicketHandler sets it and both
        /// RemoveTicketHandler overloads clear it. It stays null when the device type setting is
        /// "None", because SetupTicketHandler then returns before registering anything.
        /// </summary>
        private static TicketHandler _ticketHandler = null;
        /// <summary>
        /// Handler built at the end of a successful SetupLogon from a coder simulator config
        /// through TicketHandlerFactory, not through AddTicketHandler. Each successful logon
        /// replaces the reference, and ResetSalesServiceManager does not touch it.
        /// </summary>
        private static TicketHandler _eTicketHandler = null;
        /// <summary>
        /// Starts as an empty list so that CreateChipIdsFromContractors() can run before any
        /// contractors are loaded. SetupBusinessLogic replaces it with the result of GetContractors
        /// and clears it when that call throws.
        /// </summary>
        private static IList<Contractor> _contractors = new List<Contractor>();
        /// <summary>
        /// Created once in the static constructor and never reassigned. ResetSalesServiceManager
        /// finalizes its fiscal device but keeps the instance for the next setup.
        /// </summary>
        private static FiscalDeviceManager _fiscalDeviceManager;

        /// <summary>
        /// The payment shift opened by SetupLogon when payment and shift handling is enabled. It
        /// holds either a UserShift or a PointOfSaleShift, and SetupLogon closes it when its kind
        /// no longer matches the logon mode.
        /// </summary>
        private static Shift _shift = null;
        /// <summary>
        /// Fallback identifier that PointOfSaleId uses only while the manager has no point of sale
        /// sales configuration. It is generated on first need and then reused.
        /// </summary>
        private static Guid _pointOfSaleId = Guid.Empty;
        /// <summary>
        /// Active payment types, filled by SetupLogon each time it creates a new shift. It stays
        /// null until then and is not loaded when payment and shift handling is off.
        /// </summary>
        private static List<PaymentType> _paymentTypes;
        /// <summary>
        /// Active bank card issuers, loaded beside the payment types and refreshed under the same
        /// conditions.
        /// </summary>
        private static List<BankCardIssuer> _cardIssuers;

        /// <summary>
        /// Lazily fetched caches for the contact type getters below. Null means "not fetched yet".
        /// ResetAllContactTypeData sets them back to null so that the next read queries the current
        /// manager again.
        /// </summary>
        private static ContactTypeData _b2cContactType;
        private static ContactTypeData _b2bContactType;

        private static List<ContactTypeData> _b2cContactTypes;
        private static List<ContactTypeData> _b2bContactTypes;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Runs once before the class is first used, so the FiscalDeviceManager property has an
        /// instance from the start, even before any sales service manager exists.
        /// </summary>
        static SalesServiceManagerController()
        {
            _fiscalDeviceManager = new FiscalDeviceManager();
        }

        #endregion Construction

        #region Properties

        internal static FiscalDeviceManager FiscalDeviceManager
        {
            get { return _fiscalDeviceManager; }
        }

        internal static SalesServiceManager SalesServiceManager
        {
            get { return _salesServiceManager; }
        }

        public static TorvoZo.Oss.PaymentShifts.Shift Shift
        {
            get { return _shift; }
            set { _shift = value; }
        }

        /// <summary>
        /// Uses the point of sale id from the manager's current sales configuration when one
        /// exists. Otherwise it generates a random Guid once and returns that same value on later
        /// calls. Example: with no configuration, the first call stores and returns a new id G and
        /// the second call returns G again; once a configuration appears, its id is returned while
        /// G stays stored.
        /// </summary>
        public static Guid PointOfSaleId
        {
            get
            {
                Guid result = _pointOfSaleId;
                if (_salesServiceManager.CurrentPointOfSaleSalesConfig != null)
                {
                    result = _salesServiceManager.CurrentPointOfSaleSalesConfig.PointOfSaleId;
                }
                else if (_pointOfSaleId.Equals(Guid.Empty))
                {
                    _pointOfSaleId = Guid.NewGuid();
                    result = _pointOfSaleId;
                }

                return result;
            }
        }

        public static List<PaymentType> PaymentTypes
        {
            get
            {
                return _paymentTypes;
            }
        }

        public static List<BankCardIssuer> CardIssuers
        {
            get
            {
                return _cardIssuers;
            }
        }

        /// <summary>
        /// Writes a verbose trace and constructs the manager from the fully populated config.
        /// SetupBusinessLogic calls it after every service descriptor has been set and stores the
        /// result in the static field.
        /// </summary>
        static SalesServiceManager CreateSalesServiceManager(SalesServiceManagerConfig config)
        {
            OposTrace.Write("CashDeskMainFrom.CreateSalesServiceManager: Create Sales Service Manager",
                                System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");

            return new SalesServiceManager(config);
        }

        internal static IList<TorvoZo.Oss.Inventory.Contractor> Contractors
        {
            get { return _contractors; }
        }

        /// <summary>
        /// Registers a handler with the manager and keeps the returned instance as the current one.
        /// Callers remove any earlier handler first, as SetupBusinessLogic does before calling
        /// SetupTicketHandler.
        /// </summary>
        internal static void SetTicketHandler(TicketHandlerConfig ticketHandlerConfig,
                                              TorvoZo.Oss.TicketProduction.ITicketProcessingUIProvider uiProvider)
        {
            OposTrace.Write("CashDeskMainFrom.SetTicketHandler: TicketHandler added",
                                System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            _ticketHandler = _salesServiceManager.AddTicketHandler(ticketHandlerConfig, uiProvider);
        }

        /// <summary>
        /// Removes the handler identified by its configuration. The static reference is cleared
        /// whichever handler the manager actually removed.
        /// </summary>
        internal static void RemoveTicketHandler(TicketHandlerConfig ticketHandlerConfig)
        {
            OposTrace.Write("CashDeskMainFrom.RemoveTicketHandler: TicketHandler removed",
                                System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            _salesServiceManager.RemoveTicketHandler(ticketHandlerConfig);
            _ticketHandler = null;
        }

        /// <summary>
        /// Same as the overload above but identifies the handler by instance; SetupBusinessLogic
        /// uses this one on the stale reference it finds after creating a new manager.
        /// </summary>
        internal static void RemoveTicketHandler(TicketHandler ticketHandler)
        {
            OposTrace.Write("CashDeskMainFrom.RemoveTicketHandler: TicketHandler removed",
                                System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            _salesServiceManager.RemoveTicketHandler(ticketHandler);
            _ticketHandler = null;
        }

        /// <summary>
        /// Passes straight through to the manager. Unlike SetupLogon, it does not retry, handle
        /// shifts or record key logon clients.
        /// </summary>
        internal static void Logon(bool autoLogon)
        {
            _salesServiceManager.Logon(autoLogon);
        }

        /// <summary>
        /// Tear-down order matters: the ticket handler is removed from the manager before the
        /// fiscal device is finalized and the manager is disposed. _ticketHandler keeps its
        /// reference here, and SetupBusinessLogic later passes it to RemoveTicketHandler on the new
        /// manager, which clears it. Shift, contractors and cached payment data are not reset.
        /// </summary>
        public static void ResetSalesServiceManager()
        {
            if (_salesServiceManager != null)
            {
                if (_ticketHandler != null)
                {
                    _salesServiceManager.RemoveTicketHandler(_ticketHandler);
                }
                FiscalDeviceManager.FinalizeFiscalDevice();
                _salesServiceManager.Dispose();
                _salesServiceManager = null;
            }
        }

        /// <summary>
        /// Lets other code test for a manager before calling members that use _salesServiceManager
        /// directly.
        /// </summary>
        public static bool IsSalesServiceManagerAvailable()
        {
            if (_salesServiceManager == null)
            {
                return false;
            }
            return true;
        }

        #endregion Properties

        /// <summary>
        /// Writes one trace line per backend service: at Info level with the version when it is
        /// set, and at Error level when it is null. A null info object produces a single Info line
        /// and nothing else. SetupBusinessLogic calls this last, inside a catch-all, so a failure
        /// here cannot change the setup result.
        /// </summary>
        private static void TraceVersionInfo(VersionInfo versionInfo)
        {
            if (versionInfo == null)
            {
                OposTrace.Write("Sales Services Version Info is null!", TraceLevel.Info, "Cashdesk", "OPOS");
                return;
            }

            if (versionInfo.OssVersion != null)
            {
                OposTrace.Write("OSS Version: " + versionInfo.OssVersion + " System Date: " + versionInfo.SystemDate.ToString(), TraceLevel.Info, "Cashdesk", "OPOS");
            }
            else
            {
                OposTrace.Write("OSS Version not initialized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }

            if (versionInfo.SalesServiceVersion != null)
            {
                OposTrace.Write("Sales Service Version: " + versionInfo.SalesServiceVersion, TraceLevel.Info, "Cashdesk", "OPOS");
            }
            else
            {
                OposTrace.Write("Sales Service not initalized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }

            if (versionInfo.InventoryServiceVersion != null)
            {
                OposTrace.Write("Inventory Service Version: " + versionInfo.InventoryServiceVersion, TraceLevel.Info, "Cashdesk", "OPOS");
            }
            else
            {
                OposTrace.Write("Inventory Service not initalized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }

            if (versionInfo.PermissionServiceVersion != null)
            {
                OposTrace.Write("Permission Service Version: " + versionInfo.PermissionServiceVersion, TraceLevel.Info, "Cashdesk", "OPOS");
            }
            else
            {
                OposTrace.Write("Permission Service not initalized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }

            if (versionInfo.ContactServiceVersion != null)
            {
                OposTrace.Write("Contact Service Version: " + versionInfo.ContactServiceVersion, TraceLevel.Info, "Cashdesk", "OPOS");
            }
            else
            {
                OposTrace.Write("Contact Service not initalized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }
            if (versionInfo.SalesMessageServiceVersion != null)
            {
                OposTrace.Write("Sales Message Service Version: " + versionInfo.SalesMessageServiceVersion, TraceLevel.Info, "Cashdesk", "OPOS");
            }
            else
            {
                OposTrace.Write("Sales Message Service not initalized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }
            if (versionInfo.SalesConfigurationServiceVersion != null)
            {
                OposTrace.Write("Sales Configuration Service Version: " + versionInfo.SalesConfigurationServiceVersion, TraceLevel.Info, "  ", "OPOS");
            }
            else
            {
                OposTrace.Write("Sales ConfigurationService not initalized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }
            if (versionInfo.ContractServiceVersion != null)
            {
                OposTrace.Write("Contract Service Version: " + versionInfo.ContractServiceVersion, TraceLevel.Info, "Cashdesk", "OPOS");
            }
            else
            {
                OposTrace.Write("Contract Service not initalized!", TraceLevel.Error, "Cashdesk", "OPOS");
            }
        }

        /// <summary>
        /// Returns a successful result only when every step completes. Each failing step writes
        /// Failed to the boot progress display and returns its own unsuccessful result, so the
        /// caller sees the result of the first step that failed.
        /// </summary>
        public static SetupBusinessLogicResult SetupBusinessLogic(OposCashDeskBaseForm mainForm)
        {
            // Earlier state is cleared first: the old manager is disposed, and the contact type
            // caches filled from it are dropped so that the getters reload from the new manager.
            // The contact management filter is reset as well.
            ResetSalesServiceManager();
            ResetAllContactTypeData();
            ContactManagementBaseForm.ResetFilter();

            /************************************************************************************************/
            /* 1. Create SalesServiceManager                                                                */
            /* 2. Create/Initialize TicketHandler                                                           */
            /* 3. Login                                                                                     */
            /* 4. Update TicketHandler Chipids                                                              */
            /* 5. (Select Contractor & Catalog)                                                             */
            /*																								*/
            /************************************************************************************************/
            OposClientSettings settings = mainForm.ClientSettings;

            // A stored password that starts with "@" is plain text. The prefix is removed, the
            // remainder is used for this session, and the setting is replaced with its encrypted
            // form; it is assigned here, not saved. Example: "@abc" gives the password "abc" and
            // the setting becomes Encrypt("abc"). Any other value is decrypted. Any exception,
            // such as a null setting or a failed decryption, falls back to a fixed literal.
            string password = "";
            try
            {
                password = settings.ServiceAuthenticationPassword;
                if (password.StartsWith("@"))
                {
                    // if the password begins with "@", then it is not encrypted
                    password = password.Substring(1);
                    settings.ServiceAuthenticationPassword = OposDataProtection.Encrypt(password);
                }
                else
                {
                    // if it does not begin with "@", then it must be (base-64) encrypted
                    password = OposDataProtection.Decrypt(password);
                }
            }
            catch
            {
                // an error occured:
                // than it is propably an uninitalized "secured" PWD
                password = "defaultPWD";
            }

            // check if an unsupported value is set for SKIPASS#:
            // - this can occur when updating from an older CashdeskClient Version
            //   which supported different mode regarding output of data carriers (SKIPASS VS TOD...)
            // - in addition SKIPASS or TOD formatting feature is no longer supported
            // - SKIPASS#, ISO# or NODC => hexadezimal is expected
            uint chipType;
            ulong number;
            uint decimalLength;
            // Only whether parsing succeeds matters; the parsed chip type, number and length are
            // discarded. A user setting that parses as a data carrier number is cleared and the
            // settings are saved right away, so later steps authenticate with an empty user.
            if (DataCarrierHelper.TryParseDataCarrierNumber(settings.ServiceAuthenticationUser,
                out chipType, out number, out decimalLength))
            {
                settings.ServiceAuthenticationUser = string.Empty;
                settings.Save();
            }

            // The sales context takes the client setting as organization, or "<EMPTY>" when it is
            // missing. The point of sale name is used as the second value when it is set,
            // otherwise the organization is used twice.
            string organization=settings.ServiceAuthenticationClient;
            if (string.IsNullOrEmpty(organization))
            {
                organization = "<EMPTY>";
            }
            SalesContext salesContext;
            if (!string.IsNullOrEmpty(settings.ServiceAuthenticationPointOfSale))
            {
                salesContext = new SalesContext(organization, settings.ServiceAuthenticationPointOfSale);
            }
            else
            {
                salesContext = new SalesContext(organization, organization);
            }

            // After the sales context has been built, the organization may be replaced for
            // authentication only. Example: client "C1", empty point of sale and organization "O1"
            // give SalesContext("C1", "C1") but authenticate with organization "O1".
            if (!string.IsNullOrEmpty(settings.ServiceAuthenticationOrganization))
            {
                organization = settings.ServiceAuthenticationOrganization;
            }
            // One authentication context is shared by every generic service descriptor below. It
            // carries the organization, client, user, the password resolved above, and the sales
            // context.
            AuthenticationContext authenticationContext = new AuthenticationContext(organization,
                settings.ServiceAuthenticationClient, settings.ServiceAuthenticationUser,
                password, salesContext);

            // The contract service gets its own authentication data. It copies the point of sale
            // and sales channel names from the sales context, so it follows the same fallbacks,
            // and sets the working client name to the raw client setting.
            var contractServiceContext = new ContractServiceAuthenticationData(organization,
                salesContext.PointOfSaleName, salesContext.SalesChannelName,
                settings.ServiceAuthenticationUser, password)
            {
                WorkingClientName = settings.ServiceAuthenticationClient
            };

            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: Authentication context set to - " +
                authenticationContext.ToExtendedString(), System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");

            SalesServiceManagerConfig config = new SalesServiceManagerConfig();

            // Convert proxy settings now
            ProxySettings ossProxySettings = null;
            if (!settings.ProxyUseIESettings)
            {
                if (settings.ProxyHost != string.Empty)
                {
                    string proxyUri = "http://" + settings.ProxyHost;
                    if (settings.ProxyPort > 0)
                        proxyUri += ":" + settings.ProxyPort.ToString();
                    ossProxySettings = new ProxySettings(proxyUri, settings.ProxyBypassOnLocal);
                }
                else
                {
                    ossProxySettings = new ProxySettings(settings.ProxyBypassOnLocal);
                }
            }
            config.ProxySettings = ossProxySettings;

            // Placeholders that stay in place when building a real endpoint URI below throws.
            // Every try block swallows the exception, so one bad setting leaves its service on
            // this value instead of stopping setup.
            Uri contactWebServiceUri = new Uri("http://localhost");
            Uri inventoryWebServiceUri = new Uri("http://localhost");
            Uri permissionWebServiceUri = new Uri("http://localhost");
            Uri salesWebServiceUri = new Uri("http://localhost");
            Uri configurationWebServiceUri = new Uri("http://localhost");
            Uri contactSearchWebServiceUri = new Uri("http://localhost");
            Uri salesMessageWebServiceUri = new Uri("http://localhost");
            Uri contractServiceUri = new Uri("http://localhost");
            // Relative service paths from ConfiguratorManager. When custom URIs are off they are
            // appended to the web service host.
            string defaultPermissionPath = ConfiguratorManager.UrlPermPathDefaultDTA;
            string defaultSalesPath = ConfiguratorManager.UrlSalesPathDefaultDTA;
            string defaultInventoryPath = ConfiguratorManager.UrlInventoryPathDefaultDTA;
            string defaultContactPath = ConfiguratorManager.UrlContactPathDefaultDTA;
            string defaultConfigurationPath = ConfiguratorManager.UrlConfigurationPathDefaultDTA;
            string defaultPaymentShiftPath = ConfiguratorManager.UrlPaymentShiftPathDefaultDTA;
            string defaultSalesMessagePath = ConfiguratorManager.UrlSalesMessageServiceDTA;

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    contactWebServiceUri = new Uri(Properties.Settings.Default.ContactServiceUri);
                }
                else
                {
                    contactWebServiceUri = new Uri("https://" + settings.WsHost + "/" + defaultContactPath);
                }
            }
            catch
            { // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    permissionWebServiceUri = new Uri(Properties.Settings.Default.PermissionServiceUri);
                }
                else
                {
                    permissionWebServiceUri = new Uri("https://" + settings.WsHost + "/" + defaultPermissionPath);
                }
            }
            catch
            { // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    salesWebServiceUri = new Uri(Properties.Settings.Default.SalesServiceUri);
                }
                else
                {
                    salesWebServiceUri = new Uri("https://" + settings.WsHost + "/" + defaultSalesPath);
                }
            }
            catch
            { // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    inventoryWebServiceUri = new Uri(Properties.Settings.Default.InventoryServiceUri);
                }
                else
                {
                    inventoryWebServiceUri = new Uri("https://" + settings.WsHost + "/" + defaultInventoryPath);
                }
            }
            catch
            { // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    configurationWebServiceUri = new Uri(Properties.Settings.Default.ConfigurationServiceUri);
                }
                else
                {
                    configurationWebServiceUri = new Uri("https://" + settings.WsHost + "/" + defaultConfigurationPath);
                }
            }
            catch
            { // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    salesMessageWebServiceUri = new Uri(Properties.Settings.Default.SalesMessageServiceUri);
                }
                else
                {
                    salesMessageWebServiceUri = new Uri("https://" + settings.WsHost + "/" + defaultSalesMessagePath);
                }
            }
            catch
            { // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    contactSearchWebServiceUri = new Uri(Properties.Settings.Default.ContactSearchUri);
                }
                else
                {
                    // Contact search uses a fixed REST route under the host instead of a
                    // ConfiguratorManager default path.
                    contactSearchWebServiceUri = new Uri(string.Format(
                        "https://{0}/rapi/v1/restsearch/contacts/search", settings.WsHost));
                }
            }
            catch
            {
                // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            try
            {
                if (Properties.Settings.Default.UseCustomUris)
                {
                    contractServiceUri = new Uri(Properties.Settings.Default.ContractServiceUri);
                }
                else
                {
                    // The contract service endpoint is just the "/rapi" root on the host; the
                    // contract descriptor below receives it with its own context and timeout.
                    contractServiceUri = new Uri(string.Format(
                        "https://{0}/rapi", settings.WsHost));
                }
            }
            catch
            {
                // if it's not possible to create a URI, we take this out and the default will be set by the class.
            }

            // Traces the resolved endpoints. Contact search, contract and payment endpoints are
            // not included in these lines.
            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: Contact Web Service Uri set to " +
                contactWebServiceUri, System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: Permission Web Service Uri set to " +
                permissionWebServiceUri, System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: Inventory Web Service Uri set to " +
                inventoryWebServiceUri, System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: Sales Web Service Uri set to " +
                salesWebServiceUri, System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: Configuration Web Service Uri set to " +
                configurationWebServiceUri, System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: Sales Message Web Service Uri set to " +
                salesMessageWebServiceUri, System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");

            OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: CashDeskMainForm.GetSalesServiceManger: Setting Service Descriptors",
                            System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            // Generic descriptors pair each endpoint with the shared authentication context; the
            // contract service below uses its own descriptor type instead.
            config.ContactServiceDescriptor = new TorvoZo.Oss.Common.ServiceDescriptor(
                contactWebServiceUri, authenticationContext);

            config.InventoryServiceDescriptor = new TorvoZo.Oss.Common.ServiceDescriptor(
                inventoryWebServiceUri, authenticationContext);

            config.PermissionServiceDescriptor = new TorvoZo.Oss.Common.ServiceDescriptor(
                permissionWebServiceUri, authenticationContext);

            config.SalesServiceDescriptor = new TorvoZo.Oss.Common.ServiceDescriptor(
                salesWebServiceUri, authenticationContext);

            config.SalesConfigurationServiceDescriptor = new TorvoZo.Oss.Common.ServiceDescriptor(
                configurationWebServiceUri, authenticationContext);

            config.ContactSearchServiceDescriptor = new TorvoZo.Oss.Common.ServiceDescriptor(
                contactSearchWebServiceUri, authenticationContext);

            config.SalesMessageServiceDescriptor = new TorvoZo.Oss.Common.ServiceDescriptor(
                salesMessageWebServiceUri, authenticationContext);

            // Unlike the generic descriptors, this one takes the web service timeout in its
            // constructor.
            config.ContractServiceDescriptor = new ContractServiceDescriptor(
                contractServiceUri, contractServiceContext, settings.WebServiceTimeout);
                

            config.DefaultLanguageCode = _salesServiceConfigDefaultLanguageCode;

            // Of the generic descriptors, only the permission service gets the configured timeout.
            config.PermissionServiceDescriptor.Timeout = settings.WebServiceTimeout;

            // Set oss core settings
            config.UseTimeCorrection = settings.UseTimeCorrection;
            // The local catalog directory comes from a helper that creates the common application
            // data folder, and the master catalog is turned off.
            config.LocalCatalogStore = settings.LocalCatalogStore;
            config.LocalCatalogDirectory = OposCashDeskBaseForm.CreateCommonApplicationDataDir();
            config.UseMasterCatalog = false;

            // Payment shift and payment configuration descriptors are set only when payment and
            // shift handling is enabled; otherwise they stay unset on the config.
            if (Properties.Settings.Default.UsePaymentAndShift)
            {
                Uri paymentShiftWebServiceUri = new Uri("http://localhost");
                try
                {
                    if (Properties.Settings.Default.UseCustomUris)
                    {
                        paymentShiftWebServiceUri = new Uri(Properties.Settings.Default.PaymentShiftServiceUri);
                    }
                    else
                    {
                        paymentShiftWebServiceUri = new Uri("https://" + settings.WsHost + "/" + defaultPaymentShiftPath);
                    }
                }
                catch
                { // if it's not possible to create a URI, we take this out and the default will be set by the class.
                }

                config.PaymentShiftServiceDescriptor = new ServiceDescriptor(
                    paymentShiftWebServiceUri, authenticationContext);

                // The payment configuration endpoint is derived from the payment shift endpoint by
                // text replacement. Example: ".../v2/DTAPaymentShiftServiceInterfacePort" becomes
                // ".../v1/DTAPaymentConfigurationServiceInterfacePort". With custom URIs the same
                // PaymentShiftServiceUri setting is the starting point.
                string paymentConfigurationWebServiceUriString = "http://localhost";
                try
                {
                    if (Properties.Settings.Default.UseCustomUris)
                    {
                        paymentConfigurationWebServiceUriString = Properties.Settings.Default.PaymentShiftServiceUri;
                    }
                    else
                    {
                        paymentConfigurationWebServiceUriString = "https://" + settings.WsHost + "/" + defaultPaymentShiftPath;
                    }
                    paymentConfigurationWebServiceUriString = paymentConfigurationWebServiceUriString.Replace("/v2/", "/v1/");
                    paymentConfigurationWebServiceUriString = paymentConfigurationWebServiceUriString.Replace(
                        "DTAPaymentShiftServiceInterfacePort", "DTAPaymentConfigurationServiceInterfacePort");
                }
                catch
                { // if it's not possible to create a URI, we take this out and the default will be set by the class.
                }

                // The string is turned into a Uri here, after the try block above.
                config.PaymentConfigurationServiceDescriptor = new ServiceDescriptor(
                    new Uri(paymentConfigurationWebServiceUriString), authenticationContext);
            }

            // The manager is created only now, after the config is complete. The engine's cached
            // version info is reset right after so that it is not kept from an earlier manager.
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoCreateSalesServiceManager + " ", false);
            _salesServiceManager = CreateSalesServiceManager(config);
            CashDeskEngine.Instance.ResetVersionInfo();
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDone, true);

            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoSetTicketHandler + " ", false);
            // The handler reference can survive ResetSalesServiceManager, so a leftover handler is
            // removed through the new manager before SetupTicketHandler registers a fresh one.
            TicketHandler ticketHandler = SalesServiceManagerController.TicketHandler;
            if (ticketHandler != null)
            {
                RemoveTicketHandler(ticketHandler);
            }

            // after removing all cached TicketHandler settings set them again
            SetupBusinessLogicResult setupActionResult = SetupTicketHandler(
                settings, mainForm, Resources.OposCashDesk);

            if (setupActionResult.IsSuccessful == false)
            {
                mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoFailed, true);
                return setupActionResult;
            }
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDone, true);

            // The firmware check runs after the ticket handler exists because it uses that
            // handler; a failed check stops setup before logon.
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoCheckFirmewareVersion + " ", false);
            setupActionResult = CheckFirmwareVersionForCodingDevice(settings);

            if (setupActionResult.IsSuccessful == false)
            {
                mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoFailed, true);
                return setupActionResult;
            }
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDone, true);

            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDeviceInitialization + " ", false);
            // Runs the final device check; a failed result stops setup before logon.
            setupActionResult = FinalizeDeviceInitialization();
            if (setupActionResult.IsSuccessful == false)
            {
                mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoFailed, true);
                return setupActionResult;
            }
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDone, true);

            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoLogonForProduction + " ", false);
            // For interactive key logon the window is put into Normal state during logon. The
            // earlier state is restored only after a successful logon, so after a failure the
            // window stays Normal.
            var previousMainFormState = FormWindowState.Normal;
            if (!mainForm.ClientSettings.AutoLogon)
            {
                previousMainFormState = mainForm.WindowState;
                mainForm.WindowState = FormWindowState.Normal;
            }

            setupActionResult = SetupLogon(mainForm.ClientSettings);

            if (setupActionResult.IsSuccessful == false)
            {
                mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoFailed, true);

                // A failed logon still starts an application update with these flags before setup
                // returns unsuccessfully.
                mainForm.ApplicationUpdate(true, false, false, false, false);
                return setupActionResult;
            }
            if (!mainForm.ClientSettings.AutoLogon)
            {
                mainForm.WindowState = previousMainFormState;
            }
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDone, true);

            // Fiscal device logic is set up only after a successful logon and before contractors
            // are loaded.
            FiscalDeviceManager.SetupFiscalDeviceLogic(mainForm);

            // Forced software update handling. If the flag is set and this is the first run after
            // an update whose recorded result is Success, the flag is marked for reset in the
            // installation data. If the flag is set and this is not a first run, the update is
            // started. If the flag is not set, a normal update check runs. A forced flag on a
            // first run without a successful result does neither.
            OposInstallationData installationData = GetInstallationData();
            bool resetForceSoftwareUpdate = false;
            if ((installationData != null) && installationData.ForceSoftwareUpdate)
            {
                if (mainForm.GetUpdateEngine().IsFirstRunAfterUpdate)
                {
                    LastUpdate lastUpdate = mainForm.GetUpdateEngine().GetLastUpdateInformation();
                    if (lastUpdate != null)
                    {
                        if (lastUpdate.Result.HasValue)
                        {
                            if (lastUpdate.Result.Value == UpdateResult.Success)
                            {
                                resetForceSoftwareUpdate = true;
                                OposTrace.Write("SalesServiceManagerController.SetupBusinessLogic: Reset ForceUpdate", TraceLevel.Info, "Cashdesk", "OPOS");
                            }
                        }
                    }
                }
                else
                {
                    OposTrace.Write("SalesServiceManagerController.SetupBusinessLogic: ForceUpdate requested", TraceLevel.Info, "Cashdesk", "OPOS");
                    mainForm.ApplicationUpdate(false, false, false, false, true);
                }
            }
            else
            {
                mainForm.ApplicationUpdate(true, true, false, false, false);
            }

            // Writes current installation data to the point of sale properties;
            // resetForceSoftwareUpdate makes it save even when nothing else changed.
            CheckUpdateInstallationData(resetForceSoftwareUpdate, settings.SimpleGui);

            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoGetContractors + " ", false);
            try
            {
                // Loading contractors is treated like a login failure. The list is cleared, the
                // exception is mapped by HandleLoginError, and setup fails.
                _contractors = _salesServiceManager.GetContractors();
            }
            catch (Exception exc)
            {
                _contractors.Clear();
                HandleLoginError(settings, exc);
                mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoFailed, true);
                return new
                    SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None,
                    false);
            }
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDone, true);

            try
            {
                // Chip ids come from the freshly loaded contractors. A failure here only shows a
                // warning and is traced; setup goes on to catalog activation.
                UpdateDeviceChipIdCollection(CreateChipIdsFromContractors());
            }
            catch (Exception e)
            {
                mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDeviceInitializationError, true);
                CashDeskError.Err(CashDeskError.Error.CodingDeviceInitializationError, CashDeskError.Activity.MessageBox,
                    "Error when setting chip ids!", MessageBoxIcon.Warning);
                OposTrace.WriteException("Error setting chip ids!", e, "Cashdesk", "OPOS");
            }

            // Activation loads at most 100 contractors and fails setup only when contractor
            // loading itself fails.
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoActivateContractorAndCatalog + " ", false);
            // if this fails, an empty catalog should be present
            // otherwise essential errors weren't detected
            if (!CheckContractorsAndActivateDefault(100))
            {
                mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoFailed, true);
                return new
                    SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None,
                    false);
            }
            mainForm.MessageToBootProgressInfo(Resources.BootProgressInfoDone, true);

            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShowLogonInfo);

            // Green pass service setup reads the sales channel properties of the current point of
            // sale configuration, so that configuration has to exist at this point.
            PointOfSaleSalesConfiguration pointOfSaleSalesConfiguration
                = SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig;
            string clientName = mainForm.ClientSettings.ServiceAuthenticationClient;
            GreenPassManager.InitGreenPassService(pointOfSaleSalesConfiguration.SalesChannelProperties, clientName);

            try
            {
                // Version tracing is for diagnostics only; an exception from fetching version info
                // is ignored and setup still succeeds.
                TraceVersionInfo(_salesServiceManager.GetVersionInfo());
            }
            catch {}

            return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, true);
        }

        /// <summary>
        /// On the first execution of the client, every error becomes the new-configuration
        /// information box. Otherwise the default inventory access error is narrowed when the
        /// exception is a SalesServiceManagerException. Example: key logon (AutoLogon false) with
        /// PasswordIncorrect gives KeyLogonWrongPin, while the same code with auto logon gives
        /// IncorrectPassword.
        /// </summary>
        private static void HandleLoginError(OposClientSettings settings, Exception exc)
        {
            if (settings.FirstExec)
            {
                CashDeskError.Err(CashDeskError.Error.NewConfig, CashDeskError.Activity.MessageBox,
                    "", MessageBoxIcon.Information);
            }
            else
            {
                CashDeskError.Error errType = CashDeskError.Error.WebServiceInventoryAccessFailed;
                var smex = exc as SalesServiceManagerException;
                if (smex != null)
                {
                    // Error codes from different service enums are compared as integers, and the
                    // branches are checked in order, so the first matching numeric value decides
                    // the error type. Unmatched codes keep the default.
                    if (((int)smex.ErrorCode == (int)InventoryServiceErrorCode.ClientOrUserNotFound) ||
                        ((int)smex.ErrorCode == (int)PermissionServiceErrorCode.ClientOrUserNotFound))
                    {
                        if (settings.AutoLogon)
                        {
                            errType = CashDeskError.Error.ClientOrUserNotFound;
                        }
                        else
                        {
                            errType = CashDeskError.Error.KeyLogonUnknownKeycard;
                        }
                    }
                    else if ((int)smex.ErrorCode == (int)PermissionServiceErrorCode.PasswordIncorrect)
                    {
                        if (settings.AutoLogon)
                        {
                            errType = CashDeskError.Error.IncorrectPassword;
                        }
                        else
                        {
                            errType = CashDeskError.Error.KeyLogonWrongPin;
                        }
                    }
                    else if (((int)smex.ErrorCode == (int)SalesServiceErrorCode.DTA_OposLoginFailed) ||
                        ((int)smex.ErrorCode == (int)SalesServiceErrorCode.DTA_ClientNotFound))
                    {
                        errType = CashDeskError.Error.WrongOposLogin;
                    }
                    else if ((int)smex.ErrorCode == (int)SalesServiceErrorCode.DTA_ChipTypeInvalid)
                    {
                        errType = CashDeskError.Error.DataCarrierNotFound;
                    }
                    else if ((int)smex.ErrorCode == (int)SalesServiceErrorCode.DTA_ContractorNotFound)
                    {
                        errType = CashDeskError.Error.WrongOposLogin;
                    }
                }
                CashDeskError.Err(errType, CashDeskError.Activity.MessageBox, exc);
            }
        }

        /// <summary>
        /// Current coding device handler, or null when none is registered.
        /// </summary>
        public static TicketHandler TicketHandler
        {
            get { return _ticketHandler; }
        }

        /// <summary>
        /// Simulator-backed handler created by SetupLogon, or null before the first successful
        /// logon.
        /// </summary>
        public static TicketHandler ETicketHandler
        {
            get { return _eTicketHandler; }
        }

        // Creates a ChipIdCollection containing all ChipIds from all Contractors
        // This will cause the device to read all chipids which can be read by it!
        public static ChipIdCollection CreateChipIdsFromContractors()
        {
            // Uses the contractor list held at the time of the call; before contractors are loaded
            // this is the initial empty list, which yields the complete collection.
            return CreateChipIdsFromContractors(_contractors);
        }

        /// <summary>
        /// Merges the supported chip ids of all contractors, skipping duplicates and keeping
        /// first-seen order. Example: contractors with {3, 5} and {5, 7} give [3, 5, 7]. If no
        /// contractor lists any id, the complete collection is returned instead of an empty one.
        /// </summary>
        private static ChipIdCollection CreateChipIdsFromContractors(IList<Contractor> contractors)
        {
            if (contractors == null)
            {
                throw new ArgumentNullException("contractors");
            }

            ChipIdCollection chipIds = new ChipIdCollection();
            // create ChipIds using each contractors SupportedChipIds
            foreach (TorvoZo.Oss.Inventory.Contractor contractor in contractors)
            {
                foreach (uint chipIdInt in contractor.SupportedChipIds)
                {
                    ChipId chipId = ChipInfo.Convert(chipIdInt);
                    if (!chipIds.Contains(chipId))
                    {
                        chipIds.Add(chipId);
                    }
                }
            }
            if (chipIds.Count == 0)
            {
                chipIds = CreateCompleteChipIdCollection();
            }

            return chipIds;
        }

        /// <summary>
        /// Converts the values 1 through 33 in ascending order and leaves out any that convert to
        /// ChipId.NCIP.
        /// </summary>
        private static ChipIdCollection CreateCompleteChipIdCollection()
        {
            // create a sorted list of ChipIds
            ChipIdCollection chipIds = new ChipIdCollection();
            for (uint chipIdUInt = 1;
                 chipIdUInt <= 33;
                 chipIdUInt++)
            {
                ChipId chipId = ChipInfo.Convert(chipIdUInt);
                if (chipId != ChipId.NCIP)
                {
                    chipIds.Add(chipId);
                }
            }
            return chipIds;
        }

        /// <summary>
        /// Removes every id of the given collection from a fresh complete collection and returns
        /// true when nothing is left. Extra ids not in the complete set are ignored. Example: a
        /// collection with all complete ids but one returns false.
        /// </summary>
        public static Boolean ChipIdCollectionIsCompleteList(ChipIdCollection chipIds)
        {
            ChipIdCollection completeChipIdCollection = CreateCompleteChipIdCollection();
            foreach (ChipId chipId in chipIds)
            {
                if (completeChipIdCollection.Contains(chipId))
                {
                    completeChipIdCollection.Remove(chipId);
                }
            }
            if (completeChipIdCollection.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Chooses the firmware subdirectory from the type of the coding device config. The checks
        /// run in order with "is", so the first matching type wins. A null handler, a null config
        /// or an unmatched config type returns null, and the caller then builds just "Firmware\" as
        /// the path.
        /// </summary>
        private static string GetCodingDeviceSubDirectory(TicketHandler ticketHandler)
        {
            string subDirectory = null;
            DeviceConfig codingDeviceConfig = null;

            if (ticketHandler != null)
            {
                codingDeviceConfig = ticketHandler.RetrieveCodingDeviceConfig();
            }

            if (codingDeviceConfig is Cox70TDMConfig)
            {
                subDirectory = "Opos";
            }

            else if (codingDeviceConfig is CoderLightConfig)
            {
                subDirectory = "CoderLight";
            }

            else if (codingDeviceConfig is Co460Config)
            {
                subDirectory = "CO460";
            }

            else if (codingDeviceConfig is Cox70TxConfig)
            {
                subDirectory = "COx70";
            }

            else if (codingDeviceConfig is KeyDetectorDuoConfig)
            {
                subDirectory = "KDDuo";
            }

            else if (codingDeviceConfig is KeyDetectorGateConfig)
            {
                subDirectory = "KDGate";
            }

            else if (codingDeviceConfig is MobileReaderGateConfig)
            {
                subDirectory = "MRGate";
            }

            else if (codingDeviceConfig is CoderSimulatorConfig)
            {
                subDirectory = ".";
            }

            else if (codingDeviceConfig is ManualSerialNumberInputDeviceConfig)
            {
                subDirectory = ".";
            }

            return subDirectory;
        }

        /// <summary>
        /// Missing order item, product or consumer category leave the matching fields as empty
        /// strings. The contractor name is filled with the pool information that the catalog
        /// dictionary looks up by product id.
        /// </summary>
        public static TorvoZo.Oss.TicketProduction.TicketProcessingContext CreateTicketProcessingContext(TicketOrderItem orderItem)
        {
            string poolName = string.Empty;
            string productName = string.Empty;
            string consumerCategoryName = string.Empty;
            if (orderItem != null)
            {
                if (orderItem.Product != null)
                {
                    poolName = CashDeskEngine.Instance.CatalogDictionary.GetPoolInformation(orderItem.Product.Id);
                }
                productName = orderItem.ProductName;
                if(orderItem.ConsumerCategory != null){
                    consumerCategoryName = orderItem.ConsumerCategory.DisplayName;
                }
            }

            TicketProductionContext ticketProdContext
                    = new TicketProductionContext
                    {
                        ContractorName = poolName,
                        ProductName = productName,
                        ProductCategory = consumerCategoryName
                    };

            return ticketProdContext;
        }

        /// <summary>
        /// Returns false only when the engine cannot load contractor info, limited to
        /// maxContractorCount. Catalog conversion problems collected during loading are shown in
        /// one message, yet the method still returns true. Observers are told about contractors
        /// only when at least one was loaded.
        /// </summary>
        public static Boolean CheckContractorsAndActivateDefault(int maxContractorCount)
        {
            SalesServiceManager ssm = SalesServiceManagerController.SalesServiceManager;

            // memorize error info
            List<OposCashDeskBaseForm.ConversionReportInfo> conversionInfos
                = new List<OposCashDeskBaseForm.ConversionReportInfo>();

            if (!CashDeskEngine.Instance.LoadContractorInfo(ssm,
                maxContractorCount, conversionInfos))
            {
                return false;
            }

            if (CashDeskEngine.Instance.CatalogDictionary.Contractors.Count > 0)
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.LoadContractors);

            if (conversionInfos.Count != 0)
            {
                CashDeskError.Err(CashDeskError.Error.CatalogConversionFailed,
                    CashDeskError.Activity.MessageBox, conversionInfos);
            }

            return true;
        }

        // finalizes device initialization - all final checks 
        public static SetupBusinessLogicResult FinalizeDeviceInitialization()
        {
            // The current handler is read inside a try. Any exception is reported as a printer
            // initialization error and gives a failed result; otherwise the result is successful.
            OposTrace.Write("CashDeskMainForm.GetSalesServiceManger: finalizing device initialization",
                            System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            try
            {
                TicketHandler ticketHandler = SalesServiceManagerController.TicketHandler;
            }
            catch (Exception exc)
            {
                CashDeskError.Err(CashDeskError.Error.PrinterInitializationError,
                    CashDeskError.Activity.MessageBox, exc);
                return new SetupBusinessLogicResult(
                    SetupBusinessLogicResult.PostActivity.None, false);
            }

            return new SetupBusinessLogicResult(
                SetupBusinessLogicResult.PostActivity.None, true);
        }

        /// <summary>
        /// Chip ids reach the device only when there is a handler, the handler has a coding device,
        /// and that device implements IBll4Configurator; otherwise the method only traces. The
        /// device is claimed for the update and released in finally, which also runs when Claim or
        /// SetChipIds throws. Errors are traced and rethrown to the caller.
        /// </summary>
        private static void UpdateDeviceChipIdCollection(ChipIdCollection chipIds)
        {
            if (chipIds == null)
                throw new ArgumentNullException("chipIds");

            OposTrace.Write(
                "SalesServiceManagerController.UpdateDeviceChipIdCollection() entered",
                TraceLevel.Verbose, "Boot", "OPOS");

            if (_ticketHandler != null)
            {
                IDevice codingDevice = _ticketHandler.CodingDevice;
                if (codingDevice != null)
                {
                    IBll4Configurator bll4Configurator = _ticketHandler.CodingDevice as IBll4Configurator;
                    if (bll4Configurator != null)
                    {
                        try
                        {
                            codingDevice.Claim();
                            OposTrace.Write(
                                "SalesServiceManagerController.UpdateDeviceChipIdCollection() - update the list of chip ids ...",
                                TraceLevel.Info, "Boot", "OPOS");
                            // bll4Configurator function expects uints
                            bll4Configurator.SetChipIds(chipIds.ToIntArray());
                            OposTrace.Write(
                                "DeviceHelper.UpdateDeviceChipIdCollection() - update"
                                + " the list of chip ids successfully finished!",
                                TraceLevel.Info, "Boot", "OPOS");
                        }
                        catch (Exception exc)
                        {
                            OposTrace.WriteException(
                                "SalesServiceManagerController.UpdateDeviceChipIdCollection()"
                                + " - error when updating the list of chip ids", exc, "Boot", "OPOS");
                            throw;
                        }
                        finally
                        {
                            codingDevice.Release();
                        }
                    }
                }
            }

            OposTrace.Write("SalesServiceManagerController.UpdateDeviceChipIdCollection() finished",
                TraceLevel.Verbose, "Boot", "OPOS");
        }

        /// <summary>
        /// Device type "None" succeeds at once without registering any handler, so TicketHandler
        /// stays null. Otherwise the config is built, registered, and setup waits for the device to
        /// finish initializing.
        /// </summary>
        public static SetupBusinessLogicResult SetupTicketHandler(
            OposClientSettings settings, Form mainForm, string uiCaption)
        {
            if (settings.DeviceType == "None")
            {
                return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, true);
            }

            SetupBusinessLogicResult actionResult;
            DeviceConfig deviceConfig = null;

            OposTrace.Write("CashDeskMainForm.GetSalesServiceManger: Setting device config",
                            System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");

            // The catch reports PrinterNotFound for any exception while building the config, for
            // example a null config or a null device type. The finally runs on every path and
            // reports PrinterNotFound again whenever deviceConfig is still null, setting error for
            // the check below.
            bool error = false;
            try
            {
                deviceConfig = CreateDeviceConfig(settings);
                deviceConfig.Description = "Device settings for coder type " + settings.DeviceType;
                // The device config gets the chip ids derived from the current contractor list, or
                // the complete collection when that list yields none.
                deviceConfig.ChipIds.AddRange(CreateChipIdsFromContractors());
                deviceConfig.AccessSystemConfig = (AccessSystemConfig)
                     ((uint)AccessSystemConfig.Gate);
                OposTrace.Write("CashDeskMainForm.GetSalesServiceManager: " +
                    deviceConfig.ToExtendedString(), System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
            }
            catch (Exception exc)
            {
                CashDeskError.Err(CashDeskError.Error.PrinterNotFound, CashDeskError.Activity.MessageBox, exc);
                return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, false);
            }
            finally
            {
                if (deviceConfig == null)
                {
                    CashDeskError.Err(CashDeskError.Error.PrinterNotFound, CashDeskError.Activity.MessageBox);
                    error = true;
                }
            }

            if (error)
            {
                return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, false);
            }

            // The handler config reuses the device config name, adding " Ticket Handler" for its
            // description.
            TicketHandlerConfig ticketHandlerConfig = new TicketHandlerConfig(
                deviceConfig.Name, deviceConfig.Name + " Ticket Handler", deviceConfig);
            ticketHandlerConfig.ClaimTimeout = 7500;      // Min. time to fill a paper cartridge
            ticketHandlerConfig.DefaultFeedTimeout = 13500;    // Max time needed to finish 2 manual feeds

            ITicketProcessingUIProvider uiProvider =
                TicketProcessingUiProvider.Create(mainForm, uiCaption);

            // Registering the handler here makes TicketHandler non-null for the waiting check that
            // follows.
            SetTicketHandler(ticketHandlerConfig, uiProvider);

            // The default initialization wait is 15000, raised to 60000 for a Windows printer
            // device. If the wait does not succeed, PrinterNotFound is reported and the handler
            // stays registered.
            int ticketHandlerInitializationTimeout = 15000;

            if (TicketHandler.CodingDevice is WindowsPrinterDevice)
            {
                // Uses custom print dialog which might take its time
                ticketHandlerInitializationTimeout = 60000;
            }

            if (TicketHandler.WaitUntilCodingDeviceIsInitialized(ticketHandlerInitializationTimeout) == false)
            {
                CashDeskError.Err(CashDeskError.Error.PrinterNotFound, CashDeskError.Activity.MessageBox);
                return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, false);
            }

            return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, true);
        }

        /// <summary>
        /// Maps the device type setting to a device config. Matching ignores case, using the
        /// invariant culture for some names and the current culture for others. "OPOS" and
        /// "Cox70TDM" both build a Cox70TDMConfig under different resource names, and
        /// "COx70"/"Cox70TX" and "KeyDetector"/"KeyDetectorDuo" are aliases. Unknown names return
        /// null, and a null setting throws at the first Equals.
        /// </summary>
        private static DeviceConfig CreateDeviceConfig(OposClientSettings settings)
        {
            DeviceConfig deviceConfig = null;

            if (settings.DeviceType.Equals("OPOS", StringComparison.InvariantCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_OPOS;
                Cox70TDMConfig cox70TDMConfig = new Cox70TDMConfig(deviceName, deviceName);

                cox70TDMConfig.PortName = settings.DeviceCommunicationPort;
                cox70TDMConfig.PrintIntensityPercent = settings.DevicePrintIntensity;
                cox70TDMConfig.EraseIntensityPercent = settings.DeviceEraseIntensity;

                deviceConfig = cox70TDMConfig;
            }
            else if (settings.DeviceType.Equals("Cox70TDM", StringComparison.InvariantCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_Cox70TDM;
                Cox70TDMConfig cox70TDMConfig = new Cox70TDMConfig(deviceName, deviceName);

                cox70TDMConfig.PortName = settings.DeviceCommunicationPort;
                cox70TDMConfig.PrintIntensityPercent = settings.DevicePrintIntensity;
                cox70TDMConfig.EraseIntensityPercent = settings.DeviceEraseIntensity;

                deviceConfig = cox70TDMConfig;
            }
            else if (settings.DeviceType.Equals("COx70", StringComparison.InvariantCultureIgnoreCase) ||
                (settings.DeviceType.Equals("Cox70TX", StringComparison.InvariantCultureIgnoreCase)))
            {
                string deviceName = Resources.PrinterType_Cox70TX;
                Cox70TxConfig cox70TxConfig = new Cox70TxConfig(deviceName, deviceName);

                cox70TxConfig.PortName = settings.DeviceCommunicationPort;
                cox70TxConfig.PrintIntensityPercent = settings.DevicePrintIntensity;
                cox70TxConfig.EraseIntensityPercent = settings.DeviceEraseIntensity;

                // Each tray can hold a different ticket media; invalid tray entries are already
                // dropped by CreateDeviceTrayConfig.
                List<TrayConfig> trayConfigs = CreateDeviceTrayConfig(settings);
                cox70TxConfig.AssignTrayConfigs(trayConfigs);

                deviceConfig = cox70TxConfig;
            }
            else if (settings.DeviceType.Equals("KeyDetector", StringComparison.CurrentCultureIgnoreCase) ||
                (settings.DeviceType.Equals("KeyDetectorDuo", StringComparison.CurrentCultureIgnoreCase)))
            {
                // Both spellings build a KeyDetectorDuoConfig, and only the port is copied from
                // the settings.
                string deviceName = Resources.PrinterType_KeyDetector;
                KeyDetectorDuoConfig keyDetectorConfig = new KeyDetectorDuoConfig(deviceName, deviceName);

                keyDetectorConfig.PortName = settings.DeviceCommunicationPort;
                deviceConfig = keyDetectorConfig;
            }

            else if (settings.DeviceType.Equals("KeyDetector.Gate", StringComparison.CurrentCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_KeyDetector_Gate;
                KeyDetectorGateConfig keyDetectorGateConfig = new KeyDetectorGateConfig(deviceName, deviceName);

                keyDetectorGateConfig.PortName = settings.DeviceCommunicationPort;
                deviceConfig = keyDetectorGateConfig;
            }

            else if (settings.DeviceType.Equals("MobileReader.Gate", StringComparison.CurrentCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_MobileReader_Gate;
                MobileReaderGateConfig mbrgConfig = new MobileReaderGateConfig(deviceName, deviceName);

                mbrgConfig.PortName = settings.DeviceCommunicationPort;
                deviceConfig = mbrgConfig;
            }

            else if (settings.DeviceType.Equals("CoderSimulator", StringComparison.CurrentCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_CoderSimulator;
                deviceConfig = new CoderSimulatorConfig(deviceName, deviceName);
            }

            else if (settings.DeviceType.Equals("CoderSimulatorGui", StringComparison.CurrentCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_CoderSimulatorGUI;
                CoderSimulatorGuiConfig simulatorGuiConfig = new CoderSimulatorGuiConfig(deviceName, deviceName);

                List<TrayConfig> trayConfigs = CreateDeviceTrayConfig(settings);
                simulatorGuiConfig.AssignTrayConfigs(trayConfigs);

                deviceConfig = simulatorGuiConfig;
            }

            else if (settings.DeviceType.Equals("ManualSerialNumberInputDevice", StringComparison.CurrentCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_ManualSerialNumberInputDevice;
                deviceConfig = new ManualSerialNumberInputDeviceConfig(deviceName, deviceName, new OposSerialNumberInputForm());
            }

            else if (settings.DeviceType.Equals("CoderUnlimited", StringComparison.CurrentCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_CoderUnlimited;
                CoderUnlimitedConfig codingDeviceConfig = new CoderUnlimitedConfig(deviceName, deviceName);

                // Both coder variants eject at the entry position unless soft eject is set, which
                // moves ejection to the middle position. Barcode fixed lengths are set to 20, 22
                // and 24 in both. Only this branch uses the infrared setting and tray configs.
                codingDeviceConfig.UseInfraredLed = settings.Co460UseInfrared;
                codingDeviceConfig.PrintIntensityPercent = settings.DevicePrintIntensity;
                codingDeviceConfig.EraseIntensityPercent = settings.DeviceEraseIntensity;
                codingDeviceConfig.EjectPosition = TicketPosition.EntryPos;
                codingDeviceConfig.BarcodeFixLength1 = 20;
                codingDeviceConfig.BarcodeFixLength2 = 22;
                codingDeviceConfig.BarcodeFixLength3 = 24;

                if (settings.DeviceTicketSoftEject)
                {
                    codingDeviceConfig.EjectPosition = TicketPosition.MiddlePos;
                }
                //Create config from settings - each tray can contain a different ticket media
                List<TrayConfig> trayConfigs = CreateDeviceTrayConfig(settings);
                codingDeviceConfig.AssignTrayConfigs(trayConfigs);

                deviceConfig = codingDeviceConfig;
            }

            else if (settings.DeviceType.Equals("CoderBasic", StringComparison.CurrentCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_CoderBasic;
                CoderBasicConfig codingDeviceConfig = new CoderBasicConfig(deviceName, deviceName);

                
                codingDeviceConfig.PrintIntensityPercent = settings.DevicePrintIntensity;
                codingDeviceConfig.EraseIntensityPercent = settings.DeviceEraseIntensity;
                codingDeviceConfig.EjectPosition = TicketPosition.EntryPos;
                codingDeviceConfig.BarcodeFixLength1 = 20;
                codingDeviceConfig.BarcodeFixLength2 = 22;
                codingDeviceConfig.BarcodeFixLength3 = 24;

                if (settings.DeviceTicketSoftEject)
                {
                    codingDeviceConfig.EjectPosition = TicketPosition.MiddlePos;
                }
                deviceConfig = codingDeviceConfig;

                // With the simulator option, the communication configs are replaced by a TCP
                // config followed by a USB protocol config. Port 5820 is used when the setting is
                // zero or negative, and "localhost" when the host setting is empty.
                if (settings.UseCoderBasicSimulator)
                {
                    int coderBasicTestSimulatorTcpPort = settings.CoderBasicSimulatorTcpPort > 0 ? settings.CoderBasicSimulatorTcpPort : 5820;
                    string coderBasicTestSimulatorTcpHost = !string.IsNullOrEmpty(settings.CoderBasicSimulatorTcpHost) ? settings.CoderBasicSimulatorTcpHost : "localhost";

                    deviceConfig.CommConfigs = new CommunicationConfigCollection();
                    CommunicationConfig tcpCommunicationConfig = new TcpCommunicationConfig(coderBasicTestSimulatorTcpHost, coderBasicTestSimulatorTcpPort);
                    CommunicationConfig sdUsbConfig = new TorvoZoUsbDeviceProtocolConfig(1024);
                    deviceConfig.CommConfigs.Add(tcpCommunicationConfig);
                    deviceConfig.CommConfigs.Add(sdUsbConfig);
                }
            }

            else if (settings.DeviceType.Equals("CoderLight", StringComparison.InvariantCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_CoderLight;
                CoderLightConfig coderLightConfig = new CoderLightConfig(deviceName, deviceName);

                coderLightConfig.PortName = settings.DeviceCommunicationPort;
                coderLightConfig.PrintIntensityPercent = settings.DevicePrintIntensity;
                coderLightConfig.EraseIntensityPercent = settings.DeviceEraseIntensity;

                deviceConfig = coderLightConfig;
            }
            else if (settings.DeviceType.Equals("WindowsPrinter", StringComparison.InvariantCultureIgnoreCase))
            {
                string deviceName = Resources.PrinterType_WindowsPrinter;
                WindowsPrinterConfig windowsPrinterConfig = new WindowsPrinterConfig(deviceName, deviceName);
                windowsPrinterConfig.PrintPreviewDialogCaption = Resources.WindowsPrinterPrintDialogCaption;
                windowsPrinterConfig.ShowPrintPreviewDialog = settings.WindowsPrinterPrintPreview;
                windowsPrinterConfig.ShowPrinterDialog = settings.WindowsPrinterPrintDialog;
                windowsPrinterConfig.Ski370EquivalentType = settings.WindowsPrinterUsePrintmask;
                windowsPrinterConfig.PrintTicketBorder = settings.WindowsPrinterTicketBorder;
                windowsPrinterConfig.PrinterName = settings.WindowsPrinterPrinterName;

                bool refreshPrinterName = false;
                // A name of "Default" skips the lookup. Any other name must match an installed
                // printer exactly, with case. If it does not, refreshPrinterName stays false, a
                // warning names the system default printer, and the config falls back to
                // "Default".
                if (windowsPrinterConfig.PrinterName != "Default")
                {
                    foreach (string printerName in PrinterSettings.InstalledPrinters)
                    {
                        if (printerName == windowsPrinterConfig.PrinterName)
                        {
                            refreshPrinterName = true;
                            break;
                        }
                    }

                    // if printer name is not installed, show MessageBox and use "Default" printer
                    if (!refreshPrinterName)
                    {
                        string defaultPrinterName = new PrinterSettings().PrinterName;
                        string header = string.Format(Resources.WindowsPrinterNotFoundMBHeader, windowsPrinterConfig.PrinterName);

                        StandardMessageBox.Show(string.Format(Resources.WindowsPrinterNotFoundMBText, defaultPrinterName),
                            Resources.WindowsPrinterNotFoundMBCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, header);

                        windowsPrinterConfig.PrinterName = "Default";
                    }
                }

                deviceConfig = windowsPrinterConfig;
            }

            return deviceConfig;
        }

        /// <summary>
        /// Each dictionary entry maps a TicketPosition name (key) to a TicketMediaType name
        /// (value). Entries with an empty key or value are skipped. Enum.Parse failures are
        /// swallowed, so a misspelled or case-mismatched entry just drops that tray. The media uses
        /// its name for both name fields, and the tray is named after the position.
        /// </summary>
        private static List<TrayConfig> CreateDeviceTrayConfig(OposClientSettings settings)
        {
            List<TrayConfig> trayConfigs = new List<TrayConfig>();

            foreach (string ticketPosKey in settings.DeviceTrayConfigs.Keys)
            {
                if (!string.IsNullOrEmpty(ticketPosKey))
                {
                    string ticketMediaName = string.Empty;
                    settings.DeviceTrayConfigs.TryGetValue(ticketPosKey, out ticketMediaName);
                    if (!string.IsNullOrEmpty(ticketMediaName))
                    {
                        try
                        {
                            TicketPosition pos = (TicketPosition)Enum.Parse(typeof(TicketPosition), ticketPosKey);
                            TicketMediaType mediaType = (TicketMediaType)Enum.Parse(typeof(TicketMediaType), ticketMediaName);
                            TrayConfig trayConfig = new TrayConfig(pos, pos.ToString(),
                                                                   new TicketMedia(ticketMediaName, ticketMediaName, mediaType));
                            trayConfigs.Add(trayConfig);
                        }
                        catch { } // ignore invalid configs
                    }
                }
            }

            return trayConfigs;
        }

        /// <summary>
        /// Runs only when ForceCheckFirmwareUpdate is set and a handler exists; otherwise it
        /// returns success. Updates are searched under "Firmware\&lt;subdirectory&gt;" below the
        /// application startup path.
        /// </summary>
        public static SetupBusinessLogicResult CheckFirmwareVersionForCodingDevice(OposClientSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            try
            {
                if (settings.ForceCheckFirmwareUpdate)
                {
                    TicketHandler ticketHandler = SalesServiceManagerController.TicketHandler;

                    if (ticketHandler != null)
                    {
                        string subDirectory = "Firmware\\" + GetCodingDeviceSubDirectory(ticketHandler);

                        Collection<FirmwareUpdate> result = ticketHandler.CheckCodingDeviceFirmwareUpdate(
                            Path.Combine(Application.StartupPath, subDirectory));

                        if (result.Count > 0)
                        {
                            // A device with a wireless connection is not updated here; the user
                            // only sees an information message and the check still succeeds.
                            if (ticketHandler.RetrieveCodingDeviceHasWirelessConnection())
                            {
                                StringBuilder message = new StringBuilder();
                                message.Append(Resources.FirmwareUpdateWirelessDeviceMsg1);
                                message.Append(Environment.NewLine);
                                message.Append(Resources.FirmwareUpdateWirelessDeviceMsg2);
                                StandardMessageBox.Show(message.ToString(), Resources.OposCashDesk, MessageBoxButtons.OK,
                                                        MessageBoxIcon.Information, Resources.FirmwareUpdate);
                            }
                            else
                            {
                                // The update runs in a modal form. An error it records is rethrown
                                // after the dialog closes, so it is reported as
                                // FirmwareUpdateFailed and the check fails.
                                using (FirmwareUpdateForm frm = new FirmwareUpdateForm(ticketHandler, result))
                                {
                                    frm.ShowDialog();

                                    if (frm.Error != null)
                                    {
                                        throw frm.Error;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                CashDeskError.Err(CashDeskError.Error.FirmwareUpdateFailed,
                    CashDeskError.Activity.MessageBox, exc);
                return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, false);
            }

            return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, true);
        }

        /// <summary>
        /// Logs on, remembers key logon clients, opens or replaces the payment shift when enabled,
        /// and finally creates the simulator-backed handler. Any exception in the logon or shift
        /// part is reported as TicketProdNotPermitted and gives failure, and the simulator handler
        /// is then not created.
        /// </summary>
        public static SetupBusinessLogicResult SetupLogon(OposClientSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            CoderSimulatorConfig eTicketCoderSimulatorConfig = null;
            TicketHandlerConfig eTicketHandlerConfig = null;

            /************************************************************************************************/
            /* 1. Logon																						*/
            /* 2. Update TicketHandler Chipids												        		*/
            /* 5. (Select Contractor & Catalog)																*/
            /*																								*/
            /************************************************************************************************/

            try
            {
                LogonResult logonResult = new LogonResult();
                bool refreshLogon = false;
                // 1. Logon
                do
                {
                    Dictionary<string, string> keyLogonClients = null;
                    // With multiple key logon, the stored user-to-client map is passed to the
                    // manager; otherwise null is passed.
                    if (settings.MultipleKeyLogon)
                    {
                        keyLogonClients = settings.KeyLogonClients;
                    }

                    logonResult = _salesServiceManager.Logon(settings.AutoLogon, keyLogonClients);
                    // Logon repeats only while HandleLogonResult returns true, which needs a
                    // failed key logon with a known message and the user choosing OK to try again.
                    refreshLogon = HandleLogonResult(settings.AutoLogon, logonResult);
                }
                while (refreshLogon);

                // An exception from the last attempt is mapped through HandleLoginError first; a
                // failed result without an exception gives the generic logon error.
                if (logonResult.Exception != null)
                {
                    HandleLoginError(settings, logonResult.Exception);
                    return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, false);
                }

                if (!logonResult.Successful)
                {
                    CashDeskError.Err(CashDeskError.Error.CommonLogonError, CashDeskError.Activity.MessageBox);
                    return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, false);
                }

                // After a key logon, the user name and the client or data carrier number are
                // stored, and the settings are saved only when something changed. Example: a map
                // with "u1"→"A" and a logon returning "B" updates and saves; a logon returning "A"
                // saves nothing; an empty user name is not recorded.
                if (!settings.AutoLogon)
                {
                    var userName = logonResult.AuthenticationContext.UserName;
                    var clientOrDataCarrierNumber = logonResult.AuthenticationContext.ClientName;

                    if (!string.IsNullOrEmpty(userName))
                    {
                        if (settings.KeyLogonClients.ContainsKey(userName))
                        {
                            if (settings.KeyLogonClients[userName] != clientOrDataCarrierNumber)
                            {
                                settings.KeyLogonClients[userName] = clientOrDataCarrierNumber;
                                settings.Save();
                            }
                        }
                        else
                        {
                            settings.KeyLogonClients.Add(userName, clientOrDataCarrierNumber);
                            settings.Save();
                        }
                    }
                }

                if (Properties.Settings.Default.UsePaymentAndShift)
                {
                    // 3. Open / Close Shift
                    if (_shift != null)
                    {
                        // && binds tighter than ||, so an existing shift is closed when it is a
                        // UserShift under auto logon or a PointOfSaleShift under key logon. A
                        // shift that already matches the mode is kept, and no new one is created.
                        // The fiscal device shift is closed only when the device supports shift
                        // handling.
                        if (settings.AutoLogon && (_shift as UserShift != null) ||
                            !settings.AutoLogon && (_shift as PointOfSaleShift != null))
                        {
                            _salesServiceManager.CloseShift(_shift, DateTime.Now, new Date(DateTime.Now), true, false);
                            _shift = null;
                            if (FiscalDeviceManager.HasFiscalDevice &&
                                FiscalDeviceManager.FiscalDeviceSupportsShiftHandling)
                            {
                                FiscalDeviceManager.CloseFiscalDeviceShift();
                            }
                        }
                    }

                    if (_shift == null)
                    {
                        // A new shift is a point of sale shift for auto logon and a user shift for
                        // key logon. Both branches then reload the active payment types and card
                        // issuers.
                        if (settings.AutoLogon)
                        {
                            _shift = _salesServiceManager.CreatePointOfSaleShift(DateTime.Now, PointOfSaleId, true);

                            var ptc = new Oss.PaymentConfiguration.PaymentTypeSearchCriteria();
                            ptc.ActiveFilter = ActiveFilter.Active;
                            _paymentTypes = _salesServiceManager.GetPaymentTypes(ptc);

                            var bcisc = new Oss.PaymentConfiguration.BankCardIssuerSearchCriteria();
                            bcisc.ActiveFilter = ActiveFilter.Active;
                            _cardIssuers = _salesServiceManager.GetBankCardIssuers(bcisc);

                            if ((FiscalDeviceManager.HasFiscalDevice &&
                                    FiscalDeviceManager.FiscalDeviceSupportsShiftHandling))
                            {
                                // The fiscal shift is opened with the point of sale id, replaced
                                // by the user id when the current shift is a UserShift, together
                                // with the key logon user name.
                                Guid pointOfSaleId = PointOfSaleId;
                                if ((Shift as UserShift) != null)
                                {
                                    pointOfSaleId = (Shift as UserShift).UserId;
                                }
                                FiscalDeviceManager.OpenFiscalDeviceShift(_shift.Id.ToString(), pointOfSaleId.ToString(),
                                                                          SalesServiceManager.CurrentKeyLogonUserName);
                            }
                        }
                        else
                        {
                            _shift = _salesServiceManager.CreateUserShift(DateTime.Now, true);

                            var ptc = new Oss.PaymentConfiguration.PaymentTypeSearchCriteria();
                            ptc.ActiveFilter = ActiveFilter.Active;
                            _paymentTypes = _salesServiceManager.GetPaymentTypes(ptc);

                            var bcisc = new Oss.PaymentConfiguration.BankCardIssuerSearchCriteria();
                            bcisc.ActiveFilter = ActiveFilter.Active;
                            _cardIssuers = _salesServiceManager.GetBankCardIssuers(bcisc);

                            if ((FiscalDeviceManager.HasFiscalDevice &&
                                 FiscalDeviceManager.FiscalDeviceSupportsShiftHandling))
                            {
                                Guid pointOfSaleId = PointOfSaleId;
                                if ((Shift as UserShift) != null)
                                {
                                    pointOfSaleId = (Shift as UserShift).UserId;
                                }
                                FiscalDeviceManager.OpenFiscalDeviceShift(_shift.Id.ToString(), pointOfSaleId.ToString(),
                                                                          SalesServiceManager.CurrentKeyLogonUserName);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                CashDeskError.Err(CashDeskError.Error.TicketProdNotPermitted, CashDeskError.Activity.MessageBox, exc);
                return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, false);
            }

            // Created after every successful logon, replacing the earlier simulator handler
            // reference.
            string deviceName = Resources.PrinterType_CoderSimulator;
            eTicketCoderSimulatorConfig = new CoderSimulatorConfig(deviceName, deviceName);

            eTicketHandlerConfig = new TicketHandlerConfig(eTicketCoderSimulatorConfig.Name,
                eTicketCoderSimulatorConfig.Name + " Ticket Handler", eTicketCoderSimulatorConfig);

            _eTicketHandler = TicketHandlerFactory.Create(_salesServiceManager, eTicketHandlerConfig);

            return new SetupBusinessLogicResult(SetupBusinessLogicResult.PostActivity.None, true);
        }

        /// <summary>
        /// Gathers current installation facts, compares them with those stored in the point of sale
        /// properties, and saves the merged properties when they differ or a forced update flag has
        /// to be reset. Without a current point of sale config it only traces. Any exception inside
        /// is traced and ignored.
        /// </summary>
        internal static void CheckUpdateInstallationData(bool resetForceSoftwareUpdate, bool simpleGui)
        {
            var ssm = SalesServiceManager;
            var config = ssm.CurrentPointOfSaleSalesConfig;
            if (config == null)
            {
                OposTrace.Write(
                    "SalesServiceManagerController.CheckUpdateInstallationData: Installation data could not be updated - Point of sale not found!",
                    TraceLevel.Verbose);
                return;
            }
            try
            {
                // Retrieving all nesessary vars

                // get sw version:
                string swVersion = null;
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                var accessor = new AssemblyInfoAccessor(assembly);
                if (accessor != null)
                {
                    swVersion = accessor.Version;
                }

                // get simple gui:
                string simpleGuiActive = simpleGui.ToString();

                // get device info:
                string codingUnitName = null;
                string codingUnitFirmwareVersion = null;
                // Without a handler the coding unit is recorded as "No Coder" with firmware
                // "None"; with a handler whose config is null the name stays null.
                var ticketHandler = TicketHandler;
                if (ticketHandler != null)
                {
                    if (ticketHandler.RetrieveCodingDeviceConfig() != null)
                    {
                        codingUnitName = ticketHandler.RetrieveCodingDeviceConfig().Name;
                    }
                    codingUnitFirmwareVersion = ticketHandler.RetrieveCodingDeviceVersionString();
                }
                else
                {
                    codingUnitName = "No Coder";
                    codingUnitFirmwareVersion = "None";
                }

                // get configuration URI:
                string configurationUri = "???";
                // The configuration identifier is the text after the last '/' of the update URI.
                // Example: ".../updates/cfgA" gives "cfgA". A URI ending in '/' or containing no
                // text after it keeps "???".
                if (!string.IsNullOrEmpty(Properties.Settings.Default.UpdateUri))
                {
                    int index = Properties.Settings.Default.UpdateUri.LastIndexOf('/');
                    if ((index > -1) && (Properties.Settings.Default.UpdateUri.Length > (index + 1)))
                    {
                        configurationUri = Properties.Settings.Default.UpdateUri.Substring(index + 1);
                    }
                }

                // Get Reservation and NSB modes from settings

                string reserverationMode = Properties.Settings.Default.ReservationClient.ToString();
                string nsbMode = Properties.Settings.Default.NewShoppingBasket.ToString();

                // Get old data 

                OposInstallationData outOfPropertiesData = null;
                // Stored data can only be read when the point of sale has properties; otherwise
                // the comparison below uses null.
                if (config.PointOfSaleProperties != null)
                {
                    outOfPropertiesData = OposInstallationData.CreateOutOfProperties(config.PointOfSaleProperties);
                }

                // Create new data - needed to compare with old one
                // the switch dates are only needed to check if they changed compared to the old ones
                DateTime now = DateTime.Now.Date;

                // All three dates start as today and are compared with the stored data through !=.
                // A save happens when they differ or resetForceSoftwareUpdate is true.
                OposInstallationData value = new OposInstallationData(now.Date, now.Date, now.Date, swVersion, simpleGuiActive, GetFullOsVersionString(),
                    codingUnitName, codingUnitFirmwareVersion, configurationUri, true.ToString(),
                    reserverationMode, nsbMode);

                // Update installation data - Save only in database if configuration differs (i.e. after update)
                if ((value != outOfPropertiesData) || resetForceSoftwareUpdate)
                {
                    // Compare old and new values to update switch date or remove ForceSoftwareUpdate flag
                    if (outOfPropertiesData != null)
                    {
                        // The software change date is carried over when the version is unchanged.
                        // The configuration change date is carried over only when coder name,
                        // firmware and OS version all match; otherwise today's date is stored.
                        if (value.SwVersion == outOfPropertiesData.SwVersion)
                        {
                            value.SwVersionChangeDate = outOfPropertiesData.SwVersionChangeDate;
                        }
                        if ((value.CodingUnitName == outOfPropertiesData.CodingUnitName) &&
                            (value.CodingUnitFirmwareVersion == outOfPropertiesData.CodingUnitFirmwareVersion) &&
                            (value.OsVersion == outOfPropertiesData.OsVersion))
                        {
                            value.ConfigurationChangeDate = outOfPropertiesData.ConfigurationChangeDate;
                        }
                    }
                    // Existing property keys that CreateProperties does not produce are copied
                    // over, so the save keeps unrelated point of sale properties. A null
                    // dictionary skips saving.
                    IDictionary<string, string> properties
                        = OposInstallationData.CreateProperties(value, resetForceSoftwareUpdate);
                    if (properties != null)
                    {
                        foreach (string key in ssm.CurrentPointOfSaleSalesConfig.PointOfSaleProperties.Keys)
                        {
                            if (!properties.ContainsKey(key))
                            {
                                properties.Add(key, ssm.CurrentPointOfSaleSalesConfig.PointOfSaleProperties[key]);
                            }
                        }
                        ssm.SavePointOfSaleProperties(config.PointOfSaleId, properties);
                    }
                }
            }
            catch (Exception exc)
            {
                OposTrace.Write(string.Format("SalesServiceManagerController.CheckUpdateInstallationData: Failed with Exception - {0}", exc.Message),
                    TraceLevel.Error);
            }
        }

        /// <summary>
        /// Returns null when the manager has no current point of sale config; otherwise the data is
        /// parsed from that config's properties.
        /// </summary>
        internal static OposInstallationData GetInstallationData()
        {
            OposInstallationData value = null;
            var config = SalesServiceManager.CurrentPointOfSaleSalesConfig;
            if (config != null)
            {
                value = OposInstallationData.CreateOutOfProperties(config.PointOfSaleProperties);
            }
            return value;
        }

        /// <summary>
        /// Builds "&lt;product&gt; (&lt;DisplayVersion&gt;) [&lt;Environment version&gt;] -
        /// &lt;bitness&gt;", and leaves out the parentheses when DisplayVersion cannot be read.
        /// Example: product "Windows 10 Pro", build 22621, DisplayVersion "22H2", version
        /// "10.0.22621.0" on 64-bit gives "Windows 11 Pro (22H2) [10.0.22621.0] - 64-bit". Registry
        /// failures are swallowed; a missing product name falls back to
        /// Environment.OSVersion.ToString().
        /// </summary>
        public static string GetFullOsVersionString()
        {
            string targetVersion = System.Environment.OSVersion.Version.ToString();

            string osName = null;
            string versionString = null;

            try
            {
                osName = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion",
                    "DisplayVersion", "").ToString();
            }
            catch
            {
            }

            try
            {
                // A 32-bit process first opens the 64-bit registry view explicitly, because its
                // default view is redirected; if that fails it reads through the default view.
                if (Environment.Is64BitProcess)
                {
                    versionString = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion",
                        "ProductName", "").ToString();
                }
                else
                {
                    try
                    {
                        versionString = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion").GetValue("ProductName").ToString();
                    }
                    catch
                    {
                        versionString = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion",
                            "ProductName", "").ToString();
                    }
                }

                // For builds 22000 and above, "Windows 10" in the registry product name is
                // replaced with "Windows 11".
                if (!string.IsNullOrEmpty(versionString) && System.Environment.OSVersion.Version.Build >= 22000)
                {
                    versionString = versionString.Replace("Windows 10", "Windows 11");
                }
            }
            catch
            {
            }

            if (string.IsNullOrEmpty(versionString))
            {
                versionString = Environment.OSVersion.ToString();
            }

            StringBuilder sb = new StringBuilder(versionString);
            sb.Append(string.IsNullOrEmpty(osName) ? " " : " (" + osName + ") ");
            sb.Append("[");
            sb.Append(targetVersion);
            sb.Append("] - ");
            sb.Append(Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit");

            return sb.ToString();
        }

        /// <summary>
        /// Maps platform and version numbers to a readable name. Known Windows 10 and 11 builds use
        /// fixed labels. Builds above 22621 become "Windows 11 (&lt;DisplayVersion&gt;)", and other
        /// builds above 19045 become "Windows 10 (...)", falling back to "Build &lt;n&gt;".
        /// Example: build 22631 with DisplayVersion "23H2" gives "Windows 11 (23H2)". Builds not
        /// listed at or below 19045 leave the name empty, so os.VersionString is returned.
        /// </summary>
        public static string GetOsVersionString(OperatingSystem os)
        {
            string targetVersion = "";

            string osName = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion",
                    "DisplayVersion", "").ToString();

            if (os.Platform == PlatformID.Win32NT)
            {
                // This first if-chain covers 5.0 and 5.1. The next chain starts a separate if, so
                // it cannot overwrite those names; none of its conditions match 5.0 or 5.1.
                if ((os.Version.Major == 5) && (os.Version.Minor == 0))
                {
                    targetVersion = "Windows 2000";
                }
                else if ((os.Version.Major == 5) && (os.Version.Minor == 1))
                {
                    targetVersion = "Windows XP";
                }

                if ((os.Version.Major == 5) && (os.Version.Minor == 2))
                {
                    targetVersion = "Windows Server 2003";
                }
                else if ((os.Version.Major == 6) && (os.Version.Minor == 0))
                {
                    targetVersion = "Windows Vista";
                }
                else if ((os.Version.Major == 6) && (os.Version.Minor == 1))
                {
                    targetVersion = "Windows 7";
                }
                else if ((os.Version.Major == 6) && (os.Version.Minor == 2))
                {
                    targetVersion = "Windows 8";
                }
                else if ((os.Version.Major == 6) && (os.Version.Minor == 3))
                {
                    targetVersion = "Windows 8.1";
                }
                else if ((os.Version.Major == 10) && (os.Version.Minor == 0))
                {
                    if (os.Version.Build == 10240)
                    {
                        targetVersion = "Windows 10 (1507)";
                    }
                    else if (os.Version.Build == 10586)
                    {
                        targetVersion = "Windows 10 (1511)";
                    }
                    else if (os.Version.Build == 14393)
                    {
                        targetVersion = "Windows 10 (1607)";
                    }
                    else if (os.Version.Build == 15063)
                    {
                        targetVersion = "Windows 10 (1703)";
                    }
                    else if (os.Version.Build == 16299)
                    {
                        targetVersion = "Windows 10 (1709)";
                    }
                    else if (os.Version.Build == 17134)
                    {
                        targetVersion = "Windows 10 (1803)";
                    }
                    else if (os.Version.Build == 17763)
                    {
                        targetVersion = "Windows 10 (1809)";
                    }
                    else if (os.Version.Build == 18362)
                    {
                        targetVersion = "Windows 10 (1903)";
                    }
                    else if (os.Version.Build == 18363)
                    {
                        targetVersion = "Windows 10 (1909)";
                    }
                    else if (os.Version.Build == 19041)
                    {
                        targetVersion = "Windows 10 (2004)";
                    }
                    else if (os.Version.Build == 19042)
                    {
                        targetVersion = "Windows 10 (20H2)";
                    }
                    else if (os.Version.Build == 19043)
                    {
                        targetVersion = "Windows 10 (21H1)";
                    }
                    else if (os.Version.Build == 20348)
                    {
                        targetVersion = "Windows Server (2022)";
                    }
                    else if (os.Version.Build == 22000)
                    {
                        targetVersion = "Windows 11 (21H2)";
                    }
                    else if (os.Version.Build == 19044)
                    {
                        targetVersion = "Windows 10 (21H2)";
                    }
                    else if (os.Version.Build == 22621)
                    {
                        targetVersion = "Windows 11 (22H2)";
                    }
                    else if (os.Version.Build == 19045)
                    {
                        targetVersion = "Windows 10 (22H2)";
                    }
                    else if (os.Version.Build > 22621)
                    {
                        if (!string.IsNullOrEmpty(osName))
                        {
                            targetVersion = "Windows 11 (" + osName + ")";
                        }
                        else
                        {
                            targetVersion = "Windows 11 (Build " + os.Version.Build.ToString() + ")";
                        }
                    }
                    else if (os.Version.Build > 19045)
                    {
                        if (!string.IsNullOrEmpty(osName))
                        {
                            targetVersion = "Windows 10 (" + osName + ")";
                        }
                        else
                        {
                            targetVersion = "Windows 10 (Build " + os.Version.Build.ToString() + ")";
                        }
                    }
                }
            }
            else
            {
                // Non-NT platforms read the registry product name and add ReleaseId in parentheses
                // when it is present; exceptions leave the name empty.
                try
                {
                    string productName = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion",
                        "ProductName", "").ToString();

                    if (!string.IsNullOrEmpty(productName))
                    {
                        string releaseId = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion",
                            "ReleaseId", "").ToString();

                        if (!string.IsNullOrEmpty(releaseId))
                        {
                            productName = productName + " (" + releaseId + ")";
                        }
                        targetVersion = productName;
                    }
                }
                catch { }
            }

            // A service pack is appended only to a name resolved above, never to the VersionString
            // fallback.
            if (string.IsNullOrEmpty(targetVersion))
            {
                targetVersion = os.VersionString; // default is ToString()
            }
            else
            {
                if (!string.IsNullOrEmpty(os.ServicePack))
                {
                    targetVersion = targetVersion + " " + os.ServicePack;
                }
            }

            return targetVersion;
        }

        /// <summary>
        /// Returns true only for a failed key logon that was not canceled and whose exception
        /// message contains "Client/User not found" or "Password incorrect" (matched as
        /// case-sensitive text), and only when the user answers OK in the retry dialog. Auto logon,
        /// cancellation, other errors and success all return false.
        /// </summary>
        private static bool HandleLogonResult(bool autoLogon, LogonResult logonResult)
        {
            bool refreshLogon = false;

            if (!logonResult.Successful)
            {
                if (autoLogon)
                {
                    refreshLogon = false;
                }
                else if (logonResult.Canceled)
                {
                    refreshLogon = false;
                }
                else if (logonResult.Exception != null)
                {
                    string message = string.Empty;
                    if (logonResult.Exception.Message.Contains("Client/User not found"))
                    {
                        refreshLogon = true;
                        message = Resources.KeyLogonUnknownKeycardDlgMsg;
                    }
                    else if (logonResult.Exception.Message.Contains("Password incorrect"))
                    {
                        refreshLogon = true;
                        message = Resources.KeyLogonWrongPinDlgMsg;
                    }
                    else
                    {
                        refreshLogon = false;
                    }

                    if (refreshLogon)
                    {
                        if (StandardMessageBox.Show(message, Resources.OposCashDesk,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                            Resources.KeyLogonFailedDlgHeader) == DialogResult.Cancel)
                        {
                            refreshLogon = false;
                        }
                     }
                }
            }

            return refreshLogon;
        }

        #region ContactTypeData

        /// <summary>
        /// Queried on first use and kept until ResetAllContactTypeData; a null result is queried
        /// again on the next call.
        /// </summary>
        public static ContactTypeData GetB2CContactTypeData()
        {
            if (_b2cContactType == null)
            {
                _b2cContactType = _salesServiceManager.GetContactTypeDataForType(ContactType.B2C);
            }

            return _b2cContactType;
        }

        /// <summary>
        /// Same caching as the B2C getter, for the B2B contact type.
        /// </summary>
        public static ContactTypeData GetB2BContactTypeData()
        {
            if (_b2bContactType == null)
            {
                _b2bContactType = _salesServiceManager.GetContactTypeDataForType(ContactType.B2B);
            }

            return _b2bContactType;
        }

        /// <summary>
        /// Fetches all B2C contact types once by search criteria and keeps the list until the
        /// caches are reset.
        /// </summary>
        public static List<ContactTypeData> GetB2CContactTypesData()
        {
            if (_b2cContactTypes == null)
            {
                var contactTypeSearchCriteria = new ContactTypeSearchCriteria
                {
                    Type = ContactType.B2C
                };
                _b2cContactTypes = _salesServiceManager.GetContactTypes(contactTypeSearchCriteria);
            }

            return _b2cContactTypes;
        }

        /// <summary>
        /// B2B counterpart of the list getter above, with the same caching and reset.
        /// </summary>
        public static List<ContactTypeData> GetB2BContactTypesData()
        {
            if (_b2bContactTypes == null)
            {
                var contactTypeSearchCriteria = new ContactTypeSearchCriteria
                {
                    Type = ContactType.B2B
                };
                _b2bContactTypes = _salesServiceManager.GetContactTypes(contactTypeSearchCriteria);
            }

            return _b2bContactTypes;
        }

        /// <summary>
        /// Called at the start of SetupBusinessLogic so that no cached contact data from a disposed
        /// manager is returned after a new one is created.
        /// </summary>
        public static void ResetAllContactTypeData()
        {
            _b2bContactType = null;
            _b2cContactType = null;
            _b2bContactTypes = null;
            _b2cContactTypes = null;
        }

        #endregion ContactTypeData
    }
}
