namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines all 'allowed' content of the second byte of an UID created 
	/// according to the ISO7416 norm.
	/// </summary>
	public enum Iso7816ManufacturerEnum
	{
		/// <summary>
		/// Motorola.
		/// </summary>
		Motorola = 0x01,

		/// <summary>
		/// STMicroelectronics.
		/// </summary>
		STMicroelectronics = 0x02,

		/// <summary>
		/// Hitachi.
		/// </summary>
		Hitachi = STMicroelectronics,

		/// <summary>
		/// NXP, formerly Philips semiconductor.
		/// </summary>
		NXP = 0x04,

        /// <summary>
        /// Infineon.
        /// </summary>
        Infineon = 0x05,

        /// <summary>
        /// Cylink.
        /// </summary>
		Cylink = 0x06,

		/// <summary>
		/// Texas instruments.
		/// </summary>
		TexasInstruments = 0x07,

		/// <summary>
		/// Fujitsu.
		/// </summary>
		Fujitsu = 0x08,

		/// <summary>
		/// Matsushita.
		/// </summary>
		Matsushita = 0x09,

		/// <summary>
		/// NEC.
		/// </summary>
		NEC = 0x0A,

		/// <summary>
		/// Oki.
		/// </summary>
		Oki = 0x0B,

		/// <summary>
		/// Toshiba.
		/// </summary>
		Toshiba = 0x0C,

		/// <summary>
		/// Mitsubishi.
		/// </summary>
		Mitsubishi = 0x0D,
		
		/// <summary>
		/// Samsung.
		/// </summary>
		Samsung = 0x0E,
		
		/// <summary>
		/// Hynix.
		/// </summary>
		Hynix = 0x0F,
		
		/// <summary>
		/// LG.
		/// </summary>
		LG = 0x10,
		
		/// <summary>
		/// Emosyn-EM.
		/// </summary>
		EmosynEM = 0x11,
		
		/// <summary>
		/// INSIDE Technology.
		/// </summary>
		Inside = 0x12,
		
		/// <summary>
		/// ORGA Kartensysteme GmbH.
		/// </summary>
		Orga = 0x13,

		/// <summary>
		/// SHARP.
		/// </summary>
		Sharp = 0x14,

		/// <summary>
		/// Atmel.
		/// </summary>
		Atmel = 0x15,

		/// <summary>
		/// EM Microelectronic-Marin SA.
		/// </summary>
		EM = 0x16,

		/// <summary>
		/// SMARTCARD ASIC TEAM PTE LTD.
		/// </summary>
		KSW = 0x17,

		/// <summary>
		/// ZMD AG.
		/// </summary>
		ZMD = 0x18,
		
		/// <summary>
		/// XICOR.
		/// </summary>
		Xicor = 0x19,
		
		/// <summary>
		/// Sony Corporation.
		/// </summary>
		Sony = 0x1A,
		
		/// <summary>
		/// Malaysia Microelectronic Solutions Sdn Bhd.
		/// </summary>
		MalaysiaMicroelectronic = 0x1B,

		/// <summary>
		/// Emosyn.
		/// </summary>
		Emosyn = 0x1C,

		/// <summary>
		/// Shanghai Fudan Microelectronics Co Ltd.
		/// </summary>
		ShanghaiFudan = 0x1D,
		
		/// <summary>
		/// Magellan Technology Pty Ltd.
		/// </summary>
		Magellan = 0x1E,
		
		/// <summary>
		/// Melexis.
		/// </summary>
		Melexis = 0x1F,
		
		/// <summary>
		/// Renesas Technology Corp.
		/// </summary>
		Renesas = 0x20,
		
		/// <summary>
		/// TagSys, inventasy-device.com GmbH.
		/// </summary>
		Tagsys = 0x21,
		
		/// <summary>
		/// TransCore.
		/// </summary>
		Transcore = 0x22,

		/// <summary>
		/// Shanghai Belling.
		/// </summary>
		ShanghaiBelling = 0x23,
		
		/// <summary>
		/// Masktech Germany GmbH.
		/// </summary>
		Masktech = 0x24,
		
		/// <summary>
		/// Innovision Research & Technology plc.
		/// </summary>
		Innovision = 0x25,
		
		/// <summary>
		/// Hitachi ULSI Systems Co., Ltd.
		/// </summary>
		HitachiULSI = 0x26,
		
		/// <summary>
		/// Cypak AB.
		/// </summary>
		Cypak = 0x27,
		
		/// <summary>
		/// Ricoh.
		/// </summary>
		Ricoh = 0x28,
		
		/// <summary>
		/// ASK.
		/// </summary>
		ASK = 0x29,
		
		/// <summary>
		/// Unicore Microsystems, LLC.
		/// </summary>
		Unicore = 0x2A,
		
		/// <summary>
		/// Dallas Semiconductor/Maxim.
		/// </summary>
		DallasMaxim = 0x2B,
		
		/// <summary>
		/// Impinj, Inc.
		/// </summary>
		Impinj = 0x2C,
		
		/// <summary>
		/// RightPlug Alliance.
		/// </summary>
		RightPlug = 0x2D,
		
		/// <summary>
		/// Broadcom Corporation.
		/// </summary>
		Broadcom = 0x2E,
		
		/// <summary>
		/// MStar Semiconductor, Inc.
		/// </summary>
		MStar = 0x2F,
		
		/// <summary>
		/// BeeDar Technology Inc.
		/// </summary>
		BeeDar = 0x30,
		
		/// <summary>
		/// RFIDsec.
		/// </summary>
		RFIDsec = 0x31,
		
		/// <summary>
		/// Schweizer Electronic AG.
		/// </summary>
		Schweizer = 0x32,
		
		/// <summary>
		/// AMIC Technology Corp.
		/// </summary>
		AMIC = 0x33,
		
		/// <summary>
		/// MIKRON.
		/// </summary>
		Mikron = 0x34,
		
		/// <summary>
		/// Fraunhofer Institut für Photonische Mikrosysteme.
		/// </summary>
		Fraunhofer = 0x35,
		
		/// <summary>
		/// IDS Microchip AG.
		/// </summary>
		IDS = 0x36,
		
		/// <summary>
		/// Kovio.
		/// </summary>
		Kovio = 0x37,
		
		/// <summary>
		/// HMT Microelectronic Ltd.
		/// </summary>
		HMT = 0x38,
		
		/// <summary>
		/// Silicon Craft Technology.
		/// </summary>
		SiliconCraft = 0x39,
		
		/// <summary>
		/// Advanced Film Device.
		/// </summary>
		AdvancedFilm = 0x3A,
		
		/// <summary>
		/// Nitecrest Ltd.
		/// </summary>
		Nitecrest = 0x3B,
		
		/// <summary>
		/// Verayo, Inc.
		/// </summary>
		Verayo = 0x3C,
		
		/// <summary>
		/// HID Global.
		/// </summary>
		HID = 0x3D,
		
		/// <summary>
		/// Productivity Engineering Gmbh.
		/// </summary>
		Productivity = 0x3E,
		
		/// <summary>
		/// austriamicrosystems AG.
		/// </summary>
		Austriamicrosystems = 0x3F,
		
		/// <summary>
		/// Gemalto SA.
		/// </summary>
		Gemalto = 0x40
	}
}
