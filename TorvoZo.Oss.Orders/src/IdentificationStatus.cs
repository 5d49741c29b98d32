/*
 * States of an identification; Original is zero and therefore the default.
 */
namespace TorvoZo.Oss.Orders
{
    public enum IdentificationStatus
    {
        Original,
        Replaced,
        Recycled
    }
}
