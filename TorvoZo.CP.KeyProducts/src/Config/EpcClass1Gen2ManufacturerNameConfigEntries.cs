/*
 * XML root holding the integer-to-name mappings for EPC Class 1 Gen 2 IC manufacturers, read from
 * the ICManufacturer items inside ICManufacturers under the shared namespace.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [XmlRoot(ElementName = "EPCClass1Gen2MDIDConfigEntries", Namespace = Constants.CPKeyProductsNamespaceUri)]
    public class EpcClass1Gen2ManufacturerNameConfigEntries
    {
        [XmlArray(ElementName = "ICManufacturers")]
        [XmlArrayItem(ElementName = "ICManufacturer")]
        public Collection<EnumToStringMapping> ManufacturerNames { get; set; }
    }
}
