using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a list of payment items.
    /// </summary>
    [Serializable]
    public class GetPaymentItemsResultData
    {
        /// <summary>
        /// The list may mix subclasses such as ElectronicPaymentItem and CreditNotePaymentItem.
        /// </summary>
        private List<PaymentItem> _paymentItems = new List<PaymentItem>();
        /// <summary>
        /// Gets payment items.
        /// </summary>
        public List<PaymentItem> PaymentItems
        {
            get
            {
                return _paymentItems;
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
        /// Constructs an instance of GetPaymentItemsResultData.
        /// </summary>
        /// <param name="paymentItems">Payment result list</param>
        /// <param name="pagingInfo">Paging info to retrieve the result list parts</param>
        public GetPaymentItemsResultData(List<PaymentItem> paymentItems, PagingResponseData pagingInfo)
        {
            // A null list keeps the empty default, so PaymentItems never returns null; a given
            // list is shared, not copied.
            if (paymentItems != null)
                _paymentItems = paymentItems;
            // Paging info is stored without a null check.
            _pagingInfo = pagingInfo;
        }

        private GetPaymentItemsResultData()
        {
        }
    }
}
