using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// Indicator Type String. Indicators of type string can be preferd to 'have given lenght' or 'contain given substring'
	/// </summary>
	[Serializable]
	public class IndicatorTypeString
		: IndicatorType
	{
		/// <summary>
		/// If defined Indicators must be at least of length <code>MinLength</code>
		/// </summary>
		public uint? MinLength { get; set; }
		/// <summary>
		/// If defined Maximum length of indicators, must be at most of length <code>MaxLength</code>
		/// </summary>
		public uint? MaxLength { get; set; }
		/// <summary>
		/// If defined, indicator must match regex <code>Regex</code>
		/// </summary>
		public string RegEx { get; set; }

		/// <summary>
		/// Initializes string type instance with mandatory properties
		/// </summary>
		public IndicatorTypeString(Guid id, string name, bool usedForReporting, bool active)
			: base(id, name, usedForReporting, active)
		{}}
}
