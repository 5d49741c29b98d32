namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Payment items may be used in different way within a payment. This enum
	/// describes the predefined possibilities of payment item usage.
	/// </summary>
	public enum PaymentItemUsage 
	{

		/// <summary>
		/// This is a direct payment
		/// </summary>
		Payment,

		/// <summary>
		/// The payment is used to pay an invoice
		/// </summary>
		PaymentOfInvoice,

		/// <summary>
		/// The payment is used for issue a guarantee
		/// </summary>
		Guarantee,

		/// <summary>
		/// The payment is a deposit
		/// </summary>
		Deposit,

	}
}
