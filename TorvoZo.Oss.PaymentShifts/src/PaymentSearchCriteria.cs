/*
 * Collects optional filters for a payment search, each kept in a nullable field that stays null
 * until a caller sets it. The Guid, enum and timestamp filters share one setter pattern that drops
 * null assignments, so their values only ever change from one non-null value to another. Shift and
 * transaction numbers instead accept null and reject anything longer than 16 characters. The
 * amount range and the item description are plain auto-properties with no checks.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PaymentConfiguration;

namespace TorvoZo.Oss.PaymentShifts;

/// <summary>
/// Filter for payments; a null property does not restrict the search.
/// </summary>
[Serializable]
public class PaymentSearchCriteria : DcmSearchCriteriaBase
{
    private Guid? _orderId;
    private Guid? _contactId;
    private PaymentTypeEnum? _paymentType;
    private Guid? _userId;
    private Guid? _pointOfSaleId;
    private string? _shiftNumber;
    private string? _transactionNumber;
    /// <summary>
    /// The two ends are set separately and neither setter compares them, so a search may bound only
    /// one side of the time range.
    /// </summary>
    private DateTime? _fromTimestamp;
    private DateTime? _toTimestamp;
    private PaymentItemUsage? _usage;

    private Guid? _contractId;

    #region properties

    public Guid? OrderId
    {
        get => _orderId;
        set
        {
            // Null assignments are ignored by every nullable value filter here, so a filter once
            // set stays in force; use a new instance to reset it.
            if (value.HasValue)
            {
                _orderId = value;
            }
        }
    }

    public Guid? ContactId
    {
        get => _contactId;
        set
        {
            if (value.HasValue)
            {
                _contactId = value;
            }
        }
    }

    public PaymentTypeEnum? PaymentType
    {
        get => _paymentType;
        set
        {
            if (value.HasValue)
            {
                _paymentType = value;
            }
        }
    }

    public Guid? UserId
    {
        get { return _userId; }
        set
        {
            if (value.HasValue)
            {
                _userId = value;
            }
        }
    }
    public Guid? PointOfSaleId
    {
        get { return _pointOfSaleId; }
        set
        {
            if (value.HasValue)
            {
                _pointOfSaleId = value;
            }
        }
    }

    public string? ShiftNumber
    {
        get => _shiftNumber;
        set
        {
            // Values longer than 16 characters are rejected; null clears the filter.
            if (value != null && value.Length > 16)
            {
                // Example: assigning a 17-character number throws here before the assignment, so
                // the previously stored number is kept; exactly 16 characters is accepted.
                throw new ArgumentOutOfRangeException(nameof(value), $"Length must not exceed 16 characters.");
            }

            _shiftNumber = value;
        }
    }

    public string? TransactionNumber
    {
        get => _transactionNumber;
        set
        {
            // Same 16-character limit and null handling as ShiftNumber.
            if (value != null && value.Length > 16)
            {
                throw new ArgumentOutOfRangeException(nameof(value), $"Length must not exceed 16 characters.");
            }

            _transactionNumber = value;
        }
    }

    public DateTime? FromTimestamp
    {
        get { return _fromTimestamp; }
        set
        {
            if (value.HasValue)
            {
                _fromTimestamp = value;
            }
        }
    }
    public DateTime? ToTimestamp
    {
        get { return _toTimestamp; }
        set
        {
            if (value.HasValue)
            {
                _toTimestamp = value;
            }
        }
    }

    /// <summary>
    /// This property is named after its enum type and is stored in the _usage field.
    /// </summary>
    public PaymentItemUsage? PaymentItemUsage
    {
        get { return _usage; }
        set
        {
            if (value.HasValue)
            {
                _usage = value;
            }
        }
    }

    public Guid? ContractId
    {
        get
        {
            return _contractId;
        }
        set
        {
            // Checks value != null and stores value.Value, which for a nullable Guid behaves the
            // same as the HasValue checks in the other filters.
            if (value != null)
            {
                _contractId = value.Value;
            }
        }
    }

    /// <summary>
    /// Unlike the guarded filters, this and the description can be set back to null.
    /// </summary>
    public MoneyRange? PaymentItemAmountRange { get; set; }

    //Entspricht Verwendungszweck offiziell
    public string? PaymentItemDescription { get; set; }

    #endregion
}
