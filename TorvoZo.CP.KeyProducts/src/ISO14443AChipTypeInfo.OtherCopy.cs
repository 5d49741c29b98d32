/*
 * Holds the description of an ISO/IEC 14443 type A chip type and, in the Config subclass, the
 * extra raw values read from an ISO14443ChipType XML file. The base class is a plain set of
 * properties, and its copy constructor duplicates the seven base fields. The Config subclass adds
 * hex-encoded byte arrays that XmlSerializer fills through their setters, and two of those setters
 * reject missing data. Setting the answer-to-request bytes also derives AnswerToRequestTypeAValue,
 * so the stored number depends on which of the two properties is assigned last.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Globalization;

namespace TorvoZo.CP.KeyProducts
{
    // Siehe ISO/IEC 14443-3 Identification Card 
    //   -> Contactless integrated circuit(s) cards - Proximity 
    //   Cards , endtion 2001-04-05
    public class ISO14443AChipTypeInfo
    {
        /// <summary>
        /// Backing fields with no validation, so they stay null, 0 or false until a setter or the
        /// copy constructor assigns them.
        /// </summary>
        private string _Name;
        private Iso7816Manufacturer _Manufacturer;
        private Technology _Technology;
        private int _MemorySizeInBytes;
        private int _SecurityLevel;
        private bool _IsISO14443_4Supported;
        private bool _IsReleasedChip;

        public ISO14443AChipTypeInfo() { }

        public ISO14443AChipTypeInfo(ISO14443AChipTypeInfo chipType)
        {
            // Copies through the source's public getters, so a null chipType throws
            // NullReferenceException; only base fields are copied, so a Config source loses its
            // hex values.
            _Name = chipType.Name;
            _Manufacturer = chipType.Manufacturer;
            _Technology = chipType.Technology;
            _MemorySizeInBytes = chipType.MemorySizeInBytes;
            _SecurityLevel = chipType.SecurityLevel;
            _IsISO14443_4Supported = chipType.IsISO14443_4Supported;
            _IsReleasedChip = chipType.IsReleasedChip;
        }

        /// <summary>
        /// Excluded from XML, so after deserialization Technology keeps the enum's default until
        /// code sets it.
        /// </summary>
        [XmlIgnore]
        public Technology Technology
        {
            get { return _Technology; }
            set { _Technology = value; }
        }

        public Iso7816Manufacturer Manufacturer
        {
            get { return _Manufacturer; }
            set { _Manufacturer = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int MemorySizeInBytes
        {
            get { return _MemorySizeInBytes; }
            set { _MemorySizeInBytes = value; }
        }

        public int SecurityLevel
        {
            get { return _SecurityLevel; }
            set { _SecurityLevel = value; }
        }

        public bool IsISO14443_4Supported
        {
            get { return _IsISO14443_4Supported; }
            set { _IsISO14443_4Supported = value; }
        }

        public bool IsReleasedChip
        {
            get { return _IsReleasedChip; }
            set { _IsReleasedChip = value; }
        }
    }

    namespace Config
    {
        /// <summary>
        /// Hidden from designers and IntelliSense; XmlSerializer creates it from the chip-type XML
        /// file, and it inherits every descriptive property of the base class.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public class ISO14443AChipTypeInfoConfig : ISO14443AChipTypeInfo
        {
            private int _ManufacturerCode;
            private byte[] _SelectAcknowledgeHexByte;
            private byte[] _AnswerToRequestTypeAHexBytes;
            private ushort _AnswerToRequestTypeAValue;
            private byte[] _ChipTypeIdentificationCodingHexBytes;
            private byte[] _UID1HexByte;
            /// <summary>
            /// Nullable so that an absent element stays null and can be told apart from an explicit
            /// false.
            /// </summary>
            private Nullable<Boolean> _CanDeselectVirtualCard;
            private byte[] _VersionHexBytes;
            private Nullable<Boolean> _CanAuthenticate;

            public ISO14443AChipTypeInfoConfig() { }
     

            public int ManufacturerCode
            {
                get { return _ManufacturerCode; }
                set { _ManufacturerCode = value; }
            }

            /// <summary>
            /// DataType hexBinary makes XmlSerializer read and write the array as hexadecimal text,
            /// two digits per byte.
            /// </summary>
            [XmlElement(DataType = "hexBinary")] 
            public byte[] SelectAcknowledgeHexByte
            {
                get { return _SelectAcknowledgeHexByte; }
                // Null or empty input throws here, unlike the hex arrays further down, which
                // accept any value including null.
                set { _SelectAcknowledgeHexByte = CheckByteArrayValue(value, "SelectAcknowledgeHexByte"); }
            }

            [XmlElement(DataType = "hexBinary")] 
            public byte[] AnswerToRequestTypeAHexBytes
            {
                get { return _AnswerToRequestTypeAHexBytes; }
                set 
                {
                    // The null and empty check runs first, so the length test below always has an
                    // array to inspect.
                    _AnswerToRequestTypeAHexBytes = CheckByteArrayValue(value, "AnswerToRequestTypeAHexBytes");
                    // formats the 2-byte hex to decimal ushort value
                    if (_AnswerToRequestTypeAHexBytes.Length != 2)
                    {
                        // The field has already been overwritten when this throws, while
                        // AnswerToRequestTypeAValue keeps its earlier value.
                        throw new Exception("The specified value for the parameter 'AnswerToRequestTypeAHexBytes'" +
                            " in the belonging ISO14443ChipType-XML-file is missing or in the wrong format.");
                    }
                    else
                    {
                        // Writes each byte as two lowercase hex digits with the first byte as the
                        // high part, then parses the text as hexadecimal; for example {0x00, 0x44}
                        // gives "0044" and 68, and {0x03, 0x04} gives "0304" and 772.
                        _AnswerToRequestTypeAValue = 
                            ushort.Parse(string.Concat(_AnswerToRequestTypeAHexBytes[0].ToString("x2",
                            CultureInfo.InvariantCulture), _AnswerToRequestTypeAHexBytes[1].ToString("x2",
                            CultureInfo.InvariantCulture)), NumberStyles.AllowHexSpecifier);
                    }
                }
            }

            /// <summary>
            /// ushort is not CLS-compliant, hence the attribute. The setter writes the field
            /// directly, so a later assignment here replaces the value derived from
            /// AnswerToRequestTypeAHexBytes, and the reverse also holds.
            /// </summary>
            [CLSCompliant(false)]
            public ushort AnswerToRequestTypeAValue
            {
                get { return _AnswerToRequestTypeAValue; }
                set { _AnswerToRequestTypeAValue = value; }
            }

            [XmlElement(DataType = "hexBinary")] 
            public byte[] ChipTypeIdentificationCodingHexBytes
            {
                get { return _ChipTypeIdentificationCodingHexBytes; }
                set { _ChipTypeIdentificationCodingHexBytes = value; }
            }

            [XmlElement(DataType = "hexBinary")] 
            public byte[] UID1HexByte
            {
                get { return _UID1HexByte; }
                set { _UID1HexByte = value; }
            }

            [XmlElement(DataType = "hexBinary")] 
            public byte[] VersionHexBytes
            {
                get { return _VersionHexBytes; }
                set { _VersionHexBytes = value; }
            }

            /// <summary>
            /// Maps the element to an xs:boolean while the property stays nullable, so a missing
            /// element leaves null.
            /// </summary>
            [XmlElement(DataType = "boolean", Type = typeof(Nullable<Boolean>))]
            public Nullable<Boolean> CanDeselectVirtualCard
            {
                get { return _CanDeselectVirtualCard; }
                set { _CanDeselectVirtualCard = value; }
            }

            [XmlElement(DataType = "boolean", Type = typeof(Nullable<Boolean>))]
            public Nullable<Boolean> CanAuthenticate
            {
                get { return _CanAuthenticate; }
                set { _CanAuthenticate = value; }
            }

            /// <summary>
            /// Guard for required byte arrays: it returns the same array when it holds at least one
            /// byte and otherwise throws a plain Exception that names the property and the
            /// chip-type XML file.
            /// </summary>
            private byte[] CheckByteArrayValue(byte[] byteArray, string parameterName)
            {
                if (byteArray == null || byteArray.Length == 0)
                {
                    throw new Exception("The specified value for the parameter '" + parameterName + 
                        "' in the belonging ISO14443ChipType-XML-file is missing or in the wrong format.");
                }
                else
                {
                    return byteArray;
                }
            }
        }
    }
}
