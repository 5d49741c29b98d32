/*
 * Abstract, serializable base for shift entries that holds their common data: id, timestamp,
 * transaction number, point of sale, user, sort-order string, last receipt and an offline flag.
 * The constructor fixes the timestamp, point of sale and user. Point of sale and user have no
 * setters, so only the constructor or deserialization fills them. The other values are assigned
 * through properties afterwards. Both string properties share a 16-character limit and accept
 * null. The protected parameterless constructor leaves every field at its default for
 * deserialization.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Base class for shift entities that hold entries for cash payment 
	/// and card payment transactions.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
    public abstract class ShiftItem {


        /// <summary>
        /// No constructor assigns the id, so it stays Guid.Empty until the Id setter is called.
        /// </summary>
        private Guid _id;
        private DateTime _transactionTimestamp;
        private String _transactionNumber;
        private Guid _pointOfSaleId;
        private Guid? _userId;
        private String _sortOrder;
        private ReceiptData _lastReceipt;
        private bool _offlineTransaction;

        public Guid Id {
            get { return _id; }
            set { _id = value; }
        }

        public DateTime TransactionTimestamp {
            get { return _transactionTimestamp; }
            set { _transactionTimestamp = value; }
        }

        public String TransactionNumber {
            get { return _transactionNumber; }
            set { 
				// Null passes and clears the value. A 16-character string is stored, but 17
				// characters throws ArgumentOutOfRangeException and the earlier value is kept.
				if ( value != null && value.Length > 16 ) {
					throw new ArgumentOutOfRangeException("value", "Length must not exceed 16 characters.");
				}
				_transactionNumber = value; 
			}
        }

        /// <summary>
        /// Read-only: fixed by the constructor for the lifetime of the item.
        /// </summary>
        public Guid PointOfSaleId {
            get { return _pointOfSaleId; }
        }

        public Guid? UserId {
            get { return _userId; }
        }

        public String SortOrder {
            get { return _sortOrder; }
            set { 
				// Same 16-character rule as TransactionNumber. Null clears the sort order.
				if ( value != null && value.Length > 16 ) {
					throw new ArgumentOutOfRangeException("value", "Length must not exceed 16 characters.");
				}
				_sortOrder = value; 
			}
        }

        public ReceiptData LastReceipt {
            get { return _lastReceipt; }
            set { _lastReceipt = value; }
        }

        /// <summary>
        /// Control property to distinguish the ShiftItem was created while in offline operation
        /// </summary>
        public bool OfflineTransaction {
	        // The setter is private, so outside code can only read this flag.
	        get { return _offlineTransaction; }
	        private set { _offlineTransaction = value; }
        }

        #region Constructor

        /// <summary>
        /// Creates a new shift item
        /// </summary>
        public ShiftItem(DateTime transactionTimestamp,
						Guid pointOfSaleId,
						Guid? userId) {

			this._transactionTimestamp = transactionTimestamp;
			this._pointOfSaleId = pointOfSaleId;
			this._userId = userId;

        }

		// for de-serialization
		protected ShiftItem() {
		}

        #endregion
	}
}
