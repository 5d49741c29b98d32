/*
 * Lists EPC Class 1 Gen 2 chip manufacturers, numbered 1 to 37.
 */
namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the chip manufacturers of the EPC Class 1 Gen 2 specification.
	/// </summary>
	public enum EpcClass1Gen2ManufacturerEnum
	{
		/// <summary>
		/// No member has the value 0, so a default or unset value of this enum matches no name.
		/// Numbering starts at 1 and runs without gaps.
		/// </summary>
		Impinj = 1,
		TexasInstruments = 2,
		AlienTechnology = 3,
		Intelleflex = 4,
		Atmel = 5,
		NXPSemiconductors = 6,
		STMicroelectronics = 7,
		EPMicroelectronics = 8,
		Motorola = 9,
		Sentech = 10,
		EMMicroelectronics = 11,
		RenesasTechnology = 12,
		Mstar = 13,
		TycoInternational = 14,
		QuanrayElectronics = 15,
		Fujitsu = 16,
		LSIS = 17,
		CAEN = 18,
		ProductivityEngineering = 19,
		FederalElectric = 20,
		ONSemiconductor = 21,
		Ramtron = 22,
		Tego = 23,
		Ceitec = 24,
		CPA = 25,
		TransCore = 26,
		Nationz = 27,
		Invengo = 28,
		Kiloway = 29,
		LongjingMicroelectronics = 30,
		ChipusMicroelectronics = 31,
		ORIDAO = 32,
		Maintag = 33,
		YangzhouDaoyuanMicroelectronics = 34,
		GateElektronik = 35,
		RFMicron = 36,
		RSTInventLLC = 37
	}
}
