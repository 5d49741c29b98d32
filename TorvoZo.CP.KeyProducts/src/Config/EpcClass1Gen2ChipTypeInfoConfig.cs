/*
 * Recognizes an EPC Class1 Gen2 chip from its 64-bit TID by checking three things in order: the
 * top byte must equal 0xE2, the code of this type's Manufacturer must sit just below it, and one
 * of ChipVariants must match. On success it returns a fresh copy of this info with IsReleasedChip
 * taken from that variant; otherwise it returns null.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class EpcClass1Gen2ChipTypeInfoConfig : EpcClass1Gen2ChipTypeInfo
    {
        private const int EpcClass1Gen2Identifier = 0xE2;

        /// <summary>
        /// Maps the "EnumID" attribute integer to the ChipType enum.
        /// </summary>
        [XmlAttribute(AttributeName = "EnumID")]
        public int ChipTypeID
        {
            get => (int)ChipType;
            set => ChipType = (EpcClass1Gen2ChipType)value;
        }

        [XmlArray(ElementName = "Variants")]
        [XmlArrayItem(ElementName = "Variant")]
        public Collection<EpcClass1Gen2ChipTypeVariant> ChipVariants { get; set; }

        public EpcClass1Gen2ChipTypeInfo MatchesTid(ulong tid)
        {
            const int tidLength = 64;
            const int mdidLength = 12;
            const int epcClass1gen2IdLength = 8;

            int offset = tidLength - epcClass1gen2IdLength;
            var epcClass1Gen2IdBitPattern = new ChipIdentificationBitPattern("Epc Class1 Gen2 Identifier", 
                                                                             (byte)offset, 
                                                                             epcClass1gen2IdLength , 
                                                                             EpcClass1Gen2Identifier, 
                                                                             "equal");
            // MatchesUid measures Offset from the least significant bit, so offset 56 with length
            // 8 selects bits 56-63, the top byte of the TID.
            if (!epcClass1Gen2IdBitPattern.MatchesUid(tid))
            {
                return null;
            }

            offset = tidLength - (epcClass1gen2IdLength + mdidLength);
            var mdid12bitPattern = new ChipIdentificationBitPattern("Manufacturer code",
                                                                    (byte)offset,
                                                                    mdidLength,
                                                                    (int) Manufacturer.EpcClass1Gen2Code,
                                                                    "equal");

            // Uses the same offset 44 as the 12-bit check but is only 8 bits wide, and a match at
            // either width passes. For TID 0xE280123400000000, bits 44-55 give 0x801 and bits
            // 44-51 give 0x01.
            var mdid4bitPattern = new ChipIdentificationBitPattern("Manufacturer code",
                                                                    (byte)offset,
                                                                     epcClass1gen2IdLength,
                                                                    (int) Manufacturer.EpcClass1Gen2Code,
                                                                    "equal");

            if (!mdid12bitPattern.MatchesUid(tid) && !mdid4bitPattern.MatchesUid(tid))
            {
                return null;
            }

            foreach (EpcClass1Gen2ChipTypeVariant variant in ChipVariants)
            {
                if (variant.MatchesTid(tid))
                {
                    // Variants are tried in list order and the first match wins; the copy
                    // constructor makes a new object, so setting IsReleasedChip leaves this config
                    // unchanged.
                    return new EpcClass1Gen2ChipTypeInfo(this)
                    {
                        IsReleasedChip = variant.IsReleasedChip,
                    };
                }
            }

            return null;
        }
    }
}
