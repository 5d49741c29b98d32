/*
 * Connects a point-of-sale client to a set of back-office SOAP services and keeps a persisted
 * queue of operations made while those services could not be reached. The constructor builds one
 * client per configured service, then attaches credential headers, then reads the queue back from
 * disk and, if offline mode is supported, creates the worker that replays it. While entries are
 * replayed, the helpers here swap temporary ids made offline for the server ids recorded in the
 * queue's mappings, fixing order items, ticket items and receipts in place. Contact and category
 * caches, error wrapping into SalesServiceManagerException, trace text builders and the offline
 * events share the same instance state. Dispose stops the worker before it saves the queue and
 * aborts the clients.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using TorvoZo.Common.Financial;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Devices;
using Trace = TorvoZo.Common.Trace.Trace;
using Category = TorvoZo.Oss.Inventory.Category;
using Contact = TorvoZo.Oss.Contacts.Contact;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The core of the sales service manager: built from a <see cref="SalesServiceManagerConfig"/>, it
    /// holds one client per back-office service, the offline queue and its worker, and the caches the
    /// other parts of the class read.
    /// </summary>
    public partial class SalesServiceManager
    {
        #region Constants

        /// <summary>
        /// Category and area passed to every Trace call in this class, so its messages can be
        /// filtered together.
        /// </summary>
        private const string TraceCategory = "SSM";
        private const string TorvoZoAreaId = "OSS";
        /// <summary>
        /// Joined with the configured offline data directory, or the application base directory, by
        /// OfflineDataFile.
        /// </summary>
        private const string OfflineDataFileName = "OfflineData.dat";
        /// <summary>
        /// RemoveOldShiftStore builds shift store names as this prefix, the shift id as 32 hex
        /// digits without hyphens, an underscore, the version and ".dat".
        /// </summary>
        private const string ShiftStoreFilePrefix = "Shift_";

        #endregion

        #region Fields

        /// <summary>
        /// Dispose holds this lock while it saves the queue and aborts the clients.
        /// </summary>
        private readonly object _synchronizer = new object();
        /// <summary>
        /// Kept for the directories, the proxy settings and the file security flag that later calls
        /// read.
        /// </summary>
        private SalesServiceManagerConfig _config;
        private string _defaultLanguage;
        private string _correlationId;

        /// <summary>
        /// Each client stays null when its descriptor or URL is missing (see CreateClient), so code
        /// using a client has to allow for null.
        /// </summary>
        private InventoryServices.Proxy.TorvozoInventoryServiceInterfaceClient _inventoryWebService;
        private PermissionServices.Proxy.TorvozoPermissionServiceInterfaceClient _permissionWebService;
        private OrderServices.Proxy.TorvozoSalesServiceInterfaceClient _salesWebService;
        private ContactServices.Proxy.TorvozoContactServiceInterfaceClient _contactWebService;
        private IndicatorServices.Proxy.TorvozoIndicatorServiceInterfaceClient _indicatorWebService;
        private ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterfaceClient _executionStatusWebService;
        private PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterfaceClient _paymentShiftWebService;
        private PaymentConfigurationServices.Proxy.TorvozoPaymentConfigurationServiceInterfaceClient _paymentConfigurationWebService;
        private PointOfSaleConfigurationServices.Proxy.TorvozoPointOfSaleConfigurationServiceInterfaceClient _pointOfSaleConfigurationWebService;
        private DeviceConfigurationServices.Proxy.TorvozoDeviceConfigurationServiceInterfaceClient _deviceConfigurationWebService;
        private DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterfaceClient _deviceProfileConfigurationWebService;
        private SalesConfigurationServices.Proxy.TorvozoSalesConfigurationServiceInterfaceClient _salesConfigurationWebService;
        private SalesMessageServices.Proxy.TorvozoSalesMessageServiceInterfaceClient _salesMessageWebService;

        /// <summary>
        /// Never null after construction, because LoadOfflineData falls back to an empty queue when
        /// reading fails.
        /// </summary>
        private IOfflineData _offlineData;
        /// <summary>
        /// Created only when SupportOfflineMode is set; otherwise no replay worker exists.
        /// </summary>
        private BackgroundWorker _offlineDataWorker;
        private bool _logonSuccessful;
        private bool _externalShiftManagementActivated;
        private bool _blockOfflineDataWorker;
        private bool _onlineHandlingInOfflineModeInProgressAndSuccessful;
        // Set when the manager started without a server connection: reads go to local data until
        // the first successful call resets it.
        private bool _offlineAtStartup;

        /// <summary>
        /// ConvertToMainCurrency reads its main currency code, so it must be assigned before any
        /// conversion back to the main currency.
        /// </summary>
        private PaymentSettings _paymentSettings;

        /// <summary>
        /// Category caches keyed by category id; the permission cache below is keyed by a string
        /// instead.
        /// </summary>
        private readonly Dictionary<Guid, Category> _productCategoryDictionary = new Dictionary<Guid, Category>();
        private readonly Dictionary<Guid, Category> _consumerCategoryDictionary = new Dictionary<Guid, Category>();
        private readonly Dictionary<Guid, Category> _validityCategoryDictionary = new Dictionary<Guid, Category>();
        private readonly Dictionary<Guid, Category> _priceCategoryDictionary = new Dictionary<Guid, Category>();
        private readonly Dictionary<string, PermissionData> _permissionDataDictionary = new Dictionary<string, PermissionData>();
        /// <summary>
        /// Each contact cache is locked on itself by the accessors below, not on _synchronizer.
        /// </summary>
        private readonly Dictionary<Guid, Contact> _contactDictionary = new Dictionary<Guid, Contact>();
        private readonly Dictionary<Guid, Photo> _contactImageDictionary = new Dictionary<Guid, Photo>();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the manager: one client per configured service, the offline queue read back from the
        /// offline data directory, and the worker that replays it.
        /// </summary>
        public SalesServiceManager(SalesServiceManagerConfig config)
        {
            // Checked before tracing, because the trace text appends the config.
            if (config == null) { throw new ArgumentNullException("config"); }
            Trace.Write("SalesServiceManager.SalesServiceManager() entered - " + config, TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

            _config = config;
            _defaultLanguage = config.DefaultLanguageCode;
            // One new id per manager instance. Most authentication headers carry it, so every call
            // from this instance sends the same value.
            _correlationId = Guid.NewGuid().ToString();

            // All clients must exist before SetAuthenticationHeaders runs, because SetHeader skips
            // null clients; if a client were created later it would carry no header.
            _inventoryWebService = CreateClient(config.InventoryServiceDescriptor, (b, a) => new InventoryServices.Proxy.TorvozoInventoryServiceInterfaceClient(b, a));
            _permissionWebService = CreateClient(config.PermissionServiceDescriptor, (b, a) => new PermissionServices.Proxy.TorvozoPermissionServiceInterfaceClient(b, a));
            _salesWebService = CreateClient(config.SalesServiceDescriptor, (b, a) => new OrderServices.Proxy.TorvozoSalesServiceInterfaceClient(b, a));
            _contactWebService = CreateClient(config.ContactServiceDescriptor, (b, a) => new ContactServices.Proxy.TorvozoContactServiceInterfaceClient(b, a));
            _indicatorWebService = CreateClient(config.IndicatorServiceDescriptor, (b, a) => new IndicatorServices.Proxy.TorvozoIndicatorServiceInterfaceClient(b, a));
            _executionStatusWebService = CreateClient(config.ExecutionStatusServiceDescriptor, (b, a) => new ExecutionStatusServices.Proxy.TorvozoExecutionStatusServiceInterfaceClient(b, a));
            _paymentShiftWebService = CreateClient(config.PaymentShiftServiceDescriptor, (b, a) => new PaymentShiftServices.Proxy.TorvozoPaymentShiftServiceInterfaceClient(b, a));
            _paymentConfigurationWebService = CreateClient(config.PaymentConfigurationServiceDescriptor, (b, a) => new PaymentConfigurationServices.Proxy.TorvozoPaymentConfigurationServiceInterfaceClient(b, a));
            _pointOfSaleConfigurationWebService = CreateClient(config.PointOfSaleConfigurationServiceDescriptor, (b, a) => new PointOfSaleConfigurationServices.Proxy.TorvozoPointOfSaleConfigurationServiceInterfaceClient(b, a));
            _deviceConfigurationWebService = CreateClient(config.DeviceConfigurationServiceDescriptor, (b, a) => new DeviceConfigurationServices.Proxy.TorvozoDeviceConfigurationServiceInterfaceClient(b, a));
            _deviceProfileConfigurationWebService = CreateClient(config.DeviceProfileConfigurationServiceDescriptor, (b, a) => new DeviceProfileConfigurationServices.Proxy.TorvozoDeviceProfileConfigurationServiceInterfaceClient(b, a));
            _salesConfigurationWebService = CreateClient(config.SalesConfigurationServiceDescriptor, (b, a) => new SalesConfigurationServices.Proxy.TorvozoSalesConfigurationServiceInterfaceClient(b, a));
            _salesMessageWebService = CreateClient(config.SalesMessageServiceDescriptor, (b, a) => new SalesMessageServices.Proxy.TorvozoSalesMessageServiceInterfaceClient(b, a));
            // Credentials go on after creation; a client without an Authentication entry in its
            // descriptor gets no header.
            SetAuthenticationHeaders();

            // The queue is loaded before the worker is created, so the worker starts from the
            // restored entries.
            _offlineData = LoadOfflineData();
            // Without offline mode support the queue is still loaded, but no worker is created to
            // replay it.
            if (_config.SupportOfflineMode)
            {
                CreateOfflineWorker();
            }

            Trace.Write("SalesServiceManager.SalesServiceManager() finished", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
        }

        #endregion

        #region Service binding

        /// <summary>
        /// Creates the SOAP binding of a back-office service: plain HTTP or HTTPS (transport security)
        /// after the address, large messages, the timeout in milliseconds (none when not positive)
        /// and the configured web proxy.
        /// </summary>
        public static BasicHttpBinding CreateServiceBinding(Uri serviceUrl, int timeout, ProxySettings proxySettings)
        {
            if (serviceUrl == null) { throw new ArgumentNullException("serviceUrl"); }

            // Only an https address gets transport security; any other scheme gets an unsecured
            // binding.
            var binding = serviceUrl.Scheme == Uri.UriSchemeHttps
                ? new BasicHttpBinding(BasicHttpSecurityMode.Transport)
                : new BasicHttpBinding(BasicHttpSecurityMode.None);
            // Raised to the maximum so large responses are not rejected by the WCF default limits
            // (65536 bytes for a received message).
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            // A timeout of 0 or less leaves the binding's own default timeouts; 30000 sets send,
            // receive, open and close to 30 seconds each.
            if (timeout > 0)
            {
                var span = TimeSpan.FromMilliseconds(timeout);
                binding.SendTimeout = span;
                binding.ReceiveTimeout = span;
                binding.OpenTimeout = span;
                binding.CloseTimeout = span;
            }

            // Without proxy settings the binding keeps its defaults. With settings but an empty
            // address, only the bypass-on-local flag changes and the default proxy stays in use.
            if (proxySettings != null)
            {
                binding.BypassProxyOnLocal = proxySettings.BypassProxyOnLocal;
                if (!string.IsNullOrEmpty(proxySettings.ProxyAddress))
                {
                    binding.UseDefaultWebProxy = false;
                    // The default proxy is turned off only when an explicit address is given; a
                    // malformed address makes the Uri constructor throw.
                    binding.ProxyAddress = new Uri(proxySettings.ProxyAddress);
                }
            }
            return binding;
        }

        private TClient CreateClient<TClient>(ServiceDescriptor descriptor, Func<BasicHttpBinding, EndpointAddress, TClient> create)
            where TClient : class
        {
            // A missing descriptor or URL gives a null client rather than an exception, so such a
            // service is simply unavailable.
            if (descriptor == null || descriptor.Url == null)
            {
                return null;
            }
            var binding = CreateServiceBinding(descriptor.Url, descriptor.Timeout, _config.ProxySettings);
            // The same URL serves for both the binding's scheme check and the endpoint address.
            return create(binding, new EndpointAddress(descriptor.Url.AbsoluteUri));
        }

        /// <summary>
        /// Headers for the indicator, execution status, point-of-sale configuration, device, device
        /// profile and sales message services carry no correlation id; all others do.
        /// </summary>
        private void SetAuthenticationHeaders()
        {
            // Each header type is distinct per service proxy, so each call supplies its own
            // factory and setter, while SetHeader does the null checks once.
            SetHeader(_inventoryWebService, _config.InventoryServiceDescriptor, c => new InventoryServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_permissionWebService, _config.PermissionServiceDescriptor, c => new PermissionServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_salesWebService, _config.SalesServiceDescriptor, c => new OrderServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_contactWebService, _config.ContactServiceDescriptor, c => new ContactServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_indicatorWebService, _config.IndicatorServiceDescriptor, c => new IndicatorServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_executionStatusWebService, _config.ExecutionStatusServiceDescriptor, c => new ExecutionStatusServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_paymentShiftWebService, _config.PaymentShiftServiceDescriptor, c => new PaymentShiftServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_paymentConfigurationWebService, _config.PaymentConfigurationServiceDescriptor, c => new PaymentConfigurationServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_pointOfSaleConfigurationWebService, _config.PointOfSaleConfigurationServiceDescriptor, c => new PointOfSaleConfigurationServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_deviceConfigurationWebService, _config.DeviceConfigurationServiceDescriptor, c => new DeviceConfigurationServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_deviceProfileConfigurationWebService, _config.DeviceProfileConfigurationServiceDescriptor, c => new DeviceProfileConfigurationServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_salesConfigurationWebService, _config.SalesConfigurationServiceDescriptor, c => new SalesConfigurationServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password, CorrelationId = _correlationId }, (s, h) => s.AuthenticationHeader = h);
            SetHeader(_salesMessageWebService, _config.SalesMessageServiceDescriptor, c => new SalesMessageServices.Proxy.AuthenticationHeader { ClientName = c.ClientName, WorkingClientName = c.WorkingClientName, UserName = c.UserName, Password = c.Password }, (s, h) => s.AuthenticationHeader = h);
        }

        private static void SetHeader<TClient, THeader>(TClient client, ServiceDescriptor descriptor, Func<AuthenticationContext, THeader> create, Action<TClient, THeader> set)
            where TClient : class
        {
            // The header is set only when the client exists and its descriptor carries
            // authentication data; otherwise the client is left without one.
            if (client != null && descriptor != null && descriptor.Authentication != null)
            {
                set(client, create(descriptor.Authentication));
            }
        }

        #endregion

        #region Dispose

        public void Dispose()
        {
            // The worker is stopped first, so it cannot change the queue while the queue is being
            // saved.
            DestroyOfflineWorker();
            lock (_synchronizer)
            {
                if (_offlineData != null)
                {
                    // The queue is written to disk before the clients go away, so pending entries
                    // survive a restart.
                    SaveOfflineData(_offlineData);
                }
                // The proxy clients are treated as communication objects, so one loop can handle
                // all of them.
                foreach (var client in new ICommunicationObject[] { _inventoryWebService, _permissionWebService, _salesWebService, _contactWebService,
                    _indicatorWebService, _executionStatusWebService, _paymentShiftWebService, _paymentConfigurationWebService,
                    _pointOfSaleConfigurationWebService, _deviceConfigurationWebService, _deviceProfileConfigurationWebService,
                    _salesConfigurationWebService, _salesMessageWebService })
                {
                    if (client != null)
                    {
                        // Abort ends each channel at once without waiting on a slow or faulted
                        // connection.
                        client.Abort();
                    }
                }
            }
        }

        #endregion

        #region Offline data

        /// <summary>
        /// Gets whether operations go to the offline queue: while entries wait in it.
        /// </summary>
        public bool InOfflineMode
        {
            // True only while queued entries wait; an empty queue means online handling.
            get { return _offlineData != null && _offlineData.OfflineDataQueueEntryCount > 0; }
        }

        private bool InOfflineModeConsiderStartup()
        {
            // Also reports offline right after a start without connection, even while the queue is
            // still empty.
            return InOfflineMode || _offlineAtStartup;
        }

        private void ResetOfflineStartupHandling()
        {
            // Cleared once a call has reached the server, so that later checks depend only on the
            // queue.
            _offlineAtStartup = false;
        }

        private void AddEmptyOfflineDataEntry()
        {
            // An empty entry makes the queue non-empty, which switches InOfflineMode on. The event
            // fires only when the enqueue reports a change, but the queue is saved either way.
            if (_offlineData.EnqueueOfflineDataEntry(new EmptyOfflineDataEntry()))
            {
                OnOfflineModeChanged(new OfflineModeChangedEventArgs(true, _offlineData.OfflineDataQueueEntryCount));
            }
            SaveOfflineData(_offlineData);
        }

        private string OfflineDataFile()
        {
            // An empty or missing directory setting falls back to the application base directory.
            var directory = string.IsNullOrEmpty(_config.OfflineDataDirectory) ? AppDomain.CurrentDomain.BaseDirectory : _config.OfflineDataDirectory;
            return Path.Combine(directory, OfflineDataFileName);
        }

        private string OfflineCacheDirectory()
        {
            // Same fallback as the offline data file: the application base directory when nothing
            // is configured.
            return string.IsNullOrEmpty(_config.OfflineCacheDirectory) ? AppDomain.CurrentDomain.BaseDirectory : _config.OfflineCacheDirectory;
        }

        private IOfflineData LoadOfflineData()
        {
            try
            {
                // Import goes through the extension interface of a fresh OfflineData. On any
                // failure the exception is traced and an empty queue is used, so construction
                // never fails on an unreadable file.
                return ((IOfflineDataExtension)new OfflineData()).Import(OfflineDataFile());
            }
            catch (Exception exc)
            {
                Trace.WriteException("SalesServiceManager.LoadOfflineData() - offline data could not be read, starting with an empty queue", exc, TraceCategory, TorvoZoAreaId);
                return new OfflineData();
            }
        }

        private void SaveOfflineData(IOfflineData offlineData)
        {
            ((IOfflineDataExtension)offlineData).Export(OfflineDataFile(), _config.DisableSpecificSecurityHandlingForFiles);
        }

        /// <summary>
        /// The server id given for a temporary id made offline; null when the id is not a temporary one.
        /// </summary>
        private Guid? GetServerIdFromOfflineData(Guid? temporaryId)
        {
            // A null id maps to null, so nullable ids can be passed without a check.
            if (temporaryId == null)
            {
                return null;
            }
            return GetServerIdFromOfflineData(temporaryId.Value);
        }

        private Guid? GetServerIdFromOfflineData(Guid temporaryId)
        {
            // Null when no mapping exists or when the mapping has no server id yet, for example
            // before the entry that creates it has been replayed.
            var mapping = _offlineData.GetOfflineIdMappingEntry(temporaryId);
            return mapping != null ? mapping.ServerId : null;
        }

        /// <summary>
        /// Removes the head entry after it was handled, saves the queue and leaves offline mode when it is empty.
        /// </summary>
        private void ActualizeOfflineDataAfterProcessing(List<Guid> workerResultData = null)
        {
            // The event reports offline mode off with zero entries only when the dequeue returns
            // true. The queue is saved after every dequeue, so a crash does not replay the removed
            // entry.
            if (_offlineData.DequeueOfflineCountEntry())
            {
                OnOfflineModeChanged(new OfflineModeChangedEventArgs(false, 0));
            }
            SaveOfflineData(_offlineData);
        }

        /// <summary>
        /// Waiting time before the next try when the back office reported busy: 1 s doubled per try, at most 64 s.
        /// </summary>
        private int CalculateWaitingTimeForServerBusy(int waitTimeFactor, Type offlineDataEntryType)
        {
            // The factor is capped at 6 before shifting: factor 0 gives 1000 ms, 3 gives 8000 ms,
            // and 6 or more gives 64000 ms.
            var waitingTime = 1000 * (1 << Math.Min(waitTimeFactor, 6));
            Trace.Write($"SalesServiceManager.CalculateWaitingTimeForServerBusy() - EntryType='{offlineDataEntryType.Name}' WaitTimeFactor={waitTimeFactor} WaitingTime={waitingTime}", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return waitingTime;
        }

        /// <summary>
        /// A temporary id inside a value (attribute values, entity ids) replaced by its server id.
        /// </summary>
        private string CheckAndSubstituteTemporaryGuidValues(string value)
        {
            Guid id;
            // Empty values and values that do not parse as a Guid come back unchanged, so plain
            // text or numbers pass through.
            if (string.IsNullOrEmpty(value) || !Guid.TryParse(value, out id))
            {
                return value;
            }
            var serverId = GetServerIdFromOfflineData(id);
            // A mapped id comes back in the default Guid format (lower case with hyphens), which
            // can differ from the input's spelling; an unmapped Guid is returned as it was given.
            return serverId != null ? serverId.Value.ToString() : value;
        }

        private void CheckAndModifyIdforOrderItem(OrderItem orderItem, string traceText)
        {
            // The item is changed in place; ids with no mapping keep their current value.
            var serverId = GetServerIdFromOfflineData(orderItem.Id);
            if (serverId != null)
            {
                Trace.Write($"SalesServiceManager.CheckAndModifyIdforOrderItem() {traceText} - OrderItemId='{orderItem.Id}' replaced with '{serverId.Value}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
                orderItem.Id = serverId.Value;
            }
        }

        private void CheckAndModifyContactIdforOrderItem(OrderItem orderItem, string traceText, bool includeTicketItems)
        {
            // Guid.Empty means no contact and is skipped, so it is never looked up in the
            // mappings.
            if (orderItem.ContactId != Guid.Empty)
            {
                var serverContactId = GetServerIdFromOfflineData(orderItem.ContactId);
                if (serverContactId != null)
                {
                    Trace.Write($"SalesServiceManager.CheckAndModifyContactIdforOrderItem() {traceText} - ContactId='{orderItem.ContactId}' replaced with '{serverContactId.Value}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
                    orderItem.ContactId = serverContactId.Value;
                }
            }
            var ticketOrderItem = orderItem as TicketOrderItem;
            // Ticket item contacts are replaced only when the caller asks for it; OfType skips
            // entries that are not TicketItem.
            if (includeTicketItems && ticketOrderItem != null)
            {
                foreach (var ticketItem in ticketOrderItem.TicketItems.OfType<TicketItem>())
                {
                    if (ticketItem.ContactId != Guid.Empty)
                    {
                        var serverContactId = GetServerIdFromOfflineData(ticketItem.ContactId);
                        if (serverContactId != null)
                        {
                            ticketItem.ContactId = serverContactId.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A permission made offline for a ticket item gets the server's id and serial number once created.
        /// </summary>
        private void CheckAndModifyPermissionDataforTicketItem(TicketItemBase ticketItemBase)
        {
            var ticketItem = ticketItemBase as TicketItem;
            // Only TicketItem instances with a permission id take part; other ticket item types
            // are left untouched.
            if (ticketItem == null || ticketItem.PermissionId == Guid.Empty)
            {
                return;
            }
            // The mapping's data tag carries the serial number. When it is not a string, the
            // permission id is still replaced but the serial number is kept.
            var mapping = _offlineData.GetOfflineIdMappingEntry(ticketItem.PermissionId);
            if (mapping != null && mapping.ServerId != null)
            {
                ticketItem.PermissionId = mapping.ServerId.Value;
                var serialNumber = mapping.DataTag as string;
                if (serialNumber != null)
                {
                    ticketItem.PermissionSerialNumber = serialNumber;
                }
            }
        }

        // ReceiptData keeps its shift item id read-only: the id given offline is replaced in place.
        private void SetReceiptDataShiftItemId(ReceiptData receipt, Guid shiftItemId)
        {
            // Reflection depends on the private field name. If that field is renamed, GetField
            // returns null and the SetValue call throws.
            typeof(ReceiptData).GetField("_shiftItemId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(receipt, shiftItemId);
        }

        private void SetContactProcessingSuccessFlag(ContactProcessingResult result)
        {
            // Every entry is marked successful along with the whole result, whatever the entries
            // held before.
            result.Success = true;
            foreach (var entry in result.Entries)
            {
                entry.Success = true;
            }
        }

        private void RemoveOldShiftStore(Guid shiftId, string ossVersion, string directory)
        {
            // The version is part of the name, so only the store written for the given version is
            // deleted; a missing file is ignored.
            var fileName = Path.Combine(directory, ShiftStoreFilePrefix + shiftId.ToString("N") + "_" + ossVersion + ".dat");
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
                Trace.Write($"SalesServiceManager.RemoveOldShiftStore() - '{fileName}' removed", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            }
        }

        #endregion

        #region Contacts cache

        public Contact GetBufferedContact(Guid contactId)
        {
            // Returns null for unknown ids; callers must not assume a cached contact exists.
            lock (_contactDictionary)
            {
                Contact contact;
                return _contactDictionary.TryGetValue(contactId, out contact) ? contact : null;
            }
        }

        private Photo GetBufferedContactImage(Guid contactId)
        {
            lock (_contactImageDictionary)
            {
                Photo photo;
                return _contactImageDictionary.TryGetValue(contactId, out photo) ? photo : null;
            }
        }

        private void UpdateContactDictionary(Guid? temporaryId, Contact contact)
        {
            lock (_contactDictionary)
            {
                // The temporary id is removed first, so a contact created offline is not cached
                // under both its temporary and its server id.
                if (temporaryId != null)
                {
                    _contactDictionary.Remove(temporaryId.Value);
                }
                _contactDictionary[contact.Id] = contact;
            }
        }

        private void UpdateContactImageDictionary(Guid? temporaryId, Guid serverId, Photo image)
        {
            lock (_contactImageDictionary)
            {
                if (temporaryId != null)
                {
                    _contactImageDictionary.Remove(temporaryId.Value);
                }
                // Keyed by the server id that is passed in, not by any id taken from the photo.
                _contactImageDictionary[serverId] = image;
            }
        }

        private void RemoveContactFromDictionary(Guid contactId)
        {
            lock (_contactDictionary)
            {
                // Removing an id that is not cached does nothing.
                _contactDictionary.Remove(contactId);
            }
        }

        private bool IsContactValidationError(Exception exception)
        {
            // A plain ContactException or either of the two validation faults from the contact
            // service counts as a validation error.
            return exception is ContactException
                || exception is FaultException<ContactServices.Proxy.ContactValidationException>
                || exception is FaultException<ContactServices.Proxy.FieldValidationException>;
        }

        private bool IsContactOfflineError(Exception exception)
        {
            // Only a ContactException that wraps another exception counts as an offline error, so
            // one error can match both this test and IsContactValidationError.
            return exception is ContactException && exception.InnerException != null;
        }

        #endregion

        #region Currencies

        // The exchange rate's buy rate is the main currency amount of one foreign unit.
        private static Money ConvertToForeignCurrency(Money price, PaymentConfiguration.ExchangeRate exchangeRate)
        {
            // The buy rate is the main currency amount of one foreign unit: 100 at a buy rate of
            // 1.25 gives 80 in the foreign currency.
            return new Money(price.Amount / exchangeRate.BuyRate, exchangeRate.ForeignCurrencyCode);
        }

        private Money ConvertToMainCurrency(Money foreignPrice, PaymentConfiguration.ExchangeRate exchangeRate)
        {
            // The reverse of ConvertToForeignCurrency: 80 foreign at 1.25 gives 100, labeled with
            // the main currency code from the payment settings.
            return new Money(foreignPrice.Amount * exchangeRate.BuyRate, _paymentSettings.MainCurrencyCode);
        }

        #endregion

        /// <summary>
        /// The version of this sales services assembly.
        /// </summary>
        public string OssVersion
        {
            // The assembly version has four parts; RemoveOldShiftStore takes such a version string
            // as part of the file name.
            get { return typeof(SalesServiceManager).Assembly.GetName().Version.ToString(); }
        }

        #region Errors and trace

        private static SalesServiceErrorCode? DetermineSalesServiceErrorCode(string errorNo)
        {
            int number;
            // A non-numeric error number gives null, so the caller can tell "no code" from
            // "unknown code".
            if (!int.TryParse(errorNo, out number))
            {
                return null;
            }
            // A number outside the enum still yields a code, DTA_OtherError, rather than an
            // undefined enum value.
            return Enum.IsDefined(typeof(SalesServiceErrorCode), number) ? (SalesServiceErrorCode)number : SalesServiceErrorCode.DTA_OtherError;
        }

        /// <summary>
        /// Traces a failed call and wraps it as <see cref="SalesServiceManagerException"/> with the error
        /// code the back office gave; null when it is one already (it is then rethrown as it is).
        /// </summary>
        internal static Exception WrapAndTraceException(Exception exc, SalesServicesExceptionSummary summary, string excMsg = null, Exception secondExc = null)
        {
            // The trace text joins the given message, or a generic one, with the summary when
            // there is one.
            TraceExceptionHelper(exc, (excMsg ?? "SalesServiceManager - service call failed") + (summary != null ? " - " + summary : string.Empty));
            if (secondExc != null)
            {
                // The second exception is traced as the first error, so both failures show up in
                // the trace.
                TraceExceptionHelper(secondExc, "SalesServiceManager - first error");
            }
            // Returning null for an exception that is already wrapped tells the caller to rethrow
            // the original and not to wrap it twice.
            return exc is SalesServiceManagerException ? null : Wrap(exc, summary, excMsg);
        }

        /// <summary>
        /// Replaces the exception by a <see cref="SalesServiceManagerException"/> carrying the back
        /// office's error code; false (nothing replaced) when it is one already.
        /// </summary>
        internal static bool WrapException(ref Exception exc, string operationDescription)
        {
            if (exc is SalesServiceManagerException)
            {
                return false;
            }
            // The summary comes from AnalyzeException; the reference now points to the wrapper,
            // whose inner exception is the original.
            exc = Wrap(exc, AnalyzeException(exc), operationDescription);
            return true;
        }

        private static SalesServiceManagerException Wrap(Exception exc, SalesServicesExceptionSummary summary, string excMsg)
        {
            // Message order: the summary's message, then the caller's text, then the exception's
            // own message. Without a service code, OSS_GeneralError is used.
            var message = summary != null && !string.IsNullOrEmpty(summary.ErrorMessage) ? summary.ErrorMessage : (excMsg ?? exc.Message);
            var errorCode = summary != null && summary.ServiceErrorCode != null ? summary.ServiceErrorCode.Value : SalesServiceErrorCode.OSS_GeneralError;
            return new SalesServiceManagerException(message, exc, errorCode);
        }

        internal static void TraceExceptionHelper(Exception exc, string text)
        {
            // Every exception trace here goes through this method, with this class's category and
            // area.
            Trace.WriteException(text, exc, TraceCategory, TorvoZoAreaId);
        }

        private string TraceMoneyLevel(MoneyLevel moneyLevel)
        {
            // The trace helpers end with a space, so their results can be joined into one trace
            // line; null objects are named rather than failing.
            return moneyLevel == null ? "MoneyLevel=null " : $"MoneyLevel: Id='{moneyLevel.Id}' ShiftId='{moneyLevel.ShiftId}' ";
        }

        private string TraceMoneyMovement(MoneyMovement moneyMovement)
        {
            return moneyMovement == null ? "MoneyMovement=null " : $"MoneyMovement: Id='{moneyMovement.Id}' TransactionNumber='{moneyMovement.TransactionNumber}' ";
        }

        private string TraceIdentificationReplacement(IdentificationReplacement identificationReplacement)
        {
            // Takes the count of PermissionReplacements, so that list must not be null on a
            // non-null replacement.
            return identificationReplacement == null ? "IdentificationReplacement=null " : $"IdentificationReplacement: Id='{identificationReplacement.Id}' PermissionReplacements={identificationReplacement.PermissionReplacements.Count} ";
        }

        private string TraceReceiptData(ReceiptData receipt)
        {
            return receipt == null ? "Receipt=null " : $"Receipt: Id='{receipt.Id}' ShiftItemId='{receipt.ShiftItemId}' ";
        }

        private string TraceIndicator(Indicator indicator)
        {
            // Unlike the helpers above, this one and the next have no null check, so callers must
            // pass an object.
            return $"Indicator: Id='{indicator.Id}' ";
        }

        private string TraceIndicatorCountItem(IndicatorCountItem indicatorCountItem)
        {
            return $"IndicatorCountItem: {indicatorCountItem} ";
        }

        private string TraceIndicatorIds(string text, List<Indicator> indicators)
        {
            // Gives ids joined by commas without spaces; an empty list leaves just the text.
            return text + string.Join(",", indicators.Select(i => i.Id.ToString()));
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the queue switches between empty and non-empty; the arguments carry the new
        /// state and the entry count.
        /// </summary>
        public event EventHandler<OfflineModeChangedEventArgs> OfflineModeChanged;
        public event EventHandler<OfflineDataAddedEventArgs> OfflineDataAdded;
        public event EventHandler<OfflineDataTransferredEventArgs> OfflineDataTransferred;
        public event EventHandler<OfflineDataTransferFailedEventArgs> OfflineDataTransferFailed;
        public event EventHandler<OfflineDataTransferRepetitionRequestedEventArgs> OfflineDataTransferRepetitionRequested;
        public event EventHandler<MoneyMovementTransactionNumberRequestedEventArgs> MoneyMovementTransactionNumberRequested;
        public event EventHandler<ShiftTransactionNumberRequestedEventArgs> ShiftTransactionNumberRequested;
        public event EventHandler<ServersOnlineChangedEventArgs> ServersOnlineChanged;

        /// <summary>
        /// Protected virtual, so a derived class can intercept the raise; the actual call goes
        /// through EventsHelper.Fire.
        /// </summary>
        protected virtual void OnOfflineModeChanged(OfflineModeChangedEventArgs args)
        {
            EventsHelper.Fire(OfflineModeChanged, this, args);
        }

        /// <summary>
        /// Raised through the same helper as the other offline events.
        /// </summary>
        protected virtual void OnOfflineDataAdded(OfflineDataAddedEventArgs args)
        {
            EventsHelper.Fire(OfflineDataAdded, this, args);
        }

        /// <summary>
        /// Raised through EventsHelper like the other offline events.
        /// </summary>
        protected virtual void OnOfflineDataTransferred(OfflineDataTransferredEventArgs args)
        {
            EventsHelper.Fire(OfflineDataTransferred, this, args);
        }

        /// <summary>
        /// Uses the same raise pattern as the events above.
        /// </summary>
        protected virtual void OnOfflineDataTransferFailed(OfflineDataTransferFailedEventArgs args)
        {
            EventsHelper.Fire(OfflineDataTransferFailed, this, args);
        }

        /// <summary>
        /// Last of the offline event raisers; all of them hand this instance as sender.
        /// </summary>
        protected virtual void OnOfflineDataTransferRepetitionRequested(OfflineDataTransferRepetitionRequestedEventArgs args)
        {
            EventsHelper.Fire(OfflineDataTransferRepetitionRequested, this, args);
        }

        #endregion
    }
}
