/*
 * Declares an internal class OrderTaxShortName that has no members.
 */
namespace TorvoZo.Oss.Inventory;

class OrderTaxShortName
{
}
