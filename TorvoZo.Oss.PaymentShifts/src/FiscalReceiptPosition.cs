using System;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Position of receipt.
	/// </summary>
	[Serializable]
	public enum FiscalReceiptPosition
	{
		/// <summary>
		/// Top position.
		/// </summary>
		Top,

		/// <summary>
		/// After address block.
		/// </summary>
		AfterAddressBlock,

		/// <summary>
		/// After sales block.
		/// </summary>
		AfterSalesBlock,

		/// <summary>
		/// After payment block.
		/// </summary>
		AfterPaymentBlock,

		/// <summary>
		/// After tax block.
		/// </summary>
		AfterTaxBlock,

		/// <summary>
		/// Bottom position.
		/// </summary>
		Bottom
	}
}
