/*
 * Defines an abstract base for report entries plus three nested data holders used with it. Derived
 * report items get an id, a parent id and a level only through the protected constructor, and none
 * of the three can be changed afterwards. SearchCriteria carries query filters whose dates default
 * to an open range. ContractorData bundles a contractor's identity, currency, login context and
 * sales configuration. LocalizedTextData holds label texts whose setters reject null. Each
 * instance keeps its own values and shares no state with the others.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Orders;


namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Base for all report entries. It stores its three values as given and checks none of them, so
    /// an empty id or a negative level is kept unchanged.
    /// </summary>
    public abstract class ReportItem
    {
        #region Nested types
        /// <summary>
        /// Mutable filter object; every value can be replaced through its property after
        /// construction, so one instance can be reused for several queries.
        /// </summary>
        public class SearchCriteria
        {
            /// <summary>
            /// Leaves every field at its default: a date range from DateTime.MinValue to
            /// DateTime.MaxValue, an empty contact id, language "en-US", a null confirmation id and
            /// the reservation flag off.
            /// </summary>
            public SearchCriteria()
            { }

            /// <summary>
            /// Sets five of the seven values; Language keeps "en-US" and ReservationProductionsOnly
            /// stays false unless set through their properties afterwards.
            /// </summary>
            public SearchCriteria(Identification identification,
                                  DateTime startDate,
                                  DateTime endDate,
                                  Guid contactId,
                                  string confirmationId)
            {
                _identification = identification;
                _startDate = startDate;
                _endDate = endDate;
                _contactId = contactId;
                _confirmationId = confirmationId;
            }

            /// <summary>
            /// Has no initializer, so it reads as null after the parameterless constructor until a
            /// value is assigned.
            /// </summary>
            public Identification Identification
            {
                get { return _identification; }
                set { _identification = value; }
            }

            /// <summary>
            /// Nothing here or in EndDate checks that the start lies before the end; an inverted
            /// range is stored as given.
            /// </summary>
            public DateTime StartDate
            {
                get { return _startDate; }
                set { _startDate = value; }
            }

            public DateTime EndDate
            {
                get { return _endDate; }
                set { _endDate = value; }
            }

            public Guid ContactId
            {
                get { return _contactId; }
                set { _contactId = value; }
            }

            /// <summary>
            /// Only settable through this property, because neither constructor takes a language.
            /// </summary>
            public string Language
            {
                get { return _language; }
                set { _language = value; }
            }

            /// <summary>
            /// Nullable backing field, so this reads as null unless the five-argument constructor
            /// or this setter supplies a value.
            /// </summary>
            public string ConfirmationId { get => _confirmationId; set => _confirmationId = value; }
            /// <summary>
            /// Defaults to false, because neither constructor sets it.
            /// </summary>
            public bool ReservationProductionsOnly { get => _reservationProductionsOnly; set => _reservationProductionsOnly = value; }

            private Identification _identification;
            /// <summary>
            /// MinValue and MaxValue together make the default range cover every representable
            /// date, so a criteria object left unset does not narrow by date.
            /// </summary>
            private DateTime _startDate = DateTime.MinValue;
            private DateTime _endDate = DateTime.MaxValue;
            /// <summary>
            /// Guid.Empty is the default whenever no contact is given.
            /// </summary>
            private Guid _contactId = Guid.Empty;
            private string _language = "en-US";
            private string? _confirmationId;
            private bool _reservationProductionsOnly;
        }

        /// <summary>
        /// Groups a contractor's id, name, currency, login context, user and point-of-sale sales
        /// configuration. DefaultCurrency, User and KeyLogonUserName have no setters, so only the
        /// seven-argument constructor can give them non-default values.
        /// </summary>
        public class ContractorData
        {
            /// <summary>
            /// Leaves PointOfSaleSalesConfig null, User and KeyLogonUserName null, the currency at
            /// Currency.None, Id at Guid.Empty and Name empty; only the login context gets a
            /// freshly built object.
            /// </summary>
            public ContractorData()
            { }

            /// <summary>
            /// Replaces every default with the given arguments, including nulls, because nothing
            /// here checks them.
            /// </summary>
            public ContractorData(Guid id,
                                  string name,
                                  TorvoZo.Common.Financial.Currency defaultCurrency,
                                  AuthenticationContext loginContext,
                                  TorvoZo.Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration pointOfSaleSalesConfig,
                                  TorvoZo.Oss.SalesChannelConfiguration.User user,
                                  string keyLogonUserName
                                  )
            {
                Id = id;
                Name = name;
                _defaultCurrency = defaultCurrency;
                _loginContext = loginContext;
                PointOfSaleSalesConfig = pointOfSaleSalesConfig;
                _user = user;
                _keyLogonUserName = keyLogonUserName;
            }
            /// <summary>
            /// Read-only; it returns Currency.None unless the seven-argument constructor supplied a
            /// currency.
            /// </summary>
            public TorvoZo.Common.Financial.Currency DefaultCurrency => _defaultCurrency;
            /// <summary>
            /// The only nested-type value besides Id and Name with a public setter, so the login
            /// context can be swapped after construction.
            /// </summary>
            public AuthenticationContext LoginContext { get => _loginContext; set => _loginContext = value; }
            public TorvoZo.Oss.SalesChannelConfiguration.User User => _user;
            public string KeyLogonUserName => _keyLogonUserName;
            /// <summary>
            /// The setter is private and used only in the constructor, so outside code can read
            /// this value but never replace it.
            /// </summary>
            public TorvoZo.Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration PointOfSaleSalesConfig { get; private set; }

            /// <summary>
            /// Settable from outside, unlike the currency and user values, so callers can rename or
            /// re-identify an existing instance.
            /// </summary>
            public Guid Id { get; set; } = Guid.Empty;

            public string Name { get;  set; } = string.Empty;

            private TorvoZo.Common.Financial.Currency _defaultCurrency = TorvoZo.Common.Financial.Currency.None;
            /// <summary>
            /// Every instance built through the parameterless constructor gets its own default
            /// AuthenticationContext, so LoginContext does not read as null.
            /// </summary>
            private AuthenticationContext _loginContext = new AuthenticationContext("Client", "User", "pwd");
            /// <summary>
            /// Nullable because the parameterless constructor never assigns it.
            /// </summary>
            private TorvoZo.Oss.SalesChannelConfiguration.User? _user;
            private string? _keyLogonUserName;
        }

        /// <summary>
        /// A flat set of label texts, one property per text, each backed by a private field with a
        /// built-in fallback value. Each string setter rejects null with an exception, so every
        /// text getter returns a non-null string whether or not it was ever assigned. Empty strings
        /// are accepted.
        /// </summary>
        public class LocalizedTextData
        {
            /// <summary>
            /// Leaves every text at its fallback value and the status-name dictionary empty.
            /// </summary>
            public LocalizedTextData()
            { }

            /// <summary>
            /// The first of many properties following one pattern: the getter returns the field,
            /// and the setter throws before touching it when given null, so the previous text
            /// survives a rejected assignment.
            /// </summary>
            public string Merchandise
            {
                get => _merchandise;
                set
                {
                    // The interpolated name is passed as the exception's parameter name; the
                    // message itself is generated by the exception type.
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Merchandise)}");

                    _merchandise = value;
                }
            }

            public string Packages
            {
                get => _packages;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Packages)}");

                    _packages = value;
                }
            }

            public string Tickets
            {
                get => _tickets;
                set
                {
                    if(value == null)
                        throw new ArgumentNullException($"{nameof(Tickets)}");

                    _tickets = value;
                }
            }
            public string SalesStatusBooked
            {
                get => _salesStatusBooked;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(SalesStatusBooked)}");

                    _salesStatusBooked = value;
                }
            }

            public string SalesStatusCanceled 
            {
                get => _salesStatusCanceled;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(SalesStatusCanceled)}");

                    _salesStatusCanceled = value;
                }
            }

            public string SalesStatusPending 
            {
                get => _salesStatusPending;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(SalesStatusPending)}");

                    _salesStatusPending = value;
                }
            }

            public string OrderDate
            {
                get => _orderDate;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(OrderDate)}");

                    _orderDate = value;
                }
            }

            public string OrderNumber
            {
                get => _orderNumber;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(OrderNumber)}");

                    _orderNumber = value;
                }
            }

            public string ProductionDate
            {
                get => _productionDate;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(OrderDate)}");

                    _productionDate = value;
                }
            }

            public string OrderItemType
            {
                get => _orderItemType;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(OrderItemType)}");

                    _orderItemType = value;
                }
            }

            /// <summary>
            /// Maps each sales status to its display name. The setter stores the caller's
            /// dictionary instance itself, so changes the caller makes to that dictionary later
            /// also show up here.
            /// </summary>
            public Dictionary<SalesStatus, string> SalesStatusEnumNames
            {
                get => _salesStatusEnumNames;
                set
                {
                    // Only a null dictionary is rejected; an empty one, or one missing some
                    // statuses, is accepted as it is.
                    if (value == null)
                        throw new ArgumentNullException("SalesTypeEnumNames");

                    _salesStatusEnumNames = value;
                }
            }

            public string ContractorsSelected
            {
                get => _contractorsSelected;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ContractorsSelected)}");

                    _contractorsSelected = value;
                }
            }

            public string ReportIdByText
            {
                get => _reportIdByText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ReportIdByText)}");

                    _reportIdByText = value;
                }
            }

            /// <summary>
            /// The property and field names differ, with the field carrying a Text suffix, which
            /// matters when searching for where a text is stored.
            /// </summary>
            public string ApplicationName
            {
                get => _applicationNameText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ApplicationName)}");
                    _applicationNameText = value;
                }
            }
            /// <summary>
            /// Holds only the text placed between two times of a range; building the range string
            /// happens elsewhere.
            /// </summary>
            public string TimeRangeDelimiter
            {
                get => _timeRangeDelimiterText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(TimeRangeDelimiter)}");
                    _timeRangeDelimiterText = value;
                }
            }
            public string Page
            {
                get => _pageText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Page)}");
                    _pageText = value;
                }
            }
            public string ReportExecutionTime
            {
                get => _reportExecutionTimeText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ReportExecutionTime)}");
                    _reportExecutionTimeText = value;
                }
            }

            public string POSInfo
            {
                get => _posInfoText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(POSInfo)}");
                    _posInfoText = value;
                }
            }

            public string User
            {
                get => _user;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(User)}");
                    _user = value;
                }
            }

            public string Client
            {
                get => _client;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Client)}");
                    _client = value;
                }
            }
            public string VoucherNumber
            {
                get => _voucherNumber;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"Voucher Number");
                    _voucherNumber = value;
                }
            }
            public string ConfirmationNumber
            {
                get => _confirmationNumber;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"Confirmation Number");
                    _confirmationNumber = value;
                }
            }
            public string AdditionalProductTextInfo
            {
                get => _additionalProductTextInfo;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"Additional Product Text Info");
                    _additionalProductTextInfo = value;
                }
            }
            public string PackageTextInfo
            {
                get => _packageTextInfo;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"Package Text Info");
                    _packageTextInfo = value;
                }
            }
            public string PointOfSale
            {
                get => _pointOfSale;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"Point of Sale");
                    _pointOfSale = value;
                }
            }
            public string ReportName
            {
                get => _reportNameText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ReportName)}");
                    _reportNameText = value;
                }
            }

            public string Permission
            {
                get => _permissionText;
                set
                {
                    if (value == null)
                        throw new ArgumentException($"{nameof(Permission)}");
                    _permissionText = value;
                }
            }

            public string TimeFrame
            {
                get => _timeFrameText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(TimeFrame)}");

                    _timeFrameText = value;
                }
            }

            public string Date
            {
                get => _dateText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Date)}");

                    _dateText = value;
                }
            }

            public string TransactionType
            {
                get => _transactionTypeText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(TransactionType)}");

                    _transactionTypeText = value;
                }
            }

            public string ProductName
            {
                get => _productNameText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ProductName)}");

                    _productNameText = value;
                }
            }

            public string ConsumerCategory
            {
                get => _consumerCategoryText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ConsumerCategory)}");

                    _consumerCategoryText = value;
                }
            }

            public string ProductCategory
            {
                get => _productCategoryText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(ProductCategory)}");

                    _productCategoryText = value;
                }
            }

            public string Quantity
            {
                get => _quantityText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Quantity)}");

                    _quantityText = value;
                }
            }

            public string Currency
            {
                get => _currencyText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Currency)}");

                    _currencyText = value;
                }
            }

            public string UnitPrice
            {
                get => _unitPriceText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(UnitPrice)}");

                    _unitPriceText = value;
                }
            }

            public string Price
            {
                get => _priceText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(UnitPrice)}");

                    _priceText = value;
                }
            }

            public string Sum
            {
                get => _sumText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Sum)}");

                    _sumText = value;
                }
            }

            public string SubTotal
            {
                get => _subTotalText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(SubTotal)}");

                    _subTotalText = value;
                }
            }

            public string PackagesFooter
            {
                get => _packagesFooterText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException("PackageFooter");

                    _packagesFooterText = value;
                }
            }
            public string Total
            {
                get => _totalText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Total)}");

                    _totalText = value;
                }
            }

            public string Contractor
            {
                get => _contractorText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(Contractor)}");

                    _contractorText = value;
                }
            }

            public string CopyrightNote
            {
                get => _copyrightNoteText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(CopyrightNote)}");

                    _copyrightNoteText = value;
                }
            }

            /// <summary>
            /// Despite its name this holds a label text, not a time value; the getter returns the
            /// text stored in the field below, "current time" by default.
            /// </summary>
            public string CurrentDateTime
            {
                get => _courrentDateTimeText;
                set
                {
                    if (value == null)
                        throw new ArgumentNullException($"{nameof(CurrentDateTime)}");

                    _courrentDateTimeText = value;
                }
            }

            /// <summary>
            /// These initializers are the texts returned until a setter replaces them; because each
            /// setter rejects null, a field can hold null only if it is assigned directly inside
            /// this class.
            /// </summary>
            private string _merchandise = "Merchandise";
            private string _packages = "Packages";
            private string _tickets = "Ticktes";
            private string _salesStatusBooked = "SalesStatusBooked";
            private string _salesStatusCanceled = "SalesStatusCanceled";
            private string _salesStatusPending = "SalesStatusPending";
            private string _orderDate = "order date";
            private string _orderNumber = "order number";
            private string _productionDate = "production date";
            private string _orderItemType = "order item type";
            /// <summary>
            /// Starts empty, so until a map is assigned, indexing it by any SalesStatus throws
            /// KeyNotFoundException; TryGetValue or ContainsKey avoids that.
            /// </summary>
            private Dictionary<SalesStatus, string> _salesStatusEnumNames = new();
            private string _contractorsSelected = "contractors selected";
            private string _reportIdByText = "report id by text";
            private string _applicationNameText = "application name";
            private string _timeRangeDelimiterText = "timerangedelimiter name";
            private string _pageText = "page name";
            private string _reportExecutionTimeText = "reportexecutiontime name";
            private string _posInfoText = "posinfo name";
            private string _user = "user";
            private string _client = "client";
            private string _voucherNumber = "voucher number";
            private string _confirmationNumber = "confirmation number";
            private string _additionalProductTextInfo = "additional product text info";
            private string _packageTextInfo = "package text info";
            private string _pointOfSale = "point of sale";
            private string _reportNameText = "report name";
            private string _permissionText = "permission";
            private string _timeFrameText = "time frame";
            private string _dateText = "date";
            private string _transactionTypeText = "transaction type";
            private string _productNameText = "product name";
            private string _consumerCategoryText = "consumer category";
            private string _productCategoryText = "product category";
            private string _quantityText = "quantity";
            private string _currencyText = "currency";
            private string _unitPriceText = "unit price";
            private string _priceText = "price";
            private string _sumText = "sum";
            private string _subTotalText = "subtotal";
            private string _packagesFooterText = "packages footer";
            private string _totalText = "total";
            private string _contractorText = "contractor";
            private string _copyrightNoteText = "copyright note";
            private string _courrentDateTimeText = "current time";
        }
        #endregion Nested types

        #region properties
        /// <summary>
        /// Read-only; set only through the protected constructor and empty when the parameterless
        /// one is used.
        /// </summary>
        public string Id 
        { 
            get { return _id; } 
        }

        /// <summary>
        /// Stored exactly as passed, with no check that any item carries this id.
        /// </summary>
        public string ParentId 
        { 
            get { return _parentId; } 
        }

        /// <summary>
        /// Exposes the level given to the constructor, which is 0 when the parameterless
        /// constructor is used.
        /// </summary>
        public int SubItemLevel 
        { 
            get { return _itemLevel; } 
        }
        #endregion properties
       
        #region construction

        /// <summary>
        /// Used by derived types that need no identity; they get an empty Id and ParentId and level
        /// 0.
        /// </summary>
        protected ReportItem()
        { }
        
        /// <summary>
        /// For example, a derived type calling this with ("a1", "a0", 2) yields Id "a1", ParentId
        /// "a0" and SubItemLevel 2; null strings are stored as null and override the empty
        /// defaults.
        /// </summary>
        protected ReportItem(string id,
                             string parentId,
                             int    itemLevel)
        {
            _id = id;
            _parentId = parentId;
            _itemLevel = itemLevel;
        }
        #endregion construction


        #region fields
        /// <summary>
        /// Empty-string defaults keep Id and ParentId non-null for items built without arguments.
        /// </summary>
        private string _id = String.Empty;
        private string _parentId = String.Empty;
        private int    _itemLevel;
        #endregion fields
    }
}
