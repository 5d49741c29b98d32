/*
 * Collects optional payment-item filters: payment, contact, payment type, bank card issuer, shift
 * and transaction numbers, timestamp range and sort order. Most setters ignore null, so those
 * filters can be set or replaced but not cleared. The two number filters instead accept null and
 * enforce a length limit. SortOrder is a plain auto-property.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PaymentConfiguration;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class PaymentItemSearchCriteria : DcmSearchCriteriaBase
{
    private Guid? _paymentId;
    private Guid? _contactId;
    private PaymentTypeEnum? _paymentType;
    private Guid? _bankCardIssuerId;
    private string? _shiftNumber;
    private string? _transactionNumber;
    private DateTime? _fromTimestamp;
    private DateTime? _toTimestamp;

    #region properties

    public Guid? PaymentId
    {
        get => _paymentId;
        set
        {
            // Null is dropped without changing the stored id. The contact, payment type, issuer
            // and timestamp setters below follow the same rule.
            if (value.HasValue)
            {
                _paymentId = value;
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

    public Guid? BankCardIssuerId
    {
        get { return _bankCardIssuerId; }
        set
        {
            if (value.HasValue)
            {
                _bankCardIssuerId = value;
            }
        }
    }

    public string? ShiftNumber
    {
        get => _shiftNumber;
        set
        {
            // Null clears the filter and 16 characters are accepted. A value of 17 or more
            // characters throws ArgumentOutOfRangeException and the old value is kept.
            if (value != null && value.Length > 16)
            {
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
            // Uses the same 16-character limit as ShiftNumber, checked before the field is
            // assigned.
            if (value != null && value.Length > 16)
            {
                throw new ArgumentOutOfRangeException(nameof(value), $"Length must not exceed 16 characters.");
            }

            _transactionNumber = value;
        }
    }

    /// <summary>
    /// Unlike the filters above, this property has no explicit backing field and stores null as
    /// given.
    /// </summary>
    public Int16? SortOrder { get; set; }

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
    #endregion
}
