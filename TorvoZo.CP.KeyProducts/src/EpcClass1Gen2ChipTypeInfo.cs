using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// EPC Class1 Gen2 chip security information.
    /// </summary>
    public class EpcClass1Gen2ChipTypeInfo
    {
        /// <summary>
        /// Internal so that only the library or the XML serializer can create instances; the
        /// serializer can use a non-public parameterless constructor.
        /// </summary>
        internal EpcClass1Gen2ChipTypeInfo()
        {
        }

        /// <summary>
        /// Shallow copy: Technology and Manufacturer are reference types, so the copy shares those
        /// instances with the source. A null info throws NullReferenceException.
        /// </summary>
        internal EpcClass1Gen2ChipTypeInfo(EpcClass1Gen2ChipTypeInfo info)
        {
            ChipType = info.ChipType;
            this.Technology = info.Technology;
            Manufacturer = info.Manufacturer;
            Name = info.Name;
            ModelNumber = info.ModelNumber;
            FrequencyFrom = info.FrequencyFrom;
            FrequencyTo = info.FrequencyTo;
            KillPassword = info.KillPassword;
            AccessPassword = info.AccessPassword;
            EPC = info.EPC;
            TID = info.TID;
            UserMemory = info.UserMemory;
            // IsReleasedChip is XmlIgnore, so it only comes through here;
            // EpcClass1Gen2ChipTypeInfoConfig.MatchesTid overrides it after copying.
            IsReleasedChip = info.IsReleasedChip;
        }

        /// <summary>
        /// Chip type
        /// </summary>
        [XmlIgnore]
        public EpcClass1Gen2ChipType ChipType { get; set; }

        /// <summary>
        /// Chip technology
        /// </summary>
        [XmlIgnore]
        public Technology Technology { get; set; }

        /// <summary>
        /// Chip manufacturer
        /// </summary>
        [XmlIgnore]
        public EpcClass1Gen2Manufacturer Manufacturer { get; set; }

        /// <summary>
        /// Chip name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Chip frequency from
        /// </summary>
        [XmlElement(ElementName = "FrequencyFrom")]
        public int FrequencyFrom { get; set; }

        /// <summary>
        /// Chip frequency to
        /// </summary>
        [XmlElement(ElementName = "FrequencyTo")]
        public int FrequencyTo { get; set; }

        /// <summary>
        /// Chip has "Kill Password"
        /// </summary>
        [XmlElement(ElementName = "KillPassword")]
        public bool KillPassword { get; set; }

        /// <summary>
        /// Chip has "Access Password"
        /// </summary>
        [XmlElement(ElementName = "AccessPassword")]
        public bool AccessPassword { get; set; }

        /// <summary>
        /// Chip has "EPC"
        /// </summary>
        [XmlElement(ElementName = "EPC")]
        public int EPC { get; set; }

        /// <summary>
        /// Chip has "TID"
        /// </summary>
        [XmlElement(ElementName = "TID")]
        public int TID { get; set; }

        /// <summary>
        /// Chip has "User memory"
        /// </summary>
        [XmlElement(ElementName = "UserMemory")]
        public int UserMemory { get; set; }

        /// <summary>
        /// Is this is a released chip
        /// </summary>
        [XmlIgnore]
        public bool IsReleasedChip { get; set; }

        /// <summary>
        /// The model number of the chip
        /// </summary>
        [XmlIgnore]
        public int ModelNumber { get; set; }
    }
}
