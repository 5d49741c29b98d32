/*
 * One variant of an ISO 15693 chip type, made of its identifying bit patterns plus the customer,
 * capacitance, release flag and end-of-life text. Iso15693ChipTypeInfoConfig copies these values
 * into its result when the variant matches.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class Iso15693ChipTypeVariant
    {
        [XmlArray(ElementName = "Identification")]
        [XmlArrayItem(ElementName = "BitPattern")]
        public Collection<ChipIdentificationBitPattern> BitPatterns { get; set; }

        /// <summary>
        /// Kept as an int here and cast to ChipCustomer by Iso15693ChipTypeInfoConfig.MatchesUid.
        /// </summary>
        [XmlElement(ElementName = "Customer")]
        public int CustomerID { get; set; }

        [XmlElement(ElementName = "Capacitance")]
        public double? Capacitance { get; set; }

        [XmlElement(ElementName = "IsReleasedChip")]
        public bool IsReleasedChip { get; set; }

        [XmlElement(ElementName = "EndOfLife")]
        public string EndOfLife { get; set; }

        /// <summary>
        /// All patterns must match, so an empty list matches any UID.
        /// </summary>
        public bool MatchesUid(ulong uid)
        {
            foreach (ChipIdentificationBitPattern idPattern in BitPatterns)
            {
                if (!idPattern.MatchesUid(uid))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
