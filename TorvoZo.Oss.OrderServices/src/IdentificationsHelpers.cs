/*
 * Adds conversions between the XML proxy identification classes and the domain identification
 * types in TorvoZo.Oss.Common.Identifications. The static Identification.Convert picks a proxy
 * class by testing the domain object's runtime type in a fixed order. Each proxy subclass
 * overrides the abstract instance Convert to build the domain object back, mostly through
 * IdentificationHelper factory methods. Magnet and RFID identifications are stored in
 * GenericIdentification with a marker string in Type and restored by matching that string.
 * E-ticket data, when present, is copied in both directions for barcode and generic
 * identifications.
 */
using TorvoZo.Oss.DataCarriers;
using System;
using System.Text;
namespace TorvoZo.Oss.OrderServices.Proxy
{
    public partial class LicensePlateIdentification
    {
        public LicensePlateIdentification() { }

        public LicensePlateIdentification(TorvoZo.Oss.Common.Identifications.LicensePlateIdentification lpIdentification)
        {
            this.LicenseNo = lpIdentification.LicenseNumber;
            // Country is mapped between the two enums by member name, case-sensitively. A country
            // with no same-named proxy member makes Enum.Parse throw ArgumentException.
            this.Country = (CountryCodeEnum)Enum.Parse(typeof(CountryCodeEnum), lpIdentification.Country.ToString()); ;
            this.Province = lpIdentification.Province;
            this.LicenseType = lpIdentification.LicenseType;
            this.Vehicle = lpIdentification.Vehicle;
        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            // The factory takes license type before country, which differs from the proxy's
            // property order. The country is mapped back by member name.
            return Common.Identifications.IdentificationHelper.CreateLicensePlateIdentification(this.LicenseNo, this.LicenseType, (Common.CountryCode)Enum.Parse(typeof(Common.CountryCode), this.Country.ToString()), this.Province, this.Vehicle);
        }


    }

    public partial class BarcodeIdentification
    {
        public BarcodeIdentification() : base() { }

        /// <summary>
        /// ETicketData is read through the base Identification type, and a proxy ETicketData is
        /// created only when the domain object has one, so absent e-ticket data stays null.
        /// </summary>
        public BarcodeIdentification(TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification sdBarcodeIdentification) : base()
        {
            this.Identificator = sdBarcodeIdentification.TicketId;
            this.Symbology = BarcodeSymbologyHelper.Convert(sdBarcodeIdentification.Symbology);

            if (((TorvoZo.Oss.Common.Identifications.Identification)sdBarcodeIdentification).ETicketData != null)
                this.ETicketData = new ETicketData(((TorvoZo.Oss.Common.Identifications.Identification)sdBarcodeIdentification).ETicketData);
        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            // ETicketData is attached after the factory call, and only when the proxy carries it.
            TorvoZo.Oss.Common.Identifications.Identification sdIdentification = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateBarcodeTicketIdentification(this.Identificator, BarcodeSymbologyHelper.Convert(this.Symbology));
            if (this.ETicketData != null)
                sdIdentification.ETicketData = this.ETicketData.Convert();

            return sdIdentification;
        }
    }

    public partial class GenericIdentification
    {
        public GenericIdentification() : base() { }

        public GenericIdentification(TorvoZo.Oss.Common.Identifications.GenericIdentification sdGenericIdentification) : base()
        {
            this.Identificator = sdGenericIdentification.Identificator;
            this.Type = sdGenericIdentification.Type;
            this.SubType = sdGenericIdentification.SubType;
            this.ExternalId = sdGenericIdentification.ExternalId;
            if (((TorvoZo.Oss.Common.Identifications.Identification)sdGenericIdentification).ETicketData != null)
                this.ETicketData = new ETicketData(((TorvoZo.Oss.Common.Identifications.Identification)sdGenericIdentification).ETicketData);
        }

        /// <summary>
        /// A magnet identification is stored with Type set to the domain class's full name and
        /// SubType set to the symbology's member name. Convert checks that Type string and parses
        /// SubType back as a MagnetRecordingType, so both strings must reach Convert unchanged.
        /// </summary>
        public GenericIdentification(TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification sdMagnetIdentification) : base()
        {
            this.Identificator = sdMagnetIdentification.TicketId;
            this.Type = "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification";
            this.SubType = sdMagnetIdentification.Symbology.ToString();

            if (((TorvoZo.Oss.Common.Identifications.Identification)sdMagnetIdentification).ETicketData != null)
                this.ETicketData = new ETicketData(((TorvoZo.Oss.Common.Identifications.Identification)sdMagnetIdentification).ETicketData);
        }

