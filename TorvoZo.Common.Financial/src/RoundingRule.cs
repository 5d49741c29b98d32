namespace TorvoZo.Common.Financial
{
	/// <summary>
	/// How an amount is rounded to a rounding unit (precision). The parts name the same rules in
	/// three generations of names (service names in capitals, contract names, and the short
	/// names of the rounding code), so each rule carries all of its names as equal values.
	/// </summary>
	public enum RoundingRule
	{
		/// <summary>
		/// No rounding.
		/// </summary>
		None = 0,
		NONE = None,
		ROUND_NONE = None,

		/// <summary>
		/// Rounds down to the lower multiple of the precision.
		/// </summary>
		LowerPrecision = 1,
		ROUND_LOWER_PRECISION = LowerPrecision,
		Floor = LowerPrecision,
		Down = LowerPrecision,

		/// <summary>
		/// Rounds up to the higher multiple of the precision.
		/// </summary>
		HigherPrecision = 2,
		ROUND_HIGHER_PRECISION = HigherPrecision,
		Ceiling = HigherPrecision,
		Up = HigherPrecision,

		/// <summary>
		/// Rounds to the nearest multiple of the precision, a midpoint away from zero.
		/// </summary>
		NearestPrecisionUp = 3,
		ROUND_NEAREST_PRECISION_UP = NearestPrecisionUp,
		Round1 = NearestPrecisionUp,

		/// <summary>
		/// Rounds to the nearest multiple of the precision, the second midpoint rule.
		/// </summary>
		NearestPrecisionDown = 4,
		ROUND_NEAREST_PRECISION_DOWN = NearestPrecisionDown,
		Round2 = NearestPrecisionDown
	}
}
