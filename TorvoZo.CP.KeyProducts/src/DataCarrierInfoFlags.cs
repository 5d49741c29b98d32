using System;

namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the 8-bit data carrier info flags.
	/// </summary>
	[Flags]
	public enum DataCarrierInfoFlags
	{
		/// <summary>
		/// No flags set.
		/// </summary>
		None = 0,

        /// <summary>
		/// The data carrier is one-time codable.
		/// </summary>
		OneTimeCodable = 0x01,

		/// <summary>
		/// Reserved for future use.
		/// </summary>
		RFU1 = 0x02,

		/// <summary>
		/// Reserved for future use.
		/// </summary>
		RFU2 = 0x04,

		/// <summary>
		/// The data carrier has a physical orientation feature.
		/// </summary>
		PhysicalOrientationFeature = 0x08,

		/// <summary>
		/// The product is intended for webshops usage only.
		/// </summary>
		WebShopsUsageOnly = 0x10,

		/// <summary>
		/// The data carrer number is printed on the data carrer.
		/// </summary>
		DTANumberPrintedOn = 0x20,

		/// <summary>
		/// The card is of thermal type hybrid.
		/// </summary>
		HybridCard = 0x40,

		/// <summary>
		/// The card isn't printable.
		/// </summary>
		NotPrintable = 0x80
	}
}
