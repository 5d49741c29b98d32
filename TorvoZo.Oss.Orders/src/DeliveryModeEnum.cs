/*
 * Names the ways an order is delivered; Mail is the default value.
 */
namespace TorvoZo.Oss.Orders
{
    public enum DeliveryModeEnum
    {
        Mail,
        Pickup,
        NotPaid,
        Other,
        COUPON,
        INTERNET
    }
}
