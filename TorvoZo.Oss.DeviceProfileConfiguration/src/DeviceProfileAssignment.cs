using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class DeviceProfileAssignment
  {
    /// <summary>
    /// Both values are fixed at construction, so an assignment cannot be changed once created.
    /// </summary>
    public DeviceProfileAssignment( DeviceProfileAssignmentLevel assignmentLevel, Guid assigneeId )
    {
      _assignmentLevel = assignmentLevel;
      _assigneeId = assigneeId;
    }

    /// <summary>
    /// Gets the hierarchy level of the profile assignment.
    /// </summary>
    public DeviceProfileAssignmentLevel AssignmentLevel 
    {
      get { return _assignmentLevel; }
    }

    /// <summary>
    /// Gets the identifier of the profile assignee for this level.
    /// </summary>
    public Guid AssigneeId
    {
      get { return _assigneeId; }
    }

    #region private_section

    private DeviceProfileAssignmentLevel _assignmentLevel;
    private Guid _assigneeId;

    #endregion
  }
}
