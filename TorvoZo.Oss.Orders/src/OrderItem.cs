/*
 * Models one line of a sales order as a tree. Each OrderItem holds a product, a quantity, consumer
 * and price categories, attribute instances and child order items, and the code tests for the
 * TicketOrderItem and PackageOrderItem subtypes where they need special handling. The
 * product-based constructor resolves categories and attributes through an IOrderItemDataProvider
 * and creates child items for a MerchandizeProduct's additional products via
 * Order.CreateOrderItem. CalculatePrice walks the tree top-down, asks an IOrderItemPriceCalculator
 * for each unit price, scales it by the accumulated quantity and adds the children into the
 * parent's price. BuildUpTotalTicketItems and the RebuildTicketItems methods walk the same tree to
 * gather or regenerate ticket items. Quantity changes bubble up to the root through the
 * QuantityChanged event that AddOrderItem wires, and two static flags shared by every instance
 * steer rebuilding and attribute handling.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Financial;

using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Orders
{
    /// <summary>
    /// Marked Serializable; the QuantityChanged event field is excluded below, so a deserialized
    /// tree has no quantity-change forwarding until children are attached again through
    /// AddOrderItem.
    /// </summary>
    [Serializable]
    public class OrderItem
    {
        /// <summary>
        /// Process-wide switch shared by all instances. When true, setting Quantity to a different
        /// value rebuilds ticket items at once, and the public RebuildTicketItems returns false
        /// without doing anything. ApplyNewQuantity turns it off for its duration and restores it
        /// afterwards.
        /// </summary>
        public static bool RebuildTicketItemsOnQuantityChange = false;

        /// <summary>
        /// When true, the product-based constructor keeps only the attributes coming back from the
        /// data provider and drops the assigned, non-variable product attributes that would
        /// otherwise be appended.
        /// </summary>
        public static bool AddOnlyVariableAttributes = false;

        //------------------------------------------------------------------------------------
        // Field Declaration

        private Guid _id = Guid.Empty;

        /// <summary>
        /// Kept apart from _product so an item restored from stored data without a Product object
        /// still knows its product; the product-based constructors fill both.
        /// </summary>
        private Guid _productId;
        private Product? _product;
        private bool _isAdditionalProductOnly = false;
        private string? _productName;
        /// <summary>
        /// Each category field has a matching id field. The setters and the product constructors
        /// derive the id from the category's Guid, or use Guid.Empty for null, while the restore
        /// constructor stores the id as passed so it survives without a Category object.
        /// </summary>
        private Category? _productCategory;
        private Guid _productCategoryId = Guid.Empty;
        private Category? _validityCategory;
        private Guid _validityCategoryId = Guid.Empty;

        private Quantity _quantity = Quantity.Zero;            // consumds items/valuenumber * quantity items ticket items

        private Quantity _cancelationQuantity;

        private Guid _contactId = Guid.Empty;

        /// <summary>
        /// Set by AddOrderItem on each child; ParentProductId reads the parent's ProductId through
        /// it.
        /// </summary>
        private OrderItem? _parentOrderItem;
        /// <summary>
        /// PackageProductId reads the package item's ProductId through this and returns Guid.Empty
        /// while it is unset.
        /// </summary>
        private OrderItem? _packageOrderItem;

        /// <summary>
        /// Result of the last CalculatePrice: Price includes the children's prices, LinePrice only
        /// this item's own share; it stays at zero until a calculation runs.
        /// </summary>
        private OrderItemPrice _orderItemPrice = new(Price.Zero);

        /// <summary>
        /// Written by CalculatePriceImplementation. Price.Zero is what CalculatePrice treats as no
        /// valid price found for items that are neither packages nor pending.
        /// </summary>
        private Price _unitPrice = Price.Zero;
        private Price _baseUnitPrice = Price.Zero;

        /// <summary>
        /// Rule data, discount and _netPrices are overwritten by each successful lookup; a failed
        /// lookup resets discount to 0 and _netPrices to false but leaves the rule fields as they
        /// were.
        /// </summary>
        private Guid _ruleId = Guid.Empty;
        private string? _ruleName;
        private string? _ruleDescription;
        private decimal _discount = 0;

        /// <summary>
        /// Attribute instances owned by this item. Access through the Attributes property fails on
        /// compressed items, while GetFirstAttribute and pricing read the field directly.
        /// </summary>
        private ObjectAttributesCollection _attributes = new();
        private Category? _consumerCategory;
        private Guid _consumerCategoryId = Guid.Empty;
        private Category? _priceCategory;
        private Guid _priceCategoryId = Guid.Empty;

        /// <summary>
        /// Children must be added through AddOrderItem so that the parent link and quantity-change
        /// forwarding are set.
        /// </summary>
        private OrderItemCollection _orderItems = new();

        private bool _canceled = false;
        private Guid _canceledOrderItemId = Guid.Empty;

        /// <summary>
        /// This item's own validity only; Valid also folds in every descendant, but NotValidReason
        /// reports only this item's reason.
        /// </summary>
        protected bool _valid = true;
        protected string _notValidReason = "";
        private bool _forceManualFeed = false;

        /// <summary>
        /// Pending stops the catalog loop in CalculatePrice after the first catalog and exempts the
        /// item from the zero-price check.
        /// </summary>
        private SalesStatus _salesStatus = SalesStatus.NoStatus;
        /// <summary>
        /// Decides in SkipForPriceCalculation whether the calculator is asked at all.
        /// </summary>
        private OrderType _type = OrderType.ProductOrder;

        private List<OrderStateHistory> _orderStateHistories = new();
        /// <summary>
        /// When true, the Attributes, GetAllAttributes and OrderStateHistories getters throw
        /// InvalidOperationException, and IsWellDefined skips its attribute check.
        /// </summary>
        private bool _compressed;
        /// <summary>
        /// Explicit sort key; when null, SortOrderItemsByAttribute falls back to a sort-order
        /// attribute.
        /// </summary>
        private short? _sortOrder;
        private int _version;

        /// <summary>
        /// Set when the item stands for an additional product of a parent merchandize product; null
        /// for a main product.
        /// </summary>
        protected AdditionalProductItem? _additionalProductItem;

        /// <summary>
        /// A manual price makes SkipForPriceCalculation return true, so the calculator is not asked
        /// and _unitPrice keeps the value it was given.
        /// </summary>
        private bool _isManualPrice;
        private Guid? _contractReservationId;
        /// <summary>
        /// Chooses whether tax is derived from the net or from the gross amount during price
        /// calculation.
        /// </summary>
        private bool _netPrices;

        private bool _noAccessPhoto = false;

        private string? _description;
        /// <summary>
        /// NonSerialized applies to the backing field, so handlers are not written out.
        /// AddOrderItem subscribes each parent to its children's event, which lets a quantity
        /// change anywhere in the tree reach the root.
        /// </summary>
        [field: NonSerialized]
        internal event QuantityChangedEventHandler? QuantityChanged;


        public Guid Id
        {
            get => _id;
            set => _id = value;
        }

        public Guid ProductId => _productId;

        /// <summary>
        /// Retrieves the product, if the OrderItem has been
        /// instantiated with a Product instance. If it has only been
        /// inited with a productId, the product is null
        /// </summary>
        public Product? Product => _product;

        public bool IsAdditionalProductOnly
        {
            get => _isAdditionalProductOnly;
            set => _isAdditionalProductOnly = value;
        }

        public string? ProductName
        {
            get => _productName;
            set => _productName = value;
        }

        public Category? ProductCategory
        {
            get => _productCategory;
            // Setting the category also recomputes ProductCategoryId from its Guid, or sets
            // Guid.Empty for null, so this setter keeps the pair consistent.
            set
            {
                _productCategory = value;
                _productCategoryId = _productCategory != null ? new Guid(_productCategory.Guid) : Guid.Empty;
            }
        }

        public Guid ProductCategoryId => _productCategoryId;

        public Category? ValidityCategory
        {
            get => _validityCategory;
            set
            {
                _validityCategory = value;
                _validityCategoryId = _validityCategory != null ? new Guid(_validityCategory.Guid) : Guid.Empty;
            }
        }

        public Guid ValidityCategoryId => _validityCategoryId;

        public Quantity Quantity
        {
            get => _quantity;
            set
            {
                // The comparison happens before the assignment, so the rebuild below runs only for
                // a real change.
                bool changed = _quantity != value;
                _quantity = value;

                // Calls the private overload with one sub item and no catalog or data provider.
                if (RebuildTicketItemsOnQuantityChange && changed)
                    RebuildTicketItems(this, 1, null, null);
                // The event fires on every set, even when the value is unchanged; a parent
                // subscribed through AddOrderItem re-raises it as itself.
                if (QuantityChanged != null)
                    QuantityChanged(this, new EventArgs());
            }
        }

        public Quantity CancelationQuantity
        {
            get => _cancelationQuantity;
            set => _cancelationQuantity = value;
        }

        public Guid ContactId
        {
            get => _contactId;
            set => _contactId = value;
        }

        public OrderItemPrice OrderItemPrice
        {
            get => _orderItemPrice;
            set => _orderItemPrice = value;
        }

        public OrderItem? ParentOrderItem
        {
            get => _parentOrderItem;
            set => _parentOrderItem = value;
        }

        public OrderItem? PackageOrderItem
        {
            get => _packageOrderItem;
            set => _packageOrderItem = value;
        }

        /// <summary>
        /// Total from the last CalculatePrice, including all child items; LinePrice below excludes
        /// them.
        /// </summary>
        public Price Price => _orderItemPrice.Price;

        public Price LinePrice => _orderItemPrice.LinePrice;

        public Price UnitPrice
        {
            get => _unitPrice;
            set => _unitPrice = value;
        }

        public Price BaseUnitPrice
        {
            get => _baseUnitPrice;
            set => _baseUnitPrice = value;
        }

        public Guid RuleId
        {
            get => _ruleId;
            set => _ruleId = value;
        }

        public string? RuleName
        {
            get => _ruleName;
            set => _ruleName = value;
        }

        public string? RuleDescription
        {
            get => _ruleDescription;
            set => _ruleDescription = value;
        }

        /// <summary>
        /// Discount reported by the last successful price lookup, and 0 after a failed one.
        /// </summary>
        public decimal Discount => _discount;

        /// <summary>
        /// Returns all order item attributes that are defined at product/consumercategory level. Attributes defined on ticket 
        /// level are not included. 
        /// CAUTION: Do not use this property, but GetAllAttributes() (Ticket Work Order Boxoffice project), which includes all attributes
        /// defined at ticket level.
        /// </summary>
        ///     
        /// <remarks>
        /// This getter throws InvalidOperationException if the order
        /// was compressed - see <see cref="TorvoZo.Oss.Orders.Client.Utils.CompressOrder"/>.
        /// </remarks>
        /// <return>The attribute collection.</return>
        public ObjectAttributesCollection Attributes
        {
            get
            {
                if (_compressed)
                    throw new InvalidOperationException("compressed orders do not support attributes");

                return _attributes;
            }
        }

        /// <summary>
        /// Returns an ObjectAttributesCollection that holds all OrderItem attributes from the OrderItems
        /// Attributes collection (this.Attributes) with the attributes from this OrderItems consumer category
        /// and price category added.
        /// </summary>
        /// <remarks>
        /// This getter throws InvalidOperationException if the order
        /// was compressed - see <see cref="TorvoZo.Oss.Orders.Client.Utils.CompressOrder"/>.
        /// </remarks>
        /// <returns>A collection of all attributes defined as OrderItem level.</returns>
        public ObjectAttributesCollection GetAllAttributes()
        {
            if (_compressed)
                throw new InvalidOperationException("compressed orders do not support attributes");

            // A fresh collection is built, so adding or removing entries in the result leaves
            // _attributes unchanged. The price category's instance is appended before the consumer
            // category's.
            ObjectAttributesCollection attributes = new();
            attributes.AddRange(_attributes);
            if (_priceCategory != null)
                attributes.Add(_priceCategory.AttributeInstance);
            if (_consumerCategory != null)
                attributes.Add(_consumerCategory.AttributeInstance);
            return attributes;
        }

        /// <summary>
        /// Returns the first order item attribute instance whith the given criteria
        /// </summary>
        /// <param name="name">name of the attribute.</param>
        /// <param name="key">key of the attribute.</param>
        /// <param name="metainfo">metaInfo of the attribute.</param>
        /// <returns>The first attribute instance with the given criteria or null</returns>
        public AttributeInstance? GetFirstAttribute(string name, string? key = null, string? metainfo = null)
        {
            // A null criterion acts as a wildcard. With name "A" and key null, the first attribute
            // named "A" matches whatever its key; with all three null, the first attribute is
            // returned. The field is read directly, so this works on compressed items too.
            foreach (AttributeInstance attrib in _attributes)
            {
                bool foundAttrib = true;
                if (name != null)
                {
                    if (attrib.Name != name)
                        foundAttrib = false;
                }
                if (key != null)
                {
                    if (attrib.Key != key)
                        foundAttrib = false;
                }
                if (metainfo != null)
                {
                    if (attrib.MetaInfo != metainfo)
                        foundAttrib = false;
                }
                if (foundAttrib)
                    return attrib;
            }
            return null;
        }

        /// <summary>
        /// Method initializes and pushes a new attribute instance of type string and value into the attributes
        /// list. 
        /// CAUTION: This method does no error handling at all. If the attribute type does not allow to create 
        /// a string AttributeInstance, the methode will fail.
        /// </summary>
        /// <param name="attributeType">The type of the attribute.</param>
        /// <param name="name">Name of the attribute..</param>
        /// <param name="key">Key of the attribute..</param>
        /// <param name="metainfo">Metainfo of the attribute..</param>
        /// <param name="value">Value of the attribute..</param>
        /// <returns>The Attribute Instance.</returns>
        public AttributeInstance AddStringAttribute(AttributeType attributeType, string? name, string? key, string? metainfo, 
                                                    string? value)
        {
            // No check is made for an existing attribute with the same key, so two calls add two
            // instances; unlike AttachStringAttributeValue, IsVariable is left as CreateAttribute
            // set it.
            AttributeInstance instance = attributeType.CreateAttribute(value);
            instance.Name = name;
            instance.Key = key;
            instance.MetaInfo = metainfo;
            _attributes.Add(instance);
            return instance;
        }

        /// <summary>
        /// Method attaches a new Attribute to the order item or modifies the value of an
        /// existing attribute with the given key.
        /// </summary>
        /// <param name="stringAttribType">The string based attribute type.</param>
        /// <param name="key">The attribute key.</param>
        /// <param name="name">The attribute name.</param>
        /// <param name="value">The attribute value.</param>
        /// <exception cref="ArgumentException">Must be of type 'AttributeType<string>' - stringAttribType</exception>
        /// <exception cref="ArgumentNullException">stringAttribType
        /// or
        /// key
        /// or
        /// value</exception>
        public void AttachStringAttributeValue(AttributeType stringAttribType, string key, string name, string value)
        {
            if (stringAttribType == null)
                throw new ArgumentNullException(nameof(stringAttribType));

            // The runtime type must be the string-typed generic attribute type; a plain
            // AttributeType or another type argument is rejected before any lookup.
            if (stringAttribType is not AttributeType<string>)
                throw new ArgumentException("must be of type 'AttributeType<string>'", nameof(stringAttribType));

            // An empty key is rejected as well as null, with ArgumentNullException in both cases.
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));

            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // Lookup and changes go through the Attributes property, so this throws
            // InvalidOperationException on a compressed item.
            AttributeInstance? attrInstance = Attributes.GetAttributeByKey(key);
            if (attrInstance != null)
            {
                //Modify attribute value
                AttributeInstance newAttrInst = attrInstance.ModifyValue(value);
                // The instance returned by ModifyValue is flagged variable, the old one is removed
                // and the new one appended, so the attribute moves to the end of the collection;
                // the name argument is not applied on this path.
                newAttrInst.IsVariable = true;
                Attributes.Remove(attrInstance);
                Attributes.Add(newAttrInst);
            }
            else
            {
                //Create new attribute instance
                if (stringAttribType != null)
                {
                    // Newly created instances are also marked variable and appended at the end.
                    AttributeInstance instance = stringAttribType.CreateAttribute(value);
                    instance.Key = key;
                    instance.Name = name;
                    instance.IsVariable = true;
                    Attributes.Add(instance);
                }
            }
        }

        /// <summary>
        /// Returns null both when no attribute has the key and when its value is not a string, so a
        /// caller cannot tell these cases apart. It reads through Attributes, so it throws on
        /// compressed items.
        /// </summary>
        public string? RetrieveStringAttributeValue(string key)
        {
            string? result = null;
            AttributeInstance? attrInstance = Attributes.GetAttributeByKey(key);
            if ((attrInstance != null) && (attrInstance.Value is string))
            {
                result = (string)attrInstance.Value;
            }

            return result;
        }

        public void RemoveAttributeInstance(string key)
        {
            // Unlike RetrieveStringAttributeValue, an empty key is refused here; a key that
            // matches nothing is a silent no-op.
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));

            AttributeInstance? attrInstance = Attributes.GetAttributeByKey(key);
            if (attrInstance != null)
                Attributes.Remove(attrInstance);
        }

        /// <summary>
        /// Boolean counterpart of AttachStringAttributeValue with the same replace-or-create
        /// behaviour; it has no value check because a bool cannot be null.
        /// </summary>
        public void AttachBooleanAttributeValue(AttributeType booleanAttribType, string key, string name, bool value)
        {
            if (booleanAttribType == null)
                throw new ArgumentNullException(nameof(booleanAttribType));

            if (booleanAttribType is not AttributeType<bool>)
                throw new ArgumentException("must be of type 'AttributeType<bool>'", nameof(booleanAttribType));

            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));

            AttributeInstance? attrInstance = Attributes.GetAttributeByKey(key);
            if (attrInstance != null)
            {
                // Modify attribute value
                AttributeInstance newAttrInst = attrInstance.ModifyValue(value);
                newAttrInst.IsVariable = true;
                Attributes.Remove(attrInstance);
                Attributes.Add(newAttrInst);
            }
            else
            {
                // Create new attribute instance
                if (booleanAttribType != null)
                {
                    AttributeInstance instance = booleanAttribType.CreateAttribute(value);
                    instance.Key = key;
                    instance.Name = name;
                    instance.IsVariable = true;
                    Attributes.Add(instance);
                }
            }
        }

        public Category? ConsumerCategory
        {
            get => _consumerCategory;
            // Keeps ConsumerCategoryId in step with the assigned category, as the ProductCategory
            // setter does.
            set
            {
                _consumerCategory = value;
                _consumerCategoryId = _consumerCategory != null ? new Guid(_consumerCategory.Guid) : Guid.Empty;
            }
        }

        public Guid ConsumerCategoryId => _consumerCategoryId;

        public Category? PriceCategory
        {
            get => _priceCategory;
            // Same id pairing for the price category.
            set
            {
                _priceCategory = value;
                _priceCategoryId = _priceCategory != null ? new Guid(_priceCategory.Guid) : Guid.Empty;
            }
        }

        public Guid PriceCategoryId => _priceCategoryId;

        /// <summary>
        /// Read-only view; add children through AddOrderItem so they get a parent and forward
        /// quantity changes.
        /// </summary>
        public IEnumerable<OrderItem> OrderItems => _orderItems;

        public bool Canceled
        {
            get => _canceled;
            set => _canceled = value;
        }

        public Guid CanceledOrderItemId
        {
            get => _canceledOrderItemId;
            set => _canceledOrderItemId = value;
        }

        public virtual bool Valid
        {
            get
            {
                // Recursive: any invalid descendant makes this item invalid even when its own flag
                // is set, while a childless item simply reports _valid.
                foreach (OrderItem item in _orderItems)
                    if (!item.Valid)
                        return false;

                return _valid;
            }
        }

        /// <summary>
        /// Only this item's reason, so it can be empty while Valid is false because of a
        /// descendant.
        /// </summary>
        public string NotValidReason => _notValidReason;

        public SalesStatus SalesStatus
        {
            get => _salesStatus;
            set => _salesStatus = value;
        }

        public OrderType Type
        {
            get => _type;
            set => _type = value;
        }

        public bool ForceManualFeed
        {
            get => _forceManualFeed;
            set => _forceManualFeed = value;
        }


        /// <summary>
        /// Gets or sets the order state histories.
        /// </summary>
        /// <remarks>
        /// This getter throws InvalidOperationException if the order
        /// was compressed - see <see cref="TorvoZo.Oss.Orders.Client.Utils.CompressOrder"/>.
        /// </remarks>
        public List<OrderStateHistory> OrderStateHistories
        {
            get
            {
                if (_compressed)
                    throw new InvalidOperationException("compressed orders do not support order state histories");

                return _orderStateHistories;
            }
            // The setter is not blocked for compressed items; only the getter checks _compressed.
            set => _orderStateHistories = value;
        }

        public bool Compressed
        {
            get => _compressed;
            private set => _compressed = value;
        }

        /// <summary>
        /// Gets or sets sort order. May be null if not set.
        /// </summary>
        public short? SortOrder
        {
            get => _sortOrder;
            set => _sortOrder = value;
        }

        /// <summary>
        /// Gets or sets version.
        /// </summary>
        public int Version
        {
            get => _version;
            set => _version = value;
        }

        public int OrderItemsCount => _orderItems.Count;

        public AdditionalProductItem? AdditionalProductItem => _additionalProductItem;

        public bool IsManualPrice
        {
            get => _isManualPrice;
            set => _isManualPrice = value;
        }


        public Guid? ContractReservationId
        {
            get => _contractReservationId;
            set => _contractReservationId = value;
        }

        public bool NetPrices
        {
            get => _netPrices;
            set => _netPrices = value;
        }
        public bool NoAccessPhoto
        {
            get => _noAccessPhoto;
            set => _noAccessPhoto = value;
        }

        public string? Description
        {
            get => _description;
            set => _description = value;
        }

        //------------------------------------------------------------------------------------
        // Constructors

        /// <summary>
        /// Constructor for orderItems created and initialized by OSS on base of a product.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="quantity">The quantity of the product.</param>
        /// <param name="totalItems">Total items that are on the ticket (> 1 for family tickets)</param>
        /// <param name="validFrom">Validation date/time for the ticket to check and create the ticketitem</param>
        /// <param name="isDepotTicket">Flag that indicates if the ticket is a depot ticket.</param>
        /// <param name="catalog">The catalog.</param>
        /// <param name="orderItemDataProvider">see Class definition.</param>
        public OrderItem(Product product, Quantity quantity, int totalItems, 
            DateTime validFrom, bool isDepotTicket, Catalog? catalog, IOrderItemDataProvider? orderItemDataProvider,
            bool netPrices) : 
            this(product, quantity, totalItems, null, null, validFrom, isDepotTicket, null, catalog, 
                 orderItemDataProvider, netPrices)
        {
        }

        /// <summary>
        /// Constructor for orderItems created and initialized by OSS on base of a product.
        /// The difference to the above constructor is, that the consumer category and order item attributes (P.ex.
        /// persondata from a subscription) can be passed in.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="quantity">The quantity of the product.</param>
        /// <param name="totalItems">Total items that are on the ticket (> 1 for family tickets)</param>
        /// <param name="consumerCategory">Consumer category that overrides the one assigned to the product</param>
        /// <param name="attributes">Attribute collection that overrides the attribute instance assigned to the 
        /// product</param>
        /// <param name="validFrom">Validation date/time for the ticket to check and create the ticketitem</param>
        /// <param name="isDepotTicket">Flag that indicates if the ticket is a depot ticket.</param>
        /// <param name="additionalProductItem">Additional Product definition. Is null if order item is defined 
        /// as Main Product.</param>
        /// <param name="catalog">The catalog.</param>
        /// <param name="orderItemDataProvider">see Class definition.</param>
        public OrderItem(Product product, Quantity quantity, int totalItems, Category? consumerCategory, 
            ObjectAttributesCollection? attributes, DateTime validFrom, bool isDepotTicket, 
            AdditionalProductItem? additionalProductItem, Catalog? catalog, 
            IOrderItemDataProvider? orderItemDataProvider, bool netPrices) :
            this(product, quantity, totalItems, consumerCategory, null, attributes, validFrom, isDepotTicket, 
                 additionalProductItem, catalog, orderItemDataProvider, netPrices)
        {
        }

        /// <summary>
        /// Builds an item from a Product in a fixed order. It copies the product data, picks
        /// categories with the arguments overriding the product's, replaces unassigned categories
        /// through the data provider, collects attributes, and then creates child items for
        /// additional products.
        /// </summary>
        public OrderItem(Product product, Quantity quantity, int totalItems, Category? consumerCategory, 
            Category? priceCategory, ObjectAttributesCollection? attributes, DateTime validFrom, bool isDepotTicket, 
            AdditionalProductItem? additionalProductItem, Catalog? catalog, 
            IOrderItemDataProvider? orderItemDataProvider, bool netPrices)
        {
            if (product == null)
                throw new ArgumentNullException(nameof(product));

            _productId = product.Id;
            _productName = product.Name;
            _product = product;
            _quantity = quantity;
            _additionalProductItem = additionalProductItem;
            _netPrices = netPrices;
            _isAdditionalProductOnly = product.IsAdditionalProductOnly;
            _productCategory = product.ProductCategory;
            _productCategoryId = product.ProductCategory != null ? new Guid(product.ProductCategory.Guid) : Guid.Empty;            
            // Only ticket products carry a validity category; for any other product both fields
            // keep their defaults.
            if (product is TicketProduct)
            {
                _validityCategory = (product as TicketProduct)!.ValidityCategory;
                _validityCategoryId = (product as TicketProduct)!.ValidityCategory != null ? 
                                      new Guid((product as TicketProduct)!.ValidityCategory!.Guid) : Guid.Empty;
            }

            // An explicit price category wins over the product's own; the consumer category below
            // follows the same rule.
            if (priceCategory == null)
                _priceCategory = product.PriceCategory;
            else
                _priceCategory = priceCategory;

            if (consumerCategory == null)
                _consumerCategory = product.ConsumerCategory;
            else
                _consumerCategory = consumerCategory;

            if (_consumerCategory != null)
            {
                // An unassigned category is a placeholder that the data provider resolves for this
                // product, and the id is then taken from the provider's result rather than from
                // the placeholder.
                if (_consumerCategory.IsUnassigned)
                {
                    if (orderItemDataProvider != null)
                    {
                        _consumerCategory = orderItemDataProvider.CreateOrderItemConsumerCategory(product);
                        if (_consumerCategory == null)
                        {
                            // Returning here leaves the item invalid, with no price category id,
                            // attributes or children; callers see this through Valid and
                            // NotValidReason.
                            SetInvalid($"no consumer category assigned for product '{product.Name}'");
                            return;
                        }
                        _consumerCategoryId = new Guid(_consumerCategory.Guid);
                    }
                    else
                    {
                        // Without a provider the placeholder stays and ConsumerCategoryId remains
                        // Guid.Empty; IsWellDefined later reports the category as not assigned.
                        Trace.Trace.Write("OrderItem.OrderItem() - No order item data provider set!",
                                          TraceLevel.Error, "Order", "OSS");
                    }
                }
                else
                {
                    _consumerCategoryId = new Guid(_consumerCategory.Guid);
                }
            }

            if (_priceCategory != null)
            {
                if (_priceCategory.IsUnassigned)
                {
                    if (orderItemDataProvider != null)
                    {
                        _priceCategory = orderItemDataProvider.CreateOrderItemPriceCategory(product);
                        if (_priceCategory == null)
                        {
                            // Same early exit for the price category; the consumer category
                            // resolved above is kept.
                            SetInvalid($"no price category assigned for product '{product.Name}'");
                            return;
                        }
                        _priceCategoryId = new Guid(_priceCategory.Guid);
                    }
                    else
                    {
                        Trace.Trace.Write("OrderItem.OrderItem() - No order item data provider set!",
                                          TraceLevel.Error, "Order", "OSS");
                    }
                }
                else
                {
                    _priceCategoryId = new Guid(_priceCategory.Guid);
                }
            }

            // Prepare Attributes 
            ObjectAttributesCollection? orderItemAttribs = new();
            ObjectAttributesCollection unassignedAttribs = new();
            ObjectAttributesCollection variableAttribs = new();

            // add all product attributes
            foreach (AttributeInstance productAttrib in product.GetAttributes(_consumerCategory, _priceCategory, false))
            {
                // Product attributes are fetched with the resolved categories, so a
                // provider-created category affects which attributes apply. An entry with the same
                // Id in the attributes argument overrides the product's, and either one is cloned
                // rather than shared.
                AttributeInstance? attribDef = null;

                // Should we take an attribute from the given attribute collection?
                if (attributes != null && attributes.Contains(productAttrib.Id))
                    attribDef = (AttributeInstance)attributes[productAttrib.Id].Clone();

                // No matching attribute in the given attribute col was found, take the one from product
                if (attribDef == null)
                    attribDef = (AttributeInstance)productAttrib.Clone();
      
                // Unassigned or variable attributes go to the list that the provider fills in.
                // Assigned fixed ones are set aside in variableAttribs and appended unchanged
                // afterwards, unless AddOnlyVariableAttributes is set.
                if (attribDef.IsUnassigned || attribDef.IsVariable == true)
                    unassignedAttribs.Add(attribDef);
                else
                    variableAttribs.Add(attribDef);
            }

            // call callback method (order item data provider)
            if (orderItemDataProvider != null)
                orderItemAttribs = orderItemDataProvider.CreateOrderItemAttributes(product, unassignedAttribs);
            else
            {
                // Without a provider the unfilled attributes are kept as they are, and any
                // unassigned one among them later makes IsWellDefined fail.
                orderItemAttribs = unassignedAttribs;
                if (unassignedAttribs.Count > 0)
                {
                    Trace.Trace.Write("OrderItem.OrderItem() - No order item data provider set!",
                                      TraceLevel.Error, "Order", "OSS");
                }
            }

            // add all variable attributes
            if (!AddOnlyVariableAttributes)
                orderItemAttribs.AddRange(variableAttribs);


            // set resulting attributes
            if (orderItemAttribs != null && orderItemAttribs.Count > 0)
                Attributes.AddRange(orderItemAttribs);

            // Build order item structure
            MerchandizeProduct? merchandizeProduct = product as MerchandizeProduct;

            // Sub item count handed to each additional product. For example, totalItems 2 for a
            // family ticket with quantity 3 gives 6; the int cast truncates, so a quantity of 2.5
            // counts as 2.
            int subItems = totalItems * (int)Quantity.Number;

            // create additional product order items
            if (merchandizeProduct != null)
            {
                // Only merchandize products have additional products, and the list depends on the
                // categories resolved above.
                foreach (AdditionalProductItem additionalProdItem in merchandizeProduct.GetAdditionalProductItems(_consumerCategory,
                    _priceCategory))
                {
                    bool applyAdditionalProduct = true;

                    // Mandatory items are always included. Other usage types need the data
                    // provider to agree, and without a provider they are included by default.
                    if (additionalProdItem.Type != AdditionalProductItem.UsageType.Mandatory)
                    {
                        // call callback method (order item data provider)
                        if (orderItemDataProvider != null)
                        {
                            // The provider decides on a clone that carries this item's resolved
                            // consumer category, so the product's own AdditionalProductItem keeps
                            // its values.
                            AdditionalProductItem clone = additionalProdItem.Clone(); // to avoid reference errors
                            clone.ConsumerCategory = _consumerCategory;
                            applyAdditionalProduct = orderItemDataProvider.IsAdditionalProductIncluded(merchandizeProduct,
                                                                                                       clone);
                        }
                        else
                        {
                            Trace.Trace.Write("OrderItem.OrderItem() - No order item data provider set!",
                                              TraceLevel.Error, "Order", "OSS");
                        }
                    }

                    if (applyAdditionalProduct)
                    {
                        // Each child is built with the accumulated sub item count, the same
                        // validFrom, depot flag and netPrices, and the AdditionalProductItem it
                        // came from.
                        OrderItem orderItem = Order.CreateOrderItem(
                                               additionalProdItem.Product,
                                               additionalProdItem.Quantity,
                                               subItems,
                                               additionalProdItem.ConsumerCategory,
                                               additionalProdItem.Attributes,
                                               validFrom,
                                               isDepotTicket,
                                               additionalProdItem.IssueOnSameTicket,
                                               additionalProdItem,
                                               catalog,
                                               true,
                                               orderItemDataProvider, 
                                               _netPrices);

                        // Call AddOrderItem to maintain the correct parent structure
                        AddOrderItem(orderItem);
                    }
                }
            }
        }

        /// <summary>
        /// Restore variant that attaches the AdditionalProductItem after the base restore
        /// constructor has run.
        /// </summary>
        public OrderItem(Guid id, Guid productId, string? productName, Product? product, Quantity quantity, 
            Price unitPrice, decimal discount, bool canceled, SalesStatus salesStatus, string? description,
            Category? consumerCategory, Guid consumerCategoryId, Category? priceCategory, Guid priceCategoryId,
            ObjectAttributesCollection? attributes, Guid contactId, Guid canceledOrderItemId,
            OrderItemCollection orderItems, AdditionalProductItem? additionalProductItem, bool isAdditionalProductOnly,
            Category? productCategory, Guid productCategoryId, bool netPrices)
            : this(id, productId, productName, product, quantity, unitPrice, discount, canceled, salesStatus, 
                   description, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId, attributes, 
                   contactId, canceledOrderItemId, orderItems, isAdditionalProductOnly, productCategory, 
                   productCategoryId, netPrices)
        {
            _additionalProductItem = additionalProductItem;
        }

        /// <summary>
        /// Rebuilds an item from stored values. With a Product object, the id, name and product
        /// category come from it, and productCategoryId is used only when the product has no
        /// category; without one, these values are taken as passed. Category ids are stored as
        /// passed rather than derived from the Category objects, and the price stays zero until
        /// CalculatePrice runs.
        /// </summary>
        public OrderItem(Guid id, Guid productId, string? productName, Product? product, Quantity quantity, 
            Price unitPrice, decimal discount, bool canceled, SalesStatus salesStatus, string? description,
            Category? consumerCategory, Guid consumerCategoryId, Category? priceCategory, Guid priceCategoryId,
            ObjectAttributesCollection? attributes, Guid contactId, Guid canceledOrderItemId,
            OrderItemCollection orderItems, bool isAdditionalProductOnly, Category? productCategory, 
            Guid productCategoryId, bool netPrices)
        {
            _id = id;

            if (product != null)
            {
                _productId = product.Id;
                _productName = product.Name;
                _isAdditionalProductOnly = product.IsAdditionalProductOnly;
                _productCategory = product.ProductCategory;
                _productCategoryId = product.ProductCategory != null ? new Guid(product.ProductCategory.Guid) : productCategoryId;
                if (product is TicketProduct)
                {
                    _validityCategory = (product as TicketProduct)!.ValidityCategory;
                    _validityCategoryId = (product as TicketProduct)!.ValidityCategory != null ?
                                          new Guid((product as TicketProduct)!.ValidityCategory!.Guid) : Guid.Empty;
                }
            }
            else
            {
                _productId = productId;
                _productName = productName;
                _isAdditionalProductOnly = isAdditionalProductOnly;
                _productCategory = productCategory;
                _productCategoryId = productCategoryId;
            }

            _product = product;
            _quantity = quantity;
            _unitPrice = unitPrice;
            _discount = discount;
            _netPrices = netPrices;
            _canceled = canceled;
            _salesStatus = salesStatus;
            _description = description;

            _consumerCategory = consumerCategory;
            _consumerCategoryId = consumerCategoryId;

            _priceCategory = priceCategory;
            _priceCategoryId = priceCategoryId;

            // A null collection keeps the empty one from the field initializer.
            if (attributes != null)
            {
                _attributes = attributes;
            }

            _contactId = contactId;

            _canceledOrderItemId = canceledOrderItemId;

            _netPrices = netPrices;

            // Add all SubOrderItems
            if (orderItems != null)
                foreach (OrderItem item in orderItems)
                    AddOrderItem(item);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="orderItem">The Order Item.</param>
        public OrderItem(OrderItem orderItem)
        {
            // Copy constructor. Attributes, categories, the price, state histories and children
            // are cloned, while Product and AdditionalProductItem are shared. The source's
            // Attributes and OrderStateHistories getters are read, so a compressed source raises
            // InvalidOperationException.
            if (orderItem == null)
                throw new ArgumentNullException("orderItem");

            _id = orderItem.Id;

            if (orderItem.Product != null)
            {
                _productId = orderItem.Product.Id;
                _productName = orderItem.Product.Name;
                _isAdditionalProductOnly = orderItem.Product.IsAdditionalProductOnly;
                _productCategory = orderItem.Product.ProductCategory;
                // The id comes from the source's ProductCategory and falls back to the source's
                // stored id when that is null.
                _productCategoryId = orderItem.ProductCategory != null ? new Guid(orderItem.ProductCategory.Guid) : orderItem.ProductCategoryId;
                if (orderItem.Product is TicketProduct)
                {
                    _validityCategory = (orderItem.Product as TicketProduct)!.ValidityCategory;
                    _validityCategoryId = (orderItem.Product as TicketProduct)!.ValidityCategory != null ?
                                          new Guid((orderItem.Product as TicketProduct)!.ValidityCategory!.Guid) : 
                                          Guid.Empty;
                }
            }
            else
            {
                _productId = orderItem.ProductId;
                _productName = orderItem.ProductName;
                _isAdditionalProductOnly = orderItem.IsAdditionalProductOnly;
                _productCategory = orderItem.ProductCategory;
                _productCategoryId = orderItem.ProductCategoryId;
                _validityCategory = orderItem.ValidityCategory;
                _validityCategoryId = orderItem.ValidityCategoryId;
            }

            // Clone Attributes
            _attributes = new ObjectAttributesCollection();
            if (orderItem.Attributes != null)
            {
                // Each instance is cloned, so edits on the copy leave the source's attributes
                // alone.
                foreach (AttributeInstance attrib in orderItem._attributes)
                {
                    _attributes.Add((AttributeInstance)attrib.Clone());
                }
            }

            _canceled = orderItem.Canceled;
            _contactId = orderItem.ContactId;
            ContractorId = orderItem.ContractorId;
            _contractReservationId = orderItem.ContractReservationId;
            _canceledOrderItemId = orderItem.CanceledOrderItemId;

            if (orderItem.ConsumerCategory != null)
            {
                // Categories are cloned, not shared, and their ids are derived from the source
                // category's Guid.
                _consumerCategory = (Category)orderItem.ConsumerCategory.Clone();
                _consumerCategoryId = new Guid(orderItem.ConsumerCategory.Guid);
            }

            _discount = orderItem.Discount;

            // The price is cloned, so the copy keeps the last calculated Price and LinePrice
            // without recalculating.
            _orderItemPrice = orderItem.OrderItemPrice.Clone();

            if (orderItem.PriceCategory != null)
            {
                _priceCategory = (Category)orderItem.PriceCategory.Clone();
                _priceCategoryId = new Guid(orderItem.PriceCategory.Guid);
            }

            _product = orderItem.Product;
            _quantity = orderItem.Quantity;
            _cancelationQuantity = orderItem.CancelationQuantity;
            _salesStatus = orderItem.SalesStatus;
            _description = orderItem.Description;
            _netPrices = orderItem.NetPrices;
            _noAccessPhoto = orderItem.NoAccessPhoto;
            _type = orderItem.Type;
            _unitPrice = orderItem.UnitPrice;
            _baseUnitPrice = orderItem.BaseUnitPrice;
            _ruleId = orderItem.RuleId;
            _isManualPrice = orderItem.IsManualPrice;
            Version = orderItem.Version;

            _additionalProductItem = orderItem.AdditionalProductItem;

            // Clone SubOrderItems
            if (orderItem.OrderItems != null)
            {
                // Each child is copied through its virtual Clone and attached with AddOrderItem,
                // which also sets ParentOrderItem to this item.
                foreach (OrderItem childOrderItem in orderItem.OrderItems)
                {
                    OrderItem clonedChildItem = childOrderItem.Clone();
                    clonedChildItem.ParentOrderItem = this;
                    AddOrderItem(clonedChildItem);
                }
            }

            // Clone Statushistories
            foreach (OrderStateHistory orderStateHistory in orderItem.OrderStateHistories)
                _orderStateHistories.Add(orderStateHistory.Clone());

            _sortOrder = orderItem.SortOrder;

            // The source's whole invocation list is copied, so handlers listening on the source,
            // such as its parent's forwarding handler, also hear quantity changes of the copy.
            if (orderItem.QuantityChanged != null)
                QuantityChanged = orderItem.QuantityChanged;
        }

        /// <summary>
        /// Shortcut for a quantity of 1 in item units.
        /// </summary>
        public OrderItem(Product product, int totalItems, DateTime validFrom, bool isDepotTicket, 
            Catalog? catalog, IOrderItemDataProvider? orderItemDataProvider, bool netPrices) :
           this(product, new Quantity(1, QuantityUnit.ItemQuantityUnit), totalItems, validFrom, isDepotTicket, catalog, 
                orderItemDataProvider, netPrices)
        {
        }

        /// <summary>
        /// Shortcut for one item and one sub item with gross prices, since netPrices is passed as
        /// false.
        /// </summary>
        public OrderItem(Product product, DateTime validFrom, bool isDepotTicket, 
            Catalog? catalog, IOrderItemDataProvider? orderItemDataProvider) :
           this(product, new Quantity(1, QuantityUnit.ItemQuantityUnit), 1, validFrom, isDepotTicket, catalog, 
                orderItemDataProvider, false)
        {
        }

        //------------------------------------------------------------------------------------
        // Methods

        public void AddOrderItem(OrderItem orderItem)
        {
            if (orderItem == null)
                throw new ArgumentNullException("orderItem");

            // Subscribing makes the child's quantity changes re-raise on this item, and from there
            // on up to the root.
            orderItem.QuantityChanged += new QuantityChangedEventHandler(OrderItem_QuantityChanged);
            orderItem.ParentOrderItem = this;
            _orderItems.Add(orderItem);
        }

        /// <summary>
        /// Removes the child from the collection, so pricing, validation and ticket building no
        /// longer include it.
        /// </summary>
        public void RemoveOrderItem(OrderItem orderItem)
        {
            _orderItems.Remove(orderItem);
        }

        /// <summary>
        /// Forwards a child's change with this item as the sender, so a listener on the root always
        /// sees the root rather than the child that changed.
        /// </summary>
        protected void OrderItem_QuantityChanged(object? sender, EventArgs eventArgs)
        {
            if (QuantityChanged != null)
                QuantityChanged(this, new EventArgs());
        }


        /// <summary>
        /// Checks if the order item is well defined and consistent so it can be stored in the database. 
        /// Checks also for children orderitems and package orderitems!
        /// </summary>
        /// <param name="reason">GUID if the order item</param>
        /// <returns>True if the order item is consistent</returns>
        public virtual bool IsWellDefined(out string reason)
        {
            // Checks run in this order: consumer category, price category, attributes (skipped
            // when compressed), then children depth-first. The first failure sets reason and stops
            // the check.
            reason = "reason unknown";

            if (ConsumerCategory is { IsUnassigned: true })
            {
                reason = "consumer cateogory is not assigned";
                return false;
            }
            if (PriceCategory is { IsUnassigned: true })
            {
                reason = "price cateogory is not assigned";
                return false;
            }

            if (!_compressed)
            {
                foreach (AttributeInstance attrib in Attributes)
                {
                    if (attrib.IsUnassigned)
                    {
                        // For an unassigned attribute named "A" with key "k", the reason reads:
                        // attribute name='A' key='k' is unassigned; the key part is omitted when
                        // the key is empty.
                        StringBuilder sb = new();
                        sb.Append("attribute name='");
                        sb.Append(attrib.Name);
                        sb.Append("' ");
                        if (!string.IsNullOrEmpty(attrib.Key))
                        {
                            sb.Append("key='");
                            sb.Append(attrib.Key);
                            sb.Append("' ");
                        }
                        sb.Append("is unassigned");
                        reason = sb.ToString();
                        return false;
                    }
                }
            }

            // Children are checked recursively, and reason comes from the first descendant that
            // fails.
            foreach (OrderItem orderItem in OrderItems)
            {
                if (!orderItem.IsWellDefined(out reason))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Calculates the price for the parent product. This will trigger the calculation for the additional
        /// products included in this throughout the tree.
        /// </summary>
        /// <param name="dateTime"> The is used to determine the valid date for the price.</param>
        /// <param name="countryCode">The country code.</param>
        /// <param name="orderItemPriceCalculator">see Class definition.</param>
        /// <returns>The calculated price.</returns>
        public virtual OrderItemPrice CalculatePrice(DateTime dateTime, CountryCode? countryCode,
                                             IOrderItemPriceCalculator? orderItemPriceCalculator)
        {
            // Root call with a parent quantity of 1 and no parent or package product; a missing
            // price throws NoValidPriceFoundException.
            Exception? ex = null;
            return CalculatePrice(dateTime, new Quantity(1, QuantityUnit.ItemQuantityUnit), Guid.Empty, Guid.Empty, 
                                  countryCode, orderItemPriceCalculator, ref ex, false);
        }

        public virtual OrderItemPrice CalculatePrice(DateTime dateTime, CountryCode? countryCode,
                                                     IOrderItemPriceCalculator? orderItemPriceCalculator, 
                                                     ref Exception? noValidPriceFoundException, 
                                                     bool handleNoValidPriceFoundAsOutputValue)
        {
            // Same root call, but the caller chooses whether a missing price throws or is reported
            // through noValidPriceFoundException.
            return CalculatePrice(dateTime, new Quantity(1, QuantityUnit.ItemQuantityUnit), Guid.Empty, Guid.Empty, 
                                  countryCode, orderItemPriceCalculator, ref noValidPriceFoundException, 
                                  handleNoValidPriceFoundAsOutputValue);
        }

        /// <summary>
        /// Calculates the price for the parent product. This will trigger the calculation for the additional
        /// products included in this throughout the tree.
        /// </summary>
        /// <param name="dateTime"> The is used to determine the valid date for the price.</param>
        /// <param name="orderItemPriceCalculator">see Class definition.</param>
        /// <returns>The calculated price.</returns>
        public virtual OrderItemPrice CalculatePrice(DateTime dateTime, Quantity parentQuantity, Guid parentProductId,
                                                     Guid packageProductId, CountryCode? countryCode,
                                                     IOrderItemPriceCalculator? orderItemPriceCalculator, 
                                                     ref Exception? noValidPriceFoundException, 
                                                     bool handleNoValidPriceFoundAsOutputValue)
        {
            // Prices this item and then, recursively, its children. totalQuantity accumulates down
            // the tree: a root of quantity 2 with a child of quantity 3 prices the child for 6.
            Exception? priceCalculationException = null;
            Quantity totalQuantity = parentQuantity * Quantity;
            bool offlinePrice = false;
            bool localPrice = false;

            // Skipped items and manual prices keep whatever _unitPrice they already hold; if that
            // is zero, the check below still treats it as missing.
            if (orderItemPriceCalculator != null && !SkipForPriceCalculation())
            {
                TicketOrderItem? ticketOrderItem = this as TicketOrderItem;
                Guid contactId = ContactId;

                IList<Guid> catalogIds = orderItemPriceCalculator.GetCatalogIdsForProduct(_productId);
                // A product without catalogs gets one lookup with Guid.Empty, which is passed on
                // as a null catalog id.
                if (catalogIds == null || (catalogIds != null && catalogIds.Count == 0))
                    catalogIds = new List<Guid> { Guid.Empty };

                //First run without sales ticket data validation
                foreach (Guid catalogId in catalogIds)
                {
                    // Catalogs are tried in order, and the first one yielding a non-zero unit
                    // price wins; packages and pending items use only the first one. contactId is
                    // passed by ref, so a contact taken from a single ticket item carries over to
                    // later catalogs.
                    CalculatePriceImplementation(ticketOrderItem, dateTime, parentProductId, packageProductId,
                                                 countryCode, (catalogId == Guid.Empty) ? null : catalogId,
                                                 orderItemPriceCalculator, ref priceCalculationException, 
                                                 ref offlinePrice, ref localPrice, ref contactId);
                    //If one order item has an calculated price stop order item calculation in this recusion
                    if (_unitPrice != Price.Zero || this is PackageOrderItem _)
                        break;

                    if (SalesStatus == SalesStatus.Pending)
                    {
                        // this OrderItem was loaded from existing order which was not sold because pending
                        break;
                    }
                }
            }

            // A zero unit price counts as missing unless the item is a package or pending. The
            // stored price is reset to zero, and the exception wraps the last calculator error, if
            // any. In output mode the exception is returned through the ref argument instead of
            // being thrown, and the children are not priced.
            if (_unitPrice == Price.Zero && this is not PackageOrderItem _ && SalesStatus != SalesStatus.Pending)
            {
                if (orderItemPriceCalculator == null)
                {
                    Trace.Trace.Write("OrderItem.CalculatePrice() - No order item price calculator set!",
                                      TraceLevel.Warning, "Order", "OSS");
                }
                _orderItemPrice = new OrderItemPrice(Price.Zero);
                NoValidPriceFoundException exception = new(ProductName, priceCalculationException);
                if (!handleNoValidPriceFoundAsOutputValue)
                    throw exception;
                
                noValidPriceFoundException = exception;
                return _orderItemPrice;
            }

            // Children are priced with the accumulated quantity and this product as their parent;
            // no package id is passed down.
            OrderItemPrice accessoriesPrice = new(Price.Zero);

            // With a total quantity of zero the children are not priced and add nothing.
            if (totalQuantity.Number != decimal.Zero)
            {
                foreach (OrderItem rootOrderItem in _orderItems)
                {                    
                    accessoriesPrice += rootOrderItem.CalculatePrice(dateTime, totalQuantity, ProductId, Guid.Empty,
                                                                     countryCode, orderItemPriceCalculator, 
                                                                     ref noValidPriceFoundException, 
                                                                     handleNoValidPriceFoundAsOutputValue);
                    // In output mode the first child without a price aborts this subtree with a
                    // zero result, and this item's stored price is not updated.
                    if (handleNoValidPriceFoundAsOutputValue && noValidPriceFoundException != null)
                        return new OrderItemPrice(Price.Zero);
                }
            }


            Price productPrice = _unitPrice;

            // Only item-unit quantities scale the price; any other unit keeps the plain unit
            // price. For example, a unit price of 10 with total quantity 3 gives 30. For more than
            // one item, the tax split is recomputed on the total from net or gross according to
            // _netPrices, which the last lookup may have changed.
            if (totalQuantity.QuantityUnit == QuantityUnit.ItemQuantityUnit)
            {
                productPrice = _unitPrice * totalQuantity.Number;
                if (totalQuantity.Number > 1)
                {
                    if (_netPrices)
                    {
                        productPrice = TaxCalculator.GetPriceFromNetAmountForNetPrices(productPrice.NetPrice,
                                              _product != null ? _product.TaxModel : null, dateTime, countryCode, true, 
                                              totalQuantity.Number);
                    }
                    else
                    {
                        productPrice = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(productPrice.GrossPrice,
                                              _product != null ? _product.TaxModel : null, dateTime, countryCode, true, 
                                              totalQuantity.Number);
                    }
                }
            }

            // The local and offline flags come from the last lookup that ran, and they stay false
            // when the calculator was not asked.
            OrderItemPrice result = new(productPrice) { IsLocalPrice = localPrice, IsOfflinePrice = offlinePrice };

            if (_ruleId != Guid.Empty)
                result.RuleId = _ruleId;

           
            // LinePrice is this item's own price taken before the children are added, while Price
            // includes them. For example, own 30 plus children 5 gives a Price of 35 and a
            // LinePrice of 30.
            Price linePrice = result.Price;

            result += accessoriesPrice;
            result.LinePrice = linePrice;
            _orderItemPrice = result;

            return result;
        }


        /// <summary>
        /// Asks the calculator for one catalog's unit price and stores the outcome in this item's
        /// fields. Any exception resets the unit price, discount and net flag and is handed back
        /// through priceCalculationException, so the caller sees a zero price. CalculatePrice calls
        /// this only when a calculator is set.
        /// </summary>
        private void CalculatePriceImplementation(TicketOrderItem? ticketOrderItem, DateTime dateTime,
            Guid parentProductId, Guid packageProductId, CountryCode? countryCode, Guid? catalogId,
            IOrderItemPriceCalculator? orderItemPriceCalculator, ref Exception? priceCalculationException, 
            ref bool offlinePrice, ref bool localPrice, ref Guid contactId)
        {
            UnitPriceCalculation? priceCalculation = null;

            try
            {
                // Because OrderItems can be created without TicketItems we have to
                // be able to differentiate this case
                if (ticketOrderItem != null)
                {
                    DateTime validFrom = ticketOrderItem.ValidFrom;
                    bool isDepotTicket = ticketOrderItem.IsDepotTicket;
                    
                    // With exactly one ticket item, its contact replaces the item's ContactId for
                    // the lookup; with several, the item's own contact is used.
                    if (ticketOrderItem.TicketItemsCount == 1)
                    {
                        ///////////////////////////////////////////////////////////
                        // BEGIN HACK 
                        ///////////////////////////////////////////////////////////
                        IEnumerator<TicketItemBase> enumerator = ticketOrderItem.TicketItems.GetEnumerator();
                        
                        if (enumerator.MoveNext())
                        {
                            if (enumerator.Current is TicketItem ticketItem)
                                contactId = ticketItem.ContactId;
                        }
                        ///////////////////////////////////////////////////////////
                        // END HACK 
                        ///////////////////////////////////////////////////////////                           
                    }

                    // Ticket order items supply their own valid-from date, value quantity and
                    // depot flag, while plain items use dateTime as valid-from, a zero value
                    // quantity and no depot.
                    priceCalculation = orderItemPriceCalculator!.GetUnitPrice(_productId, dateTime, validFrom,
                                            _quantity, ticketOrderItem.ValueQuantity, parentProductId, packageProductId,
                                            _consumerCategory, _priceCategory, _attributes, isDepotTicket, contactId,
                                            _netPrices, null, countryCode, catalogId);
                }
                else
                {
                    priceCalculation = orderItemPriceCalculator!.GetUnitPrice(_productId, dateTime, dateTime, 
                                                                      _quantity, Quantity.Zero, parentProductId, 
                                                                      packageProductId, _consumerCategory, 
                                                                      _priceCategory, _attributes, false, contactId,
                                                                      _netPrices, null, countryCode, catalogId);
                }

                //add graduation attribute
                try
                {
                    // The graduation attribute replaces an equal one already on the ticket order
                    // item. Any error here, including a missing ticket order item, is swallowed so
                    // the price is still applied.
                    if (priceCalculation.GraduationAttribute != null)
                    {
                        //remove old version if present
                        int index = ticketOrderItem!.Attributes.IndexOfItem(priceCalculation.GraduationAttribute);
                        if (index > -1)
                        {
                            ticketOrderItem.Attributes.RemoveAt(index);
                        }

                        //add graduation attribute
                        ticketOrderItem.Attributes.Add(priceCalculation.GraduationAttribute);
                    }
                }
                catch
                {
                    // Currently uncritical
                }

                // With a value quantity the returned price counts per value unit, so a price of 2
                // and a value quantity of 5 give 10. Tax is then recomputed on that amount using
                // the item's current _netPrices and the same quantity; the flag reported by the
                // lookup is stored only afterwards.
                _unitPrice = ticketOrderItem != null && ticketOrderItem.ValueQuantity != Quantity.Zero
                             ? priceCalculation.Price * ticketOrderItem.ValueQuantity.Number
                             : priceCalculation.Price;

                decimal quantity = ticketOrderItem != null && ticketOrderItem.ValueQuantity != Quantity.Zero
                                   ? ticketOrderItem.ValueQuantity.Number 
                                   : 1;

                if (_netPrices)
                {
                    _unitPrice = TaxCalculator.GetPriceFromNetAmountForNetPrices(_unitPrice.NetPrice,
                                    _product != null ? _product.TaxModel : null, dateTime, countryCode, false, quantity);
                }
                else
                {
                    _unitPrice = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(_unitPrice.GrossPrice,
                                    _product != null ? _product.TaxModel : null, dateTime, countryCode, false, quantity);
                }

                // A rule id from an earlier lookup is kept when this one returns none, whereas the
                // name, description and discount are always replaced.
                if (priceCalculation.RuleId != null)
                    _ruleId = (Guid)priceCalculation.RuleId;

                _ruleName = priceCalculation.RuleName;
                _ruleDescription = priceCalculation.RuleDescription;
                _discount = priceCalculation.Discount;
                _netPrices = priceCalculation.NetPrices;

                offlinePrice = priceCalculation.Offline;
                localPrice = priceCalculation.LocalCalculation;
            }
            catch (Exception ex)
            {
                _unitPrice = Price.Zero;
                _discount = 0;
                _netPrices = false;
                priceCalculationException = ex;
            }
        }


        /// <summary>
        /// Returns all TicketItems that should appear on one ticket to represent
        /// this OrderItem!
        /// </summary>
        public virtual TicketItemCollection TotalTicketItems
        {
            // Combines both outputs of BuildUpTotalTicketItems into one collection, own-ticket
            // items first and additional ones after; it is rebuilt on every read.
            get
            {
                TicketItemCollection resultItems, additionalTicketItems;
                BuildUpTotalTicketItems(out resultItems, out additionalTicketItems);

                TicketItemCollection ticketItems = new();
                ticketItems.AddRange(resultItems);
                ticketItems.AddRange(additionalTicketItems);
                return ticketItems;
            }
        }

        /// <summary>
        /// Returns all TicketItems that should appear on one ticket and additionalTicketItems that should
        /// appear on an own ticket to represent all items of this OrderItem and its child OrderItems!
        /// </summary>
        public virtual void BuildUpTotalTicketItems(out TicketItemCollection ticketItems,
                                                             out TicketItemCollection additionalTicketItems)
        {
            // Proceed recursivly sub order items down the tree structure
            ticketItems = new TicketItemCollection();
            // Additional ticket items from a child are folded into its own tickets by the nearest
            // ticket order item above it, and intermediate non-ticket items pass them upward.
            // Ticket items from children are always passed up unchanged.
            additionalTicketItems = new TicketItemCollection();
            MultiTicketItem[]? additionalChildItems = null;

            // Snapshot of this item's own ticket items; it stays empty for items that are not
            // ticket order items.
            TicketItemCollection existTicketItems = new();
            TicketOrderItem? ticketOrderItem = this as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                IEnumerator<TicketItemBase> enumerator = ticketOrderItem.TicketItems.GetEnumerator();
                enumerator.Reset();
                while (enumerator.MoveNext())
                {
                    existTicketItems.Add(enumerator.Current);
                }
            }

            foreach (OrderItem childOrderItem in _orderItems)
            {
                TicketItemCollection childAdditionalTicketItems, childTicketItems;
                childOrderItem.BuildUpTotalTicketItems(out childTicketItems, out childAdditionalTicketItems);

                ticketItems.AddRange(childTicketItems);

                // Child additional items are merged into one MultiTicketItem per existing ticket
                // item. The array is created once and reused for further children, so each slot is
                // seeded from the existing ticket's assigned items only once.
                if (ticketOrderItem != null && childAdditionalTicketItems.Count > 0)
                {
                    // Sonderfall: wir sind am Ende einer AdditionalProductItem-Verschachtelung
                    if (additionalChildItems == null)
                        additionalChildItems = new MultiTicketItem[existTicketItems.Count];

                    for (int i = 0; i < existTicketItems.Count; i++)
                    {
                        if (additionalChildItems[i] == null)
                        {
                            additionalChildItems[i] = new MultiTicketItem();
                            // Preexisting assigned ticket item are automaticly added to the first
                            // multi ticket item
                            additionalChildItems[i].AssignedTicketItems.AddRange(existTicketItems[i].AssignedTicketItems);
                        }
                    }

                    // Teile alle addition ticketitems gleichmässig auf die Liste auf
                    int itemsPerSlot = childAdditionalTicketItems.Count / existTicketItems.Count;
                    // Each existing ticket item receives a run of itemsPerSlot consecutive additional items:
                    // with 6 additional items and 3 existing ticket items, itemsPerSlot is 2, so items 0-1 go
                    // to slot 0, 2-3 to slot 1 and 4-5 to slot 2. When there are fewer additional
                    // items than existing ones, itemsPerSlot is 0 and the division by itemsPerSlot throws, so the counts
                    // must keep this ratio.
                    for (int i = 0; i < childAdditionalTicketItems.Count; i++)
                    {
                        additionalChildItems[i / itemsPerSlot].AssignedTicketItems.AddRange(childAdditionalTicketItems[i].AssignedTicketItems);
                    }
                }
                else if (ticketOrderItem == null)
                {
                    // With no own tickets to merge into, the additional items travel one level
                    // further up.
                    additionalTicketItems.AddRange(childAdditionalTicketItems);
                }
            }

            if (ticketOrderItem != null)
            {
                // With IssueOnSameTicket, this item's tickets, or the merged multi items, go to
                // the parent as additional items and end up on the parent's tickets; otherwise
                // they are returned as separate ticket items.
                if (ticketOrderItem.IssueOnSameTicket)
                {
                    // Sonderfall: wir haben auf der unsten Ebene Ticketitems und diese werden direkt eingefügt
                    if (additionalChildItems != null)
                        additionalTicketItems.AddRange(additionalChildItems);
                    else
                        additionalTicketItems.AddRange(existTicketItems);
                }
                else
                {
                    if (additionalChildItems != null)
                        ticketItems.AddRange(additionalChildItems);
                    else
                        ticketItems.AddRange(existTicketItems);
                }
            }
        }

        /// <summary>
        /// Guid.Empty when the item has no parent.
        /// </summary>
        public Guid ParentProductId
        {
            get
            {
                if (_parentOrderItem != null)
                    return _parentOrderItem.ProductId;
                else
                    return Guid.Empty;
            }
        }

        public Guid PackageProductId
        {
            get
            {
                if (_packageOrderItem != null)
                    return _packageOrderItem.ProductId;
                else
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// The copy constructor calls this for each child, so an override decides how children of
        /// its type are copied.
        /// </summary>
        public virtual OrderItem Clone() => new(this);


        /// <summary>
        /// Comparison for List.Sort. SortOrder wins when set; otherwise the first attribute whose
        /// key is KEY-SORT-ORDER in any letter case is parsed as a short, and a missing, unparsable
        /// or out-of-range value counts as 0. For example, SortOrder 5 against an attribute value
        /// of "3" returns a positive number. Reading Attributes throws for compressed items that
        /// have no SortOrder.
        /// </summary>
        public static int SortOrderItemsByAttribute(OrderItem orderItem1, OrderItem orderItem2)
        {
            short key1 = 0;
            short key2 = 0;

            if (orderItem1.SortOrder != null)
                key1 = (short)orderItem1.SortOrder;
            else
            {
                foreach (AttributeInstance attrib in orderItem1.Attributes)
                {
                    if (attrib.Key?.ToUpperInvariant() == "KEY-SORT-ORDER")
                    {
                        try
                        {
                            key1 = short.Parse(attrib.DisplayValue);
                        }
                        catch
                        {
                            key1 = 0;
                        }

                        break;
                    }
                }
            }

            if (orderItem2.SortOrder != null)
                key2 = (short)orderItem2.SortOrder;
            else
            {
                foreach (AttributeInstance attrib in orderItem2.Attributes)
                {
                    if (attrib.Key?.ToUpperInvariant() == "KEY-SORT-ORDER")
                    {
                        try
                        {
                            key2 = short.Parse(attrib.DisplayValue);
                        }
                        catch
                        {
                            key2 = 0;
                        }

                        break;
                    }
                }
            }

            return key1.CompareTo(key2);
        }

        /// <summary>
        /// Reorders the list of order items by a specific order item attribute. The ordering of the package order
        /// items is not affected since it has no effect to the ticket item printout.
        /// </summary>
        internal void SortOrderItems()
        {
            // copy list
            List<OrderItem> orderItemList = new();
            // Sorts through a temporary list, then clears the collection and refills it in the new
            // order. List.Sort is not stable, so items with equal keys, such as several without
            // any key, may change their relative order.
            foreach (OrderItem orderItem in _orderItems)
                orderItemList.Add(orderItem);

            // reorder
            orderItemList.Sort(new Comparison<OrderItem>(SortOrderItemsByAttribute));

            // Clear and Renew list
            _orderItems.Clear();
            foreach (OrderItem orderItem in orderItemList)
                _orderItems.Add(orderItem);

            // iterate children 
            foreach (OrderItem orderItem in _orderItems)
            {
                // Children are sorted recursively after this list; package order items are
                // recursed into too, while their own list order is kept.
                orderItem.SortOrderItems();
            }

            if (this is PackageOrderItem packageOrderItem)
            {
                foreach (OrderItem orderItem in packageOrderItem.PackageOrderItems)
                {
                    orderItem.SortOrderItems();
                }
            }
        }

        /// <summary>
        /// Rebuilds all TicketItems of the OrderItem structure - Obsolete
        /// </summary>
        public bool RebuildTicketItems(OrderItem orderItem, Catalog? catalog,
                                          IOrderItemDataProvider? orderItemDataProvider)
        {
            // With the flag on, this only traces and returns false, since the Quantity setter does
            // the rebuilding in that mode.
            if (RebuildTicketItemsOnQuantityChange == true)
            {
                Trace.Trace.Write("OrderItem.RebuildTicketItems() - Method skipped because " +
                                  "'OrderItem.RebuildTicketItemsOnQuantityChange' set to TRUE", TraceLevel.Info, 
                                  "Order", "OSS");
                return false;
            }
            return RebuildTicketItems(orderItem, 1, catalog, orderItemDataProvider);
        }

        /// <summary>
        /// Rebuilds top-down and stops at the first false. A ticket order item is rebuilt with the
        /// count it received before its own quantity is multiplied in: called on a root of quantity
        /// 2, the root uses 1 and its children get 2, and a child of quantity 3 passes 6 on. Only
        /// ticket order items whose product is a TicketProduct are rebuilt.
        /// </summary>
        private bool RebuildTicketItems(OrderItem orderItem, int totalItems, Catalog? catalog,
                                          IOrderItemDataProvider? orderItemDataProvider)
        {
            // Evaluate the number of ticket items for this order item
            if (orderItem is TicketOrderItem ticketOrderItem)
                if (ticketOrderItem.Product is TicketProduct)
                    if (!ticketOrderItem.RebuildTicketItems(totalItems, catalog, orderItemDataProvider))
                        return false;

            // Proceed recursivly sub order items down the tree structure
            totalItems *= (int)orderItem.Quantity.Number;

            foreach (OrderItem item in orderItem.OrderItems)
            {
                if (!RebuildTicketItems(item, totalItems, catalog, orderItemDataProvider))
                    return false;
            }

            if (orderItem is PackageOrderItem packageOrderItem)
            {
                foreach (OrderItem item in packageOrderItem.PackageOrderItems)
                {
                    if (!RebuildTicketItems(item, totalItems, catalog, orderItemDataProvider))
                        return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Resets only this item's flag and reason; children keep theirs.
        /// </summary>
        protected void SetValid()
        {
            _valid = true;
            _notValidReason = "";
        }

        protected void SetInvalid(string reason)
        {
            _valid = false;
            _notValidReason = reason;
        }

        /// <summary>
        /// Returns true for specific orderItems who should not be involved in a price calculation.
        /// </summary>
        public bool SkipForPriceCalculation()
        {
            // The calculator is never asked for cancelation, correction, consumption item, manual
            // cancelation or refund items. Other types are skipped only for a manual price or a
            // ticket update permission, and every skip is traced at verbose level with its reason.
            bool result = false;
            string reason = string.Empty;

            // Types which doesnt need price calculation
            switch (_type)
            {
                case OrderType.Cancelation:
                    result = true;
                    reason = "OrderType is 'Cancelation'";
                    break;

                case OrderType.Correction:
                    result = true;
                    reason = "OrderType is 'Correction'";
                    break;

                case OrderType.ConsumptionItem:
                    result = true;
                    reason = "OrderType is 'ConsumptionItem'";
                    break;

                case OrderType.ManualCancelation:
                    result = true;
                    reason = "OrderType is 'ManualCancelation'";
                    break;

                case OrderType.Refund:
                    result = true;
                    reason = "OrderType is 'Refund'";
                    break;
            }

            // Other conditions
            if (!result)
            {
                if (_isManualPrice)
                {
                    result = true;
                    reason = "IsManualPrice is 'true'";
                }
                else if (this is TicketOrderItem ticketOrderItem)
                {
                    // Ticket updates
                    if (ticketOrderItem.PermissionType == PermissionTypes.Update)
                    {
                        result = true;
                        reason = "PermissionType is 'Update'";
                    }
                }
            }

            if (result)
            {
                Trace.Trace.Write($"OrderItem.SkipForPricecalculation() - Order item with ID '{_id.ToString()}' " +
                                  $"skipped for price calculation - Reason: '{reason}'",
                                  TraceLevel.Verbose, "Order", "OSS");
            }

            return result;
        }

        /// <summary>
        /// Copied by the copy constructor; the other constructors leave it at Guid.Empty.
        /// </summary>
        public Guid ContractorId { get; set; }

        /// <summary>
        /// False without a product; otherwise the product's ExternalContingentManagement flag, read
        /// through a MerchandizeProduct cast.
        /// </summary>
        public bool HasExternalContingentSystemProduct
        {
            get
            {
                if (Product != null)
                    if (((MerchandizeProduct)Product).ExternalContingentManagement)
                        return true;

                return false;
            }
        }

        /// <summary>
        /// Returns a TicketOrderItem which has an external contingent management as product and therefore an additional
        /// external locker, lane etc. booking for garaging check in.
        /// </summary>
        /// <param name="orderItem">The OrderItem to check.</param> 
        public static List<TicketOrderItem> GetLockerTicketOrderItems(OrderItem orderItem)
        {
            // Depth-first collection in a fixed order: the item itself, then each child's results,
            // then each package order item's results.
            var resultList = new List<TicketOrderItem>();
            
            // CHeck if this is a TicketOrderItem
            if (orderItem is TicketOrderItem ticketOrderItem)
            {
                // Check if this TicketOrderItem product has an external contingent management                
                if (ticketOrderItem.HasExternalContingentSystemProduct)                
                    resultList.Add(ticketOrderItem);                
            }

            foreach (OrderItem orderItemChild in orderItem.OrderItems)
            {
                resultList.AddRange(GetLockerTicketOrderItems(orderItemChild));
            }

            if (orderItem is PackageOrderItem packageOrderItem)
            {
                // Go through the package order items
                foreach (OrderItem orderItemPackageChild in packageOrderItem.PackageOrderItems)
                {                    
                    resultList.AddRange(GetLockerTicketOrderItems(orderItemPackageChild));
                }
            }

            return resultList;
        }

        public List<TicketOrderItem> GetContingentTicketOrderItems()
        {
            // Asks the product whether contingent data applies for the item's consumer and price
            // categories. Recursion here follows only package order items, and children in
            // OrderItems are not visited.
            var resultList = new List<TicketOrderItem>();

            // CHeck if this is a TicketOrderItem
            if (this is TicketOrderItem ticketOrderItem)
            {
                // Check if this TicketOrderItem product has an external contingent management
                Product product = ticketOrderItem.Product;
                if (product.IncludesContingentManagementData(ticketOrderItem.ConsumerCategory, 
                                                             ticketOrderItem.PriceCategory))                
                    resultList.Add(ticketOrderItem);                
            }

            if (this is PackageOrderItem packageOrderItem)
            {
                // Go through the package order items
                foreach (OrderItem orderItemChild in packageOrderItem.PackageOrderItems)
                {
                    resultList.AddRange(orderItemChild.GetContingentTicketOrderItems());
                }
            }

            return resultList;
        }

        public string GetContingentProductName()
        {
            // Both contingent lookups read only the first ticket item. They return an empty string
            // when the item is not a ticket order item, has no ticket items, or its first one is
            // not a TicketItem.
            string result = string.Empty;

            if (this is TicketOrderItem ticketOrderItem)
            {
                TicketItemBase? firstTicketItem = ticketOrderItem.TicketItems.FirstOrDefault();
                if (firstTicketItem != null)
                {
                    if (firstTicketItem is TicketItem ticketItem)
                        return ticketItem.GetContingentProductNameAttributeValue();
                }
            }

            return result;
        }

        public string GetContingentProductId()
        {
            string result = string.Empty;

            if (this is TicketOrderItem ticketOrderItem)
            {
                TicketItemBase? firstTicketItem = ticketOrderItem.TicketItems.FirstOrDefault();
                if (firstTicketItem != null)
                {
                    if (firstTicketItem is TicketItem ticketItem)
                        return ticketItem.GetContingentProductIdAttributeValue();
                }
            }

            return result;
        }

        public void ApplyNewQuantity(Quantity newQuantity, IOrderItemDataProvider? orderItemDataProvider, 
                                     object? userData, Action<OrderItem, List<TicketItem>, List<TicketItem>, 
                                     object?>? quantityChangedCallback)
        {
            // Changes the quantity as one unit of work. It snapshots every ticket item in the
            // tree, sets the quantity with automatic rebuilding off, rebuilds once, validates,
            // then calls the callback with the added and deleted items. Any exception, including
            // one from IsWellDefined or the callback, restores the old quantity and the snapshots
            // before it is rethrown.
            Trace.Trace.Write("OrderItem.ApplyNewQuantity() entered - new quantity is '" + newQuantity.ToString() + 
                              "'", TraceLevel.Verbose, "Order", "OSS");

            List<TicketItem> itemsAdded = new();
            List<TicketItem> itemsDeleted = new();

            // Save the status of 'RebuildTicketItemsOnQuantityChange' and set it to 'false'
            bool restoreRebuildTicketItemsOnQuantityChange = RebuildTicketItemsOnQuantityChange;
            // Saved for rollback; restoring it through the setter fires QuantityChanged again.
            Quantity oldQuantity = Quantity;

            Dictionary<TicketOrderItem, List<TicketItem>> ticketItemsDict = new();
            // The snapshot must be taken before the quantity changes, because the rebuild replaces
            // ticket items.
            CloneAllTicketItems(this, 1, ticketItemsDict);

            try
            {
                // The flag is static, so it is off for all items while this runs; finally restores
                // the previous value on both success and failure.
                RebuildTicketItemsOnQuantityChange = false;

                // Customer data is filled in only when a data provider is given.
                bool setCustomerData = orderItemDataProvider != null;

                // Set new quantity
                Quantity = newQuantity;                
                // Rebuilds from this item as the root with one sub item and no catalog.
                RebuildTicketItems2(null, orderItemDataProvider, setCustomerData, out itemsAdded, out itemsDeleted);
                if (!IsWellDefined(out string reason))
                    throw new ApplicationException("OrderItem.ApplyNewQuantity() - error rebuilding ticket items: '" + 
                                                   reason + "'");
                quantityChangedCallback?.Invoke(this, itemsAdded, itemsDeleted, userData);
            }
            catch (Exception)
            {
                // If something went wrong with the rebuild, restore the original quantity
                Quantity = oldQuantity;
                RestoreAllTicketItems(ticketItemsDict);
                throw;
            }
            finally
            {
                // Restore original property value
                RebuildTicketItemsOnQuantityChange = restoreRebuildTicketItemsOnQuantityChange;
            }

            Trace.Trace.Write("OrderItem.ApplyNewQuantity() finished", TraceLevel.Verbose, "Order", "OSS");
        }

        /// <summary>
        /// Clones all TicketItems of this OrderItem and all its children
        /// and stores them in the ticketItemsDict.
        /// </summary>
        public static void CloneAllTicketItems(OrderItem orderItem, int totalItems,
            Dictionary<TicketOrderItem, List<TicketItem>> ticketItemsDict)
        {
            // Evaluate the number of ticket items for this order item
            totalItems *= (int)orderItem.Quantity.Number;
            // Clones each ticket order item's items and stores them under that item, and
            // Dictionary.Add throws if the same ticket order item is reached twice. Recursion
            // covers children and package order items.
            if (orderItem is TicketOrderItem ticketOrderItem)
            {
                List<TicketItem> list = new();
                foreach (TicketItem item in ticketOrderItem.GetTicketItems())
                    list.Add(item.Clone());

                ticketItemsDict.Add(ticketOrderItem, list);
            }

            // Proceed recursivly sub order items down the tree structure
            foreach (OrderItem item in orderItem.OrderItems)
            {
                CloneAllTicketItems(item, totalItems, ticketItemsDict);
            }

            if (orderItem is PackageOrderItem packageOrderItem)
            {
                foreach (OrderItem item in packageOrderItem.PackageOrderItems)
                {
                    CloneAllTicketItems(item, totalItems, ticketItemsDict);
                }
            }
        }

        /// <summary>
        /// Restore all TicketItems of this OrderItem and all children
        /// based on the ticketItemsDict.
        /// </summary>
        public static void RestoreAllTicketItems(
                                    Dictionary<TicketOrderItem, List<TicketItem>> ticketItemsDict)
        {
            // Puts each snapshot list back through SetTicketItems; ticket order items missing from
            // the dictionary are left as they are.
            foreach (TicketOrderItem ticketOrderItem in ticketItemsDict.Keys)
                ticketOrderItem.SetTicketItems(ticketItemsDict[ticketOrderItem]);
        }

        /// <summary>
        /// Rebuilds all TicketItems of the OrderItem structure
        /// </summary>
        public void RebuildTicketItems2(Catalog? catalog, IOrderItemDataProvider? orderItemDataProvider,
                                        bool setCustomerData, 
                                        out List<TicketItem> itemsAdded, out List<TicketItem> itemsDeleted)
        {
            itemsAdded = new List<TicketItem>();
            itemsDeleted = new List<TicketItem>();

            // Only the root's validity is reset before the rebuild; the two lists start empty and
            // collect every added and removed ticket item in the tree.
            SetValid();
            RebuildTicketItems2(this, 1, catalog, orderItemDataProvider, setCustomerData, itemsAdded, itemsDeleted);
        }

        /// <summary>
        /// Unlike the private RebuildTicketItems, this multiplies in the item's quantity first: a
        /// root of quantity 2 rebuilds its own ticket items with 2, and a child of quantity 3 gets
        /// 6. Every TicketOrderItem is rebuilt whatever its product type, and the walk stops at the
        /// first false, leaving the remaining items untouched.
        /// </summary>
        public static bool RebuildTicketItems2(OrderItem orderItem, int totalItems, Catalog? catalog, 
            IOrderItemDataProvider? orderItemDataProvider, bool setCustomerData, List<TicketItem> itemsAdded, 
            List<TicketItem> itemsDeleted)
        {
            // Evaluate the number of ticket items for this order item
            totalItems *= (int)orderItem.Quantity.Number;
            if (orderItem is TicketOrderItem ticketOrderItem)
                if (!ticketOrderItem.RebuildTicketItems2(totalItems, catalog, orderItemDataProvider, setCustomerData,
                                                         itemsAdded, itemsDeleted))
                    return false;

            // Proceed recursivly sub order items down the tree structure
            foreach (OrderItem item in orderItem.OrderItems)
            {
                if (!RebuildTicketItems2(item, totalItems, catalog, orderItemDataProvider, setCustomerData, itemsAdded, 
                                         itemsDeleted))
                    return false;
            }

            if (orderItem is PackageOrderItem packageOrderItem)
            {
                foreach (OrderItem item in packageOrderItem.PackageOrderItems)
                {
                    if (!RebuildTicketItems2(item, totalItems, catalog, orderItemDataProvider, setCustomerData, 
                                             itemsAdded, itemsDeleted))
                        return false;
                }
            }

            return true;
        }

        //------------------------------------------------------------------------------------
        // Events

        internal delegate void QuantityChangedEventHandler(object? sender,EventArgs eventArgs);
    }
}
