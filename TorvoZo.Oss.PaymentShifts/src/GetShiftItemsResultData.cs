using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a list of shift items.
    /// </summary>
    [Serializable]
    public class GetShiftItemsResultData
    {
        private List<ExtendedShiftItem> _shiftItems = new List<ExtendedShiftItem>();
        /// <summary>
        /// Gets shift items.
        /// </summary>
        public List<ExtendedShiftItem> ShiftItems
        {
            get
            {
                return _shiftItems;
            }
        }

        private PagingResponseData _pagingInfo;
        /// <summary>
        /// Gets paging info with e.g. the amount of all found items.
        /// </summary>
        public PagingResponseData PagingInfo
        {
            get
            {
                return _pagingInfo;
            }
        }

        /// <summary>
        /// Constructs an instance of GetShiftItemsResultData.
        /// </summary>
        /// <param name="shiftItems">Shift item result list</param>
        /// <param name="pagingInfo">Paging info to retrieve the result list parts</param>
        public GetShiftItemsResultData(List<ExtendedShiftItem> shiftItems, PagingResponseData pagingInfo)
        {
            // A null list keeps the empty default, so ShiftItems never returns null; a given list
            // is shared with the caller.
            if (shiftItems != null)
                _shiftItems = shiftItems;
            // Paging info is stored without a null check.
            _pagingInfo = pagingInfo;
        }

        /// <summary>
        /// The private constructor keeps the empty list default and leaves PagingInfo null.
        /// </summary>
        private GetShiftItemsResultData()
        {
        }
    }
}
