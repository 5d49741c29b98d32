using System;

namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the manufacturer of a specific data carrier.
	/// </summary>
	//
	//	ATTENTION: Never renumber enumerators!!!!!!!!!!!!!!!!
	//
	public enum DataCarrierManufacturerCode
	{
		/// <summary>
		/// Value undefined.
		/// </summary>
	    Undefined = -1,

		/// <summary>
		/// None manufacturer.
		/// </summary>
		None = 0,

		/// <summary>
		/// NagraID (aka Kudelski)
		/// </summary>
		NagraID = 1,

		/// <summary>
		/// Exceet.
		/// </summary>
		Exceet = 2,

		/// <summary>
		/// Fleischhauer.
		/// </summary>
		Fleischhauer = 3,

		/// <summary>
		/// Never delivered, 0x04 is now reused for LAKS.
		/// </summary>
		[Obsolete("Never delivered, 0x04 is now reused for LAKS.")]
		Swatch = 0x04,

		/// <summary>
		/// Laks
		/// </summary>
		Laks = 0x04,

		/// <summary>
		/// TORVOZOPrelamSales
		/// </summary>
		TORVOZOPrelamSales = 0x05,

		/// <summary>
		/// Eduard Moser
		/// </summary>
		EM = 0x06,

		/// <summary>
		/// Thales.
		/// </summary>
		Thales = 0x07,

        /// <summary>
        /// Paragon
        /// </summary>
        Paragon = 24,

        /// <summary>
        /// Isra
        /// </summary>
        Isra = 25,

        /// <summary>
        /// Picdi S.R.L.
        /// </summary>
	     Picdi = 26,

        /// <summary>
        /// Modulistica
        /// </summary>
	    Modulistica = 27
	}
}
