/*
 * Collects optional money-level filters by shift, point of sale, user, timestamp range and source
 * on top of the shared search criteria base. Every setter stores its value as given. Unlike
 * several other criteria classes here, each filter can therefore be reset to null.
 */
using System;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyLevelSearchCriteria : DcmSearchCriteriaBase
{
    private Guid? _shiftId;
    private Guid? _pointOfSaleId;
    private Guid? _userId;
    private DateTime? _fromTimestamp;
    private DateTime? _toTimestamp;
    private MoneyLevelSource? _source;

    public Guid? ShiftId
    {
        get { return _shiftId; }
        set { _shiftId = value; }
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

    public DateTime? FromTimestamp
    {
        get { return _fromTimestamp; }
        set { _fromTimestamp = value; }
    }

    public DateTime? ToTimestamp
    {
        get { return _toTimestamp; }
        set { _toTimestamp = value; }
    }

    public MoneyLevelSource? Source
    {
        get { return _source; }
        set { _source = value; }
    }
}
