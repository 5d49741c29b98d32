namespace TorvoZo.Oss.DataCarriers {
	/// <summary>
	/// The orientation of a printable surface.
	/// </summary>
	public enum PrintableSurfaceOrientation {
		/// <summary>
		/// Zero is the default of an uninitialised field, so an unset orientation reads as Unknown.
		/// </summary>
		Unknown = 0,
		Normal = 1,
		Inverted = 2
	}
}
