using System;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// Manufacturer and chip information.
    /// </summary>
    public class Iso15693ChipTypeInfo
    {
        /// <summary>
        /// Customer starts as Undefined explicitly; the XmlIgnore properties never get values from
        /// XML, so they must be set by code or by the copy constructor.
        /// </summary>
        internal Iso15693ChipTypeInfo()
        {
            Customer = ChipCustomer.Undefined;
        }

        /// <summary>
        /// Shallow copy: Manufacturer, Technology and SupportedCommands stay shared with the
        /// source, so changing one copy's command set changes the other. A null info throws.
        /// </summary>
        internal Iso15693ChipTypeInfo(Iso15693ChipTypeInfo info)
        {
            ChipType = info.ChipType;
            Technology = info.Technology;
            Manufacturer = info.Manufacturer;
            Name = info.Name;
            Customer = info.Customer;
            Capacitance = info.Capacitance;
            // MemorySizeInBytes is computed, so copying blocks and block length is enough to
            // reproduce it.
            MemorySizeInBlocks = info.MemorySizeInBlocks;
            StartBlock = info.StartBlock;
            BlockLengthInBits = info.BlockLengthInBits;
            IsReleasedChip = info.IsReleasedChip;
            EndOfLife = info.EndOfLife;
            IsDSFavailable = info.IsDSFavailable;
            ChipSecurityType = info.ChipSecurityType;
            SupportedCommands = info.SupportedCommands;
        }

        /// <summary>
        /// Chip type
        /// </summary>
        [XmlIgnore]
        public Iso15693ChipType ChipType { get; set; }

        /// <summary>
        /// technology
        /// </summary>
        [XmlIgnore]
        public Technology Technology { get; set; }

        /// <summary>
        /// Chip manufacturer.
        /// </summary>
        [XmlIgnore]
        public Iso7816Manufacturer Manufacturer { get; set; }

        /// <summary>
        /// Name/Description of the chip
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The chip customer.
        /// </summary>
        [XmlIgnore]
        public ChipCustomer Customer { get; set; }

        /// <summary>
        /// Dump capacitance.
        /// </summary>
        [XmlIgnore]
        public double? Capacitance { get; set; }

        /// <summary>
        /// Memory size in number of blocks available for application.
        /// </summary>
        [XmlElement(ElementName = "Size")]
        public int MemorySizeInBlocks { get; set; }

        /// <summary>
        /// Memory size in number of bytes available for application.
        /// </summary>
        [XmlIgnore]
        public int MemorySizeInBytes =>
            MemorySizeInBlocks * Convert.ToInt32(Math.Ceiling(BlockLengthInBits / 8.0));

        /// <summary>
        /// Start block of the application data.
        /// </summary>
        public int StartBlock { get; set; }

        /// <summary>
        /// Block length of the chip.
        /// </summary>
        [XmlElement(ElementName = "BlockLengthInBits")]
        public int BlockLengthInBits { get; set; }

        /// <summary>
        /// Is chip a released version.
        /// </summary>
        [XmlIgnore]
        public bool IsReleasedChip { get; set;}

        /// <summary>
        /// Date when the delivery phase of the chip will end. From this date the chip will be sold until the EOL date.
        /// </summary>
        [XmlIgnore]
        public string EndOfLife { get; set;}

        /// <summary>
        /// Chip type supports Data Storage Format.
        /// </summary>
        public bool IsDSFavailable { get; set; }

        /// <summary>
        /// When the chip security can be used.
        /// </summary>
        public ChipSecurityType ChipSecurityType { get; set; }

        /// <summary>
        /// Supported Iso15693 commands.
        /// </summary>
        public Iso15693SupportedCommands SupportedCommands { get; set; }
    }
}
