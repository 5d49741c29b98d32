/*
 * Adds XML binding to the EPC Class1 Gen2 manufacturer: the manufacturer code is stored as an
 * integer attribute, and the chip type configs for that manufacturer are listed beneath it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class EpcClass1Gen2ChipManufacturerConfig : EpcClass1Gen2Manufacturer
    {
        [XmlArray(ElementName = "EpcClass1Gen2ChipTypeConfigs")]
        [XmlArrayItem(ElementName = "EpcClass1Gen2ChipTypeConfig")]
        public Collection<EpcClass1Gen2ChipTypeInfoConfig> EpcClass1Gen2ChipTypeConfigs { get; set; } =
            new Collection<EpcClass1Gen2ChipTypeInfoConfig>();

        public EpcClass1Gen2ChipManufacturerConfig()
        {
        }

        public EpcClass1Gen2ChipManufacturerConfig(EpcClass1Gen2ManufacturerEnum code) : base(code)
        {
        }

        public EpcClass1Gen2ChipManufacturerConfig(byte code) : this((EpcClass1Gen2ManufacturerEnum)code)
        {
        }

        /// <summary>
        /// Converts between the "EpcClass1Gen2MDIDCode" attribute and the EpcClass1Gen2Code enum,
        /// which the inherited Name turns into text.
        /// </summary>
        [XmlAttribute(AttributeName = "EpcClass1Gen2MDIDCode")]
        public int EpcClass1Gen2MDIDCodeID
        {
            get => (int)EpcClass1Gen2Code;
            set => EpcClass1Gen2Code = (EpcClass1Gen2ManufacturerEnum)value;
        }
    }
}
