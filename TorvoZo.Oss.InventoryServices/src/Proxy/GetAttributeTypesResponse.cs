namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetAttributeTypesResponse
    {
        private AttributeType[] attributeTypesField;

        [XmlArrayItem(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false), XmlArray(Order=0)]
        public AttributeType[] AttributeTypes
        {
            get
            {
                return this.attributeTypesField;
            }
            set
            {
                this.attributeTypesField = value;
            }
        }
    }
}
