namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    [XmlInclude(typeof(MerchandizeProduct))]
    [XmlInclude(typeof(PackageProduct))]
    [XmlInclude(typeof(TicketProduct))]
    [XmlInclude(typeof(ValidationProduct))]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public abstract partial class Product
    {
        private string idField;

        private LocalizedText[] nameField;

        private LocalizedText[] descriptionField;

        private bool isAdditionalProductOnlyField;

        private string accountNumberField;

        private string taxModelIdField;

        private bool automaticReceiptField;

        private string productCategoryIdField;

        private string[] consumerCategoryIdsField;

        private string[] priceCategoryIdsField;

        private AttributeMapItem[] attributesField;

        private PriceMap[] priceMapsField;

        private bool activeField;

        private ulong sortOrderField;

        private bool sortOrderFieldSpecified;

        private ProductNatureEnum natureField;

        private bool natureFieldSpecified;

        private VAIdentificationType[] supportedVAIdentificationTypesField;

        private CalculationSetting[] calculationSettingsField;

        private bool reservedForSpecialUseCaseField;

        private int versionField;

        private bool versionFieldSpecified;

        private string contractorIdField;

        private string catalogIdField;

        private ContactDataDeletionModeEnum contactDataDeletionModeField;

        private bool contactDataDeletionModeFieldSpecified;

        private int dataDeletionOffsetDaysField;

        private bool dataDeletionOffsetDaysFieldSpecified;

        private string externalIdField;

        [XmlElement(Order = 0)]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlArrayItem(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable = false)]
        [XmlArray(Order = 1)]
        public LocalizedText[] Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlArrayItem(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable = false)]
        [XmlArray(Order = 2)]
        public LocalizedText[] Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [XmlElement(Order = 3)]
        public bool IsAdditionalProductOnly
        {
            get
            {
                return this.isAdditionalProductOnlyField;
            }
            set
            {
                this.isAdditionalProductOnlyField = value;
            }
        }

        [XmlElement(Order = 4)]
        public string AccountNumber
        {
            get
            {
                return this.accountNumberField;
            }
            set
            {
                this.accountNumberField = value;
            }
        }

        [XmlElement(Order = 5)]
        public string TaxModelId
        {
            get
            {
                return this.taxModelIdField;
            }
            set
            {
                this.taxModelIdField = value;
            }
        }

        [XmlElement(Order = 6)]
        public bool AutomaticReceipt
        {
            get
            {
                return this.automaticReceiptField;
            }
            set
            {
                this.automaticReceiptField = value;
            }
        }

        [XmlElement(Order = 7)]
        public string ProductCategoryId
        {
            get
            {
                return this.productCategoryIdField;
            }
            set
            {
                this.productCategoryIdField = value;
            }
        }

        [XmlArrayItem("CategoryId", Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
        [XmlArray(Order = 8)]
        public string[] ConsumerCategoryIds
        {
            get
            {
                return this.consumerCategoryIdsField;
            }
            set
            {
                this.consumerCategoryIdsField = value;
            }
        }

        [XmlArrayItem("CategoryId", Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
        [XmlArray(Order = 9)]
        public string[] PriceCategoryIds
        {
            get
            {
                return this.priceCategoryIdsField;
            }
            set
            {
                this.priceCategoryIdsField = value;
            }
        }

        [XmlArrayItem(IsNullable = false)]
        [XmlArray(Order = 10)]
        public AttributeMapItem[] Attributes
        {
            get
            {
                return this.attributesField;
            }
            set
            {
                this.attributesField = value;
            }
        }

        [XmlElement("PriceMaps", Order = 11)]
        public PriceMap[] PriceMaps
        {
            get
            {
                return this.priceMapsField;
            }
            set
            {
                this.priceMapsField = value;
            }
        }

        [XmlElement(Order = 12)]
        public bool Active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }

        [XmlElement(Order = 13)]
        public ulong SortOrder
        {
            get
            {
                return this.sortOrderField;
            }
            set
            {
                this.sortOrderField = value;
            }
        }

        [XmlIgnore]
        public bool SortOrderSpecified
        {
            get
            {
                return this.sortOrderFieldSpecified;
            }
            set
            {
                this.sortOrderFieldSpecified = value;
            }
        }

        [XmlElement(Order = 14)]
        public ProductNatureEnum Nature
        {
            get
            {
                return this.natureField;
            }
            set
            {
                this.natureField = value;
            }
        }

        [XmlIgnore]
        public bool NatureSpecified
        {
            get
            {
                return this.natureFieldSpecified;
            }
            set
            {
                this.natureFieldSpecified = value;
            }
        }

        [XmlArrayItem(IsNullable = false)]
        [XmlArray(Order = 15)]
        public VAIdentificationType[] SupportedVAIdentificationTypes
        {
            get
            {
                return this.supportedVAIdentificationTypesField;
            }
            set
            {
                this.supportedVAIdentificationTypesField = value;
            }
        }

        [XmlArrayItem("PriceCalculationSetting", IsNullable = false)]
        [XmlArray(Order = 16)]
        public CalculationSetting[] CalculationSettings
        {
            get
            {
                return this.calculationSettingsField;
            }
            set
            {
                this.calculationSettingsField = value;
            }
        }

        [XmlElement(Order = 17)]
        public bool ReservedForSpecialUseCase
        {
            get
            {
                return this.reservedForSpecialUseCaseField;
            }
            set
            {
                this.reservedForSpecialUseCaseField = value;
            }
        }

        [XmlElement(Order = 18)]
        public int Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        [XmlIgnore]
        public bool VersionSpecified
        {
            get
            {
                return this.versionFieldSpecified;
            }
            set
            {
                this.versionFieldSpecified = value;
            }
        }

        [XmlElement(Order = 19)]
        public string ContractorId
        {
            get
            {
                return this.contractorIdField;
            }
            set
            {
                this.contractorIdField = value;
            }
        }

        [XmlElement(Order = 20)]
        public string CatalogId
        {
            get
            {
                return this.catalogIdField;
            }
            set
            {
                this.catalogIdField = value;
            }
        }

        [XmlElement(Order = 21)]
        public ContactDataDeletionModeEnum ContactDataDeletionMode
        {
            get
            {
                return this.contactDataDeletionModeField;
            }
            set
            {
                this.contactDataDeletionModeField = value;
            }
        }

        [XmlIgnore]
        public bool ContactDataDeletionModeSpecified
        {
            get
            {
                return this.contactDataDeletionModeFieldSpecified;
            }
            set
            {
                this.contactDataDeletionModeFieldSpecified = value;
            }
        }

        [XmlElement(Order = 22)]
        public int DataDeletionOffsetDays
        {
            get
            {
                return this.dataDeletionOffsetDaysField;
            }
            set
            {
                this.dataDeletionOffsetDaysField = value;
            }
        }

        [XmlIgnore]
        public bool DataDeletionOffsetDaysSpecified
        {
            get
            {
                return this.dataDeletionOffsetDaysFieldSpecified;
            }
            set
            {
                this.dataDeletionOffsetDaysFieldSpecified = value;
            }
        }

        [XmlElement(Order = 23)]
        public string ExternalId
        {
            get
            {
                return this.externalIdField;
            }
            set
            {
                this.externalIdField = value;
            }
        }
    }
}
