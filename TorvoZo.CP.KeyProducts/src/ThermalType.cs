namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Stored as ints in the FlexSpace XML. Values 5 and 6 are unused, and existing numbers must
	/// not change.
	/// </summary>
	public enum ThermalType
	{
		/// <summary>
		/// Reserved to allow a proper initialization of the thermal 
		/// types in unit tests.
		/// </summary>
		Undefined = -1,

		/// <summary>
		/// Full size, one-time printable.
		/// </summary>
		OneTimePrintableFullSize = 0,

		/// <summary>
		/// Non full size, one-time printable.
		/// </summary>
		OneTimePrintablePartialSize = 1,

		/// <summary>
		/// Full size, thermoelectrical rewritable.
		/// </summary>
		ThermoReWriteFullSize = 2,

		/// <summary>
		/// Non full size, thermoelectrical rewritable.
		/// </summary>
		ThermoReWritePartialSize = 3,

		/// <summary>
		/// Stripe.
		/// </summary>
		ThermoReWriteStripe = 4,

		NotPrintable = 7
	}
}
