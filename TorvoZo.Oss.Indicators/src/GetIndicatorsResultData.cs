using System;
using System.Collections.Generic;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// Provides information about found Indicators. 
	/// <br />Additionally information about existence of any other Indicators are provided.
	/// </summary>
	[Serializable]
	public class GetIndicatorsResultData
	{
		/// <summary>
		/// Indicators which are found for query of method <code>IndicatorsFacade.GetIndicators(UserContextItem userContext, IndicatorSearchCriteria criteria, int offset, int count)</code>
		/// </summary>
		public IList<Indicator> Indicators => _indicators;
		/// <summary>
		/// Indicates whether any more Indicators exist which could be found for same query of method <code>IndicatorsFacade.GetIndicators(UserContextItem userContext, IndicatorSearchCriteria criteria, int offset, int count)</code> using different offset value.
		/// </summary>
		public bool HasMore { get; private set; }

		/// <summary>
		/// Starts as an empty list so Indicators is never null, even when the constructor receives
		/// null.
		/// </summary>
		private List<Indicator> _indicators = new List<Indicator>();

		/// <summary>
		/// Initializes data with results automatically generated with method <code>IndicatorsFacade.GetIndicators()</code>
		/// </summary>
		public GetIndicatorsResultData(List<Indicator> indicators, bool hasMore)
		{
			// A null argument keeps the empty default list; a non-null list is stored as the same
			// instance, so later changes by the caller show through Indicators.
			if (indicators != null)
				_indicators = indicators;
			// HasMore is taken as given; nothing here checks it against the list, so an empty list
			// with HasMore true is possible.
			HasMore = hasMore;
		}
	}
}
