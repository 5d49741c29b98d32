using System;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Sort order for {CsPayment::PaymentItem}
	/// </summary>
	/// <remarks>_paymentItemSortOrderAttributes in {ShiftItemQueryCache} are strongly tied to this order, so any changes in this enum must also be reflected in {ShiftItemQueryCache}</remarks>
	[Serializable]
	public enum PaymentItemSortOrderAttribute
	{

		/// <summary>
		/// Sort order corresponds to the timestamp of the {CsPayment::PaymentItem}
		/// </summary>
		DateTime,

		/// <summary>
		/// Sort order corresponds to the amount of the {CsPayment::PaymentItem}
		/// </summary>
		Amount
	}
}
