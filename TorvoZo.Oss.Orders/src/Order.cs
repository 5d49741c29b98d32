/*
 * Holds an order's header data and its tree of order items, and keeps a total price that follows
 * those items. Every AddOrderItem overload ends in one method that checks the item. That method
 * then either lets a dynamic calculator reprice the whole order, or prices the single item and
 * adds it to the total. CalculatePrice rebuilds the total from the items, and a quantity-change
 * event on each statically added item triggers a partial reprice. Static CreateOrderItem overloads
 * build the item class that matches the product's runtime type. Other members walk the item tree
 * recursively to count tickets, assign sort ranks and test production state or product traits.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;


using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
	/// <summary>
	/// An order.
	/// </summary>
	[Serializable]
	public class Order
	{
		#region Fields
		/// <summary>
		/// Stays Guid.Empty until Id is set; the copy constructor carries it over unchanged, so a
		/// clone has the same id as its source.
		/// </summary>
		private Guid _id = Guid.Empty;

		/// <summary>
		/// Handed out by the Attributes getter only while _compressed is false.
		/// </summary>
		private ObjectAttributesCollection _attributes = new ObjectAttributesCollection();
		/// <summary>
		/// Total of the item prices. Only AddOrderItem, RemoveOrderItem, the two CalculatePrice
		/// methods and the copy constructor change it, so items changed by other routes leave it
		/// stale until CalculatePrice runs.
		/// </summary>
		private Price _price = Price.Zero;
		private string _paymentTransactionCode = string.Empty;
		private string _voucherNumber = string.Empty;
		/// <summary>
		/// Starts as null, unlike the other string fields, which start as empty strings.
		/// </summary>
		private string _confirmationNumber = null;
		/// <summary>
		/// Guid.Empty until one of the constructors or the ContactId setter supplies a value.
		/// </summary>
		private Guid _contactId = Guid.Empty;

		/// <summary>
		/// Top-level items only; nested items live inside each OrderItem and inside
		/// PackageOrderItem.PackageOrderItems.
		/// </summary>
		private OrderItemCollection _orderItems = new OrderItemCollection();

		/// <summary>
		/// Left out of serialization, so after deserializing this is null until the property is set
		/// again. In that state AddOrderItem takes the static path and items are priced with a null
		/// calculator.
		/// </summary>
		[NonSerialized()]
		IOrderItemPriceCalculator _orderItemPriceCalculator = null;

		/// <summary>
		/// Default used when no delivery mode is set.
		/// </summary>
		DeliveryModeEnum _deliveryMode = DeliveryModeEnum.Other;

		/// <summary>
		/// When true, TotalTicketItems merges every ticket item into a single MultiTicketItem.
		/// </summary>
		bool _issueOnSameTicket =false;
		bool _isCreatedAsReservation = false;
		Seller _seller = null;

		/// <summary>
		/// Groups the order items in an order under a
		/// package
		/// </summary>
		Guid? _contractId;
		/// <summary>
		/// When true, the Attributes getter throws; the copy constructor copies this flag along
		/// with the attributes.
		/// </summary>
		bool _compressed;
		#endregion

		#region Public properties

		#region Id
		/// <summary>
		/// Gets or sets a unique id for the order
		/// </summary>
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}		
		#endregion

		#region Attributes
		public ObjectAttributesCollection Attributes
		{
			get 
			{
				// A compressed order refuses attribute access instead of returning the collection
				// it still holds.
				if (_compressed)
					throw new InvalidOperationException("compressed orders do not support attributes");
				return _attributes; 
			}
		}
		#endregion

		#region IssueOnSameTicket
		public bool IssueOnSameTicket
		{
			get { return _issueOnSameTicket; }
			set { _issueOnSameTicket = value; }
		}
		#endregion

		#region Date
		DateTime _date;
		/// <summary>
		/// Gets or sets the date of the order.
		/// </summary>
		public DateTime Date
		{
			get { return _date; }
			set { _date = value; }
		}
		#endregion

		#region Country
		CountryCode? _countryCode;
		/// <summary>
		/// Gets or sets the country code.
		/// </summary>
		public CountryCode? Country
		{
			get { return _countryCode; }
			set { _countryCode = value; }
		}
		#endregion

		#region Price
		/// <summary>
		/// Gets the total price of the items within the order.
		/// </summary>
        public TorvoZo.Oss.Common.Price Price
		{
			// Read-only: the value comes from the pricing and add/remove methods below, never from
			// a setter.
			get { return _price; }
		}		
		#endregion

		#region PaymentTransactionCode
		/// <summary>
		/// Gets or sets the transaction code of the last operation.
		/// </summary>
		public string PaymentTransactionCode
		{
			get { return _paymentTransactionCode; }
			set { _paymentTransactionCode = value; }
		}		
		#endregion

		#region VoucherNumber
		/// <summary>
		/// Gets or sets the voucher number.
		/// </summary>
		public string VoucherNumber
		{
			get { return _voucherNumber; }
			set { _voucherNumber = value; }
		}		
		#endregion

		#region ConfirmationNumber
		/// <summary>
		/// Gets or sets the confirmation number.
		/// </summary>
		public string ConfirmationNumber
		{
			get { return _confirmationNumber; }
			set { _confirmationNumber = value; }
		}		
		#endregion

		#region ContactId
		/// <summary>
		/// Gets or sets the contact id which placed this order.
		/// </summary>
		public Guid ContactId
		{
			get { return _contactId; }
			set { _contactId = value; }
		}		
		#endregion

		#region OrderItemPriceCalculator
		/// <summary>
		/// Gets or sets the order item price calculator used.
		/// </summary>
		public IOrderItemPriceCalculator OrderItemPriceCalculator
		{
			get { return _orderItemPriceCalculator; }
			set { _orderItemPriceCalculator = value; }
		}		
		#endregion

		#region OrderItems
		/// <summary>
		/// Gets the OrderItem items for a order.
		/// </summary>
		public IEnumerable<OrderItem> OrderItems
		{
			// Exposed only as IEnumerable. Adding and removing go through AddOrderItem and
			// RemoveOrderItem, which also adjust _price.
			get { return _orderItems; }
		}		
		#endregion

		#region DeliveryMode
		/// <summary>
		/// Gets or sets the shipping medium (How are the 
		/// tickets/product going to the customer). 
		/// </summary>
		public DeliveryModeEnum DeliveryMode
		{
			get { return _deliveryMode; }
			set { _deliveryMode = value; }
		}
		#endregion

		#region IsCreatedAsReservation
		public bool IsCreatedAsReservation
		{
			get { return _isCreatedAsReservation; }
			set { _isCreatedAsReservation = value; }
		}
		#endregion

		#region ContractId
		/// <summary>
		/// Gets or sets the id grouping the order items under a package.
		/// </summary>
		public Guid? ContractId
		{
			get { return _contractId; }
			set { _contractId = value; }
		}
		#endregion

		#region Compressed
		/// <summary>
		/// Gets or sets whether the order is compressed.
		/// </summary>
		public bool Compressed
		{
			get { return _compressed; }
			set { _compressed = value; }
		}
		#endregion

		#region ShiftId
		/// <summary>
		///  The id of the shift in which this extended order was made.
		/// </summary>
		public Guid? ShiftId { get; set; }
		#endregion

		#region Seller
		/// <summary>
		///  The seller info for resell art.41
		/// </summary>
		public Seller Seller
		{
			get { return _seller; }
			set { _seller = value; }
		}
		#endregion

		#region IsPendingOrder
		/// <summary>
		/// Indicates that it's an pending order or not.
		/// </summary>
		public bool? IsPendingOrder { get; set; }
		#endregion

		#region OrderNature
        /// <summary>
        /// Derived each time from two flags. A pending flag of true wins over reservation, so
        /// pending plus reserved gives Pending. A null IsPendingOrder counts as not pending. With
        /// neither flag set, the result is Classic.
        /// </summary>
        public OrderNature Nature
        {
            get
            {
                var result = OrderNature.Classic;
                if (IsPendingOrder.HasValue && IsPendingOrder.Value)
                {
                    result = OrderNature.Pending;
                }
                else if (IsCreatedAsReservation)
                {
                    result = OrderNature.Reserved;
                }
                return result;
            }
        }
		#endregion

		/// <summary>
		/// Copies the items into a List, sorts it with OrderItem.SortOrderItemsByAttribute, refills
		/// the same collection in sorted order, then lets each item sort its own children.
		/// List.Sort is not stable, so items that compare equal may swap places.
		/// </summary>
		public void SortOrderItems()
		{
			List<OrderItem> orderItems = new List<OrderItem>();
			foreach (OrderItem orderItem in _orderItems)
			{
				orderItems.Add(orderItem);
			}

			// sort and reassign to collection
			orderItems.Sort(new Comparison<OrderItem>(OrderItem.SortOrderItemsByAttribute));
			// Clearing and re-adding keeps the same collection instance. The QuantityChanged
			// subscriptions belong to the items, so they survive the reorder.
			_orderItems.Clear();
			foreach (OrderItem orderItem in orderItems)
			{
				_orderItems.Add(orderItem);
			}

			// sort all children
			foreach (OrderItem orderItem in _orderItems)
			{
				// Recursion happens on the items after they are back in the collection, so every
				// level ends up sorted.
				orderItem.SortOrderItems();
			}
		}

		/// <summary>
		/// Gets or sets the tax jurisdiction.
		/// </summary>
		public CountryCode? TaxJurisdiction { get; set; }

		/// <summary>
		/// The UserName of the user which created
		/// the order
		/// </summary>
		public string AuthorizingUserName { get; set; }

		#endregion

		#region Constructor & Co
		/// <summary>
		/// The only constructor that sets a price calculator. Id, price and the string fields keep
		/// their field defaults.
		/// </summary>
		public Order(DateTime date, CountryCode? countryCode, IOrderItemPriceCalculator orderItemPriceCalculator)
		{
			_date = date;
			_countryCode = countryCode;

			_orderItemPriceCalculator = orderItemPriceCalculator;
		}

		/// <summary>
		/// Leaves the calculator null, so items added later are priced statically with a null
		/// calculator until OrderItemPriceCalculator is set.
		/// </summary>
		public Order(DateTime date, CountryCode? countryCode, string paymentTransactionCode, string voucherNumber, string confirmationNumber, Guid contactId)
		{
			_date = date;
			_countryCode = countryCode;
			_paymentTransactionCode = paymentTransactionCode;
			_voucherNumber = voucherNumber;
			_confirmationNumber = confirmationNumber;
			_contactId = contactId;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="order"></param>
		public Order(Order order)
		{
			// The null check comes first, because every following line reads from the source
			// order.
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}

			// The price is copied as is, not recomputed. The calculator reference is shared with
			// the source, while seller, items and attributes are cloned below.
			_id = order._id;
			_compressed = order._compressed;
			_confirmationNumber = order._confirmationNumber;
			_contactId = order._contactId;
			_contractId = order._contractId;
			_date = order._date;
			_countryCode = order._countryCode;
			_isCreatedAsReservation = order._isCreatedAsReservation;
			_orderItemPriceCalculator = order._orderItemPriceCalculator;
			_price = order._price;
			_paymentTransactionCode = order._paymentTransactionCode;
			_voucherNumber = order._voucherNumber;
			_deliveryMode = order._deliveryMode;
			TaxJurisdiction = order.TaxJurisdiction;
			IssueOnSameTicket = order.IssueOnSameTicket;
			ShiftId = order.ShiftId;
		    IsPendingOrder = order.IsPendingOrder;

			// A clone, so changing the copy's seller does not affect the source order.
			if (order._seller != null)	// resell art.41
			{
				_seller = order._seller.Clone();
			}

			// Cloned items are added directly rather than through AddOrderItem. No QuantityChanged
			// handler is attached in the copy, so quantity changes there leave its total alone
			// until CalculatePrice is called.
			_orderItems = new OrderItemCollection();
			foreach (OrderItem orderItem in order._orderItems)
			{
				_orderItems.Add(orderItem.Clone());
			}

			// If the source's attribute collection is null, the copy gets an empty collection
			// instead.
			_attributes = new ObjectAttributesCollection();
			if (order._attributes != null)
			{
				// Copy product's attributes.
				foreach (AttributeInstance attributeInstance in order._attributes)
				{
					this._attributes.Add((AttributeInstance) attributeInstance.Clone());
				}
			}
		}

		/// <summary>
		/// Deep copy via the copy constructor.
		/// </summary>
		public Order Clone()
		{
			return new Order(this);
		}

        #endregion

        #region Methods

        #region AddOrderItem

        /// <summary>
        /// Checks consistency and throws on a bad item; appends at the end.
        /// </summary>
        public void AddOrderItem(OrderItem orderItem)
		{
			AddOrderItem(orderItem, true);
		}

		/// <summary>
		/// Inserts at the given position with consistency checks on. Problems are thrown, because
		/// output mode is off, so the local exception only satisfies the ref parameter.
		/// </summary>
		public void AddOrderItem(OrderItem orderItem, int index)
		{
			Exception exception = null;

			AddOrderItem(orderItem, true, ref exception, false, index);
		}

		/// <summary>
		/// Appends; index -1 means add at the end.
		/// </summary>
		public void AddOrderItem(OrderItem orderItem, bool checkConsistency)
		{
			Exception exception = null;

			AddOrderItem(orderItem, checkConsistency, ref exception, false, -1);
		}

		/// <summary>
		/// Appends at the end. In output mode, a bad item or a failed price is reported through
		/// noValidPriceFoundException instead of thrown.
		/// </summary>
		public void AddOrderItem(OrderItem orderItem, bool checkConsistency, ref Exception noValidPriceFoundException, bool handleNoValidPriceFoundAsOutputValue)
		{
			AddOrderItem(orderItem, checkConsistency, ref noValidPriceFoundException, handleNoValidPriceFoundAsOutputValue, -1);
		}

		/// <summary>
		/// Does the work for every overload, in this order: null check, optional IsWellDefined and
		/// Valid checks, then pricing and insertion. When handleNoValidPriceFoundAsOutputValue is
		/// true, a failure is put in noValidPriceFoundException and the method returns without
		/// adding the item or changing the total. Otherwise the failure is thrown. An index of 0 or
		/// more inserts at that position; -1 appends.
		/// </summary>
		public void AddOrderItem(OrderItem orderItem, bool checkConsistency, ref Exception noValidPriceFoundException, bool handleNoValidPriceFoundAsOutputValue, int index)
		{
			if (orderItem == null)
			{
				throw new ArgumentNullException("orderItem");
			}


			if (checkConsistency)
			{
				string reason;
				// Checked before Valid. An empty or null reason is shown as "-" in the message.
				if (!orderItem.IsWellDefined(out reason ))
				{
					Exception e = new ArgumentException(
								string.Format("'order item not well defined when added to order' - reason='{0}'",
									(!string.IsNullOrEmpty(reason)) ? reason : "-" ) );

					// In output mode the item is never added, so the caller must check the out
					// exception rather than the collection.
					if (handleNoValidPriceFoundAsOutputValue)
					{
						noValidPriceFoundException = e;
						return;
					}
					else
					{
						throw e;
					}
				}

				// Runs only after IsWellDefined passes; the message uses NotValidReason or "-".
				if ( !orderItem.Valid )
				{
					Exception e = new ArgumentException(
								string.Format("'order item is not valid when added to order' - reason='{0}'",
									(!string.IsNullOrEmpty(orderItem.NotValidReason)) ? orderItem.NotValidReason : "-"));

					if (handleNoValidPriceFoundAsOutputValue)
					{
						noValidPriceFoundException = e;
						return;
					}
					else
					{
						throw e;
					}
				}
			}

			// 
			// dynamic pricing
			//
			if (_orderItemPriceCalculator != null && _orderItemPriceCalculator.DynamicPricing)
			{
				// Dynamic pricing prices the order as a whole, so the item is inserted first and
				// the whole order is then repriced. No QuantityChanged handler is attached on this
				// path.
				if (index > -1)
				{
					_orderItems.Insert(index, orderItem);
				}
				else
				{
					_orderItems.Add(orderItem);
				}

				// Recomputes _price from scratch, so nothing is added to the total here.
				CalculatePrice(_date, _countryCode);

			}
			//
			// static pricing
			//
			else
			{
				// Static pricing prices an item only if its price is still Price.Zero; an item
				// with a preset price keeps it.
				if (orderItem.Price == Price.Zero)
				{
					// The order's date and country are used, and a pricing failure may come back
					// in noValidPriceFoundException.
					orderItem.CalculatePrice(_date, _countryCode, _orderItemPriceCalculator, ref noValidPriceFoundException, handleNoValidPriceFoundAsOutputValue);

					// A pricing failure in output mode leaves the item out and the total
					// untouched.
					if ( handleNoValidPriceFoundAsOutputValue && noValidPriceFoundException != null )
					{
						return;
					}
					// Tax jurisdiction moves to the order country only when this call priced the
					// item and a country is set.
					if (_countryCode.HasValue)
					{
						this.TaxJurisdiction = _countryCode;
					}
				}

				// Lets a later quantity change on this item trigger CalculatePrice for just this
				// item.
				orderItem.QuantityChanged += new OrderItem.QuantityChangedEventHandler(this.OrderItem_QuantityChanged);
				// insert it at the right position
				if (index > -1)
				{
					_orderItems.Insert(index, orderItem);
				}
				else
				{
					_orderItems.Add(orderItem);
				}
				// Running total; for example, a total of 20 plus an item priced 5 gives 25.
				_price += orderItem.Price;
			}
		}

		/// <summary>
		/// If the sender is not an OrderItem, the cast gives null, no item matches, and the total
		/// is re-summed from the stored item prices.
		/// </summary>
		private void OrderItem_QuantityChanged(object sender, EventArgs eventArgs)
		{
			CalculatePrice(sender as OrderItem, _date, _countryCode);
		}
		#endregion	// AddOrderItem

		#region RemoveOrderItem
		/// <summary>
		/// Throws on null; removes the item if present.
		/// </summary>
		public void RemoveOrderItem(OrderItem orderItem)
		{
			if (orderItem == null)
			{
				throw new ArgumentNullException("orderItem");
			}

			if (_orderItems.Contains(orderItem))
			{
				_orderItems.Remove(orderItem);
			}

			// Subtracts the item's current Price; for example, a total of 25 and an item priced 5
			// gives 20.
			_price -= orderItem.Price;
		}

		#endregion

		#region ExchangeOrderItem
		/// <summary>
		/// Swaps in place: the new item is added at the old one's index with the consistency check
		/// on. If the old item is not found, nothing happens. If the new item fails the check, the
		/// exception comes after the old item has already been removed.
		/// </summary>
		public void ExchangeOrderItem(OrderItem oldOrderItem, OrderItem newOrderItem)
		{
			int index = _orderItems.IndexOf(oldOrderItem);

			if (index > -1)
			{
				RemoveOrderItem(oldOrderItem);
				AddOrderItem(newOrderItem, index);
			}
		}
		#endregion

		#region	CreateOrderItem
		/// <summary>
		/// These overloads only fill in defaults and forward to the full version: quantity 1 item
		/// unit, totalItems 1, no consumer or price category, no attributes, setCustomerData true,
		/// issueOnSameTicket false and no additional product item, each unless passed.
		/// </summary>
		public static OrderItem CreateOrderItem(
						 Product product
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			return CreateOrderItem(product, 1, validFrom, isDepotTicket, catalog, true, orderItemDataProvider, netPrices);
		}

		public static OrderItem CreateOrderItem(
						 Product product
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,bool setCustomerData
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			return CreateOrderItem(product, 1, validFrom, isDepotTicket, catalog, setCustomerData, orderItemDataProvider, netPrices);
		}

		public static OrderItem CreateOrderItem(
						 Product product
						,int totalItems
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,bool setCustomerData
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			// Quantity defaults to one unit of ItemQuantityUnit.
			return CreateOrderItem(product,new Quantity(1, QuantityUnit.ItemQuantityUnit), totalItems, validFrom, isDepotTicket, catalog, setCustomerData, orderItemDataProvider, netPrices);
		}

		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,int totalItems
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			return CreateOrderItem(product, quantity, totalItems, null, null, validFrom, isDepotTicket, catalog, true, orderItemDataProvider, netPrices);

		}
		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,int totalItems
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,bool setCustomerData
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			return CreateOrderItem(product, quantity, totalItems, null, null, validFrom, isDepotTicket, catalog, setCustomerData, orderItemDataProvider, netPrices);
		}


		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			return CreateOrderItem(product, quantity, 1, null, null, validFrom, isDepotTicket, catalog, true, orderItemDataProvider, netPrices);
		}

		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,bool setCustomerData
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			return CreateOrderItem(product, quantity, 1, null, null, validFrom, isDepotTicket, catalog, setCustomerData, orderItemDataProvider, netPrices);
		}

		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,int totalItems
						,Category consumerCategory
						,ObjectAttributesCollection attributes
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			// Fixes issueOnSameTicket to false and passes no additional product item.
			return CreateOrderItem(product, quantity, totalItems, consumerCategory, attributes, validFrom, isDepotTicket, false, null, catalog, true, orderItemDataProvider, netPrices);
		}

		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,int totalItems
						,Category consumerCategory
						,ObjectAttributesCollection attributes
						,DateTime validFrom
						,bool isDepotTicket
						,Catalog catalog
						,bool setCustomerData
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			return CreateOrderItem(product, quantity, totalItems, consumerCategory, attributes, validFrom, isDepotTicket, false, null, catalog, setCustomerData, orderItemDataProvider, netPrices);
		}

		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,int totalItems
						,Category consumerCategory
						,ObjectAttributesCollection attributes
						,DateTime validFrom
						,bool isDepotTicket
						,bool issueOnSameTicket
						,AdditionalProductItem additionalProductItem
						,Catalog catalog
						,bool setCustomerData
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			// Passes a null price category.
			return CreateOrderItem(product, quantity, totalItems, consumerCategory, null, attributes, validFrom, isDepotTicket, issueOnSameTicket, additionalProductItem, catalog, setCustomerData, orderItemDataProvider, netPrices);
		}

		/// <summary>
		/// Chooses the item class from the product's runtime type, testing ticket, then package,
		/// then merchandise. Only the ticket item receives issueOnSameTicket. The merchandise item
		/// receives neither issueOnSameTicket nor setCustomerData.
		/// </summary>
		public static OrderItem CreateOrderItem(
						 Product product
						,Quantity quantity
						,int totalItems
						,Category consumerCategory
						,Category priceCategory
						,ObjectAttributesCollection attributes
						,DateTime validFrom
						,bool isDepotTicket
						,bool issueOnSameTicket
						,AdditionalProductItem additionalProductItem
						,Catalog catalog
						,bool setCustomerData
						,IOrderItemDataProvider orderItemDataProvider
						,bool netPrices)
		{
			TicketProduct ticketProduct = product as TicketProduct;
			Package package = product as Package;
			MerchandizeProduct merchandizeProduct = product as MerchandizeProduct;

			// construct order item
			if (ticketProduct != null)
			{
				return new TicketOrderItem(ticketProduct, quantity, totalItems, consumerCategory, priceCategory, attributes, validFrom, isDepotTicket, issueOnSameTicket, additionalProductItem, catalog, setCustomerData, orderItemDataProvider, netPrices);
			}
			else if (package != null)
			{
				return new PackageOrderItem(package, quantity, totalItems, consumerCategory, priceCategory, attributes, validFrom, isDepotTicket, additionalProductItem, catalog, setCustomerData, orderItemDataProvider, netPrices);
			}
			else if (merchandizeProduct != null)
			{
				return new OrderItem(merchandizeProduct, quantity, totalItems, consumerCategory, priceCategory, attributes, validFrom, isDepotTicket, additionalProductItem, catalog, orderItemDataProvider, netPrices);
			}
			// Any other product type, or a null product, gives null rather than an exception.
			return null;
		}
		#endregion

		#region CalculatePrice
		/// <summary>
		/// Full reprice. With a dynamic calculator, that calculator must also be an
		/// IDynamicPriceCalculator, or this throws InvalidOperationException. It prices the whole
		/// order first, then each item is recalculated with a null calculator. Otherwise each item
		/// is priced with the order's calculator. Either way the total is rebuilt from the item
		/// prices, and the tax jurisdiction follows a non-null country.
		/// </summary>
		public void CalculatePrice(DateTime dateTime, CountryCode? countryCode)
		{
			bool dynamicPricingUsed = false;


			if (_orderItemPriceCalculator != null && _orderItemPriceCalculator.DynamicPricing)
			{
				IDynamicPriceCalculator orderDynamicPriceCalculator = _orderItemPriceCalculator as IDynamicPriceCalculator;

				if (orderDynamicPriceCalculator == null)
				{
					throw new InvalidOperationException("Order price calculator that supports dynymic pricing must implement interface IOrderPriceCalculator");
				}


				// The second argument is null; the dateTime parameter is not passed to the
				// order-level calculation.
				orderDynamicPriceCalculator.CalculateOrderPrice(this, null, countryCode);

				dynamicPricingUsed = true;
			}

			// Reset before summing; for example, items priced 10 and 15 give 25 no matter what the
			// old total was.
			_price = Price.Zero;

			foreach (OrderItem orderItem in _orderItems)
			{
				// A null calculator here means the items keep the prices the dynamic order
				// calculation gave them.
				IOrderItemPriceCalculator orderItemPriceCalculator = (!dynamicPricingUsed) ? _orderItemPriceCalculator : null;


				OrderItemPrice orderItemPrice = orderItem.CalculatePrice(dateTime, countryCode, orderItemPriceCalculator);
				_price += orderItemPrice.Price;
			}

			if (countryCode.HasValue)
			{
				this.TaxJurisdiction = countryCode;
			}
		}

		/// <summary>
		/// Partial reprice used by the QuantityChanged handler. Dynamic pricing falls back to a
		/// full reprice. Otherwise only the changed item is recalculated, and the others add their
		/// stored Price. For example, with stored prices 10 and 15, if the second item reprices to
		/// 30, the total becomes 40.
		/// </summary>
		public void CalculatePrice(OrderItem changedOrderItem, DateTime dateTime, CountryCode? countryCode)
		{
			if (_orderItemPriceCalculator != null && _orderItemPriceCalculator.DynamicPricing)
			{
				CalculatePrice(dateTime, countryCode);

				return;
			}
			Price price = Price.Zero;

			foreach (OrderItem orderItem in _orderItems)
			{
				if (orderItem == changedOrderItem)
				{
					OrderItemPrice orderItemPrice = orderItem.CalculatePrice(dateTime, countryCode, _orderItemPriceCalculator);
					price += orderItemPrice.Price;
				}
				else
				{
					price += orderItem.Price;
				}
			}

			// Assigned once after the loop, so _price never holds a partly summed value.
			_price = price;

			if (countryCode.HasValue)
			{
				this.TaxJurisdiction = countryCode;
			}
		}
		#endregion	// CalculatePrice

		#region TotalTicketItems
		/// <summary>
		/// Gets all ticket items of all order items.
		/// </summary>
		public TicketItemCollection TotalTicketItems
		{
			// Builds a new collection on each read from every top-level item's TotalTicketItems.
			// With IssueOnSameTicket, everything collapses into one MultiTicketItem holding every
			// assigned ticket item. For example, items with 2 and 3 assigned tickets give one
			// entry holding 5.
			get
			{
				TicketItemCollection totalTicketItems = new TicketItemCollection();


				foreach (OrderItem orderItem in _orderItems)
				{

					totalTicketItems.AddRange(orderItem.TotalTicketItems);
				}

				if (this.IssueOnSameTicket)
				{
					MultiTicketItem multiTicketItem = new MultiTicketItem();

					foreach (TicketItemBase ticketItem in totalTicketItems)
					{
						multiTicketItem.AssignedTicketItems.AddRange(ticketItem.AssignedTicketItems);
					}

					totalTicketItems.Clear();
					totalTicketItems.Add(multiTicketItem);
				}

				return totalTicketItems;
			}
		}

		#endregion

		#region CountTicketItemsRecursive

		/// <summary>
		/// Rebuilds TotalTicketItems and counts its entries. With IssueOnSameTicket it is always 1,
		/// even for an order with no items, because the MultiTicketItem is added regardless.
		/// </summary>
		public int TotalTicketItemsCount
		{
			get
			{
				IEnumerator<TicketItemBase> enumerator = this.TotalTicketItems.GetEnumerator();
				enumerator.Reset();
				int totalTicketItemsCount = 0;

				while (enumerator.MoveNext())
				{
					totalTicketItemsCount++;
				}

				return totalTicketItemsCount;
			}
		}

		#endregion

		#region OrderItemsCount
		/// <summary>
		/// Counts top-level items only, not nested or package children.
		/// </summary>
		public int OrderItemsCount
		{
			get
			{
				return _orderItems.Count;
			}
		}
		#endregion

        #region GetAllTicketOrderItemCount
        /// <summary>
        /// Counts tickets across the whole item tree, scaled by each ancestor's quantity; top-level
        /// items start with a parent count of 1.
        /// </summary>
        public int GetAllTicketOrderItemCount()
        {
            int allTicketOrderItemCount = 0;

            foreach (OrderItem orderItem in this.OrderItems)
            {
                allTicketOrderItemCount += GetAllTicketOrderItemCount(orderItem, 1);
            }
            return allTicketOrderItemCount;
        }

        /// <summary>
        /// Ticket count for one branch. Each item's own count is its quantity times the parent
        /// count. For example, a package of quantity 2 holding a ticket of quantity 3 counts 6. A
        /// null item counts 0.
        /// </summary>
        int GetAllTicketOrderItemCount(OrderItem orderItem, int parentCount)
        {
            int allTicketOrderItemCount = 0;

            if (orderItem != null)
            {
                int orderItemCount = (int)orderItem.Quantity.Number * parentCount;

                // count ticket items
                if (orderItem is TicketOrderItem)
                {
                    // Only TicketOrderItem adds to the count, but children of every item type are
                    // still walked.
                    allTicketOrderItemCount += orderItemCount;
                }

                // recurse
                foreach (OrderItem subOrderItem in orderItem.OrderItems)
                {
                    allTicketOrderItemCount += GetAllTicketOrderItemCount(subOrderItem, orderItemCount);
                }

                // Package inner items are walked in addition to OrderItems, with the same
                // multiplier.
                PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
                if (packageOrderItem != null)
                {
                    foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
                    {
                        allTicketOrderItemCount += GetAllTicketOrderItemCount(subOrderItem, orderItemCount);
                    }
                }
            }
            return allTicketOrderItemCount;
        }
        #endregion


		#region SetSortOrder
		/// <summary>
		/// Gives top-level items ranks 1, 2, 3 and so on in enumeration order.
		/// </summary>
		public void SetSortOrder()
		{
			short rank = 1;
			foreach (OrderItem orderItem in this.OrderItems)
			{
				SetSortOrder(orderItem, rank);
				++rank;
			}
		}

		/// <summary>
		/// Sets this item's rank, then numbers its package inner items and its child items from 1
		/// each. Ranks are per level, not global.
		/// </summary>
		void SetSortOrder(OrderItem orderItem, short position)
		{
			orderItem.SortOrder = position;
			// Any exception while walking below this item is swallowed. The item keeps its rank,
			// but the rest of its subtree may stay unnumbered.
			try
			{
				PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
				if (packageOrderItem != null)
				{
					short packageRank = 1;
					foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
					{
						SetSortOrder(subOrderItem, packageRank);
						++packageRank;
					}
				}

				short rank = 1;
				foreach (OrderItem subOrderItem in orderItem.OrderItems)
				{
					SetSortOrder(subOrderItem, rank);
					++rank;
				}
			} catch { }
		}
		#endregion

		/// <summary>
		/// Walks the assigned ticket items under TotalTicketItems. total counts all of them;
		/// produced counts those with a non-null Identification.
		/// </summary>
		void GetProducedTickets(out int produced, out int total)
		{
			produced = 0;
			total = 0;
			foreach (TicketItemBase ticketItem in this.TotalTicketItems)
			{
				foreach (TicketItem assigned in ticketItem.AssignedTicketItems)
				{
					total += 1;
					if (assigned.Identification != null)
						produced += 1;
				}
			}
		}

		/// <summary>
		/// True when tickets exist and none is produced. With no tickets at all, true only if some
		/// top-level item is Canceled. False once any ticket is produced.
		/// </summary>
		public bool IsNotProduced
		{
			get
			{
				int produced, total;
				this.GetProducedTickets(out produced, out total);
				if ((produced == 0) && (total > 0))
					return true;

				if ((total == 0))
				{
					foreach (OrderItem orderItem in this.OrderItems)
					{
						if (orderItem.SalesStatus == SalesStatus.Canceled)
							return true;
					}

					return false;
				}
				
				return false;
			}
		}

		/// <summary>
		/// True only between none and all produced; for example, 1 of 3 is true, while 0 of 3 and 3
		/// of 3 are false.
		/// </summary>
		public bool IsPartlyProduced
		{
			get
			{
				int produced, total;
				this.GetProducedTickets(out produced, out total);
				if ((produced > 0) && (produced < total))
					return true;

				return false;
			}
		}

		/// <summary>
		/// Depth-first search that returns on the first item with
		/// HasExternalContingentSystemProduct: itself, then its child items, then a package's inner
		/// items.
		/// </summary>
		public static bool OrderItemContainsLockerProduct(OrderItem orderItem)
		{
			if (orderItem.HasExternalContingentSystemProduct)
						return true;
			foreach (OrderItem subOrderItem in orderItem.OrderItems)
			{
				if (OrderItemContainsLockerProduct(subOrderItem))
					return true;
			}
			PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
			if (packageOrderItem != null)
			{
				foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
				{
					if (OrderItemContainsLockerProduct(subOrderItem))
						return true;
				}
			}
			return false;
			
		}


		/// <summary>
		/// True if any top-level item's branch holds such a product.
		/// </summary>
		public bool ContainsExternalContingentSystemProduct
		{
			get
			{
				foreach (OrderItem orderItem in _orderItems)
				{
					if (OrderItemContainsLockerProduct(orderItem))
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Überprüft, ob das Ticket ohne Codierung produziert werden kann (CodingRequired). Dabei wird 
		/// rekursiv für Unterprodukte bzw. innere Pakete nachgesehen.
		/// </summary>
		public static bool OrderItemContainsNoCodingTicket(OrderItem orderItem)
		{

			// test if orderitem itself has no coding
			TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
			// An item's own check needs its product to be a TicketProduct whose CodingRequired is
			// false. Child items and package inner items are then searched, stopping at the first
			// match.
			if (ticketOrderItem != null)
				if (!(ticketOrderItem.Product as TicketProduct).CodingRequired)
					return true;

			// recurse for all subitems of orderitem
			foreach (OrderItem subOrderItem in orderItem.OrderItems)
			{
				if (OrderItemContainsNoCodingTicket(subOrderItem))
					return true;
			}

			// special case for packages: check inner packageorderitems
			PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
			if (packageOrderItem != null)
			{
				foreach (OrderItem subOrderItem in packageOrderItem.PackageOrderItems)
				{
					if (OrderItemContainsNoCodingTicket(subOrderItem))
						return true;
				}
			}
			return false;
		}
		
		public bool ContainsNoCodingTicket
		{
			get
			{
				// Any exception thrown during the walk makes the property return true rather than
				// pass the exception on.
				try
				{
					foreach (OrderItem orderItem in _orderItems)
					{
						if (OrderItemContainsNoCodingTicket(orderItem))
							return true;
					}
				} catch {return true;}
				return false;
			}
		}

		/// <summary>
		/// Checks top-level items only, asking each for its contingent ticket order items, and
		/// stops at the first that has any.
		/// </summary>
		public bool ContainsExternalContingentManagementProduct()
		{
			bool cm=false;
			foreach (OrderItem orderItem in this.OrderItems)
			{
				if (orderItem.GetContingentTicketOrderItems().Count >0)
				{
					cm=true;
					break;
				}
			}
			return cm;
		}

		#endregion
	}

}
