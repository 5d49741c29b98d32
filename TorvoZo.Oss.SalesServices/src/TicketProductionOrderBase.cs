/*
 * Holds the data needed to produce a ticket: when it is produced, for which contractor, product,
 * order, order item and ticket item, on which media, and where it falls in a run of tickets.
 * Values passed to the constructors have getters only, so they are fixed once the object is built.
 * Categories, contact, photo, print text, key logon user name, user and point-of-sale
 * configuration are filled in afterwards through setters. The attribute collection belongs to the
 * instance, and IsFirstTicketItem is derived from the ticket number.
 */
using System;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;


namespace TorvoZo.Oss.SalesServices {

	/// <summary>
	/// With binary serialization every field is written, including the attribute collection and the
	/// point-of-sale configuration property, so any object those fields reference must also be
	/// serializable for that to succeed.
	/// </summary>
	[Serializable]
	public abstract class TicketProductionOrderBase {

		//================================================================================

		#region Fields

			//------------------------------------------------------------------------------

			private ContractorType		_contractorType;
			/// <summary>
			/// The constructor-supplied values sit in this group. The parameterless constructor
			/// leaves them at their defaults: null references, Guid.Empty and default(DateTime).
			/// </summary>
			private Guid				_contractorId;
			private TicketMedia			_ticketMedia;
			private DateTime			_productionDate;
			private Order				_order;
			private TicketOrderItem		_orderItem;
			private TicketItem			_ticketItem;
			private TicketProduct		_ticketProduct;
			/// <summary>
			/// None of the fields from here to _user is a constructor parameter, so each stays null
			/// until a caller assigns it through its property.
			/// </summary>
			private Category			_consumerCategory;
			private Category			_priceCategory;
			private Contact				_contact;
			private Photo				_contactImage;
			private string				_printUserText;
			private string				_keyLogonUserName;
			private User				_user;
			/// <summary>
			/// Both the number and the count start at 1, so an order built without them counts as
			/// ticket 1 of 1 and IsFirstTicketItem is true.
			/// </summary>
			private int					_ticketItemNumber			=	1;
			private int					_ticketItemCount			=	1;
			/// <summary>
			/// Because this is a field initializer, the collection exists after every constructor,
			/// including the parameterless one. The property has no setter, so callers change its
			/// contents, not the reference.
			/// </summary>
			private ObjectAttributesCollection	_attributes			=	new ObjectAttributesCollection();


		#endregion
		//================================================================================

		#region Constructor

			//------------------------------------------------------------------------------

			protected TicketProductionOrderBase(DateTime productionDate, Guid contractorId, ContractorType contractorType, TicketProduct ticketProduct, Order order, TicketOrderItem orderItem, TicketItem ticketItem, TicketMedia ticketMedia) {

				// This overload does not take a ticket number or count, so TicketItemNumber and
				// TicketItemCount stay at their default of 1.
				_productionDate = productionDate;
				_contractorId = contractorId;
				_contractorType = contractorType;
				_ticketProduct = ticketProduct;
				_order = order;
				_orderItem = orderItem;
				_ticketItem = ticketItem;
				_ticketMedia = ticketMedia;
			}
			//------------------------------------------------------------------------------

			protected TicketProductionOrderBase(DateTime productionDate, Guid contractorId, ContractorType contractorType, TicketProduct ticketProduct, Order order, TicketOrderItem orderItem, TicketItem ticketItem, int ticketItemNumber, int ticketItemCount, TicketMedia ticketMedia) {

				// The number and count are stored as given, with no link checked between them. For
				// example, number 3 and count 5 mark the third of five tickets, and
				// IsFirstTicketItem is then false.
				_productionDate = productionDate;
				_contractorId = contractorId;
				_contractorType = contractorType;
				_ticketProduct = ticketProduct;
				_order = order;
				_orderItem = orderItem;
				_ticketItem = ticketItem;
				_ticketItemNumber = ticketItemNumber;
				_ticketItemCount = ticketItemCount;
				_ticketMedia = ticketMedia;
			}
			//------------------------------------------------------------------------------

			protected TicketProductionOrderBase()  { }


		#endregion
		//================================================================================

		#region Properties

			//----------------------------------------------------------------------------

			public ContractorType ContractorType {
				// Like the other constructor-supplied properties, this one has no setter, so its
				// value cannot change after construction.
				get {
					return _contractorType;
				}
			}
			//------------------------------------------------------------------------------

			public Guid ContractorId {
				get {
					return _contractorId;
				}
			}
			//------------------------------------------------------------------------------

			public TicketMedia TicketMedia {
				get {
					return _ticketMedia;
				}
			}
			//------------------------------------------------------------------------------

			public DateTime ProductionDate {
				get {
					return _productionDate;
				}
			}
			//------------------------------------------------------------------------------

			public Order Order {
				get {
					return _order;
				}
			}
			//------------------------------------------------------------------------------

			public TicketOrderItem OrderItem {
				get {
					return _orderItem;
				}
			}
			//------------------------------------------------------------------------------

			public TicketItem TicketItem {
				get {
					return _ticketItem;
				}
			}
			//------------------------------------------------------------------------------

			public int TicketItemNumber {
				get {
					return _ticketItemNumber;
				}
			}
			//------------------------------------------------------------------------------

			public int TicketItemCount {
				get {
					return _ticketItemCount;
				}
			}
			//------------------------------------------------------------------------------

			public TicketProduct TicketProduct {
				get {
					return _ticketProduct;
				}
			}
			//------------------------------------------------------------------------------

			public Category ConsumerCategory {
				get {
					return _consumerCategory;
				}
				// ConsumerCategory and PriceCategory are separate fields of the same type, so
				// setting one never changes the other.
				set {
					_consumerCategory = value;
				}
			}
			//------------------------------------------------------------------------------

			public Category PriceCategory {
				get {
					return _priceCategory;
				}
				set {
					_priceCategory = value;
				}
			}
			//------------------------------------------------------------------------------

			public Contact Contact {
				get {
					return _contact;
				}
				set {
					_contact = value;
				}
			}
			//------------------------------------------------------------------------------

			public Photo ContactImage {
				get {
					return _contactImage;
				}
				set {
					_contactImage = value;
				}
			}
			//------------------------------------------------------------------------------

		public ObjectAttributesCollection Attributes => _attributes;
		//------------------------------------------------------------------------------
		public string PrintUserText {
				get {
					return _printUserText;
				}
				set {
					_printUserText = value;
				}
			}
			//------------------------------------------------------------------------------

			public PointOfSaleSalesConfiguration PointOfSaleSalesConfig {
				// No constructor sets this property, so it stays null until a caller assigns it.
				get; set;
			}
			//------------------------------------------------------------------------------

			public string KeyLogonUserName {
				get {
					return _keyLogonUserName;
				}
				set {
					_keyLogonUserName = value;
				}
			}
			//------------------------------------------------------------------------------

			public User User {
				get {
					return _user;
				}
				set {
					_user = value;
				}
			}
			//------------------------------------------------------------------------------

			public bool IsFirstTicketItem {
				get {
					// Only the number is compared and the count is ignored. For example, 1 of 3
					// gives true and 2 of 3 gives false.
					return (_ticketItemNumber == 1);
				}
			}

		#endregion
}
	//------------------------------------------------------------------------------
}
