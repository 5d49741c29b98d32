using System;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Sort order for money movements
	/// </summary>
	/// <remarks>_moneyItemSortOrderAttributes in {ShiftItemQueryCache} are strongly tied to this order, so any changes in this enum must also be reflected in {ShiftItemQueryCache}</remarks>
	[Serializable]
	public enum MoneyMovementSortOrderAttribute
	{
		/// <summary>
		/// Sort order corresponds to the timestamp of the money movement
		/// </summary>
		DateTime,

		/// <summary>
		/// Sort order corresponds to the amount of the money movement
		/// </summary>
		Amount
	}
}
