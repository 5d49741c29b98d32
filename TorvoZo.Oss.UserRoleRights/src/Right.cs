/*
 * Holds a right as a name, key and active flag fixed at construction, with only the identifier
 * settable afterwards; the type is marked serializable.
 */
using System;

namespace TorvoZo.Oss.UserRoleRights;

[Serializable]
public class Right
{
    private Guid _id;
    private string _name;
    private string _key;
    private bool _active ;

    public Guid Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public string Name
    {
        get { return _name; }
    }
    public string Key
    {
        get { return _key; }
    }

    public bool Active
    {
        get { return _active; }
    }

    public Right(string name, string key, bool active )
    {
        // Empty strings are rejected too, yet are still reported as ArgumentNullException.
        if (string.IsNullOrEmpty(name))
            throw new ArgumentNullException(nameof(name));
        
        if (string.IsNullOrEmpty(key))
            throw new ArgumentNullException(nameof(key));

        _name = name;
        _key = key;
        _active = active;
    }

    private Right() { }
}
