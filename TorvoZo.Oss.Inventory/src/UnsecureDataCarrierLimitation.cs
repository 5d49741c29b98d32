/*
 * Limits for unsecure data carriers, valued 0 to 7, with Default as a second name for
 * DisallowAllPermission.
 */
namespace TorvoZo.Oss.Inventory
{
    public enum UnsecureDataCarrierLimitation
    {
        DisallowAllPermission,
        DisallowValueRelatedPermission,
        WarnOnValueRelatedPermission,
        InfoOnValueRelatedPermission,
        /// <summary>
        /// Shares value 0, so Default and DisallowAllPermission compare equal.
        /// </summary>
        Default = DisallowAllPermission,
        Invalidate = 4,
        InvalidateBeforeFirstUse = 5,
        OpenMajor = 6,
        OpenRecordless = 7,
    }
}
