namespace TorvoZo.CP.KeyProducts
{
	using System;

	/// <summary>
	/// Repräsentiert Informationen zum Hersteller des Datenträgers.
	/// </summary>
	public class DataCarrierManufacturer
	{
		/// <summary>
		/// Erstellt eine neue Instanz von <see cref="DataCarrierManufacturer"/> und setzt
		/// Eigenschaften zur weiteren Verwendung.
		/// </summary>
		/// <param name="code">Der Hersteller-Code.</param>
		/// <param name="name">Der Herstellername als Klartext.</param>
		public DataCarrierManufacturer(DataCarrierManufacturerCode code, string name)
		{
			Code = code;
			Name = name;
		}

		/// <summary>
		/// Gibt den Hersteller-Code des Datenträgers zurück.
		/// </summary>
		/// <value>Der Hersteller-Code des Datenträgers.</value>
		public DataCarrierManufacturerCode Code { get; private set; }

		/// <summary>
		/// Gibt den Herstellernamen des Datenträgers zurück.
		/// </summary>
		/// <value>Der Herstellername des Datenträgers.</value>
		public string Name { get; private set; }

		/// <summary>
		/// Gibt die Herstellungskategorie des Datenträgers zurück.
		/// </summary>
		/// <value>Die Herstellerkatergorie des Datenträgers.</value>
		public DataCarrierManufacturerCategory Category
		{
			get
			{
				// The category is bits 3 and 4 of the manufacturer code, e.g. code 0x16 gives
				// category 2.
				int categroyInt = ((int)Code >> 3) & 3;
				try
				{
					return (DataCarrierManufacturerCategory) categroyInt;
				}
				catch (Exception)
				{
					return DataCarrierManufacturerCategory.Undefined;
				}
			}
		}
	}
}
