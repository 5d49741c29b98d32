/*
 * XML root mapping technology codes to display names. FindTechnologyName looks up a
 * DataCarrierTechnology by its integer value.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [XmlRoot(ElementName = "RFIDTechnologyNameConfigEntries", Namespace = Constants.CPKeyProductsNamespaceUri)]
    public class TechnologyNameConfigEntries
    {
        [XmlArray(ElementName = "RFIDTechnologies")]
        [XmlArrayItem(ElementName = "RFIDTechnology")]
        public Collection<EnumToStringMapping> TechnologyNames { get; set; }

        public string FindTechnologyName(DataCarrierTechnology tech)
        {
            // A linear scan where the first mapping wins: Iso14443A is 4, so the first entry with
            // Key 4 is returned, and null comes back if none has that key.
            foreach (EnumToStringMapping map in TechnologyNames)
            {
                if (map.Key == (int) tech)
                    return map.Value;
            }

            return null;
        }
    }
}
