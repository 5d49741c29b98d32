namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the security type of a chip.
	/// </summary>
	public enum ChipSecurityType
	{
		/// <summary>
		/// No security.
		/// </summary>
		Unsecure = 0,

		/// <summary>
		/// Contactless smartcard operating system with mutual authentication and 3DES for encryption.
		/// </summary>
		Secure = 1
	}
}
