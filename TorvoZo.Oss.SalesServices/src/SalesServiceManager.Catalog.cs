/*
 * Reads catalog infos, contractors, product groups, ticket media and tax models from the inventory
 * service. Each call goes through PerformServiceCallWithOnlineHandlingOnly with a failure message,
 * UpdateCorrelationIdForServiceAuthentication and a lambda whose result is returned. Loaded
 * catalogs are cached in _catalogContexts by catalog id. LoadCatalog returns the cached context or
 * falls through to ReloadCatalog, which reads version and catalog and replaces the entry.
 * ChangeCatalogAvailability flags a cached context, and GetTaxModel, GetValidationProduct and
 * RecreateMasterCatalog work over the cached contexts, so they see only catalogs loaded earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using InventoryFacade = TorvoZo.Oss.InventoryServices.Inventory;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Catalogs, contractors and inventory data through the inventory service; loaded catalogs are
    /// kept per catalog id until reloaded.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Keyed by CatalogInfo.Id. In this file every access to it is made under a lock on the
        /// dictionary itself. An entry stays until ReloadCatalog overwrites it, since nothing here
        /// removes one.
        /// </summary>
        private readonly Dictionary<Guid, CatalogContext> _catalogContexts = new Dictionary<Guid, CatalogContext>();

        public IList<CatalogInfo> GetCatalogInfos()
        {
            // Two service calls run inside one helper call. All contractors are fetched first,
            // with both filters null, and passed in, so the catalog infos cover every contractor.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetCatalogInfos() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetCatalogInfos(InventoryFacade.GetContractors(_defaultLanguage, null, null, _inventoryWebService), _defaultLanguage, _inventoryWebService));
        }

        public IList<CatalogInfo> GetCatalogInfos(Contractor contractor)
        {
            // A null contractor is rejected before any service call. The single contractor is then
            // wrapped in a one-item list for the same facade method the overload above uses.
            if (contractor == null) { throw new ArgumentNullException("contractor"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetCatalogInfos() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetCatalogInfos(new List<Contractor> { contractor }, _defaultLanguage, _inventoryWebService));
        }

        public int GetCatalogVersion(Guid catalogId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetCatalogVersion() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetCatalogVersion(catalogId, _inventoryWebService));
        }

        public CatalogContext LoadCatalog(CatalogInfo catalogInfo)
        {
            // Both flags false: no special-use-case products and no localized names.
            return LoadCatalog(catalogInfo, false, false);
        }

        public CatalogContext LoadCatalog(CatalogInfo catalogInfo, bool includeLocalizedNames)
        {
            return LoadCatalog(catalogInfo, false, includeLocalizedNames);
        }

        /// <summary>
        /// The catalog of the catalog info: the one loaded before, else read from the back office.
        /// </summary>
        public CatalogContext LoadCatalog(CatalogInfo catalogInfo, bool includeSpecialUseCaseProducts, bool includeLocalizedNames)
        {
            if (catalogInfo == null) { throw new ArgumentNullException("catalogInfo"); }
            // Only the lookup is under the lock. The back-office read in ReloadCatalog runs after
            // the lock is released.
            lock (_catalogContexts)
            {
                CatalogContext catalogContext;
                // A cached context is returned whatever the two flags are. A catalog first loaded
                // without localized names keeps lacking them until ReloadCatalog is called with
                // the flag set.
                if (_catalogContexts.TryGetValue(catalogInfo.Id, out catalogContext))
                {
                    return catalogContext;
                }
            }
            return ReloadCatalog(catalogInfo, includeSpecialUseCaseProducts, includeLocalizedNames);
        }

        public CatalogContext ReloadCatalog(CatalogInfo catalogInfo)
        {
            return ReloadCatalog(catalogInfo, false, false);
        }

        public CatalogContext ReloadCatalog(CatalogInfo catalogInfo, bool includeLocalizedNames)
        {
            return ReloadCatalog(catalogInfo, false, includeLocalizedNames);
        }

        /// <summary>
        /// Reads the catalog of the catalog info from the back office (with its version) and keeps it.
        /// </summary>
        public CatalogContext ReloadCatalog(CatalogInfo catalogInfo, bool includeSpecialUseCaseProducts, bool includeLocalizedNames)
        {
            if (catalogInfo == null) { throw new ArgumentNullException("catalogInfo"); }
            var catalogContext = PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ReloadCatalog() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    // The version is read before the catalog. SetCatalogLoaded stores it with the
                    // catalog, its conversion report and the local time of loading.
                    var version = InventoryFacade.GetCatalogVersion(catalogInfo.Id, _inventoryWebService);
                    // The catalog read is wrapped once more in WebServiceCall with the service and
                    // operation names. The null argument is passed on as it is.
                    var catalogResult = WebServiceCall("InventoryService", "GetCatalog", () => InventoryFacade.GetCatalog(catalogInfo.Id, includeSpecialUseCaseProducts, _defaultLanguage, includeLocalizedNames, null, _inventoryWebService));
                    // A new context is created on each reload, so a Deactivated flag set on the
                    // previous context is not carried over.
                    var context = new CatalogContext(catalogInfo);
                    context.SetCatalogLoaded(catalogResult.Catalog, catalogResult.ConversionReport, version, DateTime.Now);
                    return context;
                });
            lock (_catalogContexts)
            {
                // The indexer replaces any earlier entry for the id, so later LoadCatalog calls
                // return this context.
                _catalogContexts[catalogInfo.Id] = catalogContext;
            }
            return catalogContext;
        }

        public Contractor GetContractor(Guid contractorId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContractor() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetContractor(contractorId, _defaultLanguage, _inventoryWebService));
        }

        public IList<Contractor> GetContractors()
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContractors() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetContractors(_defaultLanguage, null, null, _inventoryWebService));
        }

        public List<ProductGroup> GetProductGroups(ProductGroupType productGroupType, Guid productId, Guid? consumerCategoryId, Guid? priceCategoryId, string ownerShortName, bool includeLocalizedNames)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetProductGroups() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetProductGroups(productGroupType, productId, consumerCategoryId, priceCategoryId, ownerShortName, _defaultLanguage, includeLocalizedNames, _inventoryWebService));
        }

        public List<TorvoZo.Oss.Common.Ticketing.TicketMedia> GetTicketMedias(Guid catalogId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTicketMedias() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetTicketMedias(catalogId, _defaultLanguage, _inventoryWebService));
        }

        public CatalogInfo GetCatalogInfoForProduct(Guid productId)
        {
            // As in GetCatalogInfos(), all contractors are fetched first and passed in with the
            // product id.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetCatalogInfoForProduct() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetCatalogInfoForProduct(productId, InventoryFacade.GetContractors(_defaultLanguage, null, null, _inventoryWebService), _defaultLanguage, _inventoryWebService));
        }

        /// <summary>
        /// The catalog holding the product: loaded (or taken from the loaded ones) for its catalog info.
        /// </summary>
        public Catalog GetCatalogForProduct(Guid productId)
        {
            var catalogInfo = GetCatalogInfoForProduct(productId);
            // Null when the product has no catalog info. Otherwise LoadCatalog runs with both
            // flags false, and it may return a cached context that was loaded with other flags.
            return catalogInfo == null ? null : LoadCatalog(catalogInfo).Catalog;
        }

        public Category GetValidityCategory(Guid validityCategoryId)
        {
            return RetrieveValidityCategory(validityCategoryId);
        }

        /// <summary>
        /// Marks the loaded catalog available or not (deactivated) until it is reloaded; false when it is not loaded.
        /// </summary>
        public bool ChangeCatalogAvailability(Guid catalogId, bool available)
        {
            // Works only on a cached context, so a catalog cannot be marked before it is loaded.
            // For example, passing false sets Deactivated to true, and GetValidationProduct then
            // skips that catalog.
            lock (_catalogContexts)
            {
                CatalogContext catalogContext;
                if (!_catalogContexts.TryGetValue(catalogId, out catalogContext))
                {
                    return false;
                }
                catalogContext.Deactivated = !available;
                return true;
            }
        }

        /// <summary>
        /// Reads the master catalogs (those of no contractor) among the loaded ones again from the back office.
        /// </summary>
        public void RecreateMasterCatalog()
        {
            // Master catalogs here are cached contexts whose Contractor is null. Each is reloaded
            // with both flags false, so localized names or special-use-case products loaded before
            // are not requested again.
            foreach (var catalogContext in GetCatalogContexts.Where(c => c.Contractor == null))
            {
                ReloadCatalog(catalogContext.CatalogInfo);
            }
        }

        /// <summary>
        /// The tax model as a loaded catalog holds it, else as the inventory service gives it.
        /// </summary>
        public TaxModel GetTaxModel(Guid taxModelId)
        {
            // Looks through cached catalogs first, deactivated ones included, and takes the first
            // non-null tax model in the order GetCatalogContexts yields them. The inventory
            // service is asked only when no loaded catalog holds it.
            var taxModel = GetCatalogContexts.Where(c => c.Catalog != null).Select(c => c.Catalog.GetTaxModel(taxModelId)).FirstOrDefault(t => t != null);
            if (taxModel != null)
            {
                return taxModel;
            }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTaxModel() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetTaxModel(taxModelId, _defaultLanguage, _inventoryWebService));
        }

        /// <summary>
        /// The validation product of the validation code among the products of the loaded catalogs, or null.
        /// </summary>
        public ValidationProduct GetValidationProduct(string validationCode)
        {
            // An empty code is rejected with ArgumentNullException, the same as a null one.
            if (string.IsNullOrEmpty(validationCode)) { throw new ArgumentNullException("validationCode"); }
            // Only cached, non-deactivated catalogs are searched, and no service call is made.
            // Codes match ordinally ignoring case, so "ab12" finds a product whose code is "AB12".
            // The first match in catalog and product order wins.
            return GetCatalogContexts.Where(c => c.Catalog != null && !c.Deactivated).SelectMany(c => c.Catalog.Products).OfType<ValidationProduct>()
                .FirstOrDefault(p => string.Equals(p.ValidationCode, validationCode, StringComparison.OrdinalIgnoreCase));
        }
    }
}
