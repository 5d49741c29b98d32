namespace TorvoZo.Oss.DataCarriers {
	/// <summary>
	/// The application numbers of the RFID data carrier layers.
	/// </summary>
	public enum RfidLayerApplNumber {
		/// <summary>
		/// The values are sparse and explicit, so each member must keep its number; new members
		/// need an unused value.
		/// </summary>
		Parking = 0,
		Ski = 1,
		SkiOther = 2,
		SkiCompatible1 = 10,
		SkiRental = 13,
		SkiCompatible2 = 19,
		SkiCompatible3 = 21,
		OpenPass = 31,
		OnCardCompatibility = 32,
		SkiEmergencyMode = 52
	}
}
