using System;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Data structure representing a user's payment shift.
	/// </summary>
	[Serializable]
	public class UserShift : Shift {

		private Guid _userId;
		
		public Guid UserId {
			get { return _userId; }
		}
		
		/// <summary>
		/// The user id has no setter; only this constructor or deserialization sets it.
		/// </summary>
		public UserShift(Guid userId, DateTime openTimestamp, ShiftStatusEnum status) 
							: base (openTimestamp, status) {
			_userId = userId;
		}

		// for de-serialization
		private UserShift() {
		}
	}
}
