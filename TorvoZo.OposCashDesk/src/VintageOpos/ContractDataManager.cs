/*
 * Finds the contract contact set for the current point of sale, gathers that contact's contracts
 * with each given contractor, and uses them to restrict and tag products. The constructor runs
 * Initialize once, and every lookup failure there is logged and skipped. IsActive holds only when
 * a contact was found and at least one contract was gathered. While it does not hold, CheckProduct
 * allows everything, GetContractIdForProduct finds nothing and AddSoldForContractIdAttribute
 * changes nothing. GetProducts maps the contracts' product ids onto products from loaded catalogs.
 */
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using System;
using System.Collections.Generic;

namespace TorvoZo.OposCashDesk.VintageOpos
{
    class ContractDataManager
    {
        /// <summary>
        /// Stores the dependencies and loads contract data at once; a null manager or a null or
        /// empty contractor list leaves both properties null, so IsActive is false.
        /// </summary>
        public ContractDataManager(SalesServiceManager salesServiceManager, IList<Contractor> contractors)
        {
            this._salesServiceManager = salesServiceManager;
            this._contractors = contractors;

            this.Initialize();
        }

        /// <summary>
        /// Setting this from outside does not reload ContractorContracts, so the two can disagree.
        /// </summary>
        public Contact ContractContact { get; set; }

        /// <summary>
        /// Null until a contact is found; it may stay empty if every contractor lookup failed or
        /// returned nothing.
        /// </summary>
        public List<ContractorContract> ContractorContracts { get; set; }

        #region Privates

