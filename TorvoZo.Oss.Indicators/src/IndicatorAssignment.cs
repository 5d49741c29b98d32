using System;


namespace TorvoZo.Oss.Indicators
{
	/// <summary>
	/// Assignment type and id together define the object this indicator is assigned to
	/// </summary>
	[Serializable]
    public class IndicatorAssignment
    {
		/// <summary>
		/// Defines which kind of object this indicator is assigned to
		/// </summary>
	    public IndicatorAssignmentType AssignmentType { get; private set; }
		/// <summary>
		/// Id of object indicator is assigned to
		/// </summary>
	    public Guid AssignmentId { get; set; }

		/// <summary>
		/// Initializes new instance of object populating required information.
		/// </summary>
		public IndicatorAssignment(IndicatorAssignmentType assignmentType, Guid assignmentId)
		{
			// AssignmentType is fixed after construction while AssignmentId stays settable, so
			// only the target id can change later.
			AssignmentType = assignmentType;
			// Guid.Empty is accepted; nothing here ties the id to an existing object.
			AssignmentId = assignmentId;
		}
    }
}
