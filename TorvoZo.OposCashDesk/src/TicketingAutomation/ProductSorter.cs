using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.OposCashDesk.TicketingAutomation
{
    /// <summary>
    /// The order in which the automation hands a contractor's products out: by the catalog's sort
    /// order, products of equal sort order by name.
    /// </summary>
    internal static class ProductSorter
    {
        public static IList<Product> SortProducts(IEnumerable<Product> products)
        {
            return products.OrderBy(p => p.SortOrder).ThenBy(p => p.Name).ToList();
        }

        public static int? GetProductSortOrder(Product product)
        {
            return (int)product.SortOrder;
        }
    }
}
