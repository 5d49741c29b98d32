/*
 * Body of a single product category reply, holding the ProductCategory element read from the
 * inventory messages namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs"), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), DebuggerStepThrough]
    public class GetProductCategoryResponse
    {
        /// <summary>
        /// Stays null if the reply omits the ProductCategory element.
        /// </summary>
        private Category productCategoryField;

        [XmlElement(Order=0)]
        public Category ProductCategory
        {
            get
            {
                return this.productCategoryField;
            }
            set
            {
                this.productCategoryField = value;
            }
        }
    }
}
