/*
 * Supplies the text and images that a print mask fills in for one sale. Callers set the order,
 * order item, ticket, contact, permission and configuration properties, then ask for each
 * placeholder, attribute, indicator, fixed text or bitmap through the GetTextData, GetFixText and
 * GetBitmapData entry points. The text entry points first run ConditionFulfilled and
 * CheckPrintMaskUsageMatch, so a condition or usage that does not match yields an empty string
 * before any data is read. The placeholder switch reads the set fields, falls back to
 * TicketItemDetails where an order item, category or contact is absent, and recomputes
 * foreign-currency prices through the order's price calculator. All state lives in instance
 * fields, except the static UseSalesChannelNameAsCashDeskName flag, which every instance shares.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.IO;
using System.Linq;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.Indicators;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Provides data for print mask printing.
    /// </summary>
    public class PrintMaskDataProvider : IPrintMaskDataProvider
    {
        #region Member

        /// <summary>
        /// Read by the product name, tax rate and foreign currency placeholders. It is also the
        /// last source of the attribute lookup, through its attributes for the current consumer and
        /// price category.
        /// </summary>
        private Product _product;
        private Order _order;
        /// <summary>
        /// Assigned only in the OrderItem setter, which also derives _ticketOrderItem from it, so
        /// the two fields always agree. Most price placeholders read it, and it is the parent whose
        /// sub-items the article group and additional product placeholders scan.
        /// </summary>
        private OrderItem _orderItem;
        /// <summary>
        /// Non-null only when _orderItem is a TicketOrderItem. It drives ConditionFulfilled, the
        /// ValidFrom fallback of PermissionValidFrom, the ticket branch of the foreign currency
        /// pricing and the indicator lookup when no ticket item is set.
        /// </summary>
        private TicketOrderItem _ticketOrderItem;
        /// <summary>
        /// Source of the fiscal transaction number and the second attribute source. Its id is the
        /// first indicator key, and it supplies the photo fallback in GetBitmapData when no contact
        /// is set.
        /// </summary>
        private TicketItem _ticketItem;
        /// <summary>
        /// Cast to DataCarrierDescriptor in GetTextData for the chip-based placeholders. Any other
        /// kind of identification is printed through its own ToString, or not at all for the chip
        /// id and checksum placeholders.
        /// </summary>
        private Identification _identification;
        private Category _consumerCategory;
        private Category _priceCategory;
        private Category _productCategory;
        private Category _validityCategory;
        /// <summary>
        /// Supplies serial number, location, validity and active dates, and the fourth attribute
        /// source. Every reading placeholder checks it for null first.
        /// </summary>
        private PermissionData _permission;
        /// <summary>
        /// Preferred over TicketItemDetails for the B2B and B2C placeholders. For B2B and B2C
        /// identifiers, an empty id counts as no contact. With it set, GetBitmapData reads only
        /// _contactImage.
        /// </summary>
        private Contact _contact;
        /// <summary>
        /// Read only when _contact is also set, and only when its DataLength is above zero.
        /// </summary>
        private Photo _contactImage;
        /// <summary>
        /// Printed by UserDefinedText when non-empty. An empty or null value prints nothing.
        /// </summary>
        private string _userText;
        private User _user;
        /// <summary>
        /// Price.Zero means there is no explicit money-back amount. AmountMoneyBackPrice then falls
        /// back to the unit price of the order item or of the ticket details.
        /// </summary>
        private Price _moneyBack = Price.Zero;
        /// <summary>
        /// CreditNoteAmount prints nothing while this equals Money.Zero, so zero is the "not set"
        /// value.
        /// </summary>
        private Money _creditNoteAmount = Money.Zero;
        /// <summary>
        /// When non-empty, UserName prints this instead of _user's name.
        /// </summary>
        private string _keyLogonUserName;
        /// <summary>
        /// Undefined matches any usage in CheckPrintMaskUsageMatch, so a new provider filters no
        /// items by usage until a usage is assigned.
        /// </summary>
        private PrintMaskUsage _printMaskUsage = PrintMaskUsage.Undefined;
        /// <summary>
        /// Passed as is, null included, to GetFirstBestMatchingTaxRate. How a null country is
        /// matched is up to the tax model.
        /// </summary>
        private CountryCode? _taxRateCountry = null;
        /// <summary>
        /// Its initializer runs at construction, so the default is the construction time. The
        /// parameterized constructor and the ProductionDate setter override it. It picks the tax
        /// rate and is printed by the ProductionDate placeholder.
        /// </summary>
        private DateTime _productionDate = DateTime.Now;
        /// <summary>
        /// Kept non-null by this initializer and by the Indicators setter. The indicator overload
        /// of GetTextData filters it by indicator type without a null check.
        /// </summary>
        private List<TorvoZo.Oss.Indicators.Indicator> _indicators = new List<TorvoZo.Oss.Indicators.Indicator>();

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        /// <value>The product.</value>
        public Product Product
        {
            get { return _product; }
            set { _product = value; }
        }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>The order.</value>
        public Order Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Gets or sets the order item.
        /// </summary>
        /// <value>The order item.</value>
        public OrderItem OrderItem
        {
            get { return _orderItem; }
            set 
            { 
                _orderItem = value;
                // Non-ticket order items clear _ticketOrderItem, which disables conditions and
                // ticket ValidFrom use.
                _ticketOrderItem = _orderItem as TicketOrderItem;
            }
        }

        /// <summary>
        /// Gets or sets the ticket item.
        /// </summary>
        /// <value>The ticket item.</value>
        public TicketItem TicketItem
        {
            get { return _ticketItem; }
            set { _ticketItem = value; }
        }

        /// <summary>
        /// Gets or sets the identification.
        /// </summary>
        /// <value>The identification.</value>
        public Identification Identification
        {
            get { return _identification; }
            set { _identification = value; }
        }

        /// <summary>
        /// Gets or sets the consumer category.
        /// </summary>
        /// <value>The consumer category.</value>
        public Category ConsumerCategory
        {
            get { return _consumerCategory; }
            set { _consumerCategory = value; }
        }

        /// <summary>
        /// Gets or sets the price category.
        /// </summary>
        /// <value>The price category.</value>
        public Category PriceCategory
        {
            get { return _priceCategory; }
            set { _priceCategory = value; }
        }

        /// <summary>
        /// Gets or sets the product category.
        /// </summary>
        /// <value>The product category.</value>
        public Category ProductCategory
        {
            get { return _productCategory; }
            set { _productCategory = value; }
        }

        /// <summary>
        /// Gets or sets the validity category.
        /// </summary>
        /// <value>The validity category.</value>
        public Category ValidityCategory
        {
            get { return _validityCategory; }
            set { _validityCategory = value; }
        }

        /// <summary>
        /// Gets or sets the permission.
        /// </summary>
        /// <value>The permission.</value>
        public PermissionData Permission
        {
            get { return _permission; }
            set { _permission = value; }
        }

        /// <summary>
        /// Gets or sets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public Contact Contact
        {
            get { return _contact; }
            set { _contact = value; }
        }

        /// <summary>
        /// Gets or sets the contact image.
        /// </summary>
        /// <value>The contact image.</value>
        public Photo ContactImage
        {
            get { return _contactImage; }
            set { _contactImage = value; }
        }

        /// <summary>
        /// Gets or sets the user text.
        /// </summary>
        /// <value>The text.</value>
        public string UserText
        {
            get { return _userText; }
            set { _userText = value; }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Gets or sets the money back.
        /// </summary>
        public Price MoneyBack
        {
            get { return _moneyBack; }
            set { _moneyBack = value; }
        }

        /// <summary>
        /// Source of the sales channel id, the sales channel and point-of-sale names and the cash
        /// desk card text. Each placeholder that reads it checks it for null first and prints
        /// nothing when it is missing.
        /// </summary>
        public PointOfSaleSalesConfiguration PointOfSaleSalesConfig { get; set; }

        /// <summary>
        /// Gets or sets the credit note amount
        /// </summary>
        public Money CreditNoteAmount
        {
            get { return _creditNoteAmount; }
            set { _creditNoteAmount = value; }
        }

        /// <summary>
        /// Gets or sets the name of the key logon user.
        /// </summary>
        public string KeyLogonUserName
        {
            get { return _keyLogonUserName; }
            set { _keyLogonUserName = value; }
        }

        /// <summary>
        /// Gets or sets the print mask usage.
        /// </summary>
        public PrintMaskUsage PrintMaskUsage
        {
            get { return _printMaskUsage; }
            set { _printMaskUsage = value; }
        }

        /// <summary>
        /// Gets or sets the Tax country. The tax country is used for gathering the tax amount for product taxes.
        /// </summary>
        public CountryCode? TaxCountry
        {
            get { return _taxRateCountry; }
            set { _taxRateCountry = value; }
        }

        /// <summary>
        /// Gets or sets the production date. The production date is used for gathering information valid on this date.
        /// </summary>
        public DateTime ProductionDate
        {
            get { return _productionDate; }
            set { _productionDate = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the product prices are interpreted as net prices or not.
        /// </summary>
        public bool NetPrices { get; set; }

        /// <summary>
        /// The setter stores the given list itself, not a copy, so later changes the caller makes
        /// to that list show up in indicator lookups.
        /// </summary>
        public List<TorvoZo.Oss.Indicators.Indicator> Indicators
        {
            get { return _indicators; }
            set 
            {
                // Null is replaced with an empty list, so the lookups never see null.
                if (value != null)
                {
                    // A non-null list is kept as given, even when it is empty.
                    _indicators = value;
                }
                else
                {
                    _indicators = new List<TorvoZo.Oss.Indicators.Indicator>();
                }
            }
        }

        /// <summary>
        /// Fallback data for many placeholders when no order item, category or contact is set. It
        /// also supplies the B2C contact through GetBestMatchingB2CContactInfo and the order date
        /// when no order is set.
        /// </summary>
        public TicketItemDetails TicketItemDetails { get; set; }

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintMaskDataProvider"/> class.
        /// </summary>
        public PrintMaskDataProvider()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintMaskDataProvider"/> class.
        /// </summary>
        /// <param name="productionDate">Date of the production.</param>
        /// <param name="taxRateCountry">The tax relevant country.</param>
        public PrintMaskDataProvider(DateTime productionDate, CountryCode? taxRateCountry)
        {
            // The parameterless constructor keeps the construction time and no tax country. This
            // one lets the caller fix both, and they are then used for tax-rate matching and the
            // ProductionDate text.
            _productionDate = productionDate;
            _taxRateCountry = taxRateCountry;
        }
        #endregion


        /// <summary>
        /// Gets or sets the static "UseSalesChannelNameAsCashDeskName" flag.
        /// </summary>
        public static bool UseSalesChannelNameAsCashDeskName { get; set; }


        #region IPrintMaskDataProvider Members

        /// <summary>
        /// Gets the text data.
        /// </summary>
        /// <param name="placeHolder">The place holder.</param>
        /// <param name="condition">The condition.</param>
        /// <param name="format">The format.</param>
        /// <returns>Found text.</returns>
        public virtual string GetTextData(PrintItemTextPlaceHolders placeHolder, PrintItemCondition? condition, string format, IList<Guid> additionalProductIds, PrintMaskUsage usage)
        {
            // Print conditions and usage are checked first. Each placeholder leaves result empty
            // when its data is missing, and the range format is applied last to every result.
            string result = string.Empty;

            // Both gates return before any field is read, so a failed condition or usage also
            // skips FormatText and the unsupported-placeholder warning.
            if (!ConditionFulfilled(condition))
                return string.Empty;

            if (!CheckPrintMaskUsageMatch(usage))
                return string.Empty;
            

            // Null when the identification is not a data carrier. The chip-based placeholders then
            // fall back to the identification's own text, or print nothing.
            DataCarrierDescriptor descriptor = _identification as DataCarrierDescriptor;

            // A case whose data source is missing leaves result as the empty string set above.
            // FormatText after the switch therefore also sees empty text for such cases.
            switch (placeHolder)
            {
                case PrintItemTextPlaceHolders.ProductName:
                    // Prints the product's Name as stored. There is no ticket-details fallback for
                    // the product name.
                    if (_product != null)
                    {
                        result = _product.Name;
                    }
                    break;
                case PrintItemTextPlaceHolders.PackageName:
                    // The package product's name is preferred. The name stored on the package
                    // order item is used only when that product is not set.
                    if (OrderItem != null && OrderItem.PackageOrderItem != null)
                    {
                        if (OrderItem.PackageOrderItem.Product != null)
                            result = OrderItem.PackageOrderItem.Product.Name;
                        else
                            result = OrderItem.PackageOrderItem.ProductName;
                    }
                    break;
                case PrintItemTextPlaceHolders.ProductVatAmount:
                    if (_product != null && _product.TaxModel != null)
                    {
                        // Formats the matching rate's Amount in the current culture with a
                        // trailing " %". For example, an Amount that prints as 20 gives "20 %". No
                        // matching rate leaves the text empty.
                        TaxRate matchingTaxRate = _product.TaxModel.GetFirstBestMatchingTaxRate(_productionDate, _taxRateCountry);
                        if (matchingTaxRate != null)
                            result = string.Format("{0} %", matchingTaxRate.Amount.ToString(CultureInfo.CurrentCulture));
                    }
                    break;
                case PrintItemTextPlaceHolders.ProductVatShortName:
                    if (_orderItem != null)
                    {
                        // A short tax name is printed only when exactly one tax detail exists.
                        // Mixed tax rates print nothing.
                        if (_orderItem.UnitPrice != Price.Zero)
                        {
                            // Only a single tax detail gives a short name. Two details, for
                            // example two different rates on one item, print nothing.
                            if (_orderItem.UnitPrice.TaxDetails.Count == 1)
                            {
                                TaxDetail td = _orderItem.UnitPrice.TaxDetails[0];
                                result = td.TaxShortName;
                            }
                        }
                    }
                    break;
                case PrintItemTextPlaceHolders.ProductCategory:
                    // The set category wins. The name stored in the ticket details is used only
                    // when no category is set and that name is non-empty. The validity, consumer
                    // and price category placeholders below follow the same rule.
                    if (_productCategory != null)
                    {
                        result = _productCategory.DisplayName;
                    }
                    else if (TicketItemDetails != null && !String.IsNullOrEmpty(TicketItemDetails.ProductCategoryName))
                    {
                        result = TicketItemDetails.ProductCategoryName;
                    }
                    break;
                case PrintItemTextPlaceHolders.ValidityCategory:
                    if (_validityCategory != null)
                    {
                        result = _validityCategory.DisplayName;
                    }
                    else if (TicketItemDetails != null && !String.IsNullOrEmpty(TicketItemDetails.ValidityCategoryName))
                    {
                        result = TicketItemDetails.ValidityCategoryName;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemPriceAmountGross:
                    // Reads the item's Price, whereas the OrderItemUnitPrice placeholders read
                    // UnitPrice. No ticket-details fallback exists for the Price-based amounts.
                    if (_orderItem != null)
                    {
                        if (_orderItem.Price != null)
                            result = _orderItem.Price.GrossPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemPriceAmountNet:
                    if (_orderItem != null)
                    {
                        if (_orderItem.Price != null)
                            result = _orderItem.Price.NetPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemPriceAmountTax:
                    if (_orderItem != null)
                    {
                        if (_orderItem.Price != null)
                            result = _orderItem.Price.TaxAmount.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemPricePercentageTax:
                    if (_orderItem != null)
                    {
                        // Prints "-" when the price has no tax percentage.
                        if (_orderItem.Price != null)
                            result = (_orderItem.Price != null && _orderItem.Price.TaxPercentage == null) ? "-" : _orderItem.Price.TaxPercentage.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemUnitPriceAmountGross:
                    // With an order item set, only its UnitPrice is used. The ticket details are
                    // consulted only when no order item exists and their unit price differs from
                    // Price.Zero. The net, tax and percentage variants below use the same order.
                    if (_orderItem != null)
                    {
                        if (_orderItem.UnitPrice != null)
                            result = _orderItem.UnitPrice.GrossPrice.AmountString;
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.UnitPrice != Price.Zero)
                    {
                        result = TicketItemDetails.UnitPrice.GrossPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemUnitPriceAmountNet:
                    if (_orderItem != null)
                    {
                        if (_orderItem.UnitPrice != null)
                            result = _orderItem.UnitPrice.NetPrice.AmountString;
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.UnitPrice != Price.Zero)
                    {
                        result = TicketItemDetails.UnitPrice.NetPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemUnitPriceAmountTax:
                    if (_orderItem != null)
                    {
                        if (_orderItem.UnitPrice != null)
                            result = _orderItem.UnitPrice.TaxAmount.AmountString;
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.UnitPrice != Price.Zero)
                    {
                        result = TicketItemDetails.UnitPrice.TaxAmount.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderItemUnitPricePercentageTax:
                    if (_orderItem != null)
                    {
                        if (_orderItem.UnitPrice != null)
                            result = (_orderItem.UnitPrice != null && _orderItem.UnitPrice.TaxPercentage == null) ? "-" : _orderItem.UnitPrice.TaxPercentage.Value.ToString();

                    }
                    else if (TicketItemDetails != null && TicketItemDetails.UnitPrice != Price.Zero)
                    {
                        result = (TicketItemDetails.UnitPrice != null && TicketItemDetails.UnitPrice.TaxPercentage == null) ? "-" : TicketItemDetails.UnitPrice.TaxPercentage.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderDate:
                    if (_order != null)
                    {
                        // A non-native or empty format prints the short date and short time
                        // separated by a space.
                        if (PrintMaskDataProvider.IsNativFormat(format))
                        {
                            result = _order.Date.ToString(format, CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(_order.Date.ToShortDateString());
                            sb.Append(" ");
                            sb.Append(_order.Date.ToShortTimeString());
                            result = sb.ToString();
                        }
                    }
                    else if (TicketItemDetails != null)
                    {
                        // The ticket details' order date is used only when no order is set. It
                        // follows the same native-or-default format rule as the order's date.
                        if (PrintMaskDataProvider.IsNativFormat(format))
                        {
                            result = TicketItemDetails.OrderDate.ToString(format, CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(TicketItemDetails.OrderDate.Date.ToShortDateString());
                            sb.Append(" ");
                            sb.Append(TicketItemDetails.OrderDate.ToShortTimeString());
                            result = sb.ToString();
                        }
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderLineDiscount:
                    // Printed in the current culture whenever an order item is set. No comparison
                    // with zero is made, so a zero discount still prints.
                    if (_orderItem != null)
                    {
                        result = _orderItem.Discount.ToString(CultureInfo.CurrentCulture);
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderConsumerCategory:
                    if (_consumerCategory != null)
                    {
                        result = _consumerCategory.DisplayName;
                    }
                    else if (TicketItemDetails != null && !String.IsNullOrEmpty(TicketItemDetails.ConsumerCategoryName))
                    {
                        result = TicketItemDetails.ConsumerCategoryName;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderPriceCategory:
                    if (_priceCategory != null)
                    {
                        result = _priceCategory.DisplayName;
                    }
                    else if (TicketItemDetails != null && !String.IsNullOrEmpty(TicketItemDetails.PriceCategoryName))
                    {
                        result = TicketItemDetails.PriceCategoryName;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderPaymentTransactionCode:
                    // The payment transaction code is printed as stored, with no ticket-details
                    // fallback.
                    if (_order != null)
                    {
                        result = _order.PaymentTransactionCode;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderTotalPriceAmountGross:
                    if (_order != null)
                    {
                        if (_order.Price != null)
                            result = _order.Price.GrossPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderTotalPriceAmountNet:
                    if (_order != null)
                    {
                        if (_order.Price != null)
                            result = _order.Price.NetPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderTotalPriceAmountTax:
                    if (_order != null)
                    {
                        if (_order.Price != null)
                            result = _order.Price.TaxAmount.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderTotalPricePercentageTax:
                    if (_order != null)
                    {
                        if (_order.Price != null)
                            result = (_order.Price != null && _order.Price.TaxPercentage == null) ? "-" : _order.Price.TaxPercentage.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.OrderConfirmationNumber:
                    // The confirmation number comes only from the order. Without an order nothing
                    // prints.
                    if (_order != null)
                    {
                        result = _order.ConfirmationNumber;
                    }
                    break;
                case PrintItemTextPlaceHolders.ValidatedPriceAmountGross:
                    {
                        // Each validated placeholder calls GetValidatedPrice again, so printing
                        // gross, net and tax amount walks the order items once per placeholder.
                        Price price = GetValidatedPrice(_order);
                        if (price != Price.Zero)
                            result = price.GrossPrice.AmountString;
                        break;
                    }
                case PrintItemTextPlaceHolders.ValidatedPriceAmountNet:
                    {
                        Price price = GetValidatedPrice(_order);
                        if (price != Price.Zero)
                            result = price.NetPrice.AmountString;
                        break;
                    }
                // This uses the product's tax rate for the production date and tax country, not
                // the validated price.
                case PrintItemTextPlaceHolders.ValidatedTaxRate:
                    if (_product != null && _product.TaxModel != null)
                    {
                        TaxRate matchingTaxRate = _product.TaxModel.GetFirstBestMatchingTaxRate(_productionDate, _taxRateCountry);
                        if (matchingTaxRate != null)
                            result = string.Format("{0} %", matchingTaxRate.Amount.ToString(CultureInfo.CurrentCulture));
                    }
                    break;
                case PrintItemTextPlaceHolders.ValidatedTaxAmount:
                    {
                        Price price = GetValidatedPrice(_order);
                        if (price != Price.Zero)
                            result = price.TaxAmount.AmountString;
                        break;
                    }
                case PrintItemTextPlaceHolders.ValidatedOrderPriceVatShortName:
                    {
                        // Applies the same single-tax-detail rule as ProductVatShortName, but to
                        // the summed validated price.
                        Price price = GetValidatedPrice(_order);
                        if (price != Price.Zero)
                        {
                            if (price.TaxDetails.Count == 1)
                            {
                                TaxDetail td = price.TaxDetails[0];
                                result = td.TaxShortName;
                            }
                        }
                        break;
                    }
                case PrintItemTextPlaceHolders.CurrencyCode:
                    // The first source that is set decides, even if its price or currency is null.
                    // For example, an order without a price prints nothing here, even though the
                    // order item might have a currency.
                    if (_order != null)
                    {
                        if (_order.Price != null && _order.Price.Currency != null)
                            result = _order.Price.Currency.ToString();
                    }
                    else if (_orderItem != null)
                    {
                        if (_orderItem.Price != null && _orderItem.Price.Currency != null)
                            result = _orderItem.Price.Currency.ToString();
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.UnitPrice != Price.Zero)
                    {
                        if (TicketItemDetails.UnitPrice.Currency != null)
                            result = TicketItemDetails.UnitPrice.Currency.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.CurrencySymbol:
                    // The order takes precedence over the order item, and the order item over the
                    // ticket details.
                    if (_order != null)
                    {
                        if ((_order.Price != null)
                                    && (_order.Price.Currency != null)
                                    && (!String.IsNullOrEmpty(_order.Price.Currency.CurrencySymbol)))
                            result = _order.Price.GrossPrice.Currency.CurrencySymbol;
                    }
                    else if (_orderItem != null)
                    {
                        if ((_orderItem.Price != null)
                                    && (_orderItem.Price.Currency != null)
                                    && (!String.IsNullOrEmpty(_orderItem.Price.Currency.CurrencySymbol)))
                            result = _orderItem.Price.Currency.CurrencySymbol;
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.UnitPrice != Price.Zero)
                    {
                        if ((TicketItemDetails.UnitPrice.Currency != null)
                                    && (!String.IsNullOrEmpty(TicketItemDetails.UnitPrice.Currency.CurrencySymbol)))
                            result = TicketItemDetails.UnitPrice.Currency.CurrencySymbol;
                    }
                    break;
                case PrintItemTextPlaceHolders.UserName:
                    // A key-logon name overrides the user's name.
                    if (!String.IsNullOrEmpty(_keyLogonUserName))
                    {
                        result = _keyLogonUserName;
                    }
                    else if (_user != null && !String.IsNullOrEmpty(_user.Name))
                    {
                        result = _user.Name;
                    }
                    break;
                case PrintItemTextPlaceHolders.SalesChannelId:
                    // SalesChannelExternalId is printed as stored, so an empty external id prints
                    // nothing.
                    if (PointOfSaleSalesConfig != null)
                    {
                        result = PointOfSaleSalesConfig.SalesChannelExternalId;
                    }
                    break;
                case PrintItemTextPlaceHolders.SalesChannelName:
                    {
                        // The static flag switches all instances between the sales channel name
                        // and the point-of-sale display name or name.
                        if (UseSalesChannelNameAsCashDeskName)
                        {
                            if (PointOfSaleSalesConfig != null && !String.IsNullOrEmpty(PointOfSaleSalesConfig.SalesChannelName))
                            {
                                result = PointOfSaleSalesConfig.SalesChannelName;
                            }
                        }
                        else
                        {
                            // Without the flag, the point-of-sale display name is preferred and
                            // its plain name is the fallback. The sales channel name is never used
                            // in this branch.
                            if (PointOfSaleSalesConfig != null && !String.IsNullOrEmpty(PointOfSaleSalesConfig.PointOfSaleDisplayName))
                            {
                                result = PointOfSaleSalesConfig.PointOfSaleDisplayName;
                            }
                            else if (PointOfSaleSalesConfig != null && !String.IsNullOrEmpty(PointOfSaleSalesConfig.PointOfSaleName))
                            {
                                result = PointOfSaleSalesConfig.PointOfSaleName;
                            }
                        }
                    }
                    break;
                case PrintItemTextPlaceHolders.SalesChannelShortName:
                    // The short name has no fallback and does not depend on the static name flag.
                    if (PointOfSaleSalesConfig != null && !String.IsNullOrEmpty(PointOfSaleSalesConfig.SalesChannelShortName))
                    {
                        result = PointOfSaleSalesConfig.SalesChannelShortName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BIdentifier:
                    // An empty Guid counts as no contact id. Unlike B2CIdentifier, only the
                    // order-level contact of the ticket details is consulted, not the ticket or
                    // order item contact.
                    if (_contact != null && _contact.Id != null && !_contact.Id.Equals(Guid.Empty))
                    {
                        result = _contact.Id.ToString();
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.OrderContactInfo != null && TicketItemDetails.OrderContactInfo.ContactId != null)
                    {
                        result = TicketItemDetails.OrderContactInfo.ContactId.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BSalutation:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.Salutation))
                    {
                        result = _contact.Salutation;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BName:
                    // When the contact has no name, this falls back to the last name of the order
                    // contact in the ticket details. Other B2B fields have no such fallback.
                    if (_contact != null && !String.IsNullOrEmpty(_contact.Name))
                    {
                        result = _contact.Name;
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.OrderContactInfo != null && !String.IsNullOrEmpty(TicketItemDetails.OrderContactInfo.LastName))
                    {
                        result = TicketItemDetails.OrderContactInfo.LastName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BAdditionalName:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.AdditionalName))
                    {
                        result = _contact.AdditionalName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BAbbreviation:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.Abbreviation))
                    {
                        result = _contact.Abbreviation;
                    }
                    break;
                // All address placeholders, B2B and B2C alike, read only the first address of the
                // contact. A contact with an empty address list prints nothing for any of them.
                case PrintItemTextPlaceHolders.B2BAddress1stLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address1stLine))
                    {
                        result = _contact.Addresses[0].Address1stLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BAddress2ndLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address2ndLine))
                    {
                        result = _contact.Addresses[0].Address2ndLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BAddress3rdLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address3rdLine))
                    {
                        result = _contact.Addresses[0].Address3rdLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BAddress4thLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address4thLine))
                    {
                        result = _contact.Addresses[0].Address4thLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BCity:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].City))
                    {
                        result = _contact.Addresses[0].City;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BZipCode:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].ZipCode))
                    {
                        result = _contact.Addresses[0].ZipCode;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BCountryCode:
                    // The country code is printed through its value's ToString, and only when the
                    // first address has one.
                    if (_contact != null && _contact.Addresses.Count > 0 && _contact.Addresses[0].CountryCode != null)
                    {
                        result = _contact.Addresses[0].CountryCode.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BRegionName:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].RegionName))
                    {
                        result = _contact.Addresses[0].RegionName.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.B2BUid:
                    // The Uid is taken only from the contact. The ToString call on a string
                    // returns the same text.
                    if (_contact != null && !String.IsNullOrEmpty(_contact.Uid))
                    {
                        result = _contact.Uid.ToString();
                    }
                    break;


                // The Id check treats an empty Guid as absent, so the ticket details contact is
                // used instead.
                case PrintItemTextPlaceHolders.B2CIdentifier:
                    if (_contact != null && _contact.Id != null && !_contact.Id.Equals(Guid.Empty))
                    {
                        result = _contact.Id.ToString();
                    }
                    else if (TicketItemDetails != null && GetBestMatchingB2CContactInfo(TicketItemDetails) != null && GetBestMatchingB2CContactInfo(TicketItemDetails).ContactId != null)
                    {
                        result = GetBestMatchingB2CContactInfo(TicketItemDetails).ContactId.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CSalutation:
                    // Salutation and the other B2C fields below, apart from first and last name,
                    // have no ticket-details fallback. They print nothing when only
                    // TicketItemDetails is set.
                    if (_contact != null && !String.IsNullOrEmpty(_contact.Salutation))
                    {
                        result = _contact.Salutation;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CTitle:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.Title))
                    {
                        result = _contact.Title;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CFirstName:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.FirstName))
                    {
                        result = _contact.FirstName;
                    }
                    else if (TicketItemDetails != null && GetBestMatchingB2CContactInfo(TicketItemDetails) != null && !String.IsNullOrEmpty(GetBestMatchingB2CContactInfo(TicketItemDetails).FirstName))
                    {
                        result = GetBestMatchingB2CContactInfo(TicketItemDetails).FirstName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CAdditionalFirstName:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.AdditionalFirstName))
                    {
                        result = _contact.AdditionalFirstName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CLastName:
                    // With a contact set, LastName falls back to Name. The ticket details are
                    // consulted only when there is no contact at all.
                    if (_contact != null)
                    {
                        if (!String.IsNullOrEmpty(_contact.LastName))
                        {
                            result = _contact.LastName;
                        }
                        else if (!String.IsNullOrEmpty(_contact.Name))
                        {
                            result = _contact.Name;
                        }
                    }
                    else if (TicketItemDetails != null && GetBestMatchingB2CContactInfo(TicketItemDetails) != null && !String.IsNullOrEmpty(GetBestMatchingB2CContactInfo(TicketItemDetails).LastName))
                    {
                        result = GetBestMatchingB2CContactInfo(TicketItemDetails).LastName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CAdditionalLastName:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.AdditionalLastName))
                    {
                        result = _contact.AdditionalLastName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CMiddleName:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.MiddleName))
                    {
                        result = _contact.MiddleName;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CAbbreviation:
                    if (_contact != null && !String.IsNullOrEmpty(_contact.Abbreviation))
                    {
                        result = _contact.Abbreviation;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CGender:
                    // Gender and Nationality are printed through their values' ToString, so the
                    // text is the name or number that type yields.
                    if (_contact != null && _contact.Gender != null)
                    {
                        result = _contact.Gender.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CBirthDate:
                    // Formats the value's DateTime part, with the mask format when it is native
                    // and as a current-culture short date otherwise. Unlike permission dates, it
                    // does not use the two-digit German layout.
                    if (_contact != null && _contact.BirthDate != null)
                    {
                        if (PrintMaskDataProvider.IsNativFormat(format))
                            result = _contact.BirthDate.Value.DateTime.ToString(format, CultureInfo.CurrentCulture);
                        else
                            result = _contact.BirthDate.Value.DateTime.ToShortDateString();
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CNationality:
                    if (_contact != null && _contact.Nationality != null)
                    {
                        result = _contact.Nationality.Value.ToString();
                    }
                    break;
                // Same first-address rule as the B2B address placeholders, with the contact as the
                // only source.
                case PrintItemTextPlaceHolders.B2CAddress1stLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address1stLine))
                    {
                        result = _contact.Addresses[0].Address1stLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CAddress2ndLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address2ndLine))
                    {
                        result = _contact.Addresses[0].Address2ndLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CAddress3rdLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address3rdLine))
                    {
                        result = _contact.Addresses[0].Address3rdLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CAddress4thLine:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].Address4thLine))
                    {
                        result = _contact.Addresses[0].Address4thLine;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CCity:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].City))
                    {
                        result = _contact.Addresses[0].City;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CZipCode:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].ZipCode))
                    {
                        result = _contact.Addresses[0].ZipCode;
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CCountryCode:
                    if (_contact != null && _contact.Addresses.Count > 0 && _contact.Addresses[0].CountryCode != null)
                    {
                        result = _contact.Addresses[0].CountryCode.Value.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.B2CRegionName:
                    if (_contact != null && _contact.Addresses.Count > 0 && !String.IsNullOrEmpty(_contact.Addresses[0].RegionName))
                    {
                        result = _contact.Addresses[0].RegionName;
                    }
                    break;
                case PrintItemTextPlaceHolders.PermissionSerialNumber:
                    // Printed as stored on the permission, even when empty.
                    if (_permission != null)
                    {
                        result = _permission.SerialNumber;
                    }
                    break;
                case PrintItemTextPlaceHolders.PermissionLocation:
                    // Both the location and its name must be set. An unnamed location prints
                    // nothing.
                    if (_permission != null && _permission.ValidInLocation != null && _permission.ValidInLocation.Name != null)
                    {
                        result = _permission.ValidInLocation.Name;
                    }
                    break;
                case PrintItemTextPlaceHolders.PermissionValidFrom:
                    // The MinValue and MaxValue sentinels count as unset. PermissionValidFrom then
                    // falls back to the ticket order item's ValidFrom.
                    if (_permission != null && _permission.ValidFrom != null && _permission.ValidFrom.Value != DateTime.MinValue && _permission.ValidFrom.Value != DateTime.MaxValue)
                    {
                        if (PrintMaskDataProvider.IsNativFormat(format))
                            result = _permission.ValidFrom.Value.ToString(format, CultureInfo.CurrentCulture);
                        else
                            result = PrintDefaultPermissionDateTime(_permission.ValidFrom.Value);
                    }
                    else if (_ticketOrderItem != null && _ticketOrderItem.ValidFrom != DateTime.MinValue && _ticketOrderItem.ValidFrom != DateTime.MaxValue)
                    {
                        if (PrintMaskDataProvider.IsNativFormat(format))
                            result = _ticketOrderItem.ValidFrom.ToString(format, CultureInfo.CurrentCulture);
                        else
                            result = PrintDefaultPermissionDateTime(_ticketOrderItem.ValidFrom);
                    }
                    break;
                case PrintItemTextPlaceHolders.PermissionValidTo:
                    // Unlike ValidFrom, this has no fallback to the ticket order item. A MinValue
                    // or MaxValue ValidTo prints nothing.
                    if (_permission != null && _permission.ValidTo != null && _permission.ValidTo.Value != DateTime.MinValue && _permission.ValidTo.Value != DateTime.MaxValue)
                    {
                        if (PrintMaskDataProvider.IsNativFormat(format))
                            result = _permission.ValidTo.Value.ToString(format, CultureInfo.CurrentCulture);
                        else
                            result = PrintDefaultPermissionDateTime(_permission.ValidTo.Value);
                    }
                    break;
                case PrintItemTextPlaceHolders.PermissionActiveTo:
                    // No sentinel check is made here, so a MinValue or MaxValue ActiveTo is
                    // printed like any other date.
                    if (_permission != null && _permission.ActiveTo != null)
                    {
                        if (PrintMaskDataProvider.IsNativFormat(format))
                            result = _permission.ActiveTo.Value.ToString(format, CultureInfo.CurrentCulture);
                        else
                            result = PrintDefaultPermissionDateTime(_permission.ActiveTo.Value);
                    }
                    break;
                case PrintItemTextPlaceHolders.PermissionActiveToPreviousYear:
                    if (_permission != null && _permission.ActiveTo != null)
                    {
                        // Example: ActiveTo in 2025 prints "2024".
                        result = (_permission.ActiveTo.Value.Year - 1).ToString(CultureInfo.CurrentCulture);
                    }
                    break;
                case PrintItemTextPlaceHolders.ProductionDate:
                        // _productionDate always holds a value, so this placeholder prints the
                        // construction time unless a production date was supplied.
                        if (PrintMaskDataProvider.IsNativFormat(format))
                        {
                            result = _productionDate.ToString(format, CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            result = PrintDefaultPermissionDateTime(_productionDate);
                        }
                    break;
                // Prints chip id, serial number and Luhn number joined by '-' in invariant
                // culture.
                case PrintItemTextPlaceHolders.IdentificationChipId2SerialNumber2ChecksumString:
                    if (descriptor != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(descriptor.ChipId.ToString(CultureInfo.InvariantCulture));
                        sb.Append("-");
                        sb.Append(descriptor.SerialNumber.ToString(CultureInfo.InvariantCulture));
                        sb.Append("-");
                        sb.Append(descriptor.LuhnNumber.ToString(CultureInfo.InvariantCulture));
                        result = sb.ToString();
                    }
                    else if (_identification != null)
                    {
                        result = _identification.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.IdentificationChipId:
                    // Without a data carrier, this placeholder and the checksum one print nothing.
                    // The combined chip-and-serial forms fall back to the identification's
                    // ToString instead.
                    if (descriptor != null)
                    {
                        result = descriptor.ChipId.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case PrintItemTextPlaceHolders.IdentificationChecksumString:
                    if (descriptor != null)
                    {
                        result = descriptor.LuhnNumber.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case PrintItemTextPlaceHolders.IdentificationChipId2SerialNumber:
                    if (descriptor != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(descriptor.ChipId.ToString(CultureInfo.InvariantCulture));
                        sb.Append("-");
                        sb.Append(descriptor.SerialNumber.ToString(CultureInfo.InvariantCulture));
                        result = sb.ToString();
                    }
                    else if (_identification != null)
                    {
                        result = _identification.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.IdentificationSerialNumberChecksumString:
                    // Uses the identification's own ToString for every kind of identification,
                    // data carrier or not.
                    if (_identification != null)
                    {
                        result = _identification.ToString();
                    }
                    break;
                case PrintItemTextPlaceHolders.IdentificationETicketDataElectronicTicketProductRecipientEmailTo:
                    // The recipient address is printed only when the identification carries
                    // e-ticket data with a non-empty address.
                    if (_identification != null && _identification.ETicketData is not null && !string.IsNullOrEmpty(_identification.ETicketData.RecipientEmail))
                        result = _identification.ETicketData.RecipientEmail;

                    break;
                case PrintItemTextPlaceHolders.UserDefinedText:
                    // The caller-supplied text is printed as is, before the range format.
                    if (!String.IsNullOrEmpty(_userText))
                    {
                        result = _userText;
                    }
                    break;
                // Recomputes the unit price in foreign currency 1. Tickets use their ValidFrom as
                // the validity date and their depot flag, other items use the order date with no
                // depot. Any failure, such as a missing order item, order or product, prints
                // "-,--" and logs a warning.
                case PrintItemTextPlaceHolders.ForeignCurrency1:
                    try
                    {
                        Guid parentProductId = _orderItem.ParentProductId; 
                        Guid packageProductId = _orderItem.PackageProductId;
                        // Without a contact, Guid.Empty is passed as the contact id.
                        Guid contactId = (_contact != null) ? _contact.Id : Guid.Empty;

                        UnitPriceCalculation unitPriceCalculation = null;
                        if (_ticketOrderItem != null)
                        {

                            // The arguments, in the order passed: product id, order date, the
                            // ticket's ValidFrom, item quantity, a zero quantity, parent and
                            // package product ids, the two provider categories, the item
                            // attributes, the depot flag, contact id, NetPrices, the currency
                            // index 1, and two nulls.
                            unitPriceCalculation = this.Order.OrderItemPriceCalculator.GetUnitPrice(
                                            _product.Id,
                                            _order.Date,
                                            _ticketOrderItem.ValidFrom,
                                            _orderItem.Quantity,
                                            Quantity.Zero,
                                            parentProductId,
                                            packageProductId,
                                            _consumerCategory,
                                            _priceCategory,
                                            _orderItem.Attributes,
                                            _ticketOrderItem.IsDepotTicket,
                                            contactId,
                                            NetPrices,
                                            1,
                                            null,
                                            null);
                        }
                        else
                        {
                            // Non-ticket items pass the order date in both date positions and
                            // false for the depot flag.
                            unitPriceCalculation = this.Order.OrderItemPriceCalculator.GetUnitPrice(
                                _product.Id,
                                _order.Date,
                                _order.Date, 
                                _orderItem.Quantity,
                                Quantity.Zero,
                                parentProductId, 
                                packageProductId, 
                                _consumerCategory, 
                                _priceCategory, 
                                _orderItem.Attributes,
                                false,
                                contactId,
                                NetPrices,
                                1, 
                                null,
                                null);
                        }
                        
                        result = unitPriceCalculation.Price.ActualPrice.AmountString;

                    }
                    catch (Exception exc)
                    {
                        // The dashed text takes the amount's place and still goes through
                        // FormatText at the end. A range format such as "#1.1" would cut it to
                        // "-".
                        result = "-,--";
                        Trace.Trace.Write("PrintMaskDataProvider: Foreign currency 1 could not be calculated " + exc.Message, TraceLevel.Warning, "SSM", "OSS");
                    }

                    break;
                // Same as foreign currency 1, but with currency index 2 and its own warning text.
                case PrintItemTextPlaceHolders.ForeignCurrency2:
                    try
                    {
                        Guid parentProductId = _orderItem.ParentProductId;
                        Guid packageProductId = _orderItem.PackageProductId;
                        Guid contactId = (_contact != null) ? _contact.Id : Guid.Empty;

                        UnitPriceCalculation unitPriceCalculation = null;
                        if (_ticketOrderItem != null)
                        {

                            // Identical to the currency 1 ticket call, except that 2 is passed as
                            // the currency index.
                            unitPriceCalculation = this.Order.OrderItemPriceCalculator.GetUnitPrice(
                                            _product.Id,
                                            _order.Date,
                                            _ticketOrderItem.ValidFrom,
                                            _orderItem.Quantity,
                                            Quantity.Zero,
                                            parentProductId,
                                            packageProductId,
                                            _consumerCategory,
                                            _priceCategory,
                                            _orderItem.Attributes,
                                            _ticketOrderItem.IsDepotTicket,
                                            contactId,
                                            NetPrices,
                                            2,
                                            null,
                                            null);
                        }
                        else
                        {
                            unitPriceCalculation = this.Order.OrderItemPriceCalculator.GetUnitPrice(
                                _product.Id,
                                _order.Date,
                                _order.Date,
                                _orderItem.Quantity,
                                Quantity.Zero,
                                parentProductId,
                                packageProductId,
                                _consumerCategory,
                                _priceCategory,
                                _orderItem.Attributes,
                                false,
                                contactId,
                                NetPrices,
                                2,
                                null,
                                null);
                        }

                        result = unitPriceCalculation.Price.ActualPrice.AmountString;
                    }
                    catch (Exception exc)
                    {
                        result = "-,--";
                        Trace.Trace.Write("PrintMaskDataProvider: Foreign currency 2 could not be calculated " + exc.Message, TraceLevel.Warning, "SSM", "OSS");
                    }
                    break;
                case PrintItemTextPlaceHolders.CashDeskCardText:
                    // The point-of-sale card text takes precedence over the sales channel card
                    // text.
                    if (PointOfSaleSalesConfig != null && !String.IsNullOrEmpty(PointOfSaleSalesConfig.PointOfSale.CashDeskCardText))
                    {
                        result = PointOfSaleSalesConfig.PointOfSale.CashDeskCardText;
                    }
                    else if (PointOfSaleSalesConfig != null && !String.IsNullOrEmpty(PointOfSaleSalesConfig.SalesChannel.CashDeskCardText))
                    {
                        result = PointOfSaleSalesConfig.SalesChannel.CashDeskCardText;
                    }
                    break;
                case PrintItemTextPlaceHolders.AmountMoneyBackPrice:
                    // An explicit money-back amount with a currency overrides the order item's
                    // unit price.
                    if (_moneyBack != Price.Zero && _moneyBack.Currency != null)
                    {
                        result = _moneyBack.ActualPrice.AmountString;
                    }
                    else if (_orderItem != null)
                    {
                        // With no explicit money-back amount, the order item's unit price is used
                        // first, and then the ticket details' unit price when no order item
                        // exists.
                        if (_orderItem.UnitPrice != null)
                            result = _orderItem.UnitPrice.ActualPrice.AmountString;
                    }
                    else if (TicketItemDetails != null && TicketItemDetails.UnitPrice != Price.Zero)
                    {
                        result = TicketItemDetails.UnitPrice.ActualPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.FiscalizationTransactionNumber:
                    {
                        if (_ticketItem != null)
                        {
                            // The fiscal transaction attribute wins when present. Its value is
                            // printed only if it parses as an int, otherwise the text stays empty
                            // and FiscalTransactionNumber is not consulted.
                            AttributeInstance transactionNumberAttribute = _ticketItem.GetFirstAttribute("FDTransactionNumber", "FDTNR", null);
                            if (transactionNumberAttribute != null)
                            {
                                int transactionNumber = 0;
                                // The value is cast to string before parsing. For example, the
                                // text "0042" prints as "42", and "A1" leaves the text empty.
                                if (Int32.TryParse((string)transactionNumberAttribute.Value, out transactionNumber))
                                    result = transactionNumber.ToString();
                            }
                            else if (_ticketItem.FiscalTransactionNumber != null)
                            {
                                result = (_ticketItem.FiscalTransactionNumber).ToString();
                            }
                        }
                        break;
                    }
                case PrintItemTextPlaceHolders.VatAmount:
                    {
                        // Reads the unit price's tax amount and prints nothing when it equals
                        // Money.Zero. There is no ticket-details fallback.
                        if (_orderItem != null)
                        {
                            Money vatAmount = _orderItem.UnitPrice.TaxAmount;
                            if (vatAmount != Money.Zero)
                            {
                                result = vatAmount.AmountString;
                            }
                        }
                        break;
                    }
                case PrintItemTextPlaceHolders.CreditNoteAmount:
                    // The credit note amount is set from outside and prints only when it differs
                    // from Money.Zero.
                    if (_creditNoteAmount != Money.Zero)
                    {
                        result = _creditNoteAmount.AmountString;
                    }
                    break;
                // Each matching sub-item gets a column of exactly "size" characters, longer names
                // cut and shorter ones padded, separated by one space. Example: size 4 with names
                // "Adult" and "Kid" gives "Adul Kid ".
                case PrintItemTextPlaceHolders.ArticleGroupProducts:
                    { 
                        if (!String.IsNullOrEmpty(format))
                        {
                            int size;
                            string articleGroupId;
                            bool longName;
                            // A format such as "ArticleGroupId=G1#MaxLength=4@LongName" gives size
                            // 4, group "G1" and long names. Without "@LongName", short names are
                            // used.
                            ParseArticleGroupFormat(format, out size, out articleGroupId, out longName);

                            if (!String.IsNullOrEmpty(articleGroupId))
                            {
                                List<OrderItem> articleGroupOrderItems = this.GetArticleGroupOrderItems(_orderItem, articleGroupId);
                                foreach (OrderItem orderItem in articleGroupOrderItems)
                                {
                                    string groupProductName = orderItem.ProductName;
                                    if (!longName)
                                    {
                                        // The short name comes from the "ArticleShortName"
                                        // attribute. When that is null, the first four characters
                                        // of the product name are used, e.g. "Season" gives
                                        // "Seas".
                                        groupProductName = orderItem.Attributes.GetAttributeByName("ArticleShortName")?.Value as string;

                                        if ((groupProductName == null) && !String.IsNullOrEmpty(orderItem.ProductName))
                                            groupProductName = orderItem.ProductName.Substring(0, orderItem.ProductName.Length < 4 ? orderItem.ProductName.Length : 4);
                                    }

                                    // With no MaxLength, the default width of 999 applies, so each
                                    // name column is padded out to 999 characters.
                                    if (!string.IsNullOrEmpty(result))
                                        result += " ";

                                    // groupProductName must be non-null at this point. A null
                                    // short name together with an empty ProductName reaches here
                                    // unguarded.
                                    if (groupProductName.Length > size)
                                        result += groupProductName.Substring(0, size);
                                    else
                                        result += groupProductName.PadRight(size);
                                }
                            }
                        }
                        break;
                    }
                // Price columns are size + 1 wide. The full price text is used when it fits,
                // otherwise the amount-only string, which is padded but not cut.
                case PrintItemTextPlaceHolders.ArticleGroupPricesPrice:
                    {
                        ParseArticleGroupFormat(format, out int size, out string articleGroupId, out bool longName);

                        if (!String.IsNullOrEmpty(articleGroupId))
                        {
                            List<OrderItem> articleGroupOrderItems = this.GetArticleGroupOrderItems(_orderItem, articleGroupId);
                            foreach (OrderItem orderItem in articleGroupOrderItems)
                            {
                                if (!string.IsNullOrEmpty(result))
                                    result += " ";

                                // Example: size 6 gives 7-character columns. A price text of 9
                                // characters is replaced by its amount string, which is then
                                // padded to 7 but not cut.
                                string groupProductPrice = orderItem.Price.ToString();

                                // groupProductPrice could be longer than size + 1
                                // So give it another try with GetActualPrice
                                if (groupProductPrice.Length > size + 1)
                                    groupProductPrice = orderItem.Price.ActualPrice.AmountString;

                                result += groupProductPrice.PadRight(size + 1);
                            }
                        }
                        break;
                    }
                // Each sub-item is priced in foreign currency 1. An item with a zero price adds
                // only the separator space, without a column. One failure in the loop stops the
                // rest, keeps the text built so far and logs a warning.
                case PrintItemTextPlaceHolders.ArticleGroup1ProductPrice:
                    {
                        ParseArticleGroupFormat(format, out int size, out string articleGroupId, out bool longName);

                        if (!String.IsNullOrEmpty(articleGroupId))
                        {
                            // The sub-item list is built outside the try, so the catch below
                            // covers only failures in the pricing loop.
                            List<OrderItem> articleGroupOrderItems = this.GetArticleGroupOrderItems(_orderItem, articleGroupId);
                            try
                            {
                                foreach (OrderItem orderItem in articleGroupOrderItems)
                                {
                                    Price foreignCurrency1Price = this.CalculatePriceInForeignCurrency(orderItem, 1);

                                    if (!string.IsNullOrEmpty(result))
                                        result += " ";

                                    if (foreignCurrency1Price != Price.Zero)
                                    {
                                        // Here the first attempt is ActualPrice.ToString, not the
                                        // ToString of the whole price used by
                                        // ArticleGroupPricesPrice.
                                        string groupProductPrice = foreignCurrency1Price.ActualPrice.ToString();

                                        // groupProductPrice could be longer than size + 1
                                        // So give it another try with GetActualPrice
                                        if (groupProductPrice.Length > size + 1)
                                            groupProductPrice = foreignCurrency1Price.ActualPrice.AmountString;

                                        result += groupProductPrice.PadRight(size + 1);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                // could not calculate price
                                Trace.Trace.Write("PrintMaskDataProvider: Article group price in foreign currency 1 could not be calculated " + exc.Message, TraceLevel.Warning, "SSM", "OSS");
                            }
                        }
                        break;
                    }
                // Same as the currency 1 group column case, except for currency index 2 and its
                // warning text.
                case PrintItemTextPlaceHolders.ArticleGroup2ProductPrice:
                    {
                        ParseArticleGroupFormat(format, out int size, out string articleGroupId, out bool longName);

                        if (!String.IsNullOrEmpty(articleGroupId))
                        {
                            List<OrderItem> articleGroupOrderItems = this.GetArticleGroupOrderItems(_orderItem, articleGroupId);
                            try
                            {
                                foreach (OrderItem orderItem in articleGroupOrderItems)
                                {
                                    Price foreignCurrency2Price = this.CalculatePriceInForeignCurrency(orderItem, 2);

                                    if (!string.IsNullOrEmpty(result))
                                        result += " ";

                                    if (foreignCurrency2Price != Price.Zero)
                                    {
                                        string groupProductPrice = foreignCurrency2Price.ActualPrice.ToString();

                                        // groupProductPrice could be longer than size + 1
                                        // So give it another try with GetActualPrice
                                        if (groupProductPrice.Length > size + 1)
                                            groupProductPrice = foreignCurrency2Price.ActualPrice.AmountString;

                                        result += groupProductPrice.PadRight(size + 1);
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                // could not calculate price
                                Trace.Trace.Write("PrintMaskDataProvider: Article group price in foreign currency 2 could not be calculated " + exc.Message, TraceLevel.Warning, "SSM", "OSS");
                            }
                        }
                        break;
                    }
                case PrintItemTextPlaceHolders.AdditionalProductsPrice:
                    // A null id list, as passed by the interface form of GetTextData, makes every
                    // additional-product placeholder print nothing.
                    if (additionalProductIds != null)
                    {
                        // Each additional-product placeholder recomputes the sum, and the
                        // sub-items are always taken from _orderItem.
                        Price price = this.GetAdditionalProductsPrice(_orderItem, additionalProductIds);
                        if (price != Price.Zero)
                            result = price.ActualPrice.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.AdditionalProductsVat:
                    if (additionalProductIds != null)
                    {
                        Price price = this.GetAdditionalProductsPrice(_orderItem, additionalProductIds);
                        if (price != Price.Zero)
                            result = price.TaxAmount.AmountString;
                    }
                    break;
                case PrintItemTextPlaceHolders.AdditionalProductsVatPercentage:
                    if (additionalProductIds != null)
                    {
                        Price price = this.GetAdditionalProductsPrice(_orderItem, additionalProductIds);
                        if (price != Price.Zero)
                        {
                            // The percentage prints only when the summed price has exactly one tax
                            // detail with a percentage. For example, 7.7 becomes "7.7 %" under a
                            // culture whose decimal separator is '.'.
                            if (price.TaxDetails.Count == 1)
                            {
                                if (price.TaxDetails[0].TaxRatePercentage != null)
                                    result = string.Format("{0} %", price.TaxDetails[0].TaxRatePercentage.Value.ToString(CultureInfo.CurrentCulture));
                            }
                        }
                    }
                    break;
                case PrintItemTextPlaceHolders.AdditionalProductsVatShortName:
                    if (additionalProductIds != null)
                    {
                        Price price = this.GetAdditionalProductsPrice(_orderItem, additionalProductIds);
                        if (price != Price.Zero)
                        {
                            if (price.TaxDetails.Count == 1)
                            {
                                TaxDetail td = price.TaxDetails[0];
                                result = td.TaxShortName;
                            }
                        }
                    }
                    break;
                // The foreign prices of the selected additional products are summed. The text is
                // updated after each item, so on an exception the partial sum from before the
                // failure is kept.
                case PrintItemTextPlaceHolders.AdditionalProductsPriceInForeignCurrency1:
                    if (additionalProductIds != null)
                    {
                        try
                        {
                            List<OrderItem> additionalProductsOrderItems = this.GetAdditionalProductOrderItems(_orderItem, additionalProductIds);
                            Price price = Price.Zero;
                            foreach (OrderItem orderItem in additionalProductsOrderItems)
                            {
                                price += this.CalculatePriceInForeignCurrency(orderItem, 1);
                                // If the running total is still Price.Zero after all items, the
                                // text stays empty rather than printing a zero amount.
                                if (price != Price.Zero)
                                    result = price.ActualPrice.AmountString;
                            }
                        }
                        catch (Exception exc)
                        {
                            Trace.Trace.Write("PrintMaskDataProvider: Additional products price in foreign currency 1 could not be calculated " + exc.Message, TraceLevel.Warning, "SSM", "OSS");
                        }
                    }
                    break;
                case PrintItemTextPlaceHolders.AdditionalProductsPriceInForeignCurrency2:
                    if (additionalProductIds != null)
                    {
                        try
                        {
                            List<OrderItem> additionalProductsOrderItems = this.GetAdditionalProductOrderItems(_orderItem, additionalProductIds);
                            Price price = Price.Zero;
                            foreach (OrderItem orderItem in additionalProductsOrderItems)
                            {
                                price += this.CalculatePriceInForeignCurrency(orderItem, 2);
                                if (price != Price.Zero)
                                    result = price.ActualPrice.AmountString;
                            }
                        }
                        catch (Exception exc)
                        {
                            Trace.Trace.Write("PrintMaskDataProvider: Additional products price in foreign currency 2 could not be calculated " + exc.Message, TraceLevel.Warning, "SSM", "OSS");
                        }
                    }
                    break;

                // NoText deliberately prints empty text without the warning of the default case.
                case PrintItemTextPlaceHolders.NoText:
                    break;
                // Unsupported placeholders print empty text and log a warning.
                default:
                    Trace.Trace.Write("PrintMaskDataProvider.GetTextData - Print item text placeholder not supported: " + placeHolder.ToString(), TraceLevel.Warning, "SSM", "OSS");
                    break;
            }

            // The range format is applied to every placeholder result, including the dashed
            // foreign-currency text and the article group columns.
            result = FormatText(format, result);
            return result;
        }

        // B2C Contact is specified in TicketItem, OrderItem or Order.
        // TicketItem takes precedence over OrderItem and OrderItem over Order normally,
        // but TicketDetails may be used like an OrderItem too where order item specified 
        // contact has higher precedence. 
        private ContactInfo GetBestMatchingB2CContactInfo(TicketItemDetails ticketItemDetails)
        {
            // The first non-null of the three is returned. A contact info with empty fields still
            // wins over a fuller one at a lower level, so callers may print nothing even when a
            // lower level has the name.
            if (ticketItemDetails != null)
            {
                if (ticketItemDetails.ContactInfo != null)
                {
                    return ticketItemDetails.ContactInfo;
                }
                else if (ticketItemDetails.OrderItemContactInfo != null)
                {
                    return ticketItemDetails.OrderItemContactInfo;
                }
                else if (ticketItemDetails.OrderContactInfo != null)
                {
                    return ticketItemDetails.OrderContactInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// German cultures get a two-digit year, e.g. "05.03.24". Other cultures use their short
        /// date pattern.
        /// </summary>
        private string PrintDefaultPermissionDateTime(DateTime dateTime)
        {
            string result = "";
            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "de")
            {
                // In a custom format, '.' is a literal, so the dots appear as written whatever the
                // German culture's date separator is.
                result = dateTime.ToString("dd.MM.yy", CultureInfo.CurrentCulture);
            }
            else
            {
                result = dateTime.ToString("d", CultureInfo.CurrentCulture);
            }
            return result;
        }

        /// <summary>
        /// Splits an article group format into width, group id and name mode. All three outputs get
        /// their defaults first, so an early return or a swallowed exception leaves width 999, an
        /// empty id and short names. The format must not be null, because the first IndexOf runs
        /// outside the try.
        /// </summary>
        private void ParseArticleGroupFormat(string format, out int maxLength, out string articleGroupId, out bool longName)
        {
            maxLength = 999;
            articleGroupId = "";
            longName = false;

            int pos1 = format.IndexOf("ArticleGroupId=");
            if (pos1 < 0)
                return;

            // pos2 is the '=' of "ArticleGroupId=" itself, and pos3 is the first '#' after the
            // key.
            int pos2 = format.IndexOf("=", pos1);
            int pos3 = format.IndexOf("#", pos1);
            // The id is taken only when a '#' follows the '='. "ArticleGroupId=G1" with no
            // trailing '#' leaves the id empty.
            if (pos3 > pos2 + 1)
            {
                // Example: "ArticleGroupId=G1#MaxLength=8" gives the id "G1".
                articleGroupId = format.Substring(pos2 + 1, pos3 - (pos2 + 1));
            }

            try
            {
                int pos40 = -1;
                // The MaxLength key is searched from the start of the format, so it may stand
                // before or after the group id.
                pos1 = format.IndexOf("#MaxLength=");
                if (pos1 >= 0)
                {
                    pos2 = format.IndexOf("=", pos1);
                    // The '@' is searched from the start of the whole format, not from the
                    // MaxLength position. It therefore ends the length text wherever the '@'
                    // stands.
                    pos3 = format.IndexOf("@");
                    if (pos3 == -1)
                    {
                        pos3 = format.Length;
                    }
                    else
                    {
                        pos40 = pos3;
                    }

                    int length;
                    // Example: "#MaxLength=12@LongName" yields the text "12" between '=' and '@',
                    // and so a width of 12.
                    if (pos3 > pos2 + 1)
                    {
                        if (Int32.TryParse(format.Substring(pos2 + 1, pos3 - (pos2 + 1)), out length))
                        {
                            // Zero, negative or non-numeric lengths keep the default of 999.
                            if (length > 0)
                                maxLength = length;
                        }
                    }

                    if (pos40 != -1)
                    {
                        try
                        {
                            // pos40 already holds the '@' position, so this search returns that
                            // same index, and the suffix is everything after it.
                            pos2 = format.IndexOf("@", pos40);
                            pos3 = format.Length;
                            // Only the exact text "LongName" after the '@' selects full product
                            // names. Any other suffix keeps short names.
                            if (format.Substring(pos2 + 1, pos3 - (pos2 + 1)) == "LongName")
                            {
                                longName = true;
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the direct sub-items whose additional product carries an "ArticleGroupId" equal
        /// to the given id, using an ordinal compare. Items lacking the additional product or the
        /// attribute are skipped silently by the catch.
        /// </summary>
        private List<OrderItem> GetArticleGroupOrderItems(OrderItem parentOrderItem, string articleGroupId)
        {
            List<OrderItem> result = new List<OrderItem>();

            if (parentOrderItem != null)
            {
                // The catch covers each item on its own, so one item without the attribute does
                // not stop the remaining items from being checked.
                foreach (OrderItem orderItem in parentOrderItem.OrderItems)
                {
                    try
                    {
                        if (orderItem.AdditionalProductItem.Attributes.GetAttributeByKey("ArticleGroupId").Value.CompareTo(articleGroupId) == 0)
                            result.Add(orderItem);
                    }
                    catch { }
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps the direct sub-items whose additional product id is in the list, in sub-item
        /// order. When a parent is given the id list must not be null, because its Count is read
        /// before the scan.
        /// </summary>
        private List<OrderItem> GetAdditionalProductOrderItems(OrderItem parentOrderItem, IList<Guid> additionalProductIds)
        {
            List<OrderItem> result = new List<OrderItem>();

            // An empty id list returns no items without scanning.
            if (parentOrderItem != null && additionalProductIds.Count > 0)
            {
                foreach (OrderItem orderItem in parentOrderItem.OrderItems)
                {
                    if (this.IsAdditionalProductIdIncluded(orderItem.AdditionalProductItem, additionalProductIds))
                        result.Add(orderItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Sums the stored prices of sub-items whose additional product is in the id list. It reads
        /// _orderItem, not the parameter. Any failure gives Price.Zero, which callers print as
        /// empty.
        /// </summary>
        private Price GetAdditionalProductsPrice(OrderItem parentOrderItem, IList<Guid> additionalProductIds)
        {
            Price result = Price.Zero;

            try
            {
                List<OrderItem> additionalProductsOrderItems = this.GetAdditionalProductOrderItems(_orderItem, additionalProductIds);
                foreach (OrderItem orderItem in additionalProductsOrderItems)
                {
                    // The sum starts from Price.Zero, so an empty selection returns Price.Zero and
                    // the callers print nothing.
                    result += orderItem.Price;
                }
            }
            catch (Exception exc)
            {
                Trace.Trace.Write("PrintMaskDataProvider: Additional products price could not be calculated " + exc.Message, TraceLevel.Warning, "SSM", "OSS");
                result = Price.Zero;
            }

            return result;
        }

        /// <summary>
        /// Compares each id with the additional product's Product.Id by Guid equality. A null item
        /// or a null id list gives false without a scan.
        /// </summary>
        private bool IsAdditionalProductIdIncluded(AdditionalProductItem additionalProductItem, IList<Guid> additionalProductIds)
        {
            if (additionalProductItem != null && additionalProductIds != null)
            {
                foreach (Guid additionalProductId in additionalProductIds)
                {
                    if (additionalProductId.Equals(additionalProductItem.Product.Id))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shared foreign-currency pricing for sub-items. The index must be 1 or 2, otherwise this
        /// throws. Unlike the direct placeholders, it takes category and contact from the sub-item
        /// itself rather than from this provider.
        /// </summary>
        private Price CalculatePriceInForeignCurrency(OrderItem orderItem, ulong foreignCurrencyIndex)
        {
            if (orderItem == null)
                throw new ArgumentNullException("orderItem");

            if (foreignCurrencyIndex != 1 && foreignCurrencyIndex != 2)
                throw new ArgumentOutOfRangeException("foreignCurrencyIndex", "Foreign currency index must have value '1' or '2'");

            // Ids and contact come from the sub-item, while the order date and the price
            // calculator come from the provider's order, so Order must be set before the group or
            // additional-product currency placeholders are printed.
            Guid parentProductId = orderItem.ParentProductId; 
            Guid packageProductId = orderItem.PackageProductId;
            Guid contactId = orderItem.ContactId ;

            UnitPriceCalculation unitPriceCalculation = null;
            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                unitPriceCalculation = this.Order.OrderItemPriceCalculator.GetUnitPrice(
                                orderItem.ProductId,
                                _order.Date,
                                ticketOrderItem.ValidFrom,
                                orderItem.Quantity,
                                Quantity.Zero,
                                parentProductId,
                                packageProductId,
                                orderItem.ConsumerCategory,
                                orderItem.PriceCategory,
                                orderItem.Attributes,
                                ticketOrderItem.IsDepotTicket,
                                contactId,
                                NetPrices,
                                foreignCurrencyIndex,
                                null,
                                null);
            }
            else
            {
                unitPriceCalculation = this.Order.OrderItemPriceCalculator.GetUnitPrice(
                    orderItem.ProductId,
                    _order.Date,
                    _order.Date,
                    orderItem.Quantity,
                    Quantity.Zero,
                    parentProductId, 
                    packageProductId, 
                    orderItem.ConsumerCategory, 
                    orderItem.PriceCategory, 
                    orderItem.Attributes,
                    false,
                    contactId,
                    NetPrices,
                    foreignCurrencyIndex, 
                    null,
                    null);
            }

            // The whole Price of the calculation is returned, so each caller chooses ActualPrice,
            // its amount string or the sum to print.
            return unitPriceCalculation.Price;  
        }        

        /// <summary>
        /// An Unknown usage on either side matches everything. Otherwise the layout's usage must
        /// equal this provider's PrintMaskUsage exactly, or the item is blanked.
        /// </summary>
        private bool CheckPrintMaskUsageMatch(PrintMaskUsage usage)
        {
            if (PrintMaskUsage == PrintMaskUsage.Undefined || usage == PrintMaskUsage.Undefined)
                return true;

            return (PrintMaskUsage == usage);
        }



        /// <summary>
        /// Returns true when no condition is given or when there is no ticket order item.
        /// Conditions are therefore evaluated only for ticket order items, and any other item
        /// prints unconditionally.
        /// </summary>
        private bool ConditionFulfilled(PrintItemCondition? condition)
        {

            bool result = true;

            if (condition.HasValue)
            {
                if (_ticketOrderItem != null)
                {
                    int dateResult = 0;
                    // dateResult is 0 when ValidFrom falls on today, 1 when it falls on tomorrow,
                    // and 2 otherwise. It is computed only for the two validation-day conditions.
                    if (PrintItemCondition.TicketValidatedToday == condition || PrintItemCondition.TicketValidatedTomorrow == condition)
                    {
                        // Example: called at 23:00 when ValidFrom is the next day at 08:00, this
                        // gives dateResult 1. DateTime.Now is local time, and only the date parts
                        // are compared.
                        if (DateTime.Now.Date == _ticketOrderItem.ValidFrom.Date)
                        {
                            dateResult = 0;
                        }
                        else if (DateTime.Now.AddDays(1).Date == _ticketOrderItem.ValidFrom.Date)
                        {
                            dateResult = 1;
                        }
                        else
                        {
                            dateResult = 2;
                        }
                    }

                    // Condition values without a case here leave result true, so they never
                    // suppress output.
                    switch (condition.Value)
                    {
                        case PrintItemCondition.Depot:
                            // Depot keeps only depot tickets, and NonDepot keeps only non-depot
                            // tickets.
                            if (_ticketOrderItem != null && _ticketOrderItem.IsDepotTicket == false)
                            {
                                result = false;
                            }
                            break;
                        case PrintItemCondition.NonDepot:
                            if (_ticketOrderItem != null && _ticketOrderItem.IsDepotTicket == true)
                            {
                                result = false;
                            }
                            break;
                        // This case prints only when dateResult is 0, i.e. ValidFrom is today.
                        // Changing the 0/1/2 mapping above changes which tickets this and the next
                        // case match.
                        case PrintItemCondition.TicketValidatedToday:
                            if (dateResult != 0)
                            {
                                result = false;
                            }
                            break;
                        // This case prints only when dateResult is 1, meaning ValidFrom is
                        // tomorrow.
                        case PrintItemCondition.TicketValidatedTomorrow:
                            if (dateResult != 1)
                            {
                                result = false;
                            }
                            break;
                      
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A format counts as native, meaning it is handed to DateTime.ToString, unless it is empty
        /// or is a "#" range with a '.' after the first character. So "#1.5" is a range, while
        /// "dd.MM.yyyy" or "#" alone is native. An empty format makes callers use their built-in
        /// date layout instead.
        /// </summary>
        private static bool IsNativFormat(string format)
        {
            if (String.IsNullOrEmpty(format) == true)
                return false;

            // "#5" without a '.' is treated as native and goes to DateTime.ToString as a custom
            // format. Only the '.' test separates range masks from date masks.
            if (format[0] == '#' && (format.IndexOf('.') > 1))
                return false;

            return true;
        }

        /// <summary>
        /// Applies a "#from.to" range to the text, with 1-based inclusive positions. Example:
        /// format "#2.4" on "ABCDEF" gives "BCD". When "to" is past the end it is clamped to the
        /// last character, so "#3.99" on "ABCDEF" gives "CDEF". Formats without a leading '#',
        /// without exactly one '.', or with non-numeric bounds leave the text unchanged. The catch
        /// means a malformed mask never throws here.
        /// </summary>
        private static string FormatText(string format, string text)
        {
            try
            {
                if (format != null && format.Length > 0 && format[0] == '#')
                {
                    // Example: "#2.4" splits into "2" and "4". "#2.4.6" gives three parts and
                    // leaves the text unchanged.
                    string[] points = format.Substring(1).Split('.');

                    if (points.Length == 2)
                    {
                        int from = Int32.Parse(points[0]);
                        int to = Int32.Parse(points[1]); ;

                        // Starting index is 1, but substring index is 0
                        from--;
                        to--;

                        // Clamping before the range check lets an oversized upper bound still cut
                        // from "from" to the end. Empty text gives to = -1, so from <= to fails
                        // and the empty text is returned as it is.
                        if (to >= text.Length)
                            to = text.Length - 1;

                        // Example: "#0.3" gives from = -1 and fails the from >= 0 test, so the
                        // text is left whole.
                        if (from <= to && from >= 0)
                        {
                            // Because some mask strings are not well defined se do not throw exceptions here
                            int len = (to - from) + 1;
                            text = text.Substring(from, len);
                        }
                    }
                }
            }
            catch { }

            return text;
        }

        /// <summary>
        /// Gets the text data.
        /// </summary>
        /// <param name="attributeName">The name of the attribute.</param>
        /// <param name="condition">The condition.</param>
        /// <param name="format">The format.</param>
        /// <returns>Found text.</returns>
        public virtual string GetTextData(string attributeName, PrintItemCondition? condition, string format, PrintMaskUsage usage)
        {
            if (!ConditionFulfilled(condition))
                return string.Empty;

            if (!CheckPrintMaskUsageMatch(usage))
                return string.Empty;

            AttributeInstance attribute = null;

            // Attribute lookup precedence: the order item, the ticket item, the package order
            // item, the permission, and finally the product attributes for the current consumer
            // and price category. Each source tries the key before the name.
            try
            {
                if (_orderItem != null && _orderItem.Attributes != null)
                {
                    // For each source, a key match is tried before a name match, and sources are
                    // tried in order. A name match in an earlier source therefore beats a key
                    // match in a later one.
                    attribute = _orderItem.Attributes.GetAttributeByKey(attributeName);
                    if (attribute == null)
                        attribute = _orderItem.Attributes.GetAttributeByName(attributeName);
                }

                if (attribute == null && _ticketItem != null)
                {
                    attribute = _ticketItem.Attributes.GetAttributeByKey(attributeName);
                    if (attribute == null)
                        attribute = _ticketItem.Attributes.GetAttributeByName(attributeName);
                }

                // The package order item is searched after the ticket item, so a ticket attribute
                // hides a package attribute with the same key or name.
                if (attribute == null && _orderItem != null && _orderItem.PackageOrderItem != null)
                {
                    attribute = _orderItem.PackageOrderItem.Attributes.GetAttributeByKey(attributeName);
                    if (attribute == null)
                        attribute = _orderItem.PackageOrderItem.Attributes.GetAttributeByName(attributeName);
                }

                if (attribute == null && _permission != null && _permission.Attributes != null)
                {
                    attribute = _permission.Attributes.GetAttributeByKey(attributeName);
                    if (attribute == null)
                        attribute = _permission.Attributes.GetAttributeByName(attributeName);
                }

                ObjectAttributesCollection productAttributes = null;
                if (attribute == null && _product != null)
                {
                    // Product attributes depend on the consumer and price category set on this
                    // provider. Changing those properties can change which product attribute is
                    // found.
                    productAttributes = _product.GetAttributes(_consumerCategory, _priceCategory, false);

                    attribute = productAttributes.GetAttributeByKey(attributeName);
                    if (attribute == null)
                        attribute = productAttributes.GetAttributeByName(attributeName);
                }

                // A found attribute returns here with its DisplayValue range-formatted. The
                // verbose trace below therefore runs only when nothing matched or an error was
                // caught.
                if (attribute != null)
                    return FormatText(format, attribute.DisplayValue);
            }
            catch (Exception exc)
            {
                Trace.Trace.Write($"PrintMaskDataProvider.GetTextData - Error getting text for indicators: AttributeName='{attributeName}' ErrorMessage='{exc.Message}'", TraceLevel.Warning, "SSM", "OSS");
            }

            Trace.Trace.Write("PrintMaskDataProvider.GetTextData - No attribute display text found for attribute: " + attributeName, TraceLevel.Verbose, "SSM", "OSS");
            return string.Empty;
        }

        /// <summary>
        /// Gets the text data.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="format">The format.</param>
        /// <param name="indicatorTypeId">The indicator type identifier.</param>
        /// <returns>Found text.</returns>
        public virtual string GetTextData(Guid indicatorTypeId, PrintItemCondition? condition, string format, PrintMaskUsage usage)
        {
            if (!ConditionFulfilled(condition))
                return string.Empty;

            if (!CheckPrintMaskUsageMatch(usage))
                return string.Empty;

            // Indicator lookup order: the ticket item id first, then its parent ticket order item
            // (or the ticket order item, or the plain order item) together with its related items,
            // and finally the order id. The first non-empty value wins.
            string text = string.Empty;
            try
            {
                // Distinct drops repeated indicator entries by the type's own equality. An empty
                // selection skips all lookups and returns empty.
                List<Indicator>  indicators = _indicators.Where(n => n.IndicatorTypeId.Equals(indicatorTypeId)).Distinct().ToList();
                if (indicators != null && indicators.Count > 0)
                {
                    // orderItem stays null when the ticket item's own indicator matched, which
                    // skips the order item and order search.
                    OrderItem orderItem = null;
                    if (_ticketItem != null)
                    {
                        // Only the ticket item's own id is matched here. The Guid overload of
                        // GetValueFromIndicators does not walk any hierarchy.
                        text = GetValueFromIndicators(_ticketItem.Id, indicators);

                        if (text == string.Empty)
                            orderItem = _ticketItem.ParentTicketOrderItem;
                    }
                    else if (_ticketOrderItem != null)
                    {
                        orderItem = _ticketOrderItem;
                    }
                    else if (_orderItem != null)
                    {
                        orderItem = _orderItem;
                    }

                    if (orderItem != null)
                    {
                        text = GetValueFromIndicators(orderItem, indicators);

                        // The order is used only when an order item was found. The fallback to
                        // _order.Id requires _order to be set, and a failure is caught and logged.
                        if (text == string.Empty)
                            text = GetValueFromIndicators(_order.Id, indicators);
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.Trace.Write(string.Format("PrintMaskDataProvider.GetTextData - Error getting text for indicators: IndicatorTypeId='{0}' ErrorMessage='{1}'", indicatorTypeId.ToString(), exc.Message), TraceLevel.Warning, "SSM", "OSS");
            }

            if (text == string.Empty)
            {
                Trace.Trace.Write(string.Format("PrintMaskDataProvider.GetTextData - No display text found for indicator with ID: '{0}'", indicatorTypeId.ToString()), TraceLevel.Verbose, "SSM", "OSS");
            }

            return text;
        }

        // IPrintMaskDataProvider's forms (the mask items of Oss.Common call these): no additional products, no fix text format.
        string IPrintMaskDataProvider.GetTextData(PrintItemTextPlaceHolders placeHolder, PrintItemCondition? condition, string format, PrintMaskUsage usage)
        {
            // The interface form passes no additional-product list, so the additional-product
            // placeholders print nothing through it.
            return GetTextData(placeHolder, condition, format, null, usage);
        }

        string IPrintMaskDataProvider.GetFixText(string fixText, PrintItemCondition? condition, PrintMaskUsage usage)
        {
            // The interface form passes a null format, so fixed text requested through it is never
            // range-formatted.
            return GetFixText(fixText, condition, null, usage);
        }

        /// <summary>
        /// Returns the mask's literal text behind the same condition and usage gates as the
        /// placeholders. A null fixText with no format comes back null.
        /// </summary>
        public virtual string GetFixText(string fixText, PrintItemCondition? condition, string format, PrintMaskUsage usage)
        {
            if (!ConditionFulfilled(condition))
                return string.Empty;

            if (!CheckPrintMaskUsageMatch(usage))
                return string.Empty;


            // Fixed text is range-formatted only when a format is given.
            if (!string.IsNullOrEmpty(format))
                return FormatText(format, fixText);

            return fixText;
        }

        /// <summary>
        /// Bitmap items ignore print conditions and check only usage. The caller receives a new
        /// Bitmap, or null when nothing applies.
        /// </summary>
        public virtual Bitmap GetBitmapData(PrintItemBitmapPlaceHolders placeHolder, PrintMaskUsage usage)
        {
            if (!CheckPrintMaskUsageMatch(usage))
                return null;

            Bitmap bitmap = null;

            switch (placeHolder)
            {                    
                // Undefined returns null without the warning that unsupported placeholders log.
                case PrintItemBitmapPlaceHolders.Undefined:
                    break;
                // With a contact set, only ContactImage is used, and the ticket-item photo is not
                // consulted even when ContactImage is empty.
                case PrintItemBitmapPlaceHolders.ContactImageBitmap:
                    if (_contact != null)
                    {
                        // Copying into a new Bitmap before the stream is disposed gives the caller
                        // an image that no longer depends on the stream, which a GDI+ bitmap
                        // loaded from a stream would otherwise need kept open.
                        if (_contactImage != null && _contactImage.DataLength > 0)
                        {
                            using (MemoryStream stream = new MemoryStream(_contactImage.GetData()))
                            using (Bitmap source = new Bitmap(stream))
                            {
                                bitmap = new Bitmap(source);
                            }
                        }
                    }
                    else if (_ticketItem != null)
                    {
                        // Uses the first Photo attribute with key "ImageAttributeValue" that has
                        // data.
                        foreach (AttributeInstance a in _ticketItem.Attributes)
                        {

                            // Only Photo-typed attributes are considered, and among those only the
                            // key "ImageAttributeValue" is accepted.
                            if (a is AttributeInstance<Photo>)
                            {
                                if (a.Key == "ImageAttributeValue")
                                {
                                    Photo photo = (Photo)a.Value;
                                    if (photo != null && photo.DataLength > 0)
                                    {
                                        using (MemoryStream stream = new MemoryStream(photo.GetData()))
                                        using (Bitmap source = new Bitmap(stream))
                                        {
                                            bitmap = new Bitmap(source);
                                            // This break leaves only the foreach. The using block
                                            // still disposes the stream first.
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    break;
                default:
                    // Unsupported bitmap placeholders return null after a warning trace.
                    Trace.Trace.Write("PrintMaskDataProvider.GetBitmapData - Print item bitmap placeholder not supported: " + placeHolder.ToString(), TraceLevel.Warning, "SSM", "OSS");
                    break;
            }

            return bitmap;
        }

        /// <summary>
        /// Sums the prices of the order items that share the first access ticket's identification,
        /// the short-term parking set. The result is Price.Zero when the order is null or no such
        /// identification exists, and callers print nothing for zero.
        /// </summary>
        private static Price GetValidatedPrice(Order order)
        {
            Price result = Price.Zero;

            if (order != null)
            {
                Price price = order.Price;
                // The returned list may be empty, in which case the sum stays Price.Zero.
                List<OrderItem> orderItems = GetOrderItemsForShortTermParkingTicket(order);
                foreach (OrderItem orderItem in orderItems)
                {
                    result += orderItem.Price;
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the first ticket order item selected by the access test, takes the first
        /// identification among its ticket items, and returns every ticket order item that has a
        /// ticket item with that identification, the first one included. Without such a ticket or
        /// identification, it returns an empty list.
        /// </summary>
        private static List<OrderItem> GetOrderItemsForShortTermParkingTicket(Order order)
        {
            List<OrderItem> orderItems = new List<OrderItem>();

            // Operator precedence makes this "(ticket and Access) or AccessOrRental". OfType then
            // keeps only ticket items from the result.
            TicketOrderItem ticketOrderItem = order.OrderItems
                .Where(n => ((n is TicketOrderItem) && n.Product.ExtendedCharacteristics == ProductExtendedCharacteristics.Access || n.Product.ExtendedCharacteristics == ProductExtendedCharacteristics.AccessOrRental))
                .Distinct()
                .OfType<TicketOrderItem>()
                .FirstOrDefault();

            // Takes the first non-null identification among that ticket's items. The later match
            // compares by reference.
            Identification identificationShortTerm = ticketOrderItem != null ? ticketOrderItem.TicketItems
                .Where(n => n is TicketItem && (n as TicketItem).Identification != null)
                .Select(n => (n as TicketItem).Identification)
                .Distinct()
                .FirstOrDefault() : null;


            if (identificationShortTerm != null)
            {
                orderItems = order.OrderItems.Where(n =>
                        n is TicketOrderItem &&
                        (n as TicketOrderItem).TicketItems.Any(t => (t as TicketItem).Identification == identificationShortTerm)
                    ).Distinct().ToList();
            }

            return orderItems;
        }

        /// <summary>
        /// Returns the value of the first indicator assigned to the id, in list order, or empty
        /// when none is assigned.
        /// </summary>
        private static string GetValueFromIndicators(Guid assignmentId, List<Indicator> indicators)
        {
            if (indicators == null)
                throw new ArgumentNullException("indicators");

            Indicator indicator = indicators
                .Where(n => n.Assignment.AssignmentId.Equals(assignmentId))
                .FirstOrDefault();
            if (indicator == null)
            {
                return string.Empty;
            }

            return indicator.Value;
        }

        /// <summary>
        /// Searches the item itself, then its direct parent's own id, then the sub-items
        /// recursively, then the package sub-items recursively. The first non-empty value wins, and
        /// empty is returned if none matches.
        /// </summary>
        private static string GetValueFromIndicators(OrderItem orderItem, List<Indicator> indicators)
        {
            if (indicators == null)
                throw new ArgumentNullException("indicators");

            Indicator indicator = indicators
                .Where(n => n.Assignment.AssignmentId.Equals(orderItem.Id))
                .FirstOrDefault();
            string result = indicator != null ? indicator.Value : string.Empty;
            if (result != string.Empty)
                return result;

            if (orderItem.ParentOrderItem != null)
            {
                // The parent is matched by id through the non-recursive overload, so descending
                // into sub-items below never climbs back up the tree.
                result = GetValueFromIndicators(orderItem.ParentOrderItem.Id, indicators);

                if (result != string.Empty)
                    return result;
            }

            // The search is depth-first, so the first sub-item's whole subtree is searched before
            // the second sub-item.
            foreach (OrderItem oi in orderItem.OrderItems)
            {
                result = GetValueFromIndicators(oi, indicators);

                if (result != string.Empty)
                    return result;
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                // Package sub-items are searched after the ordinary sub-items, each one
                // recursively.
                foreach (OrderItem oi in packageOrderItem.PackageOrderItems)
                {
                    result = GetValueFromIndicators(oi, indicators);

                    if (result != string.Empty)
                        return result;
                }
            }

            // Every non-empty value returns earlier, so this returns the last empty result, or the
            // empty text from the item's own lookup when it has no parent or sub-items.
            return result;
        }

        #endregion


    }
}
