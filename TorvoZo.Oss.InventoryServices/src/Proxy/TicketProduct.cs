namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TorvoZo.Oss.Inventory;
    using TorvoZo.Oss.Common;
    using System.Xml.Serialization;
    using TorvoZo.Oss.Common.Ticketing;
    using System.Xml;
    using TorvoZo.Common.Financial;
    using TorvoZo.Common.Trace;
    using System.Diagnostics;
    using TorvoZo.Oss.Common.Attributes;
    using TorvoZo.Oss.ServiceCommon;
    using TorvoZo.Oss.Common.Time;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValidationProduct))]
    public class TicketProduct : MerchandizeProduct {
        
        private bool codingField;
        
        private bool printingField;
        
        private NoOptionalMandatoryEnum photoRequiredField;
        
        private bool depotPossibleField;
        
        private bool predatingPossibleField;
        
        private string defaultTicketMediaIdField;
        
        private PrintMaskMapItem[] printMaskMapField;
        
        private string validityCategoryIdField;
        
        private ContactImageDeletionModeEnum contactImageDeletionModeField;
        
        private bool contactImageDeletionModeFieldSpecified;
        
        private int imageDeletionOffsetDaysField;
        
        private bool imageDeletionOffsetDaysFieldSpecified;
        
        private TicketDefinitionAssignment[] ticketDefinitionAssignmentsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Coding {
            get {
                return this.codingField;
            }
            set {
                this.codingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool Printing {
            get {
                return this.printingField;
            }
            set {
                this.printingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public NoOptionalMandatoryEnum PhotoRequired {
            get {
                return this.photoRequiredField;
            }
            set {
                this.photoRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool DepotPossible {
            get {
                return this.depotPossibleField;
            }
            set {
                this.depotPossibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool PredatingPossible {
            get {
                return this.predatingPossibleField;
            }
            set {
                this.predatingPossibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DefaultTicketMediaId {
            get {
                return this.defaultTicketMediaIdField;
            }
            set {
                this.defaultTicketMediaIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public PrintMaskMapItem[] PrintMaskMap {
            get {
                return this.printMaskMapField;
            }
            set {
                this.printMaskMapField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ValidityCategoryId {
            get {
                return this.validityCategoryIdField;
            }
            set {
                this.validityCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ContactImageDeletionModeEnum ContactImageDeletionMode {
            get {
                return this.contactImageDeletionModeField;
            }
            set {
                this.contactImageDeletionModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContactImageDeletionModeSpecified {
            get {
                return this.contactImageDeletionModeFieldSpecified;
            }
            set {
                this.contactImageDeletionModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int ImageDeletionOffsetDays {
            get {
                return this.imageDeletionOffsetDaysField;
            }
            set {
                this.imageDeletionOffsetDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageDeletionOffsetDaysSpecified {
            get {
                return this.imageDeletionOffsetDaysFieldSpecified;
            }
            set {
                this.imageDeletionOffsetDaysFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TicketDefinitionAssignments", Order=10)]
        public TicketDefinitionAssignment[] TicketDefinitionAssignments {
            get {
                return this.ticketDefinitionAssignmentsField;
            }
            set {
                this.ticketDefinitionAssignmentsField = value;
            }
        }
        
        protected void ConvertArguments(
                    ConversionContext context,
                    TorvoZo.Oss.Inventory.Catalog catalog,
                    out Guid id,
                    out string name,
                    out string description,
                    out List<TorvoZo.Oss.Common.LocalizedText> localizedName,
                    out List<TorvoZo.Oss.Common.LocalizedText> localizedDescription,
                    out string accountNumber,
                    out ulong sortOrder,
                    out TorvoZo.Oss.Inventory.Category productCategory,
                    out TorvoZo.Oss.Inventory.Category consumerCategory,
                    out TorvoZo.Oss.Inventory.Category priceCategory,
                    out Guid? defaultConsumerCategoryId,
                    out Guid? defaultPriceCategoryId,
                    out bool additionalProductOnly,
                    out TorvoZo.Oss.Inventory.TaxModel taxModel,
                    out bool automaticReceipt,
                    out bool reservedForSpecialUseCase,
                    out string externalId,
                    out bool active,
                    out DataDeletionMode? contactDataDeletionMode,
                    out int? contactDataDeletionOffsetDays,
                    out Quantity minIssueQuantity,
                    out Quantity maxIssueQuantity,
                    out TorvoZo.Common.Financial.Money minVariablePrice,
                    out TorvoZo.Common.Financial.Money maxVariablePrice,
                    out TorvoZo.Oss.Common.Time.TimePeriod issueValidityPeriod,
                    out TorvoZo.Oss.Inventory.Category validityCategory,
                    out PhotoRequiredType photoRequired,
                    out bool contactRequired,
                    out bool externalContingentManagement,
                    out bool internalContingentManagement,
                    out bool depotPossible,
                    out bool predatingPossible,
                    out bool codingRequired,
                    out bool printingRequired,
                    out bool dPlus1Possible,
                    out DataDeletionMode? contactImageDeletionMode,
                    out int? contactImageDeletionOffsetDays,
                    out UnsecureDataCarrierLimitation? dataCarrierLimitation,
                    out PermissionCharacteristics? permissionCharacteristics,
                    out List<int> allowedManufacturerIds,
                    out List<TicketDefinitionNameMapItem> assignedTicketDefinitionNames) {

            ConvertArguments(context, catalog, out id, out name, out description, out localizedName, out localizedDescription,
                    out accountNumber, out sortOrder, out productCategory, out consumerCategory, out priceCategory, out defaultConsumerCategoryId,
                    out defaultPriceCategoryId, out additionalProductOnly, out taxModel, out automaticReceipt, out reservedForSpecialUseCase,
                    out externalId, out active, out contactDataDeletionMode, out contactDataDeletionOffsetDays, out minIssueQuantity, out maxIssueQuantity,
                    out minVariablePrice, out maxVariablePrice, out issueValidityPeriod, out contactRequired, out externalContingentManagement,
                    out internalContingentManagement);

            validityCategory = null;

            if (ValidityCategoryId != null && catalog != null && catalog.ValidityCategoryDictionary.ContainsKey(new Guid(ValidityCategoryId))) {
                validityCategory = catalog.ValidityCategoryDictionary[new Guid(ValidityCategoryId)];
            } else if (ValidityCategoryId != null && context.ServiceValidityCategories != null && context.ServiceValidityCategories.ContainsKey(ValidityCategoryId)) {
                try {
                    ValidityCategory serviceCategory = context.ServiceValidityCategories[ValidityCategoryId] as ValidityCategory;

                    if (serviceCategory != null) {
                        TorvoZo.Oss.Inventory.ValidityCategory vc = context.CreateValidityCategory(ValidityCategoryId);
                        vc.Variable = serviceCategory.MainValidity.Variable;
                        vc.ValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceCategory.MainValidity.ValidityValue), ConversionContext.ConvertQuantityUnit(serviceCategory.MainValidity.ValueUnit));
                        if (serviceCategory.AdditionalTemporalValidity != null)
                            vc.AdditionalTemporalValidity = new Quantity(serviceCategory.AdditionalTemporalValidity.ValidityValue, ConversionContext.ConvertQuantityUnit(serviceCategory.AdditionalTemporalValidity.ValueUnit));

                        if (serviceCategory.MainValidity.MaxValueSpecified) {
                            if (serviceCategory.MainValidity.ValidityValue > serviceCategory.MainValidity.MaxValue) {
                                throw new ArgumentException("Validity value quantity must not be greater than max value");
                            } else if (serviceCategory.MainValidity.MinValueSpecified && serviceCategory.MainValidity.MaxValue < serviceCategory.MainValidity.MinValue) {
                                throw new ArgumentException("Validity max value quantity must not be less than min value");
                            }
                            vc.MaxValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceCategory.MainValidity.MaxValue), ConversionContext.ConvertQuantityUnit(serviceCategory.MainValidity.ValueUnit));
                        } else {
                            vc.MaxValueQuantity = Quantity.Zero;
                        }

                        if (serviceCategory.MainValidity.MinValueSpecified) {
                            if (serviceCategory.MainValidity.ValidityValue < serviceCategory.MainValidity.MinValue) {
                                throw new ArgumentException("Validity value quantity must not be less than min value");
                            } else if (serviceCategory.MainValidity.MaxValueSpecified && serviceCategory.MainValidity.MinValue > serviceCategory.MainValidity.MaxValue) {
                                throw new ArgumentException("Validity min value quantity must not be greater than max value");
                            }
                            vc.MinValueQuantity = new Quantity(ServiceHelper.DecimalTrimTrailingZeros(serviceCategory.MainValidity.MinValue), ConversionContext.ConvertQuantityUnit(serviceCategory.MainValidity.ValueUnit));
                        } else {
                            vc.MinValueQuantity = Quantity.Zero;
                        }
                        validityCategory = vc;
                    }
                } catch {
                    validityCategory = context.CreateValidityCategory(ValidityCategoryId);
                }
            } else {
                if (catalog != null && catalog.ValidityCategory != null && !String.IsNullOrEmpty(ValidityCategoryId) &&
                    catalog.ValidityCategory.GetIdRange().Where(c => String.Compare(c, ValidityCategoryId, StringComparison.OrdinalIgnoreCase) == 0).FirstOrDefault() == null) {
                    var c = Inventory.GetValidityCategory(new Guid(ValidityCategoryId), InventoryHelper.LanguageCode, InventoryHelper.TorvozoInventoryService).Item2;
                    catalog.ValidityCategory = InventoryHelper.CreateNewAttributeType(catalog.ValidityCategory, c,
                        TorvoZo.Oss.Inventory.AttributeTypeConstants.AttributeTypeNameValidityCategory,
                        TorvoZo.Oss.Inventory.AttributeTypeConstants.AttributeTypeIdValidityCategory);
                }

                if (catalog != null && catalog.ValidityCategory != null && !String.IsNullOrEmpty(ValidityCategoryId)) {
                    validityCategory = catalog.CreateValidityCategory(ValidityCategoryId);
                } else {
                    validityCategory = null;
                }
            }

            if (TicketDefinitionAssignments != null && TicketDefinitionAssignments.Length > 0) {
                assignedTicketDefinitionNames = new List<TicketDefinitionNameMapItem>();

                foreach (var tda in TicketDefinitionAssignments) {
                    //TicketDefinitionAssignments for TicketProducts can't have daily or season ids, so we don't check for them at all here (leave them out of the converted item)
                    var consumerCategoryId = !String.IsNullOrEmpty(tda.ConsumerCategoryId) ? new Guid(tda.ConsumerCategoryId) : Guid.Empty;
                    var priceCategoryId = !String.IsNullOrEmpty(tda.PriceCategoryId) ? new Guid(tda.PriceCategoryId) : Guid.Empty;
                    var nameMapItemKey = new TicketDefinitionNameMapItemKey(consumerCategoryId, priceCategoryId);

                    assignedTicketDefinitionNames.Add(new TicketDefinitionNameMapItem(nameMapItemKey, tda.TicketDefinitionName));
                }
            } else {
                assignedTicketDefinitionNames = null;
            }

            contactImageDeletionMode = Convert(ContactImageDeletionMode, ContactImageDeletionModeSpecified);
            contactImageDeletionOffsetDays = Convert(ImageDeletionOffsetDays, ImageDeletionOffsetDaysSpecified);
            photoRequired = ConversionContext.ConvertPhotoRequired(PhotoRequired);
            depotPossible = DepotPossible;
            predatingPossible = PredatingPossible;
            printingRequired = Printing;
            codingRequired = Coding;
            dPlus1Possible = false;
            dataCarrierLimitation = new UnsecureDataCarrierLimitation?();
            permissionCharacteristics = new PermissionCharacteristics?();
            allowedManufacturerIds = null;

            if(Attributes != null) {
                foreach (var a in Attributes) {
                    if (a.Value != null) {
                        if (a.Value.Attribute.Key.Equals("NoCoding", StringComparison.OrdinalIgnoreCase)) {
                            codingRequired = false;
                        } else if (a.Value.Attribute.Key.Equals("Dplus1Possible", StringComparison.OrdinalIgnoreCase) && a.Value.Attribute.Value is BooleanAttributeValue) {
                            dPlus1Possible = ((BooleanAttributeValue)a.Value.Attribute.Value).Value;
                        } else if (a.Value.Attribute.Key.Equals("DataCarrierLimitation", StringComparison.OrdinalIgnoreCase) && a.Value.Attribute.Value is IntAttributeValue) {
                            int dataCarrierLimitationIntValue = ((IntAttributeValue)a.Value.Attribute.Value).Value;
                            dataCarrierLimitation = new UnsecureDataCarrierLimitation?(ConvertDataCarrierLimitation(dataCarrierLimitationIntValue));
                        } else if (a.Value.Attribute.Key.Equals("ValueTicketType", StringComparison.OrdinalIgnoreCase) && a.Value.Attribute.Value is BooleanAttributeValue) {
                            bool valueRelatedCharacteristics = ((BooleanAttributeValue)a.Value.Attribute.Value).Value;
                            permissionCharacteristics = new PermissionCharacteristics?(ConvertPermissionCharacteristics(valueRelatedCharacteristics));
                        } else if (a.Value.Attribute.Key.Equals("FlexSpaceManufacturerId", StringComparison.OrdinalIgnoreCase) && a.Value.Attribute.Value is StringAttributeValue) {
                            //For each biometric in a group (originally, category name in product data file), 
                            //we add a Attribute with Value being a semicolon-connected string of "allowed"
                            //manufacturerIds. Thus, we here add each allowed manufacturerId individually
                            //to the list which finally belongs to amount-of-consumers (originally, consumer category name).
                            allowedManufacturerIds = new List<int>();
                            string[] manufacturerIdsSplit = ((StringAttributeValue)a.Value.Attribute.Value).Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                            foreach (var mid in manufacturerIdsSplit) {
                                int temp;
                                if (Int32.TryParse(mid, out temp)) {
                                    allowedManufacturerIds.Add(temp);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void AddValueQuantity(TorvoZo.Oss.Inventory.TicketProduct ticketProduct) {
            var valueQuantityFound = false;
            foreach (AttributeInstance a in ticketProduct.GetAttributes(null, null, false)) {
                try {
                    if (a.IsVariable && !a.IsUnassigned) {
                        if (a.Key=="PUNKTE") {
                            decimal points = (int)a.Value;
                            if (points > 0) {
                                Quantity q = new Quantity(points, QuantityUnit.PointQuantityUnit);
                                TorvoZo.Oss.Inventory.ValidityCategory vc = ticketProduct.ValidityCategory as TorvoZo.Oss.Inventory.ValidityCategory;
                                vc.ValueQuantity = q;
                                vc.Variable = true;
                                valueQuantityFound = true;
                                ticketProduct.RemoveAttribute(a);

                                if (a.AttributeType.HasRange && a.AttributeType.RangeType == RangeType.Interval) {
                                    try {
                                        string[] minMaxPoints = a.AttributeType.GetDisplayRange();
                                        vc.MinValueQuantity = new Quantity(System.Convert.ToInt32(minMaxPoints[0]), QuantityUnit.PointQuantityUnit);
                                        vc.MaxValueQuantity = new Quantity(System.Convert.ToInt32(minMaxPoints[1]), QuantityUnit.PointQuantityUnit);
                                    } catch {
                                        //ignore
                                    }
                                }
                            }
                        } else if (a.Key == "WERT") {
                            if (valueQuantityFound)
                            {
                                ticketProduct.RemoveAttribute(a);
                            }
                            else {
                                decimal value = 0;
                                if (a.Value is int)
                                {
                                    value = (int)a.Value;
                                }
                                else if (a.Value is decimal)
                                {
                                    value = (decimal)a.Value;
                                }
                                if (value > 0)
                                {
                                    Quantity q = new Quantity(value, QuantityUnit.ValuePursePointQuantityUnit);
                                    TorvoZo.Oss.Inventory.ValidityCategory vc = ticketProduct.ValidityCategory as TorvoZo.Oss.Inventory.ValidityCategory;
                                    vc.ValueQuantity = q;
                                    vc.Variable = true;
                                    ticketProduct.RemoveAttribute(a);

                                    if (a.AttributeType.HasRange && a.AttributeType.RangeType == RangeType.Interval)
                                    {
                                        try
                                        {
                                            string[] minMaxPoints = a.AttributeType.GetDisplayRange();
                                            vc.MinValueQuantity = new Quantity(System.Convert.ToInt32(minMaxPoints[0]), QuantityUnit.ValuePursePointQuantityUnit);
                                            vc.MaxValueQuantity = new Quantity(System.Convert.ToInt32(minMaxPoints[1]), QuantityUnit.ValuePursePointQuantityUnit);
                                        }
                                        catch
                                        {
                                            //ignore
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// Any product type specific initialization has to be done here
        /// </summary>
        protected override void AddValues(
                    TorvoZo.Oss.Inventory.Product product,
                    ConversionContext context,
                    TorvoZo.Oss.Inventory.Catalog catalog,
                    Guid? defaultConsumerCategoryId,
                    Guid? defaultPriceCategoryId) {

            base.AddValues(product, context, catalog, defaultConsumerCategoryId, defaultPriceCategoryId);

            // TicketProduct
            TorvoZo.Oss.Inventory.TicketProduct ticketProduct = product as TorvoZo.Oss.Inventory.TicketProduct;

            if (ticketProduct != null) {
                AddPrintInfos(ticketProduct, context, catalog);
                AddValueQuantity(ticketProduct);
            }
        }

        public override TorvoZo.Oss.Inventory.Product Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, bool includeLocalizedNames) {
            string name;
            string description;
            TorvoZo.Oss.Inventory.Category productCategory;
            TorvoZo.Oss.Inventory.Category consumerCategory;
            TorvoZo.Oss.Inventory.Category priceCategory;
            string accountNumber;
            ulong sortOrder;
            Guid id;
            List<TorvoZo.Oss.Common.LocalizedText> localizedName;
            List<TorvoZo.Oss.Common.LocalizedText> localizedDescription;
            Guid? defaultConsumerCategoryId;
            Guid? defaultPriceCategoryId;
            bool additionalProductOnly;
            TorvoZo.Oss.Inventory.TaxModel taxModel;
            bool automaticReceipt;
            bool reservedForSpecialUseCase;
            string externalId;
            bool active;
            DataDeletionMode? contactDataDeletionMode;
            int? contactDataDeletionOffsetDays;
            Quantity minIssueQuantity;
            Quantity maxIssueQuantity;
            TorvoZo.Common.Financial.Money minVariablePrice;
            TorvoZo.Common.Financial.Money maxVariablePrice;
            TorvoZo.Oss.Common.Time.TimePeriod issueValidityPeriod;
            TorvoZo.Oss.Inventory.Category validityCategory;
            PhotoRequiredType photoRequired;
            bool contactRequired;
            bool externalContingentManagement;
            bool internalContingentManagement;
            bool depotPossible;
            bool predatingPossible;
            bool codingRequired;
            bool printingRequired;
            bool dPlus1Possible;
            DataDeletionMode? contactImageDeletionMode;
            int? contactImageDeletionOffsetDays;
            UnsecureDataCarrierLimitation? dataCarrierLimitation;
            PermissionCharacteristics? permissionCharacteristics;
            List <int> allowedManufacturerIds;
            List<TicketDefinitionNameMapItem> assignedTicketDefinitionNames;
            ConvertArguments(context, catalog, out id, out name, out description, out localizedName, out localizedDescription,
                    out accountNumber, out sortOrder, out productCategory, out consumerCategory, out priceCategory, out defaultConsumerCategoryId,
                    out defaultPriceCategoryId, out additionalProductOnly, out taxModel, out automaticReceipt, out reservedForSpecialUseCase,
                    out externalId, out active, out contactDataDeletionMode, out contactDataDeletionOffsetDays, out minIssueQuantity, out maxIssueQuantity,
                    out minVariablePrice, out maxVariablePrice, out issueValidityPeriod, out validityCategory, out photoRequired, out contactRequired, out externalContingentManagement,
                    out internalContingentManagement, out depotPossible, out predatingPossible, out codingRequired, out printingRequired, out dPlus1Possible, out contactImageDeletionMode, out contactImageDeletionOffsetDays,
                    out dataCarrierLimitation, out permissionCharacteristics, out allowedManufacturerIds, out assignedTicketDefinitionNames);

            TorvoZo.Oss.Inventory.TicketProduct result = new TorvoZo.Oss.Inventory.TicketProduct(id, name, description, accountNumber, sortOrder, productCategory,
                consumerCategory, priceCategory, validityCategory, additionalProductOnly, taxModel, automaticReceipt, reservedForSpecialUseCase, externalId, active,
                contactDataDeletionMode, contactDataDeletionOffsetDays, contactImageDeletionMode, contactImageDeletionOffsetDays, minIssueQuantity, maxIssueQuantity, minVariablePrice, maxVariablePrice,
                issueValidityPeriod, photoRequired, contactRequired, externalContingentManagement, internalContingentManagement, depotPossible,
                predatingPossible, codingRequired, printingRequired, dPlus1Possible, null, dataCarrierLimitation, permissionCharacteristics, allowedManufacturerIds);

            if (assignedTicketDefinitionNames != null) {
                foreach (TicketDefinitionNameMapItem aTdn in assignedTicketDefinitionNames) {
                    result.TicketDefinitionNameEntries.Add(aTdn);
                }
            }

            if (includeLocalizedNames) {
                if (localizedName != null) {
                    foreach (TorvoZo.Oss.Common.LocalizedText lt in localizedName) {
                        result.LocalizedName.Add(lt);
                    }
                }

                if (localizedDescription != null) {
                    foreach (TorvoZo.Oss.Common.LocalizedText lt in localizedDescription) {
                        result.LocalizedDescription.Add(lt);
                    }
                }
            }

            AddValues(result, context, catalog, defaultConsumerCategoryId,
                defaultPriceCategoryId);

            TorvoZo.Oss.Common.Ticketing.TicketMedia ticketMedia = null;

            try {
                if (!String.IsNullOrEmpty(this.DefaultTicketMediaId)) {
                    ticketMedia = context.ResolveReference<TorvoZo.Oss.Common.Ticketing.TicketMedia>(this.DefaultTicketMediaId);

                    if (ticketMedia != null) {
                        result.DefaultTicketMedia = ticketMedia;
                    }
                }
            } catch (Exception ex) {
                // DefaultTicketMedia is optional -> main version of reference is set by PrintInfo;
                if (ex is InvalidOperationException && !String.IsNullOrEmpty(this.DefaultTicketMediaId) && result.DefaultTicketMedia == null) {
                    // TorvoZo.Oss.Inventory.TicketProduct::PrintInfos (json) serialized using DataContractSerializer somehow don't provide
                    // TicketMedias... => try alternative method to set DefaultTicketMedia
                    try {
                        result.DefaultTicketMedia = GetTicketMediaForDefaultTicketMediaId(result);
                    } catch (Exception) {
                        TorvoZo.Common.Trace.Trace.Write($"TorvoZo.Oss.InventoryServices.TicketProduct.Convert: GetTicketMediaForDefaultTicketMediaId() failed for Product='{result.Name}' and DefaultTicketMediaId='{DefaultTicketMediaId}'", System.Diagnostics.TraceLevel.Error, "Inventory", "OSS");
                    }
                }
            }

            return result;
        }

        private TorvoZo.Oss.Common.Ticketing.TicketMedia GetTicketMediaForDefaultTicketMediaId(TorvoZo.Oss.Inventory.TicketProduct ticketProduct) {
            // used by method TorvoZo.Oss.InventoryServices.TicketProduct.Convert!
            return ticketProduct.PrintInfos.Where(p => p.TicketMedia.Id.Equals(new Guid(DefaultTicketMediaId))).FirstOrDefault()?.TicketMedia;
        }

        private static UnsecureDataCarrierLimitation ConvertDataCarrierLimitation(int dataCarrierLimitationIntValue) {
            UnsecureDataCarrierLimitation result = UnsecureDataCarrierLimitation.DisallowAllPermission;

            if (dataCarrierLimitationIntValue == 0) {
                result = UnsecureDataCarrierLimitation.DisallowAllPermission;
            } else if (dataCarrierLimitationIntValue == 1) {
                result = UnsecureDataCarrierLimitation.DisallowValueRelatedPermission;
            } else if (dataCarrierLimitationIntValue == 2) {
                result = UnsecureDataCarrierLimitation.WarnOnValueRelatedPermission;
            } else if (dataCarrierLimitationIntValue == 3) {
                result = UnsecureDataCarrierLimitation.InfoOnValueRelatedPermission;
            }
            
            return result;
        }

        private static PermissionCharacteristics ConvertPermissionCharacteristics(bool valueRelatedCharacteristics) {
            PermissionCharacteristics result = PermissionCharacteristics.Standard;

            if (valueRelatedCharacteristics == true) {
                result = PermissionCharacteristics.ValueRelated;
            }

            return result;
        }

        private static DataDeletionMode? Convert(ContactImageDeletionModeEnum deleteImageEnum, bool deleteImageEnumSpecified) {
            DataDeletionMode? deleteImage = new DataDeletionMode?();

            if (deleteImageEnumSpecified) {
                switch (deleteImageEnum) {
                    case ContactImageDeletionModeEnum.NEVER:
                        deleteImage = new DataDeletionMode?(DataDeletionMode.Never);
                        break;
                    case ContactImageDeletionModeEnum.AFTER_PERMISSION_EXPIRATION_DATE:
                        deleteImage = new DataDeletionMode?(DataDeletionMode.AfterPermissionExpirationDate);
                        break;
                    case ContactImageDeletionModeEnum.AFTER_SEASON_END:
                        deleteImage = new DataDeletionMode?(DataDeletionMode.AfterSeasonEnd);
                        break;
                    case ContactImageDeletionModeEnum.AFTER_SELLING_PRODUCT:
                        deleteImage = new DataDeletionMode?(DataDeletionMode.AfterSellingProduct);
                        break;
                    default:
                        throw new NotImplementedException("unknown value for 'contact image deletion mode enum'");
                }
            }

            return deleteImage;
        }

        private static int? Convert(int deleteImageOffset, bool deleteImageOffsetSpecified) {
            int? deleteOffset = new int?();

            if (deleteImageOffsetSpecified) {
                deleteOffset = new int?(deleteImageOffset);
            }

            return deleteOffset;
        }

        /// <summary>
        /// convert PrintMaskMap to printinfos
        /// </summary>
        /// <param name="product"></param>
        /// <param name="context"></param>
        protected void AddPrintInfos(TorvoZo.Oss.Inventory.TicketProduct product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog) {
            if (PrintMaskMap != null)
            {
                foreach (PrintMaskMapItem item in PrintMaskMap)
                {
                    PrintMaskMapItemKey key = item.Key;
                    PrintMaskMapItemValue value = item.Value;
                    List<AttributeInstance> attributes = new List<AttributeInstance>();
                    if (key.Attributes != null)
                    {   // FlexSpaceYearsOfIssueSeasons
                        foreach (TorvoZo.Oss.InventoryServices.Proxy.Attribute attribute in key.Attributes)
                        {
                            attributes.Add(catalog != null ? attribute.Convert(context, catalog, null) : attribute.Convert(context));
                        }
                    }

                    if (key.ConsumerCategoryId != null)
                    {
                        attributes.Add(catalog != null ? catalog.CreateConsumerCategory(key.ConsumerCategoryId).AttributeInstance : context.CreateConsumerCategory(key.ConsumerCategoryId).AttributeInstance);
                    }

                    if (key.PriceCategoryId != null)
                    {
                        attributes.Add(catalog != null ? catalog.CreatePriceCategory(key.PriceCategoryId).AttributeInstance : context.CreatePriceCategory(key.PriceCategoryId).AttributeInstance);
                    }

                    TorvoZo.Oss.Common.Attributes.Filter filter = TorvoZo.Oss.Common.Attributes.Filter.CreateFilter(attributes);
                    TorvoZo.Oss.Common.Ticketing.PrintMask printMask = null;

                    if (value.PrintMaskId != null)
                    {
                        if (catalog != null)
                        {
                            printMask = catalog.GetPrintMask(new Guid(value.PrintMaskId));
                        } else
                        {
                            printMask = context.ResolveReference<TorvoZo.Oss.Common.Ticketing.PrintMask>(value.PrintMaskId);
                        }
                    }

                    TorvoZo.Oss.Common.Ticketing.TicketMedia ticketMedia = null;

                    if (value.TicketMediaId != null)
                    {
                        if (catalog != null)
                        {
                            ticketMedia = catalog.GetTicketMedia(new Guid(value.TicketMediaId));
                        }
                        else
                        {
                            ticketMedia = context.ResolveReference<TorvoZo.Oss.Common.Ticketing.TicketMedia>(value.TicketMediaId);
                        }
                    }

                    TorvoZo.Oss.Common.Ticketing.TicketMediaType printInfoTicketMediaType = (TicketMediaType)Enum.Parse(typeof(TicketMediaType), key.TicketMediaType.ToString());

                    string printerType = null;
                    if (printMask != null)
                    {
                        printerType = printMask.PrinterType;
                    }

                    PrintInfoFilter printInfo = new PrintInfoFilter(printInfoTicketMediaType, filter, (PrintMaskUsage)Enum.Parse(typeof(PrintMaskUsage), key.PrintMaskUsage.ToString()), printerType);
                    product.AddPrintInfo(printInfo, ticketMedia, printMask);
                }
            }
        }
    }
}
