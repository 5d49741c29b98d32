using System;
using System.Collections.Generic;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// Provides information about found IndicatorTypes. 
	/// <br />Additionally information about existence of any other IndicatorTypes are provided.
	/// </summary>
	[Serializable]
	public class GetIndicatorTypesResultData
	{
		/// <summary>
		/// IndicatorTypes which are found for query of method <code>IndicatorTypesFacade.GetIndicatorTypes(UserContextItem userContext, IndicatorTypeSearchCriteria criteria, int offset, int count)</code>
		/// </summary>
		public IList<IndicatorType> IndicatorTypes => _indicatorTypes;
		/// <summary>
		/// Indicates whether any more IndicatorTypes exist which could be found for same query of method <code>IndicatorTypesFacade.GetIndicatorTypes(UserContextItem userContext, IndicatorTypeSearchCriteria criteria, int offset, int count)</code> using different offset value.
		/// </summary>
		public bool HasMore { get; private set; }

		/// <summary>
		/// Empty by default so IndicatorTypes is never null, even when the constructor gets null.
		/// </summary>
		private List<IndicatorType> _indicatorTypes = new List<IndicatorType>();

		/// <summary>
		/// Initializes data with results automatically generated with method <code>IndicatorTypesFacade.GetIndicatorTypes()</code>
		/// </summary>
		public GetIndicatorTypesResultData(List<IndicatorType> indicatorTypes, bool hasMore)
		{
			// Null keeps the empty default; otherwise the caller's list instance is held directly
			// and shares later changes.
			if (indicatorTypes != null)
				_indicatorTypes = indicatorTypes;
			// Copied as given, with no check against the number of types returned.
			HasMore = hasMore;
		}
	}
}
