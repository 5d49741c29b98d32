/*
 * Holds the state common to shifts: an identity, a number, when the shift opened, closed and was
 * validated, its accounting date and its status. Subclasses such as PointOfSaleShift pass the open
 * time and status to the constructor, and the open time cannot be changed afterwards. The close,
 * accounting and validation values start null and, once given, can be replaced but not cleared.
 * Id, ShiftNumber and Status stay freely settable.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

/// <summary>
/// Base for shifts: number, open and close times, accounting date and status.
/// </summary>
[Serializable]
public abstract class Shift
{
    private Guid _id;
    private string? _shiftNumber;
    private DateTime _openTimestamp;
    private DateTime? _closeTimestamp;
    private Date? _accountingDate;
    private DateTime? _validatedTimestamp;
    private ShiftStatusEnum _status;

    #region ctors

    /// <summary>
    /// Although public, this constructor is reachable only from derived constructors, since the
    /// class is abstract.
    /// </summary>
    public Shift(DateTime openTimestamp, ShiftStatusEnum status)
    {
        _openTimestamp = openTimestamp;
        _status = status;
    }

    /// <summary>
    /// Parameterless constructor for serialization and subclasses.
    /// </summary>
    protected Shift()
    { }

    #endregion

    #region properties

    public Guid Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public string? ShiftNumber
    {
        get { return _shiftNumber; }
        set
        {
            // Example: a 17-character number throws before the field is touched, keeping the old
            // value; null is accepted and clears the number.
            if (value != null && value.Length > 16)
            {
                throw new ArgumentOutOfRangeException(nameof(value), $"Length must not exceed 16 characters.");
            }
            _shiftNumber = value;
        }
    }

    public DateTime OpenTimestamp => _openTimestamp;

    public DateTime? CloseTimestamp
    {
        get => _closeTimestamp;
        set
        {
            // Close time, accounting date and validation time can be set but never reset to null.
            if (value == null)
            {
                throw new ArgumentNullException("CloseTimestamp");
            }
            _closeTimestamp = value;
        }
    }

    public Date? AccountingDate
    {
        get => _accountingDate;
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("AccountingDate");
            }
            _accountingDate = value;
        }
    }

    public DateTime? ValidatedTimestamp
    {
        get => _validatedTimestamp;
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("ValidatedTimestamp");
            }
            _validatedTimestamp = value;
        }
    }

    public ShiftStatusEnum Status
    {
        get => _status;
        // Any status is accepted; this setter checks no transition from one value to another.
        set => _status = value;
    }

    #endregion
}
