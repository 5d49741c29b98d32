/*
 * Checks the identification helper. It covers data carrier descriptors with their Luhn check digit
 * and text form, the ticket media type derived from the chip ID, and search criteria. It also
 * covers RFID identifications that ignore the chip ID, recognising the empty barcode, and cloning
 * barcode identifications with their e-ticket data.
 */
using System;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using Xunit;

namespace TorvoZo.Tests.OssCommon
{
    [Collection("OssCommon serial")]
    public class IdentificationTests
    {
        [Fact]
        public void TicketIdentificationCarriesLuhnCheckDigitAndMediaType()
        {
            // "5" + "123" = "5123"; its Luhn check digit is 5 ("51235" passes the Luhn check).
            DataCarrierDescriptor descriptor = IdentificationHelper.CreateDataCarrierDescriptor(5u, 123UL);

            Assert.Equal(5u, descriptor.LuhnNumber);
            // The text form joins chip ID, serial number and check digit with dashes.
            Assert.Equal("5-123-5", descriptor.ToString());
            // Parsing the text without its check digit gives an equal descriptor, so the digit is
            // computed rather than read.
            Assert.Equal(descriptor, DataCarrierDescriptor.FromString("5-123"));
            Assert.Equal(TicketMediaType.Keycard, IdentificationHelper.DetermineTicketMediaType(descriptor));
            // A chip ID of 11 yields a different media type than a chip ID of 5.
            Assert.Equal(TicketMediaType.Swatch, IdentificationHelper.DetermineTicketMediaType(IdentificationHelper.CreateDataCarrierDescriptor(11u, 7UL)));

            // The criteria carry the serial number as text together with the chip ID.
            var criteria = (DataCarrierDescriptorSearchCriteria)IdentificationHelper.CreateIdentificationSearchCriteria(descriptor);
            Assert.Equal("123", criteria.Identificator);
            Assert.Equal(5u, criteria.ChipId);
        }

        [Fact]
        public void IgnoringTheChipIdGivesAnRfidIdentificationWithoutLuhnNumber()
        {
            // With the ignore flag set, the result is an RFID identification holding only the
            // serial number, and its media type is still keycard.
            Identification identification = IdentificationHelper.CreateTicketIdentification(5u, 123UL, true);

            Assert.IsType<RfidTicketIdentification>(identification);
            Assert.Equal(123UL, ((RfidTicketIdentification)identification).SerialNumber);
            Assert.Equal(TicketMediaType.Keycard, IdentificationHelper.DetermineTicketMediaType(identification));
        }

        [Fact]
        public void EmptyBarcodeIsRecognisedOnlyWithItsSymbology()
        {
            Assert.True(IdentificationHelper.IsEmptyBarcodeTicketIdentification(IdentificationHelper.CreateEmptyBarcodeTicketIdentification()));
            // An all-zero EAN barcode is not the empty barcode, and neither is the empty magnet
            // identification.
            Assert.False(IdentificationHelper.IsEmptyBarcodeTicketIdentification(new BarcodeTicketIdentification("000000", BarcodeSymbology.EAN)));
            Assert.False(IdentificationHelper.IsEmptyBarcodeTicketIdentification(IdentificationHelper.CreateEmptyMagnetTicketIdentification()));
        }

        [Fact]
        public void ETicketDataIsCopiedWithTheIdentificationAndPatternsDescribeThemselves()
        {
            var barcode = IdentificationHelper.CreateBarcodeTicketIdentification("4711", BarcodeSymbology.QR_Code);
            barcode.ETicketData = new ETicketData(ETicketDeliveryType.Email, null, "guest@example.org");

            var clone = (BarcodeTicketIdentification)barcode.Clone();
            clone.ETicketData.RecipientEmail = "other@example.org";

            // The clone still equals the original after its recipient changed, so equality leaves
            // the e-ticket data out. The original keeps its recipient, so the clone holds its own
            // copy of that data.
            Assert.Equal(barcode, clone);
            Assert.Equal("guest@example.org", barcode.ETicketData.RecipientEmail);

            var pattern = new BarcodeIdentificationPattern { Symbology = BarcodeSymbology.QR_Code };
            // The extended string names the pattern type and its symbology in quotes.
            Assert.Equal("BarcodeIdentificationPattern={Symbology='QR_Code'}", pattern.ToExtendedString());
        }
    }
}
