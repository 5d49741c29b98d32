/*
 * Body of a single consumer category reply, read from one ConsumerCategory element in the
 * inventory messages namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs"), DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetConsumerCategoryResponse
    {
        /// <summary>
        /// Remains null when the reply carries no ConsumerCategory element, so callers should check
        /// it before use.
        /// </summary>
        private Category consumerCategoryField;

        [XmlElement(Order=0)]
        public Category ConsumerCategory
        {
            get
            {
                return this.consumerCategoryField;
            }
            set
            {
                this.consumerCategoryField = value;
            }
        }
    }
}
