/*
 * Converts a catalog product received from the sales channel service into a domain inventory
 * product and fills in its attributes, prices, calculation rules, characteristics and
 * identification types. Each step resolves categories, price lists, time periods and tax models
 * either through a domain catalog, when one is passed, or through the conversion context. A
 * concrete subclass implements Convert, which is expected to call ConvertArguments for the scalar
 * fields and then AddValues. In the catalog path, category types missing from the catalog are
 * fetched from the inventory service and written back onto that catalog, so later products
 * converted against the same catalog see the extended types. Failures on single attributes, rules,
 * prices or identification types are written to the trace and the entry is skipped rather than
 * aborting the whole conversion.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using TorvoZo.Common.Financial;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Attributes;
    using TorvoZo.Oss.Common.Time;
    using TorvoZo.Oss.Inventory;

    public abstract partial class Product
    {
        /// <summary>
        /// Implemented by each concrete product kind; includeLocalizedNames is passed through to
        /// the implementation, and catalog may be null, in which case lookups go through the
        /// context instead.
        /// </summary>
        public abstract TorvoZo.Oss.Inventory.Product Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, bool includeLocalizedNames);

        /// <summary>
        /// Copies every attribute map entry onto the product. An entry with a key is scoped to the
        /// consumer and price categories named in that key; an entry without a key is added
        /// unscoped. Category lookups run against the catalog when it is not null and against the
        /// context otherwise, and each lookup is given the product's own category type as its base.
        /// </summary>
        protected void AddAttributes(TorvoZo.Oss.Inventory.Product product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }
            if (this.Attributes != null)
            {
                foreach (AttributeMapItem attributeMapItem in this.Attributes)
                {
                    if (attributeMapItem.Key != null)
                    {
                        // A null category here means the attribute applies to all consumer
                        // categories, so it stays null when the key names no consumer category id.
                        TorvoZo.Oss.Inventory.Category consumerCategory = null;
                        if (attributeMapItem.Key.ConsumerCategoryId != null)
                        {
                            try
                            {
                                // The context overload also receives the product name, which the
                                // catalog overload does not take.
                                consumerCategory = catalog != null ? catalog.CreateConsumerCategory(product.ConsumerCategory, attributeMapItem.Key.ConsumerCategoryId) : context.CreateConsumerCategory(product.ConsumerCategory, attributeMapItem.Key.ConsumerCategoryId, product.Name);
                            }
                            catch (Exception ex)
                            {
                                TorvoZo.Common.Trace.Trace.Write("InventoryServiceTypes.AddAttributes() for consumer category '" + attributeMapItem.Key.ConsumerCategoryId + "' failed - Details=" + ex.Message, TraceLevel.Error, "Inventory", "OSS");
                                // A failed consumer category lookup drops the whole attribute, and
                                // the price category lookup for it is never attempted.
                                continue;
                            }
                        }
                        TorvoZo.Oss.Inventory.Category priceCategory = null;
                        if (attributeMapItem.Key.PriceCategoryId != null)
                        {
                            try
                            {
                                priceCategory = catalog != null ? catalog.CreatePriceCategory(product.PriceCategory, attributeMapItem.Key.PriceCategoryId) : context.CreatePriceCategory(product.PriceCategory, attributeMapItem.Key.PriceCategoryId, product.Name);
                            }
                            catch (Exception ex)
                            {
                                TorvoZo.Common.Trace.Trace.Write("InventoryServiceTypes.AddAttributes() for price category '" + attributeMapItem.Key.PriceCategoryId + "' failed - Details=" + ex.Message, TraceLevel.Error, "Inventory", "OSS");
                                // Same rule for the price category: the attribute is skipped, not
                                // added with a partial scope.
                                continue;
                            }
                        }
                        // The catalog overload of the attribute conversion takes a third argument,
                        // passed here as null; without a catalog only the context is used.
                        AttributeInstance attributeInstance = (catalog != null) ? attributeMapItem.Value.Attribute.Convert(context, catalog, null) : attributeMapItem.Value.Attribute.Convert(context);
                        product.AddAttribute(consumerCategory, priceCategory, attributeInstance);
                    }
                    else
                    {
                        // A key-less entry is added with both categories null, so it is not
                        // restricted to any consumer or price category.
                        AttributeInstance attributeInstance = (catalog != null) ? attributeMapItem.Value.Attribute.Convert(context, catalog, null) : attributeMapItem.Value.Attribute.Convert(context);
                        product.AddAttribute(null, null, attributeInstance);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one price calculation rule per calculation setting that has a rule set, scoped to
        /// the setting's optional consumer and price categories. Unlike AddAttributes, a failed
        /// lookup is collected into errorMessage and logged once for the setting after both
        /// lookups, naming the product.
        /// </summary>
        protected void AddCalculationSettings(TorvoZo.Oss.Inventory.Product product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }
            if (this.CalculationSettings != null)
            {
                foreach (CalculationSetting calcSettings in this.CalculationSettings)
                {
                    // Settings whose CalculationRuleSpecified flag is false are ignored entirely;
                    // CalculationRule would otherwise hold its default enum value.
                    if (calcSettings.CalculationRuleSpecified)
                    {
                        bool failed = false;
                        string errorMessage = null;
                        TorvoZo.Oss.Inventory.Category consumerCategory = null;
                        if (calcSettings.ConsumerCategoryId != null)
                        {
                            try
                            {
                                consumerCategory = ((catalog != null) ? catalog.CreateConsumerCategory(product.ConsumerCategory, calcSettings.ConsumerCategoryId) : context.CreateConsumerCategory(product.ConsumerCategory, calcSettings.ConsumerCategoryId, product.Name));
                            }
                            catch (Exception ex)
                            {
                                failed = true;
                                errorMessage = $"ConsumerCategory with ID='{calcSettings.ConsumerCategoryId}' not found - ErrorDetails='{ex.Message}'";
                            }
                        }
                        TorvoZo.Oss.Inventory.Category priceCategory = null;
                        // The price category is only resolved when the consumer category
                        // succeeded, so errorMessage always describes the first failure.
                        if (!failed && calcSettings.PriceCategoryId != null)
                        {
                            try
                            {
                                priceCategory = ((catalog != null) ? catalog.CreatePriceCategory(product.PriceCategory, calcSettings.PriceCategoryId) : context.CreatePriceCategory(product.PriceCategory, calcSettings.PriceCategoryId, product.Name));
                            }
                            catch (Exception ex)
                            {
                                errorMessage = $"PriceCategory with ID='{calcSettings.PriceCategoryId}' not found - ErrorDetails='{ex.Message}'";
                                failed = true;
                            }
                        }
                        // Only a setting whose category lookups all succeeded yields a rule; the
                        // rule code is mapped from the service enum by ConversionContext.
                        if (!failed)
                        {
                            TorvoZo.Oss.Inventory.PriceCalculationCode calculationCode = ConversionContext.ConvertCalculationCode(calcSettings.CalculationRule);
                            product.AddPriceCalculationRule(consumerCategory, priceCategory, calculationCode);
                        }
                        else
                        {
                            // A failed setting produces this single trace entry and no rule on the
                            // product.
                            TorvoZo.Common.Trace.Trace.Write("InventoryServiceTypes.AddCalculationSettings() failed for Product='" + product.Name + "': " + errorMessage, TraceLevel.Error, "Inventory", "OSS");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands every price list referenced by each price map into individual prices on the
        /// product. Each price list item becomes one price whose filter combines the item's own
        /// attributes with the map's consumer and price category. The catalog path reads domain
        /// price lists by Guid; the context path reads service price lists by their string id and
        /// converts each value. A map whose price list is not found contributes nothing, without a
        /// trace entry.
        /// </summary>
        protected void AddPrices(TorvoZo.Oss.Inventory.Product product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
        {
            if (this.PriceMaps != null)
            {
                foreach (PriceMap priceMap in this.PriceMaps)
                {
                    // A map may reference several price lists; each one is expanded with the same
                    // consumer and price category.
                    foreach (string priceListId in priceMap.PriceListId)
                    {
                        if (catalog != null)
                        {
                            // The id string is parsed as a Guid, so a malformed id throws a
                            // FormatException out of this method rather than being skipped.
                            TorvoZo.Oss.Inventory.PriceList priceList = catalog.GetPriceList(new Guid(priceListId));
                            if (priceList != null)
                            {
                                foreach (TorvoZo.Oss.Inventory.PriceListItem item in priceList.PriceListItems)
                                {
                                    // Stays -1 when the item has no ZEITSTAFFELNR attribute with
                                    // an int value; if the key appears more than once, the last
                                    // int value wins.
                                    int graduationNumber = -1;
                                    List<AttributeInstance> attributes = new List<AttributeInstance>();
                                    foreach (AttributeInstance attributeInstance in item.Attributes)
                                    {
                                        // ZEITSTAFFELNR is taken out of the attribute list and
                                        // passed as the graduation number instead of becoming part
                                        // of the filter.
                                        if (attributeInstance.Key == "ZEITSTAFFELNR")
                                        {
                                            if (attributeInstance.Value is int)
                                            {
                                                graduationNumber = (int)attributeInstance.Value;
                                            }
                                        }
                                        else if (!(attributeInstance.Key == "OCC_DEPOTTICKETID") && !(attributeInstance.Key == "OCC_RESTRICTIONID") && !(attributeInstance.Key == "OCC_TICKETID"))
                                        {
                                            // Attributes keyed OCC_DEPOTTICKETID,
                                            // OCC_RESTRICTIONID and OCC_TICKETID are dropped and
                                            // never reach the filter; every other attribute
                                            // becomes a filter condition.
                                            attributes.Add(attributeInstance);
                                        }
                                    }
                                    // The map's categories are appended as filter attributes, so a
                                    // price only matches consumers and price categories named by
                                    // its map; with no ids on the map the filter is not restricted
                                    // by category.
                                    if (priceMap.ConsumerCategoryId != null)
                                    {
                                        attributes.Add(catalog.CreateConsumerCategory(priceMap.ConsumerCategoryId, product).AttributeInstance);
                                    }
                                    if (priceMap.PriceCategoryId != null)
                                    {
                                        attributes.Add(catalog.CreatePriceCategory(priceMap.PriceCategoryId, product).AttributeInstance);
                                    }
                                    // The filter is built from the attributes collected for this
                                    // single item, so each item gets its own filter.
                                    Filter filter = Filter.CreateFilter(attributes);
                                    // The item quantity is converted to decimal and expressed in
                                    // the item quantity unit, for example 2 becomes a quantity of
                                    // 2 items.
                                    Quantity quantity = new Quantity(System.Convert.ToDecimal(item.Quantity), QuantityUnit.ItemQuantityUnit);
                                    // Optional quantities default to Quantity.Zero; for
                                    // intervalStep, zero is what later selects a plain price
                                    // instead of a tariff.
                                    Quantity valueQuantity = Quantity.Zero;
                                    if (item.Value.HasValue)
                                    {
                                        valueQuantity = item.Value.Value;
                                    }
                                    TorvoZo.Oss.Common.Time.TimePeriod priceTimePeriod = null;
                                    if (item.TimePeriodId.HasValue)
                                    {
                                        priceTimePeriod = catalog.GetTimePeriod(item.TimePeriodId.Value);
                                    }
                                    Guid additionalProductItemOfId = Guid.Empty;
                                    Guid packageItemOfId = Guid.Empty;
                                    // A missing id on the item leaves the Guid as Guid.Empty.
                                    try
                                    {
                                        additionalProductItemOfId = (item.AdditionalProductItemOfId.HasValue ? item.AdditionalProductItemOfId.Value : Guid.Empty);
                                    }
                                    catch
                                    {
                                        TorvoZo.Common.Trace.Trace.Write("InventoryServiceTypes.AddPrices: Invalid Guid for additionalProductItemOfId: " + item.AdditionalProductItemOfId.ToString(), TraceLevel.Error, "Inventory", "OSS");
                                    }
                                    try
                                    {
                                        packageItemOfId = (item.PackageItemOfId.HasValue ? item.PackageItemOfId.Value : Guid.Empty);
                                    }
                                    catch
                                    {
                                        TorvoZo.Common.Trace.Trace.Write("InventoryServiceTypes.AddPrices: Invalid Guid for packageItemOfId: " + item.PackageItemOfId.ToString(), TraceLevel.Error, "Inventory", "OSS");
                                    }
                                    Quantity intervalStep = Quantity.Zero;
                                    if (item.IntervalStep.HasValue)
                                    {
                                        intervalStep = item.IntervalStep.Value;
                                    }
                                    Quantity validUntil = Quantity.Zero;
                                    if (item.ValueUntil.HasValue)
                                    {
                                        validUntil = item.ValueUntil.Value;
                                    }
                                    TorvoZo.Common.Financial.Money price = item.UnitPrice;
                                    // Priority is converted to int; the same conversion is used in
                                    // both paths.
                                    int priority = System.Convert.ToInt32(item.Priority);
                                    // Each item produces exactly one price on the product, using
                                    // the price list's type.
                                    Product.CreateAndAddPrice(product, priceList.Type, graduationNumber, filter, quantity, valueQuantity, priceTimePeriod, additionalProductItemOfId, packageItemOfId, intervalStep, validUntil, price, priority);
                                }
                            }
                        }
                        else if (context.PriceLists != null && context.PriceLists.ContainsKey(priceListId))
                        {
                            // Context path: the price list is only used when the context holds an
                            // entry for this id; otherwise the map's reference is skipped.
                            PriceList priceList = context.PriceLists[priceListId];
                            // The service enum value is mapped to the domain enum by name,
                            // ignoring case; Enum.Parse throws an ArgumentException if the domain
                            // enum has no member of that name.
                            TorvoZo.Oss.Inventory.PriceListType priceListType = (TorvoZo.Oss.Inventory.PriceListType)Enum.Parse(typeof(TorvoZo.Oss.Inventory.PriceListType), priceList.Type.ToString(), true);
                            foreach (PriceListItem item in priceList.PriceListItems)
                            {
                                int graduationNumber = -1;
                                List<AttributeInstance> attributes = new List<AttributeInstance>();
                                // Service items may carry no attributes at all, in which case only
                                // the map's categories end up in the filter.
                                if (item.Attributes != null)
                                {
                                    foreach (Attribute attribute in item.Attributes)
                                    {
                                        if (attribute.Key == "ZEITSTAFFELNR")
                                        {
                                            IntAttributeValue intAttributeValue = attribute.Value as IntAttributeValue;
                                            if (intAttributeValue != null)
                                            {
                                                // Only an IntAttributeValue sets the graduation
                                                // number; a ZEITSTAFFELNR attribute of another value
                                                // type leaves it at -1 and is still excluded from
                                                // the filter.
                                                graduationNumber = intAttributeValue.Value;
                                            }
                                        }
                                        else if (!(attribute.Key == "OCC_DEPOTTICKETID") && !(attribute.Key == "OCC_RESTRICTIONID") && !(attribute.Key == "OCC_TICKETID"))
                                        {
                                            // Service attributes are converted through the context
                                            // before joining the filter.
                                            attributes.Add(attribute.Convert(context));
                                        }
                                    }
                                }
                                if (priceMap.ConsumerCategoryId != null)
                                {
                                    attributes.Add(context.CreateConsumerCategory(priceMap.ConsumerCategoryId, product).AttributeInstance);
                                }
                                if (priceMap.PriceCategoryId != null)
                                {
                                    attributes.Add(context.CreatePriceCategory(priceMap.PriceCategoryId, product).AttributeInstance);
                                }
                                Filter filter = Filter.CreateFilter(attributes);
                                Quantity quantity = new Quantity(System.Convert.ToDecimal(item.Quantity), QuantityUnit.ItemQuantityUnit);
                                Quantity valueQuantity = Quantity.Zero;
                                // Service quantities are objects that may be null and must be
                                // converted, while the catalog path reads nullable domain
                                // quantities directly.
                                if (item.Value != null)
                                {
                                    valueQuantity = item.Value.Convert();
                                }
                                TorvoZo.Oss.Common.Time.TimePeriod priceTimePeriod = null;
                                // The time period is resolved as a reference in the context; an
                                // empty or null id means the price is not restricted to a time
                                // period.
                                if (!string.IsNullOrEmpty(item.TimePeriodId))
                                {
                                    priceTimePeriod = context.ResolveReference<TorvoZo.Oss.Common.Time.TimePeriod>(item.TimePeriodId);
                                }
                                Guid additionalProductItemOfId = Guid.Empty;
                                Guid packageItemOfId = Guid.Empty;
                                // Here the id is parsed from a string, so a malformed value
                                // throws; the catch logs it and leaves Guid.Empty, so the price is
                                // still added.
                                try
                                {
                                    additionalProductItemOfId = (string.IsNullOrEmpty(item.AdditionalProductItemOfId) ? Guid.Empty : new Guid(item.AdditionalProductItemOfId));
                                }
                                catch
                                {
                                    TorvoZo.Common.Trace.Trace.Write("InventoryServiceTypes.AddPrices: Invalid Guid for additionalProductItemOfId: " + item.AdditionalProductItemOfId, TraceLevel.Error, "Inventory", "OSS");
                                }
                                try
                                {
                                    packageItemOfId = (string.IsNullOrEmpty(item.PackageItemOfId) ? Guid.Empty : new Guid(item.PackageItemOfId));
                                }
                                catch
                                {
                                    TorvoZo.Common.Trace.Trace.Write("InventoryServiceTypes.AddPrices: Invalid Guid for packageItemOfId: " + item.PackageItemOfId, TraceLevel.Error, "Inventory", "OSS");
                                }
                                Quantity intervalStep = Quantity.Zero;
                                if (item.IntervalStep != null)
                                {
                                    intervalStep = item.IntervalStep.Convert();
                                }
                                Quantity validUntil = Quantity.Zero;
                                if (item.ValueUntil != null)
                                {
                                    validUntil = item.ValueUntil.Convert();
                                }
                                // The unit price is converted through the context, unlike the
                                // catalog path, which uses the domain money value as it is.
                                TorvoZo.Common.Financial.Money price = item.UnitPrice.Convert(context);
                                int priority = System.Convert.ToInt32(item.Priority);
                                Product.CreateAndAddPrice(product, priceListType, graduationNumber, filter, quantity, valueQuantity, priceTimePeriod, additionalProductItemOfId, packageItemOfId, intervalStep, validUntil, price, priority);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one price to the product, choosing the filter kind by the interval step. A non-zero
        /// step creates a TariffFilter that also carries the step and the valid-until quantity; a
        /// zero step creates a plain PriceFilter in which tariffValidUntil is not used. For
        /// example, a step of 15 with a valid-until of 60 yields a tariff filter, while a step of 0
        /// yields a plain price no matter what the valid-until value is.
        /// </summary>
        private static void CreateAndAddPrice(TorvoZo.Oss.Inventory.Product product, TorvoZo.Oss.Inventory.PriceListType priceListType, int graduationNumber, Filter filter, Quantity quantity, Quantity valueQuantity, TorvoZo.Oss.Common.Time.TimePeriod priceTimePeriod, Guid additionalProductItemOfId, Guid packageItemOfId, Quantity tariffIntervalStep, Quantity tariffValidUntil, TorvoZo.Common.Financial.Money unitPrice, int priority)
        {
            // The return below keeps a tariff item from also being added as a plain price.
            if (tariffIntervalStep != Quantity.Zero)
            {
                PriceFilter tariffFilter = new TariffFilter(priceListType, priceTimePeriod, filter, quantity, valueQuantity, priority, graduationNumber, tariffIntervalStep, tariffValidUntil, additionalProductItemOfId, packageItemOfId);
                product.AddPrice(tariffFilter, unitPrice);
                return;
            }
            PriceFilter priceFilter = new PriceFilter(priceListType, priceTimePeriod, filter, quantity, valueQuantity, priority, graduationNumber, additionalProductItemOfId, packageItemOfId);
            product.AddPrice(priceFilter, unitPrice);
        }

        /// <summary>
        /// Computes the scalar values a concrete Convert needs to construct the domain product,
        /// returning them as out parameters. Text fields are resolved through the context,
        /// categories and tax model through the catalog when present or the context otherwise. In
        /// the catalog path, category ids not yet known to the catalog's attribute types are
        /// fetched from the inventory service and merged into the catalog, which changes that
        /// shared catalog object.
        /// </summary>
        protected void ConvertArguments(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, out Guid id, out string name, out string description, out List<TorvoZo.Oss.Common.LocalizedText> localizedName, out List<TorvoZo.Oss.Common.LocalizedText> localizedDescription, out string accountNumber, out ulong sortOrder, out TorvoZo.Oss.Inventory.Category productCategory, out TorvoZo.Oss.Inventory.Category consumerCategory, out TorvoZo.Oss.Inventory.Category priceCategory, out bool additionalProductOnly, out TorvoZo.Oss.Inventory.TaxModel taxModel, out bool automaticReceipt, out bool reservedForSpecialUseCase, out string externalId, out bool active, out DataDeletionMode? contactDataDeletionMode, out int? dataDeletionOffsetDays)
        {
            // Id must be a well-formed Guid string; a null or malformed id throws here before any
            // other value is set.
            id = new Guid(this.Id);
            name = context.Text(this.Name);
            description = context.Text(this.Description);
            accountNumber = this.AccountNumber;
            sortOrder = this.SortOrder;
            externalId = this.ExternalId;
            active = this.Active;
            // Catalog path: every category id the product uses must exist in the id range of the
            // corresponding catalog attribute type before a category value can be created from it.
            if (catalog != null)
            {
                if (catalog.ProductCategory != null && !string.IsNullOrEmpty(this.ProductCategoryId))
                {
                    // The id is looked up case-insensitively in the id range; no match means the
                    // catalog's product category type does not yet know this id.
                    if (((TorvoZo.Oss.Common.Attributes.AttributeType)catalog.ProductCategory).GetIdRange().Where((string c) => string.Compare(c, this.ProductCategoryId, StringComparison.OrdinalIgnoreCase) == 0).FirstOrDefault() == null)
                    {
                        // The category definition is fetched by Guid from the inventory service,
                        // and the catalog's type is replaced with one that extends it, so the
                        // CreateProductCategory call below finds the id.
                        TorvoZo.Oss.Common.Attributes.AttributeType<string> productCategoryType = Inventory.GetProductCategory(new Guid(this.ProductCategoryId), InventoryHelper.LanguageCode, InventoryHelper.TorvozoInventoryService).Item2;
                        catalog.ProductCategory = InventoryHelper.CreateNewAttributeType(catalog.ProductCategory, productCategoryType, AttributeTypeConstants.AttributeTypeNameProductCategory, AttributeTypeConstants.AttributeTypeIdProductCategory);
                    }
                    // Without a product category type on the catalog, or with an empty id, the
                    // product has no product category.
                    productCategory = catalog.CreateProductCategory(this.ProductCategoryId);
                }
                else
                {
                    productCategory = null;
                }
                if (catalog.ConsumerCategory != null)
                {
                    ((TorvoZo.Oss.Common.Attributes.AttributeType)catalog.ConsumerCategory).GetIdRange();
                    // Each consumer category id is checked in turn, and the catalog's type is
                    // extended once for every id it lacks; the id range is read again on each
                    // pass, so an id added by an earlier pass is seen.
                    foreach (string consumerCategoryId in this.ConsumerCategoryIds)
                    {
                        if (((TorvoZo.Oss.Common.Attributes.AttributeType)catalog.ConsumerCategory).GetIdRange().Where((string c) => string.Compare(c, consumerCategoryId, StringComparison.OrdinalIgnoreCase) == 0).FirstOrDefault() == null)
                        {
                            TorvoZo.Oss.Common.Attributes.AttributeType<string> consumerCategoryType = Inventory.GetConsumerCategory(new Guid(consumerCategoryId), InventoryHelper.LanguageCode, InventoryHelper.TorvozoInventoryService).Item2;
                            catalog.ConsumerCategory = InventoryHelper.CreateNewAttributeType(catalog.ConsumerCategory, consumerCategoryType, AttributeTypeConstants.AttributeTypeNameConsumerCategory, AttributeTypeConstants.AttributeTypeIdConsumerCategory);
                        }
                    }
                    // All ids are combined into one consumer category value for the product; a
                    // catalog without a consumer category type leaves it null.
                    consumerCategory = catalog.CreateConsumerCategory(this.ConsumerCategoryIds);
                }
                else
                {
                    consumerCategory = null;
                }
                if (catalog.PriceCategory != null)
                {
                    ((TorvoZo.Oss.Common.Attributes.AttributeType)catalog.PriceCategory).GetIdRange();
                    // Price category ids follow the same check and extend steps as the consumer
                    // categories above.
                    foreach (string priceCategoryId in this.PriceCategoryIds)
                    {
                        if (((TorvoZo.Oss.Common.Attributes.AttributeType)catalog.PriceCategory).GetIdRange().Where((string c) => string.Compare(c, priceCategoryId, StringComparison.OrdinalIgnoreCase) == 0).FirstOrDefault() == null)
                        {
                            TorvoZo.Oss.Common.Attributes.AttributeType<string> priceCategoryType = Inventory.GetPriceCategory(new Guid(priceCategoryId), InventoryHelper.LanguageCode, InventoryHelper.TorvozoInventoryService).Item2;
                            catalog.PriceCategory = InventoryHelper.CreateNewAttributeType(catalog.PriceCategory, priceCategoryType, AttributeTypeConstants.AttributeTypeNamePriceCategory, AttributeTypeConstants.AttributeTypeIdPriceCategory);
                        }
                    }
                    priceCategory = catalog.CreatePriceCategory(this.PriceCategoryIds);
                }
                else
                {
                    priceCategory = null;
                }
                // In the catalog path, the tax model id is parsed as a Guid and looked up in the
                // catalog; an empty id means no tax model.
                if (!string.IsNullOrEmpty(this.TaxModelId))
                {
                    taxModel = catalog.GetTaxModel(new Guid(this.TaxModelId));
                }
                else
                {
                    taxModel = null;
                }
            }
            else
            {
                // Context path: categories are created by the context directly, without checking
                // or extending any attribute type.
                productCategory = context.CreateProductCategory(this.ProductCategoryId);
                consumerCategory = context.CreateConsumerCategory(this.ConsumerCategoryIds);
                priceCategory = context.CreatePriceCategory(this.PriceCategoryIds);
                if (!string.IsNullOrEmpty(this.TaxModelId))
                {
                    // Tax model references in the context carry a TM suffix, added here when
                    // missing; for example an id of 42 is resolved as 42TM, and 42TM is used
                    // unchanged.
                    string taxModelReference = this.TaxModelId.EndsWith("TM") ? this.TaxModelId : (this.TaxModelId + "TM");
                    taxModel = context.ResolveReference<TorvoZo.Oss.Inventory.TaxModel>(taxModelReference);
                }
                else
                {
                    taxModel = null;
                }
            }
            additionalProductOnly = this.IsAdditionalProductOnly;
            automaticReceipt = this.AutomaticReceipt;
            reservedForSpecialUseCase = this.ReservedForSpecialUseCase;
            // Optional service fields become nullable domain values: null when the matching
            // Specified flag is false.
            contactDataDeletionMode = Product.Convert(this.ContactDataDeletionMode, this.ContactDataDeletionModeSpecified);
            dataDeletionOffsetDays = Product.Convert(this.DataDeletionOffsetDays, this.DataDeletionOffsetDaysSpecified);
            // The localized lists keep every language, while name and description above hold the
            // single text the context picked.
            localizedName = LocalizedText.Convert(this.Name);
            localizedDescription = LocalizedText.Convert(this.Description);
            // A sort order of zero is treated as unset, and a SORTORDER attribute with an int
            // value is used instead; if several match, the last one wins.
            if (sortOrder == 0uL && this.Attributes != null)
            {
                foreach (AttributeMapItem attributeMapItem in this.Attributes)
                {
                    // The key is compared ignoring case, so sortorder or SortOrder also match;
                    // entries without a value are skipped.
                    if (attributeMapItem.Value != null && attributeMapItem.Value.Attribute.Key.Equals("SORTORDER", StringComparison.OrdinalIgnoreCase))
                    {
                        IntAttributeValue intAttributeValue = attributeMapItem.Value.Attribute.Value as IntAttributeValue;
                        if (intAttributeValue != null)
                        {
                            sortOrder = (ulong)intAttributeValue.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the service contact data deletion enum to the domain enum. Returns null when the
        /// value was not specified, so an unspecified field is not mistaken for the enum's default
        /// member.
        /// </summary>
        private static DataDeletionMode? Convert(ContactDataDeletionModeEnum deleteDataEnum, bool deleteDataEnumSpecified)
        {
            DataDeletionMode? result = null;
            if (deleteDataEnumSpecified)
            {
                switch (deleteDataEnum)
                {
                    case ContactDataDeletionModeEnum.NEVER:
                        result = new DataDeletionMode?(DataDeletionMode.Never);
                        break;
                    case ContactDataDeletionModeEnum.AFTER_PERMISSION_EXPIRATION_DATE:
                        result = new DataDeletionMode?(DataDeletionMode.AfterPermissionExpirationDate);
                        break;
                    case ContactDataDeletionModeEnum.AFTER_SEASON_END:
                        result = new DataDeletionMode?(DataDeletionMode.AfterSeasonEnd);
                        break;
                    case ContactDataDeletionModeEnum.AFTER_SELLING_PRODUCT:
                        result = new DataDeletionMode?(DataDeletionMode.AfterSellingProduct);
                        break;
                    // Any enum member not listed above throws, so a new service value fails the
                    // product conversion instead of being mapped silently.
                    default:
                        throw new NotImplementedException("unknown value for 'contact data deletion mode enum'");
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the offset only when it was specified; for example 30 with the flag set yields
        /// 30, and 30 without it yields null.
        /// </summary>
        private static int? Convert(int deleteDataOffset, bool deleteDataOffsetSpecified)
        {
            int? result = null;
            if (deleteDataOffsetSpecified)
            {
                result = new int?(deleteDataOffset);
            }
            return result;
        }

        /// <summary>
        /// Fills the collections of an already constructed product in a fixed order: attributes,
        /// prices, calculation rules, extended characteristics, then identification types. Prices
        /// and rules are resolved against the product's own consumer and price category types, so
        /// the product must have been built from ConvertArguments first. Subclasses may override
        /// this to add their own values.
        /// </summary>
        protected virtual void AddValues(TorvoZo.Oss.Inventory.Product product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, Guid? defaultConsumerCategoryId, Guid? defaultPriceCategoryId)
        {
            this.AddAttributes(product, context, catalog);
            this.AddPrices(product, context, catalog);
            this.AddCalculationSettings(product, context, catalog);
            this.AddExtendedCharacteristics(product);
            this.AddSupportedVAIdentificationTypes(product);
        }

        /// <summary>
        /// Converts each supported identification type from the service subtype to the matching
        /// domain subtype and adds it to the product. Each added type takes the product's Active
        /// flag.
        /// </summary>
        private void AddSupportedVAIdentificationTypes(TorvoZo.Oss.Inventory.Product product)
        {
            if (this.SupportedVAIdentificationTypes != null)
            {
                foreach (VAIdentificationType vaidentificationType in this.SupportedVAIdentificationTypes)
                {
                    TorvoZo.Oss.Inventory.VAIdentificationType identificationType = null;
                    // Conversion errors for one entry are logged and that entry is skipped; the
                    // remaining entries are still processed.
                    try
                    {
                        if (vaidentificationType is VAHashedCreditCardIdentificationType)
                        {
                            identificationType = new TorvoZo.Oss.Inventory.VAHashedCreditCardIdentificationType();
                        }
                        else if (vaidentificationType is VABarcodeIdentificationType)
                        {
                            // Barcode types carry their symbology, converted by
                            // BarcodeSymbologyHelper.
                            identificationType = new TorvoZo.Oss.Inventory.VABarcodeIdentificationType(BarcodeSymbologyHelper.Convert(((VABarcodeIdentificationType)vaidentificationType).Symbology));
                        }
                        else if (vaidentificationType is VAGenericIdentificationType)
                        {
                            identificationType = new TorvoZo.Oss.Inventory.VAGenericIdentificationType(((VAGenericIdentificationType)vaidentificationType).IdentificationType, ((VAGenericIdentificationType)vaidentificationType).SubType);
                        }
                        else if (vaidentificationType is VALicensePlateIdentificationType)
                        {
                            identificationType = new TorvoZo.Oss.Inventory.VALicensePlateIdentificationType();
                        }
                        else if (vaidentificationType is VARFCardIdentificationType)
                        {
                            identificationType = new TorvoZo.Oss.Inventory.VARFCardIdentificationType(((VARFCardIdentificationType)vaidentificationType).ChipId);
                        }
                    }
                    catch (Exception ex)
                    {
                        TorvoZo.Common.Trace.Trace.WriteException("TorvoZo.Oss.InventoryServices.Proxy.MerchandizeProduct.AddSupportedVAIdentificationTypes: Could not convert VAIdentificationType!", ex, "Inventory", "OSS");
                    }
                    // A null result covers both an exception above and a subtype matched by none
                    // of the checks; both cases write this error and add nothing.
                    if (identificationType != null)
                    {
                        identificationType.Active = this.Active;
                        product.SupportedVaIdentificationTypes.Add(identificationType);
                    }
                    else
                    {
                        TorvoZo.Common.Trace.Trace.Write("TorvoZo.Oss.InventoryServices.Proxy.MerchandizeProduct.AddSupportedVAIdentificationTypes: Could not convert VAIdentificationType!", TraceLevel.Error, "Inventory", "OSS");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the product's extended characteristics from the service nature. When no nature was
        /// specified, the product's existing value is left unchanged.
        /// </summary>
        internal virtual void AddExtendedCharacteristics(TorvoZo.Oss.Inventory.Product product)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }
            // Each known nature maps to the domain member of the same meaning and returns at once.
            if (this.NatureSpecified)
            {
                switch (this.Nature)
                {
                    case ProductNatureEnum.CAR_SHORT_TERM_PARKING:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.CarShortTermParking);
                        return;
                    case ProductNatureEnum.KEYCARD_DEPOSIT:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.KeycardDeposit);
                        return;
                    case ProductNatureEnum.OTHER:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.Other);
                        return;
                    case ProductNatureEnum.POST_PAYMENT:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.PostPayment);
                        return;
                    case ProductNatureEnum.TICKET_LOSS:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.TicketLoss);
                        return;
                    case ProductNatureEnum.TRUCK_SHORT_TERM_PARKING:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.TruckShortTermParking);
                        return;
                    case ProductNatureEnum.REFUND:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.Refund);
                        return;
                    case ProductNatureEnum.CANCELATION_FEE:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.CancelationFee);
                        return;
                    case ProductNatureEnum.CAR_RESERVATION_PARKING:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.CarReservationParking);
                        return;
                    case ProductNatureEnum.CAR_CONTRACT_PARKING:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.CarContractParking);
                        return;
                    case ProductNatureEnum.PCDC:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.PCDC);
                        return;
                    case ProductNatureEnum.RCDC:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.RCDC);
                        return;
                    // An unknown nature falls back to Other instead of failing, unlike the contact
                    // data deletion mapping.
                    default:
                        product.ExtendedCharacteristics = new TorvoZo.Oss.Inventory.ProductExtendedCharacteristics?(ProductExtendedCharacteristics.Other);
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the text of the first localized name, whatever its language; with no names it falls
        /// back to the object's default text.
        /// </summary>
        public override string ToString()
        {
            if (this.Name != null && this.Name.Length != 0)
            {
                return this.Name[0].Text;
            }
            return base.ToString();
        }

        /// <summary>
        /// Builds a lightweight descriptor of the product from its ids without resolving any
        /// categories or tax models. Every id string that is present must be a well-formed Guid,
        /// otherwise the Guid constructor throws.
        /// </summary>
        public TorvoZo.Oss.Inventory.ProductDescriptor CreateProductDescriptor(ConversionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            Guid id = new Guid(this.Id);
            string name = context.Text(this.Name);
            // Empty or null optional ids become null Guids, so the descriptor tells apart a
            // missing id from a real one.
            Guid? productCategoryId = string.IsNullOrEmpty(this.ProductCategoryId) ? null : new Guid?(new Guid(this.ProductCategoryId));
            TicketProduct ticketProduct = this as TicketProduct;
            Guid? validityCategoryId = null;
            // Only ticket products have a validity category; for every other product it stays
            // null.
            if (ticketProduct != null)
            {
                // A ticket product without a validity category id gets Guid.Empty rather than
                // null, so the descriptor can still tell a ticket product apart from other kinds.
                validityCategoryId = new Guid?(string.IsNullOrEmpty(ticketProduct.ValidityCategoryId) ? Guid.Empty : new Guid(ticketProduct.ValidityCategoryId));
            }
            Guid? taxModelId = string.IsNullOrEmpty(this.TaxModelId) ? null : new Guid?(new Guid(this.TaxModelId));
            Guid? contractorId = string.IsNullOrEmpty(this.ContractorId) ? null : new Guid?(new Guid(this.ContractorId));
            Guid? catalogId = string.IsNullOrEmpty(this.CatalogId) ? null : new Guid?(new Guid(this.CatalogId));
            return new TorvoZo.Oss.Inventory.ProductDescriptor(id, name, productCategoryId, validityCategoryId, IsAdditionalProductOnly, taxModelId, contractorId, catalogId);
        }
    }
}
