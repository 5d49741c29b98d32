using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices.Proxy;
using Category = TorvoZo.Oss.Inventory.Category;
using Currency = TorvoZo.Common.Financial.Currency;
using LocalizedText = TorvoZo.Oss.InventoryServices.Proxy.LocalizedText;
using Product = TorvoZo.Oss.Inventory.Product;

namespace TorvoZo.Oss.InventoryServices
{
    /// <summary>
    /// What the conversions of one call share: the language in which texts are picked, the
    /// currencies, the category attribute types, the service's price lists and validity categories,
    /// and the report of every converted item. References between items of the catalogue are
    /// resolved when the item they name is converted, or fixed up after all items are.
    /// </summary>
    public class ConversionContext
    {
        private readonly string _languageCode;
        private readonly CurrencyCollection _currencies;
        private readonly ConversionReport _conversionReport = new ConversionReport();
        // Holds the category attribute types given to AddXxxCategory and creates the categories.
        private readonly TorvoZo.Oss.Inventory.Catalog _categories = new TorvoZo.Oss.Inventory.Catalog(false);
        // The item being converted: texts picked in another language and fixups go to it.
        private ConversionItem _current;
        // The ids each item refers to, resolved or waiting.
        private readonly Dictionary<string, List<string>> _references = new Dictionary<string, List<string>>();

        public ConversionContext(string languageCode)
            : this(languageCode, null)
        {
        }

        public ConversionContext(string languageCode, CurrencyCollection currencies)
            : this(languageCode, currencies, null, null)
        {
        }

        public ConversionContext(string languageCode, CurrencyCollection currencies, IDictionary<string, string> keys, TorvozoInventoryServiceInterfaceClient inventoryService)
        {
            _languageCode = languageCode;
            _currencies = currencies;
        }

        public ConversionReport ConversionReport
        {
            get { return _conversionReport; }
        }

        /// <summary>The service's price lists by id.</summary>
        public Dictionary<string, Proxy.PriceList> PriceLists { get; set; }

        /// <summary>The service's validity categories by id.</summary>
        public Dictionary<string, Proxy.Category> ServiceValidityCategories { get; set; }

        #region texts

        /// <summary>
        /// The text in the context's language, else in its two-letter base language, else in
        /// English, else the first text; "" when there is none. A text taken in another language is
        /// noted as a warning of the item being converted.
        /// </summary>
        public string Text(IList<LocalizedText> localizedTextList)
        {
            if (localizedTextList == null || localizedTextList.Count == 0)
                return string.Empty;
            if (string.IsNullOrEmpty(_languageCode))
                return localizedTextList[0].Text;

            foreach (LocalizedText localizedText in localizedTextList)
            {
                if (string.Equals(localizedText.Language, _languageCode, StringComparison.OrdinalIgnoreCase))
                    return localizedText.Text;
            }

            string baseLanguageCode = _languageCode.Length > 2 ? _languageCode.Substring(0, 2) : _languageCode;
            LocalizedText substitute =
                localizedTextList.FirstOrDefault(t => string.Equals(t.Language, baseLanguageCode, StringComparison.OrdinalIgnoreCase)) ??
                localizedTextList.FirstOrDefault(t => t.Language.StartsWith("en", StringComparison.OrdinalIgnoreCase)) ??
                localizedTextList[0];
            if (_current != null)
                _current.AddWarningIssue(_languageCode, substitute.Language, substitute.Text);
            return substitute.Text;
        }

        #endregion

        #region categories

        public void AddConsumerCategory(AttributeType<string> consumerCategory)
        {
            _categories.ConsumerCategory = consumerCategory;
        }

        public void AddPriceCategory(AttributeType<string> priceCategory)
        {
            _categories.PriceCategory = priceCategory;
        }

        public void AddProductCategory(AttributeType<string> productCategory)
        {
            _categories.ProductCategory = productCategory;
        }

        public void AddValidityCategory(AttributeType<string> validityCategory)
        {
            _categories.ValidityCategory = validityCategory;
        }

