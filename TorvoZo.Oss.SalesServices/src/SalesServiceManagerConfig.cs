using System;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// sales service manager configuration.
    /// </summary>
    public class SalesServiceManagerConfig
    {
        #region fields

        /// <summary>
        /// These fields stay null until a constructor or setter assigns them, and the default
        /// constructor assigns none of them.
        /// </summary>
        ServiceDescriptor _inventoryServiceDescriptor;
        ServiceDescriptor _permissionServiceDescriptor;
        ServiceDescriptor _contactServiceDescriptor;
        ServiceDescriptor _contactSearchServiceDescriptor;
        ServiceDescriptor _salesServiceDescriptor;
        ServiceDescriptor _indicatorServiceDescriptor;
        ServiceDescriptor _executionStatusServiceDescriptor;
        ServiceDescriptor _paymentShiftServiceDescriptor;
        ServiceDescriptor _paymentConfigurationServiceDescriptor;
        ServiceDescriptor _pointOfSaleConfigurationServiceDescriptor;
        ServiceDescriptor _deviceConfigurationServiceDescriptor;
        ServiceDescriptor _deviceProfileConfigurationServiceDescriptor;
        Uri _serverImageUri;
        HttpPutCommandDescriptor _saveTraceFileCommandDescriptor;
        ProxySettings proxySettings;
        IOrderItemDataProvider _orderItemDataProvider;
        string _defaultLanguageCode;
        bool _useTimeCorrection;
        bool _localCatalogStore;
        string _localCatalogDirectory;
        bool _supportOfflineMode;
        bool _deactivateOfflineRetrieveHandling;
        /// <summary>
        /// This stays null unless it is assigned, and no constructor sets it.
        /// </summary>
        OfflineTariffProvisionConfiguration _offlineTariffProvisionConfig;
        string _offlineDeviceId;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the service descriptor for inventory services.
        /// </summary>
        /// <value>
        /// The service descriptor for inventory services.
        /// </value>
        public ServiceDescriptor InventoryServiceDescriptor
        {
            get { return _inventoryServiceDescriptor; }
            set { _inventoryServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for permission services.
        /// </summary>
        /// <value>
        /// The service descriptor for permission services.
        /// </value>
        public ServiceDescriptor PermissionServiceDescriptor
        {
            get { return _permissionServiceDescriptor; }
            set { _permissionServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for contact services.
        /// </summary>
        /// <value>
        /// The service descriptor for contact services.
        /// </value>
        public ServiceDescriptor ContactServiceDescriptor
        {
            get { return _contactServiceDescriptor; }
            set { _contactServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for contact search services.
        /// </summary>
        /// <value>
        /// The service descriptor for contact search services.
        /// </value>
        public ServiceDescriptor ContactSearchServiceDescriptor
        {
            get { return _contactSearchServiceDescriptor; }
            set { _contactSearchServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for sales services.
        /// </summary>
        /// <value>
        /// The service descriptor for sales services.
        /// </value>
        public ServiceDescriptor SalesServiceDescriptor
        {
            get { return _salesServiceDescriptor; }
            set { _salesServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the contract service descriptor. 
        /// </summary>
        /// <value>
        /// The contract service descriptor. 
        /// </value>
        public ContractServiceDescriptor ContractServiceDescriptor { get; set; }

        /// <summary>
        /// Gets or sets the service descriptor for indicator services.
        /// </summary>
        /// <value>
        /// The service descriptor for indicator services.
        /// </value>
        public ServiceDescriptor IndicatorServiceDescriptor
        {
            get { return _indicatorServiceDescriptor; }
            set { _indicatorServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for execution status services.
        /// </summary>
        /// <value>
        /// The service descriptor for execution status services.
        /// </value>
        public ServiceDescriptor ExecutionStatusServiceDescriptor
        {
            get { return _executionStatusServiceDescriptor; }
            set { _executionStatusServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for payment shift services.
        /// </summary>
        /// <value>
        /// The service descriptor for payment shift services.
        /// </value>
        public ServiceDescriptor PaymentShiftServiceDescriptor
        {
            get { return _paymentShiftServiceDescriptor; }
            set { _paymentShiftServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for payment configuration services.
        /// </summary>
        /// <value>
        /// The service descriptor for payment configuration services.
        /// </value>
        public ServiceDescriptor PaymentConfigurationServiceDescriptor
        {
            get { return _paymentConfigurationServiceDescriptor; }
            set { _paymentConfigurationServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service point of sale configuration service descriptor.
        /// </summary>
        /// <value>
        /// The service point of sale configuration service descriptor.
        /// </value>
        public ServiceDescriptor PointOfSaleConfigurationServiceDescriptor
        {
            get { return _pointOfSaleConfigurationServiceDescriptor; }
            set { _pointOfSaleConfigurationServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service device configuration service descriptor.
        /// </summary>
        /// <value>
        /// The service device configuration service descriptor.
        /// </value>
        public ServiceDescriptor DeviceConfigurationServiceDescriptor
        {
            get { return _deviceConfigurationServiceDescriptor; }
            set { _deviceConfigurationServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the device profile configuration service descriptor.
        /// </summary>
        /// <value>
        /// The device profile configuration service descriptor.
        /// </value>
        public ServiceDescriptor DeviceProfileConfigurationServiceDescriptor
        {
            get { return _deviceProfileConfigurationServiceDescriptor; }
            set { _deviceProfileConfigurationServiceDescriptor = value; }
        }

        /// <summary>
        /// Gets or sets the service descriptor for sales configuration services.
        /// </summary>
        /// <value>
        /// The service descriptor for sales configuration services.
        /// </value>
        public ServiceDescriptor SalesConfigurationServiceDescriptor { get; set; }

        /// <summary>
        /// Gets or sets the service descriptor for sales messages.
        /// </summary>
        /// <value>
        /// The service descriptor for sales messages.
        /// </value>
        public ServiceDescriptor SalesMessageServiceDescriptor { get; set; }

        /// <summary>
        /// Gets or sets the server image URI for retrieving product images (e.g. thumbnails) from server.
        /// </summary>
        /// <value>
        /// The server image URI for retrieving product thumbnails from server.
        /// </value>
        public Uri ServerImageUri
        {
            get { return _serverImageUri; }
            set { _serverImageUri = value; }
        }

        /// <summary>
        /// Gets or sets the timeout in milliseconds for retrieving images from server per query.
        /// </summary>
        /// <value>
        /// The timeout in milliseconds for retrieving images from server per query.
        /// </value>
        public int GetImageFromServerTimeout { get; set; } = 3000;

        /// <summary>
        /// Gets or sets the media server URL. 
        /// </summary>
        /// <value>
        /// The media server URI.
        /// </value>
        public Uri MediaServerUri { get; set; }

        /// <summary>
        /// Gets or sets the save trace file command descriptor.
        /// </summary>
        /// <value>
        /// The save trace file command descriptor.
        /// </value>
        public HttpPutCommandDescriptor SaveTraceFileCommandDescriptor
        {
            get { return _saveTraceFileCommandDescriptor; }
            set { _saveTraceFileCommandDescriptor = value; }
        }

        /// <summary>
        /// The proxy settings are never set by any constructor, so they stay null unless assigned.
        /// </summary>
        public ProxySettings ProxySettings
        {
            get { return this.proxySettings; }
            set { this.proxySettings = value; }
        }

        /// <summary>
        /// Gets or sets the order item data provider.
        /// </summary>
        /// <value>
        /// The order item data provider.
        /// </value>
        public IOrderItemDataProvider OrderItemDataProvider
        {
            get { return _orderItemDataProvider; }
            set { _orderItemDataProvider = value; }
        }

        /// <summary>
        /// Gets or sets the default language code.
        /// </summary>
        /// <value>
        /// The default language code.
        /// </value>
        public string DefaultLanguageCode
        {
            get { return _defaultLanguageCode; }
            set { _defaultLanguageCode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use time correction.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use time correction]; otherwise, <c>false</c>.
        /// </value>
        public bool UseTimeCorrection
        {
            get { return _useTimeCorrection; }
            set { _useTimeCorrection = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to store catalog locally at sales device.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [store catalog locally at sales device]; otherwise, <c>false</c>.
        /// </value>
        public bool LocalCatalogStore
        {
            get { return _localCatalogStore; }
            set { _localCatalogStore = value; }
        }

        /// <summary>
        /// Gets or sets the local catalog directory if store catalog locally at sales device.
        /// </summary>
        /// <value>
        /// The local catalog directory.
        /// </value>
        public string LocalCatalogDirectory
        {
            get { return _localCatalogDirectory; }
            set { _localCatalogDirectory = value; }
        }

        /// <summary>
        /// Gets or sets the local advertising content directory if store advertising content locally at sales device.
        /// </summary>
        /// <value>
        /// The local advertising content directory.
        /// </value>
        public string AdvertisingContentDirectory { get; set; }

        /// <summary>
        /// Gets or sets the local customized pictures directory if store catalog locally at sales device.
        /// </summary>
        /// <value>
        /// The local catalog directory.
        /// </value>
        public string CustomizedPicturesDirectory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to check if the culture of the payment condition is right to left for ticket imprint.
        /// If so, the payment condition text is placed to its own text element, so it can be printed right to left.
        /// </summary>
        /// <value>
        ///   <c>true</c> if that should be checked; otherwise, <c>false</c>.
        /// </value>
        public bool CheckRightToLeftCultureForTicketImprint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the system should use specific access rights 
        /// to open/create and access files and folders in its environment.
        /// Therefore he default must be false, because the should use the windows security context.
        /// Otherwise there can exists critical access denied problems with the printer.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it should use specific accesses; otherwise, <c>false</c>.
        /// </value>
        public bool DisableSpecificSecurityHandlingForFiles { get; set; }

        /// <summary>
        /// Timeout factor of webservice calls for getCatalogWithPersonTypeGroup calls.
        /// </summary>
        /// <value>
        /// Timeout factor of webservice calls for getCatalogWithPersonTypeGroup calls.
        /// </value>
        public int GetCatalogWebserviceTimeoutFactor
        {
            get { return _getCatalogWebserviceTimeoutFactor; }
            set { _getCatalogWebserviceTimeoutFactor = value; }
        }
        /// <summary>
        /// The default of 1 leaves catalog call timeouts unscaled. For example, a factor of 3 on a
        /// 3000 ms base would give 9000 ms. No lower bound is enforced, so 0 or negative values are
        /// stored as given.
        /// </summary>
        private int _getCatalogWebserviceTimeoutFactor = 1;

        /// <summary>
        /// Timeout of webservice calls between checking availability of webservices in ms. -1 means no timeout.
        /// </summary>
        /// <value>
        /// The check webservice timeout.
        /// </value>
        public int CheckWebserviceTimeout
        {
            get { return _checkWebserviceTimeout; }
            set { _checkWebserviceTimeout = value; }
        }
        /// <summary>
        /// The setter does not validate the value, and -1 is documented as meaning no timeout.
        /// </summary>
        private int _checkWebserviceTimeout = 3000;

        /// <summary>
        /// Gets or sets a value indicating whether to support offline mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if offline mode is supported; otherwise, <c>false</c>.
        /// </value>
        public bool SupportOfflineMode
        {
            get { return _supportOfflineMode; }
            set { _supportOfflineMode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating that offline queue processing shall be deactivated at start up.
        /// </summary>
        /// <value>
        /// <c>true</c> if offline queue processing shall be deactivated at start up; otherwise, <c>false</c>.
        /// </value>
        public bool DeactivateOfflineQueueProcessingAtStartUp { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to deactivate offline retrieve handling.
        /// </summary>
        /// <value>
        ///   <c>true</c> if offline retrieve handling is deactivated; otherwise, <c>false</c>.
        /// </value>
        public bool DeactivateOfflineRetrieveHandling
        {
            get { return _deactivateOfflineRetrieveHandling; }
            set { _deactivateOfflineRetrieveHandling = value; }
        }

        /// <summary>
        /// Gets or sets the offline tariff provision configuration.
        /// </summary>
        /// <value>
        /// The offline tariff provision configuration.
        /// </value>
        public OfflineTariffProvisionConfiguration OfflineTariffProvisionConfig
        {
            get { return _offlineTariffProvisionConfig; }
            set { _offlineTariffProvisionConfig = value; }
        }

        /// <summary>
        /// Gets or sets the offline data directory.
        /// </summary>
        /// <value>
        /// The offline data directory.
        /// </value>
        public string OfflineDataDirectory { get; set; }

        /// <summary>
        /// Gets or sets the offline cache directory.
        /// </summary>
        /// <value>
        /// The offline cache directory.
        /// </value>
        public string OfflineCacheDirectory { get; set; }

        /// <summary>
        /// If the connection does not work in the first try, the later retries are delayed for for 200 * 2 ^ retryCount ms unless the
        /// default connection time out is specified. Then the timeout is equal to the timeout value + 200 * 2 ^ retryCount.
        /// </summary> 
        public int OfflineReconnectionTimeout
        {
            get { return _offlineReconnectionTimeout; }
            set { _offlineReconnectionTimeout = value; }
        }
        /// <summary>
        /// This is the base timeout of 10000 ms. With the retry delay described above, retry 3 adds
        /// 200 * 2^3 = 1600 ms, giving 11600 ms.
        /// </summary>
        private int _offlineReconnectionTimeout = 10000;

        /// <summary>
        /// The processing of offline data entries may have an influence to the system performance. In this settings you can set
        /// a delay after each processed offline data entry.
        /// </summary>
        public int OfflineDataEntryProcessingDelay
        {
            get { return _offlineDataEntryProcessingDelay; }
            set { _offlineDataEntryProcessingDelay = value; }
        }
        /// <summary>
        /// Each processed offline entry is followed by this delay, which defaults to 10000 ms. For
        /// example, 6 entries add up to one minute of delay.
        /// </summary>
        private int _offlineDataEntryProcessingDelay = 10000;

        /// <summary>
        /// Offline Device Identifier. This identifier must be unique within the management system.
        /// </summary>
        public string OfflineDeviceId
        {
            get { return _offlineDeviceId; }
            set { _offlineDeviceId = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to suppress decryption errors for offline.
        /// </summary>
        /// <value>
        /// True if [suppress decryption errors for offline] should be suppressed, otherwise false.
        /// </value>
        public bool SuppressDecryptionErrorsForOffline { get; set; }

        /// <summary>
        /// Gets or sets the name of the application (e.g. TorvoZo WebKiosk).
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the software version of the application.
        /// </summary>
        /// <value>
        /// The software version of the application.
        /// </value>
        public string ApplicationSoftwareVersion { get; set; }


        /// <summary>
        /// This is never read or set inside this class, so it only has an effect where other code
        /// uses it.
        /// </summary>
        public bool AddOnlyVariableAttributesToOrderItem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the master catalog.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use master catalog]; otherwise, <c>false</c>.
        /// </value>
        public bool UseMasterCatalog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to skip the creation of DTA core services.
        /// </summary>
        /// <value>
        /// <c>true</c> if the creation of DTA core services should be skipped; otherwise, <c>false</c>.
        /// </value>
        public bool SkipCreationOfDtaCoreServices { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// Creates a sales service manager configuration instance with server webservice configuration and service descriptors for sales services.
        /// </summary>
        /// <param name="defaultLanguageCode">The default language code for localizing content objects.</param>
        /// <param name="orderItemDataProvider">The order item data provider.</param>
        /// <param name="inventoryServiceDesc">The inventory service descriptor.</param>
        /// <param name="salesServiceDesc">The sales services descriptor.</param>
        /// <param name="permissionServiceDesc">The permission service descriptor.</param>
        /// <param name="contactServiceDesc">The contact service descriptor.</param>
        /// <param name="salesConfigurationServiceDescriptor">The sales configuration service descriptor.</param>
        public SalesServiceManagerConfig(string defaultLanguageCode, IOrderItemDataProvider orderItemDataProvider,
                                         ServiceDescriptor inventoryServiceDesc, ServiceDescriptor salesServiceDesc,
                                         ServiceDescriptor permissionServiceDesc, ServiceDescriptor contactServiceDesc,
                                         ServiceDescriptor salesConfigurationServiceDescriptor
            )
        {
            // This constructor only stores the given references, and null is accepted for all of
            // them. Descriptors that are not passed stay null until they are set through their
            // properties.
            _defaultLanguageCode = defaultLanguageCode;
            _orderItemDataProvider = orderItemDataProvider;
            _inventoryServiceDescriptor = inventoryServiceDesc;
            _salesServiceDescriptor = salesServiceDesc;
            _permissionServiceDescriptor = permissionServiceDesc;
            _contactServiceDescriptor = contactServiceDesc;
            // This goes through the auto-property, because SalesConfigurationServiceDescriptor has
            // no backing field.
            SalesConfigurationServiceDescriptor = salesConfigurationServiceDescriptor;
        }

        /// <summary>
        /// This sets the same timeout on every descriptor that is not null at call time.
        /// Descriptors assigned later keep their own timeout. The contact search descriptor and the
        /// save trace file command are not touched, so they keep the timeout they were created
        /// with.
        /// </summary>
        public void ModifyWebserviceTimeout(int timeout)
        {
            if (_contactServiceDescriptor != null)
            {
                _contactServiceDescriptor.Timeout = timeout;
            }

            if (_permissionServiceDescriptor != null)
            {
                _permissionServiceDescriptor.Timeout = timeout;
            }

            if (_salesServiceDescriptor != null)
            {
                _salesServiceDescriptor.Timeout = timeout;
            }

            if (_inventoryServiceDescriptor != null)
            {
                _inventoryServiceDescriptor.Timeout = timeout;
            }

            if (SalesConfigurationServiceDescriptor != null)
            {
                SalesConfigurationServiceDescriptor.Timeout = timeout;
            }

            // ContractServiceDescriptor is never set by any constructor, so it only changes here
            // if a caller assigned it through the property first.
            if (ContractServiceDescriptor != null)
            {
                ContractServiceDescriptor.Timeout = timeout;
            }

            if (_paymentShiftServiceDescriptor != null)
            {
                _paymentShiftServiceDescriptor.Timeout = timeout;
            }

            if (_paymentConfigurationServiceDescriptor != null)
            {
                _paymentConfigurationServiceDescriptor.Timeout = timeout;
            }

            if (_pointOfSaleConfigurationServiceDescriptor != null)
            {
                _pointOfSaleConfigurationServiceDescriptor.Timeout = timeout;
            }

            if (_deviceConfigurationServiceDescriptor != null)
            {
                _deviceConfigurationServiceDescriptor.Timeout = timeout;
            }

            if (_deviceProfileConfigurationServiceDescriptor != null)
            {
                _deviceProfileConfigurationServiceDescriptor.Timeout = timeout;
            }

            if (_indicatorServiceDescriptor != null)
            {
                _indicatorServiceDescriptor.Timeout = timeout;
            }

            if (_executionStatusServiceDescriptor != null)
            {
                _executionStatusServiceDescriptor.Timeout = timeout;
            }

            if (this.SalesMessageServiceDescriptor != null)
            {
                this.SalesMessageServiceDescriptor.Timeout = timeout;
            }
        }

        /// <summary>
        /// Creates a sales service manager configuration instance with defined web services, an URl for service descriptors and the default language code.
        /// </summary>
        /// <param name="webServices">The configured web services.</param>
        /// <param name="dtaServiceUri">The URI of DTA services.</param>
        /// <param name="dtaServiceAuthenticationContext">The service authentication context for DTA services.</param>
        /// <param name="dcmServiceUri">The URI of DCM service. Optional.</param>
        /// <param name="dcmServiceAuthenticationContext">The service authentication context for DCM services. Optional.</param>
        /// <param name="timeout">The service descriptor timeout. Optional.</param>
        public SalesServiceManagerConfig(Services webServices, Uri dtaServiceUri, AuthenticationContext dtaServiceAuthenticationContext, Uri dcmServiceUri = null, AuthenticationContext dcmServiceAuthenticationContext = null, int timeout = -1)
        {
            // The DTA URI and its context are always required, even when webServices selects only
            // DCM services.
            if (dtaServiceUri == null)
            {
                throw new ArgumentNullException("dtaServiceUri", "DTA service URI must be defined");
            }

            if (dtaServiceAuthenticationContext == null)
            {
                throw new ArgumentNullException("dtaServiceAuthenticationContext", "Authentication context for DTA services must be defined");
            }

            // Services is tested bit by bit, and Services.All is also accepted on its own. This
            // keeps the descriptor created even if the All value does not carry every individual
            // flag bit. A flag that is not set leaves its descriptor null, and every consumer,
            // including ModifyWebserviceTimeout and ToString, has to tolerate that null.
            if ((webServices & Services.Dta_InventoryService) == Services.Dta_InventoryService || webServices == Services.All)
            {
                var inventoryServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/sc/v16/services/DTAInventoryServiceInterfacePort"));
                // All DTA descriptors share one authentication context instance and the same
                // timeout. The default timeout of -1 is passed through unchanged, so
                // ServiceDescriptor decides what -1 means.
                _inventoryServiceDescriptor = new ServiceDescriptor(inventoryServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_PermissionService) == Services.Dta_PermissionService || webServices == Services.All)
            {
                var permissionServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/sc/v16/services/DTAPermissionServiceInterfacePort"));
                _permissionServiceDescriptor = new ServiceDescriptor(permissionServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_ContactService) == Services.Dta_ContactService || webServices == Services.All)
            {
                var contactServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/sc/v16/services/DTAContactServiceInterfacePort"));
                _contactServiceDescriptor = new ServiceDescriptor(contactServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_SalesService) == Services.Dta_SalesService || webServices == Services.All)
            {
                var salesServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/sc/v16/services/DTASalesServiceInterfacePort"));
                _salesServiceDescriptor = new ServiceDescriptor(salesServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_SalesConfigurationService) == Services.Dta_SalesConfigurationService || webServices == Services.All)
            {
                var salesConfigurationServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort"));
                SalesConfigurationServiceDescriptor = new ServiceDescriptor(salesConfigurationServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_IndicatorService) == Services.Dta_IndicatorService || webServices == Services.All)
            {
                var indicatorServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/sc/indicators/v1/services/DTAIndicatorServicePort"));
                _indicatorServiceDescriptor = new ServiceDescriptor(indicatorServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_ExecutionStatusService) == Services.Dta_ExecutionStatusService || webServices == Services.All)
            {
                var executionStatusServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/status/v1/services/DTAExecutionStatusServiceInterfacePort"));
                _executionStatusServiceDescriptor = new ServiceDescriptor(executionStatusServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_PaymentShiftService) == Services.Dta_PaymentShiftService || webServices == Services.All)
            {
                var paymentShiftServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/payment/v2/services/DTAPaymentShiftServiceInterfacePort"));
                _paymentShiftServiceDescriptor = new ServiceDescriptor(paymentShiftServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_PaymentConfigurationService) == Services.Dta_PaymentConfigurationService || webServices == Services.All)
            {
                var paymentConfigurationServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/payment/v1/services/DTAPaymentConfigurationServiceInterfacePort"));
                _paymentConfigurationServiceDescriptor = new ServiceDescriptor(paymentConfigurationServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dta_SalesMessageService) == Services.Dta_SalesMessageService || webServices == Services.All)
            {
                var salesMessageServiceUri = new Uri(System.IO.Path.Combine(dtaServiceUri.AbsoluteUri, "webservice/salesmessage/v1/services/DTASalesMessageServicePort"));
                this.SalesMessageServiceDescriptor = new ServiceDescriptor(salesMessageServiceUri, dtaServiceAuthenticationContext, timeout);
            }

            // DCM descriptors are built only when their flag or All is requested. Only then are
            // dcmServiceUri and its authentication context required. Requesting Services.All
            // without a DCM URI therefore throws here, after all the DTA descriptors above have
            // already been assigned.
            if ((webServices & Services.Dcm_PointOfSaleConfigurationService) == Services.Dcm_PointOfSaleConfigurationService || webServices == Services.All)
            {
                if (dcmServiceUri == null)
                {
                    throw new ArgumentNullException("dcmServiceUri", "DCM service URI must be defined for creating DCM service descriptor");
                }
                if (dcmServiceAuthenticationContext == null)
                {
                    throw new ArgumentNullException("dcmServiceAuthenticationContext", "Authentication context for DCM services must be defined for creating DCM service descriptor");
                }
                var pointOfSaleConfigurationServiceUri = new Uri(System.IO.Path.Combine(dcmServiceUri.AbsoluteUri, "webservice/pointofsale/v23/pointOfSaleConfigurationService"));
                _pointOfSaleConfigurationServiceDescriptor = new ServiceDescriptor(pointOfSaleConfigurationServiceUri, dcmServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dcm_DeviceConfigurationService) == Services.Dcm_DeviceConfigurationService || webServices == Services.All)
            {
                if (dcmServiceUri == null)
                {
                    throw new ArgumentNullException("dcmServiceUri", "DCM service URI must be defined for creating DCM service descriptor");
                }
                if (dcmServiceAuthenticationContext == null)
                {
                    throw new ArgumentNullException("dcmServiceAuthenticationContext", "Authentication context for DCM services must be defined for creating DCM service descriptor");
                }
                var deviceConfigurationServiceUri = new Uri(System.IO.Path.Combine(dcmServiceUri.AbsoluteUri, "webservice/device/v23/deviceConfigurationService"));
                _deviceConfigurationServiceDescriptor = new ServiceDescriptor(deviceConfigurationServiceUri, dcmServiceAuthenticationContext, timeout);
            }

            if ((webServices & Services.Dcm_DeviceProfileConfigurationService) == Services.Dcm_DeviceProfileConfigurationService || webServices == Services.All)
            {
                if (dcmServiceUri == null)
                {
                    throw new ArgumentNullException("dcmServiceUri", "DCM service URI must be defined for creating DCM service descriptor");
                }

                if (dcmServiceAuthenticationContext == null)
                {
                    throw new ArgumentNullException("dcmServiceAuthenticationContext", "Authentication context for DCM services must be defined for creating DCM service descriptor");
                }

                var deviceProfileConfigurationServiceUri = new Uri(System.IO.Path.Combine(dcmServiceUri.AbsoluteUri, "webservice/profile/v28/deviceProfileConfigurationService"));
                _deviceProfileConfigurationServiceDescriptor = new ServiceDescriptor(deviceProfileConfigurationServiceUri, dcmServiceAuthenticationContext, timeout);
            }

            // This block does not depend on the requested services. The trace command, the image
            // URI and the media URI are created whenever both DCM values are present, and stay
            // null otherwise.
            if (dcmServiceUri != null && dcmServiceAuthenticationContext != null)
            {
                // The user name is built as "ClientName@UserName". For example, client "c1" and
                // user "u1" give "c1@u1". The password is passed as given.
                _saveTraceFileCommandDescriptor = new HttpPutCommandDescriptor(dcmServiceUri, $"{dcmServiceAuthenticationContext.ClientName}@{dcmServiceAuthenticationContext.UserName}", dcmServiceAuthenticationContext.Password);
                // The trace command gets the same timeout as the service descriptors.
                _saveTraceFileCommandDescriptor.Timeout = timeout;
                _serverImageUri = new Uri(System.IO.Path.Combine(dcmServiceUri.AbsoluteUri, "binary/image"));

                var lastSlash = dcmServiceUri.AbsoluteUri.LastIndexOf('/');
                var webserviceDir = lastSlash != -1 ? dcmServiceUri.AbsoluteUri.Substring(0, lastSlash) : dcmServiceUri.AbsoluteUri;

                MediaServerUri = new Uri(System.IO.Path.Combine(webserviceDir, "mediaxss"));
            }
        }

        /// <summary>
        /// Creates a sales service manager configuration instance with web service configuration, an URI for service descriptors, authentication authority and the default language code.
        /// </summary>
        /// <param name="client">The client/license ID to login to server services.</param>
        /// <param name="user">The user ID to login to server services.</param>
        /// <param name="password">The password to login to server services.</param>
        /// <param name="organization">The organization with whom the user logs in to the sales device. Optional - if not defined, client name is used by default.</param>
        /// <param name="pointOfSale">The point of sale POS ID to login to server services. Optional - if not defined, client name is used by default.</param>
        /// <param name="webServices">The configured web services.</param>
        /// <param name="dtaServiceUri">The URI of DTA services.</param>
        /// <param name="dcmServiceUri">The URI of DCM service. Optional.</param>
        /// <param name="timeout">The service descriptor timeout. Optional.</param>
        /// <param name="partnerSystem">The partner System.</param>
        public SalesServiceManagerConfig(string client, string user, string password, string organization, string pointOfSale, Services webServices, Uri dtaServiceUri, Uri dcmServiceUri = null, int timeout = -1, string partnerSystem = null)
            : this(webServices, dtaServiceUri, CreateDtaAuthenticationContext(client, user, password, organization, pointOfSale),
            dcmServiceUri,
            dcmServiceUri != null ? CreateDcmAuthenticationContext(client, user, password, organization, partnerSystem) : null,
            timeout)
        {
        }

        /// <summary>
        /// Client, user and password must be non-null and non-empty. Each empty string is rejected
        /// with ArgumentNullException, not ArgumentException.
        /// </summary>
        internal static AuthenticationContext CreateDtaAuthenticationContext(string client, string user, string password, string organization, string pointOfSale)
        {
            if (string.IsNullOrEmpty(client))
            {
                throw new ArgumentNullException("client", "Client must be defined");
            }

            if (string.IsNullOrEmpty(user))
            {
                throw new ArgumentNullException("user", "User must be defined");
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("password", "Password must be defined");
            }

            // An empty or null pointOfSale falls back to the client. For example, client "c1" with
            // no POS gives SalesContext("c1", "c1").
            var salesContext = !string.IsNullOrEmpty(pointOfSale) ? new SalesContext(client, pointOfSale) : new SalesContext(client, client);
            // An empty or null organization is replaced by the client, which is passed as the
            // first argument. The client itself is always the second argument.
            return new AuthenticationContext(!string.IsNullOrEmpty(organization) ? organization : client, client, user, password, salesContext);
        }

        /// <summary>
        /// This differs from the DTA context. The fourth argument, which the caller fills with
        /// organization, is passed on without any fallback to the client, so it may be null or
        /// empty here. The partner system is mandatory.
        /// </summary>
        private static AuthenticationContext CreateDcmAuthenticationContext(string client, string user, string password, string workingClient, string partnerSystem)
        {
            if (string.IsNullOrEmpty(client))
            {
                throw new ArgumentNullException("client", "Client must be defined");
            }

            if (string.IsNullOrEmpty(user))
            {
                throw new ArgumentNullException("user", "User must be defined");
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("password", "Password must be defined");
            }

            if (string.IsNullOrEmpty(partnerSystem))
            {
                throw new ArgumentNullException(nameof(partnerSystem), "Partner System must be defined");
            }

            // Unlike the DTA context, no SalesContext is attached. The partner system takes its
            // place.
            return new AuthenticationContext(client, workingClient, user, password, partnerSystem);
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SalesServiceManagerConfig()
        {
        }

        #endregion

        #region classes

        /// <summary>
        /// The mode and interval are fixed at construction and cannot be changed afterwards,
        /// because neither property has a setter.
        /// </summary>
        public class OfflineTariffProvisionConfiguration
        {
            #region nested types

            /// <summary>
            /// Off, Auto and Timer are the only modes. The mode constructor accepts any enum value,
            /// including casts outside this set.
            /// </summary>
            public enum OfflineTariffProvisionModes
            {
                Off,
                Auto,
                Timer
            }

            #endregion

            #region properties

            public OfflineTariffProvisionModes OfflineTariffProvisionMode
            {
                get { return _offlineTariffProvisionMode; }
            }
            private OfflineTariffProvisionModes _offlineTariffProvisionMode;

            /// <summary>
            /// This the timer interval in ms when performing offline tariff provision with timer.
            /// </summary>
            public ulong TimerInterval
            {
                get { return _timerInterval; }
            }
            /// <summary>
            /// This default of 10 stays in place when the mode constructor is used, including for
            /// the Timer mode chosen through that constructor.
            /// </summary>
            private ulong _timerInterval = 10;

            #endregion

            #region constructor

            /// <summary>
            /// Creates a offline tariff provision configuration instance with Mode.
            /// </summary>
            /// <param name="offlineTariffProvisionMode">The offline tariff provision mode.</param>
            public OfflineTariffProvisionConfiguration(OfflineTariffProvisionModes offlineTariffProvisionMode)
            {
                _offlineTariffProvisionMode = offlineTariffProvisionMode;
            }

            /// <summary>
            /// Creates a offline tariff provision configuration instance with TimerInterval.
            /// </summary>
            /// <param name="timerInterval">The timer interval.</param>
            public OfflineTariffProvisionConfiguration(ulong timerInterval)
            {
                // Passing an interval always forces Timer mode, whatever the interval is. A value
                // of 0 is accepted without any check.
                _offlineTariffProvisionMode = OfflineTariffProvisionModes.Timer;
                _timerInterval = timerInterval;
            }

            #endregion
        }

        /// <summary>
        /// Only the contact search descriptor is printed under the contact label, and the plain
        /// contact descriptor is not printed at all. Descriptors that are null and strings that are
        /// null or empty are left out entirely. Booleans and timeouts are always printed. The
        /// output relies on each descriptor's own ToString, so whatever that method includes
        /// appears in the text as well.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            if (!String.IsNullOrEmpty(ApplicationName)) sb.Append($"Application={ApplicationName} ");
            if (!String.IsNullOrEmpty(ApplicationSoftwareVersion)) sb.Append($"ApplicationVersion={ApplicationSoftwareVersion} ");
            if (_contactSearchServiceDescriptor != null) sb.Append($"ContactServiceDsecriptor={_contactSearchServiceDescriptor.ToString()} ");
            if (_inventoryServiceDescriptor != null) sb.Append($"InventoryServiceDscriptor={_inventoryServiceDescriptor.ToString()}");
            if (_permissionServiceDescriptor != null) sb.Append($"PermissionServiceDescriptor={_permissionServiceDescriptor.ToString()} ");
            if (_salesServiceDescriptor != null) sb.Append($"SalesServiceDscriptor={_salesServiceDescriptor.ToString()} ");
            if (SalesConfigurationServiceDescriptor != null) sb.Append($"SalesConfigurationServiceDescriptor={SalesConfigurationServiceDescriptor.ToString()} ");
            sb.Append($"LocalCatalogStore={LocalCatalogStore} ");
            if (!String.IsNullOrEmpty(LocalCatalogDirectory)) sb.Append($"LocalCatalogDirectory={LocalCatalogDirectory} ");
            if (!String.IsNullOrEmpty(OfflineCacheDirectory)) sb.Append($"OfflineCacheDirectory={OfflineCacheDirectory} ");
            if (!String.IsNullOrEmpty(OfflineDataDirectory)) sb.Append($"OfflineDataDirectory={OfflineDataDirectory} ");
            if (!String.IsNullOrEmpty(OfflineDeviceId)) sb.Append($"OfflineDeviceId={OfflineDeviceId} ");
            // DefaultLanguageCode is written even when null, which shows up as an empty value
            // after "=".
            sb.Append($"DefaultLanguageCode={DefaultLanguageCode} ");
            sb.Append($"SupportOfflineMode={SupportOfflineMode} ");
            sb.Append($"CheckWebserviceTimeout={CheckWebserviceTimeout} ");
            sb.Append($"DeactivateOfflineRetrieveHandling={DeactivateOfflineRetrieveHandling} ");
            sb.Append($"DefaultLanguageCode={DefaultLanguageCode} ");
            sb.Append($"OfflineReconnectionTimeout={OfflineReconnectionTimeout} ");
            sb.Append($"GetImageFromServerTimeout={GetImageFromServerTimeout} ");
            sb.Append("}");
            return sb.ToString();
        }

        #endregion
    }
}
