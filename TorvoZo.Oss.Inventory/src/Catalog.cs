/*
 * Keeps an in-memory catalog of products, attribute types, print masks, tax models, time periods,
 * ticket media, price lists and validity categories, each stored in a dictionary or list keyed by
 * its Guid. It also builds category attributes from attribute types held in the ConsumerCategory,
 * PriceCategory, ProductCategory and ValidityCategory properties. Products and consumer categories
 * can be looked up by external id without regard to case, because stored keys are upper-cased and
 * queries are upper-cased before lookup. Consumer and price categories are narrowed to the
 * requested ids through CreateNamedEnumeration, which may derive a restricted attribute type.
 * Export and Import write and read the whole object graph with BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using System.Linq;
using TorvoZo.Oss.Common.Time;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.Serialization.Formatters.Binary;

namespace TorvoZo.Oss.Inventory {
    /// <summary>
    /// Marked serializable because Export hands this whole object to BinaryFormatter.Serialize,
    /// which requires the types in the graph to be serializable.
    /// </summary>
    [Serializable()]
    public class Catalog {
        /// <summary>
        /// Main product store keyed by Product.Id; the external-id index below holds ids that point
        /// into it.
        /// </summary>
        private IDictionary<Guid, Product> _productDictionary = new Dictionary<Guid, Product>();
        /// <summary>
        /// Keys are upper-cased external ids, written by AddProduct and cleared per product by
        /// UpdateProduct, so "ab-1" and "AB-1" resolve to the same product.
        /// </summary>
        private IDictionary<string, Guid> _productExternalIdDictionary = new Dictionary<string, Guid>();
        /// <summary>
        /// A plain list, so AddAttributeType accepts duplicates and GetAttributeType returns the
        /// first entry whose Id matches.
        /// </summary>
        private IList<AttributeType> attributeTypes = new List<AttributeType>();        
        /// <summary>
        /// For this and the stores below, Add keeps the first item per id and ignores a later item
        /// with the same id.
        /// </summary>
        private IDictionary<Guid, PrintMask> _printMaskDictionary = new Dictionary<Guid, PrintMask>();
        private IDictionary<Guid, TaxModel> _taxModels = new Dictionary<Guid, TaxModel>();
        private IDictionary<Guid, TimePeriod> _timePeriods = new Dictionary<Guid, TimePeriod>();
        private IDictionary<Guid, TicketMedia> _ticketMedias = new Dictionary<Guid, TicketMedia>();
        private IDictionary<Guid, PriceList> _priceLists = new Dictionary<Guid, PriceList>();
        private IDictionary<Guid, ValidityCategory> _validityCategories = new Dictionary<Guid, ValidityCategory>();
       
        /// <summary>
        /// Keys are expected to be upper-case, because GetConsumerCategoryIdForExternalId
        /// upper-cases the query before looking it up.
        /// </summary>
        private IDictionary<string, Guid> _consumerCategoryExternalIdDictionary = new Dictionary<string, Guid>(); 

        /// <summary>
        /// The master flag is fixed here; the property has a private setter and nothing else in the
        /// class changes it.
        /// </summary>
        public Catalog(bool isMasterCatalog = false)
        {
            IsMasterCatalog = isMasterCatalog;
        }
        
        public bool IsMasterCatalog { get; private set; }

        /// <summary>
        /// Upserts: a product whose Id is already present replaces the stored one. A null or empty
        /// ExternalId is not indexed. If two products share an external id, the index points to
        /// whichever was added last. Replacing a product here leaves any earlier external id of
        /// that product in the index; UpdateProduct removes those first.
        /// </summary>
        public void AddProduct(Product product) {
            if (product == null) {
                throw new ArgumentNullException("product");
            }
            if (!_productDictionary.ContainsKey(product.Id)) {
                _productDictionary.Add(product.Id, product);
            }
            else {
                _productDictionary[product.Id] = product;
            }

            var externalId = string.IsNullOrEmpty(product.ExternalId) ? null : product.ExternalId.ToUpperInvariant();
            if (externalId != null)
            {
                if (!_productExternalIdDictionary.ContainsKey(externalId))
                {
                    _productExternalIdDictionary.Add(externalId, product.Id);
                }
                else
                {
                    _productExternalIdDictionary[externalId] = product.Id;
                }
            }
        }

        /// <summary>
        /// Returns the dictionary's live Values collection rather than a copy, unlike the list
        /// properties below, which build a new list on each call.
        /// </summary>
        public ICollection<Product> Products
        {
            get { return _productDictionary.Values; }
        }

        /// <summary>
        /// Returns null instead of throwing when the id is unknown.
        /// </summary>
        public Product GetProduct(Guid productId) {
            if (_productDictionary.ContainsKey(productId)) {
                return _productDictionary[productId];
            }
            return null;
        }

        /// <summary>
        /// Does nothing for an id that is not stored yet. For a stored product it first removes
        /// every external-id key that points to this product id, so a changed ExternalId no longer
        /// resolves to the old value, and then re-adds the product through AddProduct.
        /// </summary>
        public void UpdateProduct(Product product) {
            if (product == null) {
                throw new ArgumentNullException("product");
            }
            if (_productDictionary.ContainsKey(product.Id)) {
                // ToList collects the keys first, because removing entries from the dictionary
                // while enumerating it would throw.
                foreach (var staleKey in _productExternalIdDictionary.Where(e => e.Value == product.Id).Select(e => e.Key).ToList()) {
                    _productExternalIdDictionary.Remove(staleKey);
                }
                AddProduct(product);
            }
        }

        /// <summary>
        /// Returns null for a null or empty id or for an unknown one. The query is upper-cased to
        /// match the stored keys.
        /// </summary>
        public Guid? GetProductIdForExternalId(string externalId)
        {
            return !string.IsNullOrEmpty(externalId) && _productExternalIdDictionary.ContainsKey(externalId.ToUpperInvariant())
                ? (Guid?)_productExternalIdDictionary[externalId.ToUpperInvariant()]
                : null;
        }

        /// <summary>
        /// Exposes the backing list itself, so changes callers make to it affect the catalog
        /// directly.
        /// </summary>
        public IList<AttributeType> AttributeTypes {
            get {
                return attributeTypes;
            }
        }

        /// <summary>
        /// Has no null check and no duplicate check.
        /// </summary>
        public void AddAttributeType(AttributeType attributeType) {
            attributeTypes.Add(attributeType);
        }

        /// <summary>
        /// Linear scan that returns the first match, or null if no entry matches.
        /// </summary>
        public AttributeType GetAttributeType(Guid attributeTypeId) {
            foreach (AttributeType currAttributeType in attributeTypes) {
                if (currAttributeType.Id.Equals(attributeTypeId)) {
                    return currAttributeType;
                }
            }
            return null;
        }

        public IList<PrintMask> PrintMasks {
            get {
                // Builds a new list on each call, so changes to the returned list do not reach the
                // catalog.
                return this._printMaskDictionary.Values.OfType<PrintMask>().ToList();
            }
        }

        /// <summary>
        /// Unlike AddProduct, a print mask whose id is already stored is kept and the new one is
        /// ignored; use UpdatePrintMask to replace it.
        /// </summary>
        public void AddPrintMask(PrintMask printMask) {
            if (printMask == null) {
                throw new ArgumentNullException("printMask");
            }
            if (!_printMaskDictionary.ContainsKey(printMask.Id)) {
                _printMaskDictionary.Add(printMask.Id, printMask);
            }
        }

        /// <summary>
        /// Replaces only an existing entry; an unknown id is ignored without an error.
        /// </summary>
        public void UpdatePrintMask(PrintMask printMask) {
            if (printMask == null) {
                throw new ArgumentNullException("printMask");
            }
            if (_printMaskDictionary.ContainsKey(printMask.Id)) {
                _printMaskDictionary[printMask.Id] = printMask;
            }
        }

        public PrintMask GetPrintMask(Guid printMaskId) {
            if (_printMaskDictionary.ContainsKey(printMaskId)) {
                return _printMaskDictionary[printMaskId];
            }
            return null;
        }

        public IList<TaxModel> TaxModels {
            get {
                return this._taxModels.Values.OfType<TaxModel>().ToList();
            }
        }

        /// <summary>
        /// The dictionary key is taxModel.Id.Value, not Id itself; as with the other Add methods, a
        /// duplicate id is ignored.
        /// </summary>
        public void AddTaxModel(TaxModel taxModel) {
            if (taxModel == null) {
                throw new ArgumentNullException("taxModel");
            }
            if (!_taxModels.ContainsKey(taxModel.Id.Value)) {
                _taxModels.Add(taxModel.Id.Value, taxModel);
            }
        }

        public TaxModel GetTaxModel(Guid taxModelId) {
            if (_taxModels.ContainsKey(taxModelId)) {
                return _taxModels[taxModelId];
            }
            return null;
        }

        public IList<TimePeriod> TimePeriods {
            get {
                return this._timePeriods.Values.OfType<TimePeriod>().ToList();
            }
        }

        /// <summary>
        /// A time period whose Id is already stored is ignored, and the first one added stays.
        /// </summary>
        public void AddTimePeriod(TimePeriod timePeriod) {
            if (timePeriod == null) {
                throw new ArgumentNullException("timePeriod");
            }
            if (!_timePeriods.ContainsKey(timePeriod.Id)) {
                _timePeriods.Add(timePeriod.Id, timePeriod);
            }
        }

        public TimePeriod GetTimePeriod(Guid timePeriodId) {
            if (_timePeriods.ContainsKey(timePeriodId)) {
                return _timePeriods[timePeriodId];
            }
            return null;
        }

        public IList<TicketMedia> TicketMedias
        {
            get
            {
                return this._ticketMedias.Values.OfType<TicketMedia>().ToList();
            }
        }

        /// <summary>
        /// A ticket media whose Id is already stored is ignored, and the first one added stays.
        /// </summary>
        public void AddTicketMedia(TicketMedia ticketMedia)
        {
            if (ticketMedia == null)
            {
                throw new ArgumentNullException("ticketMedia");
            }
            if (!_ticketMedias.ContainsKey(ticketMedia.Id))
            {
                _ticketMedias.Add(ticketMedia.Id, ticketMedia);
            }
        }

        public TicketMedia GetTicketMedia(Guid ticketMediaId)
        {
            if (_ticketMedias.ContainsKey(ticketMediaId))
            {
                return _ticketMedias[ticketMediaId];
            }
            return null;
        }

        public IList<PriceList> PriceLists {
            get {
                return this._priceLists.Values.OfType<PriceList>().ToList();
            }
        }

        /// <summary>
        /// A price list whose Id is already stored is ignored, and the first one added stays.
        /// </summary>
        public void AddPriceList(PriceList priceList) {
            if (priceList == null) {
                throw new ArgumentNullException("priceList");
            }
            if (!_priceLists.ContainsKey(priceList.Id)) {
                _priceLists.Add(priceList.Id, priceList);
            }
        }

        public PriceList GetPriceList(Guid priceListId) {
            if (_priceLists.ContainsKey(priceListId)) {
                return _priceLists[priceListId];
            }
            return null;
        }

        /// <summary>
        /// Hands out the backing dictionary, so entries added through it bypass the null check and
        /// key derivation in AddValidityCategory.
        /// </summary>
        public IDictionary<Guid, ValidityCategory> ValidityCategoryDictionary
        {
            get { return _validityCategories; }
        }

        public IList<ValidityCategory> ValidityCategories {
            get {
                return this._validityCategories.Values.OfType<ValidityCategory>().ToList();
            }
        }

        /// <summary>
        /// The key is built with the Guid constructor from the category's Guid member, so that
        /// member must be in a form the constructor accepts, or it throws.
        /// </summary>
        public void AddValidityCategory(ValidityCategory validityCategory) {
            if (validityCategory == null) {
                throw new ArgumentNullException("validityCategory");
            }
            var id = new Guid(validityCategory.Guid);
            if (!_validityCategories.ContainsKey(id)) {
                _validityCategories.Add(id, validityCategory);
            }
        }

        public ValidityCategory GetValidityCategory(Guid validityCategoryId) {
            if (_validityCategories.ContainsKey(validityCategoryId)) {
                return _validityCategories[validityCategoryId];
            }
            return null;
        }

        /// <summary>
        /// Fallback attribute type for consumer categories, used when no product is given or the
        /// product has no consumer category.
        /// </summary>
        public AttributeType<string> ConsumerCategory { get; set; }

        /// <summary>
        /// The setter replaces null with an empty dictionary, so the external-id lookup never runs
        /// against a null field.
        /// </summary>
        public IDictionary<string, Guid> ConsumerCategoryExternalIdDictionary
        {
            get
            {
                return _consumerCategoryExternalIdDictionary;
            }
            set
            {
                _consumerCategoryExternalIdDictionary = value ?? new Dictionary<string, Guid>();
            }
        }

        public Category CreateConsumerCategory(string categoryId) {
            // The cast picks the overload with a Product parameter and passes no product, so the
            // catalog-level ConsumerCategory type is used.
            return CreateConsumerCategory(categoryId, (Product)null);
        }

        /// <summary>
        /// Returns null for a null or empty id. Otherwise it wraps the id in a one-element list,
        /// which always takes the single-id branch that derives a restricted type.
        /// </summary>
        public Category CreateConsumerCategory(string categoryId, Product product) {
            if (string.IsNullOrEmpty(categoryId)) {
                return null;
            } else {
                List<String> categories = new List<String>();
                categories.Add(categoryId);
                return CreateConsumerCategory(categories, product);
            }
        }

        /// <summary>
        /// With an existing category, a new attribute with the given id is created on that
        /// category's own attribute type, with no restricted type derived. Without one, the
        /// catalog-level path is used.
        /// </summary>
        public Category CreateConsumerCategory(Category consumerCategory, string consumerCategoryId) {
            if (consumerCategory == null) {
                return CreateConsumerCategory(consumerCategoryId);
            } else {
                return new Category(consumerCategory.AttributeInstance.AttributeType.CreateAttribute(consumerCategoryId));
            }
        }

        public Category CreateConsumerCategory(IList<string> consumerCategories) {
            return CreateConsumerCategory(consumerCategories, null);
        }

        /// <summary>
        /// The type comes from the product's consumer category if it has one, otherwise from
        /// ConsumerCategory. A null or empty list returns null. One id, for example ["A"] on a type
        /// named "Consumer", derives "Consumer restricted" whose range holds only A, and creates an
        /// attribute with value A. Several ids, for example ["A","B"], build a range of A and B and
        /// create an attribute with no value.
        /// </summary>
        public Category CreateConsumerCategory(IList<string> consumerCategories, Product product) {
            AttributeType<string> attributeType = null;
            if (product != null && product.ConsumerCategory != null) {
                attributeType = (AttributeType<string>) product.ConsumerCategory.AttributeInstance.AttributeType;
            } else {
                attributeType = ConsumerCategory;
            }
            if (consumerCategories == null || consumerCategories.Count == 0) {
                return null;
            } else if (consumerCategories.Count == 1) {
                NamedEnumeration<string> newNamedEnum = CreateNamedEnumeration(consumerCategories, attributeType);
                return new Category(attributeType.Derive(AttributeTypeConstants.AttributeTypeIdConsumerCategoryRestricted, attributeType.Name + " restricted", "AttributeType derived from " + attributeType.Name, newNamedEnum).CreateAttribute(consumerCategories[0]));
            } else {
                AttributeType<string> attributeTypeNew;
                NamedEnumeration<string> newNamedEnum = CreateNamedEnumeration(consumerCategories, attributeType);
                // If NamedEnumeration's == operator reports the narrowed range as equal to the
                // current one, the existing type is reused instead of deriving a new one.
                if ((NamedEnumeration<string>) attributeType.Range == newNamedEnum) {
                    attributeTypeNew = attributeType;
                } else {
                    attributeTypeNew = attributeType.Derive(AttributeTypeConstants.AttributeTypeIdConsumerCategoryRestricted, attributeType.Name + " restricted", "AttributeType derived from " + attributeType.Name, newNamedEnum);
                }
                return new Category(attributeTypeNew.CreateAttribute());
            }
        }

        /// <summary>
        /// Returns null for a null or empty id or for an unknown one. The query is upper-cased
        /// before the lookup.
        /// </summary>
        public Guid? GetConsumerCategoryIdForExternalId(string externalId)
        {
            return !string.IsNullOrEmpty(externalId) && _consumerCategoryExternalIdDictionary.ContainsKey(externalId.ToUpperInvariant())
                ? (Guid?)_consumerCategoryExternalIdDictionary[externalId.ToUpperInvariant()]
                : null;
        }

        /// <summary>
        /// Fallback attribute type for price categories, used when no product is given or the
        /// product has no price category.
        /// </summary>
        public AttributeType<string> PriceCategory { get; set; }

        public Category CreatePriceCategory(string priceCategoryId) {
            // The cast picks the overload with a Product parameter and passes no product, so the
            // catalog-level PriceCategory type is used.
            return CreatePriceCategory(priceCategoryId, (Product)null);
        }

        /// <summary>
        /// Returns null for a null or empty id. Otherwise it wraps the id in a one-element list,
        /// which always takes the single-id branch.
        /// </summary>
        public Category CreatePriceCategory(string priceCategoryId, Product product) {
            if (string.IsNullOrEmpty(priceCategoryId)) {
                return null;
            } else {
                List<String> categories = new List<String>();
                categories.Add(priceCategoryId);
                return CreatePriceCategory(categories, product);
            }
        }

        /// <summary>
        /// With an existing category, a new attribute is created on that category's own attribute
        /// type. Without one, it falls back to the catalog-level PriceCategory.
        /// </summary>
        public Category CreatePriceCategory(Category priceCategory, string priceCategoryId) {
            if (priceCategory == null) {
                return CreatePriceCategory(priceCategoryId);
            } else {
                return new Category(priceCategory.AttributeInstance.AttributeType.CreateAttribute(priceCategoryId));
            }
        }

        public Category CreatePriceCategory(IList<string> priceCategories) {
            return CreatePriceCategory(priceCategories, null);
        }

        /// <summary>
        /// Same steps as the consumer version, but it reads the product's PriceCategory and derives
        /// types under the price-category restricted id. One id gives an attribute whose value is
        /// that id; several ids give an attribute with no value, on a type limited to those ids.
        /// </summary>
        public Category CreatePriceCategory(IList<string> priceCategories, Product product) {
            AttributeType<string> attributeType = null;
            if (product != null && product.PriceCategory != null) {
                attributeType = (AttributeType<string>) product.PriceCategory.AttributeInstance.AttributeType;
            } else {
                attributeType = PriceCategory;
            }
            if (priceCategories == null || priceCategories.Count == 0) {
                return null;
            } else if (priceCategories.Count == 1) {
                NamedEnumeration<string> newNamedEnum = CreateNamedEnumeration(priceCategories, attributeType);
                return new Category(attributeType.Derive(AttributeTypeConstants.AttributeTypeIdPriceCategoryRestricted, attributeType.Name + " restricted", "AttributeType derived from " + attributeType.Name, newNamedEnum).CreateAttribute(priceCategories[0]));
            } else {
                AttributeType<string> attributeTypeNew;
                NamedEnumeration<string> newNamedEnum = CreateNamedEnumeration(priceCategories, attributeType);
                if ((NamedEnumeration<string>)attributeType.Range == newNamedEnum) {
                    attributeTypeNew = attributeType;
                } else {
                    attributeTypeNew = attributeType.Derive(AttributeTypeConstants.AttributeTypeIdPriceCategoryRestricted, attributeType.Name + " restricted", "AttributeType derived from " + attributeType.Name, newNamedEnum);
                }
                return new Category(attributeTypeNew.CreateAttribute());
            }
        }

        /// <summary>
        /// Attribute type used by CreateProductCategory; it must be assigned before that method is
        /// called with a non-empty id.
        /// </summary>
        public AttributeType<string> ProductCategory { get; set; }

        /// <summary>
        /// Unlike consumer and price categories, there is no product override and no narrowing: the
        /// id is created directly on ProductCategory.
        /// </summary>
        public Category CreateProductCategory(string categoryId) {
            if (string.IsNullOrEmpty(categoryId)) {
                return null;
            } else {
                return new Category(ProductCategory.CreateAttribute(categoryId));
            }
        }

        /// <summary>
        /// This property shares its name with the ValidityCategory type. In CreateValidityCategory,
        /// the member access binds to this property and the constructor call binds to the type.
        /// </summary>
        public AttributeType<string> ValidityCategory { get; set; }

        /// <summary>
        /// Returns null for a null or empty id. Otherwise it wraps an attribute from the
        /// ValidityCategory attribute type in a new ValidityCategory object.
        /// </summary>
        public ValidityCategory CreateValidityCategory(string categoryId) {
            if (string.IsNullOrEmpty(categoryId)) {
                return null;
            } else {
                return new ValidityCategory(ValidityCategory.CreateAttribute(categoryId));
            }
        }


        /// <summary>
        /// Opens the file read-only with FileMode.Open, so a missing file throws, while other
        /// readers can still share it. The KnownTypesBinder is assigned before Deserialize, so it
        /// resolves the types met in the stream. The cast throws if the root object is not a
        /// Catalog.
        /// </summary>
        public static Catalog Import(string fileName) {
            Catalog result = null;
            using (Stream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new BinaryFormatting.KnownTypesBinder();
                result = (Catalog) bf.Deserialize(file);
            }
            return result;
        }

        /// <summary>
        /// Creates a missing parent directory first. Unless the flag is set, it creates or
        /// truncates the file with an explicit access rule and closes it. Then it reopens the file
        /// for writing with no sharing and serializes the catalog.
        /// </summary>
        public void Export(string fileName, bool disableSpecificSecurityHandlingForFiles = false) {
            // Check, if directory has to be created
            string directoryName = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName)) {
                Directory.CreateDirectory(directoryName);
            }
            if (!disableSpecificSecurityHandlingForFiles) {
                // Setup security
                FileSecurity fs = new FileSecurity();
                // Adds an allow rule giving the built-in Users group full control over the file
                // created next.
                fs.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow));

                // Create file
                FileInfo fi = new FileInfo(fileName);
                // FileMode.Create truncates an existing file; 0x0400 is the buffer size argument
                // (1024 bytes). The file is closed at once, so the write below can open it with
                // FileShare.None.
                fi.Create(FileMode.Create, FileSystemRights.FullControl, FileShare.Read, 0x0400, FileOptions.None, fs).Close();
            }
            // Write file
            using (Stream file = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None)) {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(file, this);
            }
        }

        /// <summary>
        /// Returns the first attribute type whose Name equals either of the two given strings
        /// exactly, checked in list order, or null if none matches.
        /// </summary>
        public AttributeType DefaultStringAttributeType
        {
            get {
                AttributeType result = null;
                if (attributeTypes != null) {
                    foreach (AttributeType currAttributeType in attributeTypes) {
                        if ((currAttributeType.Name != null) && (currAttributeType.Name.Equals("Default String Attribute Type") || currAttributeType.Name.Equals("GenericStringAttributeType")))
                        {
                            result = currAttributeType;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the first attribute type matching any of the three boolean names, checked in
        /// list order, or null if none matches.
        /// </summary>
        public AttributeType DefaultBooleanAttributeType
        {
            get {
                AttributeType result = null;
                if (attributeTypes != null) {
                    foreach (AttributeType currAttributeType in attributeTypes) {
                        if ((currAttributeType.Name != null) && (currAttributeType.Name.Equals("Default Boolean Attribute Type") || currAttributeType.Name.Equals("GenericBooleanAttributeType") || currAttributeType.Name.Equals("Boolean"))) {
                            result = currAttributeType;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the first attribute type matching any of the three integer names, checked in
        /// list order, or null if none matches.
        /// </summary>
        public AttributeType DefaultIntegerAttributeType
        {
            get {
                AttributeType result = null;
                if (attributeTypes != null) {
                    foreach (AttributeType currAttributeType in attributeTypes) {
                        if ((currAttributeType.Name != null) && (currAttributeType.Name.Equals("Default Int Attribute Type") || currAttributeType.Name.Equals("GenericIntAttributeType") || currAttributeType.Name.Equals("Numeric"))) {
                            result = currAttributeType;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Builds a new enumeration holding only the given ids. For each id it copies the name,
        /// description, sort order, special-use flag, external id, active flag and localized names
        /// from the type's current range. A repeated id overwrites its own entry, so it appears
        /// once. The cast throws if the type's Range is not a NamedEnumeration&lt;string&gt;.
        /// </summary>
        private static NamedEnumeration<string> CreateNamedEnumeration(IList<string> categories, AttributeType<string> categoryType) {
            NamedEnumeration<string> namedEnum = (NamedEnumeration<string>) categoryType.Range;
            var nameAndDescriptions = new Dictionary<string, NameAndDescription>();
            foreach (string currCategory in categories) {
                string name = namedEnum.GetName(currCategory);
                string description = namedEnum.GetDescription(currCategory);
                var sortOrder = namedEnum.GetSortOrder(currCategory);
                bool isSpecialCategory = namedEnum.GetReservedForSpecialUseCase(currCategory);
                var externalId = namedEnum.GetExternalId(currCategory);
                bool isActive = namedEnum.GetActive(currCategory);
                var localizedName = namedEnum.GetLocalizedName(currCategory);

                IAgeLimits ageLimits = namedEnum.GetAgeLimits(currCategory);
                // An id with age limits keeps them by using the NameAndDescriptionAndAge variant;
                // others get a plain NameAndDescription.
                if (ageLimits == null) {
                    nameAndDescriptions[currCategory] = new NameAndDescription(name, description, sortOrder, isSpecialCategory, externalId, isActive);
                } else {
                    nameAndDescriptions[currCategory] = new NameAndDescriptionAndAge(name, description, ageLimits, sortOrder, isSpecialCategory, externalId, isActive);
                }
                // Localized names are added one by one into the new entry's LocalizedName
                // collection after it is built, so the new enumeration carries the same
                // translations as the source.
                if (localizedName != null) {
                    foreach (LocalizedText currLocalizedText in localizedName) {
                        nameAndDescriptions[currCategory].LocalizedName.Add(currLocalizedText);
                    }
                }
            }
            return new NamedEnumeration<string>(nameAndDescriptions);
        }

    }

}