        /// <summary>
        /// An attribute type whose range names the given categories by id, with their texts in the
        /// context's language (and all their localized names, if asked for).
        /// </summary>
        public AttributeType<string> CreateAttributeType(IList<Proxy.Category> categories, string name, Guid id, bool includeLocalizedNames = false)
        {
            var range = new Dictionary<string, NameAndDescription>();
            foreach (Proxy.Category category in categories)
            {
                var nameAndDescription = new NameAndDescription(Text(category.Name), Text(category.Description),
                    category.SortOrderSpecified ? category.SortOrder : 0, category.ReservedForSpecialUseCase, category.ExternalId, category.Active);
                if (includeLocalizedNames && category.Name != null)
                {
                    foreach (LocalizedText localizedName in category.Name)
                        nameAndDescription.LocalizedName.Add(localizedName.Convert());
                }
                range[category.Id] = nameAndDescription;
            }
            return new AttributeType<string>(id, name, name, null, new NamedEnumeration<string>(range));
        }

        /// <summary>The consumer category ids by their external id (upper case).</summary>
        public IDictionary<string, Guid> CreateConsumerCategoryIdDictionary(IList<Proxy.Category> consumerCategories)
        {
            var result = new Dictionary<string, Guid>();
            foreach (Proxy.Category category in consumerCategories ?? new Proxy.Category[0])
            {
                if (!string.IsNullOrEmpty(category.ExternalId))
                    result[category.ExternalId.ToUpperInvariant()] = new Guid(category.Id);
            }
            return result;
        }

        public Category CreateConsumerCategory(string consumerCategoryId)
        {
            return _categories.CreateConsumerCategory(consumerCategoryId);
        }

        public Category CreateConsumerCategory(string consumerCategoryId, Product product)
        {
            return _categories.CreateConsumerCategory(consumerCategoryId, product);
        }

        public Category CreateConsumerCategory(IList<string> consumerCategoryIds)
        {
            return _categories.CreateConsumerCategory(consumerCategoryIds);
        }

        /// <summary>A consumer category of the product's own category type, else of the context's.</summary>
        public Category CreateConsumerCategory(Category consumerCategory, string consumerCategoryId, string productName)
        {
            return _categories.CreateConsumerCategory(consumerCategory, consumerCategoryId);
        }

        public Category CreatePriceCategory(string priceCategoryId)
        {
            return _categories.CreatePriceCategory(priceCategoryId);
        }

        public Category CreatePriceCategory(string priceCategoryId, Product product)
        {
            return _categories.CreatePriceCategory(priceCategoryId, product);
        }

        public Category CreatePriceCategory(IList<string> priceCategoryIds)
        {
            return _categories.CreatePriceCategory(priceCategoryIds);
        }

        /// <summary>A price category of the product's own category type, else of the context's.</summary>
        public Category CreatePriceCategory(Category priceCategory, string priceCategoryId, string productName)
        {
            return _categories.CreatePriceCategory(priceCategory, priceCategoryId);
        }

        public Category CreateProductCategory(string productCategoryId)
        {
            return _categories.CreateProductCategory(productCategoryId);
        }

        public TorvoZo.Oss.Inventory.ValidityCategory CreateValidityCategory(string validityCategoryId)
        {
            return _categories.CreateValidityCategory(validityCategoryId);
        }

        #endregion

        #region catalogue items

        public IList<Common.Attributes.AttributeType> Convert(IList<Proxy.AttributeType> attributeTypes)
        {
            return ConvertAll(attributeTypes, a => new ConversionItem(a, this), a => a.Convert(this))
                .Cast<Common.Attributes.AttributeType>().ToList();
        }

