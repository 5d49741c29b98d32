/*
 * Describes one EPC Class 1 Gen 2 chip-type variant read from XML as a list of identifying bit
 * patterns plus a release flag. MatchesTid reports whether a TID satisfies the variant.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class EpcClass1Gen2ChipTypeVariant
    {
        [XmlArray(ElementName = "Identification")]
        [XmlArrayItem(ElementName = "BitPattern")]
        public Collection<ChipIdentificationBitPattern> BitPatterns { get; set; }

        [XmlElement(ElementName = "IsReleasedChip")]
        public bool IsReleasedChip { get; set; }

        /// <summary>
        /// Every pattern must match, and the loop returns false at the first miss, so an empty
        /// pattern list matches any TID.
        /// </summary>
        public bool MatchesTid(ulong tid)
        {
            foreach (ChipIdentificationBitPattern idPattern in BitPatterns)
            {
                if (!idPattern.MatchesTid(tid))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
