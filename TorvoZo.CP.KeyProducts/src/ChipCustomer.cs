namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines the customer for which a chip has been manufactured.
	/// </summary>
	public enum ChipCustomer
	{
		/// <summary>
		/// Value undefined.
		/// </summary>
		Undefined = -1,
		
		/// <summary>
		/// No customer information available.
		/// </summary>
		NotAvailable = 0,
		
		/// <summary>
		/// Chips produced for standard stock (in general Torvozo).
		/// </summary>
		Standard = 1,

		/// <summary>
		/// Chips produced for TORVOZO go.cam.
		/// </summary>
		TorvoZo = 2,

		/// <summary>
		/// Chips produced for other customers.
		/// </summary>
		Unknown = 3
	}
}
