namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the manufacturer category of data carrier.
	/// </summary>
	/// <remarks>So called "Nagra keys" are "homologous" to TorvoZo.</remarks>
	public enum DataCarrierManufacturerCategory
	{
		/// <summary>
		/// Value undefined.
		/// </summary>
		Undefined = -1,
		
		/// <summary>
		/// Torvozo.
		/// </summary>
		Torvozo = 0,

		/// <summary>
		/// FlexSpace.
		/// </summary>
		FlexSpace = 1,

		/// <summary>
		/// [Obsolete] Axess.
		/// </summary>
		Axess = 2,

		/// <summary>
		/// ThirdParty.
		/// </summary>
		ThirdParty = 3
	}
}
