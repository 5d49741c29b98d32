/*
 * Lists the possible outcomes of checking a data carrier return; Success is zero, so an unset
 * value reads as Success.
 */
namespace TorvoZo.Oss.Orders
{
    public enum DataCarrierReturnResultCode
    {
        Success,
        DataCarrierNotAllowed,
        DataCarrierEmpty,
        PermissionNotAllowed,
        PermissionNotExpired,
        PermissionRemainingValue,
        PermissionNotSoldByOwningCompany,
        UnknownActivePermission,
        UnspecifiedError
    }

}
