/*
 * Body of the product category list reply: a ProductCategories container element whose items use
 * the common catalog data namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductCategoriesResponse
    {
        /// <summary>
        /// Null when the container is missing; an empty container yields an empty array rather than
        /// null.
        /// </summary>
        private Category[] productCategoriesField;

        [XmlArray(Order=0), XmlArrayItem(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Category[] ProductCategories
        {
            get
            {
                return this.productCategoriesField;
            }
            set
            {
                this.productCategoriesField = value;
            }
        }
    }
}