        /// <summary>
        /// The taxes first, then the tax models with the taxes they name, sorted in the order they
        /// name them. Tax models are kept under their id with the suffix "TM", so a tax model and
        /// a tax of the same id stay apart.
        /// </summary>
        public IList<TorvoZo.Oss.Inventory.TaxModel> Convert(IList<Proxy.TaxModel> taxModels, IList<Proxy.Tax> taxes)
        {
            ConvertAll(taxes, t => new ConversionItem(t, this), t =>
            {
                var rates = new List<TaxRate> { new TaxRate(TaxRateType.Percentage, t.Percentage, new Date(t.ValidFrom), TaxRateCountryCode.All) };
                var names = t.Name == null ? new List<Common.LocalizedText>() : t.Name.Select(n => n.Convert()).ToList();
                return new TorvoZo.Oss.Inventory.Tax(names, t.ShortName, t.Active, rates) { Id = new Guid(t.Id) };
            });

            foreach (Proxy.TaxModel taxModel in taxModels ?? new Proxy.TaxModel[0])
            {
                if (!taxModel.Id.EndsWith("TM"))
                    taxModel.Id += "TM";
            }

            return ConvertAll(taxModels, m => new ConversionItem(m, this), m =>
            {
                var modelTaxes = new List<TorvoZo.Oss.Inventory.Tax>();
                var sortOrder = new Dictionary<string, uint>();
                foreach (string taxId in m.TaxId ?? new string[0])
                {
                    TorvoZo.Oss.Inventory.Tax tax = ResolveReference<TorvoZo.Oss.Inventory.Tax>(taxId);
                    sortOrder[tax.ShortName] = (uint)modelTaxes.Count;
                    modelTaxes.Add(tax);
                }
                return new TorvoZo.Oss.Inventory.TaxModel(m.ShortName, m.CalculateFromPreviousAmount, m.Active, modelTaxes, sortOrder)
                {
                    Id = new Guid(m.Id.Substring(0, m.Id.Length - 2))
                };
            }).Cast<TorvoZo.Oss.Inventory.TaxModel>().ToList();
        }

        public IList<Common.Ticketing.TicketMedia> Convert(IList<Proxy.TicketMedia> ticketMedias)
        {
            return ConvertAll(ticketMedias, t => new ConversionItem(t, this), t => t.Convert(this))
                .Cast<Common.Ticketing.TicketMedia>().ToList();
        }

        /// <summary>The print masks, each with the base print mask it names.</summary>
        public IList<Common.Ticketing.PrintMask> Convert(IList<Proxy.PrintMask> printMasks)
        {
            var result = ConvertAll(printMasks, p => new ConversionItem(p, this), p => p.Convert(this))
                .Cast<Common.Ticketing.PrintMask>().ToList();
            foreach (Proxy.PrintMask printMask in printMasks ?? new Proxy.PrintMask[0])
            {
                if (!string.IsNullOrEmpty(printMask.BasePrintMaskId) && ContainsFinished(printMask.Id) && ContainsFinished(printMask.BasePrintMaskId))
                    ResolveReference<Common.Ticketing.PrintMask>(printMask.Id).BasePrintMask = ResolveReference<Common.Ticketing.PrintMask>(printMask.BasePrintMaskId);
            }
            return result;
        }

        public IList<Common.Time.TimePeriod> Convert(IList<Proxy.TimePeriod> timePeriods)
        {
            return ConvertAll(timePeriods, t => new ConversionItem(t, this), t => t.Convert(this))
                .Cast<Common.Time.TimePeriod>().ToList();
        }

        /// <summary>
        /// The products of the catalogue; the products it only refers to (of package and additional
        /// product items) are converted first, so the references to them resolve.
        /// </summary>
        public IList<Product> Convert(IList<Proxy.Product> referencedProducts, IList<Proxy.Product> products, Guid catalogId, bool includeLocalizedNames)
        {
            ConvertAll(referencedProducts, p => new ConversionItem(p, this), p => p.Convert(this, null, includeLocalizedNames));
            return ConvertAll(products, p => new ConversionItem(p, this), p => p.Convert(this, null, includeLocalizedNames))
                .Cast<Product>().ToList();
        }

