/*
 * Extends a money movement with a reason and a list of cash per container. All base arguments are
 * forwarded unchanged. The reason is set last and, unlike the base amount and type, can be changed
 * later through its setter.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyMovementApm : MoneyMovement
{
    private MoneyMovementReason _reason;
    private List<CashPerContainer> _cashPerContainers = new();

    public MoneyMovementApm(
        DateTime transactionTimestamp,
        Guid pointOfSaleId,
        Guid? userId,
        Money amount,
        MoneyMovementType moneyMovementType,
        List<MoneyDetail>? moneyDetails,
        List<CashPerContainer>? cashPerContainers,
        MoneyMovementReason reason)
        : base(transactionTimestamp, pointOfSaleId, userId, amount, moneyMovementType, moneyDetails)
    {
        // Null keeps the empty list from the field initializer; otherwise the caller's list is
        // kept by reference.
        if (cashPerContainers != null)
        {
            _cashPerContainers = cashPerContainers;
        }

        _reason= reason;
    }

    public IList<CashPerContainer> CashPerContainers => _cashPerContainers;

    public MoneyMovementReason Reason
    {
        get => _reason;
        set => _reason = value;
    }
}
