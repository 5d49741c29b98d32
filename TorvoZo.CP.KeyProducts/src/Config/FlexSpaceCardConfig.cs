/*
 * Ties a printed card name to the thermal type, structure and info flag combinations it stands
 * for. Matches succeeds when any one of its flag configurations fits, so one card can list several
 * combinations.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    /// <summary>
    /// Mapping between printed card name on bottom and thermal type, structure and info flags.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class FlexSpaceCardConfig
    {
        [XmlArray(ElementName = "FlagConfigurations")]
        [XmlArrayItem(ElementName = "FlagConfiguration")]
        public Collection<FlexSpaceFlagConfig> Configurations;

        public string Name { get; set; }

        public bool Matches(ThermalType thermalType, Structure structure, DataCarrierInfoFlags infoFlags)
        {
            // Configurations are tried in order and the first fit returns true. A config without
            // InfoFlags ignores the flags, while one with InfoFlags needs exact equality, so
            // stored 0x20 does not match 0x21.
            foreach (FlexSpaceFlagConfig config in Configurations)
            {
                if (!config.InfoFlags.HasValue)
                {
                    if ((thermalType == config.ThermalType) && (structure == config.Structure))
                        return true;
                }
                else
                {
                    if ((thermalType == config.ThermalType) &&
                        (structure == config.Structure) && (infoFlags == config.InfoFlags.Value))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
