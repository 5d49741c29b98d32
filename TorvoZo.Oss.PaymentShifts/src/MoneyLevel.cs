/*
 * Records a money level, which is an amount at a timestamp for an optional point of sale and user,
 * tagged with its source and broken down into money details. The constructor fills everything
 * except Id and ShiftId, which stay null for callers to set later. Amount and Source can only be
 * given through the constructor.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyLevel
{
    private Guid? _id;
    private Guid? _pointOfSaleId;
    private Guid? _userId;
    private Guid? _shiftId;
    private DateTime _timestamp;
    private Money _amount;
    private MoneyLevelSource _source;
    private List<MoneyDetail> _moneyDetails = new();

    #region ctors

    /// <summary>
    /// A null moneyDetails keeps the empty list from the field initializer. A non-null one is
    /// stored as that same list reference, not a copy.
    /// </summary>
    public MoneyLevel(
        Guid? pointOfSaleId,
        Guid? userId,
        DateTime timestamp,
        Money amount,
        MoneyLevelSource source,
        List<MoneyDetail>? moneyDetails)
    {
        _pointOfSaleId = pointOfSaleId;
        _userId = userId;
        _timestamp = timestamp;
        _amount = amount;
        _source = source;

        if (moneyDetails != null)
        {
            _moneyDetails = moneyDetails;
        }
    }

    #endregion

    #region properties

    public Guid? Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public Guid? PointOfSaleId
    {
        get { return _pointOfSaleId; }
        set { _pointOfSaleId = value; }
    }

    public Guid? UserId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    public Guid? ShiftId
    {
        get { return _shiftId; }
        set { _shiftId = value; }
    }

    public DateTime Timestamp
    {
        get { return _timestamp; }
        set { _timestamp = value; }
    }

    public Money Amount => _amount;

    public MoneyLevelSource Source => _source;

    public IList<MoneyDetail> MoneyDetails => _moneyDetails;
    #endregion
}
