#region Namespaces

using System.Collections.Generic;

using TorvoZo.Common.Financial;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices.Proxy;
using Attribute = TorvoZo.Oss.InventoryServices.Proxy.Attribute;
using PriceList = TorvoZo.Oss.InventoryServices.Proxy.PriceList;
using ValidityCategory = TorvoZo.Oss.InventoryServices.Proxy.ValidityCategory;
using Price = TorvoZo.Oss.Common.Price;
using Contractor = TorvoZo.Oss.InventoryServices.Proxy.Contractor;
using TicketMedia = TorvoZo.Oss.Common.Ticketing.TicketMedia;
using Category = TorvoZo.Oss.Inventory.Category;
using Catalog = TorvoZo.Oss.Inventory.Catalog;
using CatalogInfo = TorvoZo.Oss.Inventory.CatalogInfo;
using PrintMask = TorvoZo.Oss.Common.Ticketing.PrintMask;
using AttributeType = TorvoZo.Oss.Common.Attributes.AttributeType;
using TaxModel = TorvoZo.Oss.Inventory.TaxModel;
using TicketMediaProductAssignment = TorvoZo.Oss.Inventory.TicketMediaProductAssignment;
using TraceLevel = System.Diagnostics.TraceLevel;
using Currency = TorvoZo.Common.Financial.Currency;
using Money = TorvoZo.Common.Financial.Money;

#endregion

namespace TorvoZo.Oss.InventoryServices
{
    /// <summary>
    /// A class providing functions to access the <see cref="Product"/>s in a <see cref="Catalog"/> of a contractor.
    /// </summary>
    /// <remarks>
    /// no release notes for all functions in this class!
    /// </remarks>
    public static class Inventory
    {
        #region private constants

        private const string KEY_CATALOG_ID = "Contractor Id";

        private const string KEY_GRADUATION_NUMBER = "ZEITSTAFFELNR";

        #endregion

        #region public delegates

        /// <summary>
        /// Notifies about sending a web service request
        /// </summary>
        /// <param name="methodName">The invoked method's name</param>
        public delegate void WebserviceRequest(string methodName);

        /// <summary>
        /// Notifies about receiving a web service response
        /// </summary>
        /// <param name="methodName">The invoked method's name</param>
        public delegate void WebserviceResponse(string methodName);

        #endregion

        #region public events

        /// <summary>
        /// Notifies about sending a web service request
        /// </summary>
        /// <param name="methodName">The invoked method's name</param>
        public static event WebserviceRequest OnWebServiceRequest;

        /// <summary>
        /// Notifies about receiving a web service response
        /// </summary>
        /// <param name="methodName">The invoked method's name</param>
        public static event WebserviceResponse OnWebServiceResponse;

        #endregion

        #region public methods

        /// <summary>
        /// Gets the <see cref="Catalog"/> for a specified <c>contractorId</c>.
        /// </summary>
        /// <param name="catalogId">The unique identifier of a <see cref="Contractor"/></param>
        /// <param name="includeSpecialUseCaseProducts">If <see langword="true"/>, products which have a special usecase assigned are also included - otherwise they have to be retrieved by using <see cref="GetServiceProduct"/></param>
        /// <param name="languageCode">The language to use for all localized texts.</param>
        /// <param name="includeLocalizedNames">If set to <see langword="true"/> the atttribute types, categories, products and attributes have names in all supported languages.</param>
        /// <param name="currencies">The set of currencies that can be used.</param>
        /// <param name="inventoryService">A reference to the access to the inventory web service.</param>
        /// <returns>
        /// The catalog that has been requested or <see langword="null" /> if not found.
        /// </returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.2.16.0: <c>null</c> is handled like <see cref="Guid.Empty"/>
        /// </remarks>
        public static CatalogResult GetCatalog(
            System.Guid catalogId,
            bool? includeSpecialUseCaseProducts,
            string languageCode,
            bool includeLocalizedNames,
            CurrencyCollection currencies,
            TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            // All public service methods follow the same pattern. OnWebServiceRequest fires before
            // the call, and OnWebServiceResponse fires in a finally block, so listeners get one
            // response notification for every request even when the call throws.
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            // The catalog id is stored under KEY_CATALOG_ID in the context keys; the conversion
            // code reads it through the context.
            Dictionary<string, string> keys = new Dictionary<string, string> { { KEY_CATALOG_ID, catalogId.ToString() } };

            ConversionContext context = new ConversionContext(languageCode, currencies, keys, inventoryService);
            GetCatalogRequest request = new GetCatalogRequest { CatalogId = catalogId.ToString() };

            // When the argument is null, IncludeSpecialUseCaseSpecified stays false, so the
            // element is left out of the XML request and the service applies its own default.
            if (includeSpecialUseCaseProducts != null)
            {
                request.IncludeSpecialUseCase = includeSpecialUseCaseProducts.Value;
                request.IncludeSpecialUseCaseSpecified = true;
            }

            TorvoZo.Oss.InventoryServices.Proxy.Catalog serviceCatalog;

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetCatalog");
            }

            try
            {
                // A null response body is not checked here; if Catalog is null,
                // AddPricelistsToContext throws a NullReferenceException while reading its
                // PriceLists.
                serviceCatalog = inventoryService.GetCatalog(inventoryService.AuthenticationHeader, request).Catalog;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetCatalog");
                }
            }

