/*
 * Serializable filter for shift queries, built on DcmSearchCriteriaBase. It covers status, a shift
 * item id, shift and transaction numbers, user, point of sale, and from/to bounds on open
 * timestamp, close timestamp and accounting date. Every non-string setter ignores null, so a
 * filter cannot be cleared once set. Both string filters accept null and reject more than 16
 * characters. A new instance has every filter unset.
 */
using System;
using TorvoZo.Oss.Common;

using TorvoZo.Oss.PaymentShifts;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Data structure specifying search criteria for shifts.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
	public class ShiftSearchCriteria : DcmSearchCriteriaBase {

		/// <summary>
		/// Nullable so that an unset status can be told apart from ShiftStatusEnum.Open, which is
		/// the enum's first member and default.
		/// </summary>
		private ShiftStatusEnum? _shiftStatus;
		private Guid? _shiftItemId;
		private string _shiftNumber;
		private string _transactionNumber;
		private Guid? _userId;
		private Guid? _pointOfSaleId;
		private DateTime? _fromOpenTimestamp;
		private DateTime? _toOpenTimestamp;
		private DateTime? _fromCloseTimestamp;
		private DateTime? _toCloseTimestamp;
		private Date? _fromAccountingDate;
		private Date? _toAccountingDate;

		public ShiftStatusEnum? ShiftStatus {
			get { return _shiftStatus; }
			set {
				// Setting null keeps the earlier status: after ShiftStatus = Closed then
				// ShiftStatus = null, Closed remains.
				if ( value != null ) {
					_shiftStatus = value;
				}
			}
		}
		
		public Guid? ShiftItemId {
			get { return _shiftItemId; }
			set {
				if ( value != null ) {
					_shiftItemId = value;
				}
			}
		}
		
		public string ShiftNumber {
			get { return _shiftNumber; }
			set {
				// Same 16-character limit as ShiftHeader.ShiftNumber. Longer input throws
				// ArgumentOutOfRangeException before the field changes.
				if ( value != null && 
					 value.Length > 16 ) {
					throw new ArgumentOutOfRangeException("value",
														"Length must not exceed 16 characters.");
				}
				_shiftNumber = value; 
			}
		}
		
		public string TransactionNumber {
			get { return _transactionNumber; }
			set {
				// Same 16-character limit as ShiftItem.TransactionNumber.
				if ( value != null && 
					 value.Length > 16 ) {
					throw new ArgumentOutOfRangeException("value",
														"Length must not exceed 16 characters.");
				}
				_transactionNumber = value; 
			}
		}
		
		public Guid? UserId {
			get { return _userId; }
			set {
				if ( value != null ) {
					_userId = value;
				}
			}
		}
		
		public Guid? PointOfSaleId {
			get { return _pointOfSaleId; }
			set {
				if ( value != null ) {
					_pointOfSaleId = value;
				}
			}
		}
		
		/// <summary>
		/// The open, close and accounting-date bounds are stored as given, with no check that From
		/// precedes To.
		/// </summary>
		public DateTime? FromOpenTimestamp {
			get { return _fromOpenTimestamp; }
			set {
				if ( value != null ) {
					_fromOpenTimestamp = value;
				}
			}
		}
		
		public DateTime? ToOpenTimestamp {
			get { return _toOpenTimestamp; }
			set {
				if ( value != null ) {
					_toOpenTimestamp = value;
				}
			}
		}

		public DateTime? FromCloseTimestamp {
			get { return _fromCloseTimestamp; }
			set {
				if ( value != null ) {
					_fromCloseTimestamp = value;
				}
			}
		}
		
		public DateTime? ToCloseTimestamp {
			get { return _toCloseTimestamp; }
			set {
				if ( value != null ) {
					_toCloseTimestamp = value;
				}
			}
		}

		/// <summary>
		/// Uses the Common Date type, matching ShiftHeader.AccountingDate rather than a DateTime.
		/// </summary>
		public Date? FromAccountingDate {
			get { return _fromAccountingDate; }
			set {
				if ( value != null ) {
					_fromAccountingDate = value;
				}
			}
		}
		
		public Date? ToAccountingDate {
			get { return _toAccountingDate; }
			set {
				if ( value != null ) {
					_toAccountingDate = value;
				}
			}
		}

		/// <summary>
		/// Default constructor takes no action.
		/// </summary>
		public ShiftSearchCriteria() {
		}
	}
}
