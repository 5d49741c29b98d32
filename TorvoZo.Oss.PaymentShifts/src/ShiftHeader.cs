using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Simple data structure holding information about a shift.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[Serializable]
	public class ShiftHeader {
		private Guid _shiftId;
		private string _shiftNumber;
		private ShiftStatusEnum _status;
		private DateTime _openTimestamp;
		private DateTime? _closeTimestamp;
		private Date? _accountingDate;
		private DateTime? _validatedTimestamp;
		private Guid? _pointOfSaleId;
		private Guid? _userId;

		public Guid ShiftId {
			get { return _shiftId; }
		}

		public String ShiftNumber {
			get { return _shiftNumber; }
			set {
				// At most 16 characters; longer values throw and leave the stored number
				// unchanged.
				if (value != null && value.Length > 16) {
					throw new ArgumentOutOfRangeException("value",
														"Length must not exceed 16 characters.");
				}
				_shiftNumber = value;
			}
		}

		public ShiftStatusEnum Status {
			get { return _status; }
		}
		
		public DateTime OpenTimestamp {
			get { return _openTimestamp; }
		}
		
		public DateTime? CloseTimestamp {
			get { return _closeTimestamp; }
			// Null is ignored, so once set the close timestamp cannot be cleared through this
			// setter.
			set { 
				if ( value != null ) {
					_closeTimestamp = value;
				}
			}
		}

		/// <remarks>The AccountingDate holds the date that is used for making transactions in the shift 
		/// in the back-office systems.</remarks>
		public Date? AccountingDate {
			get { return _accountingDate; }
			// Null is ignored, so an accounting date once assigned stays assigned.
			set { 
				if ( value != null ) {
					_accountingDate = value;
				}
			}
		}

		public DateTime? ValidatedTimestamp {
			get { return _validatedTimestamp; }
			// Null is ignored; the validated timestamp can only be replaced, never cleared.
			set { 
				if ( value != null ) {
					_validatedTimestamp = value;
				}
			}
		}


		public Guid? PointOfSaleId {
			get { return _pointOfSaleId; }
			// Unlike the timestamp setters, null is stored here and clears the value.
			set {
				_pointOfSaleId = value;
			}
		}
		
		public Guid? UserId {
			get { return _userId; }
			set {
				_userId = value;
			}
		}
		
		/// <summary>
		/// Creates a new shift.
		/// </summary>
		/// <param name="shiftId">Id of the shift.</param>
		/// <param name="status">Status of the shift.</param>
		/// <param name="openTimestamp">The timestamp when the shift was opened.</param>
		public ShiftHeader(Guid shiftId, ShiftStatusEnum status,
							DateTime openTimestamp) {
			// Status and open timestamp have no setters, so these assignments fix them for the
			// object's lifetime.
			_shiftId = shiftId;
			_openTimestamp = openTimestamp;
			_status = status;
		}

		// for de-serialization
		private ShiftHeader() {
		}
    }
}
