using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// An indicator type integer. Indicators of this type can be evaluated to a numerical value.
	/// </summary>
	[Serializable]
	public class IndicatorTypeInteger
		: IndicatorType
	{
		/// <summary>
		/// Minimum restriced value for indicator type <code>IndicatorTypeInteger</code>
		/// </summary>
		public int? MinValue { get; set; }
		/// <summary>
		/// Maximum restriced value for indicator type <code>IndicatorTypeInteger</code>
		/// </summary>
		public int? MaxValue { get; set; }

		/// <summary>
		/// Initializes instance with mandatory populated properties
		/// </summary>
		public IndicatorTypeInteger(Guid id, string name, bool usedForReporting, bool active)
			: base(id, name, usedForReporting, active)
		{}
	}}
