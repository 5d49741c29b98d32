using System;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// Type of barcode.
	/// </summary>
	[Serializable]
	public enum FiscalReceiptBarcodeType 
	{

		/// <summary>
		/// Ignore element type.
		/// </summary>
		None = 0,

		/// <summary>
		/// QR Code.
		/// </summary>
		QRCode,

		/// <summary>
		/// Data matrix.
		/// </summary>
		DataMatrix,

		/// <summary>
		/// Interleaved 2 of 5.
		/// </summary>
		Interleaved2of5,

		/// <summary>
		/// Code 39.
		/// </summary>
		Code39,

		/// <summary>
		/// Code 128.
		/// </summary>
		Code128,

		/// <summary>
		/// PDF 417.
		/// </summary>
		PDF417,

		/// <summary>
		/// Aztec.
		/// </summary>
		Aztec

	}
}
