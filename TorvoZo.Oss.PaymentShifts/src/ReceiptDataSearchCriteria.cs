/*
 * Filters receipt data by lists of receipt ids, shift item ids and transaction numbers. Each list
 * starts empty and none can be replaced, so each is filled by adding to the exposed list.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class ReceiptDataSearchCriteria : DcmSearchCriteriaBase
{
    #region properties

    public IList<Guid> ReceiptIds => _receiptIds;

    public IList<Guid> ShiftItemIds => _shiftItemIds;

    public IList<string> TransactionNumbers => _transactionNumbers;

    #endregion

    private List<Guid> _receiptIds = new();
    private List<Guid> _shiftItemIds = new();
    private List<string> _transactionNumbers = new();
}
