/*
 * Pairs an old and a new permission serial number with an optional order id. The serial numbers
 * can only be set in the constructor, while OrderId stays publicly settable.
 */
using System;
namespace TorvoZo.Oss.PaymentShifts;

[Serializable]
public class PermissionReplacement
{
    public PermissionReplacement(string oldPermissionSerialNumber, string newPermissionSerialNumber, Guid? orderId = null)
    {
        OldPermissionSerialNumber= oldPermissionSerialNumber;
        NewPermissionSerialNumber= newPermissionSerialNumber;
        OrderId = orderId;
    }

    public string OldPermissionSerialNumber { get; private set; }
    public string NewPermissionSerialNumber { get; private set; }
    public Guid? OrderId { get; set; }
}
