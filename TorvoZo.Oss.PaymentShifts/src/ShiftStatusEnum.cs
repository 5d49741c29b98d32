using System;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Allowable states in the life-cycle of {CsPayment::Shift}
	/// </summary>
	[Serializable]
	public enum ShiftStatusEnum {
		/// <summary>
		/// Shift is open.
		/// </summary>
		Open,
		/// <summary>
		/// Shift is closed.
		/// </summary>
		Closed,
		/// <summary>
		/// Shift is paused.
		/// </summary>
		Paused,
		/// <summary>
		/// Shift is validated and is final.
		/// </summary>
		Validated
	}
}
