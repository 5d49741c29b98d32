/*
 * XML root holding ISO 7816 manufacturer code-to-name mappings, read from ICManufacturer items
 * under ICManufacturers. Unlike the EPC counterpart, it uses a List.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [XmlRoot(ElementName = "ISO7816ManufacturerNameConfigEntries", Namespace = Constants.CPKeyProductsNamespaceUri)]
    public class Iso7816ManufacturerNameConfigEntries
    {
        [XmlArray(ElementName = "ICManufacturers")]
        [XmlArrayItem(ElementName = "ICManufacturer")]
        public List<EnumToStringMapping> ManufacturerNames { get; set; }
    }
}
