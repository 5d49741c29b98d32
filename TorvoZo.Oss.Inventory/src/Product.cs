/*
 * Models a sellable catalogue product: its identity, names, categories, tax model, category-keyed
 * attributes, filter-keyed prices and price calculation rules, plus the lookups that resolve these
 * for a given consumer and price category. GetAttributes merges the stored attributes for a
 * category pair and settles same-name conflicts by preferring entries tied to more specific
 * categories. The dynamic-price, emergency-data and contingent lookups read GetAttributes, while
 * the contact mandatory-field readers parse the raw store. GetUnitPrice narrows the price
 * dictionary by time, attributes, currency, quantity and the parent product or package, then picks
 * by rank and quantity, returning Money.Zero when nothing fits. Several helpers walk nested
 * additional-product items and package items recursively, so checks and updates reach every level
 * below a product.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Inventory;

/// <summary>
/// XmlInclude lets XmlSerializer handle the two listed derived types behind a Product-typed member,
/// and DebuggerDisplay shows the runtime type and Name in the debugger.
/// </summary>
[Serializable]
[XmlInclude(typeof(MerchandizeProduct))]
[XmlInclude(typeof(TicketProduct))]
[DebuggerDisplay("{this.GetType()}: {Name}")]
public abstract class Product
{
    #region Variables

    /// <summary>
    /// Deletion mode and offset days are set only by the full constructor or copied from another
    /// product, and are read-only afterwards; null means not set.
    /// </summary>
    private DataDeletionMode? _contactDeleteMode;
    private int? _contactDeleteOffsetDays;
    /// <summary>
    /// Every new instance starts with a fresh Guid; the copy constructor and the full constructor
    /// overwrite it, so a copy keeps its source's identity.
    /// </summary>
    private Guid _id = Guid.NewGuid();
    private string _accountNumber = string.Empty;
    private string _description = string.Empty;
    private string _name = string.Empty;
    /// <summary>
    /// Prices keyed by filter, read by GetUnitPrice and HasProductPriceForConsumerAndPriceCategory;
    /// the copy constructor shares this dictionary instead of copying it.
    /// </summary>
    private Dictionary<PriceFilter, Money> _prices = new();
    private List<VAIdentificationType> _supportedVAIdentificationTypes = new();
    private List<PriceCalculationRule> _priceCalculationRules = new();
    private bool _reservedForSpecialUseCase;

    private ProductExtendedCharacteristics? _extendedCharacteristics;
    private Category _productCategory;
    private Category _consumerCategory;
    private Category _priceCategory;
    private bool _isAdditionalProductOnly;
    private bool _automaticReceipt;
    private TaxModel _taxModel;
    /// <summary>
    /// Starts as a store with no categories; only the full constructor replaces it with one built
    /// from the product's consumer and price categories.
    /// </summary>
    private VariableCategoryDictionary<AttributeInstance> _attributes = new(null, null);
    private ulong _sortOrder;
    /// <summary>
    /// The list-based constructor stores the caller's list itself here, not a copy.
    /// </summary>
    private IList<LocalizedText> _localizedName = new List<LocalizedText>();
    private IList<LocalizedText> _localizedDescription = new List<LocalizedText>();
    private string _externalId;

    #endregion

    #region Constructors

    protected Product()
    {
    }

    protected Product(string name,
        string description)
    {
        _name = name;
        _description = description;
    }

    /// <summary>
    /// Scalars are copied and the three categories and every localized text are cloned, but
    /// attributes, tax model, prices, price calculation rules and supported identification types
    /// are assigned by reference, so changing those collections through the copy also changes the
    /// source. Throws ArgumentNullException when obj is null.
    /// </summary>
    protected Product(Product obj)
    {
        if (obj == null)
        {
            throw new ArgumentNullException("obj");
        }

        Active = obj.Active;
        _accountNumber = obj._accountNumber;
        _automaticReceipt = obj._automaticReceipt;
        _contactDeleteMode = obj._contactDeleteMode;
        _contactDeleteOffsetDays = obj._contactDeleteOffsetDays;
        _description = obj._description;
        _extendedCharacteristics = obj._extendedCharacteristics;
        _externalId = obj._externalId;
        _id = obj._id;
        _isAdditionalProductOnly = obj._isAdditionalProductOnly;
        _name = obj._name;
        _reservedForSpecialUseCase = obj._reservedForSpecialUseCase;
        _sortOrder = obj._sortOrder;
        // Each category is cloned only when present; a null category stays null on the copy.
        if (obj._consumerCategory != null)
        {
            _consumerCategory = (Category)obj._consumerCategory.Clone();
        }

        if (obj._priceCategory != null)
        {
            _priceCategory = (Category)obj._priceCategory.Clone();
        }

        if (obj._productCategory != null)
        {
            _productCategory = (Category)obj._productCategory.Clone();
        }

        // Fresh lists replace the field initializers and each text is cloned, so edits to one
        // product's texts do not show on the other.
        _localizedName = new List<LocalizedText>();
        foreach (LocalizedText l in obj._localizedName)
        {
            _localizedName.Add(l.Clone());
        }

        _localizedDescription = new List<LocalizedText>();
        foreach (LocalizedText l in obj._localizedDescription)
        {
            _localizedDescription.Add(l.Clone());
        }

        _attributes = obj._attributes;
        _taxModel = obj._taxModel;
        _prices = obj._prices;
        _priceCalculationRules = obj._priceCalculationRules;
        _supportedVAIdentificationTypes = obj._supportedVAIdentificationTypes;
    }

    /// <summary>
    /// Runs the name/description constructor first, then sets every field. A null product category
    /// is accepted, but a non-null one that is unassigned throws ArgumentException before any field
    /// other than name and description is set.
    /// </summary>
    protected Product(Guid id, string name, string description,
        string accountNumber, ulong sortOrder, Category productCategory, Category consumerCategory,
        Category priceCategory, bool isAdditionalProductOnly, TaxModel taxModel,
        bool automaticReceipt, bool reservedForSpecialUseCase, DataDeletionMode? contactDataDeletionMode, int? contactDataDeletionOffsetDays, string externalId,
        bool active) : this(name, description)
    {
        if (productCategory is { IsUnassigned: true })
        {
            throw new ArgumentException("product category must not be unassigned!", "productCategory");
        }

        _id = id;
        _productCategory = productCategory;
        _consumerCategory = consumerCategory;
        _priceCategory = priceCategory;
        _accountNumber = accountNumber;
        _sortOrder = sortOrder;
        _isAdditionalProductOnly = isAdditionalProductOnly;
        _taxModel = taxModel;
        _automaticReceipt = automaticReceipt;
        _reservedForSpecialUseCase = reservedForSpecialUseCase;
        _contactDeleteMode = contactDataDeletionMode;
        _contactDeleteOffsetDays = contactDataDeletionOffsetDays;
        _externalId = externalId;
        Active = active;
        // Must run after the consumer and price category fields are assigned, because the new
        // store is built from them.
        _attributes = new VariableCategoryDictionary<AttributeInstance>(_consumerCategory, _priceCategory);
    }

    /// <summary>
    /// Checks run in this order: null localizedName or null taxModel gives ArgumentNullException,
    /// an empty list gives ArgumentOutOfRangeException. The categories stay null, so the
    /// Has...Category properties report false for products built this way.
    /// </summary>
    protected Product(IList<LocalizedText> localizedName, string description,
        TaxModel taxModel, string externalId, bool active)
    {
        if (localizedName == null)
        {
            throw new ArgumentNullException("localizedName");
        }

        if (taxModel == null)
        {
            throw new ArgumentNullException("taxModel");
        }

        if (localizedName.Count == 0)
        {
            throw new ArgumentOutOfRangeException("localizedName", "At least one localized text must be specified");
        }

        _id = Guid.NewGuid();
        // The caller's list is kept, so later changes to it show through LocalizedName; Name is
        // taken from the first entry once and does not follow later edits.
        _localizedName = localizedName;
        _name = localizedName[0].Text;
        _description = description;
        _taxModel = taxModel;
        _externalId = externalId;
        Active = active;
    }

    #endregion

    #region Properties

    public DataDeletionMode? ContactDeleteMode
    {
        get { return _contactDeleteMode; }
    }

    public int? ContactDeleteOffsetDays
    {
        get { return _contactDeleteOffsetDays; }
    }
    public bool ReservedForSpecialUseCase
    {
        get { return _reservedForSpecialUseCase; }
    }

    public ProductExtendedCharacteristics? ExtendedCharacteristics
    {
        get { return _extendedCharacteristics; }
        set { _extendedCharacteristics = value; }
    }

    public IList<LocalizedText> LocalizedName
    {
        get { return _localizedName; }
    }

    public IList<LocalizedText> LocalizedDescription
    {
        get { return _localizedDescription; }
    }

    public Guid Id
    {
        get { return _id; }
    }

    public bool HasConsumerCategory
    {
        get { return _consumerCategory != null; }
    }

    /// <summary>
    /// Reads IsUnassigned on the consumer category, so a product with no consumer category throws
    /// NullReferenceException here; check HasConsumerCategory first.
    /// </summary>
    public bool IsConsumerCategoryAssigned
    {
        get { return _consumerCategory.IsUnassigned == false; }
    }

    public Category ConsumerCategory
    {
        get { return _consumerCategory; }
    }

    public bool HasPriceCategory
    {
        get { return _priceCategory != null; }
    }

    /// <summary>
    /// Same precondition as the consumer variant: check HasPriceCategory first, since a null price
    /// category throws here.
    /// </summary>
    public bool IsPriceCategoryAssigned
    {
        get { return _priceCategory.IsUnassigned == false; }
    }

    public Category PriceCategory
    {
        get { return _priceCategory; }
    }

    public bool HasProductCategory
    {
        get { return _productCategory != null; }
    }

    public Category ProductCategory
    {
        get { return _productCategory; }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Each concrete product type supplies its own copy.
    /// </summary>
    public abstract Product Clone();

    /// <summary>
    /// Collects the attributes stored for the given category pair, adding each one not yet present;
    /// only when Add throws does the scoring below choose between same-name candidates. With
    /// includeCategories the category attributes are appended at the end.
    /// </summary>
    public virtual ObjectAttributesCollection GetAttributes(Category consumerCategory,
        Category priceCategory, bool includeCategories)
    {
        // Copies the store's result into a list so the loop walks a fixed snapshot.
        List<AttributeInstance> tRawAttributes =
            new(_attributes.GetValue(consumerCategory, priceCategory));
        ObjectAttributesCollection tAttributes = new();

        foreach (AttributeInstance tAttribute in tRawAttributes)
        {
            // Attributes already present are skipped without any conflict handling.
            if (!tAttributes.Contains(tAttribute))
            {
                try
                {
                    tAttributes.Add(tAttribute);
                }
                catch
                {
                    try
                    {
                        // Starting the best score at -1 makes the first same-name candidate, which
                        // scores 0 to 2, always become the current winner.
                        int tHighestPoints = -1;
                        AttributeInstance tCurrentAttribute = null;
                        List<AttributeInstance> tAttribToRemove = new();
                        List<AttributeInstance> tAttribToAdd = new();
                        // A key bound to a category is skipped unless the caller asked for that
                        // same category, compared as a Guid string; a key whose category is null
                        // applies to every request.
                        foreach (VariableCategoryFilter tRawWithCategories in _attributes.Keys)
                        {
                            if ((tRawWithCategories.ConsumerCategory != null) && (consumerCategory == null))
                                continue;
                            if ((tRawWithCategories.ConsumerCategory != null) && (consumerCategory != null) &&
                                (tRawWithCategories.ConsumerCategory != consumerCategory.Guid.ToString()))
                                continue;
                            if ((tRawWithCategories.PriceCategory != null) && (priceCategory == null))
                                continue;
                            if ((tRawWithCategories.PriceCategory != null) && (priceCategory != null) &&
                                (tRawWithCategories.PriceCategory != priceCategory.Guid.ToString()))
                                continue;

                            foreach (AttributeInstance tCategoryAttribute in _attributes[tRawWithCategories])
                            {
                                // The score counts how many of the key's two categories are set.
                                // Example: "Color" under a key with no categories scores 0 and
                                // becomes current; "Color" under a key with consumer category C
                                // scores 1 and beats it, so the general one moves to the remove
                                // list and the C one to the add list. A later candidate with an
                                // equal score loses because the test is strictly greater, so the
                                // first candidate with the top score is kept.
                                int tCurrentPoints = 0;
                                if (string.CompareOrdinal(tCategoryAttribute.Name, tAttribute.Name) == 0)
                                {
                                    if (!string.IsNullOrEmpty(tRawWithCategories.ConsumerCategory))
                                        tCurrentPoints++;

                                    if (!string.IsNullOrEmpty(tRawWithCategories.PriceCategory))
                                        tCurrentPoints++;

                                    if (tCurrentPoints > tHighestPoints)
                                    {
                                        if (tCurrentAttribute != null)
                                        {
                                            tAttribToRemove.Add(tCurrentAttribute);
                                            if (tAttribToAdd.Contains(tCurrentAttribute))
                                            {
                                                tAttribToAdd.Remove(tCurrentAttribute);
                                            }
                                        }

                                        tAttribToAdd.Add(tCategoryAttribute);
                                        tHighestPoints = tCurrentPoints;
                                        tCurrentAttribute = tCategoryAttribute;
                                    }
                                    else
                                    {
                                        tAttribToRemove.Add(tCategoryAttribute);

                                        if (tAttribToAdd.Contains(tCategoryAttribute))
                                        {
                                            tAttribToAdd.Remove(tCategoryAttribute);
                                        }
                                    }
                                }
                            }
                        }

                        // Losers are removed before winners are added, so a winner can take the
                        // slot its loser held; each phase has its own catch, so a failed removal
                        // still lets the adds run.
                        try
                        {
                            foreach (AttributeInstance tAttributeToRemove in tAttribToRemove)
                            {
                                if (tAttributes.Contains(tAttributeToRemove))
                                {
                                    tAttributes.Remove(tAttributeToRemove);
                                }
                            }
                        }
                        catch
                        {
                            Trace.Write(
                                "Product.GetAttributes() failed - could not resolve duplicate attribute conflict, first attribute found was used!",
                                TraceLevel.Error, "Inventory", "OSS");
                        }

                        // Adds skip anything already present, so a winner that was added earlier
                        // is not added twice.
                        try
                        {
                            foreach (AttributeInstance tAttributeToAdd in tAttribToAdd)
                            {
                                if (!tAttributes.Contains(tAttributeToAdd))
                                {
                                    tAttributes.Add(tAttributeToAdd);
                                }
                            }
                        }
                        catch
                        {
                            Trace.Write(
                                "Product.GetAttributes() failed - could not resolve duplicate attribute conflict, first attribute found was used!",
                                TraceLevel.Error, "Inventory", "OSS");
                        }
                    }
                    catch
                    {
                        Trace.Write(
                            "Product.GetAttributes() failed  - could not resolve duplicate attribute conflict, first attribute found was used.",
                            TraceLevel.Error, "Inventory", "OSS");
                    }
                }
            }
        }

        // The category attributes are appended in price, product, consumer order; these adds sit
        // outside the conflict handling, so an exception from them reaches the caller.
        if (includeCategories)
        {
            if (_priceCategory != null)
            {
                tAttributes.Add(_priceCategory.AttributeInstance);
            }

            if (_productCategory != null)
            {
                tAttributes.Add(_productCategory.AttributeInstance);
            }

            if (_consumerCategory != null)
            {
                tAttributes.Add(_consumerCategory.AttributeInstance);
            }
        }

        return tAttributes;
    }

    /// <summary>
    /// Each attribute is stored under the same category pair; a null collection throws when the
    /// loop starts.
    /// </summary>
    public void AddAttributes(Category forConsumerCategory, Category forPriceCategory,
        ObjectAttributesCollection attributes)
    {
        foreach (AttributeInstance attr in attributes)
        {
            _attributes.AddValue(forConsumerCategory, forPriceCategory, attr);
        }
    }

    public void AddAttribute(Category forConsumerCategory, Category forPriceCategory, AttributeInstance attribute)
    {
        _attributes.AddValue(forConsumerCategory, forPriceCategory, attribute);
    }

    /// <summary>
    /// Removes the given attribute from every key's list, then drops each key whose list is empty
    /// afterwards.
    /// </summary>
    public void RemoveAttribute(AttributeInstance attributeToRemove)
    {
        List<VariableCategoryFilter> listToRemove = new();
        foreach (VariableCategoryFilter key in _attributes.Keys)
        {
            foreach (AttributeInstance attr in _attributes[key])
            {
                // Matches with ==; only the first match in each key's list is removed, and the
                // break ends that list's enumeration right after the list changes.
                if (attr == attributeToRemove)
                {
                    _attributes[key].Remove(attributeToRemove);
                    break;
                }
            }

            // Any key with an empty list is dropped, including one that was empty before this
            // call; keys are removed after the outer loop so the store is not changed while its
            // keys are enumerated.
            if (_attributes[key].Count == 0)
            {
                listToRemove.Add(key);
            }
        }

        foreach (VariableCategoryFilter variableToRemove in listToRemove)
        {
            _attributes.Remove(variableToRemove);
        }
    }

    public bool IsValidConsumerCategory(Category consumerCategory)
    {
        return Category.IsValidCategory(this._consumerCategory, consumerCategory, false);
    }

    public bool IsValidPriceCategory(Category priceCategory)
    {
        return Category.IsValidCategory(this._priceCategory, priceCategory, false);
    }

    /// <summary>
    /// Null arguments act as wildcards, so with all three null the first stored attribute is
    /// returned. Comparisons are ordinal and case-sensitive, the first match in the store's
    /// enumeration order wins, and null is returned when nothing matches.
    /// </summary>
    public AttributeInstance GetFirstAttribute(string name, string key, string metainfo)
    {
        foreach (AttributeInstance attr in _attributes.Values)
        {
            bool found = true;

            if (name != null && attr.Name != name)
            {
                found = false;
            }

            if (key != null && attr.Key != key)
            {
                found = false;
            }

            if (metainfo != null && attr.MetaInfo != metainfo)
            {
                found = false;
            }

            if (found)
            {
                return attr;
            }
        }

        return null;
    }

    public bool IsAdditionalProductOnly
    {
        get { return _isAdditionalProductOnly; }
    }

    public bool AutomaticReceipt
    {
        get { return _automaticReceipt; }
    }

    /// <summary>
    /// The setter rejects null, but the default and name/description constructors do not set a tax
    /// model, so this can still read null.
    /// </summary>
    public TaxModel TaxModel
    {
        get { return _taxModel; }
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            _taxModel = value;
        }
    }

    public string AccountNumber
    {
        get { return _accountNumber; }
    }

    public ulong SortOrder
    {
        get { return _sortOrder; }
    }

    public string Description
    {
        get { return _description; }
    }

    public string Name
    {
        get { return _name; }
        private set { _name = value; }
    }

    /// <summary>
    /// Excluded from XML serialization; returns the live dictionary, so callers can add or remove
    /// prices directly.
    /// </summary>
    [XmlIgnore]
    public Dictionary<PriceFilter, Money> Prices
    {
        get { return _prices; }
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException when an equal filter is already present, so an
    /// existing price is never overwritten here.
    /// </summary>
    public void AddPrice(PriceFilter priceFilter, Money unitPrice)
    {
        _prices.Add(priceFilter, unitPrice);
    }

    /// <summary>
    /// These overloads fill in defaults for the full lookup: a null currency accepts any currency,
    /// valueQuantity becomes Quantity.Zero, both parents are null and the graduation number is
    /// discarded.
    /// </summary>
    public Money GetUnitPrice(DateTime currentTime,
        ObjectAttributesCollection attributes, Quantity quantity)
    {
        return GetUnitPrice(currentTime, null, attributes, quantity, Quantity.Zero);
    }

    public Money GetUnitPrice(DateTime currentTime, Currency currency,
        ObjectAttributesCollection attributes,
        Quantity quantity)
    {
        return GetUnitPrice(currentTime, currency, attributes, quantity, Quantity.Zero);
    }

    public Money GetUnitPrice(DateTime currentTime, Currency currency,
        ObjectAttributesCollection attributes, Quantity quantity, Quantity valueQuantity)
    {
        return GetUnitPrice(currentTime, currency, attributes, quantity, valueQuantity, null, null,
            out int? _);
    }

    public Money GetUnitPrice(DateTime currentTime, ObjectAttributesCollection attributes,
        Quantity quantity, Quantity valueQuantity)
    {
        return GetUnitPrice(currentTime, null, attributes, quantity, valueQuantity, null, null, out _);
    }

    public Money GetUnitPrice(DateTime currentTime, ObjectAttributesCollection attributes,
        Quantity quantity, Quantity valueQuantity, Product parentProduct, Product parentPackage)
    {
        return GetUnitPrice(currentTime, null, attributes, quantity, valueQuantity, parentProduct, parentPackage,
            out _);
    }

    /// <summary>
    /// Answers whether any price filter with an attribute filter matches the given categories and
    /// is tied neither to a package nor to a parent product. Unlike GetUnitPrice it ignores time,
    /// currency, quantity and the TariffFilter exclusion; filters without an attribute filter never
    /// count.
    /// </summary>
    public bool HasProductPriceForConsumerAndPriceCategory(Category consumerCategory, Category priceCategory)
    {
        ObjectAttributesCollection attributes = new();

        if (consumerCategory != null)
        {
            attributes.Add(consumerCategory.AttributeInstance);
        }

        if (priceCategory != null)
        {
            attributes.Add(priceCategory.AttributeInstance);
        }

        if (_prices == null)
        {
            return false;
        }

        foreach (PriceFilter filter in _prices.Keys)
        {
            if (filter.AttributeFilter != null &&
                filter.AttributeFilter.Matches(attributes) &&
                filter.PackageItemOfId == Guid.Empty &&
                filter.AdditionalProductItemOfId == Guid.Empty)
            {
                return true;
            }
        }

        return false;
    }

    public Money GetUnitPrice(DateTime currentTime, Currency currency,
        ObjectAttributesCollection attributes, Quantity quantity,
        Quantity valueQuantity, Product parentProduct, Product parentPackage)
    {
        return GetUnitPrice(currentTime, currency, attributes, quantity, valueQuantity,
            parentProduct, parentPackage, out _);
    }

    /// <summary>
    /// The full lookup: collect candidate filters, keep those fitting the parent context, take the
    /// top-ranked group, then return the first price whose quantity and value-quantity thresholds
    /// are met.
    /// </summary>
    public Money GetUnitPrice(DateTime currentTime, Currency currency,
        ObjectAttributesCollection attributes, Quantity quantity,
        Quantity valueQuantity, Product parentProduct, Product parentPackage,
        out int? timeGraduationNumber)
    {
        // Cleared first so that every early return reports no graduation number.
        timeGraduationNumber = null;
        ProductDescription productDescription = new(currentTime, attributes);
        List<PriceFilter> filters = new();
        foreach (PriceFilter filter in _prices.Keys)
        {
            // TariffFilters are never used here. Other filters must match the time and attributes,
            // match the currency when one is given, and have a Quantity no greater than the
            // request. Example: filters at Quantity 1 and 10 with a request of 5 leave only the
            // Quantity 1 filter.
            if (!(filter is TariffFilter) && filter.Match(productDescription))
            {
                if (currency != null)
                {
                    Money unitPrice = _prices[filter];
                    if (unitPrice.Currency != currency)
                        continue;
                }

                if (quantity >= filter.Quantity)
                {
                    filters.Add(filter);
                }
            }
        }

        if (filters.Count > 0)
        {
            // Sorting by CompareRank and then reversing puts the highest-ranked filter first; the
            // rank grouping below relies on this order.
            filters.Sort(PriceFilter.CompareRank);
            filters.Reverse();

            List<PriceFilter> minmatchFilters = new();
            List<PriceFilter> packageMatching = new();
            foreach (PriceFilter filter in filters)
            {
                Guid perantPackageId = parentProduct != null ? parentProduct.Id : Guid.Empty;
                Guid PackageParentPackageId = parentPackage != null ? parentPackage.Id : Guid.Empty;

                // With no parent package and a filter not tied to a package, a filter tied to the
                // given parent product is an exact match and an untied filter is a fallback. With
                // no parent product the parent id is Guid.Empty, so untied filters land in the
                // exact list and filters tied to any parent product are dropped.
                if ((PackageParentPackageId == Guid.Empty) && (filter.PackageItemOfId == Guid.Empty))
                {
                    if (perantPackageId == filter.AdditionalProductItemOfId)
                    {
                        minmatchFilters.Add(filter);
                    }
                    else if (filter.AdditionalProductItemOfId == Guid.Empty)
                    {
                        packageMatching.Add(filter);
                    }
                }
                else
                {
                    // With a parent package, or a filter tied to a package, a filter tied to that
                    // package is exact and a filter not tied to any package is a fallback
                    // regardless of its parent product. A package-tied filter with no parent
                    // package fits neither list, so package prices are ignored outside a package.
                    if (PackageParentPackageId == filter.PackageItemOfId)
                    {
                        minmatchFilters.Add(filter);
                    }
                    else if (filter.PackageItemOfId == Guid.Empty)
                    {
                        packageMatching.Add(filter);
                    }
                }
            }

            // Exact matches win over fallbacks; when both lists are empty the result is
            // Money.Zero. Each list keeps the rank order from the sort.
            if (minmatchFilters.Count > 0)
            {
                filters = minmatchFilters;
            }
            else if (packageMatching.Count > 0)
            {
                filters = packageMatching;
            }
            else
            {
                return Money.Zero;
            }

            // Keeps only the filters that rank equal to the first; because the list is sorted, the
            // loop stops at the first difference.
            List<PriceFilter> rankedFilters = new();

            rankedFilters.Add(filters[0]);

            for (int i = 1; i <= filters.Count - 1; i++)
            {
                if (PriceFilter.CompareRank(rankedFilters[0], filters[i]) != 0)
                {
                    break;
                }

                rankedFilters.Add(filters[i]);
            }

            // The top-rank group is ordered descending by CompareQuantity, and the first filter
            // whose Quantity and ValueQuantity thresholds both hold supplies the price.
            rankedFilters.Sort(PriceFilter.CompareQuantity);
            rankedFilters.Reverse();

            foreach (PriceFilter filter in rankedFilters)
            {
                if (quantity >= filter.Quantity)
                {
                    if (valueQuantity >= filter.ValueQuantity)
                    {
                        // Only a non-negative graduation number is reported; a negative one leaves
                        // the out value null.
                        if (filter.GraduationNumber >= 0)
                        {
                            timeGraduationNumber = filter.GraduationNumber;
                        }

                        Money unitPrice = _prices[filter];
                        return unitPrice;
                    }
                }
            }

            // No match also yields Money.Zero, so callers cannot tell a zero price from a missing
            // one.
            return Money.Zero;
        }

        return Money.Zero;
    }

    /// <summary>
    /// Returns the live list, which a copy made by the copy constructor shares with its source.
    /// </summary>
    public List<VAIdentificationType> SupportedVaIdentificationTypes
    {
        get { return _supportedVAIdentificationTypes; }
    }

    /// <summary>
    /// Rules are appended without a duplicate check; lookups return the first fitting rule in
    /// insertion order, so a later duplicate never takes effect.
    /// </summary>
    public void AddPriceCalculationRule(Category forConsumerCategory, Category forPriceCategory,
        PriceCalculationCode priceCalculationCode)
    {
        _priceCalculationRules.Add(new PriceCalculationRule(forConsumerCategory, forPriceCategory,
            priceCalculationCode));
    }

    /// <summary>
    /// Four passes in fixed precedence: both categories equal; no consumer category and equal price
    /// category; equal consumer category and no price category; neither category. A null request
    /// category only matches rules with no category in that slot. Example: rules (none, P) giving A
    /// and (C, none) giving B, request (C, P): pass one finds nothing and pass two returns A, so a
    /// price-category rule beats a consumer-category rule. Returns null when no rule fits.
    /// </summary>
    public PriceCalculationCode? GetPriceCalculationRule(Category forConsumerCategory, Category forPriceCategory)
    {
        // first check for exact match
        string forConsumerPropertyValue = forConsumerCategory == null ? null : forConsumerCategory.Guid;
        string forPricePropertyValue = forPriceCategory == null ? null : forPriceCategory.Guid;

        foreach (PriceCalculationRule rule in _priceCalculationRules)
        {
            string consumerPropertyValue =
                rule.ConsumerCategory == null ? null : rule.ConsumerCategory.Guid;
            string pricePropertyValue = rule.PriceCategory == null ? null : rule.PriceCategory.Guid;

            if (consumerPropertyValue == forConsumerPropertyValue && pricePropertyValue == forPricePropertyValue)
            {
                return rule.PriceCalculationCode;
            }
        }

        foreach (PriceCalculationRule rule in _priceCalculationRules)
        {
            string consumerPropertyValue =
                rule.ConsumerCategory == null ? null : rule.ConsumerCategory.Guid;
            string pricePropertyValue = rule.PriceCategory == null ? null : rule.PriceCategory.Guid;

            if (consumerPropertyValue == null && pricePropertyValue == forPricePropertyValue)
            {
                return rule.PriceCalculationCode;
            }
        }

        foreach (PriceCalculationRule rule in _priceCalculationRules)
        {
            string consumerPropertyValue =
                rule.ConsumerCategory == null ? null : rule.ConsumerCategory.Guid;
            string pricePropertyValue = rule.PriceCategory == null ? null : rule.PriceCategory.Guid;

            if (consumerPropertyValue == forConsumerPropertyValue && pricePropertyValue == null)
            {
                return rule.PriceCalculationCode;
            }
        }

        // With a request that has neither category, the first pass already returns such a rule, so
        // this pass only adds general rules as a last fallback for specific requests.
        foreach (PriceCalculationRule rule in _priceCalculationRules)
        {
            string consumerPropertyValue =
                rule.ConsumerCategory == null ? null : rule.ConsumerCategory.Guid;
            string pricePropertyValue = rule.PriceCategory == null ? null : rule.PriceCategory.Guid;

            if (consumerPropertyValue == null && pricePropertyValue == null)
            {
                return rule.PriceCalculationCode;
            }
        }

        return null;
    }

    /// <summary>
    /// Excluded from XML serialization; returns the live store, shared with copies made by the copy
    /// constructor.
    /// </summary>
    [XmlIgnore]
    public VariableCategoryDictionary<AttributeInstance> Attributes
    {
        get { return _attributes; }
    }

    public string ExternalId
    {
        get { return _externalId; }
        set { _externalId = value; }
    }

    /// <summary>
    /// Set only by the constructors.
    /// </summary>
    public bool Active { get; private set; }

    /// <summary>
    /// Returns Name, which is empty for the default constructor and whatever a constructor was
    /// given otherwise.
    /// </summary>
    public override string ToString()
    {
        return Name;
    }

    /// <summary>
    /// True when otherProduct is this very instance or this instance appears anywhere below it
    /// through additional-product items or package items, searched depth-first. Product defines no
    /// equality operator, so == compares references. A null otherProduct gives false.
    /// </summary>
    public bool IsCircular(Product otherProduct)
    {
        if (this == otherProduct)
        {
            return true;
        }

        MerchandizeProduct merchandizeProduct = otherProduct as MerchandizeProduct;
        if (merchandizeProduct != null)
        {
            foreach (AdditionalProductItem item in merchandizeProduct.GetAdditionalProductItems())
            {
                if (this.IsCircular(item.Product))
                {
                    return true;
                }
            }
        }

        Package package = otherProduct as Package;
        if (package != null)
        {
            foreach (PackageItem item in package.PackageItems)
            {
                if (this.IsCircular(item.Product))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public List<ContactFieldType> GetB2CContactMandatoryFields(Category consumerCategory, Category priceCategory,
        bool skipAddingDefaultFields = false)
    {
        List<ContactFieldType> b2CContactMandatoryFields = new();
        try
        {
            List<AttributeInstance> tRawAttributes =
                new(_attributes.GetValue(consumerCategory, priceCategory));

            System.Text.StringBuilder sb = new();
            foreach (AttributeInstance tAttribute in tRawAttributes)
            {
                if (string.Compare(tAttribute.Key, "B2CContactMandatoryFields", true) == 0)
                {
                    // Values that are not strings add nothing. Matching attributes are joined with
                    // no separator, so "E;" and "P" give "E;P" while "E" and "P" give "EP", which
                    // takes the letter path below.
                    sb.Append(tAttribute.Value as string);
                }
            }

            string value = sb.ToString();
            string[] fields = value.Split(';');
            // Split never returns null and always yields at least one element, so this holds
            // exactly when the value contains ';'. "E;P" takes the acronym path, "EP" the letter
            // path, and an empty value adds nothing.
            if (fields != null && fields.Length >= 1 && value != fields[0])
            {
                // Title and Language lead the list unless skipAddingDefaultFields is set; the same
                // holds in the letter path.
                if (skipAddingDefaultFields == false
                    && b2CContactMandatoryFields.Contains(ContactFieldType.Title) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.Title);

                if (skipAddingDefaultFields == false
                    && b2CContactMandatoryFields.Contains(ContactFieldType.Language) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.Language);

                foreach (string acronym in fields)
                {
                    // Tokens are resolved for individual contacts; a token the lookup does not
                    // resolve is still accepted when it spells Title or Language, ignoring case,
                    // and any other token is ignored.
                    ContactFieldType? fieldType = ContactFieldAcronyms.GetContactFieldType(acronym, ContactType.Individual);
                    if (fieldType != null && b2CContactMandatoryFields.Contains(fieldType.Value) == false)
                        b2CContactMandatoryFields.Add(fieldType.Value);
                    else if (acronym.Equals(ContactFieldType.Title.ToString(), StringComparison.InvariantCultureIgnoreCase) &&
                             b2CContactMandatoryFields.Contains(ContactFieldType.Title) == false)
                        b2CContactMandatoryFields.Add(ContactFieldType.Title);
                    else if (acronym.Equals(ContactFieldType.Language.ToString(), StringComparison.InvariantCultureIgnoreCase) &&
                             b2CContactMandatoryFields.Contains(ContactFieldType.Language) == false)
                        b2CContactMandatoryFields.Add(ContactFieldType.Language);
                }
            }
            else if (string.IsNullOrEmpty(value) == false)
            {
                if (skipAddingDefaultFields == false
                    && b2CContactMandatoryFields.Contains(ContactFieldType.Title) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.Title);

                if (skipAddingDefaultFields == false
                    && b2CContactMandatoryFields.Contains(ContactFieldType.Language) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.Language);

                // Each check looks for one case-sensitive letter anywhere in the value, and the
                // list follows the order of these checks, not the string. Example: "EB" gives
                // Title, Language, BirthDate, Email.
                if (value.Contains("B") && b2CContactMandatoryFields.Contains(ContactFieldType.BirthDate) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.BirthDate);

                if (value.Contains("E") && b2CContactMandatoryFields.Contains(ContactFieldType.Email) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.Email);

                if (value.Contains("G") && b2CContactMandatoryFields.Contains(ContactFieldType.FirstName) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.FirstName);

                if (value.Contains("P") && b2CContactMandatoryFields.Contains(ContactFieldType.Phone) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.Phone);

                if (value.Contains("S") && b2CContactMandatoryFields.Contains(ContactFieldType.LastName) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.LastName);

                if (value.Contains("A") && b2CContactMandatoryFields.Contains(ContactFieldType.Address1stLine) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.Address1stLine);

                if (value.Contains("C") && b2CContactMandatoryFields.Contains(ContactFieldType.City) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.City);

                if (value.Contains("N") && b2CContactMandatoryFields.Contains(ContactFieldType.CountryCode) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.CountryCode);

                if (value.Contains("R") && b2CContactMandatoryFields.Contains(ContactFieldType.RegionName) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.RegionName);

                if (value.Contains("Z") && b2CContactMandatoryFields.Contains(ContactFieldType.ZipCode) == false)
                    b2CContactMandatoryFields.Add(ContactFieldType.ZipCode);
            }
        }
        catch (Exception e)
        {
            // Any exception is logged and the fields gathered before it are returned.
            Trace.Write("Product.GetB2CContactMandatoryFields():" + e.Message,
                TraceLevel.Error, "Inventory", "OSS");
        }

        return b2CContactMandatoryFields;
    }

    /// <summary>
    /// Same parsing as the B2C reader for its own attribute key: Name always comes first, acronyms
    /// resolve for B2B contacts, and the letter form recognizes only E, P, S, A, C, N, R and Z.
    /// Errors are logged and the partial list returned.
    /// </summary>
    public List<ContactFieldType> GetB2BContactMandatoryFields(Category consumerCategory, Category priceCategory)
    {
        List<ContactFieldType> b2BContactMandatoryFields = new();
        try
        {
            List<AttributeInstance> tRawAttributes =
                new(_attributes.GetValue(consumerCategory, priceCategory));

            System.Text.StringBuilder sb = new();
            foreach (AttributeInstance tAttribute in tRawAttributes)
            {
                if (string.Compare(tAttribute.Key, "B2BContactMandatoryFields", true) == 0)
                {
                    sb.Append(tAttribute.Value as string);
                }
            }

            string value = sb.ToString();
            string[] fields = value.Split(';');
            if (fields != null && fields.Length >= 1 && value != fields[0])
            {
                if (b2BContactMandatoryFields.Contains(ContactFieldType.Name) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.Name);

                foreach (string acronym in fields)
                {
                    ContactFieldType? fieldType = ContactFieldAcronyms.GetContactFieldType(acronym, ContactType.B2B);
                    if (fieldType != null && b2BContactMandatoryFields.Contains(fieldType.Value) == false)
                        b2BContactMandatoryFields.Add(fieldType.Value);
                }
            }
            else if (string.IsNullOrEmpty(value) == false)
            {
                if (b2BContactMandatoryFields.Contains(ContactFieldType.Name) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.Name);

                if (value.Contains("E") && b2BContactMandatoryFields.Contains(ContactFieldType.Email) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.Email);

                if (value.Contains("P") && b2BContactMandatoryFields.Contains(ContactFieldType.Phone) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.Phone);

                if (value.Contains("S") && b2BContactMandatoryFields.Contains(ContactFieldType.LastName) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.LastName);

                if (value.Contains("A") && b2BContactMandatoryFields.Contains(ContactFieldType.Address1stLine) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.Address1stLine);

                if (value.Contains("C") && b2BContactMandatoryFields.Contains(ContactFieldType.City) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.City);

                if (value.Contains("N") && b2BContactMandatoryFields.Contains(ContactFieldType.CountryCode) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.CountryCode);

                if (value.Contains("R") && b2BContactMandatoryFields.Contains(ContactFieldType.RegionName) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.RegionName);

                if (value.Contains("Z") && b2BContactMandatoryFields.Contains(ContactFieldType.ZipCode) == false)
                    b2BContactMandatoryFields.Add(ContactFieldType.ZipCode);
            }
        }
        catch (Exception e)
        {
            Trace.Write("Product.GetB2BContactMandatoryFields():" + e.Message,
                TraceLevel.Error, "Inventory", "OSS");
        }

        return b2BContactMandatoryFields;
    }

    /// <summary>
    /// Only the ';' form is read, with acronyms resolved for groups and no default fields; a value
    /// without ';', such as "E", gives an empty list.
    /// </summary>
    public List<ContactFieldType> GetGroupContactMandatoryFields(Category consumerCategory, Category priceCategory)
    {
        List<ContactFieldType> groupContactMandatoryFields = new();
        try
        {
            List<AttributeInstance> tRawAttributes =
                new(_attributes.GetValue(consumerCategory, priceCategory));

            System.Text.StringBuilder sb = new();
            foreach (AttributeInstance tAttribute in tRawAttributes)
            {
                if (string.Compare(tAttribute.Key, "GroupContactMandatoryFields", true) == 0)
                {
                    sb.Append(tAttribute.Value as string);
                }
            }

            string value = sb.ToString();
            string[] fields = value.Split(';');
            if (fields != null && fields.Length >= 1 && value != fields[0])
            {
                foreach (string acronym in fields)
                {
                    ContactFieldType? fieldType = ContactFieldAcronyms.GetContactFieldType(acronym, ContactType.Group);
                    if (fieldType != null && groupContactMandatoryFields.Contains(fieldType.Value) == false)
                        groupContactMandatoryFields.Add(fieldType.Value);
                }
            }
        }
        catch (Exception e)
        {
            Trace.Write("Product.GetGroupContactMandatoryFields():" + e.Message,
                TraceLevel.Error, "Inventory", "OSS");
        }

        return groupContactMandatoryFields;
    }

    /// <summary>
    /// A ticket reports its own flag. A package is true unless one of its direct ticket items
    /// forbids predating, so an empty package or one without tickets gives true and nested packages
    /// are not inspected. Any other product, or null, gives false.
    /// </summary>
    public static bool IsPredatingPossible(Product product)
    {
        TicketProduct ticketProduct = product as TicketProduct;
        if (ticketProduct != null)
        {
            return ticketProduct.PredatingPossible;
        }

        Package packageProduct = product as Package;
        if (packageProduct != null)
        {
            foreach (PackageItem packageItem in packageProduct.PackageItems)
            {
                ticketProduct = packageItem.Product as TicketProduct;
                if (ticketProduct != null && !ticketProduct.PredatingPossible)
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Same rules as IsPredatingPossible, applied to the Dplus1Possible flag.
    /// </summary>
    public static bool IsDplus1Possible(Product product)
    {
        TicketProduct ticketProduct = product as TicketProduct;
        if (ticketProduct != null)
        {
            return ticketProduct.Dplus1Possible;
        }

        Package packageProduct = product as Package;
        if (packageProduct != null)
        {
            foreach (PackageItem packageItem in packageProduct.PackageItems)
            {
                ticketProduct = packageItem.Product as TicketProduct;
                if (ticketProduct != null && !ticketProduct.Dplus1Possible)
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces every print info entry that uses the given mask, matched by Id, on the product and
    /// on all products nested in its additional-product and package items. Throws
    /// ArgumentNullException for a null product or mask.
    /// </summary>
    public static void UpdatePrintMask(Product product, PrintMask printMask)
    {
        if (product == null)
        {
            throw new ArgumentNullException(nameof(product));
        }

        if (printMask == null)
        {
            throw new ArgumentNullException(nameof(printMask));
        }

        TicketProduct ticketProduct = product as TicketProduct;
        if (ticketProduct != null)
        {
            IList<KeyValuePair<PrintInfoFilter, PrintInfo>> updatedPrintInfos =
                new List<KeyValuePair<PrintInfoFilter, PrintInfo>>();
            // Matching entries are collected first and written back after the enumeration ends, so
            // the dictionary is not changed while it is enumerated.
            foreach (KeyValuePair<PrintInfoFilter, PrintInfo> kvPair in ticketProduct.PrintInfoDictionary)
            {
                bool modified = false;
                // An entry matches when its mask's Id or its mask's base mask's Id equals the new
                // mask's Id; base masks further down the chain are not checked.
                if (kvPair.Value.PrintMask != null)
                {
                    modified = kvPair.Value.PrintMask.Id.Equals(printMask.Id);
                    if (!modified && kvPair.Value.PrintMask.BasePrintMask != null)
                    {
                        modified = kvPair.Value.PrintMask.BasePrintMask.Id.Equals(printMask.Id);
                    }

                    if (modified)
                    {
                        updatedPrintInfos.Add(kvPair);
                    }
                }
            }

            foreach (KeyValuePair<PrintInfoFilter, PrintInfo> kvPair in updatedPrintInfos)
            {
                // Sets the new mask on the stored PrintInfo and stores that same value again under
                // its key.
                kvPair.Value.PrintMask = printMask;
                ticketProduct.PrintInfoDictionary[kvPair.Key] = kvPair.Value;
            }
        }

        // The type checks run independently, so a product matching more than one type is handled
        // by each matching branch.
        MerchandizeProduct merchandizeProduct = product as MerchandizeProduct;
        if (merchandizeProduct != null)
        {
            foreach (AdditionalProductItem item in merchandizeProduct.GetAdditionalProductItems())
            {
                UpdatePrintMask(item.Product, printMask);
            }
        }

        Package package = product as Package;
        if (package != null)
        {
            foreach (PackageItem item in package.PackageItems)
            {
                UpdatePrintMask(item.Product, printMask);
            }
        }
    }

    /// <summary>
    /// Swaps every nested item product whose Id equals referencedProduct's Id for referencedProduct
    /// itself, at any depth. Matching is by Id, not by reference, so a separate instance with that
    /// Id is replaced by the given one; the top-level product itself is never swapped.
    /// </summary>
    public static void UpdateReferencedProduct(Product product, Product referencedProduct)
    {
        if (product == null)
        {
            throw new ArgumentNullException(nameof(product));
        }

        if (referencedProduct == null)
        {
            throw new ArgumentNullException(nameof(referencedProduct));
        }


        MerchandizeProduct merchandizeProduct = product as MerchandizeProduct;
        if (merchandizeProduct != null)
        {
            foreach (AdditionalProductItem item in merchandizeProduct.GetAdditionalProductItems())
            {
                if (item.Product.Id.Equals(referencedProduct.Id))
                {
                    item.Product = referencedProduct;
                }

                // Recursion follows the item's current product, so after a swap the walk continues
                // into referencedProduct's own items.
                UpdateReferencedProduct(item.Product, referencedProduct);
            }
        }

        Package package = product as Package;
        if (package != null)
        {
            foreach (PackageItem item in package.PackageItems)
            {
                if (item.Product.Id.Equals(referencedProduct.Id))
                {
                    item.Product = referencedProduct;
                }

                UpdateReferencedProduct(item.Product, referencedProduct);
            }
        }
    }

    /// <summary>
    /// string.CompareTo compares with the current culture, so the order of display names can differ
    /// between cultures; a null s1 throws.
    /// </summary>
    private int StringSort(string s1, string s2)
    {
        return s1.CompareTo(s2);
    }

    /// <summary>
    /// Returns the consumer categories ordered by display name, or an empty list when there is
    /// none. For an unassigned category each display name becomes a new Category whose attribute
    /// value is that name's Guid; for an assigned one the same category instance is added once per
    /// display name. A failure for one name is logged as a warning and that name is skipped.
    /// </summary>
    public List<Category> GetConsumerCategories()
    {
        List<Category> orderedConsumerCategories = new();

        if (this.ConsumerCategory == null)
            return orderedConsumerCategories;

        List<string> names = new();
        foreach (string s in this.ConsumerCategory.GetRangeDisplayNames())
        {
            names.Add(s);
        }

        names.Sort(StringSort);

        foreach (string name in names)
        {
            string guid = this.ConsumerCategory.FindGuid(name);

            try
            {
                if (this.ConsumerCategory.IsUnassigned)
                {
                    orderedConsumerCategories.Add(new Category(
                        this.ConsumerCategory.AttributeInstance.ModifyValue(guid)));
                }
                else
                {
                    orderedConsumerCategories.Add(this.ConsumerCategory);
                }
            }
            catch
            {
                Trace.Write(
                    "VintageOpos.CurrentProduct: Error checking if there is a price for a distinct consumer category",
                    TraceLevel.Warning);
            }
        }

        return orderedConsumerCategories;
    }

    /// <summary>
    /// Same procedure as GetConsumerCategories, applied to the price category.
    /// </summary>
    public List<Category> GetPriceCategories()
    {
        List<Category> orderedPriceCategories = new();

        if (PriceCategory == null)
            return orderedPriceCategories;

        List<string> names = new();
        foreach (string s in this.PriceCategory.GetRangeDisplayNames())
        {
            names.Add(s);
        }

        names.Sort(StringSort);

        foreach (string name in names)
        {
            string guid = this.PriceCategory.FindGuid(name);

            try
            {
                if (this.PriceCategory.IsUnassigned)
                {
                    orderedPriceCategories.Add(new Category(this.PriceCategory.AttributeInstance.ModifyValue(guid)));
                }
                else
                {
                    orderedPriceCategories.Add(this.PriceCategory);
                }
            }
            catch
            {
                Trace.Write(
                    "VintageOpos.CurrentProduct: Error checking if there is a price for a distinct consumer category",
                    TraceLevel.Warning);
            }
        }

        return orderedPriceCategories;
    }

    /// <summary>
    /// Kept as an alias; returns the same result as IncludesExternalContingentManagement.
    /// </summary>
    [Obsolete("Use property IncludeExternalContingentManagement instead")]
    public bool IncludesLocker => IncludesExternalContingentManagementImpl(this);

    public bool IncludesExternalContingentManagement => IncludesExternalContingentManagementImpl(this);

    /// <summary>
    /// True when the given product, or any product nested at any depth in its additional-product or
    /// package items, is a MerchandizeProduct with ExternalContingentManagement set. Only the
    /// argument is inspected, not this instance's own state; a null item product throws
    /// ArgumentNullException.
    /// </summary>
    private bool IncludesExternalContingentManagementImpl(Product product)
    {
        if (product == null)
        {
            throw new ArgumentNullException(nameof(product));
        }

        MerchandizeProduct merchandizeProduct = product as MerchandizeProduct;
        if (merchandizeProduct != null)
        {
            if (merchandizeProduct.ExternalContingentManagement)
            {
                return true;
            }

            foreach (AdditionalProductItem item in merchandizeProduct.GetAdditionalProductItems())
            {
                if (this.IncludesExternalContingentManagementImpl(item.Product))
                {
                    return true;
                }
            }
        }

        Package package = product as Package;
        if (package != null)
        {
            foreach (PackageItem item in package.PackageItems)
            {
                if (this.IncludesExternalContingentManagementImpl(item.Product))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks this product's flag with the requested categories, then each additional item's flag
    /// with no categories, then each package item's flag with the requested categories, one level
    /// deep. Only package item failures are caught and logged; failures for this product or its
    /// additional items reach the caller.
    /// </summary>
    public bool HasDynamicPrice(Category consumerCategory, Category priceCategory)
    {
        if (HasDynamicPriceFlag(this, consumerCategory, priceCategory))
        {
            return true;
        }

        MerchandizeProduct merchandizeProduct = this as MerchandizeProduct;
        if (merchandizeProduct != null)
        {
            foreach (AdditionalProductItem additionalProductItem in merchandizeProduct.GetAdditionalProductItems())
            {
                if (HasDynamicPriceFlag(additionalProductItem.Product, null, null))
                {
                    return true;
                }
            }
        }

        Package package = this as Package;
        if (package != null)
        {
            foreach (PackageItem packageItem in package.PackageItems)
            {
                try
                {
                    if (HasDynamicPriceFlag(packageItem.Product, consumerCategory, priceCategory))
                        return true;
                }
                catch
                {
                    string consumerCategoryDisplay = consumerCategory != null ? consumerCategory.DisplayName : "-";
                    string priceCategoryDisplay = priceCategory != null ? priceCategory.DisplayName : "-";
                    Trace.Write(
                        $"Product.HasDynamicPrice() failed for package='{package.Name}': - could not determine DynamicPrice flag for PackageProduct='{packageItem.Product.Name}' ConsumerCategory='{consumerCategoryDisplay}' and PriceCategory='{priceCategoryDisplay}'!",
                        TraceLevel.Error, "Inventory",
                        "OSS");
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The first attribute named or keyed "DynamicPrice" decides, and its Value is unboxed to bool,
    /// so a value of another type throws InvalidCastException. Without such an attribute the result
    /// is false.
    /// </summary>
    private static bool HasDynamicPriceFlag(Product product, Category consumerCategory, Category priceCategory)
    {
        if (product == null)
        {
            throw new ArgumentNullException(nameof(product));
        }

        bool hasDynamicPriceFlag = false;

        foreach (AttributeInstance attributeInstance in product.GetAttributes(consumerCategory, priceCategory, false))
        {
            if (attributeInstance.Name == "DynamicPrice" ||
                attributeInstance.Key == "DynamicPrice")
            {
                hasDynamicPriceFlag = (bool)attributeInstance.Value;
                break;
            }
        }

        return hasDynamicPriceFlag;
    }

    /// <summary>
    /// Empty names are rejected too, with ArgumentNullException. Returns the first attribute whose
    /// Name or Key equals the name exactly; a failure while reading attributes is logged and the
    /// result is null.
    /// </summary>
    private AttributeInstance GetEmergencyDataAttributeWithName(Category consumerCategory, Category priceCategory,
        string attributeName)
    {
        if (string.IsNullOrEmpty(attributeName))
        {
            throw new ArgumentNullException(nameof(attributeName));
        }

        AttributeInstance matchingAttribute = null;
        try
        {
            foreach (AttributeInstance attributeInstance in GetAttributes(consumerCategory, priceCategory, false))
            {
                if (attributeInstance.Name == attributeName || attributeInstance.Key == attributeName)
                {
                    matchingAttribute = attributeInstance;
                    break;
                }
            }
        }
        catch (Exception e)
        {
            Trace.Write(
                $"Product.GetEmergencyDataAttribute(): Error retrieving attribute '{attributeName}' - ExcMsg='{e.Message}'",
                TraceLevel.Error, "Inventory", "OSS");
        }

        return matchingAttribute;
    }

    /// <summary>
    /// The three public accessors below only fix the attribute name passed to the shared lookup.
    /// </summary>
    public AttributeInstance GetEmergencyDataAccessConsumerCategory(Category consumerCategory, Category priceCategory)
    {
        return GetEmergencyDataAttributeWithName(consumerCategory, priceCategory,
            "EmergencyData-AccessConsumerCategory");
    }

    public AttributeInstance GetEmergencyDataAccessTicketType(Category consumerCategory, Category priceCategory)
    {
        return GetEmergencyDataAttributeWithName(consumerCategory, priceCategory,
            "EmergencyData-AccessTicketType");
    }

    public AttributeInstance GetEmergencyDataAccessValidPool(Category consumerCategory, Category priceCategory)
    {
        return GetEmergencyDataAttributeWithName(consumerCategory, priceCategory,
            "EmergencyData-AccessValidPool");
    }

    /// <summary>
    /// Collects every attribute whose Name or Key starts with the fixed prefix; StartsWith with a
    /// string compares by current culture. A failure is logged, and the keys gathered before it are
    /// returned.
    /// </summary>
    public List<AttributeInstance> GetEmergencyDataEncryptionKeys(Category consumerCategory,
        Category priceCategory)
    {
        List<AttributeInstance> foundEncryptionKeys = new();
        try
        {
            foreach (AttributeInstance attributeInstance in GetAttributes(consumerCategory, priceCategory, false))
            {
                if (attributeInstance.Name.StartsWith("EmergencyData-EncryptionKey-OPK_")
                    ||
                    attributeInstance.Key.StartsWith("EmergencyData-EncryptionKey-OPK_"))
                {
                    foundEncryptionKeys.Add(attributeInstance);
                }
            }
        }
        catch (Exception e)
        {
            Trace.Write(
                "Product.GetEmergencyDataEncryptionKeys(): Error retrieving attributes starting with 'EmergencyData-EncryptionKey-OPK_'" +
                " - ExcMsg='" + e.Message + "'", TraceLevel.Error, "Inventory",
                "OSS");
        }

        return foundEncryptionKeys;
    }

    /// <summary>
    /// True when both the contingent system id and the service id resolve for this product;
    /// otherwise additional items are checked with the same categories and package items with their
    /// own consumer category and no price category, recursively.
    /// </summary>
    public bool IncludesContingentManagementData(Category consumerCategory, Category priceCategory)
    {
        Tuple<string, string> contingentSystemData = GetContingentSystemData(consumerCategory, priceCategory);
        string contingentSystemId = contingentSystemData?.Item1;
        string serviceProductId = contingentSystemData?.Item2;
        if (contingentSystemId != null && serviceProductId != null)
        {
            return true;
        }

        MerchandizeProduct merchandizeProduct = this as MerchandizeProduct;
        if (merchandizeProduct != null)
        {
            foreach (AdditionalProductItem additionalProductItem in merchandizeProduct.GetAdditionalProductItems())
            {
                if (additionalProductItem.Product.IncludesContingentManagementData(consumerCategory, priceCategory))
                {
                    return true;
                }
            }
        }

        Package package = this as Package;
        if (package != null)
        {
            foreach (PackageItem packageItem in package.PackageItems)
            {
                if (packageItem.Product.IncludesContingentManagementData(packageItem.ConsumerCategory, null))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Always returns a tuple; either item is null when its attribute is missing or unreadable, and
    /// each item reads the attributes separately.
    /// </summary>
    public Tuple<string, string> GetContingentSystemData(Category consumerCategory, Category priceCategory)
    {
        string contingentSystemId = GetContingentSystemIdFromAttributes(consumerCategory, priceCategory);
        string serviceProductId = GetServiceProductIdFromAttributes(consumerCategory, priceCategory);
        return new Tuple<string, string>(contingentSystemId, serviceProductId);
    }

    private string GetContingentSystemIdFromAttributes(Category consumerCategory, Category priceCategory)
    {
        int? contingentSystemId = null;
        try
        {
            foreach (AttributeInstance attributeInstance in GetAttributes(consumerCategory, priceCategory, false))
            {
                if (attributeInstance.Name == "ContingentSystem" ||
                    attributeInstance.Key == "ContingentSystem")
                {
                    // The Value is unboxed to int, so an attribute holding another type fails, is
                    // logged and yields null; a found value such as 42 is returned as "42".
                    contingentSystemId = (int)attributeInstance.Value;
                    break;
                }
            }
        }
        catch (Exception e)
        {
            Trace.Write(
                "Product.GetContingentSystemIdFromAttributes(): Error parsing ContingentSystem attribute: " +
                e.Message,
                TraceLevel.Error, "Inventory", "OSS");
        }


        if (contingentSystemId == null)
        {
            return null;
        }

        return contingentSystemId.Value.ToString();
    }

    private string GetServiceProductIdFromAttributes(Category consumerCategory, Category priceCategory)
    {
        string serviceProductId = null;
        try
        {
            foreach (AttributeInstance attribute in GetAttributes(consumerCategory, priceCategory, false))
            {
                if (attribute.Name == "ServiceID" ||
                    attribute.Key == "ServiceID")
                {
                    // A Value that is not a string fails the cast, is logged and yields null; a
                    // null Value also yields null.
                    serviceProductId = (string)attribute.Value;
                    break;
                }
            }
        }
        catch (Exception e)
        {
            Trace.Write(
                "Product.GetServiceProductIdFromAttributes(): Error parsing ServiceID attribute: " + e.Message,
                TraceLevel.Error, "Inventory", "OSS");
        }

        return serviceProductId;
    }

    /// <summary>
    /// The base type has no valid-to date; derived types may override this.
    /// </summary>
    public virtual Date? GetValidToDate(DateTime validFrom) => null;

    #endregion
}
