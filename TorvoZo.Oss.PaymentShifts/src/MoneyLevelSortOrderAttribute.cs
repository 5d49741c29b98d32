using System;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Sort order for money levels
	/// </summary>
	/// <remarks>_moneyLevelSortOrderAttributes in {ShiftItemQueryCache} are strongly tied to this order, so any changes in this enum must also be reflected in {ShiftItemQueryCache}</remarks>
	[Serializable]
	public enum MoneyLevelSortOrderAttribute
	{
		/// <summary>
		/// Sort order corresponds to the timestamp of the money level
		/// </summary>
		DateTime,

		/// <summary>
		/// Sort order corresponds to the amount of the money level
		/// </summary>
		Amount
	}
}
