using System;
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
  public class OrderSearchCriteria : AllOrdersSearchCriteria
  {
    /// <summary>
    /// Every public constructor and the setter reject null, so PagingData is non-null except after
    /// the private constructor.
    /// </summary>
    private OrderPagingRequestData _pagingData;

    /// <summary>
    /// Gets/sets the paging request data.
    /// </summary>
    public OrderPagingRequestData PagingData
    {
      get { return _pagingData; }
      set { if (value == null) { throw new ArgumentNullException("value"); } _pagingData = value; }
    }

    /// <summary>
    /// Private parameterless constructor; it leaves PagingData null.
    /// </summary>
    private OrderSearchCriteria()
    { 
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="allOrdersSearchCriteria">The search criteria to derive from.</param>
    public OrderSearchCriteria(AllOrdersSearchCriteria allOrdersSearchCriteria, OrderPagingRequestData pagingData)
    {
      // Only pagingData is checked; a null allOrdersSearchCriteria throws NullReferenceException
      // on the first copy line.
      if (pagingData == null)
      {
        throw new ArgumentNullException("pagingData");
      }

      _pagingData = pagingData;

      // Copy
      ConfirmationNumber = allOrdersSearchCriteria.ConfirmationNumber;
      // The list properties below are assigned by reference, so this instance and the source share
      // the same lists, and a change to one list shows in both.
      ContactId = allOrdersSearchCriteria.ContactId;
      OrderContactId = allOrdersSearchCriteria.OrderContactId;
      OrderItemContactId = allOrdersSearchCriteria.OrderItemContactId;
      TicketItemContactId = allOrdersSearchCriteria.TicketItemContactId;
      ContractorId = allOrdersSearchCriteria.ContractorId;
      DeliveryModes = allOrdersSearchCriteria.DeliveryModes;
      EndDate = allOrdersSearchCriteria.EndDate;
      IdentificationSearchCriteria = allOrdersSearchCriteria.IdentificationSearchCriteria;
      IncludeCancelationsAndCorrections = allOrdersSearchCriteria.IncludeCancelationsAndCorrections;
      MinValidityStartDate = allOrdersSearchCriteria.MinValidityStartDate;      
      OrderAttributes = allOrdersSearchCriteria.OrderAttributes;
      OrderItemAttributes = allOrdersSearchCriteria.OrderItemAttributes;
      PaymentTransactionCode = allOrdersSearchCriteria.PaymentTransactionCode;
      PermissionStatus = allOrdersSearchCriteria.PermissionStatus;
      PermissionSerialNumber = allOrdersSearchCriteria.PermissionSerialNumber;
      ProductIds = allOrdersSearchCriteria.ProductIds;
      OrderIds = allOrdersSearchCriteria.OrderIds;
      RestrictToOwnPointOfSale = allOrdersSearchCriteria.RestrictToOwnPointOfSale;
      RestrictToOwnSalesChannel = allOrdersSearchCriteria.RestrictToOwnSalesChannel;
      RestrictToUser = allOrdersSearchCriteria.RestrictToUser;
      SalesStatus = allOrdersSearchCriteria.SalesStatus;
      StartDate = allOrdersSearchCriteria.StartDate;
      TicketItemAttributes = allOrdersSearchCriteria.TicketItemAttributes;
      TotalPriceAmount = allOrdersSearchCriteria.TotalPriceAmount;
      TotalPriceAmountGross = allOrdersSearchCriteria.TotalPriceAmountGross;
      TotalPriceAmountNet = allOrdersSearchCriteria.TotalPriceAmountNet;
      VoucherNumber = allOrdersSearchCriteria.VoucherNumber;
      TicketProductionDateFrom = allOrdersSearchCriteria.TicketProductionDateFrom;
      TicketProductionDateTo = allOrdersSearchCriteria.TicketProductionDateTo;
      ReservationProductionDateFrom = allOrdersSearchCriteria.ReservationProductionDateFrom;
      ReservationProductionDateTo = allOrdersSearchCriteria.ReservationProductionDateTo;
      // Only the properties listed here are copied; any other criterion keeps its default,
      // including IncludeRefunds, ShiftId, ShiftTransactionId, OrderItemIds, TicketItemIds and
      // MinValidity-related fields not named. Add a line here for each new criterion.
      RestrictToNormalOrders = allOrdersSearchCriteria.RestrictToNormalOrders;  
      RestrictToReservations = allOrdersSearchCriteria.RestrictToReservations;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="pagingData">The paging request data.</param>
    public OrderSearchCriteria(OrderPagingRequestData pagingData)
    {
      if (pagingData == null)
      {
        throw new ArgumentNullException("pagingData");
      }

      _pagingData = pagingData;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="pagingData">The paging request data.</param>
    /// <param name="contractorId">The contractor identifier.</param>
    /// <param name="identificationSearchCriteria">The identification search criteria.</param>
    /// <param name="startDate">The upper time limit for the search.</param>
    /// <param name="endDate">The start time limit for the search.</param>
    /// <param name="contactId">Restricts the result set to a specific contact.</param>
    /// <param name="confirmationNumber">Specifies the order confirmation number.</param>
    public OrderSearchCriteria(
      OrderPagingRequestData pagingData,
      Guid contractorId,
      IdentificationSearchCriteria identificationSearchCriteria,
      DateTime startDate,
      DateTime endDate,
      Guid contactId,
      string confirmationNumber)
      : base(contractorId, identificationSearchCriteria, startDate, endDate, contactId, confirmationNumber)
    {
      if (pagingData == null)
      {
        throw new ArgumentNullException("pagingData");
      }

      _pagingData = pagingData;
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="pagingData">The paging request data.</param>
    /// <param name="contractorId">The contractor identifier.</param>
    /// <param name="identificationSearchCriteria">The identification search criteria.</param>
    public OrderSearchCriteria(OrderPagingRequestData pagingData,
                               Guid contractorId,
                               IdentificationSearchCriteria identificationSearchCriteria)
      : base(contractorId, identificationSearchCriteria)
    {
      if (pagingData == null)
      {
        throw new ArgumentNullException("pagingData");
      }

      _pagingData = pagingData;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="pagingData">The paging request data.</param>
    /// <param name="identificationSearchCriteria">The identification search criteria.</param>
    public OrderSearchCriteria(OrderPagingRequestData pagingData, IdentificationSearchCriteria identificationSearchCriteria)
      : base(identificationSearchCriteria)
    {
      if (pagingData == null)
      {
        throw new ArgumentNullException("pagingData");
      }

      _pagingData = pagingData;
    }
  }
}
