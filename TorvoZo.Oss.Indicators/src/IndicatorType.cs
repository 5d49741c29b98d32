using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// An indicator type. With indicator types predefined values can be assigned to this indicator type.
	/// </summary>
	[Serializable]
	public abstract class IndicatorType
	{
		/// <summary>
		/// Id of indicator type
		/// </summary>
		public Guid Id { get; private set; }
		/// <summary>
		/// Name of indicator type
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// Short translatable description text of indicator type
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Map type of indicator type <code>IndicatorMapType</code>
		/// </summary>
		public IndicatorMapType? MapType { get; set; }
		/// <summary>
		/// Information if this indicator type is used for reporing
		/// </summary>
		public bool UsedForReporting { get; set; }
		/// <summary>
		/// Information if indicator type is active
		/// </summary>
		public bool Active { get; set; }
		/// <summary>
		/// Denotes the position with which to display values associated with this IndicatorType in lists.
		/// </summary>
		public short? SortOrder { get; set; }
		/// <summary>
		/// LastUpdatedTimestamp of indicator
		/// </summary>
		public DateTime? LastUpdatedTimestamp { get; set; }

		/// <summary>
		/// Protected, so only the concrete subtypes below can be built; each one passes its own
		/// restrictions in addition to these shared fields.
		/// </summary>
		protected IndicatorType(Guid id, string name, bool usedForReporting, bool active)
        {
	        // A null name is rejected but an empty one is allowed; Description, MapType and
	        // SortOrder are left null.
	        if (name == null)
		        throw new ArgumentNullException(nameof(name));

	        // Id and Name cannot change after construction, while UsedForReporting and Active can
	        // still be changed later through their setters.
	        Id = id;
	        Name = name;
	        UsedForReporting = usedForReporting;
	        Active = active;
        }
	}
}