        /// <summary>
        /// Converts each item into the report; an item whose conversion throws gets the error. Then
        /// the references waiting for items are fixed up, and the converted items without error
        /// are returned in their order.
        /// </summary>
        private List<object> ConvertAll<T>(IList<T> items, Func<T, ConversionItem> createItem, Func<T, object> convert)
        {
            var converted = new List<ConversionItem>();
            foreach (T item in items ?? new T[0])
            {
                ConversionItem conversionItem = createItem(item);
                if (_conversionReport.Contains(conversionItem.Id))
                    continue;
                _conversionReport.Add(conversionItem);
                converted.Add(conversionItem);
                _current = conversionItem;
                try
                {
                    conversionItem.AddConverted(convert(item));
                }
                catch (UnresolvedReferenceException ex)
                {
                    if (ex.ToFailed)
                        conversionItem.AddErrorIssue(ConversionIssueKind.ReferenceToFailed, ex.ReferencedId);
                    else
                        conversionItem.AddErrorIssue(ex.ReferencedId, ex.ReferencedType);
                }
                catch (Exception ex)
                {
                    conversionItem.AddErrorIssue(ex);
                }
                finally
                {
                    _current = null;
                }
            }

            FixUp();
            return converted.Where(i => i.Error == null && i.TargetItem != null).Select(i => i.TargetItem).ToList();
        }

        /// <summary>
        /// Sets each waiting reference to the item it names. An item on a cycle of references, or
        /// with a reference to an item that is not in the report or that failed, fails.
        /// </summary>
        private void FixUp()
        {
            foreach (ConversionItem item in _conversionReport.Where(i => i.Error == null).ToList())
            {
                string cycleStart = CycleReference(item.Id, item.Id, new HashSet<string>());
                if (cycleStart != null)
                    item.AddErrorIssue(ConversionIssueKind.CircularReferences, cycleStart);
            }

            foreach (ConversionItem item in _conversionReport.Where(i => i.Error == null && i.ToBeFixed).ToList())
            {
                foreach (ConversionFixupDefinition fixup in item.ReferencesToBeFixed.ToList())
                {
                    if (!_conversionReport.Contains(fixup.ReferencedId))
                    {
                        item.AddErrorIssue(ConversionIssueKind.UnresolvedReference, fixup.ReferencedId);
                        break;
                    }
                    ConversionItem referenced = _conversionReport[fixup.ReferencedId];
                    if (referenced.Error != null || referenced.TargetItem == null)
                    {
                        item.AddErrorIssue(ConversionIssueKind.ReferenceToFailed, fixup.ReferencedId);
                        break;
                    }
                    fixup.DoFix(referenced.TargetItem);
                    item.ReferencesToBeFixed.Remove(fixup);
                }
            }
        }

        // The reference of the item by which a chain of references leads back to startId, or null.
        private string CycleReference(string id, string startId, HashSet<string> visited)
        {
            List<string> references;
            if (!_references.TryGetValue(id, out references))
                return null;
            foreach (string referencedId in references)
            {
                if (referencedId == startId || (visited.Add(referencedId) && CycleReference(referencedId, startId, visited) != null))
                    return referencedId;
            }
            return null;
        }

        private void NoteReference(string referencedId)
        {
            if (_current == null || referencedId == null)
                return;
            List<string> references;
            if (!_references.TryGetValue(_current.Id, out references))
                _references[_current.Id] = references = new List<string>();
            references.Add(referencedId);
        }

        /// <summary>True when the item of this id is converted without error.</summary>
        public bool ContainsFinished(string id)
        {
            return id != null && _conversionReport.Contains(id) &&
                _conversionReport[id].Error == null && _conversionReport[id].TargetItem != null;
        }

        /// <summary>
        /// The converted item of this id; one that is missing makes the item being converted fail
        /// with an unresolved reference, one that failed with a reference to a failed item.
        /// </summary>
        public T ResolveReference<T>(string id)
        {
            NoteReference(id);
            if (!ContainsFinished(id) || !(_conversionReport[id].TargetItem is T))
                throw new UnresolvedReferenceException(id, typeof(T), id != null && _conversionReport.Contains(id) && _conversionReport[id].Error != null);
            return (T)_conversionReport[id].TargetItem;
        }

        public Product GetProduct(string productId)
        {
            return ResolveReference<Product>(productId);
        }