        /// <summary>
        /// An RFID identification is stored as Type "Keycard" with the serial number in decimal, so
        /// 123456 becomes "123456"; Convert parses it back as ulong. SubType and ExternalId stay
        /// unset.
        /// </summary>
        public GenericIdentification(TorvoZo.Oss.Common.Identifications.RfidTicketIdentification sdRfidIdentification) : base()
        {
            this.Type = "Keycard";
            this.Identificator = sdRfidIdentification.SerialNumber.ToString();
            if (((TorvoZo.Oss.Common.Identifications.Identification)sdRfidIdentification).ETicketData != null)
                this.ETicketData = new ETicketData(((TorvoZo.Oss.Common.Identifications.Identification)sdRfidIdentification).ETicketData);
        }

        /// <summary>
        /// Type is compared case-insensitively against the two markers. Any other Type, including
        /// null, produces a plain domain GenericIdentification built from all four strings.
        /// </summary>
        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            TorvoZo.Oss.Common.Identifications.Identification sdIdentification = null;
            if (String.Compare(this.Type, "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification", true) == 0)
            {
                // This Enum.Parse is case-sensitive, so a SubType that does not name a
                // MagnetRecordingType member throws ArgumentException.
                TorvoZo.Oss.Common.Identifications.MagnetRecordingType magnetRecordingType = (TorvoZo.Oss.Common.Identifications.MagnetRecordingType)Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.MagnetRecordingType), this.SubType);
                sdIdentification = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateMagnetTicketIdentification(this.Identificator, magnetRecordingType);
            }
            else if (String.Compare(this.Type, "Keycard", true) == 0)
            {
                ulong result;
                // A Keycard identificator that is not a valid unsigned 64-bit number, such as
                // "12a" or "-1", throws ApplicationException instead of producing an RFID
                // identification.
                if (!ulong.TryParse(this.Identificator, out result)) throw new ApplicationException("wrong serial number when trying to convert generic identification as RfidTicketIdentification!");
                sdIdentification = new TorvoZo.Oss.Common.Identifications.RfidTicketIdentification(result);
            }
            else
                sdIdentification = new TorvoZo.Oss.Common.Identifications.GenericIdentification(this.Identificator, this.Type, this.SubType, this.ExternalId);

            if (this.ETicketData != null)
                sdIdentification.ETicketData = this.ETicketData.Convert();

            return sdIdentification;
        }
    }
    public partial class Identification
    {
        public abstract TorvoZo.Oss.Common.Identifications.Identification Convert();

        /// <summary>
        /// Types are tested in this order and the first match wins. A null argument throws
        /// ArgumentNullException. A type not listed throws NotSupportedException carrying the
        /// object's ToString text.
        /// </summary>
        public static Identification Convert(TorvoZo.Oss.Common.Identifications.Identification sdIdentification)
        {
            if (sdIdentification == null) { throw new ArgumentNullException("sdIdentification"); }

            if (sdIdentification is TorvoZo.Oss.Common.Identifications.GenericIdentification) { return new GenericIdentification((TorvoZo.Oss.Common.Identifications.GenericIdentification)sdIdentification); }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification) { return new BarcodeIdentification((TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification)sdIdentification); }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification) { return new GenericIdentification((TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification)sdIdentification); }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor) { return new DataCarrierDescriptor((TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor)sdIdentification); }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.RfidTicketIdentification) { return new GenericIdentification((TorvoZo.Oss.Common.Identifications.RfidTicketIdentification)sdIdentification); }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.LicensePlateIdentification) { return new LicensePlateIdentification((TorvoZo.Oss.Common.Identifications.LicensePlateIdentification)sdIdentification); }
            // Credit card identifications map to HashedCreditCard, which holds only the hashed
            // number, masked number and card type.
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.CreditCardIdentification) { return new HashedCreditCard((TorvoZo.Oss.Common.Identifications.CreditCardIdentification)sdIdentification); }

            throw new NotSupportedException(sdIdentification.ToString());
        }
    }

    public partial class HashedCreditCard
    {
        public HashedCreditCard() : base() { }

        /// <summary>
        /// CardType and MaskedNo are copied only when non-empty, so an empty string in the domain
        /// object becomes null in the proxy and its XML element is omitted.
        /// </summary>
        public HashedCreditCard(TorvoZo.Oss.Common.Identifications.CreditCardIdentification sdHashedCreditCardIdentification) : base()
        {
            this.HashedNo = sdHashedCreditCardIdentification.HashedNumber;

            if (!string.IsNullOrEmpty(sdHashedCreditCardIdentification.CardType))
                this.CardType = sdHashedCreditCardIdentification.CardType;

            if (!string.IsNullOrEmpty(sdHashedCreditCardIdentification.MaskedNumber))
                this.MaskedNo = sdHashedCreditCardIdentification.MaskedNumber;
        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            // The three strings are passed as stored, so null values from omitted XML elements
            // reach the factory unchanged.
            return Common.Identifications.IdentificationHelper.CreateCreditCardIdentification(this.HashedNo, this.MaskedNo, this.CardType);
        }
    }
}
