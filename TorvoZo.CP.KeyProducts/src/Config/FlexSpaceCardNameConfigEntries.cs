/*
 * XML root listing the configured card names. FindCardNames asks each card's Matches and gathers
 * the names of every card that fits.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [XmlRoot(ElementName = "FlagSpaceCardNameConfigEntries", Namespace = Constants.CPKeyProductsNamespaceUri)]
    public class FlexSpaceCardNameConfigEntries
    {
        [XmlArray(ElementName = "FlexSpaceCards")]
        [XmlArrayItem(ElementName = "FlexSpaceCard")]
        public Collection<FlexSpaceCardConfig> FlexSpaceCards { get; set; }

        public Collection<string> FindCardNames(ThermalType thermalType, Structure structure, DataCarrierInfoFlags infoFlags)
        {
            // A new collection is always returned, empty when no card fits. Names keep document
            // order and duplicates are not removed.
            var names = new Collection<string>();
            foreach (FlexSpaceCardConfig config in FlexSpaceCards)
            {
                if (config.Matches(thermalType, structure, infoFlags))
                    names.Add(config.Name);
            }

            return names;
        }
    }
}
