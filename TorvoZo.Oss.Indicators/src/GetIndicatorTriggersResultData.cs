using System;
using System.Collections.Generic;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// Provides information about found IndicatorTriggers. 
	/// <br />Additionally information about existence of any other IndicatorTriggers are provided.
	/// </summary>
	[Serializable]
	public class GetIndicatorTriggersResultData
	{
		/// <summary>
		/// IndicatorTriggers which are found for query of method <code>IndicatorTriggersFacade.GetIndicatorTriggers(UserContextItem userContext, IndicatorTriggerSearchCriteria criteria, int offset, int count)</code>
		/// </summary>
		public IList<IndicatorTrigger> IndicatorTriggers => _indicatorTriggers;
		/// <summary>
		/// Indicates whether any more IndicatorTriggers exist which could be found for same query of method <code>IndicatorTriggersFacade.GetIndicatorTriggers(UserContextItem userContext, IndicatorTriggerSearchCriteria criteria, int offset, int count)</code> using different offset value.
		/// </summary>
		public bool HasMore { get; private set; }

		/// <summary>
		/// Defaults to an empty list so IndicatorTriggers never returns null, also when null is
		/// passed in.
		/// </summary>
		private List<IndicatorTrigger> _indicatorTriggers = new List<IndicatorTrigger>();

		/// <summary>
		/// Initializes data with results automatically generated with method <code>IndicatorTriggersFacade.GetIndicatorTriggers()</code>
		/// </summary>
		public GetIndicatorTriggersResultData(List<IndicatorTrigger> indicatorTriggers, bool hasMore)
		{
			// Only a non-null argument replaces the default; the caller's list is kept by
			// reference, not copied, so adding to it afterwards changes this result.
			if (indicatorTriggers != null)
				_indicatorTriggers = indicatorTriggers;
			// Set independently of the list contents; the caller decides whether further pages
			// exist.
			HasMore = hasMore;
		}
	}
}
