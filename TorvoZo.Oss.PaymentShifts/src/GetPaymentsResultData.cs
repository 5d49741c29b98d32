using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a list of Payments.
    /// </summary>
    [Serializable]
    public class GetPaymentsResultData
    {
        private List<Payment> _payments = new List<Payment>();
        /// <summary>
        /// Gets Payment items.
        /// </summary>
        public List<Payment> Payments
        {
            get
            {
                return _payments;
            }
        }

        private PagingResponseData _pagingInfo;
        /// <summary>
        /// Gets paging info for paged sub-set(s) of the result list.
        /// </summary>
        public PagingResponseData PagingInfo
        {
            get
            {
                return _pagingInfo;
            }
        }

        /// <summary>
        /// Constructs an instance of GetPaymentsResultData.
        /// </summary>
        /// <param name="payments">Payment result list</param>
        /// <param name="pagingInfo">Paging info to retrieve the result list parts</param>
        public GetPaymentsResultData(List<Payment> payments, PagingResponseData pagingInfo)
        {
            // A null list keeps the empty default, so Payments never returns null; a non-null list
            // is used as given.
            if (payments != null)
            {
                _payments = payments;
            }
            // Paging info may be null.
            _pagingInfo = pagingInfo;
        }

        /// <summary>
        /// The private constructor keeps the empty list default and leaves PagingInfo null.
        /// </summary>
        private GetPaymentsResultData()
        {
        }
    }
}
