/*
 * Body of a single consumer category lookup, sent as one ConsumerCategoryId element in the
 * inventory messages namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetConsumerCategoryRequest
    {
        /// <summary>
        /// A null id leaves the ConsumerCategoryId element out of the request.
        /// </summary>
        private string consumerCategoryIdField;

        [XmlElement(Order=0)]
        public string ConsumerCategoryId
        {
            get
            {
                return this.consumerCategoryIdField;
            }
            set
            {
                this.consumerCategoryIdField = value;
            }
        }
    }
}
