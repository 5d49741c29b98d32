/*
 * Adds a movement type filter and an amount range filter to the shift item search criteria.
 */
using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyMovementSearchCriteria : ShiftItemSearchCriteria
{
    private MoneyMovementType? _moneyMovementType;
    private Decimal? _fromAmount;
    private Decimal? _toAmount;

    #region properties
    public MoneyMovementType? MoneyMovementType
    {
        get { return _moneyMovementType; }
        set { _moneyMovementType = value; }
    }

    public Decimal? FromAmount
    {
        get { return _fromAmount; }
        set
        {
            // A null value is ignored rather than stored, so once a lower bound is set it cannot
            // be cleared through this setter. ToAmount behaves the same way.
            if (value.HasValue)
            {
                _fromAmount = value.Value;
            }
        }
    }
    public Decimal? ToAmount
    {
        get { return _toAmount; }
        set
        {
            if (value.HasValue)
            {
                _toAmount = value.Value;
            }
        }
    }
    #endregion
}
