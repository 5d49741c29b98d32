/*
 * Body of the time period list request, sent as a single CatalogId element in the inventory
 * messages namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs"), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetTimePeriodsRequest
    {
        /// <summary>
        /// A null value leaves the CatalogId element out of the request entirely.
        /// </summary>
        private string catalogIdField;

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
    }
}
