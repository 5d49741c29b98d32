/*
 * Groups a product with a catalog context and a contractor; all three are set once in the
 * constructor and cannot change afterwards.
 */
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;


namespace TorvoZo.OposCashDesk
{
    public class ProductInfo
    {
        public Product Product { get; }
        public Contractor Contractor { get; }
        public CatalogContext CatalogContext { get; }
        public ProductInfo(Product product, CatalogContext catalogContext, Contractor contractor)
        {
            Product = product;
            CatalogContext = catalogContext;
            Contractor = contractor;
        }
    }
}
