/*
 * Units for a returned data carrier's remaining value; Undefined is the default.
 */
namespace TorvoZo.Oss.Orders
{
    public enum DataCarrierReturnRemainingValueUnit
    {
        Undefined,
        Points,
        Days,
        Hours,
        Minutes,
        Rides,
        Money
    }
}
