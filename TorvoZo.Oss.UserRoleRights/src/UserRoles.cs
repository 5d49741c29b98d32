/*
 * Links a user identifier to a list of roles and an active flag, the flag being fixed at
 * construction.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.UserRoleRights;

public class UserRoles
{
    private Guid _userId;
    private List<Role> _roles = new List<Role>();
    private bool _active;
    
    public Guid UserId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    public List<Role> Roles
    {
        get { return _roles; }
    }

    public bool Active
    {
        get { return _active; }
    }

    public UserRoles(Guid userId,  List<Role> roles, bool active)
    {
        _userId = userId;

        // Null leaves the empty default list; otherwise the given list is kept, not copied.
        if (roles != null)
            _roles = roles;

        _active = active;
    }

    private UserRoles() { }
}
