/*
 * Exposes one order and one of its order items to a report as a flat set of read-only properties:
 * each getter reads the order, the order item, the attached ticket item rows, the contractor data,
 * the localized texts or the search criteria, and turns them into display strings, sort keys,
 * signed quantities or money in a known currency. The public constructor first runs a chained
 * constructor with the order data, then swaps in the text, filter and contractor objects that most
 * label, login and price getters read. Ticket item rows are attached through the
 * TicketOrderItem_TicketItemReportItems setter, and several multiline ticket properties lay out
 * their text so that the columns line up row for row. Every price passes through
 * CheckAndCompleteCurrency, which fills an unset currency from the contractor's default. Sales
 * statuses are folded into the same groups by the name getter and by the sort-key getter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;

namespace TorvoZo.Oss.SalesServices
{
    public partial class OrderItemReportItem
        : ReportItem
    {
        /// <summary>
        /// Read by the Order_* getters without a null check, so they throw NullReferenceException
        /// when no order is set; only OrderItem_LoginPointOfSale tests it for null first.
        /// </summary>
        private Order _order;
        /// <summary>
        /// Most OrderItem_* getters dereference this directly; only the two first-reservation
        /// getters test it for null, and IsPackageOrderItem treats null as "not a package".
        /// </summary>
        private OrderItem _orderItem;


        // ticket informations
        private TicketMediaType? _ticketMediaType;
        /// <summary>
        /// These nullable ticket fields are handed out unchanged by the TicketOrderItem_ getters,
        /// so a null value reaches the report as null rather than as a default.
        /// </summary>
        private DateTime? _validFrom;
        private bool? _isDepotTicket;
        private bool? _issueOnSameTicket;
        /// <summary>
        /// The serial-number, reservation-user, reservation-time and reservation-date getters treat
        /// null and an empty list alike. ToString tests only for null, and an empty list there
        /// simply adds no ticket blocks.
        /// </summary>
        private List<TicketItemReportItem> _ticketItemReportItems;

        // login informations
        private string _orderItem_LoginClientName;
        private string _orderItem_LoginUserName;
        private string _orderItem_LoginOposUserId;
        /// <summary>
        /// Starts as an empty instance and is replaced by the public constructor. Every Label_
        /// getter and the status and type display names read through this reference, so a null
        /// argument there makes them throw.
        /// </summary>
        private LocalizedTextData _localizedTextData = new LocalizedTextData();

        // contractor informations
        private ContractorData _contractorData = new ContractorData();

        /// <summary>
        /// Only the Filter_ getters read this, and they pass its values through unchanged.
        /// </summary>
        private SearchCriteria _filterCriteria = new SearchCriteria();

        /// <summary>
        /// Drives IsMerchandiseOrderItem, its "1"/"0" form, the type display name and the type sort
        /// key. The default "OrderItem" matches neither the ticket nor the package string, so it
        /// falls into the merchandise or "other" branch of each.
        /// </summary>
        private string _orderItemType = "OrderItem";
        /// <summary>
        /// Returned unchanged by OrderItem_SortOrder. Because it is a string, a report sorting on
        /// it compares characters, not numbers.
        /// </summary>
        private string _orderItemSortOrder = "0000";

        /// <summary>
        /// These zero defaults let the quantity and price getters return zero rather than throw
        /// when nothing else has set them.
        /// </summary>
        private Quantity _itemQuantity = Quantity.Zero;
        private Money _itemPrice = Money.Zero;
        private Price _packagePriceCalculated = Price.Zero;
        

        /// <summary>
        /// Leaves every field at its initialiser, with _order and _orderItem null. Being private,
        /// it can only be reached from inside the class.
        /// </summary>
        private OrderItemReportItem()
        { /*invisible*/ }

        /// <summary>
        /// The chained constructor runs first with the order data. The localized texts, filter and
        /// contractor data are then replaced, overriding the empty defaults from the field
        /// initialisers.
        /// </summary>
        public OrderItemReportItem
        (
            LocalizedTextData localizedTextData,
            SearchCriteria filterCriteria,
            ContractorData contractorData,
            Order order,
            OrderItem orderItem,
            string parentId,
            decimal itemQuantityNumber,
            int itemLevel
        )
            : this(order, orderItem, parentId, itemQuantityNumber, itemLevel)
        {
             // Stored exactly as given. A null here replaces the non-null default, and later reads
             // of labels, filter values or contractor data would then throw.
             _localizedTextData = localizedTextData;
            _filterCriteria = filterCriteria;
            _contractorData = contractorData;
        }

        /// <summary>
        /// Delegates to IsPackageOrderItem, so both names always give the same answer.
        /// </summary>
        public Boolean OrderItem_IsPackageOrderItem
        {
            get
            {
                return this.IsPackageOrderItem;
            }
        }

        public Boolean IsPackageOrderItem
        {
            get
            {

                // A package item is recognised by its runtime type, while IsMerchandiseOrderItem
                // and the other type checks compare the _orderItemType string. The two can
                // disagree if that string is not set to match.
                if (!(_orderItem is PackageOrderItem))
                {
                    // A null _orderItem also ends here, because an "is" test is false for null.
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Anything other than the ticket or package type strings counts as merchandise, including
        /// the default "OrderItem".
        /// </summary>
        public bool IsMerchandiseOrderItem
        {
            get
            {
                // String comparison with != is ordinal and case-sensitive, so a differently cased
                // "ticketorderitem" would count as merchandise.
                if (_orderItemType != "TicketOrderItem" && _orderItemType != "PackageOrderItem")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Repeats the test of IsMerchandiseOrderItem and renders it as "1" or "0". The two must be
        /// changed together or they will disagree.
        /// </summary>
        public string IsMerchandiseOrderItemToString
        {
            get
            {
                if (_orderItemType != "TicketOrderItem" && _orderItemType != "PackageOrderItem")
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
        }

        public string OrderItem_Type
        {
            get
            {
                return _orderItemType;
            }
        }

        /// <summary>
        /// Uses the same three-way split as OrderItem_TypeSort: the default "OrderItem" and
        /// "MerchandiseOrderItem" both get the merchandise label.
        /// </summary>
        public string OrderItem_TypeDisplayName
        {
            get
            {
                if (_orderItemType == "TicketOrderItem")
                {
                    return _localizedTextData.Tickets;
                }
                else if (_orderItemType == "PackageOrderItem")
                {
                    return _localizedTextData.Packages;
                }
                else
                {
                    return _localizedTextData.Merchandise;
                }
            }
        }

        /// <summary>
        /// The sort keys put packages (1) first, tickets (2) second and all other types (3) last.
        /// MerchandiseOrderItem and unknown types share key 3.
        /// </summary>
        public string OrderItem_TypeSort
        {
            get
            {
                if (_orderItemType == "TicketOrderItem")
                {
                    return "2";
                }
                else if (_orderItemType == "PackageOrderItem")
                {
                    return "1";
                }
                else if (_orderItemType == "MerchandiseOrderItem")
                {
                    // The explicit merchandise branch and the fallback give the same key, so for
                    // example "OrderItem" also sorts as "3".
                    return "3";
                }
                else
                {
                    return "3";
                }
            }
        }

        public string OrderItem_SortOrder
        {
            get
            {
                return _orderItemSortOrder;
            }
        }

        public TicketMediaType? TicketOrderItem_TicketMediaType
        {
            get
            {
                return _ticketMediaType;
            }
        }

        public DateTime? TicketOrderItem_ValidFromDate
        {
            get
            {
                return _validFrom;
            }
        }

        public bool? TicketOrderItem_IsDepotTicket
        {
            get
            {
                return _isDepotTicket;
            }
        }

        public bool? TicketOrderItem_IssueOnSameTicket
        {
            get
            {
                return _issueOnSameTicket;
            }
        }

        /// <summary>
        /// The setter stores the list reference as given, and the getters read it afresh on every
        /// call, so changes made to that list later show up in the next read.
        /// </summary>
        public List<TicketItemReportItem> TicketOrderItem_TicketItemReportItems
        {
            get
            {
                return _ticketItemReportItems;
            }
            set
            {
                _ticketItemReportItems = value;
            }
        }

        public Guid Order_Id
        {
            get
            {
                return _order.Id;
            }
        }

        /// <summary>
        /// Each ticket gives an optional contact name line, then the permission serial and the
        /// identification serial. Tickets are separated by a blank line (two CRLFs), and the
        /// separator is added only once text already exists. TicketItem_ContactName is
        /// dereferenced, so a null name throws here.
        /// </summary>
        public String TicketItem_PermissionAndIdentificationSerialNumbers
        {
            get
            {
                // Example with two tickets: contact name C with permission serial P1 and
                // identification serial I1, then no contact with P2 and I2. This gives
                // "C\r\nP1\r\nI1\r\n\r\nP2\r\nI2".
                if (_ticketItemReportItems != null
                    && _ticketItemReportItems.Count > 0
                )
                {
                    StringBuilder serialNumbers = new StringBuilder();
                    foreach (TicketItemReportItem individualTicketItemData in _ticketItemReportItems)
                    {
                        // The separator test looks at what has been written so far, not at the
                        // ticket index. If the first ticket contributes nothing (empty name, both
                        // serials null), the second ticket starts without a blank line.
                        if (serialNumbers.Length > 0)
                        {
                            serialNumbers.Append("\r\n");
                            serialNumbers.Append("\r\n");
                        }

                        if (individualTicketItemData.TicketItem_ContactName.Length > 0)
                        {
                                serialNumbers.Append(individualTicketItemData.TicketItem_ContactName);
                                serialNumbers.Append("\r\n");
                        }

                        // The permission serial line ends with a CRLF but the identification
                        // serial does not, so line breaks between tickets come only from the
                        // separator above.
                        if (individualTicketItemData.TicketItem_PermissionSerialNumber != null)
                        {
                            serialNumbers.Append(individualTicketItemData.TicketItem_PermissionSerialNumber.ToString());
                            serialNumbers.Append("\r\n");
                        }

                        if (individualTicketItemData.TicketItem_IdentificationSerialNumber != null)
                        {
                            serialNumbers.Append(individualTicketItemData.TicketItem_IdentificationSerialNumber.ToString());
                        }
                    }
                    return serialNumbers.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Prefers the first ticket item's producer. Without ticket items it scans the state
        /// history and keeps the last Booked entry it meets, so with several Booked entries the
        /// last one in history order wins. With none it returns an empty string.
        /// </summary>
        public String TicketItem_FirstReservationProductionUser
        {
            get
            {
                if (_ticketItemReportItems != null
                    && _ticketItemReportItems.Count > 0
                )
                {
                    // Only the first ticket item is consulted; producers stored on later ticket
                    // items never affect this value.
                    TicketItemReportItem theFirstTicketItemReportItem = _ticketItemReportItems[0];
                    return theFirstTicketItemReportItem.ReservationProductionUser;
                }
                else
                if (_orderItem != null)
                {
                    String reservationProductionUserName = "";
                    // History entries are enumerated in stored order. Entries that are not
                    // SalesStatusOrderStateHistory become null through "as" and are skipped.
                    foreach (OrderStateHistory orderStateHistory in _orderItem.OrderStateHistories)
                    {
                        SalesStatusOrderStateHistory salesStatusOrderStateHistory = orderStateHistory as SalesStatusOrderStateHistory;
                        if (salesStatusOrderStateHistory != null
                            && salesStatusOrderStateHistory.SalesStatus == SalesStatus.Booked
                        )
                        {
                            // Each Booked match overwrites the previous one, which is why the last
                            // Booked entry in the sequence wins.
                            reservationProductionUserName = salesStatusOrderStateHistory.ChangedByUserName;
                        }
                    }
                    return reservationProductionUserName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Follows the same precedence as TicketItem_FirstReservationProductionUser.
        /// DateTime.MinValue means no ticket item and no Booked history entry was found, and
        /// callers formatting this value will show that minimum date rather than a blank.
        /// </summary>
        public DateTime TicketItem_FirstReservationProductionDateTime
        {
            get
            {
                if (_ticketItemReportItems != null
                    && _ticketItemReportItems.Count > 0
                )
                {
                    return _ticketItemReportItems[0].ReservationProductionTime;
                }
                else
                if (_orderItem != null)
                {
                    // MinValue stays as the result when no Booked entry exists, which matches the
                    // final else branch.
                    DateTime reservationProductionDateTime = DateTime.MinValue;
                    foreach (OrderStateHistory orderStateHistory in _orderItem.OrderStateHistories)
                    {
                        SalesStatusOrderStateHistory salesStatusOrderStateHistory = orderStateHistory as SalesStatusOrderStateHistory;
                        if (salesStatusOrderStateHistory != null
                            && salesStatusOrderStateHistory.SalesStatus == SalesStatus.Booked
                        )
                        {
                            // Later Booked entries overwrite earlier ones, as in the user-name
                            // getter, so the time and user both come from the same last Booked
                            // entry.
                            reservationProductionDateTime = salesStatusOrderStateHistory.ChangedAt;
                        }
                    }
                    return reservationProductionDateTime;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Date and time are formatted with the current culture's short patterns, so the output
        /// changes with the thread culture.
        /// </summary>
        public String TicketItem_FirstReservationProductionDateTimeToString
        {
            get
            {
                // Reads the getter once, so the date part and the time part come from the same
                // value. With no reservation found, both show DateTime.MinValue.
                DateTime reservationProductionDateTime = this.TicketItem_FirstReservationProductionDateTime;
                return reservationProductionDateTime.ToShortDateString() + " " + reservationProductionDateTime.ToShortTimeString();
            }
        }

        public String TicketItem_FirstReservationProductionDateTimeToTimeDateString
        {
            get
            {
                DateTime reservationProductionDateTime = this.TicketItem_FirstReservationProductionDateTime;
                // Only the short time is returned; the date part is dropped.
                return reservationProductionDateTime.ToShortTimeString();
            }
        }

        /// <summary>
        /// The layout mirrors TicketItem_PermissionAndIdentificationSerialNumbers line for line: an
        /// extra CRLF stands in for the contact-name line so the dates line up with the
        /// serial-number column. Keep both in step when changing either.
        /// </summary>
        public String TicketItem_ReservationProductionDate
        {
            get
            {
                if (_ticketItemReportItems != null
                    && _ticketItemReportItems.Count > 0
                )
                {
                    // Example: one ticket with contact name C produced at time T gives "\r\n" then
                    // T's short date, "\r\n", T's short time. The date then sits on the
                    // permission-serial row and the time on the identification-serial row of the
                    // neighbouring column.
                    StringBuilder ticketPrintIdTimes = new StringBuilder();
                    foreach (TicketItemReportItem individualTicketItemData in _ticketItemReportItems)
                    {
                        if (ticketPrintIdTimes.Length > 0)
                        {
                            ticketPrintIdTimes.Append("\r\n");
                            ticketPrintIdTimes.Append("\r\n");
                        }
                        // This is an empty line to match the contact name row in the serial-number
                        // column; no name is written here.
                        if (individualTicketItemData.TicketItem_ContactName.Length > 0)
                        {
                            ticketPrintIdTimes.Append("\r\n");
                        }
                        // Each ticket contributes a date line and a time line, both from the
                        // ticket's own ReservationProductionTime and formatted with the current
                        // culture.
                        ticketPrintIdTimes.Append(individualTicketItemData.ReservationProductionTime.ToShortDateString());
                        ticketPrintIdTimes.Append("\r\n");
                        ticketPrintIdTimes.Append(individualTicketItemData.ReservationProductionTime.ToShortTimeString());
                    }
                    return ticketPrintIdTimes.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        public String OrderItem_ProductNameAndConsumerCategory
        {
            get
            {
                // Example: product name N and consumer category D give "N\r\nD", while a missing
                // or empty category gives just "N".
                StringBuilder productNameAndConsumerCategory = new StringBuilder();

                // A null product name appends nothing, so the result starts directly with the
                // category line or is empty.
                productNameAndConsumerCategory.Append(_orderItem.ProductName);

                if (_orderItem.ConsumerCategory != null
                    && _orderItem.ConsumerCategory.DisplayName.Length > 0
                )
                {
                    productNameAndConsumerCategory.Append("\r\n");
                    productNameAndConsumerCategory.Append(_orderItem.ConsumerCategory.DisplayName);
                }

                return productNameAndConsumerCategory.ToString();
            }
        }

        public DateTime Order_Date
        {
            get
            {
                return _order.Date;
            }
        }

        public Money Order_Price
        {
            get
            {
                // Uses the order's actual price, not any per-item value, and fills in the
                // contractor's currency if the price has none.
                return this.CheckAndCompleteCurrency(_order.Price.ActualPrice);
            }
        }

        public String Order_PaymentTransactionCode
        {
            get
            {
                return _order.PaymentTransactionCode;
            }
        }

        public String Order_VoucherNumber
        {
            get
            {
                return _order.VoucherNumber;
            }
        }

        /// <summary>
        /// A null confirmation number is normalised to empty so report fields never receive null.
        /// </summary>
        public String Order_ConfirmationNumber
        {
            get
            {
                if (_order.ConfirmationNumber == null)
                    return string.Empty;

                // The stored value is returned as is, including an empty string.
                return _order.ConfirmationNumber;
            }
        }

        public Guid Order_ContactId
        {
            get
            {
                return _order.ContactId;
            }
        }

        public Guid OrderItem_Id
        {
            get
            {
                return _orderItem.Id;
            }
        }

        public Guid OrderItem_ProductId
        {
            get
            {
                return _orderItem.ProductId;
            }
        }

        public String OrderItem_ProductName
        {

            get
            {
                return _orderItem.ProductName;
            }
        }

        /// <summary>
        /// With a product loaded, an item counts as additional when it has a parent order item.
        /// Without a product, the stored IsAdditionalProductOnly flag decides.
        /// </summary>
        public bool IsAdditionalProductOrderItem
        {
            get
            {

                // The product reference decides which rule applies. For example, a loaded product
                // with a parent item gives true, and a missing product with
                // IsAdditionalProductOnly false gives false.
                if (_orderItem.Product != null)
                {
                    if (_orderItem.ParentOrderItem == null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return _orderItem.IsAdditionalProductOnly;
                }
            }
        }

        /// <summary>
        /// This must give the same answer as IsAdditionalProductOrderItem, rendered as "1" or "0".
        /// </summary>
        public string IsAdditionalProductOrderItemToString
        {
            get
            {
                if (_orderItem.Product != null)
                {
                    if (_orderItem.ParentOrderItem == null)
                    {
                        return "0";
                    }
                    else
                    {
                        return "1";
                    }
                }
                else
                {
                    return _orderItem.IsAdditionalProductOnly ? "1" : "0";
                }
            }
        }

        /// <summary>
        /// A category comes from the loaded product when there is one, otherwise from the item
        /// itself. "?" marks a missing category.
        /// </summary>
        public String OrderItem_ProductCategoryDisplayName
        {
            get
            {
                // The loaded product wins even when the order item carries its own category; the
                // item's category is used only when no product is loaded.
                if (_orderItem.Product != null)
                {
                    if (_orderItem.Product.ProductCategory != null)
                    {
                        return _orderItem.Product.ProductCategory.DisplayName;
                    }
                    else
                    {
                        return "?";
                    }
                }
                else
                {
                    if (_orderItem.ProductCategory != null)
                    {
                        return _orderItem.ProductCategory.DisplayName;
                    }
                    else
                    {
                        return "?";
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same precedence as OrderItem_ProductCategoryDisplayName but returns null
        /// instead of "?" when no category is found.
        /// </summary>
        public Category OrderItem_ProductCategory
        {
            get
            {
                if (_orderItem.Product != null)
                {
                    return _orderItem.Product.ProductCategory;
                }
                else
                {
                    return _orderItem.ProductCategory;
                }
            }
        }

        public Product OrderItem_Product
        {
            get
            {
                return _orderItem.Product;
            }
        }

        /// <summary>
        /// The setter replaces the quantity used by OrderItem_QuantityNumber,
        /// OrderItem_SignedQuantityNumber, OrderItem_CancelationQuantity and ToString.
        /// OrderItem_SignedQuantity does not read it.
        /// </summary>
        public Quantity OrderItem_Quantity
        {
            get
            {
                return _itemQuantity;
            }
            set
            {
                _itemQuantity = value;
            }
        }

        public decimal OrderItem_QuantityNumber
        {
            get
            {
                // Only the numeric part is returned; the unit of _itemQuantity is dropped.
                return _itemQuantity.Number;
            }
        }

        /// <summary>
        /// Returns the same unsigned _itemQuantity as OrderItem_Quantity; no sign is applied here.
        /// </summary>
        public Quantity OrderItem_CancelationQuantity
        {
            get
            {
                return _itemQuantity;
            }
        }

        /// <summary>
        /// A constant zero, independent of any field.
        /// </summary>
        public decimal OrderItem_DecimalZero
        {
            get
            {
                return decimal.Zero;
            }
        }

        /// <summary>
        /// A cancelled line reports its quantity as negative so report sums net bookings against
        /// cancellations, e.g. 3 cancelled gives -3. Only SalesStatus.Canceled is negated;
        /// Invalidated and PartiallyCanceled keep their positive value.
        /// </summary>
        public decimal OrderItem_SignedQuantityNumber
        {
            get
            {
                decimal number = _itemQuantity.Number;
                // The test compares the order item's status, not anything stored on this report
                // item.
                if (_orderItem.SalesStatus == SalesStatus.Canceled)
                {
                    number = - number;
                }
                return number;
            }
        }

        /// <summary>
        /// Unlike OrderItem_SignedQuantityNumber, this reads the order item's own quantity, not
        /// _itemQuantity, so the two can differ when the report item was built with a different
        /// quantity. The unit is kept and only the number's sign flips.
        /// </summary>
        public Quantity OrderItem_SignedQuantity
        {
            get
            {
                if (_orderItem.SalesStatus == SalesStatus.Canceled)
                {
                    // A new Quantity is built because only the number is negated. For example, 2
                    // of some unit cancelled gives -2 of the same unit.
                    decimal number = _orderItem.Quantity.Number;
                    QuantityUnit quantityUnit = _orderItem.Quantity.QuantityUnit;
                    return new Quantity(- number, quantityUnit);
                }
                else
                {
                    return _orderItem.Quantity;
                }
            }
        }

        public Guid OrderItem_ContactId
        {
            get
            {
                return _orderItem.ContactId;
            }
        }

        public Money OrderItem_Price
        {
            get
            {
                // The currency of _itemPrice is filled in here on each read; the field itself is
                // never changed.
                return this.CheckAndCompleteCurrency(_itemPrice);
            }
        }

        public String OrderItem_PriceCurrencyISOTextCode
        {
            get
            {
                    // After completion, an unset currency reports the contractor's default
                    // currency code.
                    return this.CheckAndCompleteCurrency(_itemPrice).Currency.ISOTextCode;
            }
        }

        public decimal OrderItem_PriceAmount
        {
            get
            {
                // The amount is taken after completion, but completion never changes the amount,
                // so this equals _itemPrice's amount.
                Money moneyComplete = this.CheckAndCompleteCurrency(_itemPrice);
                    return moneyComplete.Amount;
            }
        }

        /// <summary>
        /// The package price comes from _packagePriceCalculated, which starts as Price.Zero, and
        /// gets the same currency completion as the other prices.
        /// </summary>
        public decimal OrderItem_PackagePriceAmount
        {
            get
            {
                Money moneyComplete 
                    = this.CheckAndCompleteCurrency(_packagePriceCalculated.ActualPrice);
                return moneyComplete.Amount;
            }
        }

        /// <summary>
        /// Reads the order item's own unit price rather than _itemPrice, so it does not follow
        /// changes to the report item's price.
        /// </summary>
        public Money OrderItem_UnitPrice
        {
            get
            {
                    return this.CheckAndCompleteCurrency(_orderItem.UnitPrice.ActualPrice);
            }
        }

        public decimal OrderItem_Discount
        {
            get
            {
                // Passed through raw, with no currency handling and no sign change for cancelled
                // items.
                return _orderItem.Discount;
            }
        }

        /// <summary>
        /// A missing tax percentage is reported as 0.
        /// </summary>
        public decimal OrderItem_TaxRate
        {
            get
            {
                // The price's tax percentage is nullable; a value that is present, including 0, is
                // returned unchanged.
                if (_orderItem.Price.TaxPercentage.HasValue)
                {
                    return _orderItem.Price.TaxPercentage.Value;
                }
                else
                {
                    return decimal.Zero;
                }
            }
        }

        public String OrderItem_ConsumerCategoryDisplayName
        {
            get
            {
                // A missing consumer category gives an empty string here, while a missing product
                // category gives "?".
                if (_orderItem.ConsumerCategory != null)
                {
                    return _orderItem.ConsumerCategory.DisplayName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public Category OrderItem_ConsumerCategory
        {
            get
            {
                // May return null when the order item has no consumer category; callers must test
                // before use.
                return _orderItem.ConsumerCategory;
            }
        }

        public Category OrderItem_PriceCategory
        {
            get
            {
                return _orderItem.PriceCategory;
            }
        }

        public Boolean OrderItem_Canceled
        {
            get
            {
                // Reads the order item's own flags, which are independent of the SalesStatus
                // grouping used by the name and sort getters.
                return _orderItem.Canceled;
            }
        }

        public Guid OrderItem_CancellationOrderItemId
        {
            get
            {
                return _orderItem.CanceledOrderItemId;
            }
        }

        public Boolean OrderItem_Valid
        {
            get
            {
                return _orderItem.Valid;
            }
        }

        public SalesStatus OrderItem_SalesStatus
        {
            // Booked = 1, Pending = 2, Printed = 3, Cancelled = 4, Invalidated = 5, PartiallyCanceled = 6, Incomplete = 7, PendingProduction = 8
            get
            {
                return _orderItem.SalesStatus;
            }
        }

        /// <summary>
        /// Several statuses are folded into three labels: booked-like, cancelled-like and
        /// Incomplete as pending. Any other value shows "?". OrderItem_SalesStatusSort must group
        /// the same way.
        /// </summary>
        public String OrderItem_SalesStatusName
        {
            get
            {
                // For example, Printed and PendingProduction both show the booked label, and
                // Incomplete shows the pending label rather than the booked one.
                if (_orderItem.SalesStatus == SalesStatus.Booked
                    || _orderItem.SalesStatus == SalesStatus.Printed
                    || _orderItem.SalesStatus == SalesStatus.Pending
                    || _orderItem.SalesStatus == SalesStatus.PendingProduction
                )
                {
                    return _localizedTextData.SalesStatusBooked;
                }
                else
                if (_orderItem.SalesStatus == SalesStatus.Canceled
                    || _orderItem.SalesStatus == SalesStatus.Invalidated
                    || _orderItem.SalesStatus == SalesStatus.PartiallyCanceled
                )
                {
                    return _localizedTextData.SalesStatusCanceled;
                }
                else
                if (_orderItem.SalesStatus == SalesStatus.Incomplete)
                {
                    return _localizedTextData.SalesStatusPending;
                }
                else
                {
                    return "?";
                }
            }
        }

        /// <summary>
        /// These return the raw localized labels, so a report can print the group names without an
        /// order item's status.
        /// </summary>
        public String LocalizedText_SalesStatusBooked
        {
            get
            {
                return _localizedTextData.SalesStatusBooked;
            }
        }

        public String LocalizedText_SalesStatusCanceled
        {
            get
            {
                return _localizedTextData.SalesStatusCanceled;
            }
        }

        /// <summary>
        /// The sort keys are 1 for booked-like, 2 for cancelled-like, 3 for incomplete and 9 for
        /// anything else. These match the groups in OrderItem_SalesStatusName.
        /// </summary>
        public String OrderItem_SalesStatusSort
        {
            get
            {
                // Any change to the status groups here must be made in OrderItem_SalesStatusName
                // too, or items would sort under one group and be labelled as another.
                if (_orderItem.SalesStatus == SalesStatus.Booked
                    || _orderItem.SalesStatus == SalesStatus.Printed
                    || _orderItem.SalesStatus == SalesStatus.Pending
                    || _orderItem.SalesStatus == SalesStatus.PendingProduction
                )
                {
                    return "1";
                }
                else
                if (_orderItem.SalesStatus == SalesStatus.Canceled
                    || _orderItem.SalesStatus == SalesStatus.Invalidated
                    || _orderItem.SalesStatus == SalesStatus.PartiallyCanceled
                )
                {
                    return "2";
                }
                else
                if (_orderItem.SalesStatus == SalesStatus.Incomplete)
                {
                    return "3";
                }
                else
                {
                    return "9";
                }
            }
        }

        public String OrderItem_LoginClientName
        {
            get
            {
                // This comes from the uninitialised login field and can be null, unlike
                // Login_ClientName, which reads the contractor's login context.
                return _orderItem_LoginClientName;
            }
        }

        public String OrderItem_LoginUserName
        {
            get
            {
                return _orderItem_LoginUserName;
            }
        }

        public string OrderItem_LoginOposCashdeskId
        {
            // A constant empty string; no order or contractor data is read.
            get { return string.Empty; }
        }

        /// <summary>
        /// Both the order and its seller may be null; in either case this returns an empty
        /// point-of-sale name.
        /// </summary>
        public string OrderItem_LoginPointOfSale
        {
            get
            {
                // Both references are checked before use, so a missing order or seller yields ""
                // instead of throwing.
                if (_order != null
                    && _order.Seller != null)
                {
                    return _order.Seller.PointOfSaleName;
                }
                return "";
            }
        }

        public String OrderItem_LoginOposUserId
        {
            get
            {
                return _orderItem_LoginOposUserId;
            }
        }

        public Guid Contractor_Id
        {
            get
            {
                // Contractor getters read _contractorData without a null check, so they require
                // the constructor's contractor argument to be non-null.
                return _contractorData.Id;
            }
        }
        public String Contractor_Name
        {
            get
            {
                return _contractorData.Name;
            }
        }
        public String Login_ClientName
        {
            get
            {
                // LoginContext is dereferenced unchecked and must be set on the contractor data.
                return _contractorData.LoginContext.ClientName;
            }
        } 
        /// <summary>
        /// A key logon user name, when set, takes precedence over the login context user.
        /// </summary>
        public String Login_UserName
        {
            get
            {
                // IsNullOrEmpty means an empty key logon name also falls back to the login context
                // user.
                if (!string.IsNullOrEmpty(_contractorData.KeyLogonUserName))
                {
                    return _contractorData.KeyLogonUserName;
                }
                else
                {
                    return _contractorData.LoginContext.UserName;
                }
            }
        }

        /// <summary>
        /// Parts are joined with ", " only between non-empty neighbours, e.g. "Shop, Main St 1,
        /// AT-1010 Vienna". A non-empty result gets a leading CRLF so it lands on its own line
        /// below the preceding text. Empty parts yield "".
        /// </summary>
        public string Login_AddressInfo
        {
            get
            {
                // Traces: name N, empty street, city C gives "\r\nN, C". Empty name, street S,
                // city C gives "\r\nS, C". Name N alone gives "\r\nN".
                StringBuilder address = new StringBuilder();
                address.Append(this.Login_CashDeskAdressName);

                // The comma after the name is written when either street or city follows, so an
                // empty street does not leave a dangling comma.
                if (this.Login_CashDeskAdressName.Length > 0)
                {
                    if (this.Login_CashDeskAdressStreet.Length > 0
                        || this.Login_CashDeskAdressCity.Length > 0
                    )
                    {
                        address.Append(", ");
                    }
                }

                address.Append(this.Login_CashDeskAdressStreet);

                if (this.Login_CashDeskAdressStreet.Length > 0
                    && this.Login_CashDeskAdressCity.Length > 0
                )
                {
                    address.Append(", ");
                }

                address.Append(this.Login_CashDeskAdressCity);

                if (address.Length > 0)
                {
                    return ("\r\n" + address.ToString());
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The point-of-sale name is shown only when the configuration has a sales channel short
        /// name; otherwise this is empty.
        /// </summary>
        public String Login_CashDeskName
        {
            get
            {
                // Each Login_CashDesk getter reads the configuration again on every access.
                // Login_AddressInfo calls them several times, so each read must give the same
                // result for the separators to match.
                PointOfSaleSalesConfiguration pointOfSaleSalesConfiguration = _contractorData.PointOfSaleSalesConfig;
                if (pointOfSaleSalesConfiguration != null)
                {
                        // The short name only gates the output; it is never returned itself.
                        if (!String.IsNullOrEmpty(pointOfSaleSalesConfiguration.SalesChannelShortName))
                        {
                            return pointOfSaleSalesConfiguration.PointOfSaleName;
                        }
                }
                return string.Empty;
            }
        }
        public String Login_CashDeskAdressName
        {
            get
            {
                PointOfSaleSalesConfiguration pointOfSaleSalesConfiguration = _contractorData.PointOfSaleSalesConfig;
                if (pointOfSaleSalesConfiguration != null)
                {
                        // When a configuration is present, its SalesChannel is read without a
                        // check and must be non-null. IsNullOrEmpty maps both a null and an empty
                        // contact name to "".
                        if (!String.IsNullOrEmpty(pointOfSaleSalesConfiguration.SalesChannel.B2BContactName))
                        {
                            return pointOfSaleSalesConfiguration.SalesChannel.B2BContactName;
                        }
                }
                return string.Empty;
            }
        }
        public String Login_CashDeskAdressStreet
        {
            get
            {
                PointOfSaleSalesConfiguration pointOfSaleSalesConfiguration = _contractorData.PointOfSaleSalesConfig;
                if (pointOfSaleSalesConfiguration != null)
                {
                        // Same gating as the name getter, so a null or empty street gives "" and
                        // Login_AddressInfo skips its comma.
                        if (!String.IsNullOrEmpty(pointOfSaleSalesConfiguration.SalesChannel.B2BContactStreet))
                        {
                            return pointOfSaleSalesConfiguration.SalesChannel.B2BContactStreet;
                        }
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// The country prefix is written only when a zip code is also present, giving the form
        /// "AT-1010 City". Empty strings count as present here, because only null is tested.
        /// </summary>
        public String Login_CashDeskAdressCity
        {
            get
            {
                PointOfSaleSalesConfiguration pointOfSaleSalesConfiguration = _contractorData.PointOfSaleSalesConfig;
                if (pointOfSaleSalesConfiguration != null)
                {
                    // Traces: country X, zip Z, city C gives "X-Z C". With the zip null the result
                    // is just "C". A zip with a null city gives "Z " with a trailing space.
                    StringBuilder address = new StringBuilder();
                    if (pointOfSaleSalesConfiguration.SalesChannel.B2BCountryAbbreviation != null
                        && pointOfSaleSalesConfiguration.SalesChannel.B2BContactZipcode != null
                    )
                    {
                        address.Append(pointOfSaleSalesConfiguration.SalesChannel.B2BCountryAbbreviation);
                        address.Append("-");
                    }
                    if (pointOfSaleSalesConfiguration.SalesChannel.B2BContactZipcode != null)
                    {
                        address.Append(pointOfSaleSalesConfiguration.SalesChannel.B2BContactZipcode);
                        address.Append(" ");
                    }
                    if (pointOfSaleSalesConfiguration.SalesChannel.B2BContactCity != null)
                    {
                        address.Append(pointOfSaleSalesConfiguration.SalesChannel.B2BContactCity);
                    }
                    // The result may be empty when all three parts are null, and Login_AddressInfo
                    // then writes no city.
                    return address.ToString();
                }
                return string.Empty;
            }
        }


        public string Login_OposUserId
        {
            // Constant empty strings, as with OrderItem_LoginOposCashdeskId; no field is read.
            get { return string.Empty; }
        }

        public string Login_OposDeviceNumber
        {
            get { return string.Empty; }
        }

        public String Label_TimeFrame
        {
            get
            {
                // Label_ getters pass the localized text straight through; there is no fallback
                // text when an entry is null.
                return _localizedTextData.TimeFrame;
            }
        }
        public String Label_Permission
        {
            get
            {
                return _localizedTextData.Permission;
            }
        }
        public String Label_OrderDate
        {
            get
            {
                return _localizedTextData.OrderDate;
            }
        }
        public String Label_User
        {
            get
            {
                return _localizedTextData.User;
            }
        }
        public String Label_Client
        {
            get
            {
                return _localizedTextData.Client;
            }
        }
        public String Label_PointOfSale
        {
            get
            {
                return _localizedTextData.PointOfSale;
            }
        }
        public String Label_ConfirmationNumber
        {
            get
            {
                return _localizedTextData.ConfirmationNumber;
            }
        }
        public String Label_AddProdTextInfo
        {
            get
            {
                return _localizedTextData.AdditionalProductTextInfo;
            }
        }
        public String Label_PackageTextInfo
        {
            get
            {
                return _localizedTextData.PackageTextInfo;
            }
        }
        public String Label_VoucherNumber
        {
            get { return _localizedTextData.VoucherNumber; }
        }
        public String Label_OrderNumber
        {
            get { return _localizedTextData.OrderNumber; }
        }
        public String Label_ProductionDate
        {
            get { return _localizedTextData.ProductionDate; }
        }
        public String Label_OrderItemType
        {
            get { return _localizedTextData.OrderItemType; }
        }
        public String Label_ContractorsSelected
        {
            get { return _localizedTextData.ContractorsSelected; }
        }
        public String Label_ReportIdByText
        {
            get { return _localizedTextData.ReportIdByText; }
        }
        public String Label_ApplicationName
        {
            get { return _localizedTextData.ApplicationName; }
        }
        public String Label_TimeRangeDelimiter
        {
            get { return _localizedTextData.TimeRangeDelimiter; }
        }
        public String Label_Page
        {
            get { return _localizedTextData.Page; }
        }
        public String Label_ReportExecutionTime
        {
            get { return _localizedTextData.ReportExecutionTime; }
        }
        /// <summary>
        /// Written on one line, but it reads the localized text the same way as the other label
        /// getters.
        /// </summary>
        public String Label_POSInfo { get { return _localizedTextData.POSInfo; } }

        public String Label_ReportName
        {
            get { return _localizedTextData.ReportName; }
        }
        public String Label_Date
        {
            get { return _localizedTextData.Date; }
        }
        public String Label_TransactionType
        {
            get { return _localizedTextData.TransactionType; }
        }
        public String Label_ProductName
        {
            get { return _localizedTextData.ProductName; }
        }
        public String Label_ConsumerCategory
        {
            get { return _localizedTextData.ConsumerCategory; }
        }
        public String Label_ProductCategory
        {
            get { return _localizedTextData.ProductCategory; }
        }
        public String Label_Quantity
        {
            get { return _localizedTextData.Quantity; }
        }
        public String Label_Price
        {
            get { return _localizedTextData.Price; }
        }
        public String Label_UnitPrice
        {
            get { return _localizedTextData.UnitPrice; }
        }
        public String Label_Sum
        {
            get { return _localizedTextData.Sum; }
        }
        public String Label_SubTotal
        {
            get { return _localizedTextData.SubTotal; }
        }
        public String Label_PackagesFooter
        {
            get { return _localizedTextData.PackagesFooter; }
        }
        public String Label_Total
        {
            get { return _localizedTextData.Total; }
        }

        public String Label_Contractor { get { return _localizedTextData.Contractor; } }

        public String Label_CopyrightNote
        {
            get { return _localizedTextData.CopyrightNote; }
        }
        public String Label_CurrentDateTime
        {
            get { return _localizedTextData.CurrentDateTime; }
        }

        public String Label_Currency
        {
            get { return _localizedTextData.Currency; }
        }

        /// <summary>
        /// Currency.Any, Currency.None and Currency.Unknown count as missing, and the amount is
        /// rewrapped with the contractor's default currency; any other currency is returned
        /// unchanged. The amount itself is never converted, so 12.50 with no currency becomes 12.50
        /// in the default currency.
        /// </summary>
        private Money CheckAndCompleteCurrency(Money money)
        {
            // Only these three currency values trigger substitution. Any real currency, even one
            // different from the contractor's default, is kept.
            if (money.Currency == Currency.Any
                || money.Currency == Currency.None
                || money.Currency == Currency.Unknown
            )
            {
                // Money is rebuilt rather than changed in place, and the amount is copied
                // unchanged.
                money = new Money(money.Amount, _contractorData.DefaultCurrency);
            }
            return money;
        }

        public Guid Filter_ContactId
        {
            get
            {
                // Filter values come from the criteria given to the constructor, or from the empty
                // default instance when the private constructor was used.
                return _filterCriteria.ContactId;
            }
        }

        public String Filter_Language
        {
            get
            {
                return _filterCriteria.Language;
            }
        }

        public String Filter_ConfirmationId
        {
            get
            {
                return _filterCriteria.ConfirmationId;
            }
        }

        public TorvoZo.Oss.Common.Identifications.Identification Filter_Identification
        {
            get
            {
                return _filterCriteria.Identification;
            }
        }

        public DateTime Filter_StartDate
        {
            get
            {
                // Start and end dates are passed through unchanged; no range check or ordering is
                // applied here.
                return _filterCriteria.StartDate;
            }
        }

        public DateTime Filter_EndDate
        {
            get
            {
                return _filterCriteria.EndDate;
            }
        }

        /// <summary>
        /// This gives a one-line summary of the item followed by one indented block per ticket
        /// item, for diagnostics. The level is formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            // The first line reads, in order: type, order date and time, quoted product name,
            // quantity, price amount, level and status, each preceded by its key.
            StringBuilder sb = new StringBuilder();
            sb.Append(" type=");
            sb.Append(OrderItem_Type);
            sb.Append(" order date=");
            sb.Append(Order_Date.ToShortDateString());
            sb.Append(" ");
            sb.Append(Order_Date.ToShortTimeString());
            sb.Append("  product='");
            sb.Append(OrderItem_ProductName);
            sb.Append("'  quantity=");
            // The Quantity is appended through its own ToString, so the format depends on that
            // type.
            sb.Append(OrderItem_Quantity);
            sb.Append("  price=");
            // The price here has already been through currency completion via OrderItem_Price.
            sb.Append(OrderItem_Price.AmountString);
            sb.Append("  level=");
            sb.Append(SubItemLevel.ToString(CultureInfo.CurrentCulture));
            sb.Append("  status=");
            sb.Append(OrderItem_SalesStatus.ToString());

            // Only null is tested; an empty list leaves just the summary line.
            if (TicketOrderItem_TicketItemReportItems != null)
            {
                foreach (TicketItemReportItem ticketItemReportItem in TicketOrderItem_TicketItemReportItems)
                {
                    // Environment.NewLine is used here, while the report properties above always
                    // write "\r\n".
                    sb.Append(Environment.NewLine);
                    sb.Append("   id=");
                            sb.Append(ticketItemReportItem.Id);
                    sb.Append(" canceled=");
                            sb.Append(ticketItemReportItem.TicketItem_Canceled.ToString());
                            if (ticketItemReportItem.TicketItem_IdentificationSerialNumber != null)
                    {
                        sb.Append(Environment.NewLine);
                        sb.Append("   ticket-id=");
                                sb.Append(ticketItemReportItem.TicketItem_IdentificationSerialNumber);
                    }
                    if (ticketItemReportItem.TicketItem_PermissionSerialNumber != null)
                    {
                        sb.Append(Environment.NewLine);
                        sb.Append("   perm-id=");
                        sb.Append(ticketItemReportItem.TicketItem_PermissionSerialNumber);
                    }
                    // Unlike the serial-number property, the contact name is tested for null here,
                    // so a null name is skipped instead of throwing.
                    if (ticketItemReportItem.TicketItem_ContactName != null)
                    {
                        sb.Append(Environment.NewLine);
                        sb.Append("   contact=");
                        sb.Append(ticketItemReportItem.TicketItem_ContactName);
                    }
                }
            }

            return sb.ToString();
        }
    }
}
