using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public abstract class DeviceProfile
  {
    /// <summary>
    /// The name is stored without any check, and derived profiles pass it through unchanged.
    /// </summary>
    public DeviceProfile( string name )
    {
      _name = name;
    }

    /// <summary>
    /// Gets or sets the identifier in case the data object is part of a persistance layer.
    /// </summary>
    public Guid? Id 
    {
      get 
      { 
        return _id; 
      }
      set
      {
        _id = value;
      }
    }

    /// <summary>
    /// Gets or sets the type of the profile.
    /// </summary>
    public DeviceProfileType? Type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    /// <summary>
    /// Gets the name of the profile.
    /// </summary>
    public string Name
    {
      get { return _name; }
      // Protected setter, so only derived profiles can rename a profile.
      protected set { _name = value; }
    }

    /// <summary>
    /// Gets the description of the profile.
    /// </summary>
    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }

    /// <summary>
    /// Gets or sets the tenant identifier of the device-profile 
    /// (Required to allow multi-tenancy storage-service)
    /// </summary>
    public Guid? TenantId
    {
      get { return _tenantId; }
      set { _tenantId = value; }
    }

    /// <summary>
    /// Gets a list of all device-profile-assignments.
    /// </summary>
    /// <remarks>
    /// A device-profile may be assigned for multiple hierarchy levels.
    /// </remarks>
    public IList<DeviceProfileAssignment> DeviceProfileAssignments
    {
      // The list is mutable and never replaced. One profile can carry assignments for several
      // hierarchy levels.
      get { return _deviceProfileAssignments; }
    }

    /// <summary>
    /// Gets or sets the last update timestamp of the device profile
    /// </summary>
    public DateTime? LastUpdatedTimestamp
    {
      get { return _lastUpdatedTimestamp; }
      set { _lastUpdatedTimestamp = value; }
    }

    #region private_section

    private Guid? _id;
    private DeviceProfileType? _type;
    private string _name;
    private string _description;
    private Guid? _tenantId;
    /// <summary>
    /// Created here so the assignments list is never null.
    /// </summary>
    private List<DeviceProfileAssignment> _deviceProfileAssignments = new List<DeviceProfileAssignment>();
    private DateTime? _lastUpdatedTimestamp;
    #endregion
  }
}
