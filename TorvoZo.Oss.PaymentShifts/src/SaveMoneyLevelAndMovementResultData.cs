/*
 * Returns the ids of a saved money level and money movement together with an optional transaction
 * number. All three are set only in the constructor and are read through getter-only properties.
 */
using System;
namespace TorvoZo.Oss.PaymentShifts;

public class SaveMoneyLevelAndMovementResultData
{
    private Guid _moneyLevelId;
    private Guid _moneyMovementId;
    private String? _transactionNumber;

    public SaveMoneyLevelAndMovementResultData(
        Guid moneyLevelId,
        Guid moneyMovementId,
        String? transactionNumber)
    {
        _moneyLevelId = moneyLevelId;
        _moneyMovementId = moneyMovementId;
        _transactionNumber = transactionNumber;
    }

    public Guid MoneyLevelId => _moneyLevelId;

    public Guid MoneyMovementId => _moneyMovementId;

    public string? TransactionNumber => _transactionNumber;
}
