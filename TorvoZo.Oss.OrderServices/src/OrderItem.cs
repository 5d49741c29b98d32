using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [System.Xml.Serialization.XmlInclude(typeof(TicketOrderItem))]
    [System.Xml.Serialization.XmlInclude(typeof(PackageOrderItem))]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlType(Namespace = "http://schemas.salesdata.example/dta/saleschannel/v16/salesdata")]
    public class OrderItem
    {
        #region Fields

        private string idField;
        private string productIdField;
        private string contactIdField;
        private Price unitPriceField;
        private string ruleIdField;
        private ulong quantityField;
        private decimal discountField;
        private bool discountFieldSpecified;
        private Attribute[] attributesField;
        private string consumerCategoryIdField;
        private string priceCategoryIdField;
        private OrderItem[] orderItemsField;
        private string originalOrderItemIdField;
        private ulong cancelationQuantityField;
        private bool cancelationQuantityFieldSpecified;
        private SalesStatusEnum salesStatusField;
        private bool salesStatusFieldSpecified;
        private OrderTypeEnum orderTypeField;
        private bool orderTypeFieldSpecified;
        private OrderStateHistory[] orderStateHistoriesField;
        private int versionField;
        private bool versionFieldSpecified;
        private IdentificationType identificationTypeField;
        private short sortOrderField;
        private bool sortOrderFieldSpecified;
        private Price baseUnitPriceField;
        private bool isManualPriceField;
        private string contractReservationIdField;
        private Price linePriceField;
        private string descriptionField;

        #endregion Fields

        #region Properties

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public string Id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string ProductId
        {
            get { return this.productIdField; }
            set { this.productIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public string ContactId
        {
            get { return this.contactIdField; }
            set { this.contactIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 3)]
        public Price UnitPrice
        {
            get { return this.unitPriceField; }
            set { this.unitPriceField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 4)]
        public string RuleId
        {
            get { return this.ruleIdField; }
            set { this.ruleIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 5)]
        public ulong Quantity
        {
            get { return this.quantityField; }
            set { this.quantityField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 6)]
        public decimal Discount
        {
            get { return this.discountField; }
            set { this.discountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool DiscountSpecified
        {
            get { return this.discountFieldSpecified; }
            set { this.discountFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlArray(Order = 7)]
        [System.Xml.Serialization.XmlArrayItem(Namespace = "http://schemas.salesdata.example/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
        public Attribute[] Attributes
        {
            get { return this.attributesField; }
            set { this.attributesField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 8)]
        public string ConsumerCategoryId
        {
            get { return this.consumerCategoryIdField; }
            set { this.consumerCategoryIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 9)]
        public string PriceCategoryId
        {
            get { return this.priceCategoryIdField; }
            set { this.priceCategoryIdField = value; }
        }

        [System.Xml.Serialization.XmlArray(Order = 10)]
        [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
        public OrderItem[] OrderItems
        {
            get { return this.orderItemsField; }
            set { this.orderItemsField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 11)]
        public string OriginalOrderItemId
        {
            get { return this.originalOrderItemIdField; }
            set { this.originalOrderItemIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 12)]
        public ulong CancelationQuantity
        {
            get { return this.cancelationQuantityField; }
            set { this.cancelationQuantityField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CancelationQuantitySpecified
        {
            get { return this.cancelationQuantityFieldSpecified; }
            set { this.cancelationQuantityFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 13)]
        public SalesStatusEnum SalesStatus
        {
            get { return this.salesStatusField; }
            set { this.salesStatusField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SalesStatusSpecified
        {
            get { return this.salesStatusFieldSpecified; }
            set { this.salesStatusFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 14)]
        public OrderTypeEnum OrderType
        {
            get { return this.orderTypeField; }
            set { this.orderTypeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool OrderTypeSpecified
        {
            get { return this.orderTypeFieldSpecified; }
            set { this.orderTypeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlArray(Order = 15)]
        [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
        public OrderStateHistory[] OrderStateHistories
        {
            get { return this.orderStateHistoriesField; }
            set { this.orderStateHistoriesField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 16)]
        public int Version
        {
            get { return this.versionField; }
            set { this.versionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool VersionSpecified
        {
            get { return this.versionFieldSpecified; }
            set { this.versionFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 17)]
        public IdentificationType IdentificationType
        {
            get { return this.identificationTypeField; }
            set { this.identificationTypeField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 18)]
        public short SortOrder
        {
            get { return this.sortOrderField; }
            set { this.sortOrderField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SortOrderSpecified
        {
            get { return this.sortOrderFieldSpecified; }
            set { this.sortOrderFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 19)]
        public Price BaseUnitPrice
        {
            get { return this.baseUnitPriceField; }
            set { this.baseUnitPriceField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 20)]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsManualPrice
        {
            get { return this.isManualPriceField; }
            set { this.isManualPriceField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 21)]
        public string ContractReservationId
        {
            get { return this.contractReservationIdField; }
            set { this.contractReservationIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 22)]
        public Price LinePrice
        {
            get { return this.linePriceField; }
            set { this.linePriceField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 23)]
        public string Description
        {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }

        #endregion Properties

        #region Constructors

        public OrderItem()
        {
            this.isManualPriceField = false;
        }

        /// <summary>
        /// Creates a web service order item.
        /// </summary>
        /// <param name="orderItem">Order item.</param>
        /// <param name="languageCode">Language code.</param>
        public OrderItem(TorvoZo.Oss.Orders.OrderItem orderItem, string languageCode)
        {
            System.Collections.Generic.List<OrderItem> orderItems = new System.Collections.Generic.List<OrderItem>();

            foreach (TorvoZo.Oss.Orders.OrderItem childOrderItem in orderItem.OrderItems)
            {
                if (childOrderItem is TorvoZo.Oss.Orders.TicketOrderItem)
                {
                    OrderItem tmpOrderItem = new TicketOrderItem((TorvoZo.Oss.Orders.TicketOrderItem)childOrderItem, languageCode);
                    orderItems.Add(tmpOrderItem);
                }
                else if (childOrderItem is TorvoZo.Oss.Orders.PackageOrderItem)
                {
                    OrderItem tmpOrderItem = new PackageOrderItem((TorvoZo.Oss.Orders.PackageOrderItem)childOrderItem, languageCode);
                    orderItems.Add(tmpOrderItem);
                }
                else if (childOrderItem != null)
                {
                    OrderItem tmpOrderItem = new OrderItem(childOrderItem, languageCode);
                    orderItems.Add(tmpOrderItem);
                }
            }
            this.OrderItems = 
                (orderItems.Count > 0) ? orderItems?.ToArray() : null;
            
            this.Quantity = (ulong)orderItem.Quantity.Number;

            if (orderItem.CancelationQuantity != TorvoZo.Oss.Common.Quantity.Zero)
            {
                this.CancelationQuantity = (ulong)orderItem.CancelationQuantity.Number;
                this.CancelationQuantitySpecified = true;
            }
            else
            {
                this.CancelationQuantitySpecified = false;
            }

            this.Id = (orderItem.Id != System.Guid.Empty) ? orderItem.Id.ToString() : null;

            this.PriceCategoryId = (orderItem.PriceCategory != null) ? orderItem.PriceCategory.Guid : null;
            this.ConsumerCategoryId = (orderItem.ConsumerCategory != null) ? orderItem.ConsumerCategory.Guid : null;

            this.ProductId = (orderItem.ProductId != System.Guid.Empty) ? orderItem.ProductId.ToString() : null;

            OrderTypeEnum? orderType = OrderTypeConverter.Convert(orderItem.Type);

            if (orderType != null)
            {
                this.OrderType = orderType.Value;
                this.OrderTypeSpecified = true;
            }
            else
            {
                this.OrderType = OrderTypeEnum.PRODUCT_ORDER;
                this.OrderTypeSpecified = false;
            }

            if (SalesStatus == SalesStatusEnum.NoStatus)
            {
                SalesStatus = SalesStatusEnum.NoStatus;
                this.SalesStatusSpecified = false;
            }
            else
            {
                try
                {
                    SalesStatus = (SalesStatusEnum)
                        System.Enum.Parse(typeof(SalesStatusEnum),
                            orderItem.SalesStatus.ToString());

                    this.SalesStatusSpecified = true;
                }
                catch
                {
                    this.SalesStatusSpecified = false;
                    TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " +
                        orderItem.SalesStatus.ToString(),
                        System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
                }
            }

            this.Attributes = CreateAttributes(languageCode, orderItem.Attributes)?.ToArray();

            this.OriginalOrderItemId = (orderItem.CanceledOrderItemId != System.Guid.Empty) ?
                orderItem.CanceledOrderItemId.ToString() : null;
            this.ContactId = (orderItem.ContactId != System.Guid.Empty) ? orderItem.ContactId.ToString() : null;

            if (orderItem.ContractReservationId != null)
            {
                this.ContractReservationId = orderItem.ContractReservationId.ToString();
            }

            if (orderItem.UnitPrice != TorvoZo.Oss.Common.Price.Zero)
            {
                this.UnitPrice = new Price(orderItem.UnitPrice);
            }
            else
            {
                this.UnitPrice = null;
            }

            if (orderItem.BaseUnitPrice != TorvoZo.Oss.Common.Price.Zero)
            {
                this.BaseUnitPrice = new Price(orderItem.BaseUnitPrice);
            }
            else
            {
                this.BaseUnitPrice = null;
            }

            if (orderItem.LinePrice != TorvoZo.Oss.Common.Price.Zero)
            {
                this.LinePrice = new Price(orderItem.LinePrice);
            }
            else
            {
                this.LinePrice = null;
            }

            this.Discount = (decimal)orderItem.Discount;
            this.DiscountSpecified = true;

            this.RuleId = (orderItem.RuleId != System.Guid.Empty) ? orderItem.RuleId.ToString() : null;

            this.IsManualPrice = orderItem.IsManualPrice;

            if (orderItem.OrderStateHistories != null && orderItem.OrderStateHistories.Count > 0)
            {
                this.OrderStateHistories = new OrderStateHistory[orderItem.OrderStateHistories.Count];
                for (int i = 0; i < orderItem.OrderStateHistories.Count; i++)
                {
                    TorvoZo.Oss.Orders.SalesStatusOrderStateHistory salesStatusOrderStateHistory =
                        orderItem.OrderStateHistories[i] as TorvoZo.Oss.Orders.SalesStatusOrderStateHistory;
                    TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory permissionStatusOrderStateHistory =
                        orderItem.OrderStateHistories[i]
                            as TorvoZo.Oss.Orders.PermissionStatusOrderStateHistory;
                    TorvoZo.Oss.Orders.GenericOrderStateHistory genericOrderStateHistory =
                        orderItem.OrderStateHistories[i] as TorvoZo.Oss.Orders.GenericOrderStateHistory;

                    if (salesStatusOrderStateHistory != null)
                    {
                        OrderStateHistory orderStateHistory = new OrderStateHistory
                        {
                            FieldName = "salesStatus",
                            FieldValue = salesStatusOrderStateHistory.SalesStatus.ToString(),
                            ChangedAt = salesStatusOrderStateHistory.ChangedAt,
                            ChangedByOrganizatioExternalId = salesStatusOrderStateHistory.ChangedByOrganizationExternalId,
                            ChangedByOrganizationShortName = salesStatusOrderStateHistory.ChangedByOrganizationShortName,
                            ChangedByPointOfSaleName = salesStatusOrderStateHistory.ChangedByPointOfSaleName,
                            ChangedByUserName = salesStatusOrderStateHistory.ChangedByUserName
                        };
                        this.OrderStateHistories[i] = orderStateHistory;
                    }
                    else if (permissionStatusOrderStateHistory != null)
                    {
                        OrderStateHistory orderStateHistory = new OrderStateHistory
                        {
                            FieldName = "permissionStatus",
                            FieldValue = permissionStatusOrderStateHistory.PermissionStatus.ToString(),
                            ChangedAt = permissionStatusOrderStateHistory.ChangedAt,
                            ChangedByOrganizatioExternalId = permissionStatusOrderStateHistory.ChangedByOrganizationExternalId,
                            ChangedByOrganizationShortName = permissionStatusOrderStateHistory.ChangedByOrganizationShortName,
                            ChangedByPointOfSaleName = permissionStatusOrderStateHistory.ChangedByPointOfSaleName,
                            ChangedByUserName = permissionStatusOrderStateHistory.ChangedByUserName
                        };
                        this.OrderStateHistories[i] = orderStateHistory;
                    }
                    else if (genericOrderStateHistory != null)
                    {
                        OrderStateHistory orderStateHistory = new OrderStateHistory
                        {
                            FieldName = genericOrderStateHistory.FieldName,
                            FieldValue = genericOrderStateHistory.FieldValue,
                            ChangedAt = genericOrderStateHistory.ChangedAt,
                            ChangedByOrganizatioExternalId = genericOrderStateHistory.ChangedByOrganizationExternalId,
                            ChangedByOrganizationShortName = genericOrderStateHistory.ChangedByOrganizationShortName,
                            ChangedByPointOfSaleName = genericOrderStateHistory.ChangedByPointOfSaleName,
                            ChangedByUserName = genericOrderStateHistory.ChangedByUserName
                        };
                        this.OrderStateHistories[i] = orderStateHistory;
                    }
                }
            }

            this.Version = orderItem.Version;
            this.VersionSpecified = true;

            if (orderItem.SortOrder != null)
            {
                this.SortOrder = orderItem.SortOrder.Value;
            }
            this.SortOrderSpecified = orderItem.SortOrder != null;

            if (!string.IsNullOrEmpty(orderItem.Description))
            {
                this.Description = orderItem.Description;
            }
        }

        public static System.Collections.Generic.List<Attribute> CreateAttributes(
            string languageCode, ObjectAttributesCollection attributes)
        {
            System.Collections.Generic.List<Attribute> wsAttributes = null;

            foreach (AttributeInstance tmpAttributeInstance in attributes)
            {
                var wsAttribute = new Attribute(tmpAttributeInstance, languageCode);
                if (wsAttributes == null)
                {
                    wsAttributes = new System.Collections.Generic.List<Attribute>();
                }
                wsAttributes.Add(wsAttribute);
            }

            return wsAttributes;
        }

        public virtual void ConvertArguments(System.DateTime orderDate,
            ConversionContext context,
            out System.Guid id,
            out System.Guid productId,
            out string productName,
            out bool isAdditionalProductOnly,
            out TorvoZo.Oss.Inventory.Category productCategory,
            out System.Guid productCategoryId,
            out TorvoZo.Oss.Inventory.Product product,
            out TorvoZo.Oss.Common.Quantity quantity,
            out TorvoZo.Oss.Common.Quantity cancelationQuantity,
            out TorvoZo.Oss.Common.Price unitPrice,
            out TorvoZo.Oss.Common.Price baseUnitPrice,
            out TorvoZo.Oss.Common.Price linePrice,
            out decimal discount,
            out bool canceled,
            out TorvoZo.Oss.Inventory.Category consumerCategory,
            out System.Guid consumerCategoryId,
            out TorvoZo.Oss.Inventory.Category priceCategory,
            out System.Guid priceCategoryId,
            out ObjectAttributesCollection attributes,
            out System.Guid contactId,
            out System.Guid cancelationOrderItemId,
            out System.Guid ruleId,
            out System.Guid? contractReservationId,
            out TorvoZo.Oss.Orders.SalesStatus salesStatus,
            out short? sortOrder,
            out bool isManualPrice,
            out string description)
        {
            id = (Id != null) && (Id.Length > 0) ? new System.Guid(Id) : System.Guid.Empty;
            productId = (ProductId != null) && (ProductId.Length > 0) ? new System.Guid(ProductId) : System.Guid.Empty;

            TorvoZo.Oss.InventoryServices.CatalogContext catalogContext = context.GetCatalogContext(productId);
            TorvoZo.Oss.Inventory.Catalog catalog = null;
            product = null;

            productName = "";
            isAdditionalProductOnly = false;
            productCategory = null;
            productCategoryId = System.Guid.Empty;

            if (catalogContext != null)
            {
                catalog = catalogContext.Catalog;
                if (catalog != null)
                {
                    product = catalog.GetProduct(productId);
                }

                if (product != null)
                {
                    productName = product.Name;
                    isAdditionalProductOnly = product.IsAdditionalProductOnly;
                    productCategory = product.ProductCategory;
                    productCategoryId = 
                        (product.ProductCategory != null) ? 
                            new System.Guid(product.ProductCategory.Guid) : 
                            System.Guid.Empty;
                }
            }

            quantity = new TorvoZo.Oss.Common.Quantity((decimal)Quantity, TorvoZo.Oss.Common.QuantityUnit.ItemQuantityUnit);
            if (CancelationQuantitySpecified)
            {
                cancelationQuantity = new TorvoZo.Oss.Common.Quantity((decimal)CancelationQuantity, TorvoZo.Oss.Common.QuantityUnit.ItemQuantityUnit);
            }
            else
            {
                cancelationQuantity = TorvoZo.Oss.Common.Quantity.Zero;
            }

            try
            {
                if (catalogContext != null && catalogContext.Contractor != null)
                {
                    if (UnitPrice != null)
                    {
                        context.GetCurrency(catalogContext.Contractor.Id, UnitPrice.CurrencyCode.ToString());
                    }
                }
                else
                {
                    if (UnitPrice != null)
                    {
                        new TorvoZo.Common.Financial.Currency(UnitPrice.CurrencyCode.ToString());
                    }
                }
            }
            catch
            {
                if (UnitPrice != null)
                {
                    new TorvoZo.Common.Financial.Currency(UnitPrice.CurrencyCode.ToString());
                }
            }

            unitPrice = (UnitPrice != null) ?
                OrderService.CheckAndCompletePrice(UnitPrice, context, productId, false) : TorvoZo.Oss.Common.Price.Zero;
            baseUnitPrice = (BaseUnitPrice != null) ?
                OrderService.CheckAndCompletePrice(BaseUnitPrice, context, productId, false) : TorvoZo.Oss.Common.Price.Zero;
            linePrice = (LinePrice != null) && (unitPrice != TorvoZo.Oss.Common.Price.Zero) ?
                OrderService.CheckAndCompletePrice(LinePrice, context, productId, true) : TorvoZo.Oss.Common.Price.Zero;

            if (DiscountSpecified)
            {
                discount = Discount;
            }
            else
            {
                discount = 0;
            }

            canceled = false;
            if (SalesStatus == SalesStatusEnum.Canceled ||
                SalesStatus == SalesStatusEnum.CanceledAndTransferred ||
                SalesStatus == SalesStatusEnum.CanceledAndRejected)
            {
                canceled = true;
            }

            if (product != null && product.ConsumerCategory != null)
            {
                try
                {
                    consumerCategory = new TorvoZo.Oss.Inventory.Category((AttributeInstance<string>)
                        product.ConsumerCategory.AttributeInstance.AttributeType.CreateAttribute(ConsumerCategoryId));
                }
                catch
                {
                    consumerCategory = null;
                }
            }
            else
            {
                consumerCategory = null;
            }

            consumerCategoryId = (ConsumerCategoryId != null) && (ConsumerCategoryId.Length > 0) ?
                new System.Guid(ConsumerCategoryId) : System.Guid.Empty;

            if (product != null && product.PriceCategory != null)
            {
                try
                {
                    priceCategory = new TorvoZo.Oss.Inventory.Category((AttributeInstance<string>)
                        product.PriceCategory.AttributeInstance.AttributeType.CreateAttribute(PriceCategoryId));
                }
                catch
                {
                    priceCategory = null;
                }
            }
            else
            {
                priceCategory = null;
            } 
            
            priceCategoryId = (PriceCategoryId != null) && (PriceCategoryId.Length > 0) ?
                new System.Guid(PriceCategoryId) : System.Guid.Empty;
            
            attributes = new ObjectAttributesCollection();
            if (product != null)
            {
                product.GetAttributes(consumerCategory, priceCategory, false);
            }
            
            attributes = 
                ConvertAttributes(context, Attributes?.ToList());
            
            contactId = (ContactId != null) && (ContactId.Length > 0) ? new System.Guid(ContactId) : System.Guid.Empty;
            cancelationOrderItemId = (OriginalOrderItemId != null) && (OriginalOrderItemId.Length > 0) ?
                new System.Guid(OriginalOrderItemId) : System.Guid.Empty;
            ruleId = (RuleId != null) && (RuleId.Length > 0) ? new System.Guid(RuleId) : System.Guid.Empty;

            salesStatus = TorvoZo.Oss.Orders.SalesStatus.NoStatus;
            contractReservationId = default(System.Guid?);
            if (!string.IsNullOrEmpty(this.ContractReservationId))
            {
                contractReservationId = new System.Guid(this.ContractReservationId);
            }

            try
            {
                if (SalesStatusSpecified)
                {
                    salesStatus = (TorvoZo.Oss.Orders.SalesStatus)
                        System.Enum.Parse(typeof(TorvoZo.Oss.Orders.SalesStatus), SalesStatus.ToString(), true);
                }
            }
            catch
            {
                TorvoZo.Common.Trace.Trace.Write("SalesStatus not be converted: " +
                    SalesStatus.ToString(),
                    System.Diagnostics.TraceLevel.Warning, "Order", "OSS");
            }

            if (SortOrderSpecified)
            {
                sortOrder = SortOrder;
            }
            else
            {
                sortOrder = null;
            }

            isManualPrice = IsManualPrice;

            description = null;
            if (!string.IsNullOrEmpty(this.Description))
            {
                description = this.Description;
            }
        }

        public static ObjectAttributesCollection ConvertAttributes(
            ConversionContext context,
            System.Collections.Generic.List<Attribute> wsAttributes)
        {
            ObjectAttributesCollection objectAttributesCollection =
                new ObjectAttributesCollection();

            if (wsAttributes != null)
            {
                foreach (Attribute wsAttribute in wsAttributes)
                {
                    AttributeInstance attributeInstance =
                        wsAttribute.Convert(context);
                    if (attributeInstance != null)
                    {
                        objectAttributesCollection.Add(attributeInstance);
                    }
                }
            }

            return objectAttributesCollection;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns net price flag of the given order item or <c>null</c>
        /// if net price flag could not be determined.
        /// </summary>
        internal static System.Nullable<bool> GetNetPrices(OrderItem orderItem)
        {
            if (orderItem == null)
            {
                throw new System.ArgumentNullException("orderItem");
            }

            System.Nullable<bool> netPrices = null;

            if (orderItem.UnitPrice != null)
            {
                netPrices = orderItem.UnitPrice.NetPrice;
                return netPrices;
            }
            else if (orderItem.LinePrice != null)
            {
                netPrices = orderItem.LinePrice.NetPrice;
                return netPrices;
            }

            if (orderItem.OrderItems != null)
            {
                foreach (OrderItem childOrderItem in orderItem.OrderItems)
                {
                    netPrices = GetNetPrices(childOrderItem);

                    if (netPrices != null)
                    {
                        return netPrices;
                    }
                }
            }

            if (orderItem is PackageOrderItem)
            {
                PackageOrderItem tmpPackageOrderItem = (PackageOrderItem)orderItem;
                if (tmpPackageOrderItem.PackageOrderSubItems != null)
                {
                    foreach (OrderItem subOrderItem in tmpPackageOrderItem.PackageOrderSubItems)
                    {
                        netPrices = GetNetPrices(subOrderItem);

                        if (netPrices != null)
                        {
                            return netPrices;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets net prices flag recursively the given order item
        /// </summary>
        internal static void SetNetPrices(TorvoZo.Oss.Orders.OrderItem orderItem, bool netPrices)
        {
            if (orderItem == null)
            {
                throw new System.ArgumentNullException("orderItem");
            }

            orderItem.NetPrices = netPrices;

            foreach (TorvoZo.Oss.Orders.OrderItem childOrderItem in orderItem.OrderItems)
            {
                SetNetPrices(childOrderItem, netPrices);
            }

            if (orderItem is TorvoZo.Oss.Orders.PackageOrderItem)
            {
                TorvoZo.Oss.Orders.PackageOrderItem tmpPackageOrderItem =
                    (TorvoZo.Oss.Orders.PackageOrderItem)orderItem;
                foreach (TorvoZo.Oss.Orders.OrderItem subOrderItem in tmpPackageOrderItem.PackageOrderItems)
                {
                    SetNetPrices(subOrderItem, netPrices);
                }
            }
        }

        /// <summary>
        /// Returns total price including sub order item prices
        /// </summary>
        internal static TorvoZo.Oss.Common.Price GetOrderItemTotalPrice(
            TorvoZo.Oss.Orders.OrderItem orderItem)
        {
            if (orderItem == null)
            {
                throw new System.ArgumentNullException("orderItem");
            }

            TorvoZo.Oss.Common.Price totalPrice = orderItem.Price;

            foreach (TorvoZo.Oss.Orders.OrderItem childOrderItem in orderItem.OrderItems)
            {
                totalPrice += childOrderItem.Price;
            }
            return (totalPrice);
        }

        /// <summary>
        /// Returns total price including sub order item prices
        /// </summary>
        internal static TorvoZo.Oss.Common.Price GetPackageOrderItemTotalPrice(
            TorvoZo.Oss.Orders.PackageOrderItem packageOrderItem)
        {
            if (packageOrderItem == null)
            {
                throw new System.ArgumentNullException("packageOrderItem");
            }

            TorvoZo.Oss.Common.Price totalPrice = packageOrderItem.Price;

            if (packageOrderItem.Price == TorvoZo.Oss.Common.Price.Zero)
            {
                foreach (TorvoZo.Oss.Orders.OrderItem childOrderItem in packageOrderItem.PackageOrderItems)
                {
                    totalPrice += childOrderItem.Price;
                }
                foreach (TorvoZo.Oss.Orders.OrderItem childOrderItem in packageOrderItem.OrderItems)
                {
                    totalPrice += childOrderItem.Price;
                }
            }
            return (totalPrice);
        }

		#endregion Methods
    }
}