            // Missing price lists are fetched inside AddPricelistsToContext, and that work is
            // reported under the single name "GetPriceLists", however many GetPriceList calls it
            // makes.
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPriceLists");
            }
            try
            {
                AddPricelistsToContext(context, serviceCatalog, inventoryService);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPriceLists");
                }
            }

            // Price lists must be collected in the context first, because ConvertCatalog converts
            // them before the products that reference them.
            Catalog catalog = ConvertCatalog(serviceCatalog, context, catalogId, includeLocalizedNames);
            return new CatalogResult(catalog, context.ConversionReport);
        }

        /// <summary>
        /// Gets the given product in original Service type <c>Product</c>.
        /// </summary>
        /// <param name="productId">The product identifier.</param>
        /// <param name="inventoryService">A reference to the access to the inventory web service.</param>
        /// <returns>
        /// The given product in original Service type <c>Product</c> <list type="bullet"> <item>If the given product exists the returned object is <u>NOT</u> <see langword="null" />.</item> <item>Otherwise it's returned <see langword="null" />.</item> </list>
        /// </returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 2.0.0.0: New added.
        /// </remarks>
        public static Proxy.Product GetServiceProduct(System.Guid productId, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            GetProductRequest request = new GetProductRequest { ProductId = productId.ToString() };

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetProduct");
            }

            try
            {
                return inventoryService.GetProduct(inventoryService.AuthenticationHeader, request).Product;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetProduct");
                }
            }
        }

        /// <summary>
        /// Gets the specified <see cref="Product"/> from the operator's inventory.
        /// </summary>
        /// <param name="productId">The unique identifier of an <see cref="Product"/></param>
        /// <param name="inventoryService">A reference to the access to the inventory web service.</param>
        /// <param name="languageCode">The language to use for all localized texts.</param>
        /// <param name="includeLocalizedNames">If set to <see langword="true"/> the atttribute types, categories, products and attributes have names in all supported languages.</param>
        /// <param name="currencies">The set of currencies that can be used.</param>
        /// <param name="catalog">A reference of orginal catalog containing all needed product category and subcategories.</param>
        /// <returns>The product or <see langword="null"/> if the <c>productId</c> couldn't be resolved</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 2.0.0.0: New added.
        /// </remarks>
        public static TorvoZo.Oss.Inventory.Product GetProduct(System.Guid productId, TorvoZo.Oss.Inventory.Catalog catalog, string languageCode, bool includeLocalizedNames, CurrencyCollection currencies, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            if (catalog is null) throw new System.ArgumentNullException(nameof(catalog));

            // Unlike GetCatalog, this method reuses a catalog the caller already holds and adds to
            // it any price lists and the converted product.
            var serviceProduct = GetServiceProduct(productId, inventoryService);

            if (serviceProduct == null) return null;

            Dictionary<string, string> keys = new Dictionary<string, string>();

            ConversionContext context = new ConversionContext(
                languageCode: languageCode,
                currencies: currencies,
                keys: keys,
                inventoryService: inventoryService);

            if (serviceProduct.PriceMaps != null)
            {
                foreach (Proxy.PriceMap priceMap in serviceProduct.PriceMaps)
                {
                    foreach (string priceListId in priceMap.PriceListId)
                    {
                        // Price lists already in the catalog are skipped, so repeated calls for
                        // products that share a list fetch it only once.
                        if (catalog.GetPriceList(new System.Guid(priceListId)) != null) continue;

                        string productName = "???";

                        if (serviceProduct.Name != null && serviceProduct.Name.Length != 0)
                        {
                            productName = serviceProduct.Name[0].Text;
                        }

                        // A failed fetch is traced and the product is still converted, without
                        // that price list.
                        try
                        {
                            GetPriceListResponse priceListResponse = inventoryService.GetPriceList(inventoryService.AuthenticationHeader, new GetPriceListRequest { PriceListId = priceListId });

                            if (priceListResponse.PriceList != null)
                            {
                                // The price list is added to the caller's catalog before the
                                // product is converted, so the product conversion can resolve it.
                                catalog.AddPriceList(priceListResponse.PriceList.Convert(context, catalog));

                                string priceListName = priceListResponse.PriceList.Id;

                                if (priceListResponse.PriceList.Name != null && priceListResponse.PriceList.Name.Length != 0)
                                {
                                    priceListName = priceListResponse.PriceList.Name[0].Text;
                                }

                                Trace.Write(string.Format("Inventory.GetProduct: Price list '{0}' had to be retrieved for product '{1}'", priceListName, productName), TraceLevel.Warning, "Inventory", "OSS");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Trace.WriteException(string.Format("Inventory.GetProduct: Error retrieving price list '{0}' for product '{1}'", priceListId, productName), ex, "Inventory", "OSS");
                        }
                    }
                }
            }

            var product = serviceProduct.Convert(context, catalog, includeLocalizedNames);

            // The caller's catalog is changed: the product is added to it in addition to being
            // returned.
            catalog.AddProduct(product);
            
            return product;
        }

        /// <summary>
        /// Gets the specified <see cref="Product"/> from the operator's inventory.
        /// </summary>
        /// <param name="productId">The unique identifier of an <see cref="Product"/></param>
        /// <param name="inventoryService">A reference to the access to the inventory web service.</param>
        /// <param name="languageCode">The language to use for all localized texts.</param>
        /// <param name="includeLocalizedNames">If set to <see langword="true"/> the atttribute types, categories, products and attributes have names in all supported languages.</param>
        /// <param name="catalog">A reference of orginal catalog containing all needed product category and subcategories.</param>
        /// <returns>The product or <see langword="null"/> if the <c>productId</c> couldn't be resolved</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 2.0.0.0: Changed obsolete call to new implemtation. <br/><strong>BREAKING CHANGE:</strong> No longer returns the service category! <br/>    
        /// </remarks>
        [System.Obsolete("Please use GetProduct(Guid productId, Catalog catalog, string languageCode, bool includeLocalizedNames, CurrencyCollection currencies, TorvozoInventoryServiceInterfaceClient inventoryService)", true)]
        public static TorvoZo.Oss.Inventory.Product GetProduct(System.Guid productId, TorvoZo.Oss.Inventory.Catalog catalog, string languageCode, bool includeLocalizedNames, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            if (catalog is null) throw new System.ArgumentNullException(nameof(catalog));

            // This obsolete overload writes the service and language into static InventoryHelper
            // fields, which is global state shared by every caller.
            InventoryHelper.TorvozoInventoryService = inventoryService;
            InventoryHelper.LanguageCode = languageCode;

            var serviceProduct = GetServiceProduct(productId, inventoryService);

            if (serviceProduct == null) return null;

            Dictionary<string, string> keys = new Dictionary<string, string>();

            ConversionContext context = new ConversionContext(
                languageCode: languageCode,
                currencies: null,
                keys: keys,
                inventoryService: inventoryService);

            return serviceProduct.Convert(context, catalog, includeLocalizedNames);
        }

        /// <summary>
        /// Gets the version of the inventory for a specific contractor.
        /// </summary>
        /// <param name="catalogId">The unique identifier of a <see cref="Contractor"/></param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>
        /// The version of the inventory for a specific contractor.
        /// </returns>
        public static int GetCatalogVersion(System.Guid catalogId, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetCatalogVersion");
            }

            GetCatalogVersionResponse catalogVersion;

            try
            {
                catalogVersion = inventoryService.GetCatalogVersion(
                    inventoryService.AuthenticationHeader,
                    new GetCatalogVersionRequest { CatalogId = catalogId.ToString() });
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetCatalogVersion");
                }
            }

            return catalogVersion.Version;
        }

        /// <summary>
        /// Gets the infos of all available catalogs/contractors.
        /// </summary>
        /// <param name="contractors">All available contractors</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>
        /// The infos for all cachted catalogs.
        /// </returns>
        public static IList<CatalogInfo> GetCatalogInfos(
            IList<Oss.Inventory.Contractor> contractors,
            string languageCode,
            TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetCatalogInfos");
            }

            GetCatalogInfosResponse catalogInfos;

            try
            {
                catalogInfos = inventoryService.GetCatalogInfos(
                    inventoryService.AuthenticationHeader,
                    new GetCatalogInfosRequest { });
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetCatalogInfos");
                }
            }

            IList<CatalogInfo> result = new List<CatalogInfo>();

            if (catalogInfos != null)
            {
                // A response with a null CatalogInfos array throws here; only a null response
                // object yields an empty list.
                foreach (Proxy.CatalogInfo catalogInfo in catalogInfos.CatalogInfos)
                {
                    // GetContractorForId throws ArgumentNullException when ContractorId is null or
                    // empty, and when contractors is null.
                    Oss.Inventory.Contractor contractor = GetContractorForId(catalogInfo.ContractorId, contractors);

                    if (contractor == null)
                    {
                        // A contractor missing from the cache is fetched and appended to the
                        // caller's list, so later infos with the same contractor need no further
                        // request.
                        contractor = GetContractor(new System.Guid(catalogInfo.ContractorId), languageCode, inventoryService);

                        if (contractor == null)
                        {
                            // Every catalog info must resolve to a contractor; one unresolvable id
                            // aborts the whole result.
                            throw new System.InvalidOperationException("No contractor found with ID: " + catalogInfo.ContractorId);
                        }

                        contractors.Add(contractor);
                    }

                    result.Add(catalogInfo.Convert(contractor));
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the catalog info of all catalogs that contains a product.
        /// </summary>
        /// <param name="productId">The unique identifier of a <see cref="TorvoZo.Oss.Inventory.Product"/></param>
        /// <param name="contractors">All available contractors</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>
        /// The catalog information.
        /// </returns>
        public static CatalogInfo GetCatalogInfoForProduct(
            System.Guid productId,
            IList<Oss.Inventory.Contractor> contractors,
            string languageCode,
            TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetCatalogInfoForProductRequest request = new GetCatalogInfoForProductRequest
            { ProductId = productId == System.Guid.Empty ? null : productId.ToString() };

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetCatalogInfoForProduct");
            }

            Proxy.CatalogInfo catalogInfo;

            try
            {
                catalogInfo = inventoryService.GetCatalogInfoForProduct(inventoryService.AuthenticationHeader, request).CatalogInfo;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetCatalogInfoForProduct");
                }
            }

            if (catalogInfo == null)
            {
                return null;
            }

            Oss.Inventory.Contractor contractor = GetContractorForId(catalogInfo.ContractorId, contractors);

            if (contractor == null)
            {
                // Unlike GetCatalogInfos, a contractor fetched here is not added to the caller's
                // list.
                contractor = GetContractor(new System.Guid(catalogInfo.ContractorId), languageCode, inventoryService);

                if (contractor == null)
                {
                    throw new System.InvalidOperationException("No contractor found with ID: " + catalogInfo.ContractorId);
                }
            }

            return catalogInfo.Convert(contractor);
        }


        /// <summary>
        /// Get the contractor with the given id from a given list.
        /// </summary>
        /// <param name="contractorId">The contractor ID.</param>
        /// <param name="contractors">The list of contractor to be searched through.</param>
        /// <returns>The <see cref="TorvoZo.Oss.Inventory.Contractor"/> instance or null if not found.</returns>
        /// <exception cref="ArgumentNullException">Will be thrown if either <paramref name="contractorId"/> is <see langword="null"/> or <paramref name="contractorId"/> is an empty string.</exception>
        /// <exception cref="ArgumentNullException">Will be thrown if <paramref name="contractors"/> is <see langword="null"/>.</exception>
        private static Oss.Inventory.Contractor GetContractorForId(string contractorId, IList<Oss.Inventory.Contractor> contractors)
        {
            if (string.IsNullOrEmpty(contractorId))
            {
                throw new System.ArgumentNullException(nameof(contractorId));
            }

            if (contractors is null)
            {
                throw new System.ArgumentNullException(nameof(contractors));
            }

            foreach (Oss.Inventory.Contractor contractor in contractors)
            {
                // The id string is parsed on every iteration, and a malformed id throws
                // FormatException instead of returning null.
                if (contractor.Id.Equals(new System.Guid(contractorId))) return contractor;
            }

            return null;
        }

        /// <summary>
        /// Get a validity category with the given validity category id from a given inventory service.
        /// </summary>
        /// <param name="validityCategoryId">The unique identifier of the validity category.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The validity category and its attribute type, both <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.12.0: Called <c>httpRequest.GetValidityCategory();</c> method now with services references.
        /// </remarks>
        public static System.Tuple<Category, AttributeType<string>> GetValidityCategory(System.Guid validityCategoryId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            Dictionary<string, string> keys = new Dictionary<string, string>();

            ConversionContext context = new ConversionContext(
                languageCode: languageCode,
                currencies: null,
                keys: keys,
                inventoryService: inventoryService);

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetValidityCategory");
            }

            GetValidityCategoryResponse response;

            try
            {
                response = inventoryService.GetValidityCategory(inventoryService.AuthenticationHeader, new GetValidityCategoryRequest { ValidityCategoryId = validityCategoryId.ToString() });
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetValidityCategory");
                }
            }

            // A not-found result returns a tuple of two nulls instead of null itself, so callers
            // can always read Item1 and Item2.
            if (response.ValidityCategory == null)
            {
                return new System.Tuple<Category, AttributeType<string>>(null, null);
            }

            // A one-element list is built because CreateAttributeType takes a list of categories;
            // the resulting type knows only this one category.
            IList<Proxy.Category> categories = new List<Proxy.Category>();
            categories.Add(response.ValidityCategory);
            AttributeType<string> validityCategoryType = context.CreateAttributeType(
                categories,
                AttributeTypeConstants.AttributeTypeNameValidityCategory,
                AttributeTypeConstants.AttributeTypeIdValidityCategory);
            return new System.Tuple<Category, AttributeType<string>>(new Category(validityCategoryType.CreateAttribute(validityCategoryId.ToString())), validityCategoryType);
        }

        /// <summary>
        /// Gets the validity category iformation for the specified validity category.
        /// </summary>
        /// <param name="validityCategoryId">The unique identifier of the validity category.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The validity category or <see langword="null"/> if not found.</returns>
        public static Oss.Inventory.ValidityCategory GetValidityCategoryDetails(System.Guid validityCategoryId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            Dictionary<string, string> keys = new Dictionary<string, string>();

            ConversionContext context = new ConversionContext(
                languageCode: languageCode,
                currencies: null,
                keys: keys,
                inventoryService: inventoryService);
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetValidityCategory");
            }

            GetValidityCategoryResponse response;

            try
            {
                response = inventoryService.GetValidityCategory(inventoryService.AuthenticationHeader, new GetValidityCategoryRequest { ValidityCategoryId = validityCategoryId.ToString() });
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetValidityCategory");
                }
            }

            if (response.ValidityCategory == null) return null;

            ValidityCategory serviceCategory = response.ValidityCategory;

            IList<Proxy.Category> categories = new List<Proxy.Category>();
            categories.Add(serviceCategory);
            var validityCategory = context.CreateAttributeType(
                categories,
                AttributeTypeConstants.AttributeTypeNameValidityCategory,
                AttributeTypeConstants.AttributeTypeIdValidityCategory).CreateAttribute(validityCategoryId.ToString());
            Oss.Inventory.ValidityCategory result = new Oss.Inventory.ValidityCategory(validityCategory);

            // MainValidity is read without a null check, so a validity category without a main
            // validity throws here.
            result.Variable = serviceCategory.MainValidity.Variable;
            result.ValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceCategory.MainValidity.ValidityValue), ConversionContext.ConvertQuantityUnit(serviceCategory.MainValidity.ValueUnit));

            // Unlike ConvertValidityCategory, these bounds violations are not caught and reach the
            // caller as an ArgumentException.
            if (serviceCategory.MainValidity.MaxValueSpecified)
            {
                if (serviceCategory.MainValidity.ValidityValue > serviceCategory.MainValidity.MaxValue)
                {
                    throw new System.ArgumentException("Validity value quantity must not be greater than max value");
                }

                if (serviceCategory.MainValidity.MinValueSpecified && serviceCategory.MainValidity.MaxValue < serviceCategory.MainValidity.MinValue)
                {
                    throw new System.ArgumentException("Validity max value quantity must not be less than min value");
                }

                result.MaxValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceCategory.MainValidity.MaxValue), ConversionContext.ConvertQuantityUnit(serviceCategory.MainValidity.ValueUnit));
            }
            else
            {
                // An unspecified bound is reported as Quantity.Zero, so a real bound of zero and a
                // missing bound look the same.
                result.MaxValueQuantity = Quantity.Zero;
            }

            if (serviceCategory.MainValidity.MinValueSpecified)
            {
                if (serviceCategory.MainValidity.ValidityValue < serviceCategory.MainValidity.MinValue)
                {
                    throw new System.ArgumentException("Validity value quantity must not be less than min value");
                }

                if (serviceCategory.MainValidity.MaxValueSpecified && serviceCategory.MainValidity.MinValue > serviceCategory.MainValidity.MaxValue)
                {
                    throw new System.ArgumentException("Validity min value quantity must not be greater than max value");
                }

                result.MinValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceCategory.MainValidity.MinValue), ConversionContext.ConvertQuantityUnit(serviceCategory.MainValidity.ValueUnit));
            }
            else
            {
                result.MinValueQuantity = Quantity.Zero;
            }

            return result;
        }

        /// <summary>
        /// Calculates the price for the product.
        /// </summary>
        /// <param name="product">The product that price should be caluclated.</param>
        /// <param name="currency">The currency caluculate the price in.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="valueQuantity">The value quantity.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <param name="priceCategory">The price category.</param>
        /// <param name="additionalProductItemOf">The additional product item of.</param>
        /// <param name="packageOf">The package of.</param>
        /// <param name="depotPossible">if set to <c>true</c> [depot possible].</param>
        /// <param name="orderDate">The order date.</param>
        /// <param name="validityStart">The validity start.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="currencies">The currencies.</param>
        /// <param name="contactId">The contact id.</param> 
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <param name="attributeTypes">The <see cref="List{AttributeType}"/> needed for mapping attributes.</param>
        /// <param name="countryCode">The country code used for the price calculation (<see laangword="null"/> for no country code).</param>
        /// <returns>The calculated price.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.2.16.0: Added additionalProductItemOf, packageOf and depotPossible <br/>
        /// <strong>BREAKING CHANGE:</strong> Changed return value! Instead of <see cref="Price"/> it's now <see cref="PriceCalculation"/>. <br />
        /// Version 1.3.1.0: Added possibility to pass in null as consumerCategory or priceCategory. Attributes are no longer serialized.
        /// </remarks>
        public static PriceCalculation CalculatePrice(
            Oss.Inventory.Product product,
            Currency currency,
            ObjectAttributesCollection attributes,
            Quantity quantity,
            Quantity valueQuantity,
            Oss.Inventory.Category consumerCategory,
            Oss.Inventory.Category priceCategory,
            Oss.Inventory.Product additionalProductItemOf,
            Oss.Inventory.Product packageOf,
            bool depotPossible,
            System.DateTime orderDate,
            System.DateTime validityStart,
            string languageCode,
            CurrencyCollection currencies,
            System.Guid contactId,
            TorvozoInventoryServiceInterfaceClient inventoryService,
            List<AttributeType> attributeTypes,
            CountryCode? countryCode)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            if (product is null) throw new System.ArgumentNullException(nameof(product));
            if (currency == null) throw new System.ArgumentNullException(nameof(currency));

            ConversionContext context = new ConversionContext(languageCode, currencies);

            CalculatePriceRequest request = new CalculatePriceRequest();
            request.ProductId = ConversionContext.ConvertGuid(product.Id);
            // The currency's ISO text code must match a CurrencyCodeEnum member name exactly;
            // otherwise Enum.Parse throws ArgumentException.
            request.CurrencyCode = (CurrencyCodeEnum)System.Enum.Parse(typeof(CurrencyCodeEnum), currency.ISOTextCode);
            request.ContactId = contactId == System.Guid.Empty ? null : contactId.ToString();

            // The service takes a whole number of items, so any other unit is rejected before the
            // request is sent.
            if (quantity.QuantityUnit != QuantityUnit.ItemQuantityUnit)
            {
                throw new System.InvalidOperationException("Only quantity unit of type item is supported");
            }

            // Convert.ToUInt64 rounds a fractional number to the nearest integer, with halves
            // going to even (2.5 becomes 2), and throws OverflowException for negative values.
            request.Quantity = System.Convert.ToUInt64(quantity.Number);
            request.QuantitySpecified = true;
            request.Item = null;

            // A value quantity is sent only when it is non-zero; if building the proxy Value
            // fails, the error is traced and the price is calculated without it.
            if (valueQuantity != Quantity.Zero)
            {
                try
                {
                    request.Item = new Proxy.Value(valueQuantity);
                }
                catch
                {
                    Trace.Write("Inventory.CalculatePrice: Couldn't create price request value from value quantity", TraceLevel.Error, "Inventory", "OSS");
                }
            }

            if (consumerCategory != null)
            {
                request.ConsumerCategoryId = consumerCategory.Guid;
            }

            if (priceCategory != null)
            {
                request.PriceCategoryId = priceCategory.Guid;
            }

            if (additionalProductItemOf != null)
            {
                request.AdditionalProductItemOfId = ConversionContext.ConvertGuid(additionalProductItemOf.Id);
            }

            if (packageOf != null)
            {
                request.PackageItemOfId = ConversionContext.ConvertGuid(packageOf.Id);
            }

            request.DepotTicket = depotPossible;
            request.OrderDate = ServiceTimeConverter.ConvertTimeToService(orderDate);
            request.OrderDateSpecified = true;
            request.ValidityStart = ServiceTimeConverter.ConvertTimeToService(validityStart);
            request.ValidityStartSpecified = true;

            if (countryCode != null)
            {
                // countryCode.ToString() gives the enum member name, which must also exist in
                // CountryCodeEnum.
                request.CountryCode = (CountryCodeEnum)System.Enum.Parse(typeof(CountryCodeEnum), countryCode.ToString());
                request.CountryCodeSpecified = true;
            }

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("CalculatePrice");
            }

            CalculatedPrice calculatedPrice;

            try
            {
                calculatedPrice = inventoryService.CalculatePrice(inventoryService.AuthenticationHeader, request).CalculatedPrice;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("CalculatePrice");
                }
            }

            // A missing result is an error here, whereas the lookup methods return null when
            // nothing is found.
            if (calculatedPrice == null)
            {
                throw new System.ArgumentException("No valid price found");
            }


            decimal amount = 0;
            AttributeInstance graduation = null;
            Price unitPrice = Price.Zero;

            // A missing rule or a rule id that is not a valid Guid both lead to a null rule id on
            // the result.
            string rawralId = calculatedPrice.BestPriceRule == null ? null : calculatedPrice.BestPriceRule.Id;
            System.Guid? tmpRalId;
            System.Guid tmpTmpRalId;

            if (!System.Guid.TryParse(rawralId, out tmpTmpRalId))
            {
                tmpRalId = null;
            }
            else
            {
                tmpRalId = tmpTmpRalId;
            }

            string ralName = calculatedPrice.BestPriceRule == null ? null : calculatedPrice.BestPriceRule.Name;
            string ralDescription = calculatedPrice.BestPriceRule == null ? null : context.Text(calculatedPrice.BestPriceRule.Description);

            // This first PriceCalculation is never returned; it is replaced at line 880 once the
            // graduation and unit price are known.
            PriceCalculation calculation = new PriceCalculation(unitPrice, amount, graduation, tmpRalId, ralName, ralDescription);

            if (calculatedPrice.Attributes != null)
            {
                foreach (Attribute attribute in calculatedPrice.Attributes)
                {
                    // Only the first attribute with the graduation key is used; if its conversion
                    // fails, graduation stays null and the remaining attributes are not searched.
                    if (attribute.Key == KEY_GRADUATION_NUMBER)
                    {
                        try
                        {
                            graduation = attribute.Convert(context, attributeTypes);
                        }
                        catch
                        {
                            Trace.Write("Inventory.CalculatePrice: Couldn't convert graduation attribute", TraceLevel.Error, "Inventory", "OSS");
                        }

                        break;
                    }
                }
            }

            // The unit price prefers the best price, falls back to the base price, and is zero
            // when neither is present.
            if (calculatedPrice.BestPrice != null)
            {
                unitPrice = calculatedPrice.BestPrice.Convert();
            }
            else if (calculatedPrice.BasePrice != null)
            {
                unitPrice = calculatedPrice.BasePrice.Convert();
            }
            else
            {
                unitPrice = Price.Zero;
            }

            // The amount passed here is always 0.
            calculation = new PriceCalculation(unitPrice, amount, graduation, tmpRalId, ralName, ralDescription);

            // BaseUnitPrice is set only by CalculatePrice, not by CalculateDynamicPrice.
            if (calculatedPrice.BasePrice != null)
            {
                calculation.BaseUnitPrice = calculatedPrice.BasePrice.Convert();
            }

            return calculation;
        }

        /// <summary>
        /// Calculates the dynamic price for the product.
        /// </summary>
        /// <param name="product">The product that price should be caluclated.</param>
        /// <param name="currency">The currency caluculate the price in.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="valueQuantity">The value quantity.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <param name="priceCategory">The price category.</param>
        /// <param name="additionalProductItemOf">The additional product item of.</param>
        /// <param name="packageOf">The package of.</param>
        /// <param name="depotPossible">if set to <c>true</c> [depot possible].</param>
        /// <param name="orderDate">The order date.</param>
        /// <param name="validityStart">The validity start.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="currencies">The currencies.</param>
        /// <param name="contactId">The contact id.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <param name="attributeTypes">The <see cref="List{AttributeType}"/> needed for mapping attributes.</param>
        /// <returns>The calculated price.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.2.16.0: <strong>BREAKING CHANGE:</strong> Changed return value! Instead of <see cref="Price"/> it's now <see cref="PriceCalculation"/>.
        /// Version 1.3.1.0: Added possibility to pass in null as consumerCategory or priceCategory. Attributes are no longer serialized.
        /// </remarks>
        public static PriceCalculation CalculateDynamicPrice(
            Oss.Inventory.Product product,
            Currency currency,
            ObjectAttributesCollection attributes,
            Quantity quantity,
            Quantity valueQuantity,
            Oss.Inventory.Category consumerCategory,
            Oss.Inventory.Category priceCategory,
            Oss.Inventory.Product additionalProductItemOf,
            Oss.Inventory.Product packageOf,
            bool depotPossible,
            System.DateTime orderDate,
            System.DateTime validityStart,
            string languageCode,
            CurrencyCollection currencies,
            System.Guid contactId,
            TorvozoInventoryServiceInterfaceClient inventoryService,
            List<AttributeType> attributeTypes)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            if (product is null) throw new System.ArgumentNullException(nameof(product));
            if (currency == null) throw new System.ArgumentNullException(nameof(currency));

            ConversionContext context = new ConversionContext(languageCode, currencies);

            CalculatePriceRequest request = new CalculatePriceRequest();
            request.ProductId = ConversionContext.ConvertGuid(product.Id);
            request.CurrencyCode = (CurrencyCodeEnum)System.Enum.Parse(typeof(CurrencyCodeEnum), currency.ISOTextCode);
            request.ContactId = contactId == System.Guid.Empty ? null : contactId.ToString();

            if (quantity.QuantityUnit != QuantityUnit.ItemQuantityUnit)
            {
                throw new System.InvalidOperationException("Only quantity unit of type item is supported");
            }

            request.Quantity = System.Convert.ToUInt64(quantity.Number);
            request.QuantitySpecified = true;
            request.Item = null;

            if (valueQuantity != Quantity.Zero)
            {
                try
                {
                    request.Item = new Proxy.Value(valueQuantity);
                }
                catch
                {
                    Trace.Write("Inventory.CalculatePrice: Couldn't create price request value from value quantity", TraceLevel.Error, "Inventory", "OSS");
                }
            }

            if (consumerCategory != null)
            {
                request.ConsumerCategoryId = consumerCategory.Guid;
            }

            if (priceCategory != null)
            {
                request.PriceCategoryId = priceCategory.Guid;
            }

            if (additionalProductItemOf != null)
            {
                request.AdditionalProductItemOfId = ConversionContext.ConvertGuid(additionalProductItemOf.Id);
            }

            if (packageOf != null)
            {
                request.PackageItemOfId = ConversionContext.ConvertGuid(packageOf.Id);
            }

            request.DepotTicket = depotPossible;
            request.OrderDate = ServiceTimeConverter.ConvertTimeToService(orderDate);
            request.OrderDateSpecified = true;
            // Unlike CalculatePrice, no country code is sent here.
            request.ValidityStart = ServiceTimeConverter.ConvertTimeToService(validityStart);
            request.ValidityStartSpecified = true;

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("CalculatePrice");
            }

            CalculatedPrice calculatedPrice;

            try
            {
                calculatedPrice = inventoryService.CalculatePrice(inventoryService.AuthenticationHeader, request).CalculatedPrice;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("CalculatePrice");
                }
            }

            // check for valid price, maybe no ralid is given nor price is specified!
            if (calculatedPrice == null)
            {
                throw new System.ArgumentException("No valid price found");
            }

            string rawralId = calculatedPrice.BestPriceRule == null ? null : calculatedPrice.BestPriceRule.Id;
            System.Guid? tmpRalId;
            System.Guid tmpTmpRalId;

            if (!System.Guid.TryParse(rawralId, out tmpTmpRalId))
            {
                tmpRalId = null;
            }
            else
            {
                tmpRalId = tmpTmpRalId;
            }

            string ralName = calculatedPrice.BestPriceRule == null ? null : calculatedPrice.BestPriceRule.Name;
            string ralDescription = calculatedPrice.BestPriceRule == null ? null : context.Text(calculatedPrice.BestPriceRule.Description);

            decimal amount = 0;
            AttributeInstance graduation = null;
            Price unitPrice = Price.Zero;

            PriceCalculation calculation = new PriceCalculation(unitPrice, amount, graduation, tmpRalId, ralName, ralDescription);

            if (calculatedPrice.Attributes != null)
            {
                foreach (Attribute attribute in calculatedPrice.Attributes)
                {
                    if (attribute.Key == KEY_GRADUATION_NUMBER)
                    {
                        try
                        {
                            graduation = attribute.Convert(context, attributeTypes);
                        }
                        catch
                        {
                            Trace.Write("Inventory.CalculatePrice: Couldn't convert graduation attribute", TraceLevel.Error, "Inventory", "OSS");
                        }

                        break;
                    }
                }
            }

            if (calculatedPrice.BestPrice != null)
            {
                unitPrice = calculatedPrice.BestPrice.Convert();
            }
            else if (calculatedPrice.BasePrice != null)
            {
                unitPrice = calculatedPrice.BasePrice.Convert();
            }
            else
            {
                unitPrice = Price.Zero;
            }

            return new PriceCalculation(unitPrice, amount, graduation, tmpRalId, ralName, ralDescription);
        }

        /// <summary>
        /// Calculates the product price.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="productPrice">The product price.</param>
        /// <param name="netPrice"><see langword="true"/> for net price or <see langword="false"/> for gross price.</param>
        /// <param name="date">The date.</param>
        /// <param name="countryCode">The country code used for the price calculation (<see laangword="null"/> for no country code).</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The taxed product price.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.3.1.0: Added possibility to specifiy country code for calculation.
        /// </remarks>
        public static Price CalculateTaxedProductPrice(Oss.Inventory.Product product, Money productPrice, bool netPrice, Oss.Common.Date date, CountryCode? countryCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            if (product is null) throw new System.ArgumentNullException(nameof(product));

            // The context created here is discarded; only the static ConversionContext helpers
            // below are used.
            new ConversionContext(string.Empty);

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("CalculateTaxedProductPrice");
            }

            CalculateTaxedProductPriceRequest request = new CalculateTaxedProductPriceRequest();
            request.ProductId = ConversionContext.ConvertGuid(product.Id);
            request.ProductPrice = MoneyConverter.Convert(productPrice);
            request.NetPrice = netPrice;
            // Only the calendar date is sent; the time part is midnight with
            // DateTimeKind.Unspecified.
            request.Date = new System.DateTime(date.Year, date.Month, date.Day);

            if (countryCode != null)
            {
                request.CountryCode = (CountryCodeEnum)System.Enum.Parse(typeof(CountryCodeEnum), countryCode.ToString());
                request.CountryCodeSpecified = true;
            }

            Proxy.Price price;

            try
            {
                price = inventoryService.CalculateTaxedProductPrice(inventoryService.AuthenticationHeader, request).Price;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("CalculateTaxedProductPrice");
                }
            }

            // A null Price in the response throws here.
            return price.Convert();
        }

        /// <summary>
        /// Gets the contractors by country code and region name.
        /// </summary>
        /// <param name="languageCode">The language code.</param>
        /// <param name="countryCode">The country code.</param>
        /// <param name="regionName">Name of the region.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The matching contractors.</returns>
        public static IList<Oss.Inventory.Contractor> GetContractors(
            string languageCode,
            string countryCode,
            string regionName,
            TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            // No null guard on inventoryService; a null service fails at the call below with a
            // NullReferenceException.
            ConversionContext context = new ConversionContext(languageCode, null);

            GetContractorsRequest request = new GetContractorsRequest();
            request.ContractorSearchCriteria = new ContractorSearchCriteria();

            // An empty country code means no country filter; a non-empty code must be an exact
            // CountryCodeEnum member name.
            if (string.IsNullOrEmpty(countryCode))
            {
                request.ContractorSearchCriteria.CountryCodeSpecified = false;
            }
            else
            {
                request.ContractorSearchCriteria.CountryCodeSpecified = true;
                request.ContractorSearchCriteria.CountryCode = (CountryCodeEnum)System.Enum.Parse(typeof(CountryCodeEnum), countryCode);
            }

            request.ContractorSearchCriteria.RegionName = regionName;

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetContractors");
            }

            Contractor[] contractorList;

            try
            {
                contractorList = inventoryService.GetContractors(inventoryService.AuthenticationHeader, request).ContractorList;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetContractors");
                }
            }

            List<Oss.Inventory.Contractor> contractors = new List<Oss.Inventory.Contractor>();

            // A null ContractorList throws here rather than returning an empty list.
            foreach (Contractor serviceContractor in contractorList)
            {
                contractors.Add(serviceContractor.Convert(context));
            }

            return contractors;
        }

        /// <summary>
        /// Gets a contractor with the specified id.
        /// </summary>
        /// <param name="contractorId">The unique identifier of the contractor.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The contractor or <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.9.0: inventorySystemOnline flag is no longer a required element. <br />
        /// </remarks>
        public static Oss.Inventory.Contractor GetContractor(System.Guid contractorId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService), "Inventory service must be defined!");

            Oss.Inventory.Contractor result = null;

            GetContractorRequest request = new GetContractorRequest();
            request.ContractorId = contractorId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetContractor");
            }

            GetContractorResponse response;

            try
            {
                response = inventoryService.GetContractor(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetContractor");
                }
            }

            Contractor serviceContractor = response.Contractor;

            if (serviceContractor != null)
            {
                ConversionContext context = new ConversionContext(languageCode, null);
                result = serviceContractor.Convert(context);
            }

            return result;
        }

        /// <summary>
        /// Gets the contractor system with the spcified id.
        /// </summary>
        /// <param name="contractorId">The contractor id.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The online status of the contractor system and its access locations.</returns>
        public static ContractorSystemOnlineStatus GetContractorSystemOnlineStatus(System.Guid contractorId, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            // No null guard on inventoryService. A null status or a null
            // AccessLocationsOnlineStatus in the response throws below.
            GetContractorSystemAvailabilityStatusRequest request = new GetContractorSystemAvailabilityStatusRequest();
            request.ContractorId = contractorId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetContractorSystemAvailabilityStatus");
            }

            Proxy.ContractorSystemOnlineStatus serviceStatus;

            try
            {
                serviceStatus = inventoryService.GetContractorSystemAvailabilityStatus(inventoryService.AuthenticationHeader, request).SystemAvailabilityStatus;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetContractorSystemAvailabilityStatus");
                }
            }

            ContractorSystemOnlineStatus status = new ContractorSystemOnlineStatus(serviceStatus.ContractorSystemOnlineFlag);

            foreach (AccessLocationItem accessLocationStatus in serviceStatus.AccessLocationsOnlineStatus)
            {
                // Each access location id must be a valid Guid string, or new Guid throws a
                // FormatException.
                status.AddAccessLocationOnlineStatus(new System.Guid(accessLocationStatus.AccessLoccationId), accessLocationStatus.SystemOnlineFlag);
            }

            return status;
        }

        /// <summary>
        /// Returns the collection of visitor identification types by contracotr.
        /// </summary>
        /// <param name="contractorId">The unique identifier of <see cref="Contractor"/></param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The identification types of the contractor.</returns>
        public static IdentificationTypeCollection GetIdentificationTypes(System.Guid contractorId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            ConversionContext context = new ConversionContext(languageCode, null);

            GetIdentificationTypesRequest request = new GetIdentificationTypesRequest();
            request.ContractorId = contractorId.ToString();

            IdentificationTypeCollection result = new IdentificationTypeCollection();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetIdentificationTypes");
            }

            GetIdentificationTypesResponse response;

            try
            {
                response = inventoryService.GetIdentificationTypes(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetIdentificationTypes");
                }
            }

            // A null IdentificationTypeList throws here rather than returning an empty collection.
            foreach (Proxy.IdentificationType identificationType in response.IdentificationTypeList)
            {
                result.Add(identificationType.Convert(context));
            }

            return result;
        }

        /// <summary>
        /// Gets the service version information of inventory.
        /// </summary>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>
        /// The version information of the inventory service or <see langword="null"/> if no response was received.
        /// </returns>
        /// <exception cref="ArgumentNullException">Will be thrown if either <paramref name="inventoryService"/> is <see langword="null"/>.</exception>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.0.0.0: Initial version. <br/>    
        /// Version 1.1.9.0: Service version is no longer a required element. <br />
        /// </remarks>
        public static Oss.Common.ServiceVersion GetVersion(TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService), "Inventory service must be defined!");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetVersion");
            }

            GetVersionResponse response;

            try
            {
                response = inventoryService.GetVersion(inventoryService.AuthenticationHeader, new GetVersionRequest());
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetVersion");
                }
            }

            Oss.Common.ServiceVersion version = null;

            // A null response gives a null version instead of an exception.
            if (response != null)
            {
                version = new Oss.Common.ServiceVersion(response.SystemName, response.ServiceName, response.MajorVersion, response.MinorVersion, ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));
                version.SystemVersionNumber = response.SystemVersion;
                version.MicroVersion = response.MicroVersion;
                version.SystemBuildNumber = response.SystemBuildNumber;
            }

            return version;
        }

        /// <summary>
        /// Gets a tax model with the taxes it names.
        /// </summary>
        /// <param name="taxModelId">The unique identifier of the tax model.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The tax model or <see langword="null"/> if the service gives none.</returns>
        public static TorvoZo.Oss.Inventory.TaxModel GetTaxModel(System.Guid taxModelId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService), "Inventory service must be defined!");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetTaxModel");
            }

            GetTaxModelResponse response;

            try
            {
                response = inventoryService.GetTaxModel(inventoryService.AuthenticationHeader, new GetTaxModelRequest { TaxModelId = taxModelId.ToString() });
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetTaxModel");
                }
            }

            if (response == null || response.TaxModel == null)
            {
                return null;
            }

            return System.Linq.Enumerable.SingleOrDefault(new ConversionContext(languageCode, null).Convert(new[] { response.TaxModel }, response.Taxes));
        }

        /// <summary>
        /// Gets the dynamic pricing rule with the specified id.
        /// </summary>
        /// <param name="ruleId">The unique identifier of the rule.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The rule or <see langword="null"/> if the service gives none.</returns>
        public static TorvoZo.Oss.Inventory.Rule GetDynamicPricingRule(System.Guid ruleId, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService), "Inventory service must be defined!");

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetDynamicPricingRule");
            }

            GetDynamicPricingRuleResponse response;

            try
            {
                response = inventoryService.GetDynamicPricingRule(inventoryService.AuthenticationHeader, new GetDynamicPricingRuleRequest { RuleId = ruleId.ToString() });
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetDynamicPricingRule");
                }
            }

            return response == null || response.Rule == null ? null : response.Rule.Convert();
        }

        /// <summary>
        /// Gets the product descriptor information for a specified product.
        /// </summary>
        /// <param name="productId">The unique product identifier.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The product descriptor or <see langword="null"/> if the product was not found.</returns>
        public static Oss.Inventory.ProductDescriptor GetProductDescriptor(System.Guid productId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetProductRequest request = new GetProductRequest();
            request.ProductId = productId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetProduct");
            }

            GetProductResponse response;

            try
            {
                response = inventoryService.GetProduct(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetProduct");
                }
            }

            ProductDescriptor result = null;

            if (response.Product != null)
            {
                ConversionContext context = new ConversionContext(languageCode);
                result = response.Product.CreateProductDescriptor(context);
            }

            return result;
        }

        /// <summary>
        /// Gets a list of ticket medias by using the web service interface.
        /// </summary>
        /// <param name="catalogId">The unique catalog identifier.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The ticket medias of the catalog.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.10.0: no longer throws an exception of response is null (=> return an empty list). <br />
        /// </remarks>
        public static List<TicketMedia> GetTicketMedias(System.Guid catalogId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            // The list is created before the null guard, but it is only returned after a
            // successful call.
            List<TicketMedia> ticketMedias = new List<TicketMedia>();

            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetTicketMediasRequest request = new GetTicketMediasRequest { CatalogId = catalogId.ToString() };

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetTicketMedias");
            }

            GetTicketMediasResponse response;

            try
            {
                response = inventoryService.GetTicketMedias(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetTicketMedias");
                }
            }

            // A null TicketMedias array gives an empty list rather than null.
            if (response.TicketMedias == null) return ticketMedias;

            ConversionContext context = new ConversionContext(languageCode);

            foreach (Proxy.TicketMedia serviceTicketMedia in response.TicketMedias)
            {
                TorvoZo.Oss.Common.Ticketing.TicketMedia ticketMedia = serviceTicketMedia.Convert(context);
                ticketMedias.Add(ticketMedia);
            }

            return ticketMedias;
        }

        /// <summary>
        /// Gets the ticket media from the web service with the specified medi identifier.
        /// </summary>
        /// <param name="ticketMediaId">The unique identifier of the ticket media.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The ticket media or <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.10.0: no longer throws an exception of response is null (=> return null). <br />
        /// </remarks>
        public static TorvoZo.Oss.Common.Ticketing.TicketMedia GetTicketMedia(System.Guid ticketMediaId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            TorvoZo.Oss.Common.Ticketing.TicketMedia response = null;

            GetTicketMediaRequest request = new GetTicketMediaRequest();
            request.MediaId = ticketMediaId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetTicketMedia");
            }

            GetTicketMediaResponse proxyResponse;

            try
            {
                proxyResponse = inventoryService.GetTicketMedia(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetTicketMedia");
                }
            }

            if (proxyResponse.TicketMedia != null)
            {
                ConversionContext context = new ConversionContext(languageCode);
                response = proxyResponse.TicketMedia.Convert(context);
            }

            return response;
        }

        /// <summary>
        /// Gets a list of product groups which are available for the given paramters.
        /// </summary>
        /// <param name="productGroupType">The product group type.</param>
        /// <param name="productId">The associated product id.</param>
        /// <param name="consumerCategoryId">The consumer category id (<c>null</c> for all).</param>
        /// <param name="priceCategoryId">The price category id (<c>null</c> for all).</param>
        /// <param name="ownerShortName">The owner short name (<c>null</c> for no owner restrictions).</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="includeLocalizedNames">If set to <see langword="true"/> the returned <see cref="TorvoZo.Oss.Inventory.ProductGroup"/>s contains the localized names in all available languages.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The collection of available <see cref="TorvoZo.Oss.Inventory.ProductGroup"/>s.</returns>
        public static System.Collections.Generic.List<TorvoZo.Oss.Inventory.ProductGroup> GetProductGroups(ProductGroupType productGroupType, System.Guid productId, System.Guid? consumerCategoryId, System.Guid? priceCategoryId, string ownerShortName, string languageCode, bool includeLocalizedNames, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            System.Collections.Generic.List<TorvoZo.Oss.Inventory.ProductGroup> result = new System.Collections.Generic.List<TorvoZo.Oss.Inventory.ProductGroup>();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetProductGroups");
            }

            GetProductGroupsRequest request = new GetProductGroupsRequest();

            // Only Extension, Prolongation and Topup are mapped; any other value throws before the
            // request is sent, although OnWebServiceRequest has already fired above.
            switch (productGroupType)
            {
                case TorvoZo.Oss.Inventory.ProductGroupType.Extension:
                    request.ProductGroupType = ProductGroupTypeEnum.Extension;
                    break;
                case TorvoZo.Oss.Inventory.ProductGroupType.Prolongation:
                    request.ProductGroupType = ProductGroupTypeEnum.Prolongation;
                    break;
                case TorvoZo.Oss.Inventory.ProductGroupType.Topup:
                    request.ProductGroupType = ProductGroupTypeEnum.Topup;
                    break;
                default:
                    throw new System.NotImplementedException("unknown 'product group type'");
            }

            request.ProductId = productId.ToString();

            if (consumerCategoryId != null)
            {
                request.ConsumerCategoryId = consumerCategoryId.Value.ToString();
            }

            if (priceCategoryId != null)
            {
                request.PriceCategoryId = priceCategoryId.Value.ToString();
            }

            // An empty owner name is treated like null and leaves the element unset.
            if (!string.IsNullOrEmpty(ownerShortName))
            {
                request.OwnerShortName = ownerShortName;
            }

            GetProductGroupsResponse response;

            // There is no catch block here, which has the same effect as the rethrow used
            // elsewhere.
            try
            {
                response = inventoryService.GetProductGroups(inventoryService.AuthenticationHeader, request);
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetProductGroups");
                }
            }

            if (response.ProductGroups != null)
            {
                ConversionContext context = new ConversionContext(languageCode, null);

                foreach (Proxy.ProductGroup serviceProductGroup in response.ProductGroups)
                {
                    result.Add(serviceProductGroup.Convert(context, includeLocalizedNames));
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the details for a product category stored in the remote inventory.
        /// </summary>
        /// <param name="productCategoryId">The unique identifier of the product category.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The product category and its attribute type, both <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 0.9.8.0: New added.
        /// </remarks>
        public static System.Tuple<Category, AttributeType<string>> GetProductCategory(System.Guid productCategoryId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetProductCategoryRequest request = new GetProductCategoryRequest();
            request.ProductCategoryId = productCategoryId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetProductCategory");
            }

            GetProductCategoryResponse response;

            try
            {
                response = inventoryService.GetProductCategory(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetProductCategory");
                }
            }

            if (response.ProductCategory == null)
            {
                return new System.Tuple<Category, AttributeType<string>>(null, null);
            }

            ConversionContext context = new ConversionContext(languageCode);

            IList<Proxy.Category> categories = new List<Proxy.Category>();
            categories.Add(response.ProductCategory);
            AttributeType<string> productCategoryType = context.CreateAttributeType(
                categories,
                AttributeTypeConstants.AttributeTypeNameProductCategory,
                AttributeTypeConstants.AttributeTypeIdProductCategory);

            // The type must be registered in the context before CreateProductCategory, which looks
            // it up there.
            context.AddProductCategory(productCategoryType);
            return new System.Tuple<Category, AttributeType<string>>(context.CreateProductCategory(response.ProductCategory.Id), productCategoryType);
        }

        /// <summary>
        /// Gets the details for a consumer category stored in the remote inventory.
        /// </summary>
        /// <param name="consumerCategoryId">The unique identifier of the consumer category.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns>The consumer category and its attribute type, both <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 0.9.8.0: New added.
        /// </remarks>
        public static System.Tuple<Category, AttributeType<string>> GetConsumerCategory(System.Guid consumerCategoryId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetConsumerCategoryRequest request = new GetConsumerCategoryRequest();
            request.ConsumerCategoryId = consumerCategoryId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetConsumerCategory");
            }

            GetConsumerCategoryResponse response;

            try
            {
                response = inventoryService.GetConsumerCategory(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetConsumerCategory");
                }
            }

            if (response.ConsumerCategory == null)
            {
                return new System.Tuple<Category, AttributeType<string>>(null, null);
            }

            ConversionContext context = new ConversionContext(languageCode);

            IList<Proxy.Category> categories = new List<Proxy.Category>();
            categories.Add(response.ConsumerCategory);
            AttributeType<string> consumerCategoryType = context.CreateAttributeType(
                categories,
                AttributeTypeConstants.AttributeTypeNameConsumerCategory,
                AttributeTypeConstants.AttributeTypeIdConsumerCategory);

            // The type must be registered in the context before CreateConsumerCategory, which
            // looks it up there.
            context.AddConsumerCategory(consumerCategoryType);
            IList<string> ids = new List<string>();
            ids.Add(response.ConsumerCategory.Id);
            Category category = context.CreateConsumerCategory(ids);
            return new System.Tuple<Category, AttributeType<string>>(category, consumerCategoryType);
        }

        /// <summary>
        /// Gets the details for a price category stored in the remote inventory.
        /// </summary>
        /// <param name="priceCategoryId">The unique identifier of the price category.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns>The price category and its attribute type, both <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 0.9.8.0: New added.
        /// </remarks>
        public static System.Tuple<Category, AttributeType<string>> GetPriceCategory(System.Guid priceCategoryId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetPriceCategoryRequest request = new GetPriceCategoryRequest();
            request.PriceCategoryId = priceCategoryId.ToString();


            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPriceCategory");
            }

            GetPriceCategoryResponse response;

            try
            {
                response = inventoryService.GetPriceCategory(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPriceCategory");
                }
            }

            if (response.PriceCategory == null)
            {
                return new System.Tuple<Category, AttributeType<string>>(null, null);
            }

            ConversionContext context = new ConversionContext(languageCode);

            IList<Proxy.Category> categories = new List<Proxy.Category>();
            categories.Add(response.PriceCategory);
            // The variable name says consumer, but this holds the price category type built from
            // the price category constants.
            AttributeType<string> consumerCategoryType = context.CreateAttributeType(
                categories,
                AttributeTypeConstants.AttributeTypeNamePriceCategory,
                AttributeTypeConstants.AttributeTypeIdPriceCategory);

            // The type must be registered in the context before CreatePriceCategory, which looks
            // it up there.
            context.AddPriceCategory(consumerCategoryType);
            IList<string> ids = new List<string>();
            ids.Add(response.PriceCategory.Id);
            Category category = context.CreatePriceCategory(ids);
            return new System.Tuple<Category, AttributeType<string>>(category, consumerCategoryType);
        }

        /// <summary>
        /// Gets the details for an attribute type stored in the remote inventory.
        /// </summary>
        /// <param name="attributeTypeId">The unique identifier of the attribute type.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The attribute type or <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 0.9.8.0: New added.
        /// </remarks>
        public static AttributeType GetAttributeType(System.Guid attributeTypeId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetAttributeTypeRequest request = new GetAttributeTypeRequest();
            request.AttributeTypeId = attributeTypeId.ToString();

            ConversionContext context = new ConversionContext(languageCode);

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetAttributeType");
            }

            GetAttributeTypeResponse response;

            try
            {
                response = inventoryService.GetAttributeType(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetAttributeType");
                }
            }

            if (response.AttributeType == null)
            {
                return null;
            }

            return response.AttributeType.Convert(context);
        }

        /// <summary>
        /// Gets the ticket type associated with the specified print mask.
        /// </summary>
        /// <param name="printMaskId">The unique print mask identifier.</param>
        /// <param name="printMasks">The already known print masks.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The print mask or <see langword="null"/> if not found.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.10.0: no longer throws an exception of response is null (=> return null). <br />
        /// </remarks>
        public static PrintMask GetPrintMask(System.Guid printMaskId, IList<PrintMask> printMasks, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (printMasks is null) throw new System.ArgumentNullException(nameof(printMasks));
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            PrintMask response = null;

            GetPrintMaskRequest request = new GetPrintMaskRequest();
            request.PrintMaskId = printMaskId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPrintMask");
            }

            GetPrintMaskResponse proxyResponse;

            try
            {
                proxyResponse = inventoryService.GetPrintMask(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPrintMask");
                }
            }

            if (proxyResponse.PrintMask != null)
            {
                ConversionContext context = new ConversionContext(languageCode);
                // The known print masks are passed into the conversion so it can use them.
                response = proxyResponse.PrintMask.Convert(context, printMasks);
            }

            return response;
        }

        /// <summary>
        /// Gets the list of print masks available in the specified catalog from the web service.
        /// </summary>
        /// <param name="catalogId">The unique catalog identifier.</param>
        /// <param name="languageCode">The language code.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The print masks of the catalog.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.10.0: no longer throws an exception of response is null (=> return an empty list). <br />
        /// </remarks>
        public static List<PrintMask> GetPrintMasks(System.Guid catalogId, string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            List<PrintMask> ticketMedias = new List<PrintMask>();

            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetPrintMasksRequest request = new GetPrintMasksRequest();
            request.CatalogId = catalogId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPrintMasks");
            }

            GetPrintMasksResponse response;

            try
            {
                response = inventoryService.GetPrintMasks(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPrintMasks");
                }
            }

            if (response.PrintMasks != null)
            {
                ConversionContext context = new ConversionContext(languageCode);

                foreach (Proxy.PrintMask serviceTicketMedia in response.PrintMasks)
                {
                    // Null is passed in place of known print masks, unlike GetPrintMask.
                    PrintMask ticketType = serviceTicketMedia.Convert(context, null);
                    ticketMedias.Add(ticketType);
                }
            }

            return ticketMedias;
        }

        /// <summary>
        /// Gets the mandatory data for ticket definitions.
        /// </summary>
        /// <param name="catalogId">The catalog id.</param>
        /// <param name="ticketDefinitionName">Name of the ticket definition.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The mandatory fields of an E-Ticket definition.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.15.0: New added.
        /// </remarks>
        public static List<ETicketDefinitionFieldType> GetTicketDefinitionMandatoryData(System.Guid catalogId, string ticketDefinitionName, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            System.Collections.Generic.List<ETicketDefinitionFieldType> mandatoryData = new System.Collections.Generic.List<ETicketDefinitionFieldType>();

            GetTicketDefinitionMandatoryDataRequest request = new GetTicketDefinitionMandatoryDataRequest();
            request.CatalogId = catalogId.ToString();
            request.TicketDefinitionName = ticketDefinitionName;

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetTicketDefinitionMandatoryData");
            }

            PropertyValue[] response;

            try
            {
                response = inventoryService.GetTicketDefinitionMandatoryData(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetTicketDefinitionMandatoryData");
                }
            }

            if (response != null)
            {
                foreach (var data in response)
                {
                    // Each value is matched by name, ignoring case; a name that is not a member of
                    // ETicketDefinitionFieldType throws and aborts the whole list.
                    mandatoryData.Add((ETicketDefinitionFieldType)System.Enum.Parse(typeof(ETicketDefinitionFieldType), data.ToString(), true));
                }
            }

            return mandatoryData;
        }

        /// <summary>
        /// Gets the ticket media product assignments for the specified catalog from the web service.
        /// </summary>
        /// <param name="catalogId">Id of the catalog.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The ticket media product assignments of the catalog.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 2.0.0.0: New added.
        /// </remarks>
        public static List<TicketMediaProductAssignment> GetTicketMediaProductAssignments(System.Guid catalogId, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));
            GetTicketMediaProductAssignmentsRequest request = new GetTicketMediaProductAssignmentsRequest();
            request.CatalogId = catalogId.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetTicketMediaProductAssignments");
            }

            Proxy.TicketMediaProductAssignment[] response;

            try
            {
                response = inventoryService.GetTicketMediaProductAssignments(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetTicketMediaProductAssignments");
                }
            }

            List<TicketMediaProductAssignment> ticketMediaProductIds = new List<TicketMediaProductAssignment>();

            // A null response gives an empty list rather than null.
            if (response == null)
            {
                return ticketMediaProductIds;
            }

            foreach (Proxy.TicketMediaProductAssignment assignment in response)
            {
                TicketMediaProductAssignment ticketMediaProductId = assignment.Convert();
                ticketMediaProductIds.Add(ticketMediaProductId);
            }

            return ticketMediaProductIds;
        }

        /// <summary>
        /// Gets the required ticket keys for generation E-Ticket.
        /// </summary>
        /// <param name="productId">The unique identifier of the <see cref="TorvoZo.Oss.Inventory.Product"/>.</param>
        /// <param name="consumerCategoryId">The consumer category id (<c>null</c> for none).</param>
        /// <param name="priceCategoryId">The price category id (<c>null</c> for none).</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        /// <returns>The required E-Ticket keys or <see langword="null"/> if no response was received.</returns>
        /// <remarks>
        /// Release notes:<br />
        /// Version 1.1.18.0: New added.
        /// </remarks>
        public static ETicketRequiredKeys GetRequiredETicketKeys(System.Guid productId, System.Guid? consumerCategoryId, System.Guid? priceCategoryId, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            if (inventoryService is null) throw new System.ArgumentNullException(nameof(inventoryService));

            GetRequiredETicketKeysRequest request = new GetRequiredETicketKeysRequest();
            request.ProductId = productId.ToString();

            if (consumerCategoryId.HasValue) request.ConsumerCategoryId = consumerCategoryId.Value.ToString();

            if (priceCategoryId.HasValue) request.PriceCategoryId = priceCategoryId.Value.ToString();

            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetRequiredETicketKeys");
            }

            GetRequiredETicketKeysResponse response;

            try
            {
                response = inventoryService.GetRequiredETicketKeys(inventoryService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetRequiredETicketKeys");
                }
            }

            ETicketRequiredKeys eTicketRequiredKeys = null;

            if (response != null)
            {
                System.Collections.Generic.List<ETicketDefinitionFieldType> convertedMandatoryKeys = new System.Collections.Generic.List<ETicketDefinitionFieldType>();

                if (response.MandatoryKeys != null)
                {
                    foreach (var data in response.MandatoryKeys)
                    {
                        // Matched by name, ignoring case, as in GetTicketDefinitionMandatoryData;
                        // an unknown name throws.
                        convertedMandatoryKeys.Add((ETicketDefinitionFieldType)System.Enum.Parse(typeof(ETicketDefinitionFieldType), data.ToString(), true));
                    }
                }

                eTicketRequiredKeys = new ETicketRequiredKeys(response.eTicketEnabled, response.TicketDefinitionName, convertedMandatoryKeys);
            }

            return eTicketRequiredKeys;
        }

        #endregion



        #region private static methods

        /// <summary>
        /// Collects the price lists of the catalog in the conversion context and retrieves the price lists referenced by products but missing in the catalog.
        /// </summary>
        /// <param name="context">The conversion context receiving the price lists.</param>
        /// <param name="serviceCatalog">The catalog received from the web service.</param>
        /// <param name="inventoryService">The operator's inventory service.</param>
        private static void AddPricelistsToContext(ConversionContext context, TorvoZo.Oss.InventoryServices.Proxy.Catalog serviceCatalog, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            // The dictionary is replaced, not merged, so each GetCatalog call starts from only the
            // price lists of the current service catalog.
            context.PriceLists = new Dictionary<string, PriceList>();

            foreach (PriceList servicePriceList in serviceCatalog.PriceLists)
            {
                // Dictionary.Add throws on a duplicate price list id; that exception is not caught
                // here and aborts GetCatalog.
                context.PriceLists.Add(servicePriceList.Id, servicePriceList);
            }

            foreach (Proxy.Product serviceProduct in serviceCatalog.Products)
            {
                if (serviceProduct.PriceMaps == null) continue;

                foreach (Proxy.PriceMap priceMap in serviceProduct.PriceMaps)
                {
                    foreach (string priceListId in priceMap.PriceListId)
                    {
                        // A price list referenced by several products is fetched at most once,
                        // because it is stored in the dictionary after the first successful
                        // retrieval.
                        if (context.PriceLists.ContainsKey(priceListId)) continue;

                        // The placeholder name is used only in trace messages when the product has
                        // no localized name.
                        string productName = "???";

                        if (serviceProduct.Name != null && serviceProduct.Name.Length != 0)
                        {
                            productName = serviceProduct.Name[0].Text;
                        }

                        // A failed single price list request is traced and skipped, so the catalog
                        // still loads; products that reference that list then convert without it.
                        try
                        {
                            GetPriceListResponse priceListResponse = inventoryService.GetPriceList(inventoryService.AuthenticationHeader, new GetPriceListRequest { PriceListId = priceListId });

                            if (priceListResponse.PriceList != null)
                            {
                                // The key is the Id returned by the service rather than the
                                // requested priceListId; if the two differ, the same id can be
                                // requested again and Add can throw on a duplicate.
                                context.PriceLists.Add(priceListResponse.PriceList.Id, priceListResponse.PriceList);

                                string priceListName = priceListResponse.PriceList.Id;

                                if (priceListResponse.PriceList.Name != null && priceListResponse.PriceList.Name.Length != 0)
                                {
                                    priceListName = priceListResponse.PriceList.Name[0].Text;
                                }

                                Trace.Write(string.Format("Inventory.AddPricelistsToContext: Price list '{0}' had to be retrieved for product '{1}'", priceListName, productName), TraceLevel.Warning, "Inventory", "OSS");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Trace.WriteException(string.Format("Inventory.AddPricelistsToContext: Error retrieving price list '{0}' for product '{1}'", priceListId, productName), ex, "Inventory", "OSS");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order of steps matters here. The category attribute types must be registered in the
        /// context and on the catalog before validity categories, price lists and products are
        /// converted, because those conversions create attributes from the catalog's and the
        /// context's category types.
        /// </summary>
        private static Oss.Inventory.Catalog ConvertCatalog(TorvoZo.Oss.InventoryServices.Proxy.Catalog serviceCatalog, ConversionContext context, System.Guid catalogId, bool includeLocalizedNames)
        {
            // The catalog is built step by step from the service catalog; each part is added
            // through the catalog's own Add methods.
            Oss.Inventory.Catalog catalog = new Oss.Inventory.Catalog(false);

            foreach (Oss.Common.Attributes.AttributeType attributeType in context.Convert(serviceCatalog.AttributeTypes))
            {
                catalog.AddAttributeType(attributeType);
            }

            AttributeType<string> priceCategory = context.CreateAttributeType(
                serviceCatalog.PriceCategories,
                AttributeTypeConstants.AttributeTypeNamePriceCategory,
                AttributeTypeConstants.AttributeTypeIdPriceCategory,
                includeLocalizedNames);
            context.AddPriceCategory(priceCategory);
            catalog.PriceCategory = priceCategory;
            AttributeType<string> consumerCategory = context.CreateAttributeType(
                serviceCatalog.ConsumerCategories,
                AttributeTypeConstants.AttributeTypeNameConsumerCategory,
                AttributeTypeConstants.AttributeTypeIdConsumerCategory,
                includeLocalizedNames);
            context.AddConsumerCategory(consumerCategory);
            catalog.ConsumerCategory = consumerCategory;
            catalog.ConsumerCategoryExternalIdDictionary = context.CreateConsumerCategoryIdDictionary(serviceCatalog.ConsumerCategories);
            AttributeType<string> productCategory = context.CreateAttributeType(
                serviceCatalog.ProductCategories,
                AttributeTypeConstants.AttributeTypeNameProductCategory,
                AttributeTypeConstants.AttributeTypeIdProductCategory,
                includeLocalizedNames);
            context.AddProductCategory(productCategory);
            catalog.ProductCategory = productCategory;
            AttributeType<string> validityCategory = context.CreateAttributeType(
                serviceCatalog.ValidityCategories,
                AttributeTypeConstants.AttributeTypeNameValidityCategory,
                AttributeTypeConstants.AttributeTypeIdValidityCategory,
                includeLocalizedNames);
            context.AddValidityCategory(validityCategory);
            catalog.ValidityCategory = validityCategory;

            foreach (TaxModel taxModel in context.Convert(serviceCatalog.TaxModels, serviceCatalog.Taxes))
            {
                catalog.AddTaxModel(taxModel);
            }

            foreach (TicketMedia ticketMedia in context.Convert(serviceCatalog.TicketMedias))
            {
                catalog.AddTicketMedia(ticketMedia);
            }

            foreach (PrintMask ticketType in context.Convert(serviceCatalog.PrintMasks))
            {
                catalog.AddPrintMask(ticketType);
            }

            foreach (Oss.Common.Time.TimePeriod timePeriod in context.Convert(serviceCatalog.TimePeriods))
            {
                catalog.AddTimePeriod(timePeriod);
            }

            // The raw service validity categories are kept by id in the context for later
            // conversions; Add throws on a duplicate id, so the service must return each validity
            // category only once.
            context.ServiceValidityCategories = new Dictionary<string, TorvoZo.Oss.InventoryServices.Proxy.Category>();

            foreach (TorvoZo.Oss.InventoryServices.Proxy.Category serviceCategory in serviceCatalog.ValidityCategories) // convert validity categories
            {
                context.ServiceValidityCategories.Add(serviceCategory.Id, serviceCategory);
                Oss.Inventory.ValidityCategory category = ConvertValidityCategory(serviceCategory, catalog);
                if (category != null)
                {
                    catalog.AddValidityCategory(category);
                }
            }

            // PriceLists is filled by AddPricelistsToContext before this method runs; the null
            // check covers a context where that step never ran.
            if (context.PriceLists != null)
            {
                // The try surrounds the whole loop, so the first failing price list stops the
                // conversion of all remaining ones; lists already added stay in the catalog, and
                // the error is only traced.
                try
                {
                    foreach (PriceList servicePriceList in context.PriceLists.Values)
                    {
                        Oss.Inventory.PriceList priceList = servicePriceList.Convert(context, catalog);
                        if (priceList != null)
                        {
                            catalog.AddPriceList(priceList);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Trace.WriteException("Inventory.ConvertCatalog: Error converting price lists for catalog '" + catalogId + "'", ex, "Inventory", "OSS");
                }
            }

            // Products are converted last because they refer to price lists, categories, tax
            // models, ticket medias and print masks that must already be in the catalog.
            foreach (Oss.Inventory.Product productItem in context.Convert(serviceCatalog.ReferencedProducts, serviceCatalog.Products, catalogId, includeLocalizedNames))
            {
                catalog.AddProduct(productItem);
            }

            return catalog;
        }

        /// <summary>
        /// Create a new category out of a given category id.
        /// </summary>
        /// <param name="categoryId">The category id.</param>
        /// <param name="catalog">The catalog providing the validity category attribute type.</param>
        /// <returns>The newly created validity category.</returns>
        /// <exception cref="ArgumentNullException">On missing <paramref name="catalog"/> this exception will be thrown.</exception>
        private static Oss.Inventory.ValidityCategory CreateValidityCategory(string categoryId, Oss.Inventory.Catalog catalog)
        {
            // Only a missing catalog throws; an empty or null category id yields null, and so does
            // a catalog without a validity category attribute type, so callers must expect null in
            // both cases.
            if (catalog is null) throw new System.ArgumentNullException(nameof(catalog));
            if (string.IsNullOrEmpty(categoryId)) return null;

            Oss.Inventory.ValidityCategory category = null;

            if (catalog.ValidityCategory != null)
            {
                category = new Oss.Inventory.ValidityCategory(catalog.ValidityCategory.CreateAttribute(categoryId));
            }

            return category;
        }

        /// <summary>
        /// Converts the specified validity category.
        /// </summary>
        /// <param name="serviceCategory">The category received from the web service.</param>
        /// <param name="catalog">The catalog providing the validity category attribute type.</param>
        /// <returns>The converted validity category or <see langword="null"/> if the category is no validity category.</returns>
        private static Oss.Inventory.ValidityCategory ConvertValidityCategory(TorvoZo.Oss.InventoryServices.Proxy.Category serviceCategory, Oss.Inventory.Catalog catalog)
        {
            Oss.Inventory.ValidityCategory result = null;
            // Only entries whose runtime type is the proxy ValidityCategory carry MainValidity;
            // any other category type in the list gives null, and ConvertCatalog then skips it.
            Proxy.ValidityCategory serviceValidityCategory = serviceCategory as Proxy.ValidityCategory;

            if (serviceValidityCategory != null)
            {
                try
                {
                    // CreateValidityCategory can return null when the catalog has no validity
                    // category type; the next assignment then throws and the catch below runs
                    // CreateValidityCategory again, which returns null once more.
                    result = CreateValidityCategory(serviceValidityCategory.Id, catalog);
                    result.Variable = serviceValidityCategory.MainValidity.Variable;
                    result.ValueQuantity = new Quantity(
                        ServiceHelper.DecimalTrimTrailingZeros(serviceValidityCategory.MainValidity.ValidityValue),
                        ConversionContext.ConvertQuantityUnit(serviceValidityCategory.MainValidity.ValueUnit));

                    // The bounds are checked in both directions on purpose: ValidityValue must lie
                    // within MinValue..MaxValue, and MinValue must not exceed MaxValue. For
                    // example, min 1, value 3, max 2 fails on the value check before the
                    // quantities are set.
                    if (serviceValidityCategory.MainValidity.MaxValueSpecified)
                    {
                        if (serviceValidityCategory.MainValidity.ValidityValue > serviceValidityCategory.MainValidity.MaxValue)
                        {
                            throw new System.ArgumentException("Validity value quantity must not be greater than max value");
                        }

                        if (serviceValidityCategory.MainValidity.MinValueSpecified && serviceValidityCategory.MainValidity.MaxValue < serviceValidityCategory.MainValidity.MinValue)
                        {
                            throw new System.ArgumentException("Validity max value quantity must not be less than min value");
                        }

                        result.MaxValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceValidityCategory.MainValidity.MaxValue), ConversionContext.ConvertQuantityUnit(serviceValidityCategory.MainValidity.ValueUnit));
                    }
                    else
                    {
                        result.MaxValueQuantity = Quantity.Zero;
                    }

                    if (serviceValidityCategory.MainValidity.MinValueSpecified)
                    {
                        if (serviceValidityCategory.MainValidity.ValidityValue < serviceValidityCategory.MainValidity.MinValue)
                        {
                            throw new System.ArgumentException("Validity value quantity must not be less than min value");
                        }

                        if (serviceValidityCategory.MainValidity.MaxValueSpecified && serviceValidityCategory.MainValidity.MinValue > serviceValidityCategory.MainValidity.MaxValue)
                        {
                            throw new System.ArgumentException("Validity min value quantity must not be greater than max value");
                        }

                        result.MinValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceValidityCategory.MainValidity.MinValue), ConversionContext.ConvertQuantityUnit(serviceValidityCategory.MainValidity.ValueUnit));
                    }
                    else
                    {
                        result.MinValueQuantity = Quantity.Zero;
                    }
                }
                catch
                {
                    // A fresh instance is created here rather than reusing the partly filled
                    // result, so no half-set quantities survive the failure.
                    result = CreateValidityCategory(serviceValidityCategory.Id, catalog);
                }
            }

            return result;
        }
        #endregion
    }
}
