namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the chip types of the ISO15693 specification.
	/// </summary>
	public enum Iso15693ChipType
	{
		/// <summary>
		/// Value undefined.
		/// </summary>
		Undefined = -1,

		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4034
		/// Product Name: EM4034-mF_wide_D047_5682(nastrato)
		/// Vendor:       torvozo
		/// </summary>
		EM4034 = 0,
		
		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4035
		/// </summary>
		EM4035 = 1,
		
		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4036
		/// </summary>
		EM4036 = 2,
		
		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4033
		/// </summary>
		EM4033 = 3,
		
		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4133
		/// </summary>
		EM4133 = 4,
		
		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4233V2
		/// </summary>
		EM4233V2 = 5,
		
		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4233SDV2
		/// </summary>
		EM4233SDV2 = 6,
		
		/// <summary>
		/// Manufacturer: EM Microsystems (aka Eduard Moser).
		/// Chip:         EM4233SLIC
		/// </summary>
		EM4233SLIC = 7,
		
		/// <summary>
		/// Manufacturer: ST-Microelectronics.
		/// Chip:         mydSRF55V01P
		/// </summary>
		mydSRF55V01P = 8,
		
		/// <summary>
		/// Manufacturer: ST-Microelectronics.
		/// Chip:         mydSRF55V01PPilot
		/// </summary>
		mydSRF55V01PPilot = 9,
		
		/// <summary>
		/// Manufacturer: ST-Microelectronics.
		/// Chip:         mydSRF55V02P
		/// </summary>
		mydSRF55V02P = 10,
		
		/// <summary>
		/// Manufacturer: ST-Microelectronics.
		/// Chip:         mydSRF55V02S
		/// </summary>
		mydSRF55V02S = 11,
		
		/// <summary>
		/// Manufacturer: ST-Microelectronics.
		/// Chip:         mydSRF55V10P
		/// </summary>
		mydSRF55V10P = 12,
		
		/// <summary>
		/// Manufacturer: ST-Microelectronics.
		/// Chip:         mydSRF55V10S
		/// </summary>
		mydSRF55V10S = 13,
		
		/// <summary>
		/// Manufacturer: Phillips.
		/// Chip:         ICodeSLI <128 bit EEPROM>
		/// Also Manufactured by:   Sony, ST-Microelectronic
		/// </summary>
		ICodeSLI = 14,
		
		/// <summary>
		/// Manufacturer: Phillips.
		/// Chip:         ICodeSLIS <128 bit EEPROM>
		/// Also Manufactured by:   Sony, ST-Microelectronic
		/// </summary>
		ICodeSLI_S = 15,

		/// <summary>
		/// Manufacturer: Phillips.
		/// Chip:         ICodeSLIL <512 bit EEPROM>
		/// Also Manufactured by:   Sony, ST-Microelectronic
		/// </summary>
		ICodeSLI_L = 16,
		
		/// <summary>
		/// Manufacturer: Phillips.
		/// Chip:         ICodeSLIX <128 Bit EEPROM, memory reworked, adressable EAS-Area>
		/// </summary>
		ICodeSLIX = 17,

		/// <summary>
		/// Manufacturer: Phillips.
		/// Chip:         ICodeSLIXS <128 Bit EEPROM, memory reworked, adressable EAS-Area>
		/// </summary>
		ICodeSLIX_S = 18,

		/// <summary>
		/// Manufacturer: Phillips.
		/// Chip:         ICodeSLIXL <512 Bit EEPROM,memory reworked, adressable EAS-Area>
		/// </summary>
		ICodeSLIX_L = 19,

		/// <summary>
		/// Manufacturer: Tagsys.
		/// Chip:         TagITRFIDType-I Plus Inlay.
		/// </summary>
		TagITRFIDTypeIPlusInlay = 20,

		/// <summary>
		/// Manufacturer: Tagsys.
		/// Chip:         TagITRFIDType-I Plus Chip.
		/// </summary>
		TagITRFIDTypeIPlusChip = 21,

		/// <summary>
		/// Manufacturer: Tagsys.
		/// Chip:         TagITRFIDType-I Standard.
		/// </summary>
		TagITRFIDTypeIStandard = 22,

		/// <summary>
		/// Manufacturer: Tagsys.
		/// Chip:         TagITRFIDType-I Pro.
		/// </summary>
		TagITRFIDTypeIPro = 23,

		/// <summary>
		/// Manufacturer: Texas Instruments.
		/// Chip:         LRI64
		/// </summary>
		LRI64 = 24,

		/// <summary>
		/// Manufacturer: Texas Instruments.
		/// Chip:         LRI2K
		/// </summary>
		LRI2K = 25,

		/// <summary>
		/// Manufacturer: Texas Instruments.
		/// Chip:         LRIS2K
		/// </summary>
		LRIS2K = 26,

		/// <summary>
		/// Manufacturer: Texas Instruments.
		/// Chip:         EM4237
		/// </summary>
		EM4237 = 27,

		/// <summary>
		/// Chip:         EM4333
		/// </summary>
		EM4333 = 28,

		/// <summary>
		/// Manufacturer: STMicroelectronics
		/// Chip:         A9210B
		/// </summary>
		A9210B = 29,

		/// <summary>
		/// Manufacturer: STMicroelectronics
		/// Chip:         A9212A
		/// </summary>
		A9212A = 30,

		/// <summary>
		/// Manufacturer: Philips Semiconductor France S.A.
		/// Chip:         IC-Code SLIX 2
		/// </summary>
		ICodeSLIX2 = 31,

		/// <summary>
		/// Manufacturer: Fujitsu Microelectronics Europe GmbH
		/// Chip:         Mb89R118
		/// </summary>
		MB89R118 = 32,

		/// <summary>
		/// Manufacturer: Fujitsu Limited
		/// Chip:         Mb89R119B
		/// </summary>
		MB89R119B = 33,

		/// <summary>
		/// Manufacturer: Fujitsu Limited
		/// Chip:         Mb89R112
		/// </summary>
		MB89R112 = 34,

		/// <summary>
		/// Manufacturer: Eduard Moser
		/// Chip:         EM4237SLIC
		/// </summary>
		EM4237SLIC = 35,

		/// <summary>
		/// Manufacturer: TEXAS INSTRUMENTS
		/// Chip:         LRI1K
		/// </summary>
		LRI1K = 36,

		/// <summary>
		/// Manufacturer: TEXAS INSTRUMENTS
		/// Chip:         LRIS64K
		/// </summary>
		LRIS64K = 37,

		/// <summary>
		/// Manufacturer: STMicroelectronics
		/// Chip:         M24LR64_R 64k bits of EEPROM in Multi Block Read Mode and 64 bits in Single Block Write Mode (write once) with 2-byte-block addressing
		/// </summary>
		M24LR64_R = 38,

		/// <summary>
		/// Manufacturer: STMicroelectronics
		/// Chip:         M24LR04E_R/M24LR64E_R | 4k bits of EEPROM in Multi Block Read Mode and 64 bits in Single Block Write Mode (write once, then read-only) with 4-byte-block addressing
		/// </summary>
		M24LR04E_R_M24LR64E_R = 39,

		/// <summary>
		/// Manufacturer: STMicroelectronics
		/// Chip:         M24LR16E_R | 16k bits of EEPROM in Multi Block Read Mode and 64 bits in Single Block Write Mode (write once, then read-only) with 4-byte-block addressing
		/// </summary>
		M24LR16E_R = 40,

		/// <summary>
		/// Manufacturer: SmartTrac B.V.
		/// Chip:         iCode DNA
		/// </summary>
		ICodeDNA = 41,

		/// <summary>
		/// Manufacturer: NXP
		/// Chip:         ICode SLI with security level 2
		/// </summary>
		ICodeSLI_SL2 = 42,

		/// <summary>
		/// Manufacturer: NXP
		/// Chip:         ICode SLI with security level 2, SDD variant
		/// </summary>
		ICodeSLI_SL2_SDD = 43
	}
}
