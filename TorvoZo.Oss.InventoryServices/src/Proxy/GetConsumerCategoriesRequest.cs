/*
 * Body of the consumer category list request, serialized as a catalog id followed by an optional
 * flag for special use case categories. The flag follows the XmlSerializer Specified pattern, so
 * its element is sent only when IncludeSpecialUseCaseCategoriesSpecified is true.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs"), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), DebuggerStepThrough]
    public class GetConsumerCategoriesRequest
    {
        private string catalogIdField;
        private bool includeSpecialUseCaseCategoriesField;
        private bool includeSpecialUseCaseCategoriesFieldSpecified;

        [XmlElement(Order=0)]
        public string CatalogId
        {
            get
            {
                return this.catalogIdField;
            }
            set
            {
                this.catalogIdField = value;
            }
        }

        /// <summary>
        /// Setting this alone changes nothing on the wire; a value of true is dropped unless the
        /// Specified flag is also set.
        /// </summary>
        [XmlElement(Order=1)]
        public bool IncludeSpecialUseCaseCategories
        {
            get
            {
                return this.includeSpecialUseCaseCategoriesField;
            }
            set
            {
                this.includeSpecialUseCaseCategoriesField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this out of the XML; when an instance is read, the serializer sets it
        /// true only if the flag element was present.
        /// </summary>
        [XmlIgnore]
        public bool IncludeSpecialUseCaseCategoriesSpecified
        {
            get
            {
                return this.includeSpecialUseCaseCategoriesFieldSpecified;
            }
            set
            {
                this.includeSpecialUseCaseCategoriesFieldSpecified = value;
            }
        }
    }
}
