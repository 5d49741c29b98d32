using System;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Sort order for {CsPayment::Payment}
	/// </summary>
	/// <remarks>_paymentItemSortOrderAttributes in {ShiftItemQueryCache} are strongly tied to this order, so any changes in this enum must also be reflected in {ShiftItemQueryCache}</remarks>
	[Serializable]
	public enum PaymentSortOrderAttribute {
		/// <summary>
		/// The member order must match the query cache named in the remark; reorder only together
		/// with it.
		/// </summary>
		DateTime,
		Amount,
		/// <summary>
		/// Added after DateTime and Amount, so the underlying values of the first two are
		/// unchanged.
		/// </summary>
		LastUpdate
	}
}
