// Written for the cash desk (029): the error codes of the inventory and permission services and of the
// reservation pickup, as the back office sends them in SalesServiceManagerException.ErrorCode.
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk
{
    internal enum InventoryServiceErrorCode
    {
        ClientOrUserNotFound = SalesServiceErrorCode.DTA_UserNotFound,
    }

    internal enum PermissionServiceErrorCode
    {
        ClientOrUserNotFound = SalesServiceErrorCode.DTA_UserNotFound,
        PasswordIncorrect = SalesServiceErrorCode.DTA_PasswordError,
    }

    internal static class ErrorCodes
    {
        public const SalesServiceErrorCode IllegalReservationNumber = SalesServiceErrorCode.DTA_ConfirmationNumberIllegal;
    }
}
