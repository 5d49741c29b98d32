/*
 * Serves products and other inventory data through the InventoryFacade over _inventoryWebService,
 * mostly in _defaultLanguage. Product reads first consult the catalogs already loaded in
 * _catalogContexts. This map is keyed by catalog id and guarded by locking on the map itself. Only
 * a miss leads to GetCatalogForProduct and a server read. Every server read is deferred through
 * PerformServiceCallWithOnlineHandlingOnly with its own failure message and
 * UpdateCorrelationIdForServiceAuthentication.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using InventoryFacade = TorvoZo.Oss.InventoryServices.Inventory;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Products, print masks, ticket media and contractor look-ups through the inventory service, online
    /// only (nothing of it is queued).
    /// </summary>
    public partial class SalesServiceManager
    {
        public IEnumerable<CatalogContext> GetCatalogContexts
        {
            get
            {
                // The lock is taken on the map itself, the same object ReloadProduct locks for its
                // lookup.
                lock (_catalogContexts)
                {
                    // ToList copies the values while the lock is held. Callers therefore enumerate
                    // a snapshot that later additions or removals do not affect, and they do not
                    // hold the lock while doing so.
                    return _catalogContexts.Values.ToList();
                }
            }
        }

        /// <summary>
        /// The product as the loaded catalog holding it has it; else read from the server in the catalog
        /// holding it (loaded now).
        /// </summary>
        public Product GetProduct(Guid productId)
        {
            // A hit in a loaded catalog serves the product from memory, with no service call at
            // all.
            var catalogContext = FindLoadedCatalogContextForProduct(productId);
            if (catalogContext != null)
            {
                return catalogContext.Catalog.GetProduct(productId);
            }
            // GetCatalogForProduct runs before and outside the wrapped call. Only the product read
            // below is passed to PerformServiceCallWithOnlineHandlingOnly with this method's
            // failure message.
            var catalog = GetCatalogForProduct(productId);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetProduct() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetProduct(productId, catalog, _defaultLanguage, false, null, _inventoryWebService));
        }

        /// <summary>
        /// Reads the product again from the server, in the given loaded catalog or else in the catalog
        /// holding it.
        /// </summary>
        public Product ReloadProduct(Guid productId, Guid? catalogId = null, bool includeLocalizedNames = false)
        {
            Catalog catalog = null;
            // A catalog id that is not loaded is not treated as an error. The lookup simply leaves
            // catalog null, and the code falls back to the catalog holding the product.
            if (catalogId.HasValue)
            {
                // The lock covers only the dictionary lookup. GetCatalogForProduct and the service
                // call below run without it.
                lock (_catalogContexts)
                {
                    CatalogContext catalogContext;
                    if (_catalogContexts.TryGetValue(catalogId.Value, out catalogContext))
                    {
                        catalog = catalogContext.Catalog;
                    }
                }
            }
            if (catalog == null)
            {
                catalog = GetCatalogForProduct(productId);
            }
            // Unlike GetProduct, this always goes to the server, even when the product already
            // sits in a loaded catalog.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ReloadProduct() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetProduct(productId, catalog, _defaultLanguage, includeLocalizedNames, null, _inventoryWebService));
        }

        public ProductDescriptor GetProductDescriptor(Guid productId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetProductDescriptor() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetProductDescriptor(productId, _defaultLanguage, _inventoryWebService));
        }

        public ValidityCategory GetValidityCategoryDetails(Guid validityCategoryId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetValidityCategoryDetails() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetValidityCategoryDetails(validityCategoryId, _defaultLanguage, _inventoryWebService));
        }

        public ContractorSystemOnlineStatus GetContractorSystemOnlineStatus(Contractor contractor)
        {
            // The contractor is required because only contractor.Id is sent. The same holds for
            // GetIdentificationTypes below.
            if (contractor == null) { throw new ArgumentNullException("contractor"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContractorSystemOnlineStatus() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetContractorSystemOnlineStatus(contractor.Id, _inventoryWebService));
        }

        public IdentificationTypeCollection GetIdentificationTypes(Contractor contractor)
        {
            if (contractor == null) { throw new ArgumentNullException("contractor"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetIdentificationTypes() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetIdentificationTypes(contractor.Id, _defaultLanguage, _inventoryWebService));
        }

        public List<PrintMask> GetPrintMasks(Guid catalogId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPrintMasks() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetPrintMasks(catalogId, _defaultLanguage, _inventoryWebService));
        }

        public TicketMedia GetTicketMedia(Guid ticketMediaId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTicketMedia() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetTicketMedia(ticketMediaId, _defaultLanguage, _inventoryWebService));
        }

        /// <summary>
        /// No language is passed, so these assignments are read without _defaultLanguage, unlike
        /// print masks and ticket media.
        /// </summary>
        public List<TicketMediaProductAssignment> GetTicketMediaProductAssignments(Guid catalogId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTicketMediaProductAssignments() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetTicketMediaProductAssignments(catalogId, _inventoryWebService));
        }

        public List<ETicketDefinitionFieldType> GetTicketDefinitionMandatoryData(Guid catalogId, string ticketDefinitionName)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTicketDefinitionMandatoryData() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetTicketDefinitionMandatoryData(catalogId, ticketDefinitionName, _inventoryWebService));
        }

        public ETicketRequiredKeys GetRequiredETicketKeys(Guid productId, Guid? consumerCategoryId, Guid? priceCategoryId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetRequiredETicketKeys() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetRequiredETicketKeys(productId, consumerCategoryId, priceCategoryId, _inventoryWebService));
        }
    }
}
