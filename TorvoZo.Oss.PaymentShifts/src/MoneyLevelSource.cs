namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// The source of money level.
	/// </summary>
    public enum MoneyLevelSource 
    {
		/// <summary>
		/// Cashier handled the money
		/// </summary>
    	Cashier,

		/// <summary>
		/// Money moved into/out of pos bills dispenser
		/// </summary>
		PointOfSale,

		/// <summary>
		/// Money moved into/out of server based bills dispenser
		/// </summary>
		Server,

		/// <summary>
		/// Admin user in IBS handled the money
		/// </summary>
		Administrator,
	}
}
