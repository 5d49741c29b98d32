/*
 * Adds a payment-item sort attribute to the base paging settings of block size, start index and
 * optional ascending flag, which the constructor passes straight to PagingRequestData.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class PaymentItemPagingRequestData : PagingRequestData
{
    private PaymentItemSortOrderAttribute _sortOrderAttribute;

    #region ctors
    public PaymentItemPagingRequestData(
        int blockSize,
        int startIndex,
        bool? ascending,
        PaymentItemSortOrderAttribute sortOrderAttribute)
        : base(blockSize, startIndex, ascending)
    {
        _sortOrderAttribute = sortOrderAttribute;
    }
    #endregion

    #region helper constructor
    /// <summary>
    /// Callable only from within this class, and the sort attribute then holds its enum default.
    /// </summary>
    private PaymentItemPagingRequestData()
    { }
    #endregion

    #region properties
    public PaymentItemSortOrderAttribute SortOrderAttribute => _sortOrderAttribute;
    #endregion
}
