/*
 * Describes ISO/IEC 15693 chip types and finds which configured type a 64-bit UID belongs to.
 * ISO15693ChipType numbers the known types, ISO15693ChipTypeInfo carries one type's data, and the
 * Config classes are the XML form: each config entry holds variants, and each variant holds bit
 * patterns. matchesUid tests the UID against the ISO identifier pattern, then the manufacturer
 * pattern, then each variant in list order. The first variant whose patterns all match yields a
 * new plain info copied from the config, with that variant's customer, capacitance and release
 * flag. A manufacturer code enum and a root type for mapping manufacturer names from XML complete
 * the file.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// Undefined is -1 and the other members count up from 0 in declaration order, so inserting or
    /// reordering members changes the integers stored as EnumID in XML.
    /// </summary>
    public enum ISO15693ChipType
    {
        Undefined = -1,
        EM4034,
        EM4035,
        EM4036,
        EM4033,
        EM4133,
        EM4233V2,
        EM4233SDV2,
        EM4233SLIC,
        mydSRF55V01P,
        mydSRF55V01PPilot,
        mydSRF55V02P,
        mydSRF55V02S,
        mydSRF55V10P,
        mydSRF55V10S,
        ICodeSLI,
        ICodeSLI_S,
        ICodeSLI_L,
        ICodeSLIX,
        ICodeSLIX_S,
        ICodeSLIX_L,
        TagITRFIDTypeIPlusInlay,
        TagITRFIDTypeIPlusChip,
        TagITRFIDTypeIStandard,
        TagITRFIDTypeIPro,
        LRI64,
        LRI2K,
        LRIS2K,
        EM4237,
        EM4333,
        A9210B,
        A9212A,
    }

    public class ISO15693ChipTypeInfo
    {
        private ISO15693ChipType _ChipType;
        /// <summary>
        /// Customer starts as ChipCustomer.Undefined; every other field keeps its type default.
        /// </summary>
        internal ISO15693ChipTypeInfo() 
        {
            _CustomerID = ChipCustomer.Undefined;
        }

        internal ISO15693ChipTypeInfo(ISO15693ChipTypeInfo info)
        {
            // Copies all eleven settable properties through their setters, so ChipVariants is not
            // copied and matchesUid can return a plain info without the config's variant list.
            this.ChipType = info.ChipType;
            this.Technology = info.Technology;
            this.Manufacturer = info.Manufacturer;
            this.Name = info.Name;
            this.Customer = info.Customer;
            this.Capacitance = info.Capacitance;
            this.MemorySizeInBlocks = info.MemorySizeInBlocks;
            this.StartBlock = info.StartBlock;
            this.BlockLengthInBits = info.BlockLengthInBits;
            this.IsReleasedChip = info.IsReleasedChip;
            this.IsDSFavailable = info.IsDSFavailable;
        }

        /// <summary>
        /// Not written as an element; the config subclass carries it as the integer EnumID
        /// attribute through ChipTypeID.
        /// </summary>
        [XmlIgnore]
        public ISO15693ChipType ChipType
        {
            get { return _ChipType; }
            set { _ChipType = value; }
        }

        private Technology _Technology;
        [XmlIgnore]
        public Technology Technology
        {
            get { return _Technology; }
            set { _Technology = value; }
        }

        private Iso7816Manufacturer _Manufacturer;
        /// <summary>
        /// Ignored by XML, so code must assign it before matchesUid, which reads
        /// Manufacturer.ISO7816Code.
        /// </summary>
        [XmlIgnore]
        public Iso7816Manufacturer Manufacturer
        {
            get { return _Manufacturer; }
            set { _Manufacturer = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private ChipCustomer _CustomerID;
        [XmlIgnore]
        public ChipCustomer Customer
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }

        /// <summary>
        /// Null means no capacitance is known; matchesUid replaces it with the matching variant's
        /// value, null included.
        /// </summary>
        private Nullable<double> _Capacitance;
        [XmlIgnore]
        public Nullable<double> Capacitance
        {
            get { return _Capacitance; }
            set { _Capacitance = value; }
        }

        private int _SizeInBlocks;
        /// <summary>
        /// Stored under the element name Size and counted in blocks, not bytes.
        /// </summary>
        [XmlElement(ElementName = "Size")]
        public int MemorySizeInBlocks
        {
            get { return _SizeInBlocks; }
            set { _SizeInBlocks = value; }
        }

        [XmlIgnore]
        public int MemorySizeInBytes
        {
            // Rounds the block length up to whole bytes before multiplying: 28 blocks of 32 bits
            // give 28 * 4 = 112, and a 12-bit block counts as ceil(1.5) = 2 bytes. A block length
            // of 0 gives 0.
            get { return MemorySizeInBlocks * Convert.ToInt32(Math.Ceiling(BlockLengthInBits / (double)8)); }
        }

        private int _StartBlock;
        public int StartBlock
        {
            get { return _StartBlock; }
            set { _StartBlock = value; }
        }

        private int _BlockSizeInBits;
        [XmlElement(ElementName = "BlockLengthInBits")]
        public int BlockLengthInBits
        {
            get { return _BlockSizeInBits; }
            set { _BlockSizeInBits = value; }
        }

        private bool _IsReleasedChip;
        [XmlIgnore]
        public bool IsReleasedChip
        {
            get { return _IsReleasedChip; }
            set { _IsReleasedChip = value; }
        }

        private bool _IsDSFavailable;
        public bool IsDSFavailable
        {
            get { return _IsDSFavailable; }
            set { _IsDSFavailable = value; }
        }
    }

    namespace Config
    {
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public class ISO15693ChipTypeInfoConfig : ISO15693ChipTypeInfo
        {
            private const int IsoIdentifier = 0xE0;
            /// <summary>
            /// Created with each instance and reused on every lookup. It is checked first, so a UID
            /// it rejects never reaches the manufacturer or variant checks.
            /// </summary>
            private ChipIdentificationBitPattern identifierPattern = new ChipIdentificationBitPattern("ISO identifier", 56, 8, IsoIdentifier, "equal");

            [XmlAttribute(AttributeName = "EnumID")]
            public int ChipTypeID
            {
                // Plain casts with no range check, so an EnumID such as 999 becomes an undefined
                // enum value without any error.
                get { return (int)this.ChipType; }
                set { this.ChipType = (ISO15693ChipType)value; }
            }

            /// <summary>
            /// Null until XML deserialization or code sets it. matchesUid enumerates it without a
            /// null check, so it must be set before any lookup that passes the first two checks.
            /// </summary>
            private System.Collections.ObjectModel.Collection<ISO15693ChipTypeVariant> _variants;
            [XmlArray(ElementName = "Variants")]
            [XmlArrayItem(ElementName = "Variant")]
            public System.Collections.ObjectModel.Collection<ISO15693ChipTypeVariant> ChipVariants
            {
                get { return _variants; }
                set { _variants = value; }
            }

            [CLSCompliant(false)]
            public ISO15693ChipTypeInfo matchesUid(ulong uid)
            {
                // Null is the only "no match" result; callers recognise a miss by testing for
                // null.
                if (!identifierPattern.matchesUid(uid))
                {
                    return null;
                }
                // Built on every call from the configured manufacturer's ISO7816Code, so a UID
                // from another manufacturer is rejected before any variant is tried.
                ChipIdentificationBitPattern iFromBitPattern = new ChipIdentificationBitPattern("Manufacturer code", 48, 8, (long)Manufacturer.ISO7816Code, "equal");
                if (!iFromBitPattern.matchesUid(uid))
                {
                    return null;
                }
                // Order matters: the first matching variant wins and the later variants are never
                // tested.
                foreach (ISO15693ChipTypeVariant variant in ChipVariants)
                {
                    if (variant.matchesUid(uid))
                    {
                        // Returns a fresh info copied from this config, so changes to the result
                        // leave the config unchanged; only the three fields below come from the
                        // variant.
                        ISO15693ChipTypeInfo info = new ISO15693ChipTypeInfo(this);
                        info.Capacitance = variant.Capacitance;
                        // Unchecked integer cast, so any customer number in XML converts without
                        // error.
                        info.Customer = (ChipCustomer)variant.CustomerID;
                        info.IsReleasedChip = variant.IsReleasedChip;
                        return info;
                    }
                }
                return null;
            }

        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public class ISO15693ChipTypeVariant
        {
            [XmlArray(ElementName = "Identification")]
            [XmlArrayItem(ElementName = "BitPattern")]
            public System.Collections.ObjectModel.Collection<ChipIdentificationBitPattern> BitPatterns { get; set; }

            [XmlElement(ElementName = "Customer")]
            public int CustomerID { get; set; }

            [XmlElement(ElementName = "Capacitance")]
            public Nullable<double> Capacitance { get; set; }

            [XmlElement(ElementName = "IsReleasedChip")]
            public bool IsReleasedChip { get; set; }

            [CLSCompliant(false)]
            public bool matchesUid(ulong uid)
            {
                // All patterns must match. An empty collection therefore matches every UID, and a
                // null collection makes foreach throw NullReferenceException.
                foreach (var item in BitPatterns)
                {
                    if (!item.matchesUid(uid)) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// XmlSerializer needs the root element name and XML namespace given in XmlRoot before it
        /// will read the document into this type.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [XmlRoot(ElementName = "ISO7816ManufacturerNameConfigEntries", Namespace = "http://www.torvozo.com/cp")]
        public class ISO7816ManufacturerNameConfigEntries
        {
            [XmlArray(ElementName = "ICManufacturers")]
            [XmlArrayItem(ElementName = "ICManufacturer")]
            public List<EnumToStringMapping> ManufacturerNames { get; set; }
        }
    }

    /// <summary>
    /// Explicit values let an integer manufacturer code convert to a member with a plain cast and
    /// back again.
    /// </summary>
    public enum ISO7816ManufacturerEnum
    {
        Motorola = 1,
        STMicroelectronics = 2,
        Hitachi = 2,
        NXP = 4,
        Infineon = 5,
        Cylink = 6,
        TexasInstruments = 7,
        Fujitsu = 8,
        Matsushita = 9,
        NEC = 10,
        Oki = 11,
        Toshiba = 12,
        Mitsubishi = 13,
        Samsung = 14,
        Hynix = 15,
        LG = 16,
        EmosynEM = 17,
        Inside = 18,
        Orga = 19,
        Sharp = 20,
        Atmel = 21,
        EM = 22,
        KSW = 23,
        ZMD = 24,
        Xicor = 25,
        Sony = 26,
        MalaysiaMicroelectronic = 27,
        Emosyn = 28,
        ShanghaiFudan = 29,
        Magellan = 30,
        Melexis = 31,
        Renesas = 32,
        Tagsys = 33,
        Transcore = 34,
        ShanghaiBelling = 35,
        Masktech = 36,
        Innovision = 37,
        HitachiULSI = 38,
        Cypak = 39,
        Ricoh = 40,
        ASK = 41,
        Unicore = 42,
        DallasMaxim = 43,
        Impinj = 44,
        RightPlug = 45,
        Broadcom = 46,
        MStar = 47,
        BeeDar = 48,
        RFIDsec = 49,
        Schweizer = 50,
        AMIC = 51,
        Mikron = 52,
        Fraunhofer = 53,
        IDS = 54,
        Kovio = 55,
        HMT = 56,
        SiliconCraft = 57,
        AdvancedFilm = 58,
        Nitecrest = 59,
        Verayo = 60,
        HID = 61,
        Productivity = 62,
        Austriamicrosystems = 63,
        Gemalto = 64
    }
}
