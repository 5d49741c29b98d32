/*
 * Combines the base paging settings with a payment sort attribute set once in the constructor.
 * Block size, start index and ascending flag are passed unchanged to PagingRequestData.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class PaymentPagingRequestData : PagingRequestData
{
    private PaymentSortOrderAttribute _sortOrderAttribute;

    #region ctors
    public PaymentPagingRequestData(
        int blockSize,
        int startIndex,
        bool? ascending,
        PaymentSortOrderAttribute sortOrderAttribute)
        : base(blockSize, startIndex, ascending)
    {
        _sortOrderAttribute = sortOrderAttribute;
    }
    #endregion

    #region helper constructor
    /// <summary>
    /// Private, so it can only be used from inside this class, and it leaves the sort attribute at
    /// its enum default.
    /// </summary>
    private PaymentPagingRequestData()
    { }
    #endregion

    #region properties
    public PaymentSortOrderAttribute SortOrderAttribute => _sortOrderAttribute;
    #endregion
}
