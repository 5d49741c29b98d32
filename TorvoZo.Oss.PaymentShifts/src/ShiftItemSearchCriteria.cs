/*
 * Serializable filter for shift item queries, built on DcmSearchCriteriaBase and extended by
 * ShiftTransactionSearchCriteria. Each filter starts unset (null). The Guid? and DateTime? setters
 * ignore null, so once a filter is set it can be changed but not cleared through its property. The
 * string filters behave differently: null clears them, and values over 16 characters throw.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Data structure specifying search criteria for shift items.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
	public class ShiftItemSearchCriteria : DcmSearchCriteriaBase {
		
		private Guid? _shiftId;
		private string _shiftNumber;
		private string _sortOrder;
		private Guid? _userId;
		private Guid? _pointOfSaleId;
        private Guid? _shiftUserId;
        private DateTime? _fromTimestamp;
		private DateTime? _toTimestamp;

		public Guid? ShiftId {
			get { return _shiftId; }
			set {
				// Assigning null is a no-op. If ShiftId was set to a Guid and then to null, the
				// Guid remains.
				if ( value != null ) {
					_shiftId = value;
				}
			}
		}
		
		public string ShiftNumber {
			get { return _shiftNumber; }
			set {
				// A 16-character shift number is accepted, while 17 characters throws
				// ArgumentOutOfRangeException and leaves the field unchanged.
				if ( value != null && 
					 value.Length > 16 ) {
					throw new ArgumentOutOfRangeException("value",
														"Length must not exceed 16 characters.");
				}
				_shiftNumber = value; 
			}
		}
		
		public string SortOrder {
			get { return _sortOrder; }
			set {
				if ( value != null && 
					 value.Length > 16 ) {
					throw new ArgumentOutOfRangeException("value",
														"Length must not exceed 16 characters.");
				}
				_sortOrder = value; 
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
        /// Held separately from UserId, so both filters can be set independently.
        /// </summary>
        public Guid? ShiftUserId {
            get { return _shiftUserId; }
            set {
                if ( value != null ) {
                    _shiftUserId = value;
                }
            }
        }

		/// <summary>
		/// No check ties FromTimestamp to ToTimestamp, so a range whose start is after its end is
		/// stored as given.
		/// </summary>
		public DateTime? FromTimestamp {
			get { return _fromTimestamp; }
			set {
				if ( value != null ) {
					_fromTimestamp = value;
				}
			}
		}
		
		public DateTime? ToTimestamp {
			get { return _toTimestamp; }
			set {
				if ( value != null ) {
					_toTimestamp = value;
				}
			}
		}

		/// <summary>
		/// Default constructor takes no action.
		/// </summary>
		public ShiftItemSearchCriteria() {
		}
	}
}
