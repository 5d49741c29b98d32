/*
 * Caches catalog data for the cash desk. Add takes a CatalogContext and records its contractor,
 * the context itself and each product of its catalog, all keyed by Guid; the lookups then answer
 * which contractor, catalog or pool name belongs to a product. E-ticket requirements are fetched
 * from a SalesServiceManager on demand and cached per product, consumer category and price
 * category, and GetETicketType and the mandatory-field check both go through that cache. Clear
 * empties all four dictionaries, so a reload must call Add again for every context.
 */
using System.Collections.Generic;

using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.SalesServices;
using System;
using System.Linq;

namespace TorvoZo.OposCashDesk
{
    public class CatalogDictionary
    {
        /// <summary>
        /// Maps a product id to the product together with the context and contractor it was first
        /// added under.
        /// </summary>
        private Dictionary<System.Guid, ProductInfo> _productDictionary = new Dictionary<System.Guid, ProductInfo>();

        private Dictionary<System.Guid, Contractor> _contractorDictionary = new Dictionary<System.Guid, Contractor>();

        private Dictionary<System.Guid, CatalogContext> _catalogContextDictionary = new Dictionary<System.Guid, CatalogContext>();

        /// <summary>
        /// Service answers keyed by the three Guids concatenated. A null answer is stored too, so a
        /// combination without e-ticket keys is not sent to the service again.
        /// </summary>
        private Dictionary<string, ETicketRequiredKeys> _eTicketRequiredKeys = new Dictionary<string, ETicketRequiredKeys>();

        /// <summary>
        /// ToList builds a new list on every read, so callers can change it without touching the
        /// cache.
        /// </summary>
        public List<Contractor> Contractors
        {
            get
            {
                return _contractorDictionary.Values.ToList();
            }
        }
        
        public void Clear()
        {
            _productDictionary.Clear();
            _contractorDictionary.Clear();
            _catalogContextDictionary.Clear();
            _eTicketRequiredKeys.Clear();
        }

        /// <summary>
        /// Every insert is first-come: a contractor, catalog id or product id already present is
        /// skipped. A product that appears in two catalogs keeps the context and contractor of the
        /// first one added.
        /// </summary>
        internal void Add(CatalogContext catalogContext)
        {
            if (!_contractorDictionary.Keys.Contains(catalogContext.Contractor.Id))
            {
                _contractorDictionary.Add(catalogContext.Contractor.Id, catalogContext.Contractor);
            }

            if (!_catalogContextDictionary.Keys.Contains(catalogContext.CatalogId))
            {
                _catalogContextDictionary.Add(catalogContext.CatalogId, catalogContext);
            }

            foreach (Product product in catalogContext.Catalog.Products)
            {                
                if (!_productDictionary.ContainsKey(product.Id))
                {
                    _productDictionary.Add(product.Id, new ProductInfo(product, catalogContext, catalogContext.Contractor));
                }                                
            }
        }

        internal Contractor GetContractorForProduct(System.Guid productId)
        {
            if (_productDictionary.ContainsKey(productId))
            {
                return _productDictionary[productId].Contractor;
            }

            return null;
        }

        /// <summary>
        /// Prefers the product's category display name. Otherwise it returns the display value of
        /// the first non-empty attribute whose name matches ATTRIBUTE_POOLNAME ignoring case, and
        /// otherwise an empty string, which is also the result for an unknown product id.
        /// </summary>
        internal string GetPoolInformation(Guid productId)
        {
            if (_productDictionary.ContainsKey(productId))
            {
                Product product = _productDictionary[productId].Product;
                if(product.HasProductCategory && !string.IsNullOrEmpty(product.ProductCategory.DisplayName))
                {
                    return product.ProductCategory.DisplayName;
                }
                else
                {
                    TorvoZo.Oss.Common.Attributes.ObjectAttributesCollection attributes = product.GetAttributes((Category)null, (Category)null, false);
                    if (attributes != null && attributes.Count > 0)
                    {
                        foreach (var attribute in attributes)
                        {
                            if (attribute.Name.ToUpper() == AttributeKeys.ATTRIBUTE_POOLNAME.ToUpper() && attribute.DisplayValue.Length > 0)
                            {
                                return attribute.DisplayValue;
                            }
                        }
                    }
                }
            }

            return string.Empty;
        }

        internal Catalog GetCatalogForProduct(System.Guid productId)
        {
            if (_productDictionary.ContainsKey(productId))
            {
                return _productDictionary[productId].CatalogContext.Catalog;
            }

            return null;
        }

        /// <summary>
        /// An unknown product yields Guid.Empty rather than throwing.
        /// </summary>
        internal System.Guid GetCatalogIdForProduct(System.Guid productId)
        {
            if (_productDictionary.ContainsKey(productId))
            {
                return _productDictionary[productId].CatalogContext.CatalogId;
            }

            return System.Guid.Empty;
        }

        /// <summary>
        /// ETicket, NetPayment and Contingent share Email's value, so neither comparisons nor
        /// switch cases can tell them apart.
        /// </summary>
        public enum ETicketType
        {
            Email,
            MobileFlow,
            None,
            // Names the callers give the e-mailed ticket.
            ETicket = Email,
            NetPayment = Email,
            Contingent = Email
        }

