/*
 * Lists the EPC Class 1 Gen 2 chip types the library can name, with Undefined as -1 for the unset
 * case.
 */
namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the chip types of the EPC Class 1 Gen 2 specification.
	/// </summary>
	public enum EpcClass1Gen2ChipType
	{
		/// <summary>
		/// Value undefined.
		/// </summary>
		Undefined = -1,

		/// <summary>
		/// Chip types carry explicit numbers from 0 to 41 with no gaps, so each name has its own
		/// integer value.
		/// </summary>
		UCODEG2iL = 0,
		UCODEG2iLplus = 1,
		UCODEG2iM = 2,
		UCODEG2iMplus = 3,
		UCODEG2XM = 4,
		UCODEG2XL = 5,
		Monza3 = 6,
		Monza4QT = 7,
		Monza4U = 8,
		Monza4E = 9,
		Monza4D = 10,
		Monza5 = 11,
		EM4124 = 12,
		EM4126 = 13,
		EM4324 = 14,
		Higgs2 = 15,
		Higgs3 = 16,
		Higgs4 = 17,
		MB97R80X = 18,
		UCODE7 = 19,
		UCODE7m = 20,
		UCODE7xm1k = 21,
		UCODE7xm2k = 22,
		UCODE7xmPlus = 23,
		UCODE8 = 24,
		UCODE8m = 25,
		UCODEI2C = 26,
		UCODEDNA = 27,
		UCODEDNATrack = 28,
		UCODEDNACity = 29,
		Monza4i = 30,
		MonzaR6 = 31,
		MonzaR6P = 32,
		MonzaR6A = 33,
		MonzaS6C = 34,
		MonzaX2KDura = 35,
		MonzaX8KDura = 36,
		em_echo_EM4423_smallEPC = 37,
		em_echo_EM4423_largeEPC = 38,
		em_echoT_EM4423_smallEPC = 39,
		em_echoT_EM4423_largeEPC = 40,
		MB97R8050 = 41
	}
}
