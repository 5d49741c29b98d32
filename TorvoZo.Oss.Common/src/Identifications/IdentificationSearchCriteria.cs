/*
 * Mutable property bags that describe what to look for when searching identifications. The base
 * class holds one Identificator string, and each subclass adds the fields of one medium: data
 * carrier, licence plate, barcode, RFID, magnet, credit card or generic.
 * IdentificationHelper.CreateIdentificationSearchCriteria returns null for a null identification
 * and otherwise asks the identification itself for its criteria. The value-typed fields are
 * nullable, so a field left unset stays null and can be told apart from a real 0 or a first enum
 * member.
 */
using System;

namespace TorvoZo.Oss.Common.Identifications
{
    public class IdentificationSearchCriteria
    {
        /// <summary>
        /// Inherited by every criteria class below, so it is the one field all of them share.
        /// </summary>
        private string _identificator;

        public string Identificator
        {
            get { return _identificator; }
            set { _identificator = value; }
        }
    }

    public class DataCarrierDescriptorSearchCriteria : IdentificationSearchCriteria
    {
        /// <summary>
        /// Nullable, so a chip id of 0 stays distinct from an unset chip id. The empty descriptor
        /// built by CreateEmptyRFIDTicketIdentification uses chip id 0 and Luhn number 0.
        /// </summary>
        private uint? _chipId;
        private uint? _luhnNumber;

        public uint? ChipId
        {
            get
            {
                return _chipId;
            }
            set
            {
                _chipId = value;
            }
        }

        public uint? LuhnNumber
        {
            get
            {
                return _luhnNumber;
            }
            set
            {
                _luhnNumber = value;
            }
        }
    }

    public class LicensePlateIdentificationSearchCriteria : IdentificationSearchCriteria
    {
        /// <summary>
        /// Only the country is value-typed and nullable. Province, licence type and vehicle are
        /// strings, where null already means unset.
        /// </summary>
        private CountryCode? _countryCode;
        private string _province;
        private string _licenseType;
        private string _vehicle;

        public CountryCode? CountryCode
        {
            get
            {
                return _countryCode;
            }
            set
            {
                _countryCode = value;
            }
        }

        public string Province
        {
            get
            {
                return _province;
            }
            set
            {
                _province = value;
            }
        }

        public string LicenseType
        {
            get
            {
                return _licenseType;
            }
            set
            {
                _licenseType = value;
            }
        }
    
        public string Vehicle
        {
            get
            {
                return _vehicle;
            }
            set
            {
                _vehicle = value;
            }
        }
    }
    
    public class BarcodeIdentificationSearchCriteria : IdentificationSearchCriteria
    {
        /// <summary>
        /// Null means no symbology was given. Any BarcodeSymbology value, Interleaved_2Of5
        /// included, counts as set.
        /// </summary>
        private BarcodeSymbology? _symbology;

        public BarcodeSymbology? Symbology
        {
            get
            {
                return _symbology;
            }
            set
            {
                _symbology = value;
            }
        }
    }

    /// <summary>
    /// Adds no fields, so an RFID search carries only the inherited Identificator.
    /// </summary>
    public class RfidIdentificationSearchCriteria : IdentificationSearchCriteria
    {
    }

    public class MagnetIdentificationSearchCriteria : IdentificationSearchCriteria
    {
        /// <summary>
        /// Named Symbology but typed MagnetRecordingType, matching the Symbology property that
        /// IsEmptyMagnetTicketIdentification reads on MagnetTicketIdentification.
        /// </summary>
        private MagnetRecordingType? _symbology;

        public MagnetRecordingType? Symbology
        {
            get
            {
                return _symbology;
            }
            set
            {
                _symbology = value;
            }
        }
    }

    public class CreditCardIdentificationSearchCriteria : IdentificationSearchCriteria
    {
        /// <summary>
        /// The criteria hold the masked number and card type. The hashed number that
        /// CreditCardIdentification is constructed from has no field of its own here.
        /// </summary>
        private string _maskedNumber;
        private string _cardType;
        
        public string MaskedNumber
        {
            get
            {
                return _maskedNumber;
            }
            set
            {
                _maskedNumber = value;
            }
        }

        public string CardType
        {
            get
            {
                return _cardType;
            }
            set
            {
                _cardType = value;
            }
        }
    }

    public class GenericIdentificationSearchCriteria : IdentificationSearchCriteria
    {
        private string _type;
        private string _subType;
        /// <summary>
        /// Adds ExternalId on top of the Type and SubType that GenericIdentificationPattern also
        /// carries.
        /// </summary>
        private string _externalId;

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public string SubType
        {
            get
            {
                return _subType;
            }
            set
            {
                _subType = value;
            }
        }

        public string ExternalId
        {
            get
            {
                return _externalId;
            }
            set
            {
                _externalId = value;
            }
        }
    }    
}
