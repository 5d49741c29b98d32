using System;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Sort order for ShiftItem
	/// </summary>
	/// <remarks>_shiftItemSortOrderAttributes in {ShiftItemQueryCache} are strongly tied to this order, so any changes in this enum must also be reflected in {ShiftItemQueryCache}</remarks>
	[Serializable]
	public enum ShiftItemSortOrderAttribute {
		/// <summary>
		/// Only value, so paging by shift item always sorts by timestamp; its position is relied on
		/// by the query cache.
		/// </summary>
		DateTime,
	}
}
