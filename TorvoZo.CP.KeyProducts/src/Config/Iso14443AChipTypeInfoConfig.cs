/*
 * XML-bound configuration for an ISO 14443A chip type, extending Iso14443AChipTypeInfo with
 * hexBinary fields and nullable capability flags. The byte-array setters check their input while
 * the XML is read, so a missing or malformed value stops loading with an
 * InvalidOperationException. The answer-to-request bytes are also turned into a numeric value.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
	public class Iso14443AChipTypeInfoConfig : Iso14443AChipTypeInfo
	{
	    private byte[] selectAcknowledgeHexByte;
	    private byte[] answerToRequestTypeAHexBytes;

		public Iso14443AChipTypeInfoConfig()
		{
		}

        public int ManufacturerCode { get; set; }

        [XmlElement(DataType = "hexBinary")]
        public byte[] SelectAcknowledgeHexByte
        {
            get { return selectAcknowledgeHexByte; }
            // Null or empty input throws through CheckByteArrayValue, and any non-empty length is
            // accepted.
            set { selectAcknowledgeHexByte = CheckByteArrayValue(value, "SelectAcknowledgeHexByte"); }
        }

        [XmlElement(DataType = "hexBinary")]
        public byte[] AnswerToRequestTypeAHexBytes
        {
            get { return answerToRequestTypeAHexBytes; }
            set 
            { 
                answerToRequestTypeAHexBytes = CheckByteArrayValue(value, "AnswerToRequestTypeAHexBytes");

                // Exactly two bytes are needed to form the 16-bit value below.
                if(answerToRequestTypeAHexBytes.Length != 2)
                    throw new InvalidOperationException("The specified value for the parameter 'AnswerToRequestTypeAHexBytes' in the corresponding ISO14443ChipType-XML-file is missing or in the wrong format.");

                // Both bytes are formatted as two-digit hex and the joined text is parsed, so the
                // first byte becomes the high byte: 0x44, 0x00 gives "4400", which is 0x4400 or
                // 17408.
                AnswerToRequestTypeAValue = ushort.Parse(
                    answerToRequestTypeAHexBytes[0].ToString("x2", CultureInfo.InvariantCulture) +
                    answerToRequestTypeAHexBytes[1].ToString("x2", CultureInfo.InvariantCulture),
                    System.Globalization.NumberStyles.AllowHexSpecifier);
            }
        }

        /// <summary>
        /// This can also be assigned on its own, but the AnswerToRequestTypeAHexBytes setter
        /// overwrites it.
        /// </summary>
        public UInt16 AnswerToRequestTypeAValue { get; set; }
        
        [XmlElement(DataType = "hexBinary")]
        public byte[] ChipTypeIdentificationCodingHexBytes{ get; set; }
        
        [XmlElement(DataType = "hexBinary")]
        public byte[] UID1HexByte { get; set; }

        [XmlElement(DataType = "hexBinary")]
        public byte[] VersionHexBytes { get; set; }

        [XmlElement(DataType = "boolean", Type = typeof(bool?))]
        public bool? CanDeselectVirtualCard { get; set; }

        [XmlElement(DataType = "boolean", Type = typeof(bool?))]
        public bool? CanAuthenticate { get; set; }

        /// <summary>
        /// The parameter name goes into the exception text so the faulty XML element can be found.
        /// </summary>
        private byte[] CheckByteArrayValue(byte[] byteArray, string parameterName)
        {
            if(byteArray == null || byteArray.Length == 0)
                throw new InvalidOperationException("The specified value for the parameter '" + parameterName + "' " +
                    "in the corresponding ISO14443ChipType-XML-file is missing or in the wrong format.");
            return byteArray; 
        }
	}
}
