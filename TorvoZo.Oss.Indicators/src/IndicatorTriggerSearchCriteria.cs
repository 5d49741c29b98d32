using System;
using System.Collections.Generic;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// To search indicator trigger by multiple indicator trigger properties create instance of <code>IndicatorTriggerSearchCriteria</code> setting properties
	///  to be used in criteria. If multiple properties are populated indicator triggers will be found matching at least on of the properties.
	/// </summary>
	[Serializable]
	public class IndicatorTriggerSearchCriteria
	{
		/// <summary>
		/// Ids of Indicators which should be found.
		/// </summary>
		public IList<Guid> TriggerIds => _triggerIds;
		/// <summary>
		/// OwnerShortName of indicators which should be found.
		/// Can only be defined in case UserContextItem.OwnerId == null
		/// </summary>
		public string OwnerShortName { get; set; }

		/// <summary>
		/// Empty by default so TriggerIds is never null; callers add to it instead of assigning it.
		/// </summary>
		private IList<Guid> _triggerIds = new List<Guid>();
	}
}
