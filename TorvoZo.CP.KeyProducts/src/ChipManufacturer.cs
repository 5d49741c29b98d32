namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Definiert eine Klasse als Basisklasse für verschiedene RFID-Chip-Hersteller.
	/// </summary>
	public abstract class ChipManufacturer
	{
		/// <inheritdoc />
		protected ChipManufacturer() { }

		/// <summary>
		/// Gibt den Herstellernamen des Chips zurück.
		/// </summary>
		/// <value>Der Herstellername des Chips.</value>
		public abstract string Name { get; }
	}
}
