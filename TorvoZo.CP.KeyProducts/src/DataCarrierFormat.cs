namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the format of data carrier contents.
	/// </summary>
	public enum DataCarrierFormat
	{
		/// <summary>
		/// No format. Value undefined.
		/// </summary>
		Undefined = -1,
		
		/// <summary>
		/// No format, uid only.
		/// </summary>
		Unformatted,

		/// <summary>
		/// Technology proprietary format.
		/// </summary>
		Proprietary,

		/// <summary>
		/// TorvoZo FlexSpace format.
		/// </summary>
		FlexSpace,

		/// <summary>
		/// TorvoZo third part format (UHF cards aleady initialized by TorvoZo facility).
		/// </summary>
		ProprietaryTorvozo
	}
}
