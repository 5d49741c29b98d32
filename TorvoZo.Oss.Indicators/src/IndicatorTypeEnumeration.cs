using System;
using System.Collections.Generic;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// An indicator type enumeration. Values of indicators with this Indicator type can be restricted similar to an enumeration in a programming language.<br />
	/// Values of indicator of type of this type must be 
	/// Example: for the indicator "RefundReason", the values wrong CompanyId, damaged plastic card are enumeration values.
	/// </summary>
	[Serializable]
	public class IndicatorTypeEnumeration
		: IndicatorType
	{
		/// <summary>
		/// Restriced values for indicator type enumeration <code>IndicatorValueEnumeration</code>
		/// </summary>
		public IList<IndicatorEnumerationValue> EnumerationValues => _enumerationValues;

		/// <summary>
		/// Replaced in the constructor by the validated list; this default is only used if that
		/// never happens.
		/// </summary>
		private IList<IndicatorEnumerationValue> _enumerationValues = new List<IndicatorEnumerationValue>();

		/// <summary>
		/// Initializes enumeration type with mandatory values
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// If enumerationValues is null
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// If count of <code>enumerationValues</code> is 0.
		/// </exception>
		public IndicatorTypeEnumeration(Guid id, string name, bool usedForReporting, bool active, List<IndicatorEnumerationValue> enumerationValues)
			: base(id, name, usedForReporting, active)
		{
			// Checked after the base constructor, so a null name already fails before the values
			// are looked at.
			if (enumerationValues == null)
				throw new ArgumentNullException(nameof(enumerationValues));
			// At least one value is needed, otherwise no indicator value could ever be valid for
			// this type.
			if (enumerationValues.Count == 0)
				throw new ArgumentOutOfRangeException(nameof(enumerationValues), "At least one item must be defined.");

			// The caller's list is kept by reference, so values added or removed later also change
			// this type, including down to zero.
			_enumerationValues = enumerationValues;
		}
	}
}
