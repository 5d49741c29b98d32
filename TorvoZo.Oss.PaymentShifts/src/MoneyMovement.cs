/*
 * Describes one money movement in a shift: an amount and movement type, with an optional comment
 * and a breakdown into money details. Timestamp, point of sale and user go to the ShiftItem base
 * constructor. Amount and type can only be set in the constructor and stay fixed afterwards.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyMovement : ShiftItem
{
    private Money _amount;
    private MoneyMovementType _moneyMovementType;
    private string? _comment;
    private List<MoneyDetail> _moneyDetails = new();

    #region ctors

    public MoneyMovement(
        DateTime transactionTimestamp,
        Guid pointOfSaleId,
        Guid? userId,
        Money amount,
        MoneyMovementType moneyMovementType,
        List<MoneyDetail>? moneyDetails)
        : base(transactionTimestamp, pointOfSaleId, userId)
    {
        _amount = amount;
        _moneyMovementType = moneyMovementType;

        // Null keeps the empty list, and a given list is stored by reference.
        if (moneyDetails != null)
        {
            _moneyDetails = moneyDetails;
        }
    }
    #endregion

    #region properties
    public Money Amount => _amount;

    public MoneyMovementType MoneyMovementType => _moneyMovementType;

    public string? Comment
    {
        get { return _comment; }
        set
        {
            // Null is allowed and exactly 256 characters are accepted. A string of 257 or more
            // throws ArgumentOutOfRangeException and leaves the old comment in place.
            if (value != null && value.Length > 256)
            {
                throw new ArgumentOutOfRangeException(nameof(value), $"Length must not exceed 256 characters.");
            }

            _comment = value;
        }
    }

    public IList<MoneyDetail> MoneyDetails => _moneyDetails;
    #endregion

}
