using System;
using System.Collections.Generic;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// To find indicators by multiple indicator properties create object of <code>IndicatorSearchCriteria</code> where properties are populated to be used for finding indicators.
	/// <br />If multiple properties populated indicators will be found that match at least one of the properties.
	/// </summary>
	[Serializable]
	public class IndicatorSearchCriteria
	{
		/// <summary>
		/// Ids of Indicators which should be found
		/// </summary>
		public IList<Guid> Ids => _ids;

		/// <summary>
		/// IndicatorTypeIds of Indicators which should be found. All Indicators with same indicator type will be returned.
		/// </summary>
		public IList<Guid> IndicatorTypeIds => _indicatorTypeIds;

		/// <summary>
		/// IndicatorAssignments of indicators which should be found.
		/// </summary>
		public IList<IndicatorAssignment> IndicatorAssignments => _indicatorAssignments;

		/// <summary>
		/// Assignment type of indicators which should be found
		/// </summary>
		public IndicatorAssignmentType? AssignmentType { get; set; }

		/// <summary>
		/// Value of indicators which should be found
		/// </summary>
		public string Value { get; set; }

		/// <summary>
		/// These lists start empty and are exposed read-only as properties, so callers add ids to
		/// them instead of replacing them, and they are never null.
		/// </summary>
		private IList<Guid> _ids = new List<Guid>();
		private IList<Guid> _indicatorTypeIds = new List<Guid>();
		/// <summary>
		/// Assignments are objects and are not compared for duplicates here; the same assignment
		/// can be added twice.
		/// </summary>
		private IList<IndicatorAssignment> _indicatorAssignments = new List<IndicatorAssignment>();

		/// <summary>
		/// ShiftId of indicators which should be found
		/// </summary>
		public Guid? ShiftId { get; set; }
		/// <summary>
		/// OwnerShortName of indicators which should be found.
		/// Can only be defined in case UserContextItem.OwnerId == null
		/// </summary>
		public string OwnerShortName { get; set; }
	}
}
