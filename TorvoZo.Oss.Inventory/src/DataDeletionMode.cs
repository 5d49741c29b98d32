/*
 * Names the cases after which stored contact data or images are deleted.
 */
namespace TorvoZo.Oss.Inventory
{
    public enum DataDeletionMode
    {
        Never,
        AfterSellingProduct,
        AfterSeasonEnd,
        AfterPermissionExpirationDate
    }
}
