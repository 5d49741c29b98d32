/*
 * Models a ticket product on top of MerchandizeProduct: ticket flags, an optional validity
 * category, contact-image deletion and data-carrier settings, and a dictionary of print infos
 * keyed by filters. Several settings are not stored in fields but read from the product's
 * attributes, optionally narrowed by consumer and price categories, through GetAttributes with
 * categories excluded; these lookups write errors to the trace and return Undefined, null or false
 * instead of throwing. The default ticket medium is found in two steps: first a media type from
 * attributes or defaults, then a PrintInfo for that type from the dictionary. The validity
 * category fixes how many days an issued ticket stays valid and its last valid date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Common.Trace;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.DataCarriers;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Ticket-specific product; Clone and the copy constructor carry every field listed here
	/// across, so a new field must be added to the copy constructor as well.
	/// </summary>
	[Serializable]
    public class TicketProduct : MerchandizeProduct
    {
        #region fields

		private bool _depotPossible = false;
        private bool _predatingPossible = false;
        private bool _dplus1Possible = false;
		private bool _codingRequired;
		/// <summary>
		/// Read-only after construction; only the full and the localized constructors set it.
		/// </summary>
		private bool _printingRequired;
        /// <summary>
        /// Explicit default medium. While it is null, DefaultTicketMedia and DefaultTicketMediaType
        /// derive the value from attributes and the print info dictionary; once set, those
        /// properties return it directly and skip the attribute lookup.
        /// </summary>
        private TicketMedia _defaultTicketMedia;
		private Category _validityCategory = null;
		private DataDeletionMode? _contactImageDeletionMode = null;
        private int? _contactImageDeletionOffsetDays = null;
		private UnsecureDataCarrierLimitation? _dataCarrierLimitation = null;
		private PermissionCharacteristics? _permissionCharacteristics = null;
		/// <summary>
		/// Stored as passed, not copied, so the list seen through AllowedTicketManufacturerIds is
		/// the caller's list.
		/// </summary>
		private List<int> _allowedManufacturerIds = null;

        /// <summary>
        /// Every constructor assigns this, so the delegating members below can dereference it
        /// without a null check.
        /// </summary>
        private PrintInfoDictionary _printInfos;

        #endregion fields

        #region properties

        public PhotoRequiredType PhotoRequired { get; set; }

        public bool DepotPossible { get { return _depotPossible; } }

        public bool PredatingPossible { get { return _predatingPossible; } }

        /// <summary>
        /// Unlike the other flags, this one can also be changed after construction.
        /// </summary>
        public bool Dplus1Possible { get { return _dplus1Possible; } set { _dplus1Possible = value; } }

        public bool CodingRequired { get { return _codingRequired; } }

        public bool PrintingRequired { get { return _printingRequired; } }

        /// <summary>
        /// Passes straight through to the print info dictionary.
        /// </summary>
        public IList<TicketMediaType> TicketMediaTypes { get { return _printInfos.TicketMediaTypes; } }

        /// <summary>
        /// With no explicit default medium this resolves the type with no categories, that is from
        /// the product's own attributes first.
        /// </summary>
        public TicketMediaType DefaultTicketMediaType
        {
            get
            {
                if (_defaultTicketMedia != null)
                    return _defaultTicketMedia.TicketMediaType;
                else
                    return GetDefaultTicketMediaType(null, null);
            }
        }

        /// <summary>
        /// Worked out again on each read and may be null, so callers should keep the result rather
        /// than read it repeatedly.
        /// </summary>
        public List<TorvoZo.Oss.DataCarriers.CardFlags.Structure> FlexspaceStructureReusable { get { return GetFlexspaceStructureReusable(null, null); } }

        public IList<TicketMedia> TicketMedias { get { return _printInfos.TicketMedias; } }

        public TicketMedia DefaultTicketMedia
        {
            // An explicit default wins; otherwise the medium is resolved with no categories and no
            // printer type.
            get
            {
                if (_defaultTicketMedia != null)
                    return _defaultTicketMedia;
                else
                    return GetDefaultTicketMedia(null, null);
            }
            set
            {
                _defaultTicketMedia = value;
            }
        }
        /// <summary>
        /// Same as the three-argument overload with no price category.
        /// </summary>
        public TicketMedia GetDefaultTicketMedia(Category consumerCategory, string printerType)
        {
            return GetDefaultTicketMedia(consumerCategory, priceCategory: null, printerType);
        }

        public TicketMedia GetDefaultTicketMedia(Category consumerCategory, Category priceCategory, string printerType)
        {
            // Undefined here means no type was found anywhere, so the only candidate left is the
            // explicit default, which may itself be null.
            TicketMediaType ticketMediaType = GetDefaultTicketMediaType(consumerCategory, priceCategory);
            if (ticketMediaType == TicketMediaType.Undefined)
                return _defaultTicketMedia;

            // The category attributes become the filter input for the print info lookup; with no
            // categories the collection stays null instead of empty.
            ObjectAttributesCollection attributes = null;
            if (consumerCategory != null)
            {
                attributes = new ObjectAttributesCollection();
                attributes.Add(consumerCategory.AttributeInstance);
            }
            if (priceCategory != null)
            {
                if (attributes == null)
                    attributes = new ObjectAttributesCollection();
                attributes.Add(priceCategory.AttributeInstance);
            }
            // Looks for a print info that matches the media type, the category attributes and the
            // printer type with the default mask usage.
            PrintInfo printInfo = GetPrintInfo(ticketMediaType, attributes, PrintMaskUsage.Default, printerType);
            if (printInfo != null)
                return printInfo.TicketMedia;

            // No matching print info: fall back to the explicit default, then to the dictionary's
            // own default, which may also be null.
            if (_defaultTicketMedia != null)
                return _defaultTicketMedia;
            else if (_printInfos != null)
                return _printInfos.DefaultTicketMedia;

            return null;
        }

        /// <summary>
        /// Consumer-only shortcut that passes no price category.
        /// </summary>
        public TicketMediaType GetDefaultTicketMediaType(Category consumerCategory)
        {
            return GetDefaultTicketMediaType(consumerCategory, null);
        }

        /// <summary>
        /// Returns Undefined when no attribute matches or its value does not parse. A value that
        /// fails to parse is logged and the search goes on to later attributes with the same name.
        /// Matching by Name or Key is case-sensitive here, unlike the coding mode lookup.
        /// </summary>
        private TicketMediaType GetDefaultTicketMediaTypeFromAttribute(Category consumerCategory, Category priceCategory)
        {
            TicketMediaType ticketMediaType = TicketMediaType.Undefined;
            try
            {
                // Categories are excluded, so the validity category never adds attributes to this
                // search.
                foreach (AttributeInstance attribute in GetAttributes(consumerCategory, priceCategory, false))
                {
                    // A match on either the display Name or the Key is enough.
                    if ((attribute.Name == "DefaultTicketMediaType") ||
                        (attribute.Key == "DefaultTicketMediaType"))
                    {
                        string value = attribute.Value as string;
                        if (!String.IsNullOrEmpty(value))
                        {
                            try
                            {
                                // Enum.Parse without the ignoreCase flag, so the text must match a
                                // member name exactly; a numeric string is also accepted.
                                ticketMediaType = (TicketMediaType)Enum.Parse(typeof(TicketMediaType), value);
                                // The first value that parses ends the search.
                                break;
                            }
                            catch
                            {
                                Trace.Write("Product.GetTicketMediaTypeFromAttribute(): Could not parse ticket media type", TraceLevel.Error, "Inventory", "OSS");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write("Product.GetTicketMediaTypeFromAttribute(): Could not parse ticket media type: " 
                    + ex.Message, TraceLevel.Error, "Inventory", "OSS");
            }
            return ticketMediaType;
        }

        /// <summary>
        /// Lookup order is both categories together, then consumer only, then price only, then the
        /// product alone, then the explicit default medium, and last the print info dictionary
        /// default. The result may still be Undefined when none of these yields a type.
        /// </summary>
        public TicketMediaType GetDefaultTicketMediaType(Category consumerCategory, Category priceCategory)
        {
            // First try with both categories exactly as given.
            TicketMediaType ticketMediaType = GetDefaultTicketMediaTypeFromAttribute(consumerCategory, priceCategory);
            if (ticketMediaType != TicketMediaType.Undefined)
                return ticketMediaType;

            // With both categories given, the narrower searches are consumer alone, then price
            // alone; with exactly one given, the next search uses no categories. With neither
            // given, the first search already had no categories and is not repeated.
            if ((consumerCategory != null) && (priceCategory != null))
            {
                ticketMediaType = GetDefaultTicketMediaTypeFromAttribute(consumerCategory, null);
                if (ticketMediaType == TicketMediaType.Undefined)
                    ticketMediaType = GetDefaultTicketMediaTypeFromAttribute(null, priceCategory);
            }
            else if ((consumerCategory != null) || (priceCategory != null))
            {
                ticketMediaType = GetDefaultTicketMediaTypeFromAttribute(null, null);
            }

            // Attributes gave nothing, so fall back to the stored defaults in this order.
            if (ticketMediaType == TicketMediaType.Undefined)
            {
                if (_defaultTicketMedia != null)
                    ticketMediaType = _defaultTicketMedia.TicketMediaType;
                else if (_printInfos != null)
                    ticketMediaType = _printInfos.DefaultTicketMediaType;
            }
            return ticketMediaType;
        }

        /// <summary>
        /// Reads the "FlexSpaceStructureReusable" attribute as a semicolon-separated list; the
        /// first non-empty value found wins, and null means no such attribute.
        /// </summary>
        private string[] GetFlexspaceStructureReusableFromAttribute(Category consumerCategory, Category priceCategory)
        {
            string[] flexspaceStructureReusable = null;
            try
            {
                foreach (AttributeInstance attribute in GetAttributes(consumerCategory, priceCategory, false))
                {
                    if ((attribute.Name == "FlexSpaceStructureReusable") ||
                        (attribute.Key == "FlexSpaceStructureReusable"))
                    {
                        string value = attribute.Value as string;
                        if (!String.IsNullOrEmpty(value))
                        {
                            try
                            {
                                flexspaceStructureReusable = value.Split(';');
                                break;
                            }
                            catch
                            {
                                Trace.Write("Product.GetFlexspaceStructureReusableFromAttribute(): Could not parse attribute value", TraceLevel.Error, "Inventory", "OSS");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write("Product.GetFlexspaceStructureReusableFromAttribute(): Could not extract attribute: "
                    + ex.Message, TraceLevel.Error, "Inventory", "OSS");
            }
            return flexspaceStructureReusable;
        }

        private string[] GetFlexspaceStructureFromAttribute(Category consumerCategory, Category priceCategory)
        {
            string[] flexspaceStructure = null;
            try
            {
                foreach (AttributeInstance attribute in GetAttributes(consumerCategory, priceCategory, false))
                {
                    if ((attribute.Name == "FlexSpaceStructure") ||
                        (attribute.Key == "FlexSpaceStructure"))
                    {
                        string value = attribute.Value as string;
                        if (!String.IsNullOrEmpty(value))
                        {
                            try
                            {
                                flexspaceStructure = value.Split(';');
                                break;
                            }
                            catch
                            {
                                Trace.Write("Product.GetFlexspaceStructureFromAttribute(): Could not parse attribute value", TraceLevel.Error, "Inventory", "OSS");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write("Product.GetFlexspaceStructureFromAttribute(): Could not extract attribute: "
                    + ex.Message, TraceLevel.Error, "Inventory", "OSS");
            }
            return flexspaceStructure;
        }

        /// <summary>
        /// Reads the "FlexSpaceStructureId" attribute the same way; its entries line up by position
        /// with the reusable flags.
        /// </summary>
        private string[] GetFlexspaceStructureIdFromAttribute(Category consumerCategory, Category priceCategory)
        {
            string[] flexspaceStructureId = null;
            try
            {
                foreach (AttributeInstance attribute in GetAttributes(consumerCategory, priceCategory, false))
                {
                    if ((attribute.Name == "FlexSpaceStructureId") ||
                        (attribute.Key == "FlexSpaceStructureId"))
                    {
                        string value = attribute.Value as string;
                        if (!String.IsNullOrEmpty(value))
                        {
                            try
                            {
                                flexspaceStructureId = value.Split(';');
                                break;
                            }
                            catch
                            {
                                Trace.Write("Product.GetFlexspaceStructureIdFromAttribute(): Could not parse attribute value", TraceLevel.Error, "Inventory", "OSS");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write("Product.GetFlexspaceStructureIdFromAttribute(): Could not extract attribute: "
                    + ex.Message, TraceLevel.Error, "Inventory", "OSS");
            }
            return flexspaceStructureId;
        }

        /// <summary>
        /// Pairs the id list with the reusable-flag list by position and keeps the ids whose flag
        /// is non-zero. Example: ids "3;5;7" with flags "1;0;1" give the structures 3 and 7. If
        /// either attribute is missing or the two lists differ in length, the result is null.
        /// </summary>
        public List<TorvoZo.Oss.DataCarriers.CardFlags.Structure> GetFlexspaceStructureReusable(Category consumerCategory, Category priceCategory)
        {
            List<TorvoZo.Oss.DataCarriers.CardFlags.Structure> flexspaceStructureReusable = null;
            try
            {
                string[] flexspaceStructureId = GetFlexspaceStructureIdFromAttribute(consumerCategory, priceCategory);
                string[] flexspaceStructureReusableStr = GetFlexspaceStructureReusableFromAttribute(consumerCategory, priceCategory);
                if((flexspaceStructureId != null) &&
                    (flexspaceStructureReusableStr != null) &&
                    (flexspaceStructureId.Length == flexspaceStructureReusableStr.Length))
                {
                    // The list exists before parsing starts, so a value that fails Int32.Parse
                    // stops the loop and the entries added before it are still returned.
                    flexspaceStructureReusable = new List<TorvoZo.Oss.DataCarriers.CardFlags.Structure>();
                    for (int i = 0; i < flexspaceStructureId.Length; i++)
                    {
                        int id = Int32.Parse(flexspaceStructureId[i]);
                        int val = Int32.Parse(flexspaceStructureReusableStr[i]);
                        if (val != 0)
                            flexspaceStructureReusable.Add((TorvoZo.Oss.DataCarriers.CardFlags.Structure)id);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write("Product.GetFlexspaceStructureReusable(): Could not convert the attribute values: "
                    + ex.Message, TraceLevel.Error, "Inventory", "OSS");
            }
            return flexspaceStructureReusable;
        }

        /// <summary>
        /// Starts empty, so TicketDefinitionNameEntries is not null on a newly created product.
        /// </summary>
        private IList<TicketDefinitionNameMapItem> _ticketDefinitionNameEntries = new List<TicketDefinitionNameMapItem>();
        #endregion properties

        /// <summary>
        /// only for deserialization
        /// </summary>
        protected TicketProduct()
		{
			// The dictionary is created here so that members which dereference _printInfos work on
			// a deserialized or default-built instance.
			_printInfos = new PrintInfoDictionary();
		}

		public TicketProduct(Guid id, string name, string description, string accountNumber, ulong sortOrder,
			Category productCategory, Category consumerCategory, Category priceCategory, Category validityCategory, 
			bool isAdditionalProductOnly, TaxModel taxModel, bool automaticReceipt, bool reservedForSpecialUseCase, string externalId,
			bool active, DataDeletionMode? contactDataDeletionMode, int? contactDataDeletionOffsetDays,
            DataDeletionMode? contactImageDeletionMode, int? contactImageDeletionOffsetDays,
            Oss.Common.Quantity minIssueQuantity, Oss.Common.Quantity maxIssueQuantity,
			Money variablePriceMin, Money variablePriceMax, TimePeriod issueValidityTime, PhotoRequiredType photoRequired,
			bool contactRequired, bool externalContingentManagement, bool internalContingentManagement, 
			bool depotPossible, bool predatingPossible, bool codingRequired, bool printingRequired, bool dPlus1Possible,
			PrintInfo defaultPrintInfo, UnsecureDataCarrierLimitation? dataCarrierLimitation,
			PermissionCharacteristics? permissionCharacteristics, List<int> allowedManufacturerIds
			)
			: base(id, name, description, accountNumber, sortOrder, productCategory, consumerCategory, priceCategory, isAdditionalProductOnly, taxModel, automaticReceipt
			, reservedForSpecialUseCase, externalId, active, contactDataDeletionMode, contactDataDeletionOffsetDays, minIssueQuantity, maxIssueQuantity, variablePriceMin, variablePriceMax, issueValidityTime, 
			contactRequired, externalContingentManagement, internalContingentManagement)
		{
			// A given validity category must be assigned; null is allowed and means the ticket has
			// no computed validity length.
			if (validityCategory != null && validityCategory.IsUnassigned)
				throw new ArgumentException("validity category must not be unassigned!", "validityCategory");

			_validityCategory = validityCategory;
			PhotoRequired = photoRequired;
			_depotPossible = depotPossible;
			_predatingPossible = predatingPossible;
			_codingRequired = codingRequired;
			_printingRequired = printingRequired;
            _dplus1Possible = dPlus1Possible;
			// The dictionary is seeded with the default print info passed in.
			_printInfos = new PrintInfoDictionary(defaultPrintInfo);
			_contactImageDeletionMode = contactImageDeletionMode;
			_contactImageDeletionOffsetDays  = contactImageDeletionOffsetDays;
			_dataCarrierLimitation = dataCarrierLimitation;
			_permissionCharacteristics = permissionCharacteristics;
			_allowedManufacturerIds = allowedManufacturerIds;
		}

		public TicketProduct(IList<LocalizedText> localizedName, string description, TaxModel taxModel, 
			string externalId, bool active,
			Quantity minIssueQuantity, Quantity maxIssueQuantity, bool contactRequired, bool externalContingentManagement,
			bool internalContingentManagement, Category validityCategory, bool predatingPossible, bool depotPossible, bool codingRequired, bool printingRequired
			)
			: base(localizedName, description, taxModel, externalId, active, minIssueQuantity, maxIssueQuantity, contactRequired,
			externalContingentManagement, internalContingentManagement)
		{
			// This constructor does not check IsUnassigned, and it leaves PhotoRequired,
			// Dplus1Possible, the deletion, limitation and permission settings and the
			// manufacturer ids at their default values.
			if (validityCategory != null)
				_validityCategory = validityCategory;

			_printInfos = new PrintInfoDictionary();
			_predatingPossible = predatingPossible;
			_depotPossible = depotPossible;
			_printingRequired = printingRequired;
			_codingRequired = codingRequired;
		}

		/// <summary>
		/// Minimal constructor; all ticket flags stay false and there is no validity category.
		/// </summary>
		public TicketProduct(string name, string description) : base(name, description)
		{
			_printInfos = new PrintInfoDictionary();
		}

		public TicketProduct(TicketProduct obj) : base(obj)
		{
			// This check runs only after the base constructor has already received obj.
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			_codingRequired = obj._codingRequired;
			PhotoRequired = obj.PhotoRequired;
			_contactImageDeletionMode = obj._contactImageDeletionMode;
			_contactImageDeletionOffsetDays = obj._contactImageDeletionOffsetDays;
			_dataCarrierLimitation = obj._dataCarrierLimitation;
			_depotPossible = obj._depotPossible;
            _dplus1Possible = obj._dplus1Possible;
			_permissionCharacteristics = obj._permissionCharacteristics;
			_predatingPossible = obj._predatingPossible;
			_printingRequired = obj._printingRequired;
			if (obj._validityCategory != null)
			{
				// Only the validity category is cloned; the manufacturer id list and the ticket
				// definition entries are list references and stay shared with the source.
				_validityCategory = (Category)obj._validityCategory.Clone();
			}
			_defaultTicketMedia = obj._defaultTicketMedia;
			_printInfos = obj._printInfos;
			_ticketDefinitionNameEntries = obj._ticketDefinitionNameEntries;
			_allowedManufacturerIds = obj._allowedManufacturerIds;
		}

		/// <summary>
		/// False means GetNumberOfValidityDaysForTicket returns 0 and GetValidToDate returns null.
		/// </summary>
		public bool HasValidityCategory
		{
			get { return _validityCategory != null; }
		}

		public Category ValidityCategory
		{
			get { return _validityCategory; }
			set { _validityCategory = value; }
		}

		public DataDeletionMode? ContactImageDeletionMode
		{
			get { return _contactImageDeletionMode; }
		}

        public int? ContactImageDeletionOffsetDays {
            get { return _contactImageDeletionOffsetDays; }
        }

		public UnsecureDataCarrierLimitation? UnsecureDataCarrierLimitation
		{
			get { return _dataCarrierLimitation; }
		}

		public PermissionCharacteristics? PermissionCharacteristics
		{
			get { return _permissionCharacteristics; }
		}

		/// <summary>
		/// Returns the stored list itself, so changes made through it affect the product.
		/// </summary>
		public List<int> AllowedTicketManufacturerIds
		{
			get { return _allowedManufacturerIds; }
		}
		/// <summary>
		/// Same list instance as the source product's when this product was made by the copy
		/// constructor.
		/// </summary>
		public IList<TicketDefinitionNameMapItem> TicketDefinitionNameEntries
		{
			get { return _ticketDefinitionNameEntries; }
		}

        /// <summary>
        /// Looks only at the product's own attributes, with no categories.
        /// </summary>
        public bool IsOccTicket()
        {
            return GetIsOccTicketFromAttribute(null, null);
        }

        private bool GetIsOccTicketFromAttribute(Category consumerCategory, Category priceCategory)
        {
            bool value = false;
            try
            {
                foreach (AttributeInstance attribute in GetAttributes(consumerCategory, priceCategory, false))
                {
                    if ((attribute.Name == "OnCardCompatibility") ||
                        (attribute.Key == "OnCardCompatibility"))
                    {
                        // The value must be a boxed bool; any other value, or null, throws here,
                        // which is caught below and yields false. The first matching attribute
                        // decides, and no later ones are tried.
                        value = (bool)attribute.Value;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write(String.Format("TicketProduct.IsOccTicket(): Error determining OCC flag: {0}", ex.Message), 
                    TraceLevel.Error, "Inventory", "OSS");
            }
            return value;
        }

        #region print infos

        /// <summary>
        /// Exposes the dictionary itself to this assembly, so changes made through it are changes
        /// to this product.
        /// </summary>
        internal PrintInfoDictionary PrintInfoDictionary { get { return _printInfos; } }

        /// <summary>
        /// A filter is required because it is the dictionary key; the medium and mask are wrapped
        /// in a new PrintInfo.
        /// </summary>
        public void AddPrintInfo(PrintInfoFilter filter, TicketMedia ticketMedia, PrintMask printMask)
        {
            if (filter == null)
                throw new ArgumentNullException("filter");

            _printInfos.Add(filter, new PrintInfo(ticketMedia, printMask));
        }

        public void RemovePrintInfo(PrintInfoFilter filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter");

            _printInfos.Remove(filter);
        }

        /// <summary>
        /// The filter matching itself is done by the print info dictionary; this product only
        /// supplies its dictionary.
        /// </summary>
        public PrintInfo GetPrintInfo(TicketMediaType ticketMediaType, ObjectAttributesCollection attributes, PrintMaskUsage usage, string printerType)
        {
            return _printInfos.GetPrintInfo(ticketMediaType, attributes, usage, printerType);
        }

        public IList<PrintInfo> GetPrintInfos(TicketMediaType ticketMediaType, ObjectAttributesCollection attributes, PrintMaskUsage usage)
        {
            // Unlike GetPrintInfo, the printer type is always the fixed "*" value rather than one
            // chosen by the caller.
            return _printInfos.GetPrintInfos(ticketMediaType, attributes, usage, "*");
        }

        public IList<PrintInfo> PrintInfos
        {
            // Builds a new list on each read, keeping only the entries that are PrintInfo
            // instances, so changing the list does not change the dictionary.
            get { return _printInfos.Values.OfType<PrintInfo>().ToList(); }
        }

        #endregion print infos

        #region attributes

        /// <summary>
        /// Maps the attribute text to a coding mode, ignoring case; a missing attribute or any
        /// other text gives null. Example: "encodefirst" gives EncodeFirst.
        /// </summary>
        public TicketCodingMode? GetTicketCodingModeFromAttribute(Category consumerCategory, Category priceCategory)
        {
            TicketCodingMode? ticketcodingMode = null;
            try
            {
                string attributeString = GetTicketCodingModeFromAttribute("TicketCodingMode", consumerCategory, priceCategory);
                if (!String.IsNullOrEmpty(attributeString))
                {
                    if (String.Compare(attributeString, "NoEncoding", StringComparison.InvariantCultureIgnoreCase) == 0)
                        ticketcodingMode = TicketCodingMode.NoEncoding;
                    else if (String.Compare(attributeString, "EncodeFirst", StringComparison.InvariantCultureIgnoreCase) == 0)
                        ticketcodingMode = TicketCodingMode.EncodeFirst;
                    else if (String.Compare(attributeString, "EncodeAlways", StringComparison.InvariantCultureIgnoreCase) == 0)
                        ticketcodingMode = TicketCodingMode.EncodeAlways;
                }
            }
            catch (Exception ex)
            {
                Trace.Write("Product.GetTicketCodingModeFromAttribute() - ould not extract attribute(s): " 
                    + ex.Message, TraceLevel.Error, "Inventory", "OSS");
            }
            return ticketcodingMode;
        }

        /// <summary>
        /// Unlike the media type lookup, names match here ignoring case, and a matching attribute
        /// whose value is not a string is skipped so the search can go on to later ones.
        /// </summary>
        private string GetTicketCodingModeFromAttribute(string attributeName, Category consumerCategory, Category priceCategory)
        {
            string result = null;
            try
            {
                foreach (AttributeInstance attribute in GetAttributes(consumerCategory, priceCategory, false))
                {
                    if (attribute.Name.Equals(attributeName, StringComparison.InvariantCultureIgnoreCase) ||
                        attribute.Key.Equals(attributeName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (attribute.Value is string)
                        {
                            result = (string)attribute.Value;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write("Product.GetTicketCodingModeFromAttribute(): Could not extract attribute '" + attributeName + "': "
                    + ex.Message, TraceLevel.Error, "Inventory", "OSS");
            }
            return result;
        }

        /// <summary>
        /// Adds the validity category's attribute instance on top of the base result, but only when
        /// the categories are requested.
        /// </summary>
        public override ObjectAttributesCollection GetAttributes(Category consumerCategory, Category priceCategory, bool includeCategories)
        {
            ObjectAttributesCollection attributes = base.GetAttributes(consumerCategory, priceCategory, includeCategories);
			if (includeCategories && (_validityCategory != null)) {
                attributes.Add(_validityCategory.AttributeInstance);
            }
            return attributes;
        }


        #endregion attributes

        /// <summary>
        /// Searches every print info, its mask, each text mask item and each text item, and returns
        /// true as soon as one placeholder item uses the given placeholder; null masks and item
        /// lists are skipped.
        /// </summary>
        public bool CheckForTextPlaceholder(PrintItemTextPlaceHolders placeholder)
        {
            if (_printInfos != null && _printInfos.Values != null)
            {
                foreach (PrintInfo printInfo in _printInfos.Values)
                {
                    if (printInfo.PrintMask != null && printInfo.PrintMask.PrintMaskItems != null)
                    {
                        foreach (var printmaskItem in printInfo.PrintMask.PrintMaskItems)
                        {
                            var textPrintMaskItem = printmaskItem as PrintMaskItemText;
                            if (textPrintMaskItem !=  null && textPrintMaskItem.TextPrintItems != null) {
                                foreach (var textPrintItem in textPrintMaskItem.TextPrintItems) {
                                    var textPlaceholderPrintItem = textPrintItem as PrintItemTextPlaceholder;
                                    if (textPlaceholderPrintItem != null && textPlaceholderPrintItem.Placeholder == placeholder) {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the validity category's quantity into a day count that includes the first day.
        /// Only a ValidityCategory with a positive number counts; other units or category types
        /// give 0. Days and weeks are fixed (2 weeks give 14). Months and years depend on
        /// validFrom: the end is one day before the same day after the period, so a 30-day month
        /// gives 30. AddMonths clamps to the month end, so starting on the 31st before a 30-day
        /// month lands on the 30th.
        /// </summary>
        internal int GetNumberOfValidityDaysForTicket(DateTime validFrom)
        {
            int validDays = 0;
            // The cast leaves null for a category that is not a ValidityCategory, which gives 0
            // days.
            ValidityCategory cat = this.ValidityCategory as ValidityCategory;
            if (cat != null)
            {
                if ((cat.ValueQuantity.QuantityUnit == QuantityUnit.DayQuantityUnit) && (cat.ValueQuantity.Number > 0))
                    validDays = (int)cat.ValueQuantity.Number;
                else if ((cat.ValueQuantity.QuantityUnit == QuantityUnit.WeekQuantityUnit) && (cat.ValueQuantity.Number > 0))
                    validDays = ((int)cat.ValueQuantity.Number) * 7;
                else if ((cat.ValueQuantity.QuantityUnit == QuantityUnit.MonthQuantityUnit) && (cat.ValueQuantity.Number > 0))
                    validDays = ((validFrom.AddMonths((int)cat.ValueQuantity.Number)).AddDays(-1) - validFrom).Days + 1;
                else if ((cat.ValueQuantity.QuantityUnit == QuantityUnit.YearQuantityUnit) && (cat.ValueQuantity.Number > 0))
                    validDays = ((validFrom.AddYears((int)cat.ValueQuantity.Number)).AddDays(-1) - validFrom).Days + 1;
            }

            return validDays;
        }

		/// <summary>
		/// Returns the last valid day, inclusive: with 14 valid days the result is validFrom plus
		/// 13 days. When no day count can be worked out the result is null.
		/// </summary>
		public override Date? GetValidToDate(DateTime validFrom)
		{
			var ticketProduct = (this as TicketProduct);
			Date? validTo = null;
			int validDays = ticketProduct.GetNumberOfValidityDaysForTicket(validFrom);
			if (validDays > 0)
				validTo = new Date(validFrom.AddDays(validDays - 1));
			return validTo;
		}

		/// <summary>
		/// Builds the copy through the copy constructor, so it follows the same rules for which
		/// data is cloned and which is shared.
		/// </summary>
		public override Product Clone()
		{
			return new TicketProduct(this);
		}
	}
}
