/*
 * Defines the XML shapes for chip identification: a bit-field test against a 64-bit identifier, a
 * ChipIDInfo subclass that exposes its technology as a plain integer element, and the root list of
 * entries. A pattern takes Length bits at Offset and compares them with Value; a matchType of
 * "unequal" inverts the result.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class ChipIdentificationBitPattern
    {
        public ChipIdentificationBitPattern()
        {
        }

        public ChipIdentificationBitPattern(string name, byte offset, byte length, long value, string matchType)
        {
            Name = name;
            Offset = offset;
            // Goes through the Length setter so that lengthMask is built; XmlSerializer sets the
            // property the same way.
            Length = length;
            Value = value;
            MatchType = matchType;
        }

        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "offset")]
        public byte Offset { get; set; }

        private byte length;

        [XmlAttribute(AttributeName = "length")]
        public byte Length
        {
            get => length;
            // Builds lengthMask as Length low-order one bits: Length 4 gives 0xF, and Length 12
            // gives 0xFFF.
            set
            {
                length = value;
                lengthMask = 0;
                for (int i = 0; i < length; i++)
                {
                    lengthMask <<= 1;
                    lengthMask |= 0x01;
                }
            }
        }

        private ulong lengthMask;

        [XmlAttribute(AttributeName = "matchType")]
        public string MatchType { get; set; }

        [XmlText]
        public long Value { get; set; }

        public bool MatchesUid(ulong uid)
        {
            // A negative Value or a zero Length makes the pattern a wildcard that accepts any
            // identifier.
            if (Value < 0 || Length == 0)
                return true;

            // Offset counts from the least significant bit, so Offset 56 with Length 8 compares
            // the top byte. MatchType is compared case-insensitively; only "unequal" inverts the
            // test, and any other text means equality.
            return (MatchType.ToLower(CultureInfo.InvariantCulture) == "unequal") ?
                        ((long)((uid >> Offset) & lengthMask) != Value) :
                        ((long)((uid >> Offset) & lengthMask) == Value);
        }

        public bool MatchesTid(ulong tid)
        {
            if (Value < 0 || Length == 0)
                return true;

            // The shift here is 64 - Offset, so Offset counts from the most significant end:
            // Offset 8 with Length 8 reads bits 56-63, which is the top byte.
            return (MatchType.ToLower(CultureInfo.InvariantCulture) == "unequal") ?
                        ((long)(tid >> 64 - Offset & lengthMask) != Value) :
                        ((long)(tid >> 64 - Offset & lengthMask) == Value);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class ChipIDInfoConfig : ChipIDInfo
    {
		public ChipIDInfoConfig()
		{
		}

        /// <summary>
        /// Reads the "RFIDType" integer and stores it as the RFIDTechnology enum inherited from
        /// ChipIDInfo.
        /// </summary>
        [XmlElement(ElementName = "RFIDType")]
        public int RFIDTypeID
        {
            get => (int)RFIDTechnology;
            set => RFIDTechnology = (DataCarrierTechnology)value;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [XmlRoot(ElementName = "ChipIDInfoConfigEntries", Namespace = "http://www.torvozo.com/cp")]
    public class ChipIDInfoConfigEntries
    {
        [XmlArray(ElementName = "ChipIDInfoConfigs")]
        [XmlArrayItem(ElementName = "ChipIDInfoConfig")]
        public Collection<ChipIDInfoConfig> ChipIDInfoConfigs { get; set; }
    }
}
