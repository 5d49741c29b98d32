/*
 * Body of the product category list request: a catalog id, then an optional special use case flag.
 * Through the XmlSerializer Specified pattern the flag element is written only when
 * IncludeSpecialUseCaseCategoriesSpecified is true, so false and absent can differ on the wire.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), XmlType(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductCategoriesRequest
    {
        private string catalogIdField;
        /// <summary>
        /// Example: setting this to true while the Specified flag stays false sends no flag element
        /// at all.
        /// </summary>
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
        /// Marked XmlIgnore so it never appears in the XML; when an instance is read back, the
        /// serializer sets it true only if the flag element was present.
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
