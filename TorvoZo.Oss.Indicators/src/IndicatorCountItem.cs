using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// Is used to increment counters of indicators. When method GetIndicators of IndicatorsFacade finds indicators, which properties match with <code>IndicatorSearchCriteria</code>,
	///  counters of indicators are incrimented by one. To decrement current value of counter define <code>IndicatorCountItem</code> with a negative parameter
	/// </summary>
	[Serializable]
	public class IndicatorCountItem
	{
		/// <summary>
		/// Defines the assigment of indicators, of which the counter need to be updated
		/// </summary>
		public IndicatorAssignment Assignment { get; private set; }
		/// <summary>
		/// Increment for counter. Will be added to the current counter value.
		/// </summary>
		public int Offset { get; private set; }

		/// <summary>
		/// Neither argument is validated: a null assignment is accepted, and a negative offset
		/// lowers the counter while zero leaves it unchanged.
		/// </summary>
		public IndicatorCountItem(IndicatorAssignment assignment, int offset)
		{
			Assignment = assignment;
			Offset = offset;
		}
	}
}
