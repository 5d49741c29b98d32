using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// To search indicator types by multiple indicator type properties create go,ect of <code>IndicatorTypeSearchCriteria</code> setting properties
	///  to be used for critaria. If multiple properties are populated indicator types will be found matching at least on of the properties.
	/// </summary>
	[Serializable]
	public class IndicatorTypeSearchCriteria
	{
		/// <summary>
		/// IndicatorTypeIds of the indicator types which should be found.
		/// </summary>
		public IList<Guid> TypeIds => _typeIds;

		/// <summary>
		/// OwnerShortName of indicators which should be found.
		/// Can only be defined in case UserContextItem.OwnerId == null
		/// </summary>
		public string OwnerShortName { get; set; }

		/// <summary>
		/// <code>ActiveFilter</code> of indicators which should be found.
		/// </summary>
		public ActiveFilter? ActiveFilter { get; set; }

		/// <summary>
		/// Empty by default so TypeIds is never null; a null ActiveFilter sets no filter on
		/// activity.
		/// </summary>
		private IList<Guid> _typeIds = new List<Guid>();
	}
}