        private void Initialize()
        {
            if (this._salesServiceManager == null) return;
            if (this._contractors == null) return;
            if (this._contractors.Count == 0) return;

            try
            {
                // read contractcontact id from sales config
                var contractContactIdFromSalesConfig = Guid.Empty;

                // The key must exist and its value must parse as a Guid; otherwise nothing is
                // loaded and both properties keep their values.
                if (this._salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelProperties.ContainsKey("ContractContactId") &&
                    Guid.TryParse(this._salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelProperties["ContractContactId"], out contractContactIdFromSalesConfig))
                {
                    // Loads only when no contact is held or the configured id differs; Initialize
                    // runs only from the constructor, where ContractContact is still null, so the
                    // load always happens there.
                    if (this.ContractContact == null || (this.ContractContact != null && contractContactIdFromSalesConfig != this.ContractContact.Id))
                    {
                        Contact contractContact = null;
                        // A throwing GetContact is logged and handled like a missing contact.
                        try
                        {
                            contractContact = this._salesServiceManager.GetContact(contractContactIdFromSalesConfig);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteException("Could not find contract contact with id " + contractContactIdFromSalesConfig.ToString(), ex);
                        }
                        if (contractContact != null)
                        {
                            this.ContractContact = contractContact;

                            // A new list per load keeps a previous contact's contracts from mixing
                            // in.
                            this.ContractorContracts = new List<ContractorContract>();

                            foreach (var contractor in this._contractors)
                            {
                                // Each contractor has its own try, so one failing contractor is
                                // logged and the others still add their contracts.
                                try
                                {
                                    var contract = this._salesServiceManager.GetContractorContracts(contractor.Id.ToString(), this.ContractContact.Id.ToString());
                                    this.ContractorContracts.AddRange(contract);
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteException("Could not find contract for contact with id " + this.ContractContact.Id.ToString() + " for contractor with id " + contractor.Id.ToString(), ex);
                                }
                            }
                        }
                        else
                        {
                            // A missing contact makes IsActive false; ContractorContracts is left
                            // as it was, which is null on the first run.
                            this.ContractContact = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so construction never fails because of contract loading.
                Trace.WriteException("Could initialize ContractDataManager!", ex);
            }
        }

        #endregion

        #region Internals 

        /// <summary>
        /// ContractorContracts must be non-null here. Product ids that do not parse as Guids are
        /// skipped. For each parsed id, every catalog in catalogInfos is loaded again, so the work
        /// grows with contract products times catalogs. Contains stops a product covered by several
        /// contracts or catalogs from being added twice.
        /// </summary>
        internal List<Product> GetProducts(IList<CatalogInfo> catalogInfos)
        {
            var productList = new List<Product>();

            foreach (var contract in this.ContractorContracts)
            {
                foreach (var sellableProduct in contract.SellableProducts)
                {
                    var productID = Guid.Empty;
                    if (Guid.TryParse(sellableProduct.ProductIdentifier.ProductId, out productID))
                    {
                        foreach (var catalogInfo in catalogInfos)
                        {
                            var catalog = this._salesServiceManager.LoadCatalog(catalogInfo);
                            var products = catalog.Catalog.Products;
                            
                            foreach (var product in products)
                            {
                                if (productID == product.Id)
                                {
                                    if (!productList.Contains(product))
                                        productList.Add(product);
                                }
                            }
                        }
                    }
                }
            }

            return productList;
        }

        /// <summary>
        /// Returns true when no contract data is active; otherwise returns true only when some
        /// contract covers the product with matching categories.
        /// </summary>
        internal bool CheckProduct(TorvoZo.Oss.Inventory.Product product, TorvoZo.Oss.Inventory.Category consumerCategory, TorvoZo.Oss.Inventory.Category priceCategory)
        {
            if (this.ContractorContracts == null)
                return true;

            if (!this.IsActive) return true;

            return this.GetContractIdForProduct(product, consumerCategory, priceCategory) != null;
        }

        /// <summary>
        /// Scans contracts in list order and returns the first match.
        /// </summary>
        internal string GetContractIdForProduct(TorvoZo.Oss.Inventory.Product product, TorvoZo.Oss.Inventory.Category consumerCategory, TorvoZo.Oss.Inventory.Category priceCategory)
        {
            if (this.ContractorContracts == null)
                return null;
            if (!this.IsActive) return null;

            foreach (var contract in this.ContractorContracts)
            {
                foreach (var sellableProduct in contract.SellableProducts)
                {
                    // Compared as strings, so the contract's ProductId must be in
                    // Guid.ToString()'s lowercase hyphenated form to match.
                    var productId = product.Id.ToString();
                    if (productId == sellableProduct.ProductIdentifier.ProductId)
                    {
                        // A null category argument or an empty contract category id matches
                        // anything; otherwise the ids must be equal. For example, a contract item
                        // with an empty consumer id and price id "P1" matches any consumer
                        // category with price category "P1" or null, but not "P2".
                        if (consumerCategory == null || string.IsNullOrEmpty(sellableProduct.ProductIdentifier.ConsumerCategoryId) ||
                            !(sellableProduct.ProductIdentifier.ConsumerCategoryId != consumerCategory.Id))
                        {
                            if (priceCategory == null || string.IsNullOrEmpty(sellableProduct.ProductIdentifier.PriceCategoryId) ||
                                !(sellableProduct.ProductIdentifier.PriceCategoryId != priceCategory.Id))
                            {
                                return contract.Id;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// add contract info to order
        /// </summary>
        internal bool AddSoldForContractIdAttribute(Order order)
        {
            // Always returns true. Each item that has a contract match gets a "SoldForContractId"
            // string attribute holding the contract id, typed by its catalog's default string
            // attribute type; other items are left unchanged.
            if (this.ContractorContracts == null)
                return true;
            if (!this.IsActive) return true;

            foreach (var orderItem in order.OrderItems)
            {
                var contractId = this.GetContractIdForProduct(orderItem.Product, orderItem.ConsumerCategory, orderItem.PriceCategory);
                if (contractId != null)
                {
                    var attributeType = this._salesServiceManager.GetCatalogForProduct(orderItem.ProductId).DefaultStringAttributeType;
                    orderItem.AddStringAttribute(attributeType, "SoldForContractId", "SoldForContractId", "ContractId", contractId);
                }
            }

            return true;
        }

        public bool IsActive
        {
            get 
            { 
                // The third condition reduces to a non-empty list.
                return this.ContractContact != null
                    && this.ContractorContracts != null
                    && !(this.ContractorContracts != null && this.ContractorContracts.Count == 0);
            }
        }

        #endregion

        #region Vars

        private SalesServiceManager _salesServiceManager = null;

        private IList<Contractor> _contractors = null;

        #endregion
    }
}