        /// <summary>
        /// The item being converted waits for the item of this id: when that is converted, it is
        /// set into the field of the given object that holds such items.
        /// </summary>
        public void RegisterForFixup(object toBeFixed, string referencedId)
        {
            NoteReference(referencedId);
            _current.RegisterFixup(toBeFixed, referencedId, ReferenceFields(toBeFixed)[0]);
        }

        /// <summary>As RegisterForFixup, into the first or the second such field.</summary>
        public void RegisterForFixup(object toBeFixed, string referencedId, bool first)
        {
            NoteReference(referencedId);
            _current.RegisterFixup(toBeFixed, referencedId, ReferenceFields(toBeFixed)[first ? 0 : 1]);
        }

        // The fields of the object (and its base classes) that hold a product or a time period.
        private static List<FieldInfo> ReferenceFields(object toBeFixed)
        {
            var fields = new List<FieldInfo>();
            for (Type type = toBeFixed.GetType(); type != null; type = type.BaseType)
            {
                fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .Where(f => f.FieldType == typeof(Product) || f.FieldType == typeof(Common.Time.TimePeriod)));
            }
            return fields;
        }

        #endregion

        #region values

        /// <summary>The currency of this ISO code among the context's currencies, else a new one.</summary>
        public Currency GetCurrency(string currencyCode)
        {
            if (_currencies != null && _currencies.Contains(currencyCode))
                return _currencies[currencyCode];
            return new Currency(currencyCode);
        }

        public static string ConvertGuid(Guid id)
        {
            return id.ToString();
        }

        public static PriceCalculationCode ConvertCalculationCode(CalculationCodeEnum calculationCode)
        {
            return (PriceCalculationCode)Enum.Parse(typeof(PriceCalculationCode), calculationCode.ToString());
        }

        public static PhotoRequiredType ConvertPhotoRequired(NoOptionalMandatoryEnum photoRequired)
        {
            return (PhotoRequiredType)Enum.Parse(typeof(PhotoRequiredType), photoRequired.ToString());
        }

        public static QuantityUnit ConvertQuantityUnit(ValueUnitEnum unit)
        {
            switch (unit)
            {
                case ValueUnitEnum.Usage: return QuantityUnit.UsageQuantityUnit;
                case ValueUnitEnum.Point: return QuantityUnit.PointQuantityUnit;
                case ValueUnitEnum.ValuePoint: return QuantityUnit.ValuePursePointQuantityUnit;
                default: return ConvertQuantityUnit((TemporalValueUnitEnum)Enum.Parse(typeof(TemporalValueUnitEnum), unit.ToString()));
            }
        }

        public static QuantityUnit ConvertQuantityUnit(TemporalValueUnitEnum unit)
        {
            switch (unit)
            {
                case TemporalValueUnitEnum.Year: return QuantityUnit.YearQuantityUnit;
                case TemporalValueUnitEnum.Month: return QuantityUnit.MonthQuantityUnit;
                case TemporalValueUnitEnum.Week: return QuantityUnit.WeekQuantityUnit;
                case TemporalValueUnitEnum.Day: return QuantityUnit.DayQuantityUnit;
                case TemporalValueUnitEnum.Hour: return QuantityUnit.HourQuantityUnit;
                case TemporalValueUnitEnum.Minute: return QuantityUnit.MinuteQuantityUnit;
                default: return QuantityUnit.SeasonQuantityUnit;
            }
        }

        /// <summary>The service sends times of day as times on any date.</summary>
        public static TimeSpan ConvertTimeSpanFromService(DateTime time)
        {
            return time.TimeOfDay;
        }

        #endregion

        private sealed class UnresolvedReferenceException : InvalidOperationException
        {
            public UnresolvedReferenceException(string referencedId, Type referencedType, bool toFailed)
                : base("Reference to " + referencedType.Name + " '" + referencedId + "' not resolved")
            {
                ReferencedId = referencedId;
                ReferencedType = referencedType;
                ToFailed = toFailed;
            }

            public bool ToFailed { get; }

            public string ReferencedId { get; }

            public Type ReferencedType { get; }
        }
    }
}
