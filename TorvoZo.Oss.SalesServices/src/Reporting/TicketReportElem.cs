/*
 * Builds flat report rows for ticket sales by copying an order item report row field by field, and
 * optionally one ticket item row, into one object. The one-argument constructor copies the order
 * data, localized labels and filter values, and fills the ticket fields with neutral values. The
 * two-argument constructor chains to it, then replaces those ticket fields, so the order of
 * assignment decides which value wins. Most properties only store and return a private field. A
 * few getters work things out on every read: they group the stored sales status, apply fallbacks
 * to the confirmation number, or turn a null contact name into an empty one.
 */
using System;
using Oss = TorvoZo.Oss;
using Financial = TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices.Reporting
{
    /// <summary>
    /// One printable row of the ticket sales report. It is a flat copy of an order item row,
    /// optionally enriched with a single ticket item, plus localized labels and the filter that
    /// produced the report. Apart from the constructor copies, every member is a plain stored
    /// value. The exceptions are the status-derived getters, the confirmation number getters, and
    /// the contact name getter.
    /// </summary>
    public class TicketReportElem : ReportItem
    {

        /// <summary>
        /// Builds a row from an order item alone. The ticket-specific fields get neutral values:
        /// empty strings, false, and Guid.Empty. The sales status is copied through its property,
        /// and the status-based getters read it from there.
        /// </summary>
        public TicketReportElem(OrderItemReportItem orderItemReportItem)
        {

            // Neutral ticket defaults follow. Only the two-argument constructor replaces them with
            // real ticket data.
            this._ticketItem_PermissionSerialNumber = string.Empty;
            // Without a ticket item, the ticket's cancel flag mirrors the order item's, so filters
            // on either flag agree.
            this._ticketItem_Canceled = orderItemReportItem.OrderItem_Canceled;
            // For a row built from an order item alone, TicketItem_IsBookingWithoutDatacarrier
            // always reads false, whatever the order item says.
            this._ticketItem_IsBookingWithoutDatacarrier = false;
            // The ticket contact id stays at its neutral value until the two-argument constructor
            // assigns the ticket item's contact id.
            this._ticketItem_ContactId = Guid.Empty;
            // An order-only row reads an empty contact name. The TicketItem_ContactName getter
            // would return empty here even if this line stored null.
            this._ticketItem_ContactName = string.Empty;
            // The identification serial number starts empty, like the permission serial number
            // above, and is replaced only when a ticket item is supplied.
            this._ticketItem_IdentificationSerialNumber = string.Empty;
            // Each row gets its own copy of the report filter values, so any single row can supply
            // them, for example for a header.
            this._filter_ConfirmationId = orderItemReportItem.Filter_ConfirmationId;
            this._filter_ContactId = orderItemReportItem.Filter_ContactId;
            this._filter_EndDate = orderItemReportItem.Filter_EndDate;
            this._filter_Identification = orderItemReportItem.Filter_Identification;
            this._filter_Language = orderItemReportItem.Filter_Language;
            this._filter_StartDate = orderItemReportItem.Filter_StartDate;
            // These two localized texts are what TicketItem_SalesStatusName returns for the booked
            // and cancelled status groups. They are copied unchanged, null included.
            this._localizedTextData_SalesStatusBooked = orderItemReportItem.LocalizedText_SalesStatusBooked;
            this._localizedTextData_SalesStatusCanceled = orderItemReportItem.LocalizedText_SalesStatusCanceled;
            // The package and merchandise flags are copied as given. This class does not work them
            // out from OrderItem_Type or the product.
            this.IsPackageOrderItem = orderItemReportItem.IsPackageOrderItem;
            this.IsMerchandiseOrderItem = orderItemReportItem.IsMerchandiseOrderItem;
            // The text form is copied separately from the bool above. Setting one of the two
            // properties later does not update the other.
            this.IsMerchandiseOrderItemToString = orderItemReportItem.IsMerchandiseOrderItemToString;
            this.OrderItem_Type = orderItemReportItem.OrderItem_Type;
            this.OrderItem_TypeDisplayName = orderItemReportItem.OrderItem_TypeDisplayName;
            this.OrderItem_TypeSort = orderItemReportItem.OrderItem_TypeSort;
            this.OrderItem_SortOrder = orderItemReportItem.OrderItem_SortOrder;
            // The ticket-specific values are nullable and are copied as they are. A source row
            // that is not a ticket order item passes its nulls straight through.
            this.TicketOrderItem_TicketMediaType = orderItemReportItem.TicketOrderItem_TicketMediaType;
            this.TicketOrderItem_ValidFromDate = orderItemReportItem.TicketOrderItem_ValidFromDate;
            this.TicketOrderItem_IsDepotTicket = orderItemReportItem.TicketOrderItem_IsDepotTicket;
            this.TicketOrderItem_IssueOnSameTicket = orderItemReportItem.TicketOrderItem_IssueOnSameTicket;
            // Order-level values such as id, date and price are repeated on every row built from
            // the same order.
            this.Order_Id = orderItemReportItem.Order_Id;
            this.OrderItem_ProductNameAndConsumerCategory = orderItemReportItem.OrderItem_ProductNameAndConsumerCategory;
            // Order_Date is also the source of the Order_ConfirmationNumber fallback, so it must
            // be copied for that getter to give a useful value.
            this.Order_Date = orderItemReportItem.Order_Date;
            this.Order_Price = orderItemReportItem.Order_Price;
            // The payment transaction code is copied unchanged, with no null normalisation, unlike
            // the confirmation number a few lines below.
            this.Order_PaymentTransactionCode = orderItemReportItem.Order_PaymentTransactionCode;            
            this.Order_VoucherNumber = orderItemReportItem.Order_VoucherNumber;
            // Null is normalised to empty, so the getters above take their fallback path instead
            // of working with null.
            this.Order_ConfirmationNumber = orderItemReportItem.Order_ConfirmationNumber != null ? orderItemReportItem.Order_ConfirmationNumber : string.Empty;
            // The order contact id and the order item contact id below are kept as two separate
            // values, and neither is derived from the other.
            this.Order_ContactId = orderItemReportItem.Order_ContactId;
            this.OrderItem_Id = orderItemReportItem.OrderItem_Id;
            this.OrderItem_ProductId = orderItemReportItem.OrderItem_ProductId;
            this.OrderItem_ProductName = orderItemReportItem.OrderItem_ProductName;
            // These two assignments write the backing fields directly. The public properties that
            // expose them are IsAddProdOrdItem and IsAddProdOrdItemStr.
            this._isAdditionalProductOrderItem = orderItemReportItem.IsAdditionalProductOrderItem;
            this._isAdditionalProductOrderItemToString = orderItemReportItem.IsAdditionalProductOrderItemToString;
            this.OrderItem_ProductCategoryDisplayName = orderItemReportItem.OrderItem_ProductCategoryDisplayName;
            this.OrderItem_ProductCategory = orderItemReportItem.OrderItem_ProductCategory;
            this.OrderItem_Product = orderItemReportItem.OrderItem_Product;
            // The Quantity object and its decimal number are copied separately and are not checked
            // against each other, so each keeps whatever the source held.
            this.OrderItem_Quantity = orderItemReportItem.OrderItem_Quantity;
            this.OrderItem_QuantityNumber = orderItemReportItem.OrderItem_QuantityNumber;
            this.OrderItem_CancelationQuantity = orderItemReportItem.OrderItem_CancelationQuantity;
            // The signed quantity pair is copied as given. Any sign convention comes from the
            // source row, not from this class.
            this.OrderItem_SignedQuantityNumber = orderItemReportItem.OrderItem_SignedQuantityNumber;
            this.OrderItem_SignedQuantity = orderItemReportItem.OrderItem_SignedQuantity;
            this.OrderItem_ContactId = orderItemReportItem.OrderItem_ContactId;
            // Price, currency code and amount are three independent copies. Changing one property
            // later leaves the other two as they were.
            this.OrderItem_Price = orderItemReportItem.OrderItem_Price;
            this.OrderItem_PriceCurrencyISOTextCode = orderItemReportItem.OrderItem_PriceCurrencyISOTextCode;
            this.OrderItem_PriceAmount = orderItemReportItem.OrderItem_PriceAmount;
            this.OrderItem_UnitPrice = orderItemReportItem.OrderItem_UnitPrice;
            // Discount and tax rate are stored as given. This class does no calculation with them.
            this.OrderItem_Discount = orderItemReportItem.OrderItem_Discount;
            this.OrderItem_TaxRate = orderItemReportItem.OrderItem_TaxRate;
            this.OrderItem_ConsumerCategoryDisplayName = orderItemReportItem.OrderItem_ConsumerCategoryDisplayName;
            this.OrderItem_ConsumerCategory = orderItemReportItem.OrderItem_ConsumerCategory;
            this.OrderItem_PriceCategory = orderItemReportItem.OrderItem_PriceCategory;
            // This is the same source value that the neutral defaults put into
            // _ticketItem_Canceled. After construction the two fields are independent.
            this.OrderItem_Canceled = orderItemReportItem.OrderItem_Canceled;
            this.OrderItem_CancellationOrderItemId = orderItemReportItem.OrderItem_CancellationOrderItemId;
            this.OrderItem_Valid = orderItemReportItem.OrderItem_Valid;
            // Must be set for TicketItem_SalesStatusSort and TicketItem_SalesStatusName to give a
            // meaningful result. If it is left unset, both read the enum's default value.
            this.OrderItem_SalesStatus = orderItemReportItem.OrderItem_SalesStatus;
            // The copied status name and sort key sit beside the computed TicketItem_ versions.
            // Layouts can read either pair, and the pairs may disagree.
            this.OrderItem_SalesStatusName = orderItemReportItem.OrderItem_SalesStatusName;
            this.OrderItem_SalesStatusSort = orderItemReportItem.OrderItem_SalesStatusSort;
            this.OrderItem_LoginClientName = orderItemReportItem.OrderItem_LoginClientName;
            this.OrderItem_LoginUserName = orderItemReportItem.OrderItem_LoginUserName;
            this.OrderItem_LoginOposCashdeskId = orderItemReportItem.OrderItem_LoginOposCashdeskId;
            this.OrderItem_LoginPointOfSale = orderItemReportItem.OrderItem_LoginPointOfSale;
            this.OrderItem_LoginOposUserId = orderItemReportItem.OrderItem_LoginOposUserId;
            // From here on, most values go into backing fields directly. For these members that
            // matches the setters, which only store the value.
            this.Contractor_Id = orderItemReportItem.Contractor_Id;
            this._contractor_Name = orderItemReportItem.Contractor_Name;
            this._login_ClientName = orderItemReportItem.Login_ClientName;
            this._login_UserName = orderItemReportItem.Login_UserName;
            this._login_AddressInfo = orderItemReportItem.Login_AddressInfo;
            this._login_CashDeskName = orderItemReportItem.Login_CashDeskName;
            this._login_CashDeskAdressName = orderItemReportItem.Login_CashDeskAdressName;
            this._login_CashDeskAdressStreet = orderItemReportItem.Login_CashDeskAdressStreet;
            this._login_CashDeskAdressCity = orderItemReportItem.Login_CashDeskAdressCity;
            this._login_OposUserId = orderItemReportItem.Login_OposUserId;
            this._login_OposDeviceNumber = orderItemReportItem.Login_OposDeviceNumber;
            // The localized captions are carried on every row, so a layout can print headings and
            // footers from whichever row it is bound to.
            this._label_TimeFrame = orderItemReportItem.Label_TimeFrame;
            this._label_Permission = orderItemReportItem.Label_Permission;
            this._label_OrderDate = orderItemReportItem.Label_OrderDate;
            this._label_User = orderItemReportItem.Label_User;
            this._label_Client = orderItemReportItem.Label_Client;
            this._label_PointOfSale = orderItemReportItem.Label_PointOfSale;
            this._label_ConfirmationNumber = orderItemReportItem.Label_ConfirmationNumber;
            this._label_VoucherNumber = orderItemReportItem.Label_VoucherNumber;
            this._label_OrderNumber = orderItemReportItem.Label_OrderNumber;
            this._label_ProductionDate = orderItemReportItem.Label_ProductionDate;
            this._label_OrderItemType = orderItemReportItem.Label_OrderItemType;
            this._label_ContractorsSelected = orderItemReportItem.Label_ContractorsSelected;
            this._label_ReportIdByText = orderItemReportItem.Label_ReportIdByText;
            this._label_ApplicationName = orderItemReportItem.Label_ApplicationName;
            this._label_TimeRangeDelimiter = orderItemReportItem.Label_TimeRangeDelimiter;
            this._label_Page = orderItemReportItem.Label_Page;
            this._label_ReportExecutionTime = orderItemReportItem.Label_ReportExecutionTime;
            this._label_POSInfo = orderItemReportItem.Label_POSInfo;
            this._label_ReportName = orderItemReportItem.Label_ReportName;
            this._label_Date = orderItemReportItem.Label_Date;
            this._label_TransactionType = orderItemReportItem.Label_TransactionType;
            this._label_ProductName = orderItemReportItem.Label_ProductName;
            this._label_ConsumerCategory = orderItemReportItem.Label_ConsumerCategory;
            this._label_ProductCategory = orderItemReportItem.Label_ProductCategory;
            this._label_Quantity = orderItemReportItem.Label_Quantity;
            this._label_Price = orderItemReportItem.Label_Price;
            this._label_UnitPrice = orderItemReportItem.Label_UnitPrice;
            this._label_Sum = orderItemReportItem.Label_Sum;
            this._label_Total = orderItemReportItem.Label_Total;
            this._label_SubTotal = orderItemReportItem.Label_SubTotal;
            this._label_Contractor = orderItemReportItem.Label_Contractor;
            this._label_CopyrightNote = orderItemReportItem.Label_CopyrightNote;
            this._label_CurrentDateTime = orderItemReportItem.Label_CurrentDateTime;
            this._label_Currency = orderItemReportItem.Label_Currency;
            this._label_AddProdTextInfo = orderItemReportItem.Label_AddProdTextInfo;
            // The two text-info labels are the last values copied. After this the object holds the
            // full order-only state.
            this._label_PackageTextInfo = orderItemReportItem.Label_PackageTextInfo;
        }
        /// <summary>
        /// The chained constructor runs first and sets the ticket defaults. The values here then
        /// overwrite them. TicketItem_Canceled therefore comes from the ticket item here, not from
        /// the order item's cancel flag.
        /// </summary>
        public TicketReportElem(OrderItemReportItem orderItemReportItem, TicketItemReportItem ticketItemReportItem)
          : this(orderItemReportItem)
        {
            // The ticket item's values replace the neutral defaults set by the chained
            // constructor. The permission serial number is stored even if it is null.
            this._ticketItem_PermissionSerialNumber = ticketItemReportItem.TicketItem_PermissionSerialNumber;
            this._ticketItem_Canceled = ticketItemReportItem.TicketItem_Canceled;
            this._ticketItem_IsBookingWithoutDatacarrier = ticketItemReportItem.TicketItem_IsBookingWithoutDatacarrier;
            // The ticket contact id replaces the neutral default and is not compared with
            // Order_ContactId or OrderItem_ContactId.
            this._ticketItem_ContactId = ticketItemReportItem.TicketItem_ContactId;
            // A null contact name from the ticket item is stored as it is. The
            // TicketItem_ContactName getter turns it into an empty string when read.
            this._ticketItem_ContactName = ticketItemReportItem.TicketItem_ContactName;
            // The identification serial number is taken from the ticket item unchanged. No
            // normalisation happens here.
            this._ticketItem_IdentificationSerialNumber = ticketItemReportItem.TicketItem_IdentificationSerialNumber;
        }


        /// <summary>
        /// Sort key built from the sales status, independent of the copied
        /// OrderItem_SalesStatusSort. The keys are single-digit strings, so ordinal string order
        /// matches numeric order: "1" booked, "2" cancelled, "3" available, "9" anything else. A
        /// two-digit key such as "10" would sort before "2".
        /// </summary>
        public string TicketItem_SalesStatusSort
        {
            // The key is worked out again on every read, so setting OrderItem_SalesStatus after
            // construction changes the result. For example, CancelledAfterBookingWithSales gives
            // "2".
            get
            {
                // Rows whose status is booked, booked without medium, booked and issued, or
                // ordered all go into the first group. The name getter below uses the same
                // grouping, so the two must change together.
                if (this._orderItem_SalesStatus == SalesStatus.Booked ||
                    this._orderItem_SalesStatus == SalesStatus.BookedWithoutMediumSelling ||
                    this._orderItem_SalesStatus == SalesStatus.BookedAndIssued ||
                    this._orderItem_SalesStatus == SalesStatus.Ordered)
                {
                    // The statuses Booked, BookedWithoutMediumSelling, BookedAndIssued and Ordered
                    // all return "1".
                    return "1";
                }
                else if (this._orderItem_SalesStatus == SalesStatus.Canceled ||
                         this._orderItem_SalesStatus == SalesStatus.CancelledAfterBookingWithoutSales ||
                         this._orderItem_SalesStatus == SalesStatus.CancelledAfterBookingWithSales)
                {
                    // The three cancellation statuses return "2", so they sort after every
                    // booked-group row.
                    return "2";
                }
                else if (this._orderItem_SalesStatus == SalesStatus.Available)
                {
                    // Available is the only status that gives "3".
                    return "3";
                }
                else
                {
                    // Any status not listed above, including ones added to SalesStatus later,
                    // sorts after all known groups.
                    return "9";
                }
            }
        }

        /// <summary>
        /// Display name matching TicketItem_SalesStatusSort group for group. Booked and cancelled
        /// rows show the localized texts taken from the source row. Available shows "?" and any
        /// other status shows "???", neither of them localized.
        /// </summary>
        public string TicketItem_SalesStatusName
        {
            // The name is worked out on every read from the current status. For example, a status
            // of Ordered returns the booked text.
            get
            {
                // These are the same four statuses as in the "1" branch of
                // TicketItem_SalesStatusSort, so a row sorted into the first group shows the
                // booked text.
                if (this._orderItem_SalesStatus == SalesStatus.Booked ||
                    this._orderItem_SalesStatus == SalesStatus.BookedWithoutMediumSelling ||
                    this._orderItem_SalesStatus == SalesStatus.BookedAndIssued ||
                    this._orderItem_SalesStatus == SalesStatus.Ordered)
                {
                    // Can be null if the source row carried no localized text, since it is copied
                    // as-is.
                    return _localizedTextData_SalesStatusBooked;
                }
                else if (this._orderItem_SalesStatus == SalesStatus.Canceled ||
                         this._orderItem_SalesStatus == SalesStatus.CancelledAfterBookingWithoutSales ||
                         this._orderItem_SalesStatus == SalesStatus.CancelledAfterBookingWithSales)
                {
                    // Any of the three cancellation statuses returns the cancelled text, which
                    // matches sort key "2".
                    return _localizedTextData_SalesStatusCanceled;
                }
                else if (this._orderItem_SalesStatus == SalesStatus.Available)
                {
                    // The literal "?" matches sort key "3" and is printed the same in every
                    // language.
                    return "?";
                }
                else
                {
                    // This matches sort key "9" and covers every status not tested above.
                    return "???";
                }
            }
        }

        /// <summary>
        /// The serial number is empty for order-only rows and comes from the ticket item otherwise.
        /// The setter stores null as given, and the getter returns it unchanged.
        /// </summary>
        public string TicketItem_PermissionSerialNumber
        {
            set { this._ticketItem_PermissionSerialNumber = value; }
            get { return this._ticketItem_PermissionSerialNumber; }
        }

        /// <summary>
        /// For an order-only row this starts equal to OrderItem_Canceled, but it is a separate
        /// field, so setting one property later does not change the other.
        /// </summary>
        public bool TicketItem_Canceled
        {
            set { this._ticketItem_Canceled = value; }
            get { return this._ticketItem_Canceled; }
        }

        /// <summary>
        /// This is false for every order-only row, and for ticket rows it comes from the ticket
        /// item.
        /// </summary>
        public bool TicketItem_IsBookingWithoutDatacarrier
        {
            set { this._ticketItem_IsBookingWithoutDatacarrier = value; }
            get { return this._ticketItem_IsBookingWithoutDatacarrier; }
        }

        /// <summary>
        /// The ticket's contact may differ from the order and order item contacts, which are kept
        /// in their own properties.
        /// </summary>
        public Guid TicketItem_ContactId
        {
            set { this._ticketItem_ContactId = value; }
            get { return this._ticketItem_ContactId; }
        }

        /// <summary>
        /// Returns empty instead of null, so report bindings can concatenate or print the contact
        /// name without a null check, even after a setter assigned null.
        /// </summary>
        public string TicketItem_ContactName
        {
            // The setter accepts null. The conversion to empty happens only in the getter, so the
            // field itself can still hold null.
            set { this._ticketItem_ContactName = value; }
            get
            {
                // For example, a stored null returns "" and a stored name is returned unchanged.
                // An empty stored value also comes back as "".
                if ( this._ticketItem_ContactName == null )
                    return string.Empty;
                else 
                    return this._ticketItem_ContactName;
            }
        }

        /// <summary>
        /// The identification serial number is empty for order-only rows. This getter does not turn
        /// null into empty.
        /// </summary>
        public string TicketItem_IdentificationSerialNumber
        {
            set { this._ticketItem_IdentificationSerialNumber = value; }
            get { return this._ticketItem_IdentificationSerialNumber; }
        }

        /// <summary>
        /// This only stores the flag copied from the source row.
        /// </summary>
        public bool IsPackageOrderItem
        {
            set { this._isPackageOrderItem = value; }
            get { return this._isPackageOrderItem; }
        }

        public bool IsMerchandiseOrderItem
        {
            set { this._isMerchandiseOrderItem = value; }
            get { return this._isMerchandiseOrderItem; }
        }

        /// <summary>
        /// The text form of the merchandise flag is kept separately from IsMerchandiseOrderItem,
        /// and the two are not synchronised.
        /// </summary>
        public string IsMerchandiseOrderItemToString
        {
            set { this._isMerchandiseOrderItemToString = value; }
            get { return this._isMerchandiseOrderItemToString; }
        }

        /// <summary>
        /// The backing field for this property is named _orderItemType.
        /// </summary>
        public string OrderItem_Type
        { 
            set { this._orderItemType = value; }
            get { return this._orderItemType; }
        }

        public string OrderItem_TypeDisplayName
        {
            set { this._orderItem_TypeDisplayName = value; }
            get { return this._orderItem_TypeDisplayName; }
        }

        public string OrderItem_TypeSort
        {
            set { this._orderItem_TypeSort = value; }
            get { return this._orderItem_TypeSort; }
        }

        public string OrderItem_SortOrder
        {
            set { this._orderItem_SortOrder = value; }
            get { return this._orderItem_SortOrder; }
        }

        /// <summary>
        /// Null when the row is not a ticket order item. The same holds for the other nullable
        /// ticket fields below.
        /// </summary>
        public Nullable<TicketMediaType> TicketOrderItem_TicketMediaType
        {
            // The property name TicketOrderItem_TicketMediaType is backed by the field
            // _ticketMediaType.
            set { this._ticketMediaType = value; }
            get { return this._ticketMediaType; }
        }

        /// <summary>
        /// The valid-from date stays null when the source row had no ticket order item data.
        /// </summary>
        public Nullable<DateTime> TicketOrderItem_ValidFromDate
        {
            set { this._validFrom = value; }
            get { return this._validFrom; }
        }

        public Nullable<bool> TicketOrderItem_IsDepotTicket
        {
            set { this._isDepotTicket = value; }
            get { return this._isDepotTicket; }
        }

        public Nullable<bool> TicketOrderItem_IssueOnSameTicket
        {
            set { this._issueOnSameTicket = value; }
            get { return this._issueOnSameTicket; }
        }

        /// <summary>
        /// The order id is shared by every row built from the same order.
        /// </summary>
        public Guid Order_Id
        {
            set { this._order_Id = value; }
            get { return this._order_Id; }
        }

        public string OrderItem_ProductNameAndConsumerCategory
        {
            set { this._orderItem_ProductNameAndConsumerCategory = value; }
            get { return this._orderItem_ProductNameAndConsumerCategory; }
        }

        /// <summary>
        /// Changing the order date also changes what Order_ConfirmationNumber returns for rows with
        /// no stored number, because the fallback reads this field.
        /// </summary>
        public DateTime Order_Date
        {
            set { this._order_Date = value; }
            get { return this._order_Date; }
        }

        /// <summary>
        /// The order price is the order total as copied, separate from the item-level
        /// OrderItem_Price.
        /// </summary>
        public Financial.Money Order_Price
        {
            set { this._order_price = value; }
            get { return this._order_price; }
        }


        public string Order_PaymentTransactionCode
        {
            set { this._order_PaymentTransactionCode = value; }
            get { return this._order_PaymentTransactionCode; }
        }        

        /// <summary>
        /// The voucher number is copied as given, with no fallback, unlike the confirmation number.
        /// </summary>
        public string Order_VoucherNumber
        {
            set { this._order_VoucherNumber = value; }
            get { return this._order_VoucherNumber; }
        }

        /// <summary>
        /// Never empty when read. A null or empty stored number falls back to the order date's tick
        /// count as a string. For example, an order dated 0001-01-01 00:00:01 yields "10000000",
        /// since one tick is 100 ns. Rows without a number can still be grouped or keyed by order,
        /// but two orders with the same timestamp get the same value.
        /// </summary>
        public string Order_ConfirmationNumber
        {
            // The setter stores null or empty as given. The fallback is applied only when reading,
            // so Order_ConfirmationNumberDisplayName still sees the raw value.
            set { this._order_ConfirmationNumber = value; }
            get 
            {
                // A stored value such as "4711" is returned unchanged. Only a null or empty value
                // makes the getter use the date ticks.
                if (!String.IsNullOrEmpty(this._order_ConfirmationNumber)) { return this._order_ConfirmationNumber; }
                else { return this._order_Date.Ticks.ToString(); }
            }
        }

        /// <summary>
        /// Reads the stored field directly rather than Order_ConfirmationNumber, so printed output
        /// shows "-" instead of the tick-count fallback.
        /// </summary>
        public string Order_ConfirmationNumberDisplayName
        {
            set { ; }
            get
            {
                // The test is the same as in Order_ConfirmationNumber. For example, an empty
                // stored value returns "-" here but a tick string there.
                if (!String.IsNullOrEmpty(this._order_ConfirmationNumber)) { return this._order_ConfirmationNumber; }
                else { return "-"; }
            }
        }
        /// <summary>
        /// The order contact id is copied from the source row and is not defaulted here.
        /// </summary>
        public Guid Order_ContactId
        {
            set { this._order_ContactId = value; }
            get { return this._order_ContactId; }
        }

        public Guid OrderItem_Id
        {
            set { this._orderItem_Id = value; }
            get { return this._orderItem_Id; }
        }

        public Guid OrderItem_ProductId
        {
            set { this._orderItem_ProductId = value; }
            get { return this._orderItem_ProductId; }
        }

        public string OrderItem_ProductName
        {
            set { this._orderItem_ProductName = value; }
            get { return this._orderItem_ProductName; }
        }

        /// <summary>
        /// Backed by the additional-product fields, filled in the constructor from
        /// IsAdditionalProductOrderItem.
        /// </summary>
        public bool IsAddProdOrdItem
        {
            // The short property name is backed by _isAdditionalProductOrderItem.
            set { this._isAdditionalProductOrderItem = value; }
            get { return this._isAdditionalProductOrderItem; }
        }

        /// <summary>
        /// The text form of the additional-product flag. It is not recomputed when IsAddProdOrdItem
        /// changes.
        /// </summary>
        public string IsAddProdOrdItemStr
        {
            set { this._isAdditionalProductOrderItemToString = value; }
            get { return this._isAdditionalProductOrderItemToString; }
        }

        public string OrderItem_ProductCategoryDisplayName
        {
            set { this._orderItem_ProductCategoryDisplayName = value; }
            get { return this._orderItem_ProductCategoryDisplayName; }
        }

        /// <summary>
        /// The category object is kept beside its display name, and the two are set independently.
        /// </summary>
        public Category OrderItem_ProductCategory
        {
            set { this._orderItem_ProductCategory = value; }
            get { return this._orderItem_ProductCategory; }
        }

        public Product OrderItem_Product
        {
            set { this._orderItem_Product = value; }
            get { return this._orderItem_Product; }
        }

        /// <summary>
        /// The quantity object and OrderItem_QuantityNumber are separate fields and are not kept in
        /// step.
        /// </summary>
        public Quantity OrderItem_Quantity
        {
            set { this._orderItem_Quantity = value; }
            get { return this._orderItem_Quantity; }
        }

        public decimal OrderItem_QuantityNumber
        {
            set { this._orderItem_QuantityNumber = value; }
            get { return this._orderItem_QuantityNumber; }
        }

        /// <summary>
        /// The cancellation quantity is copied as given. The class does no arithmetic with it.
        /// </summary>
        public Quantity OrderItem_CancelationQuantity
        {
            set { this._orderItem_CancelationQuantity = value; }
            get { return this._orderItem_CancelationQuantity; }
        }

        /// <summary>
        /// Carried separately from OrderItem_QuantityNumber. Both are copied as given and not
        /// derived from each other here.
        /// </summary>
        public decimal OrderItem_SignedQuantityNumber
        {
            set { this._orderItem_SignedQuantityNumber = value; }
            get { return this._orderItem_SignedQuantityNumber; }
        }

        public Quantity OrderItem_SignedQuantity
        {
            set { this._orderItem_SignedQuantity = value; }
            get { return this._orderItem_SignedQuantity; }
        }

        public Guid OrderItem_ContactId
        {
            set { this._orderItem_ContactId = value; }
            get { return this._orderItem_ContactId; }
        }

        /// <summary>
        /// The item price is kept as Money, as a currency code and as a decimal amount, and each of
        /// the three is set on its own.
        /// </summary>
        public Financial.Money OrderItem_Price
        {
            set { this._orderItem_Price = value; }
            get { return this._orderItem_Price; }
        }

        public string OrderItem_PriceCurrencyISOTextCode
        {
            set { this._orderItem_PriceCurrencyISOTextCode = value; }
            get { return this._orderItem_PriceCurrencyISOTextCode; }
        }

        /// <summary>
        /// This decimal amount is stored separately and is not read from OrderItem_Price.
        /// </summary>
        public decimal OrderItem_PriceAmount
        {
            set { this._orderItem_PriceAmount = value; }
            get { return this._orderItem_PriceAmount; }
        }

        public Financial.Money OrderItem_UnitPrice
        {
            set { this._orderItem_UnitPrice = value; }
            get { return this._orderItem_UnitPrice; }
        }
        
        public decimal OrderItem_Discount
        {
            set { this._orderItem_Discount = value; }
            get { return this._orderItem_Discount; }
        }

        /// <summary>
        /// The tax rate is stored as given. Its scale, percent or fraction, is whatever the source
        /// row used.
        /// </summary>
        public decimal OrderItem_TaxRate
        {
            set { this._orderItem_TaxRate = value; }
            get { return this._orderItem_TaxRate; }
        }

        public string OrderItem_ConsumerCategoryDisplayName
        {
            set { this._orderItem_ConsumerCategoryDisplayName = value; }
            get { return this._orderItem_ConsumerCategoryDisplayName; }
        }

        public Category OrderItem_ConsumerCategory
        {
            set { this._orderItem_ConsumerCategory = value; }
            get { return this._orderItem_ConsumerCategory; }
        }

        public Category OrderItem_PriceCategory
        {
            set { this._orderItem_PriceCategory = value; }
            get { return this._orderItem_PriceCategory; }
        }

        /// <summary>
        /// Changing this after construction does not change TicketItem_Canceled.
        /// </summary>
        public bool OrderItem_Canceled
        {
            set { this._orderItem_Canceled = value; }
            get { return this._orderItem_Canceled; }
        }

        /// <summary>
        /// This id is copied as given and is not checked against OrderItem_Canceled.
        /// </summary>
        public Guid OrderItem_CancellationOrderItemId
        {
            set { this._orderItem_CancellationOrderItemId = value; }
            get { return this._orderItem_CancellationOrderItemId; }
        }

        public bool OrderItem_Valid
        {
            set { this._orderItem_Valid = value; }
            get { return this._orderItem_Valid; }
        }

        /// <summary>
        /// Both TicketItem_SalesStatusSort and TicketItem_SalesStatusName read this field, so
        /// setting it changes both on their next read.
        /// </summary>
        public SalesStatus OrderItem_SalesStatus
        {
            set { this._orderItem_SalesStatus = value; }
            get { return this._orderItem_SalesStatus; }
        }

        /// <summary>
        /// The copied status name is independent of the localized texts that
        /// TicketItem_SalesStatusName uses.
        /// </summary>
        public string OrderItem_SalesStatusName
        {
            set { this._orderItem_SalesStatusName = value; }
            get { return this._orderItem_SalesStatusName; }
        }

        public string OrderItem_SalesStatusSort
        {
            set { this._orderItem_SalesStatusSort = value; }
            get { return this._orderItem_SalesStatusSort; }
        }

        /// <summary>
        /// The login client and user names for the order item are kept apart from Login_ClientName
        /// and Login_UserName further down.
        /// </summary>
        public string OrderItem_LoginClientName
        {
            set { this._orderItem_LoginClientName = value; }
            get { return this._orderItem_LoginClientName; }
        }

        public string OrderItem_LoginUserName
        {
            set { this._orderItem_LoginUserName = value; }
            get { return this._orderItem_LoginUserName; }
        }

        public string OrderItem_LoginOposCashdeskId
        {
            set { }
            get { return string.Empty; }
        }

        public string OrderItem_LoginPointOfSale
        {
            set { this._orderItem_LoginPointOfSale = value; }
            get { return this._orderItem_LoginPointOfSale; }
        }

        public string OrderItem_LoginOposUserId
        {
            set { this._orderItem_LoginOposUserId = value; }
            get { return this._orderItem_LoginOposUserId; }
        }

        /// <summary>
        /// The contractor id is set through its property in the constructor, and the name is
        /// written to the backing field directly.
        /// </summary>
        public Guid Contractor_Id
        {
            set { this._contractor_Id = value; }
            get { return this._contractor_Id; }
        }

        public string Contractor_Name
        {
            set { this._contractor_Name = value; }
            get { return this._contractor_Name; }
        }

        /// <summary>
        /// The session-level login details are copied once from the source row and are not derived
        /// from the OrderItem_Login values.
        /// </summary>
        public string Login_ClientName
        {
            set { this._login_ClientName = value; }
            get { return this._login_ClientName; }
        }

        public string Login_UserName
        {
            set { this._login_UserName = value; }
            get { return this._login_UserName; }
        }

        public string Login_AddressInfo
        {
            set { this._login_AddressInfo = value; }
            get { return this._login_AddressInfo; }
        }

        public string Login_CashDeskName
        {
            set { this._login_CashDeskName = value; }
            get { return this._login_CashDeskName; }
        }

        /// <summary>
        /// The cash desk address is kept as three separate strings, for name, street and city.
        /// </summary>
        public string Login_CashDeskAdressName
        {
            set { this._login_CashDeskAdressName = value; }
            get { return this._login_CashDeskAdressName; }
        }

        public string Login_CashDeskAdressStreet
        {
            set { this._login_CashDeskAdressStreet = value; }
            get { return this._login_CashDeskAdressStreet; }
        }

        public string Login_CashDeskAdressCity
        {
            set { this._login_CashDeskAdressCity = value; }
            get { return this._login_CashDeskAdressCity; }
        }

        public string Login_OposUserId
        {
            set { this._login_OposUserId = value; }
            get { return this._login_OposUserId; }
        }

        public string Login_OposDeviceNumber
        {
            set { this._login_OposDeviceNumber = value; }
            get { return this._login_OposDeviceNumber; }
        }

        /// <summary>
        /// The label properties only carry captions and are not used by any computed getter in this
        /// class.
        /// </summary>
        public string Label_TimeFrame
        {
            set { this._label_TimeFrame = value; }
            get { return this._label_TimeFrame; }
        }

        public string Label_Permission
        {
            set { this._label_Permission = value; }
            get { return this._label_Permission; }
        }

        public string Label_OrderDate
        {
            set { this._label_OrderDate = value; }
            get { return this._label_OrderDate; }
        }

        public string Label_User
        {
            set { this._label_User = value; }
            get { return this._label_User; }
        }

        public string Label_Client
        {
            set { this._label_Client = value; }
            get { return this._label_Client; }
        }

        public string Label_PointOfSale
        {
            set { this._label_PointOfSale = value; }
            get { return this._label_PointOfSale; }
        }

        /// <summary>
        /// The caption for the confirmation number column. It does not depend on which confirmation
        /// getter a layout binds to.
        /// </summary>
        public string Label_ConfirmationNumber
        {
            set { this._label_ConfirmationNumber = value; }
            get { return this._label_ConfirmationNumber; }
        }

        public string Label_AddProdTextInfo
        {
            set { this._label_AddProdTextInfo = value; }
            get { return this._label_AddProdTextInfo; }
        }

        public string Label_PackageTextInfo
        {
            set { this._label_PackageTextInfo = value; }
            get { return this._label_PackageTextInfo; }
        }

        public string Label_VoucherNumber
        {
            set { this._label_VoucherNumber = value; }
            get { return this._label_VoucherNumber; }
        }

        public string Label_OrderNumber
        {
            set { this._label_OrderNumber = value; }
            get { return this._label_OrderNumber; }
        }

        public string Label_ProductionDate
        {
            set { this._label_ProductionDate = value; }
            get { return this._label_ProductionDate; }
        }

        public string Label_OrderItemType
        {
            set { this._label_OrderItemType = value; }
            get { return this._label_OrderItemType; }
        }

        public string Label_ContractorsSelected
        {
            set { this._label_ContractorsSelected = value; }
            get { return this._label_ContractorsSelected; }
        }

        public string Label_ReportIdByText
        {
            set { this._label_ReportIdByText = value; }
            get { return this._label_ReportIdByText; }
        }

        public string Label_ApplicationName
        {
            set { this._label_ApplicationName = value; }
            get { return this._label_ApplicationName; }
        }

        /// <summary>
        /// The delimiter text is stored as copied and is not combined with the filter dates here.
        /// </summary>
        public string Label_TimeRangeDelimiter
        {
            set { this._label_TimeRangeDelimiter = value; }
            get { return this._label_TimeRangeDelimiter; }
        }

        public string Label_Page
        {
            set { this._label_Page = value; }
            get { return this._label_Page; }
        }

        public string Label_ReportExecutionTime
        {
            set { this._label_ReportExecutionTime = value; }
            get { return this._label_ReportExecutionTime; }
        }

        public string Label_POSInfo
        {
            set { this._label_POSInfo = value; }
            get { return this._label_POSInfo; }
        }

        public string Label_ReportName
        {
            set { this._label_ReportName = value; }
            get { return this._label_ReportName; }
        }

        public string Label_Date
        {
            set { this._label_Date = value; }
            get { return this._label_Date; }
        }

        public string Label_TransactionType
        {
            set { this._label_TransactionType = value; }
            get { return this._label_TransactionType; }
        }

        public string Label_ProductName
        {
            set { this._label_ProductName = value; }
            get { return this._label_ProductName; }
        }

        public string Label_ConsumerCategory
        {
            set { this._label_ConsumerCategory = value; }
            get { return this._label_ConsumerCategory; }
        }

        public string Label_ProductCategory
        {
            set { this._label_ProductCategory = value; }
            get { return this._label_ProductCategory; }
        }

        public string Label_Quantity
        {
            set { this._label_Quantity = value; }
            get { return this._label_Quantity; }
        }

        public string Label_Price
        {
            set { this._label_Price = value; }
            get { return this._label_Price; }
        }

        public string Label_UnitPrice
        {
            set { this._label_UnitPrice = value; }
            get { return this._label_UnitPrice; }
        }

        public string Label_Sum
        {
            set { this._label_Sum = value; }
            get { return this._label_Sum; }
        }

        public string Label_SubTotal
        {
            set { this._label_SubTotal = value; }
            get { return this._label_SubTotal; }
        }

        public string Label_Total
        {
            set { this._label_Total = value; }
            get { return this._label_Total; }
        }

        public string Label_Contractor
        {
            set { this._label_Contractor = value; }
            get { return this._label_Contractor; }
        }

        public string Label_CopyrightNote
        {
            set { this._label_CopyrightNote = value; }
            get { return this._label_CopyrightNote; }
        }

        public string Label_CurrentDateTime
        {
            set { this._label_CurrentDateTime = value; }
            get { return this._label_CurrentDateTime; }
        }

        public string Label_Currency
        {
            set { this._label_Currency = value; }
            get { return this._label_Currency; }
        }

        /// <summary>
        /// The filter values describe the report request and are the same on every row copied from
        /// the same source.
        /// </summary>
        public Guid Filter_ContactId
        {
            set { this._filter_ContactId = value; }
            get { return this._filter_ContactId; }
        }

        public string Filter_Language
        {
            set { this._filter_Language = value; }
            get { return this._filter_Language; }
        }

        public string Filter_ConfirmationId
        {
            set { this._filter_ConfirmationId = value; }
            get { return this._filter_ConfirmationId; }
        }

        /// <summary>
        /// The Identification filter object is stored as a reference copy of the source property
        /// value.
        /// </summary>
        public Identification Filter_Identification
        {
            set { this._filter_Identification = value; }
            get { return this._filter_Identification; }
        }

        /// <summary>
        /// Start and end of the report's filter range are copied unchanged. No ordering between
        /// them is checked here.
        /// </summary>
        public DateTime Filter_StartDate
        {
            set { this._filter_StartDate = value; }
            get { return this._filter_StartDate; }
        }

        /// <summary>
        /// The end date is stored as given, and no time-of-day adjustment happens here.
        /// </summary>
        public DateTime Filter_EndDate
        {
            set { this._filter_EndDate = value; }
            get { return this._filter_EndDate; }
        }

        //private fields
        private TicketReportElem() { }

        /// <summary>
        /// These two fields are returned by TicketItem_SalesStatusName for the booked and cancelled
        /// groups.
        /// </summary>
        private string _localizedTextData_SalesStatusBooked;
        private string _localizedTextData_SalesStatusCanceled;

        /// <summary>
        /// The ticket fields hold either the neutral defaults or, after the two-argument
        /// constructor, the ticket item's values.
        /// </summary>
        private string _ticketItem_PermissionSerialNumber;
        private bool _ticketItem_Canceled;
        private bool _ticketItem_IsBookingWithoutDatacarrier;
        private Guid _ticketItem_ContactId;
        private string _ticketItem_ContactName;
        private string _ticketItem_IdentificationSerialNumber;

        private bool _isPackageOrderItem;
        private bool _isMerchandiseOrderItem;
        /// <summary>
        /// Starts as empty, but the constructor overwrites it with the source value, which may be
        /// null.
        /// </summary>
        private string _isMerchandiseOrderItemToString = "";
        private string _orderItemType;
        private string _orderItem_TypeDisplayName;
        private string _orderItem_TypeSort;
        private string _orderItem_SortOrder;
        /// <summary>
        /// These nullable fields keep null when the source row is not a ticket order item.
        /// </summary>
        private Nullable<TicketMediaType> _ticketMediaType;
        private Nullable<DateTime> _validFrom;
        private Nullable<Boolean> _isDepotTicket;
        private Nullable<Boolean> _issueOnSameTicket;

        private Guid _order_Id;
        private string _orderItem_ProductNameAndConsumerCategory;
        /// <summary>
        /// Besides Order_Date, the Order_ConfirmationNumber fallback reads this field.
        /// </summary>
        private DateTime _order_Date;
        private Financial.Money _order_price;
        private string _order_PaymentTransactionCode;        
        private string _order_VoucherNumber;
        /// <summary>
        /// The raw confirmation number may be empty but not null after construction, because the
        /// constructor turns null into empty.
        /// </summary>
        private string _order_ConfirmationNumber;
        private Guid _order_ContactId;

        private Guid _orderItem_Id;
        private Guid _orderItem_ProductId;
        private string _orderItem_ProductName;
        private bool _isAdditionalProductOrderItem;
        /// <summary>
        /// Same as above: the constructor's copy replaces this initial empty string.
        /// </summary>
        private string _isAdditionalProductOrderItemToString = "";
        private string _orderItem_ProductCategoryDisplayName;
        private Category _orderItem_ProductCategory;
        private Product _orderItem_Product;
        private Quantity _orderItem_Quantity;
        private decimal _orderItem_QuantityNumber;
        private Quantity _orderItem_CancelationQuantity;
        private decimal _orderItem_SignedQuantityNumber;
        private Quantity _orderItem_SignedQuantity;
        private Guid _orderItem_ContactId;
        private Financial.Money _orderItem_Price;
        private string _orderItem_PriceCurrencyISOTextCode;
        private decimal _orderItem_PriceAmount;
        private Financial.Money _orderItem_UnitPrice;
        private decimal _orderItem_Discount;
        private decimal _orderItem_TaxRate;
        private string _orderItem_ConsumerCategoryDisplayName;
        private Category _orderItem_ConsumerCategory;
        private Category _orderItem_PriceCategory;
        private bool _orderItem_Canceled;
        private Guid _orderItem_CancellationOrderItemId;
        private bool _orderItem_Valid;
        /// <summary>
        /// The stored status that the TicketItem_ sort and name getters branch on.
        /// </summary>
        private SalesStatus _orderItem_SalesStatus;
        private string _orderItem_SalesStatusName;
        private string _orderItem_SalesStatusSort;
        private string _orderItem_LoginClientName;
        private string _orderItem_LoginUserName;
        private string _orderItem_LoginPointOfSale;
        private string _orderItem_LoginOposUserId;

        private Guid _contractor_Id;
        private string _contractor_Name;

        private string _login_ClientName;
        private string _login_UserName;
        private string _login_AddressInfo;
        private string _login_CashDeskName;
        private string _login_CashDeskAdressName;
        private string _login_CashDeskAdressStreet;
        private string _login_CashDeskAdressCity;
        private string _login_OposUserId;
        private string _login_OposDeviceNumber;

        /// <summary>
        /// The label fields are filled once in the constructor and are otherwise changed only
        /// through their setters.
        /// </summary>
        private string _label_TimeFrame;
        private string _label_Permission;
        private string _label_OrderDate;
        private string _label_User;
        private string _label_Client;
        private string _label_PointOfSale;
        private string _label_ConfirmationNumber;
        private string _label_AddProdTextInfo;
        private string _label_PackageTextInfo;
        private string _label_VoucherNumber;
        private string _label_OrderNumber;
        private string _label_ProductionDate;
        private string _label_OrderItemType;
        private string _label_ContractorsSelected;
        private string _label_ReportIdByText;
        private string _label_ApplicationName;
        private string _label_TimeRangeDelimiter;
        private string _label_Page;
        private string _label_ReportExecutionTime;
        private string _label_POSInfo;
        private string _label_ReportName;
        private string _label_Date;
        private string _label_TransactionType;
        private string _label_ProductName;
        private string _label_ConsumerCategory;
        private string _label_ProductCategory;
        private string _label_Quantity;
        private string _label_Price;
        private string _label_UnitPrice;
        private string _label_Sum;
        private string _label_SubTotal;
        private string _label_Total;
        private string _label_Contractor;
        private string _label_CopyrightNote;
        private string _label_CurrentDateTime;
        private string _label_Currency;

        /// <summary>
        /// The filter fields mirror the source row's filter and are not read by any getter with
        /// logic.
        /// </summary>
        private Guid _filter_ContactId;
        private string _filter_Language;
        private string _filter_ConfirmationId;
        private Identification _filter_Identification;
        /// <summary>
        /// The start and end dates are plain DateTime values, copied without checking their kind or
        /// time zone.
        /// </summary>
        private DateTime _filter_StartDate;
        private DateTime _filter_EndDate;
    }
}
