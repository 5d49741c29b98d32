using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.Serialization.Formatters.Binary;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// This class combines all possible search criteria that may be applied when querying order.
  /// </summary>
  [Serializable]
  public abstract class OrderSearchCriteriaBase
  {
    /// <summary>
    /// Null means no identification criterion applies.
    /// </summary>
    private TorvoZo.Oss.Common.Identifications.IdentificationSearchCriteria _identificationSearchCriteria = null;

    /// <summary>
    /// Gets/Sets the search criteria for the customer identification.
    /// </summary>
    public TorvoZo.Oss.Common.Identifications.IdentificationSearchCriteria IdentificationSearchCriteria
    {
      get { return _identificationSearchCriteria; }
      set { _identificationSearchCriteria = value; }
    }

    // ReSharper disable InconsistentNaming
    private Guid _contractorId = Guid.Empty;
    /// <summary>
    /// MinValue and MaxValue are the open bounds: an unset date range covers all time.
    /// </summary>
    private DateTime _startDate = DateTime.MinValue;
    private DateTime _endDate = DateTime.MaxValue;
    private DateTime _minValidityStartDate = DateTime.MinValue;
    private Guid _contactId = Guid.Empty;
    private string _confirmationNumber = null;
    /// <summary>
    /// Nullable, but it starts as false rather than null, so cancelations and corrections are
    /// excluded unless the caller changes it.
    /// </summary>
    private bool? _includeCancelationsAndCorrections = false;
    // internal use
    private bool _restrictToOwnPointOfSale;
    /// <summary>
    /// Unlike the other two restrictions, this one is on by default.
    /// </summary>
    private bool _restrictToOwnSalesChannel = true;
    private bool _restrictToUser;

    /// <summary>
    /// Lists start empty rather than null, and an empty list applies no filter. The setters accept
    /// null, so consumers cannot assume a list is non-null.
    /// </summary>
    private List<Guid> _productIds = new List<Guid>();
    private List<Guid> _orderIds = new List<Guid>();
    private List<DeliveryModeEnum> _deliveryModes = new List<DeliveryModeEnum>();
    private List<SalesStatus> _salesStatus = new List<SalesStatus>();
    private string _paymentTransactionCode;
    private string _voucherNumber;
    private decimal? _totalPriceAmount;
    private decimal? _totalPriceAmountGross;
    private decimal? _totalPriceAmountNet;
    private List<PermissionStatus> permissionStatus = new List<PermissionStatus>();
    private string _permissionSerialNumber;
    private List<AttributeInstance> _orderAttributes = new List<AttributeInstance>();
    private List<AttributeInstance> _orderItemAttributes = new List<AttributeInstance>();
    private List<AttributeInstance> _ticketItemAttributes = new List<AttributeInstance>();
    /// <summary>
    /// The same open-bound defaults as StartDate and EndDate.
    /// </summary>
    private DateTime _ticketProductionDateFrom = DateTime.MinValue;
    private DateTime _ticketProductionDateTo = DateTime.MaxValue;
    private bool _includeRefunds;

    // ReSharper restore InconsistentNaming

    /// <summary>
    /// Gets/sets the payment transaction code.
    /// </summary>
    public string PaymentTransactionCode
    {
      get { return _paymentTransactionCode; }
      set { _paymentTransactionCode = value; }
    }

    /// <summary>
    /// Gets/sets the voucher number.
    /// </summary>
    public string VoucherNumber
    {
      get { return _voucherNumber; }
      set { _voucherNumber = value; }
    }

    /// <summary>
    /// Gets/sets the total price amount.
    /// </summary>
    public decimal? TotalPriceAmount
    {
      get { return _totalPriceAmount; }
      set { _totalPriceAmount = value; }
    }

    /// <summary>
    /// Gets/sets the total price amount (gross).
    /// </summary>
    public decimal? TotalPriceAmountGross
    {
      get { return _totalPriceAmountGross; }
      set { _totalPriceAmountGross = value; }
    }

    /// <summary>
    /// Gets/sets the total price amount (net).
    /// </summary>
    public decimal? TotalPriceAmountNet
    {
      get { return _totalPriceAmountNet; }
      set { _totalPriceAmountNet = value; }
    }


    /// <summary>
    /// Gets/sets a list of product id's.
    /// </summary>
    public List<Guid> ProductIds
    {
      get { return _productIds; }
      set { _productIds = value; }
    }

    /// <summary>
    /// Gets/sets a list of order id's.
    /// </summary>
    public List<Guid> OrderIds
    {
      get { return _orderIds; }
      set { _orderIds = value; }
    }

    /// <summary>
    /// Gets/sets a list of delivery modes to be included in the search.
    /// </summary>
    public List<DeliveryModeEnum> DeliveryModes
    {
      get { return _deliveryModes; }
      set { _deliveryModes = value; }
    }

    /// <summary>
    /// Gets/sets a list of transaction type codes to be included in the search.
    /// </summary>
    public List<SalesStatus> SalesStatus
    {
      get { return _salesStatus; }
      set { _salesStatus = value; }
    }
   
    /// <summary>
    /// Gets/sets a list of permission type codes to be included in the search.
    /// </summary>
    public List<PermissionStatus> PermissionStatus
    {
      get { return permissionStatus; }
      set { permissionStatus = value; }
    }

    /// <summary>
    /// Gets/sets the attributes that apply to orders.
    /// </summary>
    public List<AttributeInstance> OrderAttributes
    {
      get { return _orderAttributes; }
      set { _orderAttributes = value; }
    }

    /// <summary>
    /// Gets/sets the attributes that apply to order items.
    /// </summary>
    public List<AttributeInstance> OrderItemAttributes
    {
      get { return _orderItemAttributes; }
      set { _orderItemAttributes = value; }
    }

    /// <summary>
    /// Gets/sets the attributes that apply to ticket items.
    /// </summary>
    public List<AttributeInstance> TicketItemAttributes
    {
      get { return _ticketItemAttributes; }
      set { _ticketItemAttributes = value; }
    }

    /// <summary>
    /// Gets/sets the start of the ticket production date/time range.
    /// </summary>
    public DateTime TicketProductionDateFrom
    {
      get { return _ticketProductionDateFrom; }
      set { _ticketProductionDateFrom = value; }
    }
 
    /// <summary>
    /// Gets/sets the end of the ticket production date/time range.
    /// </summary>
    public DateTime TicketProductionDateTo
    {
      get { return _ticketProductionDateTo; }
      set { _ticketProductionDateTo = value; }
    }

    /// <summary>
    /// Gets/sets the permission serial number.
    /// </summary>
    public string PermissionSerialNumber
    {
      get { return _permissionSerialNumber; }
      set { _permissionSerialNumber = value; }
    }
    
    /// <summary>
    /// Gets or sets the indicator whether to include the refunds and cancelations.
    /// </summary>
    public bool IncludeRefunds
    {
      get { return _includeRefunds; }
      set { _includeRefunds = value; }
    }

    /// <summary>
    /// This paramater is usefull to search for orders, witch are made in a special shiftId
    /// </summary>
    public Guid? ShiftId { get; set; }
    
    /// <summary> 
    /// Search for sales transaction witch are made with special items
    /// </summary>
    public List<Guid> OrderItemIds
    {
      get { return _orderItemIds; }
      set { _orderItemIds = value; }
    }
    public List<Guid> TicketItemIds
    {
      get { return _ticketItemIds; }
      set { _ticketItemIds = value; }
    }

    /// <summary>
    /// This paramater is usefull to search for orders, whith containing an special shiftTransactionId
    /// </summary>
    public Guid? ShiftTransactionId { get; set; }

    /// <summary>
    /// These are declared after the properties that use them; they are still set before any
    /// constructor body runs.
    /// </summary>
    private List<Guid> _orderItemIds = new List<Guid>();
    private List<Guid> _ticketItemIds = new List<Guid>();



    /// <summary>
    /// Constuctor
    /// </summary>
    public OrderSearchCriteriaBase()
    {
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="contractorId">The contractor identifier.</param>
    /// <param name="identificationSearchCriteria">The identification search criteria.</param>
    /// <param name="startDate">The upper time limit for the search.</param>
    /// <param name="endDate">The start time limit for the search.</param>
    /// <param name="contactId">Restricts the result set to a specific contact.</param>
    /// <param name="confirmationNumber">Specifies the order confirmation number.</param>
    public OrderSearchCriteriaBase(Guid contractorId, IdentificationSearchCriteria identificationSearchCriteria,
      DateTime startDate, DateTime endDate, Guid contactId, string confirmationNumber)
    {
      // The doc text of startDate and endDate is swapped; StartDate is the lower bound and EndDate
      // the upper.
      ContractorId = contractorId;
      IdentificationSearchCriteria = identificationSearchCriteria;
      StartDate = startDate;
      EndDate = endDate;
      ContactId = contactId;
      ConfirmationNumber = confirmationNumber;
    }


    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="contractorId">The contractor identifier.</param>
    /// <param name="identificationSearchCriteria">The identification search criteria.</param>
    public OrderSearchCriteriaBase(Guid contractorId, IdentificationSearchCriteria identificationSearchCriteria)
    {
      ContractorId = contractorId;
      IdentificationSearchCriteria = identificationSearchCriteria;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identificationSearchCriteria">The identification search criteria.</param>
    public OrderSearchCriteriaBase(IdentificationSearchCriteria identificationSearchCriteria)
    {
      IdentificationSearchCriteria = identificationSearchCriteria;
    }

    /// <summary>
    /// Gets/sets the contractor id.
    /// </summary>
    public Guid ContractorId
    {
      get { return _contractorId; }
      set { _contractorId = value; }
    }

    /// <summary>
    /// Gets/sets the start date/time of the range during which the orders were sold.
    /// </summary>
    public DateTime StartDate
    {
      get { return _startDate; }
      set { _startDate = value; }
    }

    /// <summary>
    /// Gets/sets the end date/time of the range during which the orders were sold.
    /// </summary>
    public DateTime EndDate
    {
      get { return _endDate; }
      set { _endDate = value; }
    }

    /// <summary>
    /// Gets/sets the minimum date/time of the range of the earliest validity event.
    /// </summary>
    public DateTime MinValidityStartDate
    {
      get { return _minValidityStartDate; }
      set { _minValidityStartDate = value; }
    }

    /// <summary>
    ///Gets/sets the contact id.
    /// </summary>
    public Guid ContactId
    {
      get { return _contactId; }
      set { _contactId = value; }
    }

    /// <summary>
    ///Gets/sets the order-level contact id.
    /// </summary>
    public Guid? OrderContactId { get; set; }

    /// <summary>
    ///Gets/sets the order item-level contact id.
    /// </summary>
    public Guid? OrderItemContactId { get; set; }

    /// <summary>
    ///Gets/sets the ticket item-level contact id.
    /// </summary>
    public Guid? TicketItemContactId { get; set; }

    /// <summary>
    /// Gets/sets the order confirmation number to be included in the search.
    /// </summary>
    public string ConfirmationNumber
    {
      get { return _confirmationNumber; }
      set { _confirmationNumber = value; }
    }

    /// <summary>
    ///  Gets/sets a value indicating whether cancelations and corrections should be included in the result..
    /// </summary>
    public bool? IncludeCancelationsAndCorrections
    {
      get { return _includeCancelationsAndCorrections; }
      set { _includeCancelationsAndCorrections = value; }
    }

    /// <summary>
    /// Restricts search to ... nobody knows what this is exactly used for
    /// </summary>
    public bool RestrictToOwnPointOfSale
    {
      get { return _restrictToOwnPointOfSale; }
      set { _restrictToOwnPointOfSale = value; }
    } 
    
    /// <summary>
    /// Restricts search to ... nobody knows what this is exactly used for
    /// </summary>
    public bool RestrictToOwnSalesChannel
    {
      get { return _restrictToOwnSalesChannel; }
      set { _restrictToOwnSalesChannel = value; }
    }

    /// <summary>
    /// Restricts search to ... nobody knows what this is exactly used for
    /// </summary>
    public bool RestrictToUser
    {
      get { return _restrictToUser; }
      set { _restrictToUser = value; }
    }

  }
}
