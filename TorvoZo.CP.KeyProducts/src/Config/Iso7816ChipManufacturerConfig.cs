/*
 * Configuration form of Iso7816Manufacturer that groups the ISO 14443A and ISO 15693 chip type
 * configs of one manufacturer. Both lists start empty so items can be added without a null check.
 * The manufacturer code is carried in XML as the ISO7816Code integer attribute.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
	/// <summary>
	/// Configuration specific data structure for the Iso7816Manufacturer class.
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class Iso7816ChipManufacturerConfig : Iso7816Manufacturer
    {
        [XmlArray(ElementName = "ISO14443AChipTypeConfigs")]
        [XmlArrayItem(ElementName = "ISO14443AChipTypeConfig")]
        public Collection<Iso14443AChipTypeInfoConfig> Iso14443AChipTypeConfigs { get; set; } = new Collection<Iso14443AChipTypeInfoConfig>();

        [XmlArray(ElementName = "ISO15693ChipTypeConfigs")]
        [XmlArrayItem(ElementName = "ISO15693ChipTypeConfig")]
        public Collection<Iso15693ChipTypeInfoConfig> Iso15693ChipTypeConfigs { get; set; } = new Collection<Iso15693ChipTypeInfoConfig>();

        public Iso7816ChipManufacturerConfig()
		{ }

	    public Iso7816ChipManufacturerConfig(Iso7816ManufacturerEnum code)
			: base(code)
	    { }

	    /// <summary>
	    /// The byte is cast straight to the enum, so a byte with no named member is still accepted.
	    /// </summary>
	    public Iso7816ChipManufacturerConfig(byte code)
			: this((Iso7816ManufacturerEnum)code)
	    { }

	    [XmlAttribute(AttributeName = "ISO7816Code")]
        public int Iso7816CodeID
        {
            get { return (int) Iso7816Code; }
            set { Iso7816Code = (Iso7816ManufacturerEnum) value; }
        }
    }
}
