/*
 * Configuration form of Technology that binds a data carrier technology code to its ISO 7816 and
 * EPC Class 1 Gen 2 manufacturer configs. The code is written as the Code XML attribute through
 * TechnologyID, which casts between int and DataCarrierTechnology.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
	/// <summary>
	/// Configuration specific data structure for the Technology class.
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class TechnologyConfig : Technology
	{
        [XmlArray(ElementName = "Iso7816Manufacturers")]
        [XmlArrayItem(ElementName = "Iso7816Manufacturer")]
        public Collection<Iso7816ChipManufacturerConfig> Iso7816Manufacturers { get; set; } = new Collection<Iso7816ChipManufacturerConfig>();

        public TechnologyConfig()
		{
		}

        public TechnologyConfig(int code) : base(code)
        {
        }

        public TechnologyConfig(DataCarrierTechnology code)
			: this((int)code)
        {
        }

        public TechnologyConfig(int code, string name, Collection<Iso7816ChipManufacturerConfig> manufacturers) : this(code)
		{
			foreach (Iso7816ChipManufacturerConfig manufacturer in manufacturers)
			{
				Iso7816Manufacturers.Add(manufacturer);
			}
		}

        [XmlAttribute(AttributeName = "Code")]
        public int TechnologyID
        {
            get { return (int) Code; }
            set { Code = (DataCarrierTechnology) value; }
        }

        [XmlArray(ElementName = "EpcClass1Gen2Manufacturers")]
        [XmlArrayItem(ElementName = "EpcClass1Gen2Manufacturer")]
        public Collection<EpcClass1Gen2ChipManufacturerConfig> EpcClass1Gen2Manufacturers { get; set; }
    }
}
