using TorvoZo.Oss.Common.Ticketing;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;

namespace TorvoZo.Oss.Common.Identifications
{
    /// <summary>
    /// Offers some helper methods for identifications
    /// </summary>
    public sealed class IdentificationHelper
    {
        /// <summary>
        /// Private constructor; the class offers only static members.
        /// </summary>
        private IdentificationHelper()
        {
        }

        /// <summary>
        /// Determines if a specific <see cref="Identification"/> is a <see cref="RfidTicketIdentification"/>.
        /// </summary>
        /// <param name="identification">Identifaction to check</param>
        /// <returns><value key="true">true</value> if it is a <see cref="RfidTicketIdentification"/> else <value key="false">false</value></returns>
        public static bool IsRfidTicketIdentification(Identification identification)
        {
            // A null identification gives false, because "as" yields null.
            RfidTicketIdentification rtIdentification = identification as RfidTicketIdentification;
            return rtIdentification != null;
        }

        /// <summary>
        /// Determines if a specific <see cref="Identification"/> is a <see cref="DataCarrierDescriptor"/>.
        /// </summary>
        /// <param name="identification">Identifaction to check</param>
        /// <returns><value key="true">true</value> if it is a <see cref="DataCarrierDescriptor"/> else <value key="false">false</value></returns>
        public static bool IsDataCarrierDescriptor(Identification identification)
        {
            DataCarrierDescriptor descriptor = identification as DataCarrierDescriptor;
            return descriptor != null;
        }

        /// <summary>
        /// Determines if a specific <see cref="Identification"/> is a <see cref="BarcodeTicketIdentification"/>.
        /// </summary>
        /// <param name="identification">Identifaction to check</param>
        /// <returns><value key="true">true</value> if it is a <see cref="BarcodeTicketIdentification"/> else <value key="false">false</value></returns>
        public static bool IsBarcodeTicketIdentification(Identification identification)
        {
            BarcodeTicketIdentification barcode = identification as BarcodeTicketIdentification;
            return barcode != null;
        }

        /// <summary>
        /// Determines if a specific <see cref="Identification"/> is a <see cref="MagnetTicketIdentification"/>.
        /// </summary>
        /// <param name="identification">Identifaction to check</param>
        /// <returns><value key="true">true</value> if it is a <see cref="MagnetTicketIdentification"/> else <value key="false">false</value></returns>
        public static bool IsMagnetTicketIdentification(Identification identification)
        {
            MagnetTicketIdentification magnet = identification as MagnetTicketIdentification;
            return magnet != null;
        }

        /// <summary>
        /// Calculates the Luhn number from the given numbers
        /// </summary>
        /// <param name="chipId">The chip identifier</param>
        /// <param name="serialNumber">The serial number</param>
        /// <returns>The calculated Luhn number</returns>
        public static int CalculateLuhnNumber(int chipId, ulong serialNumber)
        {
            // The two numbers are joined as decimal digits with no separator: chipId 5 and
            // serialNumber 123 give "5123". Invariant culture keeps the string pure digits.
            StringBuilder data = new StringBuilder();
            data.Append(chipId.ToString(CultureInfo.InvariantCulture));
            data.Append(serialNumber.ToString(CultureInfo.InvariantCulture));

            return LuhnAlgorithm.CalculateLuhnNumber(data.ToString());
        }

        /// <summary>
        /// Calculates the Luhn number from the given numbers
        /// </summary>
        /// <param name="chipId">The chip identifier</param>
        /// <param name="serialNumber">The serial number</param>
        /// <returns>The calculated Luhn number</returns>
        public static uint CalculateLuhnNumber(uint chipId, ulong serialNumber)
        {
            // The cast to int turns chip ids above int.MaxValue negative. The "-" sign then cannot
            // be parsed as a digit in LuhnAlgorithm, so callers must keep chipId within int range.
            return (uint)(CalculateLuhnNumber((int)chipId, serialNumber));
        }

        /// <summary>
        /// Create a new DataCarrierDescriptor. This method calculates the Luhn number automatically.
        /// </summary>
        /// <param name="chipId">The chip identifier.</param>
        /// <param name="serialNumber">The input material serial number.</param>
        /// <returns>normalized DataCarrierDescriptor</returns>
        public static DataCarrierDescriptor CreateDataCarrierDescriptor(uint chipId, ulong serialNumber)
        {
            // The Luhn number comes from the same chip id and serial number it is stored with.
            uint luhnNumber = CalculateLuhnNumber(chipId, serialNumber);
            return new DataCarrierDescriptor(chipId, serialNumber, luhnNumber);
        }

