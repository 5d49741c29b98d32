/*
 * Holds the lookup tables, read from an XML resource, that turn several enum values into display
 * text; each of the five collections lists EnumToStringMapping pairs under its own element name.
 * EnumFullStrings deserializes one instance through ConfigSerializer when it is first used and
 * passes ThermalTypes, Structures, Manufacturers or DSFIDs to its lookup, which scans the list for
 * a matching key.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [XmlRoot(ElementName = "CardFlagInfoConfigEntries", Namespace = "http://www.torvozo.com/cp")]
    public class CardFlagInfoConfigEntries
    {
        /// <summary>
        /// The fields are readonly and the properties have no setters, so XmlSerializer adds parsed
        /// items to these existing collections; the constructor must create them first.
        /// </summary>
        private readonly Collection<EnumToStringMapping> infoFlags;
        private readonly Collection<EnumToStringMapping> thermalType;
        private readonly Collection<EnumToStringMapping> structure;
        private readonly Collection<EnumToStringMapping> manufacturer;
        private readonly Collection<EnumToStringMapping> dsf;

        public CardFlagInfoConfigEntries()
        {
            infoFlags = new Collection<EnumToStringMapping>();
            thermalType = new Collection<EnumToStringMapping>();
            structure = new Collection<EnumToStringMapping>();
            manufacturer = new Collection<EnumToStringMapping>();
            dsf = new Collection<EnumToStringMapping>();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [XmlArray(ElementName = "InfoFlags")]
        [XmlArrayItem(ElementName = "Flag")]
        public Collection<EnumToStringMapping> InfoFlags => infoFlags;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [XmlArray(ElementName = "ThermalTypes")]
        [XmlArrayItem(ElementName = "ThermalType")]
        public Collection<EnumToStringMapping> ThermalTypes => thermalType;

        [XmlArray(ElementName = "Structures")]
        [XmlArrayItem(ElementName = "Structure")]
        public Collection<EnumToStringMapping> Structures => structure;

        [XmlArray(ElementName = "Manufacturers")]
        [XmlArrayItem(ElementName = "Manufacturer")]
        public Collection<EnumToStringMapping> Manufacturers => manufacturer;

        /// <summary>
        /// The ToFullString overload for DataCarrierFormat reads this list.
        /// </summary>
        [XmlArray(ElementName = "DSFIDs")]
        [XmlArrayItem(ElementName = "DSFID")]
        public Collection<EnumToStringMapping> DSFIDs => dsf;
    }
}
