using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Simple data structure for collections of transaction data.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
    public class ShiftTransaction : ShiftItem {

        private Guid _salesChannelId;
        private Payment _payment;
        private Guid? _orderId;
        /// <summary>
        /// Starts at Money.Zero, so a deserialized or default instance has a total rather than an
        /// empty value.
        /// </summary>
        private TorvoZo.Common.Financial.Money _orderTotalPrice = TorvoZo.Common.Financial.Money.Zero;
        /// <summary>
        /// Never null: the initializer sets a list and the constructor replaces it only with a
        /// non-null one.
        /// </summary>
        private List<CancelationInfo> _cancelationInfos = new List<CancelationInfo>();
        private string _fiscalTransactionId;

        public Guid SalesChannelId {
            get { return _salesChannelId; }
        }

        public Payment Payment {
            get { return _payment; }
            set { _payment = value; }
        }

        public Guid? OrderId {
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        /// Allows 64 characters, a longer limit than the 16 used for transaction and shift numbers.
        /// </summary>
        public string FiscalTransactionId {
            get { return _fiscalTransactionId; }
            set {
                // Null is accepted; only non-null values longer than 64 characters throw.
                if ( value != null && value.Length > 64 ) {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 64 characters.");
                }
                _fiscalTransactionId = value;
            }
        }

        public TorvoZo.Common.Financial.Money OrderTotalPrice {
            get { return _orderTotalPrice; }
            set { _orderTotalPrice = value; }
        }

        /// <summary>
        /// No setter; callers change the returned list in place.
        /// </summary>
        public List<CancelationInfo> CancelationInfos {
            get { return _cancelationInfos; }
        }
        #region Constructor

        /// <summary>
        /// Creates a new transaction.
        /// </summary>
        /// <param name="transactionTimestamp">Timestamp when entry is made.</param>
        /// <param name="pointOfSaleId">Id where the entry was made.</param>
        /// <param name="userId">Id of the person that made the entry.</param>
        /// <param name="salesChannelId">Id of the sales channel.</param>
        /// <param name="orderTotalPrice">The orders total price</param>
        /// <param name="payment">
        /// The payment information for the transaction.
        /// </param>
        /// <param name="orderId">
        /// The order associated with the transaction (optional, i.e. can be null).
        /// </param>
        /// <param name="cancelationInfos">Cancelation information (optional, i.e. can be null).</param>
        public ShiftTransaction(DateTime transactionTimestamp, Guid pointOfSaleId, Guid? userId,
                                Guid salesChannelId, TorvoZo.Common.Financial.Money orderTotalPrice,
                                Payment payment, Guid? orderId, List<CancelationInfo> cancelationInfos)
            : base(transactionTimestamp, pointOfSaleId, userId) {
            this._salesChannelId = salesChannelId;
            this._payment = payment;
            this._orderTotalPrice = orderTotalPrice;
            this._orderId = orderId;
            // A null argument keeps the empty list, so CancelationInfos never returns null.
            if (cancelationInfos != null) {
                // The caller's list is kept, not copied, so later changes by the caller show up
                // here.
                this._cancelationInfos = cancelationInfos;
            }
        }

        // for de-serialization
        private ShiftTransaction() {
        }

        #endregion
	}
}
