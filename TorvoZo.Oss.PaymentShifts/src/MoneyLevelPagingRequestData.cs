/*
 * Adds a money-level sort attribute to the base paging settings of block size, start index and
 * optional ascending flag, which go straight to the base constructor.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class MoneyLevelPagingRequestData : PagingRequestData
{
    private MoneyLevelSortOrderAttribute _sortOrderAttribute;

    #region ctors
    public MoneyLevelPagingRequestData(
        int blockSize,
        int startIndex,
        bool? ascending,
        MoneyLevelSortOrderAttribute sortOrderAttribute)
        : base(blockSize, startIndex, ascending)
    {
        _sortOrderAttribute = sortOrderAttribute;
    }
    #endregion

    #region helper constructor
    /// <summary>
    /// Only reachable from inside the class, and it leaves the sort attribute at its enum default.
    /// </summary>
    private MoneyLevelPagingRequestData()
    { }
    #endregion

    #region properties
    public MoneyLevelSortOrderAttribute SortOrderAttribute => _sortOrderAttribute;
    #endregion
}
