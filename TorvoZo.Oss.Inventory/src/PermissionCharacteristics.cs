/*
 * Three permission kinds; Standard is zero and so is the default.
 */
namespace TorvoZo.Oss.Inventory
{
    public enum PermissionCharacteristics
    {
        Standard,
        ValueRelated,
        Global,
    }
}
