namespace TorvoZo.Oss.DataCarriers
{
    using System;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    using TorvoZo.CP.KeyProducts;

    ///
    /// <summary>
    /// Represents card flag information.
    /// </summary>
    ///
    /// <remarks>
    /// The values in card flags are contained in the chip data (execept the <see cref="Name"/>
    /// property, which may be the name stored in the chip, the card model name or derived from
    /// the descriptive text or an empty string if no other identification of the card model is
    /// available).
    /// </remarks>
    ///
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
    public class CardFlags : ICloneable
    {
        ///
        /// <summary>
        /// The card information represented as flag enumeration values.
        /// </summary>
        ///
        /// <remarks>
        /// The additional card information is optional and may be ignored for a requested locking
        /// job, if the related hardware device does not support these information.
        /// </remarks>
        ///
        [Flags]
        [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
        public enum CardInfo
        {
            ///
            /// <summary>
            /// No additional information is specified.
            /// </summary>
            ///
            None = 0x00000000,

            ///
            /// <summary>
            /// For money chips only.
            /// </summary>
            ///
            /// <remarks>
            /// Card can only be used by one remote device for coding - e.g., the card can only be
            /// recharged once after each payment.
            /// </remarks>
            ///
            OneTimeCodable = 0x00000001,
            RFU1 = 0x00000002,
            RFU2 = 0x00000004,
            RFU3 = 0x00000008,

            ///
            /// <summary>
            /// Web (server) only access - no interactively used devices can be accessed.
            /// </summary>
            ///
            /// <remarks>
            /// This may be used for Web shop or server based situation.
            /// </remarks>
            ///
            WebShopUsageOnly = 0x00000010,

            ///
            /// <summary>
            /// The card's DTA number printed on the card surface (non-expirable cards only)
            /// </summary>
            ///
            DtaNumberPrintedOn = 0x00000020,

            ///
            /// <summary>
            /// The card is a hybrid card, including additional RFID hardware parts.
            /// </summary>
            ///
            HybridCard = 0x00000040,

            ///
            /// <summary>
            /// Card surface not printable. Hardware must not try to print at all.
            /// </summary>
            ///
            NotPrintable = 0x00000080,

            ///
            /// <summary>
            /// A country-specific card (set by the simulated coder; beyond the chip's flag byte).
            /// </summary>
            ///
            CountrySpecific = 0x00000100,
        }

        /// <summary>
        /// The thermal restrictions a <see cref="CardFlags"/> card has.
        /// </summary>
        public enum ThermalType
        {
            ///
            /// <summary>
            /// unknown.
            /// </summary>
            ///
            Undefined = -1,

            ///
            /// <summary>
            /// The card supports one-time thermal printing on full size (CR80) card surface.
            /// </summary>
            ///
            OneTimePrintableFullSize = 0,

            ///
            /// <summary>
            /// The card supports one-time thermal printing on partial size card surface (size depends on
            /// the used thermal printhead).
            /// </summary>
            ///
            OneTimePrintablePartialSize = 1,

            ///
            /// <summary>
            /// The card supports repeatedly thermal printing (and subsequently thermal re-write action)
            /// on full size (CR80) card surface.
            /// </summary>
            ///
            ThermoReWriteFullSize = 2,

            ///
            /// <summary>
            /// The card supports repeatedly thermal printing (and subsequently thermal re-write action)
            /// on partial size card surface (size depends on the used thermal printhead).
            /// </summary>
            ///
            ThermoReWritePartialSize = 3,

            ///
            /// <summary>
            /// The card supports repeatedly thermal printing (through partial size stripe location) on a
            /// standard size card surface.
            /// </summary>
            ///
            ThermoReWriteStripe = 4,
            RFU1 = 5,
            RFU2 = 6,
            NotPrintable = 7,
            // Thermal tickets TicketHandler (064) tells apart: 1-inch and 2-inch thermal stripes
            // and the semi-cover thermal ticket.
            Thermal1Inch = 8,
            Thermal2Inch = 9,
            ThermalSemiCoverTicket = 10,
        }

        /// <summary>
        /// The format types a <see cref="CardFlags"/> card has.
        /// </summary>
        public enum Format
        {
            ///
            /// <summary>
            /// unknown.
            /// </summary>
            ///
            Undefined = -1,
            Unformatted = 0,
            Proprietary = 1,
            FlexSpace = 2,
            FreeSpaceDirectoryOnly = 3,
            FormatAdaption = 4,
            SkiPark = 5,
            ProprietaryEncryption = 6,
        }

        /// <summary>
        /// The structure types a <see cref="CardFlags"/> card has.
        /// </summary>
        public enum Structure
        {
            ///
            /// <summary>
            /// unknown.
            /// </summary>
            ///
            Undefined = -1,
            IsoId1Laminated = 0,
            IsoId1Plastics = 1,
            IsoId1Paper = 2,
            KeyRing = 3,
            KeyWrist = 4,
            KeyWatch = 5,
            [Obsolete("use value 'KeyWatch' instead!")]
            SwatchAccess = 5,
            RFU_06 = 6,
            [Obsolete("do not use any more!")]
            LaksSwatch = 6,
            IsoId3Laminated = 7,

            ///
            /// <summary>
            /// Extra large card with 100 mm height.
            /// </summary>
            ///
            [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "x")]
            [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XXL")]
            [Obsolete("use value 'XL45x100Laminated' instead!")]
            XXL45x100Laminated = 8,
            XL45x100Laminated = 8,
            KeywristDisposable = 9,
            RFU1 = 10,
            RFU2 = 11,
            RFU3 = 12,
            RFU4 = 13,
            RFU5 = 14,
            RFU6 = 15,
            Standard = 16,
            StandardWithReusableBackSide = 17,
            WideFormatWithReusableBackSide = 18,
            TopDomeWithReusableBackSide = 19,
            BackDomeWithReusableBackSide = 20,
            WideFormatPagedAdsWithReusableBackSide = 21,
            NarrowFormatPagedAdsWithReusableBackSide = 22,
        }

        /// <summary>
        /// The manufacturer category types a <see cref="CardFlags"/> card has.
        /// </summary>
        public enum ManufacturerCategory
        {
            ///
            /// <summary>
            /// unknown.
            /// </summary>
            ///
            Undefined = -1,
            Torvozo = 0,
            [Obsolete("use value 'Axess' instead!")]
            Axxess = 2,
            Axess = 2,
            Other = 3,

            ///
            /// <summary>
            /// Mifare-compatible cards of any maker (the simulated coder's; a chip's flags carry
            /// only 0 to 3).
            /// </summary>
            ///
            MifareCompatible = 4,
        }

        /// <summary>
        /// The manufacturer types a <see cref="CardFlags"/> card has.
        /// </summary>
        public enum Manufacturer
        {
            ///
            /// <summary>
            /// unknown.
            /// </summary>
            ///
            Undefined = -1,
            None = 0,
            [Obsolete("use value 'None' instead!")]
            TorvozoHQ = 0,

            ///
            /// <summary>
            /// TorvoZo itself (code 0, the TorvoZo HQ of older cards).
            /// </summary>
            ///
            Torvozo = 0,
            NagraID = 1,

            ///
            /// <summary>
            /// Vision-Card.
            /// </summary>
            ///
            [Obsolete("use value 'ExceetCardGroup' instead!")]
            VisionCard = 2,
            ExceetCardGroup = 2,
            Fleischhauer = 3,
            Swatch = 4,

            ///
            /// <summary>
            /// for testing purposes only (Pre-Lam sales sample).
            /// </summary>
            ///
            TORVOZOPrelamSales = 5,
            [Obsolete("use value 'EM' instead!")]
            RFIDnPrint = 6,
            EM = 6,
            TorvozoRFU1 = 7,
            RFU1 = 8,
            RFU2 = 9,
            RFU3 = 10,
            RFU4 = 11,
            RFU5 = 12,
            RFU6 = 13,
            RFU7 = 14,
            RFU8 = 15,
            AxessH = 16,
            AxessG = 17,
            AxessF = 18,
            AxessE = 19,
            AxessD = 20,
            AxessC = 21,
            AxessB = 22,
            AxessA = 23,
            Paragon = 24,
            Isra = 25,
            Picdi = 26,
            Modulistica = 27,
            RFU9 = 28,
            RFU10 = 29,
            RFU11 = 30,
            RFU12 = 31,
        }

        ///
        /// <summary>
        /// Creates card flags.
        /// </summary>
        ///
        /// <param name="chipFlagsVersion">
        /// The version number of the card flags. Currently not used.
        /// </param>
        /// <param name="chipFlagsBytes">
        /// The card flags represented as byte array.
        /// </param>
        ///
        /// <returns>
        /// The created card flags as new instance on the heap.
        /// </returns>
        ///
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "chipFlagsVersion")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bytes")]
        public static CardFlags Create(int chipFlagsVersion, byte[] chipFlagsBytes)
        {
            // Stays null on null input, empty input or any parse failure, so callers must check
            // the result for null rather than catching an exception.
            CardFlags result = null;
            // An empty array is treated the same as null: nothing is parsed and null is returned.
            if ((chipFlagsBytes != null) && (chipFlagsBytes.Length > 0))
            {
                try
                {
                    // Any exception thrown while parsing is caught below and only traced, so a
                    // malformed chip block yields null instead of propagating.
                    DataCarrierInfo carrierInfo = DataCarrierInfo.ParseCardFlags(chipFlagsBytes);
                    CardInfo info = (CardInfo)carrierInfo.InfoFlags;
                    ThermalType thermalType = (ThermalType)carrierInfo.ThermalType;
                    Structure structure = (Structure)carrierInfo.Structure;
                    Format format = (Format)carrierInfo.Format;
                    // Category and code stay Undefined when the parsed info carries no
                    // manufacturer entry.
                    ManufacturerCategory category = ManufacturerCategory.Undefined;
                    Manufacturer manufacturer = Manufacturer.Undefined;
                    // Starts empty rather than null because the constructor below rejects a null
                    // manufacturer name.
                    string manuName = string.Empty;
                    if (carrierInfo.Manufacturer != null)
                    {
                        category = (ManufacturerCategory)carrierInfo.Manufacturer.Category;
                        manufacturer = (Manufacturer)carrierInfo.Manufacturer.Code;

                        // A null or empty parsed name leaves manuName as the empty string, keeping
                        // it non-null for the constructor.
                        if (!(string.IsNullOrEmpty(carrierInfo.Manufacturer.Name)))
                        {
                            manuName = carrierInfo.Manufacturer.Name;
                        }
                    }

                    // Only the first parsed name is kept; with no names the model name stays
                    // empty, which the constructor accepts.
                    string name = string.Empty;
                    if (carrierInfo.Names.Count > 0)
                    {
                        name = carrierInfo.Names[0];
                    }

                    // The original byte array is stored as raw data without copying, so later
                    // changes to the caller's array show through Data.
                    result = new CardFlags(
                        chipFlagsBytes,
                        name,
                        info,
                        thermalType,
                        structure,
                        format,
                        category,
                        manufacturer,
                        manuName);
                }
                catch (Exception error)
                {
                    // The failure is only written to trace output; the caller sees nothing but a
                    // null result.
                    Trace.WriteLine("CardFlags.CreateCardFlags() failed - " + error.ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// Name and manufacturer name default to empty strings so ToString and Xml can rely on them
        /// being non-null.
        /// </summary>
        string _name = string.Empty;
        /// <summary>
        /// No initializer, so it defaults to CardInfo.None (0), unlike the other enum fields, which
        /// default to Undefined (-1).
        /// </summary>
        CardInfo _cardInfo;
        ThermalType _thermalType = ThermalType.Undefined;
        Structure _structure = Structure.Undefined;
        Format _format = Format.Undefined;
        ManufacturerCategory _manufacturerCategory = ManufacturerCategory.Undefined;
        Manufacturer _manufacturerCode = Manufacturer.Undefined;
        string _manufacturerName = string.Empty;
        /// <summary>
        /// Starts as an empty array so the copy constructor can read its Length even on a
        /// default-constructed instance.
        /// </summary>
        byte[] _rawData = new byte[0];

        ///
        /// <summary>
        ///  Initializes a new instance of the <see cref="CardFlags"/> class.
        /// </summary>
        ///
        public CardFlags()
            : base()
        {
        }

        ///
        /// <summary>
        /// Creates immutable card flags.
        /// </summary>
        ///
        /// <param name="data">
        /// The encoded data.
        /// </param>
        /// <param name="name">
        /// The card model's display name.
        /// </param>
        /// <param name="cardInfo">
        /// The card information.
        /// </param>
        /// <param name="thermalType">
        /// The thermal type information.
        /// </param>
        /// <param name="structure">
        /// The structure information.
        /// </param>
        /// <param name="format">
        /// The segment format information.
        /// </param>
        /// <param name="manuCategory">
        /// The manufacturer's category.
        /// </param>
        /// <param name="manufacturer">
        /// The manufacturer information.
        /// </param>
        /// <param name="manufacturerName">
        /// The manufacturer's name.
        /// </param>
        ///
        /// <exception cref="ArgumentNullException">
        ///  <paramref name="name"/> is a null reference –or–
        ///  <paramref name="manufacturerName"/> is a null reference.
        /// </exception>
        ///
        public CardFlags(
            byte[] data,
            string name,
            CardInfo cardInfo,
            ThermalType thermalType,
            Structure structure,
            Format format,
            ManufacturerCategory manuCategory,
            Manufacturer manufacturer,
            string manufacturerName)
            : base()
        {
            // Both strings are checked before any field is assigned, so a rejected call leaves no
            // partly built instance.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (manufacturerName == null)
            {
                throw new ArgumentNullException("manufacturerName");
            }

            // The data array is stored as given; null is not rejected here, unlike in the Data
            // setter.
            _rawData = data;
            _name = name;
            _cardInfo = cardInfo;
            _thermalType = thermalType;

            _structure = structure;
            _manufacturerCategory = manuCategory;
            _manufacturerCode = manufacturer;
            _manufacturerName = manufacturerName;

            _format = format;
        }

        ///
        /// <summary>
        /// Creates immutable card flags;
        /// </summary>
        ///
        /// <param name="data">
        /// The encoded data.
        /// </param>
        /// <param name="cardInfo">
        /// The card information.
        /// </param>
        /// <param name="thermalType">
        /// The thermal type information.
        /// </param>
        /// <param name="structure">
        /// The structure information.
        /// </param>
        /// <param name="manuCategory">
        /// The manufacturer's category.
        /// </param>
        /// <param name="manufacturer">
        /// The manufacturer information.
        /// </param>
        /// <param name="format">
        /// The segment format information.
        /// </param>
        /// <param name="segmentId">
        /// The chip segment ID. Currently not used.
        /// </param>
        ///
        public CardFlags(
            byte[] data,
            CardInfo cardInfo,
            ThermalType thermalType,
            Structure structure,
            int segmentId,
            ManufacturerCategory manuCategory,
            Manufacturer manufacturer,
            Format format)
            : base()
        {
            // Name and manufacturer name keep their empty-string defaults; segmentId is accepted
            // but never stored.
            _rawData = data;
            _cardInfo = cardInfo;
            _thermalType = thermalType;

            _structure = structure;
            _manufacturerCategory = manuCategory;
            _manufacturerCode = manufacturer;

            _format = format;
        }

        ///
        /// <summary>
        /// Creates immutable card flags;
        /// </summary>
        ///
        /// <param name="cardInfo">
        /// The card information.
        /// </param>
        /// <param name="thermalType">
        /// Thermal information.
        /// </param>
        /// <param name="structure">
        /// The card structure.
        /// </param>
        /// <param name="manufacturer">
        /// The card manufacturer.
        /// </param>
        ///
        public CardFlags(
            CardInfo cardInfo,
            ThermalType thermalType,
            Structure structure,
            Manufacturer manufacturer)
            : base()
        {
            // Format and manufacturer category keep their Undefined defaults, and raw data stays
            // an empty array.
            _cardInfo = cardInfo;
            _thermalType = thermalType;

            _structure = structure;
            _manufacturerCode = manufacturer;
        }

        ///
        /// <summary>
        /// Gets or sets the display name of the referenced card model.
        /// </summary>
        ///
        /// <remarks>
        /// This property may be the name stored in the chip, the card model name or derived from
        /// the descriptive text or an empty string if no other identification of the card model is
        /// available.
        /// </remarks>
        ///
        /// <exception cref="ArgumentNullException">
        /// The value for the <see cref="Name"/> property is a null reference.
        /// </exception>
        ///
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                // Rejects null so the empty-string invariant on the name holds after construction.
                if (value == null)
                {
                    throw new ArgumentNullException("Name");
                }

                _name = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the card information.
        /// </summary>
        ///
        public CardInfo CardInformation
        {
            get
            {
                return _cardInfo;
            }

            set
            {
                _cardInfo = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the physical thermal restriction type of the referenced card model.
        /// </summary>
        ///
        /// <remarks>
        /// The value specifies the locker action a <see cref="CardFlags"/> card requires. On
        /// terminal side, the <see cref="CardFlags.ThermalType"/> property allows or denies a
        /// physical locking action.
        /// </remarks>
        ///
        public ThermalType ThermalTypeInfo
        {
            get
            {
                return _thermalType;
            }

            set
            {
                _thermalType = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the structure of the referenced card model.
        /// </summary>
        ///
        public Structure StructureInfo
        {
            get
            {
                return _structure;
            }

            set
            {
                _structure = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the format type of the referenced card model.
        /// </summary>
        ///
        public Format FormatInfo
        {
            get
            {
                return _format;
            }

            set
            {
                _format = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the segment identifier of the referenced card model.
        /// </summary>
        ///
        [Obsolete("do not use any more!")]
        public int SegmentIdentifier
        {
            get
            {
                // Always reports 1, and the setter discards any value.
                return 1;
            }

            set
            {
            }
        }

        ///
        /// <summary>
        /// Gets or sets the manufacturer's category information of the referenced card model.
        /// </summary>
        ///
        public ManufacturerCategory ManufacturerCategoryInfo
        {
            get
            {
                return _manufacturerCategory;
            }

            set
            {
                _manufacturerCategory = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the manufacturer of the referenced card model.
        /// </summary>
        ///
        public Manufacturer ManufacturerInfo
        {
            get
            {
                return _manufacturerCode;
            }

            set
            {
                _manufacturerCode = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the name of the manufacturer of the referenced card model.
        /// </summary>
        ///
        /// <remarks>
        /// This value may be empty, e.g., if the card is read from a chip.
        /// </remarks>
        ///
        /// <exception cref="ArgumentNullException">
        /// The value for the <see cref="ManufacturerName"/> property is a null reference.
        /// </exception>
        ///
        public string ManufacturerName
        {
            get
            {
                return _manufacturerName;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ManufacturerName");
                }

                _manufacturerName = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the raw data of the referenced card flags as byte array.
        /// </summary>
        ///
        /// <exception cref="ArgumentNullException">
        /// The property is set to a null reference.
        /// </exception>
        ///
        [XmlAttribute(AttributeName = "RawData", DataType = "hexBinary")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public byte[] Data
        {
            get
            {
                // Returns the stored array itself, so callers that modify it change this instance.
                return _rawData;
            }

            set
            {
                // Null is refused here to keep the raw data non-null for the copy constructor.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _rawData = value;
            }
        }

        ///
        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="CardFlags"/> instance.
        /// </summary>
        ///
        public override string ToString()
        {
            StringBuilder xmlString = new StringBuilder();
            xmlString.Append("CardFlags:");

            // The name is left out when empty.
            if (!string.IsNullOrEmpty(_name))
            {
                xmlString.Append("  Name=");
                xmlString.Append(_name);
            }

            xmlString.Append("  Info=(");
            // Flags combinations render as comma-separated names, for example "OneTimeCodable,
            // HybridCard".
            xmlString.Append(_cardInfo.ToString());
            xmlString.Append(")");

            xmlString.Append("  Thermal=");
            xmlString.Append(_thermalType.ToString());
            xmlString.Append("  Structure=");
            xmlString.Append(_structure.ToString());
            xmlString.Append("  Format=");
            xmlString.Append(_format.ToString());
            xmlString.Append("  ManufacturerCode=");
            xmlString.Append(_manufacturerCode.ToString());
            xmlString.Append("  ManufacturerType=");
            xmlString.Append(_manufacturerCategory.ToString());

            if (!string.IsNullOrEmpty(_manufacturerName))
            {
                xmlString.Append("  ManufacturerName=");
                xmlString.Append(_manufacturerName);
            }

            return xmlString.ToString();
        }

        ///
        /// <summary>
        /// Converts card flags to XML.
        /// </summary>
        ///
        /// <param name="xmlWriter">
        /// The output XML writer.
        /// </param>
        ///
        /// <exception cref="ArgumentNullException">
        /// The specified <see cref="XmlWriter"/> is a null reference.
        /// </exception>
        ///
        public void Xml(XmlWriter xmlWriter)
        {
            if (xmlWriter == null)
            {
                throw new ArgumentNullException("xmlWriter");
            }

            xmlWriter.WriteStartElement("CardFlags");

            // only for UI purposes!
            if (!string.IsNullOrEmpty(_name))
            {
                xmlWriter.WriteAttributeString("Name", _name);
            }

            // Enums are written by name; aliased values such as KeyWatch and SwatchAccess (both 5)
            // share a number, so the name written for them is not the member the caller used.
            xmlWriter.WriteAttributeString("CardInfo", _cardInfo.ToString());
            xmlWriter.WriteAttributeString("Thermal", _thermalType.ToString());
            xmlWriter.WriteAttributeString("Structure", _structure.ToString());
            xmlWriter.WriteAttributeString("Format", _format.ToString());

            xmlWriter.WriteAttributeString("ManufacturerType", _manufacturerCategory.ToString());
            xmlWriter.WriteAttributeString("ManufacturerCode", _manufacturerCode.ToString());

            // The manufacturer name attribute is omitted when empty, which is the value Create
            // leaves when the chip supplies none.
            if (!string.IsNullOrEmpty(_manufacturerName))
            {
                xmlWriter.WriteAttributeString("ManufacturerName", _manufacturerName);
            }

            xmlWriter.WriteEndElement();
        }

        ///
        /// <summary>
        /// Initializes a new instance of the <see cref="CardFlags"/> class with specified object.
        /// </summary>
        ///
        /// <param name="obj">
        /// The object to clone as <see cref="CardFlags"/> instance.
        /// </param>
        /// <remarks>
        /// The method performs a deep copy.
        /// </remarks>
        ///
        /// <exception cref="ArgumentNullException">
        /// The specified object is a null reference.
        ///</exception>
        public CardFlags(CardFlags obj)
            : base()
        {
            // The null check runs before any field access, so a null argument gives
            // ArgumentNullException, not NullReferenceException.
            if (obj == null)
            {
                throw new ArgumentNullException("obj", "The specified 'card flags' instance must not be a null reference!");
            }

            _name = obj._name;
            _cardInfo = obj._cardInfo;
            _thermalType = obj._thermalType;
            _structure = obj._structure;

            _manufacturerCategory = obj._manufacturerCategory;
            _manufacturerCode = obj._manufacturerCode;
            _manufacturerName = obj._manufacturerName;

            _format = obj._format;

            // Copies the byte array so the clone and the source do not share raw data; this fails
            // if the source's raw data was set to null through a constructor.
            _rawData = new byte[obj._rawData.Length];
            Array.Copy(obj._rawData, _rawData, obj._rawData.Length);
        }

        ///
        /// <summary>
        /// Makes a copy of this instance.
        /// </summary>
        ///
        /// <returns>
        /// The new card flags as a new instance.
        /// </returns>
        ///
        public CardFlags Clone()
        {
            return new CardFlags(this);
        }

        ///
        /// <summary>
        /// Makes a copy of this instance.
        /// </summary>
        ///
        /// <returns>
        /// The new card flags as a new instance.
        /// </returns>
        ///
        object ICloneable.Clone()
        {
            return new CardFlags(this);
        }
    }
}
