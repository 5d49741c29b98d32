/*
 * Extends ShiftItemSearchCriteria with transaction filters: transaction number, order, order item
 * and ticket item ids, sales channel, fiscal transaction id, payment and payment item ids, and an
 * amount range. The id lists start empty, have no setters, and are filled by adding to the IList a
 * getter returns. Order, order item and ticket item ids are mutually exclusive: each getter throws
 * if either other list already holds entries. Nullable setters ignore null, like the base class.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Data structure specifying search criteria for shift transactions or search statistics for shift transactions.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
	public class ShiftTransactionSearchCriteria : ShiftItemSearchCriteria {

		private string _transactionNumber;
        private List<Guid> _orderIds = new List<Guid>();
        private List<Guid> _orderItemIds = new List<Guid>();
        private List<Guid> _ticketItemIds = new List<Guid>();
        private Guid? _salesChannelId;
        private string _fiscalTransactionId;
        private List<Guid> _paymentIds = new List<Guid>();
        private List<Guid> _paymentItemIds = new List<Guid>();
        private decimal? _fromAmount;
		private decimal? _toAmount;

		public string TransactionNumber {
			get { return _transactionNumber; }
			set {
				if ( value != null && 
					 value.Length > 16 ) {
					throw new ArgumentOutOfRangeException("value",
														"Length must not exceed 16 characters.");
				}
				_transactionNumber = value;
			}
		}

        public IList<Guid> OrderIds {
            get {
                // Example: after OrderItemIds.Add(x), even reading OrderIds.Count throws, while
                // OrderItemIds can still be read. The check runs only when a getter is read, not
                // when items are added to a list already returned.
                if (_orderItemIds.Count > 0 || _ticketItemIds.Count > 0) {
                    throw new ArgumentOutOfRangeException("value",
                                                    "Only one of the lists 'OrderIds' or 'OrderItemIds' or 'TicketItemIds' can be used for " +
                                                    "searching!");
              }
                // Returns the live list, so adding to it changes this criteria object directly.
                return _orderIds;
            }
        }

        public IList<Guid> OrderItemIds {
            get {
                if ( _orderIds.Count > 0 || _ticketItemIds.Count > 0 ) {
                    throw new ArgumentOutOfRangeException("value",
                                                    "Only one of the lists 'orderIDs' or 'orderItemIDs' or 'ticketItemIDs' can be used for " +
                                                    "searching!");
                }
                return _orderItemIds;
            }
        }

        public IList<Guid> TicketItemIds {
            get {
                if (_orderIds.Count > 0 || _orderItemIds.Count > 0) {
                    throw new ArgumentOutOfRangeException("value",
                                                    "Only one of the lists 'orderIDs' or 'orderItemIDs' or 'ticketItemIDs' can be used for " +
                                                    "searching!");
                }
                return _ticketItemIds;
            }
        }

        public Guid? SalesChannelId {
            get { return _salesChannelId; }
            set {
                if ( value != null ) {
                    _salesChannelId = value;
                }
            }
        }

        /// <summary>
        /// Limit is 64 characters, the same as ShiftTransaction.FiscalTransactionId, so any stored
        /// fiscal id fits.
        /// </summary>
        public string FiscalTransactionId {
            get { return _fiscalTransactionId; }
            set {
                if ( value != null &&
                     value.Length > 64 ) {
                    throw new ArgumentOutOfRangeException("value",
                                                    "Length must not exceed 64 characters.");
                }
                _fiscalTransactionId = value;
            }
        }

        /// <summary>
        /// Payment ids and payment item ids carry no exclusivity check and can be combined with
        /// each other or with any of the order-related lists.
        /// </summary>
        public IList<Guid> PaymentIds {
            get { return _paymentIds; }
        }

        public IList<Guid> PaymentItemIds {
            get { return _paymentItemIds; }
        }
        
		/// <summary>
		/// Null is ignored, and no check keeps FromAmount at or below ToAmount.
		/// </summary>
		public decimal? FromAmount {
			get { return _fromAmount; }
			set { 
				if ( value != null ) {
					_fromAmount = value; 
				}
			}
		}
		
		public decimal? ToAmount {
			get { return _toAmount; }
			set { 
				if ( value != null ) {
					_toAmount = value;
				} 
			}
		}

		/// <summary>
		/// Default constructor takes no action.
		/// </summary>
		public ShiftTransactionSearchCriteria() {
		}
	}
}