        /// <summary>
        /// Create a new DataCarrierDescriptor
        /// </summary>
        /// <param name="chipId">The chip identifier.</param>
        /// <param name="serialNumber">The input material serial number.</param>
        /// <param name="luhnNumber">The Luhn number. </param>
        /// <returns>normalized DataCarrierDescriptor</returns>
        public static DataCarrierDescriptor CreateDataCarrierDescriptor(uint chipId, ulong serialNumber, uint luhnNumber)
        {
            return new DataCarrierDescriptor(chipId, serialNumber, luhnNumber);
        }

        /// <summary>
        /// Create a new Identification for a RFID ticket.
        /// </summary>
        /// <param name="serialNumber">The input material serial number.</param>
        /// <returns>normalized Identification</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RFID")]
        public static Identification CreateRFIDTicketIdentification(ulong serialNumber)
        {
            return new RfidTicketIdentification(serialNumber);
        }

        /// <summary>
        /// Create an Identification for a ticket based on the chip id, serial number and the silentChip mode.
        /// </summary>
        /// <param name="chipId">Chip identifier depending on the card type</param>
        /// <param name="serialNumber">The input material serial number.</param>
        /// <param name="ignoreChipId">Determines if RFID or Keycard chip should be genereated</param>
        /// <returns>
        /// Depending on the ignoreChipId:<br/>
        /// <value key="true">RFID identification</value>
        /// <value key="false">DataCarrierDescriptor identification</value>
        /// </returns>
        public static Identification CreateTicketIdentification(uint chipId, ulong serialNumber, bool ignoreChipId)
        {
            // With ignoreChipId the chip id is dropped entirely and no Luhn number is computed.
            if (ignoreChipId)
            {
                return new RfidTicketIdentification(serialNumber);
            }
            else
            {
                uint luhnNumber = CalculateLuhnNumber(chipId, serialNumber);
                return new DataCarrierDescriptor(chipId, serialNumber, luhnNumber);
            }
        }


        /// <summary>
        /// Creates an empty identification for an RFID ticket.
        /// Could be used for configuration templates which is not within the target system.
        /// </summary>
        /// <returns>normalized Identification</returns>
        public static Identification CreateEmptyRFIDTicketIdentification()
        {
            // An all-zero descriptor stands for the empty RFID template, not an
            // RfidTicketIdentification.
            return new DataCarrierDescriptor(0, 0, 0);
        }

        /// <summary>
        /// Creates a barcode identification.
        /// </summary>
        /// <param name="ticketId">Id of ticket</param>
        /// <param name="symbology">Symbology</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "symbology")]
        public static BarcodeTicketIdentification CreateBarcodeTicketIdentification(string ticketId, BarcodeSymbology symbology)
        {
            return new BarcodeTicketIdentification(ticketId, symbology);
        }

        /// <summary>
        /// Creates an empty barcode identification.
        /// Could be used for configuration templates which is not within the target system.
        /// </summary>
        public static BarcodeTicketIdentification CreateEmptyBarcodeTicketIdentification()
        {
            // These exact values mark an empty barcode; IsEmptyBarcodeTicketIdentification tests
            // for the same pair, so both places must change together.
            return new BarcodeTicketIdentification("000000", BarcodeSymbology.Interleaved_2Of5);
        }

        /// <summary>
        /// An empty barcode (ticket id "000000") in the given symbology, for a printer that prints
        /// that one; only the Interleaved 2 of 5 form above counts as empty.
        /// </summary>
        public static BarcodeTicketIdentification CreateEmptyBarcodeTicketIdentification(BarcodeSymbology symbology)
        {
            return new BarcodeTicketIdentification("000000", symbology);
        }

        /// <summary>
        /// Creates a magnet identification.
        /// </summary>
        /// <param name="ticketId">Id of ticket</param>
        /// <param name="format">The format of the magnetic stripe recording.</param>
        public static MagnetTicketIdentification CreateMagnetTicketIdentification(string ticketId, MagnetRecordingType format)
        {
            return new MagnetTicketIdentification(ticketId, format);
        }

        /// <summary>
        /// Creates an empty magnet identification.
        /// Could be used for configuration templates which is not within the target system.
        /// </summary>
        public static MagnetTicketIdentification CreateEmptyMagnetTicketIdentification()
        {
            // These exact values mark an empty magnet ticket; IsEmptyMagnetTicketIdentification
            // tests for the same pair, so both places must change together.
            return new MagnetTicketIdentification("000000", MagnetRecordingType.Iso);
        }

        /// <summary>
        /// Checks the given barcodeTicketIdentification if it is an empty barcode.
        /// </summary>
        /// <param name="identification">Identification to process for barcode.</param>
        /// <returns>Returns <value key="true">true</value>if barcodeTicketIdentification has default (empty) values otherwise <value key="false">false</value>.</returns>
        public static bool IsEmptyBarcodeTicketIdentification(Identification identification)
        {
            bool isEmpty = false;

            // Null or non-barcode identifications give false.
            BarcodeTicketIdentification ticket = identification as BarcodeTicketIdentification;
            if (ticket != null)
            {
                if (ticket.Symbology.Equals(BarcodeSymbology.Interleaved_2Of5) && ticket.TicketId.Equals("000000", StringComparison.OrdinalIgnoreCase))
                {
                    isEmpty = true;
                }
            }

            return isEmpty;
        }

