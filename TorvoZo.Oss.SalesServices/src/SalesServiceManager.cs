/*
 * Checks whether backing web services answer, prices products with tax, sends receipt images and
 * contractor attributes to the sales service, caches category, permission and contact lookups, and
 * converts money between the main currency and foreign currencies. Sending goes through
 * PerformWebCallWithOfflineHandling: the online delegate calls the sales service, and the offline
 * delegate hands the data to a Handle… method that enqueues it in _offlineData, raises events and
 * persists the queue. Lookups fill shared dictionaries and skip the network while InOfflineMode is
 * set. Currency conversion reads _paymentSettings under _synchronizer and clears it on any failure
 * so that it is rebuilt on the next call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using TorvoZo.Common.Financial;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.ContactServices;
using TorvoZo.Oss.ContactServices.Proxy;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.DeviceConfigurationServices.Proxy;
using TorvoZo.Oss.DeviceProfileConfigurationServices;
using TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy;
using TorvoZo.Oss.ExecutionStatus;
using TorvoZo.Oss.ExecutionStatusServices;
using TorvoZo.Oss.ExecutionStatusServices.Proxy;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.IndicatorServices;
using TorvoZo.Oss.IndicatorServices.Proxy;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.InventoryServices.Proxy;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.OrderServices;
using TorvoZo.Oss.OrderServices.Proxy;
using AttributeKeyValue = TorvoZo.Oss.Orders.AttributeKeyValue;
using Order = TorvoZo.Oss.Orders.Order;
using OrderItem = TorvoZo.Oss.Orders.OrderItem;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentConfigurationServices;
using TorvoZo.Oss.PaymentConfigurationServices.Proxy;
using TorvoZo.Oss.PaymentShiftServices;
using TorvoZo.Oss.PaymentShiftServices.Proxy;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices;
using TorvoZo.Oss.PermissionServices.Proxy;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.PointOfSaleConfigurationServices;
using TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.SalesConfigurationServices;
using TorvoZo.Oss.SalesConfigurationServices.Proxy;
using TorvoZo.Oss.SalesMessageServices;
using TorvoZo.Oss.SalesMessageServices.Proxy;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.UserRoleRights;
using Inventory = TorvoZo.Oss.Inventory;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    using Category = Inventory.Category;
    using Product = Inventory.Product;
    using Catalog = Inventory.Catalog;
    using Price = TorvoZo.Oss.Common.Price;
    using Money = TorvoZo.Common.Financial.Money;
    using Currency = TorvoZo.Common.Financial.Currency;
    using Contact = TorvoZo.Oss.Contacts.Contact;
    using Rounding = TorvoZo.Oss.PaymentConfiguration.Rounding;

    public partial class SalesServiceManager : IDisposable, ISalesServiceManager
    {
        #region Methods

        /// <summary>
        /// Check all relevant services.  The <i>timeout</i> completely overlays the timeout from the configuration file.  
        /// </summary>
        /// <param name="timeout">Timeout in ms</param>
        [Obsolete("Use new method 'ServicesAvailable(Services, string, Nullable<int>)' for higher performance instead!")]
        public bool ServicesAvailable(Services services, int? timeout)
        {
            // An explicit timeout replaces the configured one entirely; for example, a null
            // timeout with a configured CheckWebserviceTimeout of 2000 gives a 2000 ms probe per
            // service.
            var checkTimeout = timeout ?? _config.CheckWebserviceTimeout;

            // A service is probed when its flag bit is set in the mask or when the whole mask
            // equals Services.All. Probes run in this fixed order and the method returns at the
            // first failure, so services later in the list are not probed once one is down.
            if ((services & Services.Dta_SalesService) == Services.Dta_SalesService || services == Services.All)
            {
                // CheckWebService appends "?wsdl" and converts every request error into false, so
                // no exception reaches this method from a probe.
                if (!CheckWebService(_salesWebService.Url, checkTimeout))
                {
                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Sales Service' not available", TraceLevel.Info, "SSM", "OSS");
                    return false;
                }
            }

            if ((services & Services.Dta_InventoryService) == Services.Dta_InventoryService || services == Services.All)
            {
                if (!CheckWebService(_inventoryWebService.Url, checkTimeout))
                {
                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Inventory Service' not available", TraceLevel.Info, "SSM", "OSS");
                    return false;
                }
            }

            if ((services & Services.Dta_PermissionService) == Services.Dta_PermissionService || services == Services.All)
            {
                if (!CheckWebService(_permissionWebService.Url, checkTimeout))
                {
                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Permission Service' not available", TraceLevel.Info, "SSM", "OSS");
                    return false;
                }
            }

            if ((services & Services.Dta_ContactService) == Services.Dta_ContactService || services == Services.All)
            {
                if (!CheckWebService(_contactWebService.Url, checkTimeout))
                {
                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Contact Service' not available", TraceLevel.Info, "SSM", "OSS");
                    return false;
                }
            }

            // From here on each proxy is optional: when it is null the block is skipped even if
            // its flag was requested, and that service is treated as available.
            if (_salesConfigurationWebService != null)
            {
                if ((services & Services.Dta_SalesConfigurationService) == Services.Dta_SalesConfigurationService || services == Services.All)
                {
                    if (!CheckWebService(_salesConfigurationWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Sales Configuration Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            if (_indicatorWebService != null)
            {
                if ((services & Services.Dta_IndicatorService) == Services.Dta_IndicatorService || services == Services.All)
                {
                    if (!CheckWebService(_indicatorWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Indicator Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            if (_executionStatusWebService != null)
            {
                if ((services & Services.Dta_ExecutionStatusService) == Services.Dta_ExecutionStatusService || services == Services.All)
                {
                    if (!CheckWebService(_executionStatusWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Execution Status Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            if (_paymentShiftWebService != null)
            {
                if ((services & Services.Dta_PaymentShiftService) == Services.Dta_PaymentShiftService || services == Services.All)
                {
                    if (!CheckWebService(_paymentShiftWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Payment Shift Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            if (_paymentConfigurationWebService != null)
            {
                if ((services & Services.Dta_PaymentConfigurationService) == Services.Dta_PaymentConfigurationService || services == Services.All)
                {
                    if (!CheckWebService(_paymentConfigurationWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Payment Configuration Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            if (_salesMessageWebService != null)
            {
                if ((services & Services.Dta_SalesMessageService) == Services.Dta_SalesMessageService || services == Services.All)
                {
                    if (!CheckWebService(_salesMessageWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DTA Sales Message Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            // The two remaining probes and this one test Dcm_ flags rather than Dta_ flags, but
            // they follow the same pattern of a null-proxy skip followed by a flag test.
            if (_pointOfSaleConfigurationWebService != null)
            {
                if ((services & Services.Dcm_PointOfSaleConfigurationService) == Services.Dcm_PointOfSaleConfigurationService || services == Services.All)
                {
                    if (!CheckWebService(_pointOfSaleConfigurationWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DCM Point-Of-Sale Configuration Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }            

            if (_deviceConfigurationWebService != null)
            {
                if ((services & Services.Dcm_DeviceConfigurationService) == Services.Dcm_DeviceConfigurationService || services == Services.All)
                {
                    if (!CheckWebService(_deviceConfigurationWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DCM Device Configuration Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            if (_deviceProfileConfigurationWebService != null)
            {
                if ((services & Services.Dcm_DeviceProfileConfigurationService) == Services.Dcm_DeviceProfileConfigurationService || services == Services.All)
                {
                    if (!CheckWebService(_deviceProfileConfigurationWebService.Url, checkTimeout))
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ServicesAvailable)}() failed - 'DCM Device Profile Configuration Service' not available", TraceLevel.Info, "SSM", "OSS");
                        return false;
                    }
                }
            }

            // Reached only when every requested service with a non-null proxy answered with HTTP
            // 200.
            return true;
        }

        /// <summary>
        /// Checks whether the specified web service is available.
        /// </summary>
        /// <param name="serviceUri">The URI to the web service.</param>
        /// <param name="timeout">Timeout in ms</param>
        /// <returns>A value indicating, whether the web service is available.</returns>
        internal bool CheckWebService(string serviceUri, int timeout)
        {
            // A null or an empty URI both raise ArgumentNullException. This is the only failure
            // that escapes as an exception; request failures are returned as false.
            if (string.IsNullOrEmpty(serviceUri))
            {
                throw new ArgumentNullException(nameof(serviceUri));
            }

            if (!serviceUri.EndsWith("?wsdl", StringComparison.OrdinalIgnoreCase))
            {
                serviceUri += "?wsdl";
            }

            // Starts as false, so every path through the catch block reports the service as
            // unavailable.
            var isWebServiceAvailable = false;
            try
            {
                // The request is an HTTP GET of the WSDL document. The timeout argument is applied
                // in milliseconds to the whole request.
                var webRequest = (HttpWebRequest)WebRequest.Create(serviceUri);
                //set the timeout lower because of the urgency of this method
                webRequest.Timeout = timeout;
                //do not call expect 100 continue.  Makes the connection checks much faster but more traffic intensive
                webRequest.ServicePoint.Expect100Continue = false;
                // For error status codes (4xx and 5xx), GetResponse throws a WebException rather
                // than returning, so those cases end in the catch block. The using block disposes
                // the response and frees the connection.
                using (var webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    // Only status 200 counts as available. Any other status that GetResponse
                    // returns without throwing yields false.
                    isWebServiceAvailable = webResponse.StatusCode == HttpStatusCode.OK;

                }
            }
            catch (Exception ex)
            {
                // Failures are traced at Warning level with the final URI and then swallowed;
                // callers see only the false result.
                Trace.Write($"{nameof(SalesServiceManager)}.{nameof(CheckWebService)}() failed - Error when checking web service '{serviceUri}' - '{ex.Message}'", TraceLevel.Warning, "SSM", "OSS");
            }

            return isWebServiceAvailable;
        }

        /// <param name="countryCode">(optional) Customer's CountryCode, e.g. for evaluating certain tax exceptions.</param>
        public Price DetermineProductPriceAndTaxes(Product product, Money productPrice, bool netPrice, Date date, CountryCode? countryCode, bool useServer = false)
        {
            // The null check runs before the entry trace, which reads product.Id.
            if (product == null)
            {
                throw new ArgumentNullException(nameof(product));
            }

            // A missing country code is traced as "-".
            Trace.Write($"{nameof(SalesServiceManager)}.{nameof(DetermineProductPriceAndTaxes)}() entered - ProductId='{product.Id}' ProductPrice='{productPrice.AmountString}' NetPrice='{netPrice}' Date='{date}' CountryCode='{countryCode?.ToString() ?? "-"}' UseServer='{useServer}'", TraceLevel.Verbose, "SSM", "OSS");

            //decide between using the service and a local calculation
            if (useServer)
            {
                // The server path hands the inventory service the product, the amount, the
                // net/gross flag, the date and the country code. It passes an empty preparation
                // action and, unlike the sending methods, no offline delegate. The local catalog
                // is not consulted on this path.
                return PerformServiceCallWithOnlineHandlingOnly(
                    $"{nameof(SalesServiceManager)}.{nameof(DetermineProductPriceAndTaxes)}() failed",
                    () => { },
                    () =>
                    {
                        //get price from server
                        var price = InventoryServices.Inventory.CalculateTaxedProductPrice(product, productPrice, netPrice, date, countryCode, _inventoryWebService);

                        // This trace runs inside the delegate, so it is written only after the
                        // inventory call has returned a price.
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(DetermineProductPriceAndTaxes)}() finished - Price ='{price}'", TraceLevel.Verbose, "SSM", "OSS");

                        return price;
                    }
                );
            }

            // Price.Zero is only a placeholder; both branches below overwrite it.
            var result = Price.Zero;

            //get the tax model for later usage
            var catalog = GetCatalogForProduct(product.Id);
            // Local calculation needs a cached catalog that contains the product; without one the
            // method throws InvalidOperationException and does not fall back to the server.
            if (catalog == null)
            {
                throw new InvalidOperationException($"{nameof(SalesServiceManager)}.{nameof(DetermineProductPriceAndTaxes)}: No catalog found for product '{product.Id}'");
            }

            // The tax model comes from the catalog's copy of the product, looked up by id, not
            // from the product instance passed in.
            var taxModel = catalog.GetProduct(product.Id).TaxModel;

            //calculate the price with tax
            if (netPrice)
            {
                // With netPrice set, productPrice is treated as the net amount and tax is added on
                // top. Otherwise it is treated as the gross amount and the tax is taken out of it.
                // Both calculations use the date's DateTime and the optional country code.
                result = Inventory.TaxCalculator.GetPriceFromNetAmountForNetPrices(productPrice, taxModel, date.DateTime, countryCode);
            }
            else
            {
                result = Inventory.TaxCalculator.GetPriceFromGrossAmountForGrossPrices(productPrice, taxModel, date.DateTime, countryCode);
            }

            Trace.Write($"{nameof(SalesServiceManager)}.{nameof(DetermineProductPriceAndTaxes)}() finished - Price ='{result}'", TraceLevel.Verbose, "SSM", "OSS");

            // The Price returned here comes from the local TaxCalculator, whereas the server path
            // returns whatever the inventory service computed.
            return result;
        }

        public void SaveReceiptImageToOrder(Guid orderId, byte[] receiptImageData)
        {
            // An empty order id is rejected as out of range; a null image array is rejected as
            // null. An empty byte array passes both checks.
            if (orderId.Equals(Guid.Empty))
            {
                throw new ArgumentOutOfRangeException(nameof(orderId));
            }
            if (receiptImageData == null)
            {
                throw new ArgumentNullException(nameof(receiptImageData));
            }
            
            // Only the order id is traced, not the image bytes.
            Trace.Write($"{nameof(SalesServiceManager)}.{nameof(SaveReceiptImageToOrder)}() entered - OrderId='{orderId}'", TraceLevel.Verbose, "SSM", "OSS");

            //perform the web service call
            PerformWebCallWithOfflineHandling<object>(
                Services.Dta_SalesService,
                $"{nameof(SalesServiceManager)}.{nameof(SaveReceiptImageToOrder)}() failed",
                () => { },
                //online
                () =>
                {
                    // The type argument object exists only because the helper expects a result;
                    // the online delegate returns null after the sales service call.
                    OrderService.SaveReceiptImageToOrder(_salesWebService, orderId, receiptImageData);

                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(SaveReceiptImageToOrder)}() finished", TraceLevel.Verbose, "SSM", "OSS");

                    // The null return means only "done"; the caller ignores the result.
                    return null;
                },    
                //offline or exception
                offlineErrorReason =>
                {
                    // Invoked by the helper when the call cannot be made online, with an optional
                    // reason that is stored on the queued entry.
                    HandleOfflineSaveReceiptImageToOrder(orderId, receiptImageData, offlineErrorReason);
                    // This Info trace is written after the entry has been queued and saved to
                    // file.
                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(SaveReceiptImageToOrder)}() - receipt image queued in Offline mode - OrderId='{orderId}'", TraceLevel.Info, "SSM", "OSS");
                    return null;
                }
            );
        }

        /// <summary>
        /// The reason parameter defaults to null so that the handler can also be called without
        /// one. In that case the entry keeps whatever default OfflineErrorReason it was constructed
        /// with.
        /// </summary>
        private void HandleOfflineSaveReceiptImageToOrder(Guid orderId, byte[] receiptImageData, OfflineErrorReason? offlineErrorReason = null)
        {
            // The entry captures the order id and the image bytes, so the upload can be repeated
            // later from the offline queue.
            var offlineDataEntry = new SaveReceiptImageOfflineDataEntry(orderId, receiptImageData);
            if (offlineErrorReason != null)
            {
                offlineDataEntry.OfflineErrorReason = offlineErrorReason.Value;
            }

            // OfflineModeChanged (with true and the current queue count) is raised only when
            // EnqueueOfflineDataEntry returns true. OfflineDataAdded is raised after every
            // enqueue.
            if (_offlineData.EnqueueOfflineDataEntry(offlineDataEntry))
            {
                // The count passed here is read after the enqueue, so it already includes the new
                // entry.
                OnOfflineModeChanged(new OfflineModeChangedEventArgs(true, _offlineData.OfflineDataQueueEntryCount));
            }

            //raise an event notifying, that (more) data has been added for OfflineMode
            OnOfflineDataAdded(new OfflineDataAddedEventArgs(new OfflineDataAddedEntry(_offlineData.OfflineDataQueueEntryCount, offlineDataEntry.GetType())));

            //save the offline data to a file
            SaveOfflineData(_offlineData);
        }

        /// <summary>
        /// Sends multiple attributes to the specified OSS contractor.
        /// </summary>
        public void SendAttributesToContractor(Guid contractorId, List<AttributeKeyValue> attributeKeyValues, string entityName = null, string entityId = null)
        {
            #region Verify

            // The contractor id must not be empty, and the list must be non-null and hold at least
            // one pair. The entity name and id are optional.
            if (contractorId.Equals(Guid.Empty))
            {
                throw new ArgumentOutOfRangeException(nameof(contractorId));
            }
            if (attributeKeyValues == null)
            {
                throw new ArgumentNullException(nameof(attributeKeyValues));
            }
            if (attributeKeyValues.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(attributeKeyValues), $"At least one attribute key value must be defined!");
            }

            #endregion Verify

            // Builds the entry trace. For example, the pairs (a,1) and (b,2) give
            // "AttributeKeyValues=[(Key='a' Value='1') (Key='b' Value='2') ]", because each pair
            // adds a trailing space.
            var msg = new StringBuilder($"{nameof(SalesServiceManager)}.{nameof(SendAttributesToContractor)}() entered - ContractorId='{contractorId}' AttributeKeyValues=[");
            foreach (var keyValue in attributeKeyValues)
            {
                msg.Append($"(Key='{keyValue.Key}' Value='{keyValue.Value}') ");
            }
            msg.Append("]");
            // The entity name and id are appended only when non-empty, so absent values leave no
            // trace field.
            if (!string.IsNullOrEmpty(entityName))
            {
                msg.Append($" EntityName='{entityName}'");
            }
            if (!string.IsNullOrEmpty(entityId))
            {
                msg.Append($" EntityId='{entityId}'");
            }

            // This one Verbose trace is written before the send, whether the send later succeeds
            // or is queued.
            Trace.Write(msg.ToString(), TraceLevel.Verbose, "SSM", "OSS");

            //perform the web service call
            PerformWebCallWithOfflineHandling<object>(
                Services.Dta_SalesService,
                $"{nameof(SalesServiceManager)}.{nameof(SendAttributesToContractor)}() failed",
                () => { },
                //online
                () =>
                {
                    // The entity name and id are passed on exactly as given, including null.
                    OrderService.SendAttributesToContractor(_salesWebService, contractorId, attributeKeyValues, entityName, entityId);
                    return null;
                },    
                //offline or exception
                offlineErrorReason =>
                {
                    // The offline handler receives the same arguments as the online call, so a
                    // later replay can send an identical request.
                    HandleOfflineSendAttributesToContractor(contractorId, attributeKeyValues, entityName, entityId, offlineErrorReason);
                    // This trace is written only after the handler has queued the entry and
                    // written it to file.
                    Trace.Write($"{nameof(SalesServiceManager)}.{nameof(SendAttributesToContractor)}() - data queued in Offline mode'", TraceLevel.Info, "SSM", "OSS");
                    return null;
                }
            );
        }

        /// <summary>
        /// Follows the same sequence as the receipt handler: build the entry, set the reason when
        /// one is given, enqueue, raise OfflineModeChanged if the enqueue returned true, raise
        /// OfflineDataAdded, then save the queue.
        /// </summary>
        private void HandleOfflineSendAttributesToContractor(Guid contractorId, List<AttributeKeyValue> attributeKeyValues, string entityName = null, string entityId = null, OfflineErrorReason? offlineErrorReason = null)
        {
            var offlineDataEntry = new SendAttributesToContractorOfflineDataEntry(contractorId, attributeKeyValues, entityName, entityId);
            if (offlineErrorReason != null)
            {
                offlineDataEntry.OfflineErrorReason = offlineErrorReason.Value;
            }

            // The OfflineModeChanged event depends on the enqueue result, so it can be skipped
            // while the entry is still added and saved.
            if (_offlineData.EnqueueOfflineDataEntry(offlineDataEntry))
            {
                OnOfflineModeChanged(new OfflineModeChangedEventArgs(true, _offlineData.OfflineDataQueueEntryCount));
            }

            //raise an event notifying, that (more) data has been added for OfflineMode
            OnOfflineDataAdded(new OfflineDataAddedEventArgs(new OfflineDataAddedEntry(_offlineData.OfflineDataQueueEntryCount, offlineDataEntry.GetType())));

            //save the offline data to a file
            SaveOfflineData(_offlineData);
        }

        /// <summary>
        /// Retrieve the product category from the OSS or from local storage.
        /// </summary>
        /// <param name="productCategoryId"></param>
        /// <returns>A product category instance or NULL (if the product feature does not occur).</returns>
        internal Category RetrieveProductCategory(Guid productCategoryId)
        {
            // An empty id returns null at once, with no cache lookup and no service call.
            Category productCategory = null;

            if (productCategoryId != Guid.Empty)
            {
                // TryGetValue leaves productCategory null on a miss, which drives the fetch
                // decision below.
                _productCategoryDictionary.TryGetValue(productCategoryId, out productCategory);

                // In offline mode a cache miss simply returns null; only online misses reach the
                // inventory service.
                if (productCategory == null && !InOfflineMode)
                {
                    try
                    {
                        // Fetches in _defaultLanguage and keeps the first tuple element; a null
                        // tuple yields a null category, and that null is cached as well.
                        productCategory = InventoryServices.Inventory.GetProductCategory(productCategoryId, _defaultLanguage, _inventoryWebService)?.Item1;
                        // Dictionary.Add throws when the key already exists. Like a service error,
                        // that exception is only traced by the catch, and the fetched value is
                        // still returned.
                        _productCategoryDictionary.Add(productCategoryId, productCategory);
                    }
                    catch (Exception ex)
                    {
                        // Service errors are swallowed here, so callers must handle a null
                        // category.
                        Trace.WriteException($"{nameof(SalesServiceManager)}.{nameof(RetrieveProductCategory)}() error!", ex, "SSM", "OSS");
                    }
                }
            }

            return productCategory;
        }

        /// <summary>
        /// Retrieve the consumer category from the OSS or from local storage.
        /// </summary>
        /// <param name="consumerCategoryId"></param>
        /// <returns>A consumer category instance or NULL (if the product feature does not occur).</returns>
        internal Category RetrieveConsumerCategory(Guid consumerCategoryId)
        {
            // Same cache-then-service flow as RetrieveProductCategory, but backed by
            // _consumerCategoryDictionary.
            Category consumerCategory = null;

            if (consumerCategoryId != Guid.Empty)
            {
                _consumerCategoryDictionary.TryGetValue(consumerCategoryId, out consumerCategory);

                // A consumer category is fetched only on a cache miss while online.
                if (consumerCategory == null && !InOfflineMode)
                {
                    try
                    {
                        // GetConsumerCategory also takes _defaultLanguage, so the cached entry is
                        // in that language whatever the caller needs.
                        consumerCategory = InventoryServices.Inventory.GetConsumerCategory(consumerCategoryId, _defaultLanguage, _inventoryWebService)?.Item1;
                        _consumerCategoryDictionary.Add(consumerCategoryId, consumerCategory);
                    }
                    catch (Exception ex)
                    {
                        // The error is traced but not rethrown, so a failed fetch returns null.
                        Trace.WriteException($"{nameof(SalesServiceManager)}.{nameof(RetrieveConsumerCategory)}() error!", ex, "SSM", "OSS");
                    }
                }
            }

            return consumerCategory;
        }

        /// <summary>
        /// Retrieve the validity category from the OSS or from local storage.
        /// </summary>
        /// <param name="validityCategoryId"></param>
        /// <returns>A validity category instance or NULL (if the product feature does not occur).</returns>
        internal Category RetrieveValidityCategory(Guid validityCategoryId)
        {
            // Validity categories follow the same rules: an empty id gives null, a cache hit is
            // returned directly, and an online miss is fetched.
            Category validityCategory = null;

            if (validityCategoryId != Guid.Empty)
            {
                _validityCategoryDictionary.TryGetValue(validityCategoryId, out validityCategory);

                if (validityCategory == null && !InOfflineMode)
                {
                    try
                    {
                        // The fetched value is cached under its id, so later calls for the same id
                        // skip the inventory service.
                        validityCategory = InventoryServices.Inventory.GetValidityCategory(validityCategoryId, _defaultLanguage, _inventoryWebService)?.Item1;
                        _validityCategoryDictionary.Add(validityCategoryId, validityCategory);
                    }
                    catch (Exception ex)
                    {
                        // The exception is traced and the method continues to return whatever
                        // validityCategory holds.
                        Trace.WriteException($"{nameof(SalesServiceManager)}.{nameof(RetrieveValidityCategory)}() error!", ex, "SSM", "OSS");
                    }
                }
            }

            return validityCategory;
        }

        /// <summary>
        /// Retrieve the price category from the OSS or from local storage.
        /// </summary>
        /// <param name="priceCategoryId"></param>
        /// <returns>A price category instance or NULL (if the product feature does not occur).</returns>
        internal Category RetrievePriceCategory(Guid priceCategoryId)
        {
            // Price categories use the same lookup scheme with their own dictionary, so ids never
            // collide across category kinds.
            Category priceCategory = null;

            if (priceCategoryId != Guid.Empty)
            {
                _priceCategoryDictionary.TryGetValue(priceCategoryId, out priceCategory);

                if (priceCategory == null && !InOfflineMode)
                {
                    try
                    {
                        // The inventory service is asked in _defaultLanguage and only Item1 of its
                        // result is kept.
                        priceCategory = InventoryServices.Inventory.GetPriceCategory(priceCategoryId, _defaultLanguage, _inventoryWebService)?.Item1;
                        _priceCategoryDictionary.Add(priceCategoryId, priceCategory);
                    }
                    catch (Exception ex)
                    {
                        // Failures leave the category null, or leave the fetched value if only the
                        // cache insert failed.
                        Trace.WriteException($"{nameof(SalesServiceManager)}.{nameof(RetrievePriceCategory)}() error!", ex, "SSM", "OSS");
                    }
                }
            }

            return priceCategory;
        }

        /// <summary>
        /// Retrieve the permission (incl. categories) from the OSS or from local storage.
        /// </summary>
        /// <param name="permissionSerialNumber">The serial number of the permission.</param>
        internal PermissionData RetrievePermission(string permissionSerialNumber)
        {
            // Keyed by the serial number string. A null or empty serial returns null without any
            // lookup.
            PermissionData permission = null;

            if (!string.IsNullOrEmpty(permissionSerialNumber))
            {
                _permissionDataDictionary.TryGetValue(permissionSerialNumber, out permission);

                if (permission == null && !InOfflineMode)
                {
                    try
                    {
                        // The serial number is wrapped in search criteria and passed to
                        // GetPermission; the result, null included, is cached under the serial.
                        var searchCriteria = new GetPermissionSearchCriteria(permissionSerialNumber);
                        permission = GetPermission(searchCriteria);
                        _permissionDataDictionary.Add(permissionSerialNumber, permission);
                    }
                    catch (Exception ex)
                    {
                        // A lookup failure is traced and the method returns null, or returns the
                        // fetched value if only the cache insert failed.
                        Trace.WriteException($"{nameof(SalesServiceManager)}.{nameof(RetrievePermission)}() error!", ex, "SSM", "OSS");
                    }
                }
            }

            return permission;
        }

        /// <summary>
        /// Retrieve the contact from the OSS or from local storage.
        /// </summary>
        internal Contact RetrieveContact(Guid contactId1, Guid contactId2)
        {
            // The contact proxy is required even when the contact might be served from the buffer,
            // so this check comes before the id checks.
            if (_contactWebService == null)
            {
                throw new InvalidOperationException("Contact WebService must be defined.");
            }

            // The first non-empty id wins. For example, with contactId1 empty and contactId2 = X,
            // X is used; with both empty, the result is null.
            var contactId = contactId1;
            if (contactId == Guid.Empty)
            {
                contactId = contactId2;
                if (contactId == Guid.Empty)
                {
                    return null;
                }
            }

            //try to retrieve the contact from buffer
            var contact = GetBufferedContact(contactId);
            
            //if the contact is not buffered, try to retrieve it from the OSS; unless we are in OfflineMode
            if (contact == null && !InOfflineMode)
            {
                try
                {
                    // The contact is fetched from the OSS on a buffer miss while online. This
                    // method does not add the fetched contact to the buffer.
                    contact = ContactService.GetContact(_contactWebService, contactId);
                }
                catch (Exception ex)
                {
                    // Errors are only traced, so the caller receives null on failure.
                    Trace.WriteException($"{nameof(SalesServiceManager)}.{nameof(RetrieveContact)}() error!", ex, "SSM", "OSS");
                }
            }

            return contact;
        }

        /// <summary>
        /// Retrieve the contact's photo from the OSS or from local storage.
        /// </summary>
        internal Photo RetrieveContactImage(Guid contactId1, Guid contactId2)
        {
            // As in RetrieveContact, a missing contact proxy is an error before any id is
            // examined.
            if (_contactWebService == null)
            {
                throw new InvalidOperationException("Contact WebService must be defined.");
            }

            // Uses the same id preference: the first id unless it is empty, then the second, and
            // null if both are empty.
            var contactId = contactId1;
            if (contactId == Guid.Empty)
            {
                contactId = contactId2;
                if (contactId == Guid.Empty)
                {
                    return null;
                }
            }
            // The buffer is checked first; the service is asked only on a miss while online.
            var photo = GetBufferedContactImage(contactId);
            if (photo == null && !InOfflineMode)
            {
                //try to retrieve the image from the OSS; unless we are in OfflineMode
                try
                {
                    photo = ContactService.GetContactImage(_contactWebService, contactId);
                }
                catch (Exception ex)
                {
                    Trace.WriteException($"{nameof(SalesServiceManager)}.{nameof(RetrieveContact)}() error!", ex, "SSM", "OSS");
                }
            }

            return photo;
        }

        /// <summary>
        /// Returns the first item in enumeration order without indexing. A null order or an order
        /// with no items gives null.
        /// </summary>
        private static OrderItem GetFirstOrderItem(Order order)
        {
            if (order != null)
            {
                foreach (var orderItem in order.OrderItems)
                {
                    return orderItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Update the CorrelationId in all web service proxies which need: authentication and authorization.
        /// </summary>
        private void UpdateCorrelationIdForServiceAuthentication()
        {
            // These four proxies are updated unconditionally. The payment proxies below are
            // optional and are updated only when present, so that every authenticated call carries
            // the current _correlationId.
            _inventoryWebService.AuthenticationHeader.CorrelationId = _correlationId;
            _permissionWebService.AuthenticationHeader.CorrelationId = _correlationId;
            _salesWebService.AuthenticationHeader.CorrelationId = _correlationId;
            _contactWebService.AuthenticationHeader.CorrelationId = _correlationId;

            if (_paymentShiftWebService != null)
            {
                _paymentShiftWebService.AuthenticationHeader.CorrelationId = _correlationId;
            }

            if (_paymentConfigurationWebService != null)
            {
                _paymentConfigurationWebService.AuthenticationHeader.CorrelationId = _correlationId;
            }
        }

        public MoneyRounded ConvertPriceToForeignCurrency(Money price, Currency foreignCurrency)
        {
            if (foreignCurrency == null)
            {
                throw new ArgumentNullException(nameof(foreignCurrency));
            }

            //tracing
            Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ConvertPriceToForeignCurrency)}() entered - Price='{price}', CurrencyCode='{foreignCurrency.ISOTextCode}'", TraceLevel.Verbose, "SSM", "OSS");

            //init the result with default object
            MoneyRounded result = null;

            // The lock serializes reads of _paymentSettings with the reset in the catch, so two
            // conversions never see a half-cleared settings field.
            lock (_synchronizer)
            {
                try
                {
                    // Runs before any use of _paymentSettings. Because the catch below sets that
                    // field to null, the next conversion depends on this call to supply settings
                    // again.
                    VerifyCreatePaymentSettings();

                    //price must be in main currency
                    if (_paymentSettings.MainCurrencyCode != price.Currency.ISOTextCode)
                    {
                        // The currencies are compared by ISO text code. For example, with main
                        // currency "EUR" and a price in "CHF", this throws, and the catch then
                        // also clears the payment settings.
                        throw new ArgumentOutOfRangeException(nameof(price), "Price must be in main currency.");
                    }

                    //the exchange rate must exist 
                    var exchangeRate = _paymentSettings.GetExchangeRate(foreignCurrency.ISOTextCode);
                    // The rate is looked up by the target currency's ISO code; a missing rate is
                    // reported against the foreignCurrency argument.
                    if (exchangeRate == null)
                    {
                        throw new ArgumentOutOfRangeException(nameof(foreignCurrency), $"No exchange rate defined for foreign currency '{foreignCurrency.ISOTextCode}'");
                    }

                    //convert
                    var convertedPrice = ConvertToForeignCurrency(price, exchangeRate);

                    //get the currency rounding setting
                    var currencyRounding = exchangeRate.CurrencyRounding;
                    // Rounding uses the rate's own CurrencyRounding. When that is missing, a
                    // warning is traced and a Rounding of zero with the default rule is used,
                    // which the trace describes as no rounding.
                    if (currencyRounding == null)
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ConvertPriceToForeignCurrency)}() - No definition for 'currency rounding' within exchange rate, no rounding performed!", TraceLevel.Warning, "SSM", "OSS");
                        // The fallback is created locally for this call only and is not stored on
                        // the exchange rate.
                        currencyRounding = new Rounding(decimal.Zero, default(RoundingRule));
                    }

                    //round
                    result = MoneyRounding.Round(convertedPrice, currencyRounding);
                }
                catch (Exception ex)
                {
                    //invoke a complete reload of payment settings by setting the instance to NULL
                    _paymentSettings = null;

                    var errorMessage = $"{nameof(SalesServiceManager)}.{nameof(ConvertPriceToForeignCurrency)}() failed";
                    // Any failure, including the argument checks thrown inside the try block, is
                    // passed to AnalyzeException and WrapAndTraceException. A non-null wrapped
                    // exception replaces the original.
                    var convertedException = WrapAndTraceException(ex, AnalyzeException(ex), errorMessage);
                    if (convertedException != null)
                    {
                        throw convertedException;
                    }

                    // With no wrapped exception the original is rethrown with "throw;", which
                    // keeps its stack trace.
                    throw;
                }
            }

            //trace result data
            var traceMsg = new StringBuilder($"{nameof(SalesServiceManager)}.{nameof(ConvertPriceToForeignCurrency)}() finished - ");
            // The finished trace always runs on success. The converted amount and the rounding
            // difference are added only when a result exists.
            if (result != null)
            {
                traceMsg.Append("ConvertedMoney='");
                traceMsg.Append(result.Rounded.ToString());
                traceMsg.Append("' RoundingDifference='");
                traceMsg.Append(result.RoundingDifference.ToString());
                traceMsg.Append("'");

            }
            traceMsg.Append(".");

            Trace.Write(traceMsg.ToString(), TraceLevel.Verbose, "SSM", "OSS");

            return result;
        }

        /// <summary>
        /// Converts a foreign amount into the main currency. This is the reverse of
        /// ConvertPriceToForeignCurrency, with the same lock, settings reset and exception
        /// wrapping.
        /// </summary>
        public MoneyRounded ConvertToMainCurrency(Money foreignPrice)
        {
            //the foreign amount must know its currency
            if (foreignPrice.Currency == null)
            {
                // A foreign amount without a currency is rejected before tracing, because the rate
                // lookup needs its ISO code.
                throw new ArgumentOutOfRangeException(nameof(foreignPrice), "No currency defined.");
            }

            //tracing
            Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ConvertToMainCurrency)}() entered - ForeignMoney='{foreignPrice}'", TraceLevel.Verbose, "SSM", "OSS");

            //init the result with default object
            MoneyRounded result = null;

            lock (_synchronizer)
            {
                try
                {
                    // Ensures payment settings exist before the main-currency comparison and the
                    // rate lookup below.
                    VerifyCreatePaymentSettings();

                    //the foreign amount cannot be in main currency
                    if (_paymentSettings.MainCurrencyCode == foreignPrice.Currency.ISOTextCode)
                    {
                        // For example, with main currency "EUR", an amount in "EUR" is rejected
                        // here, since there is nothing to convert.
                        throw new ArgumentOutOfRangeException(nameof(foreignPrice), "Foreign price must not be in main currency.");
                    }

                    //the exchange rate must exist 
                    var exchangeRate = _paymentSettings.GetExchangeRate(foreignPrice.Currency.ISOTextCode);
                    // The rate for the amount's own currency is required; its absence is reported
                    // against foreignPrice.
                    if (exchangeRate == null)
                    {
                        throw new ArgumentOutOfRangeException(nameof(foreignPrice), $"No exchange rate defined for foreign currency '{foreignPrice.Currency.ISOTextCode}'");
                    }

                    //convert
                    var convertedPrice = ConvertToMainCurrency(foreignPrice, exchangeRate);

                    //get the payment rounding setting
                    var paymentRounding = _paymentSettings.PaymentRounding;
                    // Unlike the foreign direction, this uses the global PaymentRounding rather
                    // than the rate's CurrencyRounding. A missing setting falls back to zero with
                    // the default rule, after a warning trace.
                    if (paymentRounding == null)
                    {
                        Trace.Write($"{nameof(SalesServiceManager)}.{nameof(ConvertToMainCurrency)}() - No definition for 'payment rounding', no rounding performed!", TraceLevel.Warning, "SSM", "OSS");
                        paymentRounding = new Rounding(decimal.Zero, default(RoundingRule));
                    }

                    //round
                    result = MoneyRounding.Round(convertedPrice, paymentRounding);
                }
                catch (Exception ex)
                {
                    //invoke a complete reload of payment settings by setting the instance to NULL
                    _paymentSettings = null;

                    var errorMessage = $"{nameof(SalesServiceManager)}.{nameof(ConvertToMainCurrency)}() failed";
                    // The exception is wrapped and traced in the same way as in
                    // ConvertPriceToForeignCurrency.
                    var convertedException = WrapAndTraceException(ex, AnalyzeException(ex), errorMessage);
                    if (convertedException != null)
                    {
                        throw convertedException;
                    }

                    throw;
                }
            }

            //trace result data
            var traceMsg = new StringBuilder($"{nameof(SalesServiceManager)}.{nameof(ConvertToMainCurrency)}() finished - ");
            // The converted amount and the rounding difference are traced only when rounding
            // produced a result.
            if (result != null)
            {
                traceMsg.Append("ConvertedMoney='");
                traceMsg.Append(result.Rounded.ToString());
                traceMsg.Append("' RoundingDifference='");
                traceMsg.Append(result.RoundingDifference.ToString());
                traceMsg.Append("'");

            }

            Trace.Write(traceMsg.ToString(), TraceLevel.Verbose, "SSM", "OSS");

            // The caller receives both the rounded amount and its rounding difference in one
            // MoneyRounded object.
            return result;
        }

        #endregion
    }
}
