/*
 * Ties a shift to one point of sale. It passes the opening timestamp and status to the Shift base
 * and keeps the point-of-sale id read-only.
 */
using System;
namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class PointOfSaleShift : Shift
{
    private Guid _pointOfSaleId;

    public PointOfSaleShift(Guid pointOfSaleId, DateTime openTimestamp, ShiftStatusEnum status)
        : base(openTimestamp, status)
    {
        _pointOfSaleId = pointOfSaleId;
    }

    // for serialization
    private PointOfSaleShift() { }

    public Guid PointOfSaleId => _pointOfSaleId;
}