        /// <summary>
        /// Checks the given magnetTicketIdentification if it is an empty magnetstrip.
        /// </summary>
        /// <param name="identification">Identification to process for magnetstrip.</param>
        /// <returns>Returns <value key="true">true</value>if magnetTicketIdentification has default (empty) values otherwise <value key="false">false</value>.</returns>
        public static bool IsEmptyMagnetTicketIdentification(Identification identification)
        {
            bool isEmpty = false;

            // Null or non-magnet identifications give false.
            MagnetTicketIdentification ticket = identification as MagnetTicketIdentification;
            if (ticket != null)
            {
                if (ticket.Symbology.Equals(MagnetRecordingType.Iso) && ticket.TicketId.Equals("000000", StringComparison.OrdinalIgnoreCase))
                {
                    isEmpty = true;
                }
            }

            return isEmpty;
        }

        /// <summary>
        /// Creates a licence plate identification.
        /// </summary>
        /// <param name="licenseNumber">Number of licence plate</param>
        /// <param name="licenseType">Licence type of licence plate</param>
        /// <param name="country">Country</param>
        /// <param name="province">Province</param>
        /// <param name="vehicle">Vehicle</param>
        public static LicensePlateIdentification CreateLicensePlateIdentification(string licenseNumber, string licenseType, CountryCode country, string province, string vehicle)
        {
            return new LicensePlateIdentification(licenseNumber, licenseType, country, province, vehicle);
        }

        /// <summary>
        /// Creates an identification for an EMV medium.
        /// </summary>
        /// <param name="hashedNumber">Hashed EMV number</param>
        /// <param name="maskedNumber">Masked EMV number</param>
        /// <param name="cardType">Card type</param>
        public static CreditCardIdentification CreateCreditCardIdentification(string hashedNumber, string maskedNumber, string cardType)
        {
            // A null or empty masked number or card type leaves that property at its default
            // rather than setting an empty string.
            CreditCardIdentification credit = new CreditCardIdentification(hashedNumber);
            if (!string.IsNullOrEmpty(maskedNumber))
            {
                credit.MaskedNumber = maskedNumber;
            }

            if (!string.IsNullOrEmpty(cardType))
            {
                credit.CardType = cardType;
            }

            return credit;
        }

        /// <summary>
        /// Determines the ticket media type by a given identification
        /// </summary>
        /// <param name="identification">Identification to determine the ticket media type for.</param>
        /// <returns>>Returns determined <see cref="TicketMediaType"/>.</returns>
        public static TicketMediaType DetermineTicketMediaType(Identification identification)
        {
            // Unlike the Is... helpers, this method throws on null.
            if (identification == null)
            {
                throw new ArgumentNullException("identification");
            }

            TicketMediaType mediaType = TicketMediaType.Undefined;

            DataCarrierDescriptor dcdIdent = identification as DataCarrierDescriptor;
            if (dcdIdent != null)
            {
                // A descriptor with ChipId 11 maps to Swatch; every other chip id maps to Keycard.
                if (dcdIdent.ChipId == 11)
                {
                    mediaType = TicketMediaType.Swatch;
                }
                else
                {
                    mediaType = TicketMediaType.Keycard;
                }
            }
            else
            {
                RfidTicketIdentification rfidIdent = identification as RfidTicketIdentification;
                if (rfidIdent != null)
                {
                    // A plain RFID identification always counts as a Keycard, since it carries no
                    // chip id.
                    mediaType = TicketMediaType.Keycard;
                }
                else
                {
                    BarcodeTicketIdentification barcodeIdent = identification as BarcodeTicketIdentification;
                    if (barcodeIdent != null)
                    {
                        mediaType = TicketMediaType.Barcode;
                    }
                    else
                    {
                        MagnetTicketIdentification magnetIdent = identification as MagnetTicketIdentification;
                        if (magnetIdent != null)
                        {
                            mediaType = TicketMediaType.Magnetic;
                        }
                    }
                }
            }

            // Any other identification type stays Undefined.
            return mediaType;
        }

        /// <summary>
        /// Create a identification search criteria for a specific identification
        /// </summary>
        /// <param name="identification">identification from which the search criteria should be derived.</param>
        /// <returns>the corresponding search criteria of the identification.</returns>
        public static IdentificationSearchCriteria CreateIdentificationSearchCriteria(Identification identification)
        {
            // Each identification builds its own criteria; null in gives null out.
            return identification == null ? null : identification.CreateIdentificationSearchCriteria();
        }
    }
}
