/*
 * Exercises the data carrier model: building a carrier, adding RF, barcode and magnet layers
 * through DataCarrierModifier, an XmlSerializer round trip, and DataCarrierHelper lookups on the
 * copy that is read back. The second test checks how raw barcode bytes show up in the carrier's
 * Xml text. The third checks the RF layer laid out with the header flag set, the refusal to update
 * that layer, and the one layer that remains after DeleteAllLayers.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using Xunit;

namespace TorvoZo.Tests.DataCarriers
{
    public class DataCarrierTests
    {
        [Fact]
        public void BuildsACarrierWithLayersAndRoundTripsItsXml()
        {
            var dc = new DataCarrier(new RfidTicketIdentification(4711), DataCarrierReadWritePosition.InternalAntenna,
                new CardFlags(), new SecurityInfo(true, 2));
            // The created layer is kept so its bytes can be compared with those of the layer found
            // in the deserialized carrier.
            RFLayer rf = DataCarrierModifier.CreateRFLayer(dc, 5, 120, new Date(2027, 3, 31), false,
                new BitArray(new byte[] { 0xAB, 0xCD }), new BitArray(new byte[] { 0x01 }));
            DataCarrierModifier.CreateBarcodeLayer(dc, "123456", new BarcodePosition());
            DataCarrierModifier.CreateIsoMagnetLayer(dc, 2, "9876");

            var xs = new XmlSerializer(typeof(DataCarrier));
            var text = new StringWriter();
            xs.Serialize(text, dc);
            // The copy is rebuilt from the XML text alone, so every assert below checks what
            // survives serialization.
            var read = (DataCarrier)xs.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(3, read.Layers.Count);
            // The lookup uses the same two numbers and the Create action as CreateRFLayer, which
            // is how the layer is found again.
            RFLayer rfRead = DataCarrierHelper.FindRFLayer(read, 5, 120, LayerAction.Create);
            Assert.Equal(rf.GetData(), rfRead.GetData());
            Assert.Equal(new Date(2027, 3, 31), DataCarrierHelper.ExpiryDateFromLayerData(5, rfRead.DataBits));
            Assert.Equal("123456", DataCarrierHelper.FindFirstBarcodeLayerToWrite(read).ReadData);
            Assert.Equal(dc.Identification, read.Identification);
            Assert.True(read.SecurityInfo.Secure);
            // Xml renders each layer as an L element, and the magnet layer made with number 2
            // shows up with N="2".
            Assert.Contains("<L Type=\"MagnetLayer\" Action=\"Create\" N=\"2\"", read.Xml);
        }

        [Fact]
        public void WritesTheXmlOfAQrCodeWithAGroupSeparatorAndANonAsciiByte()
        {
            var dc = new DataCarrier(new RfidTicketIdentification(1), DataCarrierReadWritePosition.InternalAntenna);
            dc.AddNewBarcodeLayer(LayerAction.Create, BarcodeSymbology.QR_Code, new byte[] { 0x41, 0x1D, 0xC4 });

            // Each byte is written as two hex digits and a space, so the group separator 0x1D and
            // the byte 0xC4 above ASCII reach the XML as plain text.
            Assert.Contains(">41 1D C4 </L>", dc.Xml);
        }

        [Fact]
        public void KeepsTheOccHeaderInFrontOfTheFixDataAndOnlyModifiesReadLayers()
        {
            var dc = new DataCarrier(new RfidTicketIdentification(1), DataCarrierReadWritePosition.ExternalAntenna);
            RFLayer occ = DataCarrierModifier.CreateRFLayer(dc, 32, 7, new Date(2026, 12, 31), true,
                new BitArray(new byte[] { 0x80 }), new BitArray(0));

            // With the flag true, the 8 given bits grow to 40: the bytes asserted next show 32
            // header bits in front of the 0x80 fix data.
            Assert.Equal(40, occ.DataBits.Length);
            Assert.Equal(new byte[] { 0, 0, 0x73, 0xFC, 0x80 }, occ.GetData());
            Assert.Equal(new Date(2026, 12, 31), DataCarrierHelper.ExpiryDateFromLayerData(32, occ.DataBits));
            // The helper reads the flag back as set from the same bytes.
            Assert.True(DataCarrierHelper.InvalidatedFlagFromLayerData(32, occ.GetData()));
            // This layer refuses an update, and the call throws ArgumentException.
            Assert.Throws<ArgumentException>(() => DataCarrierModifier.UpdateLayer(dc, occ, new Date(2027, 1, 31), new BitArray(32), new BitArray(0)));

            DataCarrierModifier.DeleteAllLayers(dc);
            // After DeleteAllLayers, exactly one layer is still in the carrier.
            Assert.Single(dc.Layers);
        }
    }
}
