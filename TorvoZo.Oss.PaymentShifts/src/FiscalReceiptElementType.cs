using System;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Type of receipt element.
	/// </summary>
	[Serializable]
	public enum FiscalReceiptElementType
	{
		/// <summary>
		/// Text.
		/// </summary>
		Text,

		/// <summary>
		/// Barcode.
		/// </summary>
		Barcode,

		/// <summary>
		/// Hyperlink.
		/// </summary>
		Hyperlink
	}
}
