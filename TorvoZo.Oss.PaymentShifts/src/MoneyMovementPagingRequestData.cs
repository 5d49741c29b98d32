/*
 * Pairs the base paging settings, passed straight to the PagingRequestData constructor, with a
 * money-movement sort attribute that cannot be changed after construction.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyMovementPagingRequestData : PagingRequestData
{
    private MoneyMovementSortOrderAttribute _sortOrderAttribute;

    #region ctors
    public MoneyMovementPagingRequestData(
        int blockSize,
        int startIndex,
        bool? ascending,
        MoneyMovementSortOrderAttribute sortOrderAttribute)
        : base(blockSize, startIndex, ascending)
    {
        _sortOrderAttribute = sortOrderAttribute;
    }
    #endregion

    #region helper constructor
    /// <summary>
    /// Private, so only code in this class can use it, and it leaves the sort attribute at its enum
    /// default.
    /// </summary>
    private MoneyMovementPagingRequestData()
    { }
    #endregion

    #region properties
    public MoneyMovementSortOrderAttribute SortOrderAttribute => _sortOrderAttribute;
    #endregion
}
