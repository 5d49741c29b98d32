using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// An indicator is an identified attribute for a particular business entity. For example an order may indicate using of user device or signalizes the use of billing address.
	/// </summary>
	[Serializable]
	public class Indicator
	{
		/// <summary>
		/// Id which uniquely identifies indicator
		/// </summary>
		public Guid? Id { get; set; }
		/// <summary>
		/// IndicatorTypeId of indicator
		/// </summary>
		public Guid IndicatorTypeId { get; private set; }
		/// <summary>
		/// Assignment of indicator
		/// </summary>
		public IndicatorAssignment Assignment { get; private set; }
		/// <summary>
		/// Value of indicator
		/// </summary>
		public string Value { get; set; }
		/// <summary>
		/// Number of identical indicators. Should be used only within accumulated indicators (e.g. free products given for the whole order).
		/// </summary>
		public int Count { get; private set; }
		/// <summary>
		/// ShiftId of indicator
		/// </summary>
		public Guid? ShiftId { get; set; }
		/// <summary>
		/// LastUpdatedTimestamp of indicator
		/// </summary>
		public DateTime? LastUpdatedTimestamp {get; set;}

		/// <summary>
		/// Initializes object with mandatory parameters.
		/// </summary>
		/// <param name="indicatorTypeId">
		/// Must be existing indicator type id.
		/// </param>
		/// <param name="assignment">
		/// Indicator assignment which depends of type of indicator. <br />
		/// For example if assigment is type of Order then assignment id must be reference of existing order.
		/// </param>
		/// <param name="value">
		/// Must be an existing value for type of indicator.<br />
		/// For example if indicator type is <code>IndicatorTypeInteger</code> then value must be a number in a defined range.
		/// If this parameter is empty, exception will be passed.
	    /// </param>
		/// <param name="count">
		/// Number of identical indicators. Should be used only within accumulated indicators (e.g. free products given for the whole order).
		/// </param>
		public Indicator(Guid indicatorTypeId, IndicatorAssignment assignment, string value, int count)
		{
			// Assignment is required because it names the entity the indicator belongs to; Id
			// stays null until set from outside.
			if (assignment == null)
				throw new ArgumentNullException(nameof(assignment));
			// Empty text is rejected as well as null, so Value is never empty after construction;
			// the setter itself does not repeat this check.
			if (String.IsNullOrEmpty(value))
				throw new ArgumentOutOfRangeException(nameof(value), "Value must be a 'non empty string'");

			// IndicatorTypeId is not checked here, so Guid.Empty is accepted at this point.
			IndicatorTypeId = indicatorTypeId;
			Assignment = assignment;
			Value = value;
			// Count is stored unchecked; zero and negative numbers are accepted, and only the
			// assignment and value are validated.
			Count = count;
		}
	}
}
