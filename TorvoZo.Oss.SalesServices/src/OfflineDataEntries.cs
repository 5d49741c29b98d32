using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.Permissions;
using Address = TorvoZo.Oss.Common.Address;
using Identification = TorvoZo.Oss.Common.Identifications.Identification;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// An entry without data: queued to switch the manager into offline mode (replayed as transferred).
    /// </summary>
    [Serializable]
    public class EmptyOfflineDataEntry : OfflineDataEntry
    {
    }

    /// <summary>
    /// An order booked while offline.
    /// </summary>
    [Serializable]
    public class BookOrderOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public string CartId { get; private set; }

        public bool ResolveIds { get; private set; }

        public BookOrderOfflineDataEntry(Order order, string cartId, bool resolveIds)
        {
            Order = order;
            CartId = cartId;
            ResolveIds = resolveIds;
        }
    }

    /// <summary>
    /// A shift transaction (payment) booked while offline; the shift id is replaced by the server's before sending.
    /// </summary>
    [Serializable]
    public class BookShiftTransactionOfflineDataEntry : OfflineDataEntry
    {
        public ShiftTransaction ShiftTransaction { get; private set; }

        public Guid ShiftId { get; set; }

        public bool ResolveIds { get; private set; }

        public string CartId { get; private set; }

        public BookShiftTransactionOfflineDataEntry(ShiftTransaction shiftTransaction, Guid shiftId, bool resolveIds, string cartId)
        {
            ShiftTransaction = shiftTransaction;
            ShiftId = shiftId;
            ResolveIds = resolveIds;
            CartId = cartId;
        }
    }

    /// <summary>
    /// A reserved order booked while offline (nothing to replay).
    /// </summary>
    [Serializable]
    public class BookReservedOrderOfflineDataEntry : OfflineDataEntry
    {
    }

    /// <summary>
    /// A reserved order look-up made while offline (nothing to replay).
    /// </summary>
    [Serializable]
    public class GetReservedOrdersOfflineDataEntry : OfflineDataEntry
    {
    }

    /// <summary>
    /// The commit of a ticket production made while offline.
    /// </summary>
    [Serializable]
    public class CommitTicketProductionOfflineDataEntry : OfflineDataEntry
    {
        public PermissionData Permission { get; private set; }

        public Guid TicketId { get; private set; }

        public CommitTicketProductionOfflineDataEntry(PermissionData permission, Guid ticketId)
        {
            Permission = permission;
            TicketId = ticketId;
        }
    }

    /// <summary>
    /// The commit of a reserved order made while offline.
    /// </summary>
    [Serializable]
    public class CommitReservedOrderOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public CommitReservedOrderOfflineDataEntry(Order order)
        {
            Order = order;
        }
    }

    /// <summary>
    /// The update of a reserved order made while offline.
    /// </summary>
    [Serializable]
    public class UpdateReservedOrderOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public UpdateReservedOrderOfflineDataEntry(Order order)
        {
            Order = order;
        }
    }

    /// <summary>
    /// Order attributes changed while offline.
    /// </summary>
    [Serializable]
    public class UpdateOrderAttributesOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public UpdateOrderAttributesOfflineDataEntry(Order order)
        {
            Order = order;
        }
    }

    /// <summary>
    /// Order item attributes changed while offline.
    /// </summary>
    [Serializable]
    public class UpdateOrderItemAttributesOfflineDataEntry : OfflineDataEntry
    {
        public OrderItem OrderItem { get; private set; }

        public UpdateOrderItemAttributesOfflineDataEntry(OrderItem orderItem)
        {
            OrderItem = orderItem;
        }
    }

    /// <summary>
    /// Ticket item attributes changed while offline.
    /// </summary>
    [Serializable]
    public class UpdateTicketItemAttributesOfflineDataEntry : OfflineDataEntry
    {
        public TicketItem TicketItem { get; private set; }

        public UpdateTicketItemAttributesOfflineDataEntry(TicketItem ticketItem)
        {
            TicketItem = ticketItem;
        }
    }

    /// <summary>
    /// A money level with its money movement saved while offline.
    /// </summary>
    [Serializable]
    public class SaveMoneyLevelAndMovementOfflineDataEntry : OfflineDataEntry
    {
        public MoneyLevel MoneyLevel { get; private set; }

        public MoneyMovement MoneyMovement { get; private set; }

        public Guid ShiftId { get; set; }

        public SaveMoneyLevelAndMovementOfflineDataEntry(MoneyLevel moneyLevel, MoneyMovement moneyMovement, Guid shiftId)
        {
            MoneyLevel = moneyLevel;
            MoneyMovement = moneyMovement;
            ShiftId = shiftId;
        }
    }

    /// <summary>
    /// A money level saved while offline.
    /// </summary>
    [Serializable]
    public class SaveMoneyLevelOfflineDataEntry : OfflineDataEntry
    {
        public MoneyLevel MoneyLevel { get; private set; }

        public SaveMoneyLevelOfflineDataEntry(MoneyLevel moneyLevel)
        {
            MoneyLevel = moneyLevel;
        }
    }

    /// <summary>
    /// A money movement saved while offline.
    /// </summary>
    [Serializable]
    public class SaveMoneyMovementOfflineDataEntry : OfflineDataEntry
    {
        public MoneyMovement MoneyMovement { get; private set; }

        public Guid ShiftId { get; set; }

        public SaveMoneyMovementOfflineDataEntry(MoneyMovement moneyMovement, Guid shiftId)
        {
            MoneyMovement = moneyMovement;
            ShiftId = shiftId;
        }
    }

    /// <summary>
    /// An identification replacement saved while offline.
    /// </summary>
    [Serializable]
    public class SaveIdentificationReplacementOfflineDataEntry : OfflineDataEntry
    {
        public IdentificationReplacement IdentificationReplacement { get; private set; }

        public Guid ShiftId { get; set; }

        public SaveIdentificationReplacementOfflineDataEntry(IdentificationReplacement identificationReplacement, Guid shiftId)
        {
            IdentificationReplacement = identificationReplacement;
            ShiftId = shiftId;
        }
    }

    /// <summary>
    /// A receipt saved while offline.
    /// </summary>
    [Serializable]
    public class SaveReceiptOfflineDataEntry : OfflineDataEntry
    {
        public ReceiptData Receipt { get; private set; }

        public SaveReceiptOfflineDataEntry(ReceiptData receipt)
        {
            Receipt = receipt;
        }
    }

    /// <summary>
    /// The print of a duplicate receipt made while offline.
    /// </summary>
    [Serializable]
    public class SaveDuplicateReceiptOfflineDataEntry : OfflineDataEntry
    {
        public Guid ShiftItemId { get; set; }

        public DateTime PrintedTimestamp { get; private set; }

        public Guid DuplicateReceiptId { get; private set; }

        public SaveDuplicateReceiptOfflineDataEntry(Guid shiftItemId, DateTime printedTimestamp, Guid duplicateReceiptId)
        {
            ShiftItemId = shiftItemId;
            PrintedTimestamp = printedTimestamp;
            DuplicateReceiptId = duplicateReceiptId;
        }
    }

    /// <summary>
    /// A contact (and its addresses) created or changed while offline; Result tells which parts were sent already.
    /// </summary>
    [Serializable]
    public class CreateOrUpdateContactOfflineDataEntry : OfflineDataEntry
    {
        public Contact Contact { get; private set; }

        public ContactProcessingResult Result { get; private set; }

        public CreateOrUpdateContactOfflineDataEntry(Contact contact, ContactProcessingResult result)
        {
            Contact = contact;
            Result = result;
        }
    }

    /// <summary>
    /// An anonymized contact created while offline under a temporary id.
    /// </summary>
    [Serializable]
    public class CreateAnonymizedContactOfflineDataEntry : OfflineDataEntry
    {
        public Guid ContactId { get; private set; }

        public DateTime DeletionDate { get; private set; }

        public CreateAnonymizedContactOfflineDataEntry(Guid contactId, DateTime deletionDate)
        {
            ContactId = contactId;
            DeletionDate = deletionDate;
        }
    }

    /// <summary>
    /// A contact image saved while offline.
    /// </summary>
    [Serializable]
    public class SaveContactImageOfflineDataEntry : OfflineDataEntry
    {
        public Guid ContactId { get; private set; }

        public Photo Image { get; private set; }

        public SaveContactImageOfflineDataEntry(Guid contactId, Photo image)
        {
            ContactId = contactId;
            Image = image;
        }
    }

    /// <summary>
    /// An address created or changed while offline.
    /// </summary>
    [Serializable]
    public class CreateOrUpdateAddressOfflineDataEntry : OfflineDataEntry
    {
        public Address Address { get; private set; }

        public ContactProcessingResult Result { get; private set; }

        public CreateOrUpdateAddressOfflineDataEntry(Address address, ContactProcessingResult result)
        {
            Address = address;
            Result = result;
        }
    }

    /// <summary>
    /// An address given to several contacts while offline.
    /// </summary>
    [Serializable]
    public class UpdateContactsAddressOfflineDataEntry : OfflineDataEntry
    {
        public List<Guid> ContactIds { get; private set; }

        public Address Address { get; private set; }

        public UpdateContactsAddressOfflineDataEntry(List<Guid> contactIds, Address address)
        {
            ContactIds = contactIds;
            Address = address;
        }
    }

    /// <summary>
    /// A user shift opened while offline under a temporary id.
    /// </summary>
    [Serializable]
    public class CreateUserShiftOfflineDataEntry : OfflineDataEntry
    {
        public UserShift UserShift { get; private set; }

        public CreateUserShiftOfflineDataEntry(UserShift userShift)
        {
            UserShift = userShift;
        }
    }

    /// <summary>
    /// A point of sale shift opened while offline under a temporary id.
    /// </summary>
    [Serializable]
    public class CreatePointOfSaleShiftOfflineDataEntry : OfflineDataEntry
    {
        public PointOfSaleShift PointOfSaleShift { get; private set; }

        public CreatePointOfSaleShiftOfflineDataEntry(PointOfSaleShift pointOfSaleShift)
        {
            PointOfSaleShift = pointOfSaleShift;
        }
    }

    /// <summary>
    /// A shift closed while offline.
    /// </summary>
    [Serializable]
    public class CloseShiftOfflineDataEntry : OfflineDataEntry
    {
        public Guid ShiftId { get; set; }

        public DateTime CloseTimestamp { get; private set; }

        public Date? AccountingDate { get; private set; }

        public CloseShiftOfflineDataEntry(Guid shiftId, DateTime closeTimestamp, Date? accountingDate)
        {
            ShiftId = shiftId;
            CloseTimestamp = closeTimestamp;
            AccountingDate = accountingDate;
        }
    }

    /// <summary>
    /// A shift paused while offline.
    /// </summary>
    [Serializable]
    public class PauseShiftOfflineDataEntry : OfflineDataEntry
    {
        public Guid ShiftId { get; set; }

        public DateTime PauseTimestamp { get; private set; }

        public PauseShiftOfflineDataEntry(Guid shiftId, DateTime pauseTimestamp)
        {
            ShiftId = shiftId;
            PauseTimestamp = pauseTimestamp;
        }
    }

    /// <summary>
    /// The rollback of an order made while offline.
    /// </summary>
    [Serializable]
    public class RollbackOrderOfflineDataEntry : OfflineDataEntry
    {
        public Guid OrderId { get; set; }

        public RollbackOrderOfflineDataEntry(Guid orderId)
        {
            OrderId = orderId;
        }
    }

    /// <summary>
    /// The cancellation of a reserved order made while offline; CancelOrderId is the temporary id of the cancellation order.
    /// </summary>
    [Serializable]
    public class CancelReservedOrderOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public DateTime CancelationTime { get; private set; }

        public Guid CancelOrderId { get; private set; }

        public CancelReservedOrderOfflineDataEntry(Order order, DateTime cancelationTime, Guid cancelOrderId)
        {
            Order = order;
            CancelationTime = cancelationTime;
            CancelOrderId = cancelOrderId;
        }
    }

    /// <summary>
    /// Indicators booked while offline.
    /// </summary>
    [Serializable]
    public class BookIndicatorsOfflineDataEntry : OfflineDataEntry
    {
        public List<Indicator> Indicators { get; private set; }

        public BookIndicatorsOfflineDataEntry(List<Indicator> indicators)
        {
            Indicators = indicators;
        }
    }

    /// <summary>
    /// Indicator counts changed while offline.
    /// </summary>
    [Serializable]
    public class UpdateIndicatorCountsOfflineDataEntry : OfflineDataEntry
    {
        public List<IndicatorCountItem> IndicatorCountItems { get; private set; }

        public UpdateIndicatorCountsOfflineDataEntry(List<IndicatorCountItem> indicatorCountItems)
        {
            IndicatorCountItems = indicatorCountItems;
        }
    }

    /// <summary>
    /// A permission created while offline: either recorded for a ticket item, or to be created on the server from the data carrier and the issue order.
    /// </summary>
    [Serializable]
    public class CreatePermissionOfflineDataEntry : OfflineDataEntry
    {
        public Guid? TicketItemId { get; set; }

        public string PermissionSerialNumber { get; private set; }

        public Identification Identification { get; private set; }

        public DataCarrier DataCarrier { get; private set; }

        public TicketIssueOrder ProductionInputData { get; private set; }

        public Guid? TemporaryPermissionId { get; private set; }

        public CreatePermissionOfflineDataEntry(Guid? ticketItemId, string permissionSerialNumber, Identification identification, DataCarrier dataCarrier, TicketIssueOrder productionInputData, Guid? temporaryPermissionId)
        {
            TicketItemId = ticketItemId;
            PermissionSerialNumber = permissionSerialNumber;
            Identification = identification;
            DataCarrier = dataCarrier;
            ProductionInputData = productionInputData;
            TemporaryPermissionId = temporaryPermissionId;
        }
    }

    /// <summary>
    /// A consumption price calculated while offline (nothing to replay).
    /// </summary>
    [Serializable]
    public class CalculateConsumptionPriceOfflineDataEntry : OfflineDataEntry
    {
    }

    /// <summary>
    /// An order price calculated while offline (nothing to replay).
    /// </summary>
    [Serializable]
    public class CalculateOrderPriceOfflineDataEntry : OfflineDataEntry
    {
    }

    /// <summary>
    /// Data carriers returned while offline.
    /// </summary>
    [Serializable]
    public class ReturnedDataCarriersOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public List<Identification> ReturnedIdentifications { get; private set; }

        public ReturnedDataCarriersOfflineDataEntry(Order order, List<Identification> returnedIdentifications)
        {
            Order = order;
            ReturnedIdentifications = returnedIdentifications;
        }
    }

    /// <summary>
    /// Checked data carriers returned while offline.
    /// </summary>
    [Serializable]
    public class ReturnCheckedDataCarriersOfflineDataEntry : OfflineDataEntry
    {
        public Order Order { get; private set; }

        public List<CheckedIdentification> ReturnedIdentifications { get; private set; }

        public ReturnCheckedDataCarriersOfflineDataEntry(Order order, List<CheckedIdentification> returnedIdentifications)
        {
            Order = order;
            ReturnedIdentifications = returnedIdentifications;
        }
    }

    /// <summary>
    /// Which parts of a contact (or address) processed offline are sent already: the contact itself
    /// (<see cref="Success"/>, <see cref="Create"/> for new ones) and one entry per address.
    /// </summary>
    [Serializable]
    public class ContactProcessingResult
    {
        public bool Create { get; private set; }

        public bool Success { get; set; }

        public List<ContactProcessingResult> Entries { get; private set; }

        public ContactProcessingResult(bool create)
        {
            Create = create;
            Entries = new List<ContactProcessingResult>();
        }
    }
}
