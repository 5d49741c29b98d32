/*
 * Says whether a permission is new or an update; None is the default.
 */
namespace TorvoZo.Oss.Orders
{
    public enum PermissionTypes
    {
        None,
        New,
        Update,
    }
}
