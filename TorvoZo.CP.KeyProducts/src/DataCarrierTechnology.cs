namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the technology of a data carrier.
	/// </summary>
	public enum DataCarrierTechnology
	{
		/// <summary>
		/// Value undefined.
		/// </summary>
		Undefined = -1,
		
		/// <summary>
		/// 125 kHz.
		/// </summary>
		TorvoZo125kHz = 0,

		/// <summary>
		/// 13.56 kHz.
		/// </summary>
		Iso15693 = 2,

		/// <summary>
		/// TorvoZo GEM, with ISO15693 for compatibility with THOMAS.
		/// </summary>
		Iso15693andTorvoZoGEM = 1,

		/// <summary>
		/// 13.56 kHz.
		/// </summary>
		TorvoZoGEM = 3,

		/// <summary>
		/// 13.56 kHz.
		/// </summary>
		Iso14443A = 4,

		/// <summary>
		/// 13.56 kHz.
		/// </summary>
		Iso14443B = 5,

		/// <summary>
		/// 13.56 kHz.
		/// </summary>
		Legic = 6,

		/// <summary>
		/// Near Field Communication.
		/// </summary>
		NFC = 7,

        /// <summary>
        /// 13.56 kHz.
        /// </summary>
        Iso14443AandIso15693 = 8,

		/// <summary>
		/// The numbers are stored in XML and compared as ints, so existing values must not be
		/// renumbered. The next free value is 10.
		/// </summary>
		UHF = 9
	}
}
