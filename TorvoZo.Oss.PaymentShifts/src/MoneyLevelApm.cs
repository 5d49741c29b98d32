/*
 * Extends a money level with a list of cash per container and passes every other argument
 * unchanged to the base constructor.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyLevelApm : MoneyLevel
{
    private List<CashPerContainer> _cashPerContainers = new();

    #region ctors

    public MoneyLevelApm(
        Guid? pointOfSaleId,
        Guid? userId,
        DateTime timestamp,
        Money amount,
        MoneyLevelSource source,
        List<MoneyDetail>? moneyDetails,
        List<CashPerContainer>? cashPerContainers)
        : base(pointOfSaleId, userId, timestamp, amount, source, moneyDetails)
    {
        // As in the base class, null leaves the empty initial list and a given list is kept by
        // reference.
        if (cashPerContainers != null)
        {
            _cashPerContainers = cashPerContainers;
        }
    }

    #endregion

    #region properties

    public IList<CashPerContainer> CashPerContainers => _cashPerContainers;

    #endregion
}
