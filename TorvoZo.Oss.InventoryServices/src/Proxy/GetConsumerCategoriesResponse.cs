/*
 * Body of the consumer category list reply; the categories arrive inside a ConsumerCategories
 * container element, each item in the common catalog data namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetConsumerCategoriesResponse
    {
        private Category[] consumerCategoriesField;

        /// <summary>
        /// A null array omits the container and an empty one writes it with no children; null items
        /// are not written as nil elements.
        /// </summary>
        [XmlArrayItem(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false), XmlArray(Order=0)]
        public Category[] ConsumerCategories
        {
            get
            {
                return this.consumerCategoriesField;
            }
            set
            {
                this.consumerCategoriesField = value;
            }
        }
    }
}
