using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices;
using TorvoZo.Oss.ServiceCommon;
using Trace = TorvoZo.Common.Trace.Trace;
using InventoryFacade = TorvoZo.Oss.InventoryServices.Inventory;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// What the ticket handler, its commit strategies and the ticket reading code ask of the manager:
    /// ticket products and their contractors from the loaded catalogs, the coding and printing flags of
    /// an order item, the id based ticket production (queued while offline), the permission creation
    /// the handler runs, service availability, depot permission, price calculator, print masks and the
    /// local copies of device profile pictures.
    /// </summary>
    public partial class SalesServiceManager
    {
        private IOrderItemPriceCalculator _orderItemPriceCalculator;

        #region Ticket products

        /// <summary>
        /// The ticket product of the id: from a loaded catalog holding it, else read from the back office;
        /// null when the product is no ticket product.
        /// </summary>
        public TicketProduct GetTicketProduct(Guid productId)
        {
            return GetProduct(productId) as TicketProduct;
        }

        /// <summary>
        /// The contractor of the loaded catalog (product configuration) holding the product; Guid.Empty
        /// when no loaded catalog holds it.
        /// </summary>
        public Guid GetContractorIdForProduct(Guid productId)
        {
            var catalogContext = FindLoadedCatalogContextForProduct(productId);
            if (catalogContext == null || catalogContext.Contractor == null)
            {
                return Guid.Empty;
            }
            return catalogContext.Contractor.Id;
        }

        /// <summary>
        /// The season end of a ticket valid for seasons: the season end date of the contractor of the
        /// product. Null when the product's validity category for these categories is not counted in
        /// seasons or the contractor names no season end.
        /// </summary>
        public DateTime? ExtractSeasonEndDate(TicketProduct product, Category consumerCategory, Category priceCategory)
        {
            if (product == null) { throw new ArgumentNullException("product"); }

            var validityCategory = product.ValidityCategory as ValidityCategory;
            if (validityCategory == null || validityCategory.ValueQuantity.QuantityUnit != QuantityUnit.SeasonQuantityUnit)
            {
                return null;
            }
            var catalogContext = FindLoadedCatalogContextForProduct(product.Id);
            var contractor = catalogContext != null ? catalogContext.Contractor : null;
            if (contractor == null || contractor.SeasonEndDate == null)
            {
                return null;
            }
            Trace.Write($"SalesServiceManager.ExtractSeasonEndDate() - ProductId='{product.Id}' ConsumerCategory='{consumerCategory?.Guid}' PriceCategory='{priceCategory?.Guid}' SeasonEndDate='{contractor.SeasonEndDate.Value}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return contractor.SeasonEndDate.Value.DateTime;
        }

        private CatalogContext FindLoadedCatalogContextForProduct(Guid productId)
        {
            lock (_catalogContexts)
            {
                return _catalogContexts.Values.FirstOrDefault(c => c.Catalog != null && c.Catalog.GetProduct(productId) != null);
            }
        }

        /// <summary>
        /// True when the ticket of the order item is coded: its ticket product asks for coding. An item
        /// that is no ticket order item is not coded; one whose product is unknown is taken as coded.
        /// </summary>
        public static bool DetermineOrderItemCodingRequiredFlag(OrderItem orderItem)
        {
            var ticketProduct = TicketProductOf(orderItem);
            if (ticketProduct == null)
            {
                return orderItem is TicketOrderItem;
            }
            return ticketProduct.CodingRequired;
        }

        /// <summary>
        /// True when the ticket of the order item is printed: its ticket product asks for printing. An
        /// item that is no ticket order item is not printed; one whose product is unknown is taken as printed.
        /// </summary>
        public static bool DetermineOrderItemPrintingRequiredFlag(OrderItem orderItem)
        {
            var ticketProduct = TicketProductOf(orderItem);
            if (ticketProduct == null)
            {
                return orderItem is TicketOrderItem;
            }
            return ticketProduct.PrintingRequired;
        }

        private static TicketProduct TicketProductOf(OrderItem orderItem)
        {
            var ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem == null)
            {
                return null;
            }
            return ticketOrderItem.TicketProduct ?? ticketOrderItem.Product as TicketProduct;
        }

        #endregion

        #region Ticket production

        /// <summary>
        /// Contacts created offline carry a temporary id until the queue is replayed: before production
        /// the order, its items (with their sub items) and ticket items get the server's ids known by now.
        /// </summary>
        public void CheckAndCorrectOrderContactIdsBeforeProduction(Order order)
        {
            if (order == null) { throw new ArgumentNullException("order"); }

            if (order.ContactId != Guid.Empty)
            {
                var serverContactId = GetServerIdFromOfflineData(order.ContactId);
                if (serverContactId != null)
                {
                    Trace.Write($"SalesServiceManager.CheckAndCorrectOrderContactIdsBeforeProduction() - Order.TemporaryContactId='{order.ContactId}' replaced with ServerContactId='{serverContactId.Value}'",
                        TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
                    order.ContactId = serverContactId.Value;
                }
            }
            foreach (var orderItem in order.OrderItems)
            {
                CheckAndCorrectOrderItemContactIds(orderItem);
            }
        }

        private void CheckAndCorrectOrderItemContactIds(OrderItem orderItem)
        {
            CheckAndModifyContactIdforOrderItem(orderItem, "before production", true);
            foreach (var subOrderItem in orderItem.OrderItems)
            {
                CheckAndCorrectOrderItemContactIds(subOrderItem);
            }
        }

        /// <summary>
        /// Raised before the ticket production of a permission (or of ticket items without one) is committed.
        /// </summary>
        public event EventHandler<ProcessActionBeforeCommitTicketProductionEventArgs> ProcessActionBeforeCommitTicketProduction;

        /// <summary>
        /// Tells the listeners that the ticket production of the permission and ticket items is about to be committed.
        /// </summary>
        public void RaiseProcessActionBeforeCommitTicketProduction(PermissionData permission, List<TicketItem> ticketItems)
        {
            Trace.Write($"SalesServiceManager.RaiseProcessActionBeforeCommitTicketProduction() - PermissionSerialNumber='{permission?.SerialNumber}' TicketItems={ticketItems?.Count ?? 0}",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            EventsHelper.Fire(ProcessActionBeforeCommitTicketProduction, this, new ProcessActionBeforeCommitTicketProductionEventArgs(permission, ticketItems));
        }

        /// <summary>
        /// Hands the identifications a ticket item was produced on (its permission made on the client) to
        /// the back office; queued while offline. Returns the permission's serial number.
        /// </summary>
        public string ProduceIdBasedTicket(Guid ticketItemId, List<Identification> identifications, string permissionSerialNumber)
        {
            if (identifications == null) { throw new ArgumentNullException("identifications"); }

            return PerformWebCallWithOfflineHandling(Services.Dta_PermissionService, "SalesServiceManager.ProduceIdBasedTicket() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.ProduceIdBasedTicket(_permissionWebService, ticketItemId, identifications, permissionSerialNumber),
                reason =>
                {
                    AddOfflineDataEntry(new CommitIdBasedTicketProductionOfflineDataEntry(ticketItemId, identifications, permissionSerialNumber), reason);
                    return permissionSerialNumber;
                });
        }

        /// <summary>
        /// Commits the ticket production of the permission after telling the listeners about it and its
        /// ticket items; Item1 is the ticket id, Item2 how long the back office took.
        /// </summary>
        public Tuple<Guid, ServerCallMeasurement> CommitTicketProduction(PermissionData permission, List<TicketItem> ticketItems)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            RaiseProcessActionBeforeCommitTicketProduction(permission, ticketItems);
            return CommitTicketProductionReturnMeasurement(permission);
        }

        /// <summary>
        /// Commits the ticket production of the permission (queued while offline); Item1 is the ticket id,
        /// Item2 the time span of the call.
        /// </summary>
        public Tuple<Guid, ServerCallMeasurement> CommitTicketProductionReturnMeasurement(PermissionData permission)
        {
            var startTime = DateTime.Now;
            var ticketId = CommitTicketProduction(permission);
            return Tuple.Create(ticketId, new ServerCallMeasurement(startTime, DateTime.Now, "CommitTicketProduction"));
        }

        /// <summary>
        /// Removes from the back office the permission of a ticket item that was taken out of a pending order.
        /// </summary>
        public void RemovePermissionFromPendingOrder(Guid ticketItemId)
        {
            var removed = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.RemovePermissionFromPendingOrder() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.RemovePermissionOfPendingTicket(_permissionWebService, ticketItemId));
            Trace.Write($"SalesServiceManager.RemovePermissionFromPendingOrder() - TicketItemId='{ticketItemId}' Removed='{removed}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
        }

        /// <summary>
        /// The error of a failed operation as <see cref="SalesServiceManagerException"/> with the back
        /// office's error code, traced; null when it is one already (then it is rethrown as it is).
        /// </summary>
        internal static Exception WrapException(Exception exc, SalesServicesExceptionSummary summary, string excMsg)
        {
            return WrapAndTraceException(exc, summary, excMsg);
        }

        /// <summary>
        /// Raised when a permission is made on the client (offline or emergency production) and needs a
        /// serial number of the device's own range.
        /// </summary>
        public event EventHandler<PermissionSerialNumberRequestedEventArgs> PermissionSerialNumberRequested;

        /// <summary>
        /// The serial number the listeners give a permission made on the client for the contractor and ticket item.
        /// </summary>
        internal string RequestPermissionSerialNumber(Guid contractorId, Guid? ticketItemId)
        {
            var args = new PermissionSerialNumberRequestedEventArgs(contractorId, ticketItemId);
            EventsHelper.Fire(PermissionSerialNumberRequested, this, args);
            Trace.Write($"SalesServiceManager.RequestPermissionSerialNumber() - ContractorId='{contractorId}' TicketItemId='{ticketItemId}' PermissionSerialNumber='{args.PermissionSerialNumber}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return args.PermissionSerialNumber.ToString();
        }

        /// <summary>
        /// Creates the permission of a ticket production on the back office (tried again while it answers
        /// busy); the errors reach the ticket handler unwrapped, so it can tell a lost connection.
        /// </summary>
        internal CreatePermissionResult CreatePermissionForTicketProduction(CreatePermissionInput input, string languageCode)
        {
            if (input == null) { throw new ArgumentNullException("input"); }
            lock (_synchronizer)
            {
                return HandleCreatePermissionWithRetry(input, languageCode);
            }
        }

        /// <summary>
        /// Creates the permission of a reserved ticket item (its queue id and production version) on the back office.
        /// </summary>
        internal CreatePermissionResult CreatePermissionForReservedTicketProduction(DataCarrier dataCarrier, Guid queueId, int version, string languageCode)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreatePermissionForReservedTicket() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.CreatePermissionForReservedTicket(_permissionWebService, dataCarrier, queueId, version, languageCode));
        }

        /// <summary>
        /// Creates the permission of a ticket item of a pending order on the back office.
        /// </summary>
        internal CreatePermissionResult CreatePermissionForPendingTicketProduction(DataCarrier dataCarrier, Guid ticketItemId, string languageCode)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreatePermissionForPendingTicket() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PermissionService.CreatePermissionForPendingTicket(_permissionWebService, dataCarrier, ticketItemId, languageCode));
        }

        /// <summary>
        /// Queues a permission made on the client for the replay. With a data carrier and an issue order the
        /// back office creates it then and its temporary id is mapped to the server's; with a ticket item id
        /// it is only recorded as made offline for that ticket item.
        /// </summary>
        internal void AddOfflineCreatedPermission(PermissionData permission, Identification identification, DataCarrier dataCarrier, TicketIssueOrder productionInput, Guid? ticketItemId)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            lock (_synchronizer)
            {
                Guid? temporaryPermissionId = null;
                if (dataCarrier != null && productionInput != null)
                {
                    temporaryPermissionId = permission.Id;
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(permission.Id));
                }
                AddOfflineDataEntry(new CreatePermissionOfflineDataEntry(ticketItemId, permission.SerialNumber, identification, dataCarrier, productionInput, temporaryPermissionId), null);
            }
        }

        #endregion

        #region Service availability

        /// <summary>
        /// Checks the given services, all at the same time, for the device; the timeout (null: the
        /// configured check timeout) holds for each.
        /// </summary>
        public bool ServicesAvailable(Services services, string deviceId, int? timeout)
        {
            var checkTimeout = timeout ?? _config.CheckWebserviceTimeout;
            var checks = new List<KeyValuePair<string, string>>();
            Action<Services, string, string> add = (service, url, name) =>
            {
                if (url != null && ((services & service) == service || services == Services.All))
                {
                    checks.Add(new KeyValuePair<string, string>(name, url));
                }
            };
            add(Services.Dta_SalesService, _salesWebService?.Url, "DTA Sales Service");
            add(Services.Dta_InventoryService, _inventoryWebService?.Url, "DTA Inventory Service");
            add(Services.Dta_PermissionService, _permissionWebService?.Url, "DTA Permission Service");
            add(Services.Dta_ContactService, _contactWebService?.Url, "DTA Contact Service");
            add(Services.Dta_SalesConfigurationService, _salesConfigurationWebService?.Url, "DTA Sales Configuration Service");
            add(Services.Dta_IndicatorService, _indicatorWebService?.Url, "DTA Indicator Service");
            add(Services.Dta_ExecutionStatusService, _executionStatusWebService?.Url, "DTA Execution Status Service");
            add(Services.Dta_PaymentShiftService, _paymentShiftWebService?.Url, "DTA Payment Shift Service");
            add(Services.Dta_PaymentConfigurationService, _paymentConfigurationWebService?.Url, "DTA Payment Configuration Service");
            add(Services.Dta_SalesMessageService, _salesMessageWebService?.Url, "DTA Sales Message Service");
            add(Services.Dcm_PointOfSaleConfigurationService, _pointOfSaleConfigurationWebService?.Url, "DCM Point-Of-Sale Configuration Service");
            add(Services.Dcm_DeviceConfigurationService, _deviceConfigurationWebService?.Url, "DCM Device Configuration Service");
            add(Services.Dcm_DeviceProfileConfigurationService, _deviceProfileConfigurationWebService?.Url, "DCM Device Profile Configuration Service");

            var tasks = checks.Select(c => Task.Run(() => CheckWebService(c.Value, checkTimeout))).ToArray();
            Task.WaitAll(tasks);
            var available = true;
            for (var i = 0; i < tasks.Length; i++)
            {
                if (!tasks[i].Result)
                {
                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - '{checks[i].Key}' not available for device '{deviceId}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
                    available = false;
                }
            }
            return available;
        }

        /// <summary>
        /// Checks the services of the given service groups for the device (see <see cref="ServicesAvailable(Services, string, int?)"/>).
        /// </summary>
        public bool ServicesAvailable(ServiceCommon.Services serviceGroups, string deviceId, int? timeout = null)
        {
            Services services = 0;
            if ((serviceGroups & ServiceCommon.Services.Payment) != 0)
            {
                services |= Services.Dta_PaymentShiftService | Services.Dta_PaymentConfigurationService;
            }
            if ((serviceGroups & ServiceCommon.Services.Ticket) != 0)
            {
                services |= Services.Dta_SalesService | Services.Dta_InventoryService | Services.Dta_PermissionService | Services.Dta_ContactService;
            }
            if ((serviceGroups & ServiceCommon.Services.Reservation) != 0)
            {
                services |= Services.Dta_SalesService | Services.Dta_SalesMessageService;
            }
            if ((serviceGroups & ServiceCommon.Services.Technical) != 0)
            {
                services |= Services.Dcm_PointOfSaleConfigurationService | Services.Dcm_DeviceConfigurationService | Services.Dcm_DeviceProfileConfigurationService
                    | Services.Dta_SalesConfigurationService | Services.Dta_IndicatorService | Services.Dta_ExecutionStatusService;
            }
            return ServicesAvailable(services, deviceId, timeout);
        }

        #endregion

        #region Sales settings

        /// <summary>
        /// Depot production is allowed when the point of sale says so, else when its sales channel does.
        /// </summary>
        public bool AllowDepot
        {
            get
            {
                var config = CurrentPointOfSaleSalesConfig;
                if (config == null)
                {
                    return false;
                }
                return config.PointOfSale.AllowDepot ?? config.SalesChannel.AllowDepot ?? false;
            }
        }

        /// <summary>
        /// The price calculator of the orders: unless another is set, one over the loaded catalogs that asks
        /// the inventory service.
        /// </summary>
        public IOrderItemPriceCalculator OrderItemPriceCalculator
        {
            get
            {
                if (_orderItemPriceCalculator == null)
                {
                    _orderItemPriceCalculator = new OrderServices.OrderItemPriceCalculator(_defaultLanguage, _inventoryWebService, _config.SupportOfflineMode);
                }
                var calculator = _orderItemPriceCalculator as OrderServices.OrderItemPriceCalculator;
                if (calculator != null)
                {
                    foreach (var catalogContext in GetCatalogContexts)
                    {
                        calculator.AddCatalogContext(catalogContext.CatalogId, catalogContext);
                    }
                }
                return _orderItemPriceCalculator;
            }
            set { _orderItemPriceCalculator = value; }
        }

        #endregion

        #region Print masks and pictures

        /// <summary>
        /// Reads the print mask again from the back office and puts it into the loaded catalog holding it.
        /// </summary>
        public PrintMask ReloadPrintMask(Guid printMaskId)
        {
            Catalog catalog;
            lock (_catalogContexts)
            {
                catalog = _catalogContexts.Values.Select(c => c.Catalog).FirstOrDefault(c => c != null && c.GetPrintMask(printMaskId) != null);
            }
            var printMask = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ReloadPrintMask() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetPrintMask(printMaskId, catalog != null ? catalog.PrintMasks : new List<PrintMask>(), _defaultLanguage, _inventoryWebService));
            if (printMask != null && catalog != null)
            {
                catalog.UpdatePrintMask(printMask);
            }
            return printMask;
        }

        /// <summary>
        /// Downloads the customized picture into the customized pictures directory unless the file of its
        /// version is there already.
        /// </summary>
        /// <returns>True if a new picture was downloaded.</returns>
        public bool CheckAndUpdateCustomizedPicture(CustomizedPicture customizedPicture)
        {
            if (customizedPicture == null) { throw new ArgumentNullException("customizedPicture"); }
            var fileName = customizedPicture.CreateCachedContentFileName();
            var done = CheckAndUpdateContent(customizedPicture.ContentDownloadInfo, fileName, _config.CustomizedPicturesDirectory, "CheckAndUpdateCustomizedPicture");
            if (fileName != null && File.Exists(Path.Combine(ContentDirectory(_config.CustomizedPicturesDirectory), fileName)))
            {
                customizedPicture.CachedContentFileName = fileName;
            }
            return done;
        }

        /// <summary>
        /// Downloads the out of order image unless the file of its version is there already.
        /// </summary>
        /// <returns>True if a new image was downloaded.</returns>
        public bool CheckAndUpdateOutOfOrderImage(OutOfOrderImage outOfOrderImage)
        {
            if (outOfOrderImage == null) { throw new ArgumentNullException("outOfOrderImage"); }
            return CheckAndUpdateContent(outOfOrderImage.DownloadInfo, outOfOrderImage.CachedContentFileName, _config.CustomizedPicturesDirectory, "CheckAndUpdateOutOfOrderImage");
        }

        /// <summary>
        /// Downloads the prime card image of the profile and those of its partners unless the files of their
        /// versions are there already.
        /// </summary>
        /// <returns>True if at least one new image was downloaded.</returns>
        public bool CheckAndUpdatePrimeCardImages(PrimeCardServiceProfile primeCardProfile)
        {
            if (primeCardProfile == null) { throw new ArgumentNullException("primeCardProfile"); }
            var images = new List<PrimeCardImage>();
            if (primeCardProfile.PrimeCardImage != null)
            {
                images.Add(primeCardProfile.PrimeCardImage);
            }
            if (primeCardProfile.Elements != null)
            {
                images.AddRange(primeCardProfile.Elements.Where(e => e.PartnerPrimeCardImage != null).Select(e => e.PartnerPrimeCardImage));
            }
            var overallResult = false;
            foreach (var image in images)
            {
                if (CheckAndUpdateContent(image.DownloadInfo, image.CachedContentFileName, _config.CustomizedPicturesDirectory, "CheckAndUpdatePrimeCardImages"))
                {
                    overallResult = true;
                }
            }
            return overallResult;
        }

        private string ContentDirectory(string configuredDirectory)
        {
            return string.IsNullOrEmpty(configuredDirectory) ? OfflineCacheDirectory() : configuredDirectory;
        }

        private bool CheckAndUpdateContent(ContentDownloadInfo downloadInfo, string cachedContentFileName, string configuredDirectory, string operation)
        {
            if (downloadInfo == null || cachedContentFileName == null)
            {
                return false;
            }
            var directory = ContentDirectory(configuredDirectory);
            var fileName = Path.Combine(directory, cachedContentFileName);
            if (File.Exists(fileName))
            {
                return false;
            }
            Directory.CreateDirectory(directory);
            var done = GetRequestForContentData(downloadInfo, fileName, null, downloadInfo.LastUpdate);
            Trace.Write($"SalesServiceManager.{operation}() - FileName='{cachedContentFileName}' Updated='{done}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return done;
        }

        #endregion
    }
}
