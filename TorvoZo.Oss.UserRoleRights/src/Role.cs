/*
 * Holds a role: a required, fixed name, a settable identifier and a mutable list of rights.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.UserRoleRights;

public class Role
{
    private Guid _id;
    private string _name;
    
    private List<Right> _rights = new List<Right>(); 
    
    public Guid Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public string Name
    {
        get { return _name; }
    }
    
    public IList<Right> Rights
    {
        get { return _rights; }
    }

    public Role(string name, List<Right> rights)
    {
        if (string.IsNullOrEmpty(name))
            throw new ArgumentNullException(nameof(name));

        _name = name;

        // Null keeps the empty default; otherwise the caller's list itself is stored, so its later
        // changes show through Rights.
        if (rights != null)
            _rights = rights;
    }

    private Role() { }
}
