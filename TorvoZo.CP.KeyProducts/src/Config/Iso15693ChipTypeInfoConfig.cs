/*
 * Matches a 64-bit ISO 15693 UID against one configured chip type. MatchesUid checks the UID
 * against the IsoIdentifier pattern, then against a pattern built from the manufacturer's
 * Iso7816Code, and then tries the variants in order. The first variant that matches yields a copy
 * of this info carrying that variant's capacitance, customer, release flag and end-of-life text.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
	public class Iso15693ChipTypeInfoConfig : Iso15693ChipTypeInfo
	{
		private const int IsoIdentifier = 0xE0;

        /// <summary>
        /// This is stored in XML as the EnumID attribute and cast straight to Iso15693ChipType, so
        /// unknown numbers are kept rather than rejected.
        /// </summary>
        [XmlAttribute(AttributeName = "EnumID")]
        public int ChipTypeID
        {
            get { return (int)ChipType; }
            set { ChipType = (Iso15693ChipType)value; }
        }

        [XmlArray(ElementName = "Variants")]
        [XmlArrayItem(ElementName = "Variant")]
        public Collection<Iso15693ChipTypeVariant> ChipVariants { get; set; }

        public Iso15693ChipTypeInfo MatchesUid(ulong uid)
        {
            if (!identifierPattern.MatchesUid(uid))
                return null;

            var manufacturerPattern = new ChipIdentificationBitPattern("Manufacturer code", 48, 8,
                                                                       (long) Manufacturer.Iso7816Code, "equal");
			if (!manufacturerPattern.MatchesUid(uid))
				return null;

            foreach (Iso15693ChipTypeVariant variant in ChipVariants)
            {
                if (variant.MatchesUid(uid))
                {
                    return new Iso15693ChipTypeInfo(this)
                    {
                        Capacitance = variant.Capacitance,
                        Customer = (ChipCustomer)variant.CustomerID,
                        IsReleasedChip = variant.IsReleasedChip,
                        EndOfLife = variant.EndOfLife
                    };
                }
            }

            // Null covers all three failures: wrong identifier, wrong manufacturer or no matching
            // variant.
            return null;
        }

        private readonly ChipIdentificationBitPattern identifierPattern = new ChipIdentificationBitPattern(
            "ISO identifier", 56, 8, IsoIdentifier, "equal");	    
	}
}
