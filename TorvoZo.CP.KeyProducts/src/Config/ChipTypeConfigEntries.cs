/*
 * Root of the chip type XML, with one RFIDTechnology entry for each technology.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [XmlRoot(ElementName = "ChipTypeConfigEntries", Namespace = "http://www.torvozo.com/cp")]
    public class ChipTypeConfigEntries
    {
        public ChipTypeConfigEntries()
        {
            // Gives a new instance an empty, non-null collection.
            RFIDTechnologies = new Collection<TechnologyConfig>();
        }

        [XmlArray(ElementName = "RFIDTechnologies")]
        [XmlArrayItem(ElementName = "RFIDTechnology")]
        public Collection<TechnologyConfig> RFIDTechnologies { get; set; }
    }
}
