using System;

namespace TorvoZo.Oss.PaymentShifts {
	/// <summary>
	/// Allowable enumeration for money movements, such as an incoming or outgoing payment.
	/// </summary>
	/// <remarks>Some movement types have to be balanced: overage with shortage, InPayment with OutPayment</remarks>
	[Serializable]
	public enum MoneyMovementType {
		/// <summary>
		/// The movement consist of banknotes or coins put (manually) into a payment device consisting the payment service.
		/// (change box, hopper, cassette, ..).
		/// </summary>
		InPayment,
		
		/// <summary>
		/// The movement consist of banknotes or coins taken (manually) from a payment device consisting the payment service.
		/// Balanced by {CsPayment::MoneyMovementType.InPayment}
		/// (change box, hopper, cassette, ..).
		/// </summary>
		OutPayment,

		/// <summary>
		/// Balanced with OverageCorrection, per the remark on this enum.
		/// </summary>
		ShortageCorrection,

		/// <summary>
		/// Balanced with ShortageCorrection.
		/// </summary>
		OverageCorrection,

		/// <summary>
		/// The movement consist of banknotes or coins added/removed to/from a payment device to/from payout without adding/removing any
		/// banknotes or coins from the system. 
		/// 
		/// Having it the money is fully contained in the system after the removing operation is performed. 
		/// Used to balance movements between two containers, e.g. to correct hopper level money 
		/// is taken from payout and put into hopper or
		/// cassette level money is taken from other cassette and put into the one being corrected.
		/// </summary>
		ApmInternal
	}
}
