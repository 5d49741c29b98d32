using System;
using System.Collections.Generic;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// An indicator trigger is an identified attribute for a particular business entity. For example an order may indicate using of user device or signalizes the use of billing address.
	/// </summary>
	[Serializable]
	public class IndicatorTrigger
	{
		/// <summary>
		/// Id which uniquely identifies indicator
		/// </summary>
		public Guid Id { get; private set; }
		/// <summary>
		/// Name of indicator trigger
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// IndicatorTypeId of indicator
		/// </summary>
		public Guid IndicatorTypeId { get; private set; }
		/// <summary>
		/// Assignment of indicator
		/// </summary>
		public IndicatorAssignmentType AssignmentType { get; private set; }
		/// <summary>
		/// ValidFromTimestamp of indicator trigger, starting from when trigger is considered in generation of indicators
		/// </summary>
		public DateTime? ValidFromTimestamp { get; set; }
		/// <summary>
		/// ValidToFromTimestamp of indicator trigger, until when trigger is considered in generation of indicators
		/// </summary>
		public DateTime? ValidToTimestamp { get; set; }
		/// <summary>
		/// Default value of indicator, if <code>Indicator</code> needs to have a predefined value and one is not given explicitly
		/// </summary>
		public string DefaultValue { get; set; }
		/// <summary>
		/// Information if indicator is mandatory, false by default. A mandatory indicator needs to be set when generating an indicator, if there is not event to trigger it, will result in an exception
		/// </summary>
		public bool Mandatory { get; private set; }
		/// <summary>
		/// Provides a context items collection.<br />
		/// Context item collection is used in creation of indicator triggers to define details of the technical context where an indicator appeared.<br />
		/// </summary>
		public IList<IndicatorContextItem> ContextItems => _contextItems;

		/// <summary>
		/// Starts empty and cannot be replaced, so callers fill ContextItems through Add and it is
		/// never null.
		/// </summary>
		private List<IndicatorContextItem> _contextItems = new List<IndicatorContextItem>();

		/// <summary>
		/// Constructor which initializes an object of class IndicatorTrigger
		/// </summary>
		/// <param name="id">
		/// Id of the indicator trigger which must be unique for versioning
		/// </param>
		/// <param name="name">
		/// Name of the indicator trigger
		/// </param>
		/// <param name="indicatorTypeId">
		/// IndicatorTypeId of the trigger which defines of which type the corresponding instance of indicator should be
		/// </param>
		/// <param name="assignmentType">
		/// AssigmentType of the indicator trigger, defines the assigment the corresponding instance of indicator
		/// </param>
		/// <param name="mandatory">
		/// If mandatory is true, the corresponding instance of indicator needs to be set when inserting an entity, or an exception will be thrown
		/// </param>
		public IndicatorTrigger(Guid id, string name, Guid indicatorTypeId, IndicatorAssignmentType assignmentType, bool mandatory)
		{
			// None of these arguments is validated; a null name and Guid.Empty ids are accepted.
			Id = id;
			Name = name;
			IndicatorTypeId = indicatorTypeId;
			AssignmentType = assignmentType;
			// Mandatory is fixed at construction, while the validity window and DefaultValue stay
			// settable afterwards.
			Mandatory = mandatory;
		}
	}
}
