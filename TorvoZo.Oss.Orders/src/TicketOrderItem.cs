/*
 * Represents an order line that produces tickets and owns one ticket item per produced ticket.
 * Constructors and the rebuild methods create the items. When asked, they also fetch per-item
 * contact IDs and photos through an IOrderItemDataProvider, with GetContactDataRequired deciding
 * what is needed from product flags, product attributes, catalog attribute types and static force
 * switches. For variable validities, SetValueQuantityFromValidity fetches a value quantity, checks
 * it, and mirrors points or purse values into attributes. Most failures mark the line invalid
 * through SetInvalid rather than throwing, and copying clones the TicketItem entries and reparents
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Permissions;

namespace TorvoZo.Oss.Orders
{
    /// <summary>
    /// Marked serializable, so all instance fields take part in serialization, including the ticket
    /// item collection; the static switches do not.
    /// </summary>
    [Serializable]
    public class TicketOrderItem : OrderItem
    {
        /// <summary>
        /// Process-wide switch: when true, SetCustomerData accepts an empty contact ID for a
        /// product that requires a contact, instead of marking the line invalid.
        /// </summary>
        public static bool SuppressOrderItemContactRequiredCheck { get; set; }
        #region Private members

        TicketProduct _ticketProduct;
        TicketMediaType _ticketMediaType;
        /// <summary>
        /// Stays Zero unless a variable validity supplies a value in SetValueQuantityFromValidity.
        /// </summary>
        Quantity _valueQuantity = Quantity.Zero;
        /// <summary>
        /// Holds TicketItemBase entries; several members below read only the TicketItem ones.
        /// </summary>
        TicketItemCollection _ticketItems = new TicketItemCollection();
        DateTime _validFrom;
        bool _isDepotTicket;
        bool _issueOnSameTicket;
        /// <summary>
        /// Static, so once set, the force switches apply to every ticket order item in the process.
        /// </summary>
        static bool _forceContactAssigment = false;
        static bool _forcePhotoAssigment = false;
        private PermissionTypes _permissionType;

        #endregion // Private members

        #region Public properties

        public TicketProduct TicketProduct
        {
            get { return _ticketProduct; }
            set { _ticketProduct = value; }
        }

        public TicketMediaType TicketMediaType
        {
            get { return _ticketMediaType; }
            set { _ticketMediaType = value; }
        }

        public bool ETicket { get; set; }

        public DateTime ValidFrom
        {
            get { return _validFrom; }
            set { _validFrom = value; }
        }

        public bool IsDepotTicket
        {
            get { return _isDepotTicket; }
            set { _isDepotTicket = value; }
        }

        public Quantity ValueQuantity
        {
            get { return _valueQuantity; }
            set { _valueQuantity = value; }
        }

        /// <summary>
        /// Exposes the live collection, including entries that are not TicketItem; TicketItems2
        /// filters and copies instead.
        /// </summary>
        public IEnumerable<TicketItemBase> TicketItems
        {
            get
            {
                return _ticketItems;
            }
        }

        public int TicketItemsCount
        {
            get { return _ticketItems.Count; }
        }

        public bool IssueOnSameTicket
        {
            get { return _issueOnSameTicket; }
            set { _issueOnSameTicket = value; }
        }

        /// <summary>
        /// When true, GetContactDataRequired reports a contact as required whatever the product and
        /// its attributes say.
        /// </summary>
        public static bool ForceContactAssignment
        {
            get { return _forceContactAssigment; }
            set { _forceContactAssigment = value; }
        }

        /// <summary>
        /// When true, GetContactDataRequired demands a mandatory photo if the catalog has a
        /// PermissionImage attribute type, and a required contact otherwise.
        /// </summary>
        public static bool ForcePhotoAssignment
        {
            get { return _forcePhotoAssigment; }
            set { _forcePhotoAssigment = value; }
        }

        public PermissionTypes PermissionType
        {
            get { return _permissionType; }
            set { _permissionType = value; }
        }

        #endregion // Public properties

        /// <summary>
        /// Delegates with no consumer or price category, no attributes, separate tickets and no
        /// additional product item.
        /// </summary>
        public TicketOrderItem(TicketProduct product, Quantity quantity, int totalItems, DateTime validFrom, bool isDepotTicket, Catalog catalog, bool setCustomerData, IOrderItemDataProvider orderItemDataProvider, bool netPrices) :
            this(product, quantity, totalItems, null, null, validFrom, isDepotTicket, false, null, catalog, setCustomerData, orderItemDataProvider, netPrices)
        { }

        public TicketOrderItem(TicketProduct ticketProduct, Quantity quantity, int totalItems, Category consumerCategory,
            ObjectAttributesCollection attributes, DateTime validFrom, bool isDepotTicket,
            bool issueOnSameTicket, AdditionalProductItem additionalProductItem, Catalog catalog, bool setCustomerData, IOrderItemDataProvider orderItemDataProvider, bool netPrices) :
            this(ticketProduct, quantity, totalItems, consumerCategory, null, attributes, validFrom, isDepotTicket,
            issueOnSameTicket, additionalProductItem, catalog, setCustomerData, orderItemDataProvider, netPrices)
        { }

        // production of ticket media-specific products
        // sets also customer data if customer data attributes are defined for the product

        #region TicketOrderItem()

        public TicketOrderItem(TicketProduct ticketProduct, Quantity quantity, int totalItems, Category consumerCategory,
            Category priceCategory, ObjectAttributesCollection attributes, DateTime validFrom, bool isDepotTicket,
            bool issueOnSameTicket, AdditionalProductItem additionalProductItem, Catalog catalog, bool setCustomerData, IOrderItemDataProvider orderItemDataProvider, bool netPrices) :
            base(ticketProduct, quantity, totalItems, consumerCategory, priceCategory, attributes, validFrom, isDepotTicket, additionalProductItem, catalog, orderItemDataProvider, netPrices)
        {
            if (ticketProduct == null)
            {
                throw new ArgumentNullException("ticketProduct");
            }

            _ticketProduct = ticketProduct;
            _validFrom = validFrom;
            _isDepotTicket = isDepotTicket;
            _issueOnSameTicket = issueOnSameTicket;

            // One ticket item per unit per total item, with Quantity.Number truncated to int:
            // totalItems 3 with quantity 2 gives 6 items, and quantity 2.5 also gives 6.
            int numberOfTicketItems = totalItems * (int)Quantity.Number;

            // create ticket items - set customer data if needed
            for (int j = 0; j < numberOfTicketItems; j++)
            {
                // Each item receives this line and the additional product item.
                TicketItem ticketItem = new TicketItem(this, additionalProductItem);

                if (ticketProduct != null && setCustomerData)
                {
                    // Passes the 1-based position and the total to the provider, e.g. item 2 of 6.
                    if (!SetCustomerData(ticketProduct, ticketItem, catalog, orderItemDataProvider, j + 1, numberOfTicketItems))
                    {
                        SetInvalid("customer data not set - Product='" + ticketProduct.Name + "'");
                        // Stops at the first failure; the failing item is not added, so the line
                        // ends with fewer items than numberOfTicketItems, and construction still
                        // continues below.
                        break;
                    }
                }

                _ticketItems.Add(ticketItem);
            }

            // Runs after the items are built and regardless of customer-data failures; it reads
            // Product and ConsumerCategory from the base.
            SetValueQuantityFromValidity(orderItemDataProvider, catalog);
            Type = OrderType.TicketProduction;
        }

        /// <summary>
        /// Acts only when Product is a TicketProduct whose ValidityCategory is a variable
        /// ValidityCategory; otherwise ValueQuantity keeps its current value.
        /// </summary>
        public void SetValueQuantityFromValidity(IOrderItemDataProvider orderItemDataProvider, Catalog catalog)
        {
            TicketProduct ticketProduct = Product as TicketProduct;
            if (ticketProduct != null)
            {
                ValidityCategory validity = ticketProduct.ValidityCategory as ValidityCategory;
                if (validity != null)
                {
                    try
                    {
                        if (validity.Variable)
                        {
                            Quantity valueQuantity = Quantity.Zero;
                            // A null provider throws here, and the outer catch handles it.
                            valueQuantity = orderItemDataProvider.CreateOrderItemValueQuantity(ticketProduct, ConsumerCategory, validity);
                            // Checks run in order, and only the first failing one is reported:
                            // zero, wrong unit, below the minimum, above the maximum. A Zero limit
                            // means no limit. For example, a minimum of 5 points and a provided 3
                            // points marks the line invalid with the minimum message.
                            if (valueQuantity == Quantity.Zero)
                            {
                                SetInvalid($"value quantity 'Zero' assigned for variable Validity='{validity.DisplayName}' Product='{ticketProduct.Name}'");
                            }
                            else if (valueQuantity.QuantityUnit != validity.ValueQuantity.QuantityUnit)
                            {
                                SetInvalid($"invalid quantity unit '{valueQuantity.QuantityUnit.UnitName}' assigned for variable Validity='{validity.DisplayName}' Product='{ticketProduct.Name}' - required quantity unit is '{validity.ValueQuantity.QuantityUnit.UnitName}'");
                            }
                            else if (validity.MinValueQuantity != Quantity.Zero && valueQuantity < validity.MinValueQuantity)
                            {
                                SetInvalid($"invalid minimum quantity value '{valueQuantity.ToString()}' assigned for variable Validity='{validity.DisplayName}' Product='{ticketProduct.Name}' - minimum value is '{validity.MinValueQuantity.ToString()}'");
                            }
                            else if (validity.MaxValueQuantity != Quantity.Zero && valueQuantity > validity.MaxValueQuantity)
                            {
                                SetInvalid($"invalid maximum quantity value '{valueQuantity.ToString()}' assigned for variable Validity='{validity.DisplayName}' Product='{ticketProduct.Name}' - maximum value is '{validity.MaxValueQuantity.ToString()}'");
                            }

                            // Stored even when a check above marked the line invalid.
                            ValueQuantity = valueQuantity;

                            try
                            {
                                // Mirroring into attributes is best effort: a failure here is only
                                // traced, leaving the line's validity and ValueQuantity as they
                                // are.
                                SetAttributesFromValueQuantity(valueQuantity, catalog);
                            }
                            catch
                            {
                                TorvoZo.Common.Trace.Trace.Write($"TicketOrderItem.SetValueQuantityFromValidity() - SetAttributesFromValueQuantity failed - ValueQuantity='{valueQuantity.ToString()}' Validity='{validity.DisplayName}' Product='{ticketProduct.Name}", System.Diagnostics.TraceLevel.Info, "Order", "OSS");
                            }
                        }
                    }
                    catch
                    {
                        // Any other exception, including one from the provider, marks the line
                        // invalid and resets ValueQuantity to Zero.
                        SetInvalid($"set quantity value for validity failed - Validity='{validity.DisplayName}' Product='{ticketProduct.Name}'");
                        ValueQuantity = Quantity.Zero;
                        TorvoZo.Common.Trace.Trace.Write("TicketOrderItem.SetValueQuantityFromValidity() - failed - Validity='" + validity.DisplayName + "' Product='" + ticketProduct.Name, System.Diagnostics.TraceLevel.Info, "Order", "OSS");
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the value quantity into an order-item attribute: points go into PUNKTE and
        /// value-purse points into WERT, while other units leave the attributes unchanged. An
        /// existing attribute is replaced by a modified copy; otherwise one is created from the
        /// first matching catalog attribute type, and nothing is added if none matches.
        /// </summary>
        private void SetAttributesFromValueQuantity(Quantity valueQuantity, Catalog catalog)
        {
            if (valueQuantity.QuantityUnit == QuantityUnit.PointQuantityUnit)
            {
                AttributeInstance attributeInstance = Attributes.GetAttributeByName("PUNKTE");
                if (attributeInstance != null)
                {
                    // Points are truncated to int, so 12.7 points are stored as 12.
                    AttributeInstance newAttributeInstance = attributeInstance.ModifyValue((int)valueQuantity.Number);
                    newAttributeInstance.IsVariable = true;
                    // The modified instance returned by ModifyValue replaces the old one rather
                    // than the old one being edited in place.
                    Attributes.Remove(attributeInstance);
                    Attributes.Add(newAttributeInstance);
                }
                else
                {
                    AttributeType<int> intAttributeType = null;
                    foreach (AttributeType at in catalog.AttributeTypes)
                    {
                        // Takes the first int attribute type tagged PosInt; a null catalog throws,
                        // and the caller's catch traces it.
                        if (at is AttributeType<int> && at.Tag == "PosInt")
                        {
                            intAttributeType = at as AttributeType<int>;
                            break;
                        }
                    }
                    if (intAttributeType != null)
                    {
                        AttributeInstance newAttributeInstance = intAttributeType.CreateAttribute((int)valueQuantity.Number);
                        // Both Key and Name are set; the lookup above searches by name.
                        newAttributeInstance.Key = "PUNKTE";
                        newAttributeInstance.Name = "PUNKTE";
                        newAttributeInstance.IsVariable = true;
                        Attributes.Add(newAttributeInstance);
                    }
                }
            }
            else if(valueQuantity.QuantityUnit == QuantityUnit.ValuePursePointQuantityUnit)
            {
                AttributeInstance attributeInstance = Attributes.GetAttributeByName("WERT");
                if (attributeInstance != null)
                {
                    // The "WERT" attribute keeps the full decimal amount, as the new-attribute
                    // path below does.
                    AttributeInstance newAttributeInstance = attributeInstance.ModifyValue(valueQuantity.Number);
                    newAttributeInstance.IsVariable = true;
                    Attributes.Remove(attributeInstance);
                    Attributes.Add(newAttributeInstance);
                }
                else
                {
                    AttributeType<decimal> decimalAttributeType = null;
                    foreach (AttributeType at in catalog.AttributeTypes)
                    {
                        // Same search as for points, for the first decimal attribute type tagged
                        // PosDecimal.
                        if (at is AttributeType<decimal> && at.Tag == "PosDecimal")
                        {
                            decimalAttributeType = at as AttributeType<decimal>;
                            break;
                        }
                    }
                    if (decimalAttributeType != null)
                    {
                        AttributeInstance newAttributeInstance = decimalAttributeType.CreateAttribute(valueQuantity.Number);
                        newAttributeInstance.Key = "WERT";
                        newAttributeInstance.Name = "WERT";
                        newAttributeInstance.IsVariable = true;
                        Attributes.Add(newAttributeInstance);
                    }
                }
            }
        }

        #endregion // TicketOrderItem()

        /// <summary>
        /// Property form of GetTicketItems.
        /// </summary>
        public IEnumerable<TicketItem> TicketItems2
        {
            get
            {
                return GetTicketItems();
            }
        }

        public List<TicketItem> GetTicketItems()
        {
            // OfType drops entries that are not TicketItem, and ToList copies the rest into a new
            // list, so changing the list does not change the line.
            return _ticketItems.OfType<TicketItem>().ToList();
        }

        /// <summary>
        /// Replaces the collection with a new one rather than clearing it, and reparents each item
        /// to this line; the items themselves are not copied.
        /// </summary>
        public void SetTicketItems(List<TicketItem> newTicketItems)
        {
            _ticketItems = new TicketItemCollection();

            foreach (TicketItem ti in newTicketItems)
            {
                ti.SetParentTicketOrderItem(this);

                _ticketItems.Add(ti);
            }
        }

        /// <summary>
        /// Same as the list overload, except that entries which are not TicketItem are dropped.
        /// </summary>
        public void SetTicketItems(TicketItemCollection newTicketItems)
        {
            _ticketItems = new TicketItemCollection();

            foreach (TicketItem ti in newTicketItems.OfType<TicketItem>())
            {
                ti.SetParentTicketOrderItem(this);

                _ticketItems.Add(ti);
            }
        }

        /// <summary>
        /// Discards all items and builds totalItems × Quantity.Number new ones, as the main
        /// constructor does; returns false on the first customer-data failure.
        /// </summary>
        public bool RebuildTicketItems(int totalItems, Catalog catalog, IOrderItemDataProvider orderItemDataProvider)
        {
            // Calls SetValid before rebuilding; a customer-data failure below calls SetInvalid
            // again.
            SetValid();

            int numberOfTicketItems = totalItems * (int)Quantity.Number;

            _ticketItems.Clear();

            TicketProduct ticketProduct = Product as TicketProduct;

            for (int j = 0; j < numberOfTicketItems; j++)
            {
                TicketItem ticketItem = new TicketItem(this, AdditionalProductItem);

                // Customer data is fetched only when RebuildTicketItemsOnQuantityChange is false;
                // otherwise the items are created without it.
                if (ticketProduct != null && !RebuildTicketItemsOnQuantityChange)
                {
                    if (!SetCustomerData(ticketProduct, ticketItem, catalog, orderItemDataProvider, j + 1, numberOfTicketItems))
                    {
                        // Marks the line invalid and returns on the first failure, leaving only
                        // the items built before it.
                        SetInvalid("customer data not set - Product='" + ticketProduct.Name + "'");
                        return false;
                    }
                }

                _ticketItems.Add(ticketItem);
            }

            return true;
        }

        /// <summary>
        /// Fills one item's contact ID or photo attribute from the provider, as
        /// GetContactDataRequired dictates. Returns false when the product is null, when a required
        /// contact comes back empty (unless suppressed), or when a mandatory photo is missing. A
        /// null provider does nothing and returns true.
        /// </summary>
        private bool SetCustomerData(TicketProduct ticketProduct, TicketItem ticketItem, Catalog catalog, IOrderItemDataProvider orderItemDataProvider, int sequenceNumber, int totalNumber)
        {
            if (ticketProduct == null)
            {
                return false;
            }

            bool contactRequired;
            bool contactOptional;
            PhotoRequiredType photoRequired;
            AttributeType imageAttributeType;

            DateTime validFrom;
            // Items without a parent pass the current time to the provider as the validity start.
            if (ticketItem.ParentTicketOrderItem != null)
            {
                validFrom = ticketItem.ParentTicketOrderItem.ValidFrom;
            }
            else
            {
                validFrom = DateTime.Now;
            }

            GetContactDataRequired(ticketProduct, catalog, ConsumerCategory, PriceCategory, out contactRequired, out contactOptional, out photoRequired, out imageAttributeType);

            // E-tickets always need a contact, whatever the product says.
            if (ticketItem.ParentTicketOrderItem.ETicket)
            {
                contactRequired = true;
            }

            // get customer data
            if (orderItemDataProvider != null)
            {
                // A required contact takes precedence over the optional and photo branches, even
                // when contactOptional is also true.
                if (contactRequired)
                {
                    ticketItem.ContactId = orderItemDataProvider.CreateOrderItemContactId(ticketProduct, ticketItem, ConsumerCategory, photoRequired, validFrom, sequenceNumber, totalNumber);
                    // With the static suppression switch on, an empty contact ID is accepted.
                    if (!SuppressOrderItemContactRequiredCheck)
                    {
                        if (ticketItem.ContactId == Guid.Empty)
                        {
                            SetInvalid("no customer was set - Product='" + ticketProduct.Name + "'");
                            return false;
                        }
                    }
                }
                else if (contactOptional)
                {
                    // Optional contact: the ID is stored as returned, whether empty or not.
                    ticketItem.ContactId = orderItemDataProvider.CreateOrderItemContactId(ticketProduct, ticketItem, ConsumerCategory, photoRequired, validFrom, sequenceNumber, totalNumber);
                }
                else if (photoRequired != PhotoRequiredType.No)
                {
                    // Writes the resolved photo requirement back onto the product object passed
                    // in, so later reads of its PhotoRequired see the new value.
                    if (ticketProduct.PhotoRequired != photoRequired)
                    {
                        ticketProduct.PhotoRequired = photoRequired;
                    }

                    Photo photo = orderItemDataProvider.CreateOrderItemContactPhoto(ticketProduct, ConsumerCategory, sequenceNumber,totalNumber);
                    // A missing photo fails the item only when the photo is mandatory; with
                    // Optional, the item just gets no image attribute.
                    if (photo == null || photo.Image == null)
                    {
                        if (photoRequired == PhotoRequiredType.Mandatory)
                        {
                            return false;
                        }
                    }
                    // The image attribute is added only when the catalog offers a PermissionImage
                    // attribute type.
                    if (imageAttributeType != null && photo != null && photo.Image != null)
                    {
                        AttributeInstance imageAttribute = imageAttributeType.CreateAttribute(photo);
                        imageAttribute.Key = "ImageAttributeValue";
                        imageAttribute.Name = "ImageAttributeValue";
                        ticketItem.Attributes.Add(imageAttribute);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves what contact and photo data a product needs for the given categories in three
        /// steps. First, the product flags are refined by the product's attributes. Next, photo
        /// needs turn into contact needs when the catalog has no PermissionImage attribute type.
        /// Last, the static force switches apply, and they can only raise requirements.
        /// </summary>
        public static void GetContactDataRequired(TicketProduct ticketProduct, Catalog catalog, Category consumerCateogry, Category priceCategory, out bool contactRequired, out bool contactOptional, out PhotoRequiredType photoRequired, out AttributeType imageAttributeType)
        {

            #region ContactRequired and PhotoRequired

            contactRequired = ticketProduct.ContactRequired;
            contactOptional = false;
            photoRequired = ticketProduct.PhotoRequired;

            // Attributes are scanned only when the product does not already require both a contact
            // and some photo; a ContactRequired attribute can only switch the requirement on.
            if (!contactRequired || photoRequired == PhotoRequiredType.No)
            {
                foreach (AttributeInstance attributeInstance in ticketProduct.GetAttributes(consumerCateogry, priceCategory, false))
                {
                    if (attributeInstance.Name == "ContactRequired")
                    {
                        if (attributeInstance.Value is bool && (bool)attributeInstance.Value)
                        {
                            contactRequired = true;
                        }
                    }
                    else if (attributeInstance.Name == "PhotoRequired")
                    {
                        // Text values map as follows: Yes, Mandatory or mandatory give Mandatory;
                        // Optional or optional give Optional; any other text gives No, which can
                        // lower the product's own setting. Non-string values are ignored.
                        string attributeValue = attributeInstance.Value as string;
                        if (attributeValue != null)
                        {
                            if (attributeValue == "Yes" || attributeValue == "Mandatory" || attributeValue == "mandatory")
                            {
                                photoRequired = PhotoRequiredType.Mandatory;
                            }
                            else if (attributeValue == "Optional" || attributeValue == "optional")
                            {
                                photoRequired = PhotoRequiredType.Optional;
                            }
                            else
                            {
                                photoRequired = PhotoRequiredType.No;
                            }
                        }
                    }
                }
            }

            #endregion

            #region Extended properties "PhotoRequired" and "ImageAttribute"

            imageAttributeType = null;

            if (catalog != null)
            {
                foreach (AttributeType attributeType in catalog.AttributeTypes)
                {
                    // The first attribute type tagged PermissionImage wins; a null catalog leaves
                    // the result null.
                    if (attributeType.Tag == "PermissionImage")
                    {
                        imageAttributeType = attributeType;
                        break;
                    }
                }
            }

            // With no image attribute type, Mandatory makes a contact required and Optional makes
            // it optional. For example, a product with no contact required and a PhotoRequired
            // attribute of 'optional', in a catalog with no PermissionImage type, yields
            // contactOptional true.
            if (imageAttributeType == null)
            {
                if (photoRequired == PhotoRequiredType.Mandatory)
                {
                    contactRequired = true;
                }
                else if (photoRequired == PhotoRequiredType.Optional)
                {
                    contactOptional = true;
                }
            }

            #endregion // Extended properties

            #region Force settings

            if (ForceContactAssignment)
            {
                contactRequired = true;
            }

            if (ForcePhotoAssignment)
            {
                if (imageAttributeType != null)
                {
                    photoRequired = PhotoRequiredType.Mandatory;
                }
                else
                {
                    contactRequired = true;
                }
            }

            #endregion // Force settings
        }

        // convenience constructor for quantity of one
        public TicketOrderItem(TicketProduct product, DateTime validFrom, bool isDepotTicket, Catalog catalog, IOrderItemDataProvider orderItemDataProvider) :
            this(product, new Quantity(1, QuantityUnit.ItemQuantityUnit), 1, validFrom, isDepotTicket, catalog, true, orderItemDataProvider, false)
        { }

        // convenience constructor for quantity of one
        [Obsolete("do not use any more!")]
        public TicketOrderItem(TicketProduct product, DateTime validFrom, bool isDepotTicket, Catalog catalog, bool setCustomerData, IOrderItemDataProvider orderItemDataProvider, bool netPrices) :
            this(product, new Quantity(1, QuantityUnit.ItemQuantityUnit), 1, validFrom, isDepotTicket, catalog, setCustomerData, orderItemDataProvider, netPrices)
        { }

        // convenience constructor for multiple products
        [Obsolete("do not use any more!")]
        public TicketOrderItem(TicketProduct product, int totalItems, DateTime validFrom, bool isDepotTicket, Catalog catalog, bool setCustomerData, IOrderItemDataProvider orderItemDataProvider, bool netPrices) :
            this(product, new Quantity(1, QuantityUnit.ItemQuantityUnit), totalItems, validFrom, isDepotTicket, catalog, setCustomerData, orderItemDataProvider, netPrices)
        { }

        // for datagrid, cloning and report serialization usage
        public TicketOrderItem(Guid id, Guid productId, string productName, Product product, Quantity quantity, Price unitPrice, decimal discount, bool canceled,
            SalesStatus salesStatus, string description, Category consumerCategory, Guid consumerCategoryId, Category priceCategory, Guid priceCategoryId,
            ObjectAttributesCollection attributes, Guid contactId, Guid canceledOrderItemId, TicketMediaType ticketMediaType, DateTime validFrom,
            bool isDepotTicket, TicketItemCollection ticketItems, OrderItemCollection orderItems, bool isAdditionalProductOnly, Category productCategory, Guid productCatetoryId, bool netPrices) :
            base(id, productId, productName, product, quantity, unitPrice, discount, canceled,
            salesStatus, description, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId,
            attributes, contactId, canceledOrderItemId, orderItems, isAdditionalProductOnly, productCategory, productCatetoryId, netPrices)
        {
            // Null when product is not a TicketProduct; IssueOnSameTicket, ETicket, PermissionType
            // and ValueQuantity keep their defaults in this constructor.
            _ticketProduct = product as TicketProduct;
            _ticketMediaType = ticketMediaType;
            _validFrom = validFrom;
            _isDepotTicket = isDepotTicket;
            Type = OrderType.TicketProduction;

            // set ticket items
            SetTicketItems(ticketItems);
        }

        // for cloning and report serialization usage
        public TicketOrderItem(Guid id, Guid productId, string productName, Product product, Quantity quantity, Price unitPrice, decimal discount, bool canceled,
            SalesStatus salesStatus, string description, Category consumerCategory, Guid consumerCategoryId, Category priceCategory, Guid priceCategoryId,
            ObjectAttributesCollection attributes, Guid contactId, Guid canceledOrderItemId, TicketMediaType ticketMediaType, DateTime validFrom,
            bool isDepotTicket, TicketItemCollection ticketItems, OrderItemCollection orderItems, AdditionalProductItem additionalProductItem, bool isAdditionalProductOnly, Category productCategory, Guid productCategoryId, bool netPrices) :
            this(id, productId, productName, product, quantity, unitPrice, discount, canceled,
            salesStatus, description, consumerCategory, consumerCategoryId, priceCategory, priceCategoryId,
            attributes, contactId, canceledOrderItemId, ticketMediaType, validFrom,
            isDepotTicket, ticketItems, orderItems, isAdditionalProductOnly, productCategory, productCategoryId, netPrices)
        {
            // Set after the chained constructor has run, directly on the base field.
            _additionalProductItem = additionalProductItem;
        }

        /// <summary>
        /// Copy constructor used by Clone: the settings are copied, and each TicketItem is cloned
        /// and attached to the new line, so original and copy share no items.
        /// </summary>
        public TicketOrderItem(TicketOrderItem ticketOrderItem) :
            base(ticketOrderItem)
        {
            if (ticketOrderItem == null)
            {
                throw new ArgumentNullException("ticketOrderItem");
            }
            _ticketProduct = ticketOrderItem.TicketProduct;
            _ticketMediaType = ticketOrderItem.TicketMediaType;
            ETicket = ticketOrderItem.ETicket;
            _validFrom = ticketOrderItem.ValidFrom;
            _isDepotTicket = ticketOrderItem.IsDepotTicket;
            _permissionType = ticketOrderItem.PermissionType;
            _valueQuantity = ticketOrderItem.ValueQuantity;
            _issueOnSameTicket = ticketOrderItem.IssueOnSameTicket;

            // TicketItems
            _ticketItems = new TicketItemCollection();

            // GetTicketItems skips entries that are not TicketItem, so those are not carried into
            // the copy.
            foreach (TicketItem ti in ticketOrderItem.GetTicketItems())
            {
                TicketItem newTicketItem = ti.Clone();
                newTicketItem.SetParentTicketOrderItem(this);

                _ticketItems.Add(newTicketItem);
            }
        }

        /// <summary>
        /// Not copied by the copy constructor, so a clone starts with null.
        /// </summary>
        public Price? CalculatedRefundPrice { get; set; }

        public override OrderItem Clone()
        {
            return new TicketOrderItem(this);
        }

        public Quantity? CalculatedDuration
        {
            get
            {
                // Reads the CalculatedDuration attribute as text and parses it as whole minutes,
                // e.g. '90' gives 90 minutes. A missing, non-string or empty value gives null, and
                // non-numeric text makes int.Parse throw.
                string duration = GetAttributeValueFromKey(__calculatedDuration) as string;
                if (!string.IsNullOrEmpty(duration))
                {
                    return new Quantity(Convert.ToDecimal(int.Parse(duration)), QuantityUnit.MinuteQuantityUnit);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the value of the attribute with the given key, or null when there are no
        /// attributes or no match; a null key throws.
        /// </summary>
        private object GetAttributeValueFromKey(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            object value = null;
            if (Attributes != null)
            {
                AttributeInstance attributeInstance = Attributes.GetAttributeByKey(key);
                if (attributeInstance != null)
                {
                    value = attributeInstance.Value;
                }
            }
            return value;
        }

        /// <summary>
        /// Adjusts the item count to totalItems without touching the surviving items. Surplus items
        /// are removed from the end and reported in itemsDeleted; missing ones are appended and
        /// reported in itemsAdded. Unlike RebuildTicketItems, totalItems is the item count itself
        /// and is not multiplied by Quantity, so 5 items and totalItems 3 removes the last two.
        /// </summary>
        public bool RebuildTicketItems2(int totalItems, Catalog catalog, IOrderItemDataProvider orderItemDataProvider, bool setCustomerData, List<TicketItem> itemsAdded, List<TicketItem> itemsDeleted)
        {
            bool validResult = true;

            if (totalItems < _ticketItems.Count)
            {
                for (int j = _ticketItems.Count; j > totalItems; j--)
                {
                    TicketItem ticketItem = (TicketItem)_ticketItems.Last();

                    _ticketItems.Remove(ticketItem);
                    itemsDeleted.Add(ticketItem);
                }
            }
            else if (totalItems > _ticketItems.Count)
            {
                for (int j = _ticketItems.Count; j < totalItems; j++)
                {
                    TicketItem ticketItem = new TicketItem(this, AdditionalProductItem);

                    if (TicketProduct != null && setCustomerData)
                    {
                        // Positions continue from the existing count: growing from 2 to 4 passes 3
                        // of 4, then 4 of 4.
                        if (!SetCustomerData(TicketProduct, ticketItem, catalog, orderItemDataProvider, j + 1, totalItems))
                        {
                            SetInvalid("customer data not set - Product='" + TicketProduct.Name + "'");
                            // A failure does not stop the loop; the item is still added and
                            // reported, and the method returns false at the end.
                            validResult = false;
                        }
                    }

                    _ticketItems.Add(ticketItem);
                    itemsAdded.Add(ticketItem);
                }
            }

            return validResult;
        }

        /// <summary>
        /// Attribute key read by CalculatedDuration.
        /// </summary>
        private const string __calculatedDuration = "CalculatedDuration";
    }
}