        /// <summary>
        /// Classifies by ticket definition name. A name containing "BLE" or "Mobile.Flow"
        /// (case-sensitive) gives MobileFlow; any other non-null name, even an empty one, gives
        /// Email; no keys or a null name gives None.
        /// </summary>
        public ETicketType GetETicketType(SalesServiceManager salesServiceManager, System.Guid productId, System.Guid consumerCategoryId, System.Guid priceCategoryId)
        {
            ETicketRequiredKeys requiredKeys = GetRequiredETicketKeys(salesServiceManager, productId, consumerCategoryId, priceCategoryId);
            if (requiredKeys != null && requiredKeys.TicketDefinitionName != null)
            {
                if (requiredKeys.TicketDefinitionName.Contains("BLE") || requiredKeys.TicketDefinitionName.Contains("Mobile.Flow"))
                {
                    return ETicketType.MobileFlow;
                }
                else
                {
                    return ETicketType.Email;
                }
            }

            return ETicketType.None;
        }

        /// <summary>
        /// Returns the cached keys when this Guid combination was looked up before; otherwise it
        /// asks the service, passing empty category Guids as null, and caches the answer. If the
        /// answer is null or has no definition name and a category was given, it retries once with
        /// both categories empty. That retry cannot recurse further. For example, product P with
        /// consumer C is looked up first under P+C+Empty and then under P+Empty+Empty.
        /// </summary>
        public ETicketRequiredKeys GetRequiredETicketKeys(SalesServiceManager salesServiceManager, System.Guid productId, System.Guid consumerCategoryId, System.Guid priceCategoryId)
        {
            ETicketRequiredKeys requiredKeys = null;

            // Each Guid.ToString() has the fixed 36-character form, so two different triples
            // cannot produce the same key.
            string dictionaryKey = productId.ToString() + consumerCategoryId.ToString() + priceCategoryId.ToString();
            if (_eTicketRequiredKeys.ContainsKey(dictionaryKey))
            {
                requiredKeys = _eTicketRequiredKeys[dictionaryKey];
                if(requiredKeys == null || String.IsNullOrEmpty(requiredKeys.TicketDefinitionName))
                {
                    if(consumerCategoryId != System.Guid.Empty || priceCategoryId != System.Guid.Empty)
                    {
                        // eventuell war die Zuordnung mit der Consumer- und Price-Category zu spezifisch
                        // versuche das ganze ohne Berücksichtigung der Kategorien nochmal
                        return GetRequiredETicketKeys(salesServiceManager, productId, System.Guid.Empty, System.Guid.Empty);
                    }
                }

                return requiredKeys;
            }
            else
            {
                try
                {
                    requiredKeys = salesServiceManager.GetRequiredETicketKeys(productId, consumerCategoryId == System.Guid.Empty ? (System.Guid?)null : consumerCategoryId, priceCategoryId == System.Guid.Empty ? (System.Guid?)null : priceCategoryId);
                    // The answer is cached before the fallback check, so a later hit on this key
                    // takes the fallback branch above without calling the service.
                    _eTicketRequiredKeys.Add(dictionaryKey, requiredKeys);

                    if (requiredKeys == null || String.IsNullOrEmpty(requiredKeys.TicketDefinitionName))
                    {
                        if (consumerCategoryId != System.Guid.Empty || priceCategoryId != System.Guid.Empty)
                        {
                            // eventuell war die Zuordnung mit der Consumer- und Price-Category zu spezifisch
                            // versuche das ganze ohne Berücksichtigung der Kategorien nochmal
                            return GetRequiredETicketKeys(salesServiceManager, productId, System.Guid.Empty, System.Guid.Empty);
                        }
                    }

                    return requiredKeys;
                }
                catch 
                {
                    // A failed service call is not cached, so the next call for the same key asks
                    // the service again.
                    return null;
                }
            }
        }

        /// <summary>
        /// True when the resolved keys make any of eight per-item contact fields mandatory: first
        /// name, last name, city, country, country of residence, first address line, postal code or
        /// state. False when no keys are found, including after a service failure.
        /// </summary>
        internal bool ETicketKeyContainsTicketItemContactMandatoryDefinition(SalesServiceManager salesServiceManager, System.Guid productId, System.Guid consumerCategoryId, System.Guid priceCategoryId)
        {
            ETicketRequiredKeys requiredKeys = GetRequiredETicketKeys(salesServiceManager, productId, consumerCategoryId, priceCategoryId);
            if (requiredKeys != null && 
                ( requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemFirstname)
               || requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemLastname)
               || requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemAddressCity)
               || requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemAddressCountry)
               || requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemAddressCountryOfResidence)
               || requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemAddressLine1)
               || requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemAddressPostalCode)
               || requiredKeys.MandatoryKeys.Contains(ETicketDefinitionFieldType.ItemAddressState)))
            {
                return true;
            }
            return false;
        }
    }
}
