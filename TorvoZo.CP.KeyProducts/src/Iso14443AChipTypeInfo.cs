using System;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// Manufacturer and chip information.
    /// </summary>
    public class Iso14443AChipTypeInfo
    {
        /// <summary>
        /// Create chip Information
        /// </summary>
        public Iso14443AChipTypeInfo()
        {
        }

        /// <summary>
        /// Create Iso14443A ChipInformation
        /// </summary>
        /// <param name="chipType">The Iso14443A type.</param>
        public Iso14443AChipTypeInfo(Iso14443AChipTypeInfo chipType)
        {
            // Shallow copy: Manufacturer and Technology are shared with the source. A null
            // chipType throws NullReferenceException.
            Name = chipType.Name;
            Manufacturer = chipType.Manufacturer;
            Technology = chipType.Technology;
            MemorySizeInBytes = chipType.MemorySizeInBytes;
            SecurityLevel = chipType.SecurityLevel;
            IsIso14443_4Supported = chipType.IsIso14443_4Supported;
            IsReleasedChip = chipType.IsReleasedChip;
        }

        /// <summary>
        /// technology
        /// </summary>
        [XmlIgnore]
        public Technology Technology { get; set; }

        /// <summary>
        /// Chip manufacturer.
        /// </summary>
        public Iso7816Manufacturer Manufacturer { get; set; }

        /// <summary>
        /// Name/Description of the chip
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Memory size in number of bytes available for application.
        /// </summary>
        public int MemorySizeInBytes { get; set; }

        /// <summary>
        /// Chip security level.
        /// </summary>
        public int SecurityLevel { get; set; }

        /// <summary>
        /// Chip type supports Iso 14443.4 communication protocol.
        /// </summary>
        public bool IsIso14443_4Supported { get; set; }

        /// <summary>
        /// Is chip a released version.
        /// </summary>
        public bool IsReleasedChip { get; set; }
    }
}
