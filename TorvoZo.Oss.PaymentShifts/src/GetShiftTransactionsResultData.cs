using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a list of shift transactions.
    /// </summary>
    [Serializable]
    public class GetShiftTransactionsResultData
    {
        private List<ExtendedShiftTransaction> _shiftTransactions = new List<ExtendedShiftTransaction>();
        /// <summary>
        /// Gets shift transactions.
        /// </summary>
        public List<ExtendedShiftTransaction> ShiftTransactions
        {
            get
            {
                return _shiftTransactions;
            }
        }

        private PagingResponseData _pagingInfo;
        /// <summary>
        /// Gets paging info, like e.g. the amount of all found items.
        /// </summary>
        public PagingResponseData PagingInfo
        {
            get
            {
                return _pagingInfo;
            }
        }

        /// <summary>
        /// Constructs an instance of GetShiftTransactionsResultData.
        /// </summary>
        /// <param name="shiftTransactions">Shift transaction result list</param>
        /// <param name="pagingInfo">Paging info to retrieve the result list parts</param>
        public GetShiftTransactionsResultData(List<ExtendedShiftTransaction> shiftTransactions, PagingResponseData pagingInfo)
        {
            // A null list keeps the empty default, so ShiftTransactions never returns null; the
            // caller's list is stored as given and not copied.
            if (shiftTransactions != null)
                _shiftTransactions = shiftTransactions;
            // Paging info may be null; no check is made.
            _pagingInfo = pagingInfo;
        }

        /// <summary>
        /// The private constructor keeps the empty list default and leaves PagingInfo null.
        /// </summary>
        private GetShiftTransactionsResultData()
        {
        }
    }
}
