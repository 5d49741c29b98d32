/*
 * An order item for a package that owns a list of child order items, one per package item, and
 * folds their validity, well-definedness, prices and ticket items into its own. The main package
 * constructor builds the children with Order.CreateOrderItem. When a package item has a real
 * min/max range, it asks the data provider for that child's quantity. It marks the package invalid
 * when a variable package's child quantities add up to less than its minimum. Every child is
 * attached through AddPackageOrderItem, which sets the child's back link and event subscription.
 * Clone goes through the copy constructor, which adds a clone of each child rather than the child
 * itself.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
    /// <summary>
    /// Represents a package with package items which are <see cref="OrderItem"/> here!
    /// </summary>
    [Serializable]
    public class PackageOrderItem : OrderItem
    {
        #region Private Fields
        /// <summary>
        /// Child items of this package. Entries should arrive through AddPackageOrderItem, so that
        /// each one points back to this package and reports quantity changes to it.
        /// </summary>
        private OrderItemCollection _packageOrderItems = new OrderItemCollection();
        #endregion Private Fields

        /// <summary>
        /// The children are exposed only as an enumeration, with no add operation, so new children
        /// have to go through AddPackageOrderItem to get the back link and the QuantityChanged
        /// subscription.
        /// </summary>
        public IEnumerable<OrderItem> PackageOrderItems
        {
            get { return _packageOrderItems; }
        }

        #region Valid
        /// <summary>
        /// True only when the package item itself and every child are valid. The loop stops at the
        /// first invalid child. With no children the result equals base.Valid.
        /// </summary>
        public override bool Valid
        {
            get
            {
                if (!base.Valid)
                {
                    return false;
                }

                foreach (var item in PackageOrderItems)
                {
                    if (!item.Valid)
                    {
                        return false;
                    }
                }

                return true;
            }
        }
        #endregion Valid
        #region Ctor
        /// <summary>
        /// Defines an instance of <see cref="TorvoZo.Oss.Orders.PackageOrderItem"/> class.
        /// This new instance does not have QUANTITY defined BUT ITS PACKAGEITEMS DO!!!
        /// </summary>
        /// <param name="package">A parameter of type TorvoZo.Oss.Inventory.Package.</param>
        /// <param name="totalItems">A parameter of type int.</param>
        public PackageOrderItem(Package package
            , int totalItems
            , DateTime validFrom
            , bool isDepotTicket
            , Catalog catalog
            , IOrderItemDataProvider orderItemDataProvider
            , bool netPrices)
            : this(package, new Quantity(1, QuantityUnit.ItemQuantityUnit), totalItems, validFrom, isDepotTicket, catalog, orderItemDataProvider, netPrices)
        {
        }
        /// <summary>
        /// Convenience form for a single package: it uses a quantity of one item, totalItems of 1
        /// and gross prices (netPrices false).
        /// </summary>
        public PackageOrderItem(Package package
            , DateTime validFrom
            , bool isDepotTicket
            , Catalog catalog
            , IOrderItemDataProvider orderItemDataProvider)
            : this(package, new Quantity(1, QuantityUnit.ItemQuantityUnit), 1, validFrom, isDepotTicket, catalog, orderItemDataProvider, false)
        {
        }

        /// <summary>
        /// Rebuilds a package item from stored values. All scalar data goes to the base, and each
        /// given child is then attached through AddPackageOrderItem. A null packageOrderItems
        /// leaves the package with no children.
        /// </summary>
        public PackageOrderItem(Guid id
            , Guid productId
            , string productName
            , Product product
            , Quantity quantity
            , Price unitPrice
            , decimal discount
            , bool canceled
            , SalesStatus salesStatus
            , string description
            , Category consumerCategory
            , Guid consumerCategoryId
            , Category priceCategory
            , Guid priceCategoryId
            , ObjectAttributesCollection attributes
            , Guid contactId
            , Guid canceledOrderItemId
            , OrderItemCollection orderItems
            , OrderItemCollection packageOrderItems
            , bool isAdditionalProductOnly
            , Category productCategory
            , Guid productCategoryId
            , bool netPrices)
            : base(id
                , productId
                , productName
                , product
                , quantity
                , unitPrice
                , discount
                , canceled
                , salesStatus
                , description
                , consumerCategory
                , consumerCategoryId
                , priceCategory
                , priceCategoryId
                , attributes
                , contactId
                , canceledOrderItemId
                , orderItems
                , isAdditionalProductOnly
                , productCategory
                , productCategoryId
                , netPrices)
        {
            // A null child collection is allowed and simply means an empty package.
            if (packageOrderItems != null)
            {
                foreach (OrderItem packageOrderItem in packageOrderItems)
                {
                    AddPackageOrderItem(packageOrderItem);
                }
            }
        }

        /// <summary>
        /// Same as the rebuild constructor above, but also restores the additional product item,
        /// which the chained constructor does not take.
        /// </summary>
        public PackageOrderItem(Guid id
            , Guid productId
            , string productName
            , Product product
            , Quantity quantity
            , Price unitPrice
            , decimal discount
            , bool canceled
            , SalesStatus salesStatus
            , string description
            , Category consumerCategory
            , Guid consumerCategoryId
            , Category priceCategory
            , Guid priceCategoryId
            , ObjectAttributesCollection attributes
            , Guid contactId
            , Guid canceledOrderItemId
            , OrderItemCollection orderItems
            , OrderItemCollection packageOrderItems
            , AdditionalProductItem additionalProductItem
            , bool isAdditionalProductOnly
            , Category productCategory
            , Guid productCategoryId
            , bool netPrices)
            : this(
            id
            , productId
            , productName
            , product
            , quantity
            , unitPrice
            , discount
            , canceled
            , salesStatus
            , description
            , consumerCategory
            , consumerCategoryId
            , priceCategory
            , priceCategoryId
            , attributes
            , contactId
            , canceledOrderItemId
            , orderItems
            , packageOrderItems
            , isAdditionalProductOnly
            , productCategory
            , productCategoryId
            , netPrices)
        {
            // Assigned after the whole constructor chain has run, so it replaces whatever value
            // the base left in this inherited field.
            _additionalProductItem = additionalProductItem;
        }

        /// <summary>
        /// Defines an instance of <see cref="TorvoZo.Oss.Orders.PackageOrderItem"/> class.
        /// </summary>
        /// <param name="packageOrderItem">A parameter of type <see cref="TorvoZo.Oss.Orders.PackageOrderItem"/>.</param>
        public PackageOrderItem(PackageOrderItem packageOrderItem) : base(packageOrderItem)
        {
            // A null source throws ArgumentNullException.
            if (packageOrderItem == null)
            {
                throw new ArgumentNullException(nameof(packageOrderItem));
            }
            if (packageOrderItem.PackageOrderItems != null)
            {
                foreach (var _packageOrderItem in packageOrderItem.PackageOrderItems)
                {
                    // Each child is cloned before being added, so the copy and the source share no
                    // child instances. Each clone gets its back link and event subscription
                    // pointing to the new package.
                    AddPackageOrderItem(_packageOrderItem.Clone());
                }
            }
        }

        /// <summary>
        /// Defines an instance of <see cref="TorvoZo.Oss.Orders.PackageOrderItem"/> class.
        /// </summary>
        public PackageOrderItem(Package package
            , Quantity quantity
            , int totalItems
            , DateTime validFrom
            , bool isDepotTicket
            , Catalog catalog
            , IOrderItemDataProvider orderItemDataProvider
            , bool netPrices)
            : this(package, quantity, totalItems, null, null, validFrom, isDepotTicket, null, catalog, true, orderItemDataProvider, netPrices)
        {
        }

        /// <summary>
        /// Defines an instance of <see cref="TorvoZo.Oss.Orders.PackageOrderItem"/> class.
        /// </summary>
        public PackageOrderItem(Package package
            , Quantity quantity
            , int totalItems
            , Category consumerCategory
            , ObjectAttributesCollection attributes
            , DateTime validFrom
            , bool isDepotTicket
            , AdditionalProductItem additionalProductItem
            , Catalog catalog
            , bool setCustomerData
            , IOrderItemDataProvider orderItemDataProvider
            , bool netPrices)
            : this(package, quantity, totalItems, consumerCategory, null, attributes, validFrom, isDepotTicket, additionalProductItem, catalog, setCustomerData, orderItemDataProvider, netPrices)
        {
        }

        /// <summary>
        /// Defines an instance of <see cref="TorvoZo.Oss.Orders.PackageOrderItem"/> class.
        /// </summary>
        public PackageOrderItem(Package package
            , Quantity quantity
            , int totalItems
            , Category consumerCategory
            , Category priceCategory
            , ObjectAttributesCollection attributes
            , DateTime validFrom
            , bool isDepotTicket
            , AdditionalProductItem additionalProductItem
            , Catalog catalog
            , bool setCustomerData
            , IOrderItemDataProvider orderItemDataProvider
            , bool netPrices)
            : base((Product)package
                , quantity
                , totalItems
                , consumerCategory
                , priceCategory
                , attributes
                , validFrom
                , isDepotTicket
                /* additionalProductItem - not used in package order item (currently) */
                , null
                , catalog
                , orderItemDataProvider
                , netPrices)
        {
            // This value is passed to every child as its totalItems. It is the package count times
            // the package quantity, with the quantity cast to int. For example, totalItems 3 and a
            // quantity of 2 give 6. A quantity of 2.5 is truncated to 2, so the result is still 6,
            // not 7.5.
            var totalQuantity = totalItems * (int)base.Quantity.Number;

            // Produces at most one child per package item. Items whose final quantity is not
            // positive are skipped below.
            foreach (var _packageItem in package.PackageItems)
            {
                // Starts from the quantity configured on the package item. Only the provider can
                // replace it.
                var quantityToUse = _packageItem.Quantity;
                if (orderItemDataProvider != null)
                {
                    var productToGetPackageItemQuantityFor = _packageItem.Product;
                    // The provider is asked only when a range exists (min or max is non-zero) and
                    // that range is not a single value. For example, min 0 and max 0 keeps the
                    // configured quantity, min 2 and max 2 keeps it too, and min 1 and max 4 lets
                    // the provider choose. Without a provider the configured quantity always
                    // stays.
                    if (_packageItem.MinQuantity != Quantity.Zero || _packageItem.MaxQuantity != Quantity.Zero)
                    {
                        if (_packageItem.MinQuantity != _packageItem.MaxQuantity)
                        {
                            quantityToUse = orderItemDataProvider.GetPackageItemQuantity(
                                productToGetPackageItemQuantityFor,
                                _packageItem.ConsumerCategory,
                                package,
                                _packageItem.Quantity,
                                _packageItem.MinQuantity,
                                _packageItem.MaxQuantity);
                        }
                    }
                }

                // A package item whose quantity ends up zero or negative creates no child. An
                // optional item that the provider sets to 0 is therefore left out of the package.
                if (quantityToUse.Number > 0m)
                {
                    // Uses the NetPrices property of this item, which the base constructor has
                    // already had the chance to set, rather than the netPrices parameter.
                    var packageOrderItem = Order.CreateOrderItem(
                      _packageItem.Product,
                      quantityToUse,
                      totalQuantity,
                      _packageItem.ConsumerCategory,
                      _packageItem.Attributes,
                      validFrom,
                      isDepotTicket,
                      catalog,
                      setCustomerData,
                      orderItemDataProvider,
                      NetPrices);

                    // Attaching through AddPackageOrderItem sets the child's PackageOrderItem link
                    // and subscribes to its QuantityChanged event.
                    AddPackageOrderItem(packageOrderItem);
                }
            }

            // The minimum-quantity check runs only when a provider was given and the package is a
            // variable package.
            if (orderItemDataProvider != null)
            {
                if (package.IsVariablePackage)
                {
                    // The sum starts at zero in the unit of the package quantity. For example,
                    // children with quantities 2 and 1 against a MinItemQuantity of 4 give 3,
                    // which is less than 4, so the item is marked invalid.
                    var totalQuantityTemp = new Quantity(0m, quantity.QuantityUnit);
                    //=> sum up package item quantities for consistency checks, summed up quantities of all our conrete order items:
                    foreach (var packageOrderItem in PackageOrderItems)
                    {
                        totalQuantityTemp += packageOrderItem.Quantity;
                    }
                    if (totalQuantityTemp < package.MinItemQuantity)
                    {
                        // The consumer category and price category text is added only when the
                        // package has that category; otherwise the message names just the package.
                        var consumerCatDescription = ((Product)package).HasConsumerCategory ?
                          $" ConsumerCategory = '{((Product)package).ConsumerCategory.DisplayName}'" : string.Empty;
                        var priceCatDescription = ((Product)package).HasPriceCategory ?
                          $" PriceCategory = '{((Product)package).PriceCategory.DisplayName}'" : string.Empty;
                        SetInvalid($"total quantity is less than package min item quantity Package='{((Product)package).Name}'{consumerCatDescription}{priceCatDescription}");
                    }
                }
            }
        }
        #endregion Ctor

        #region Public Methods
        #region AddPackageOrderItem
        /// <summary>
        /// This method adds a <see cref="TorvoZo.Oss.Orders.OrderItem"/> to the underlying
        /// <see cref="TorvoZo.Oss.Orders.PackageOrderItem._packageOrderItems"/>.
        /// </summary>
        /// <param name="orderItem">A parameter of type <see cref="TorvoZo.Oss.Orders.OrderItem"/>.</param>
        public void AddPackageOrderItem(OrderItem orderItem)
        {
            // Throws before changing any state, so a null argument leaves the package untouched.
            if (orderItem == null)
            {
                throw new ArgumentNullException(nameof(orderItem));
            }
            orderItem.PackageOrderItem = this;
            // The same item added twice is stored twice and subscribed twice, because += and Add
            // do not check for duplicates.
            orderItem.QuantityChanged += OrderItem_QuantityChanged;
            _packageOrderItems.Add(orderItem);
        }
        #endregion AddPackageOrderItem
        #region IsWellDefined
        /// <summary>
        /// Checks the base first and then each child in turn. The reason of the first failing check
        /// is returned. When everything passes, reason holds whatever the last call wrote.
        /// </summary>
        public override bool IsWellDefined(out string reason)
        {
            if (!base.IsWellDefined(out reason))
            {
                return false;
            }

            foreach (var item in PackageOrderItems)
            {
                if (!item.IsWellDefined(out reason))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion IsWellDefined
        #region CalculatePrice
        public override OrderItemPrice CalculatePrice(
            DateTime dateTime,
            Quantity parentQuantity,
            Guid parentProductId,
            Guid packageProductId,
            CountryCode? countryCode,
            IOrderItemPriceCalculator orderItemPriceCalculator,
            ref Exception noValidPriceFoundException,
            bool handleNoValidPriceFoundAsOutputValue)
        {
            // The package quantity scaled by the caller's parent quantity. It is passed to each
            // child as that child's parent quantity. For example, a parent quantity of 2 and a
            // package quantity of 3 hand 6 to every child.
            var quantity = parentQuantity * Quantity;

            // Prices the package product itself, using the caller's parent context, before any
            // child is priced.
            var packagePrice = base.CalculatePrice(dateTime, parentQuantity, parentProductId, packageProductId, countryCode, orderItemPriceCalculator, ref noValidPriceFoundException, handleNoValidPriceFoundAsOutputValue);
            // In output mode, a missing price is reported through the ref exception and the whole
            // package is priced as zero. If the caller already passes in a non-null exception,
            // this returns zero right after the base call.
            if (handleNoValidPriceFoundAsOutputValue && noValidPriceFoundException != null)
            {
                return new OrderItemPrice(Price.Zero);
            }

            var packageItemsPrice = new OrderItemPrice(Price.Zero);

            //=> dummy price: actual prices are computed in conrete package items...
            var dummyPackageItemsPrice = new OrderItemPrice(Price.Zero);

            foreach (var packageOrderItem in PackageOrderItems)
            {
                // Children receive Guid.Empty as their parent product id and this package's
                // ProductId as the package product id. The same ref exception is shared across all
                // of them.
                packageItemsPrice += packageOrderItem.CalculatePrice(
                    dateTime,
                    quantity,
                    Guid.Empty,
                    ProductId,
                    countryCode,
                    orderItemPriceCalculator,
                    ref noValidPriceFoundException,
                    handleNoValidPriceFoundAsOutputValue);

                // Stops at the first child without a valid price. On this early return, and on the
                // one above, OrderItemPrice is not updated.
                if (handleNoValidPriceFoundAsOutputValue && noValidPriceFoundException != null)
                {
                    return new OrderItemPrice(Price.Zero);
                }
            }

            // The summed children's line price is reset to zero, so the package's line price comes
            // only from the base price. The children's other price parts are still added.
            packageItemsPrice.LinePrice = Price.Zero;
            packagePrice = packagePrice + packageItemsPrice + dummyPackageItemsPrice;
            // Caches the combined price on the item before returning it.
            OrderItemPrice = packagePrice;
            return packagePrice;
        }
        #endregion /CalculatePrice

        #region BuildUpTotalTicketItems
        /// <summary>
        /// The base's ticket items come first. Each child's items are then appended to the same two
        /// collections. Because the call is virtual, a child that is itself a package adds its own
        /// children's items too.
        /// </summary>
        public override void BuildUpTotalTicketItems(out TicketItemCollection ticketItems, out TicketItemCollection additionalTicketItems)
        {
            base.BuildUpTotalTicketItems(out ticketItems, out additionalTicketItems);

            foreach (var packageOrderItem in PackageOrderItems)
            {
                TicketItemCollection packageTicketItems;
                TicketItemCollection packageAdditionalTicketItems;
                packageOrderItem.BuildUpTotalTicketItems(out packageTicketItems, out packageAdditionalTicketItems);
                ticketItems.AddRange(packageTicketItems);
                additionalTicketItems.AddRange(packageAdditionalTicketItems);
            }
        }
        #endregion /BuildUpTotalTicketItems
        #region Clone
        /// <summary>
        /// Returns a copy made by the copy constructor, so the clone's children are clones as well.
        /// </summary>
        public override OrderItem Clone()
        {
            return new PackageOrderItem(this);
        }
        #endregion Clone
        #endregion Public Methods
    }
}
