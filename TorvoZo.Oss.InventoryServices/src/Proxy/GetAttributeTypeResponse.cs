/*
 * Holds the body of an attribute type lookup reply, which XmlSerializer fills from the single
 * AttributeType element of the SOAP body in the inventory messages namespace.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs"), GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3"), DebuggerStepThrough]
    public class GetAttributeTypeResponse
    {
        /// <summary>
        /// Stays null when the reply has no AttributeType element, so readers must check it before
        /// use.
        /// </summary>
        private AttributeType attributeTypeField;

        [XmlElement(Order=0)]
        public AttributeType AttributeType
        {
            get
            {
                return this.attributeTypeField;
            }
            set
            {
                this.attributeTypeField = value;
            }
        }
    }
}
