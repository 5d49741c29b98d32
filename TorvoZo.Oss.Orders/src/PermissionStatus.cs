/*
 * Lifecycle states of a permission; Issued is zero and therefore the default, while NoStatus is a
 * separate member.
 */
namespace TorvoZo.Oss.Orders
{
    public enum PermissionStatus
    {
        Issued,
        Delivered,
        Produced,
        Present,
        Consumed,
        Blocked,
        Renewed,
        Expired,
        Revoked,
        NoStatus,
        Invalidated,
        Reserved,
        WaitingForPayment,
        NotPrinted
    }
}
