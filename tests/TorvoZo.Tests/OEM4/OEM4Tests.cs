/*
 * Tests the OEM4 coding library from outside and, through reflection, from inside: the refusal of
 * licensed calls without security, reading coding-mask and print-mask files written byte by byte,
 * text expansion and formatting in the print data provider, dithering, 1D barcode images, expiry
 * dates taken from layer data, and the transaction counter file. The constructor creates a
 * temporary folder and Dispose deletes it with its contents, so every file a test writes is
 * removed. CallPrivate reaches non-public instance methods by name, and the mask-file tests share
 * WriteMask and WriteObject to lay out their records.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Barcode1D;
using FloydSteinberg;
using SkiMasks;
using Torvozo.OEM4;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using Xunit;

namespace TorvoZo.Tests.OEM4
{
    public class OEM4Tests : IDisposable
    {
        /// <summary>
        /// A new Guid for each instance, and xUnit makes one instance per test, so tests running
        /// side by side never share a folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "oem4-" + Guid.NewGuid().ToString("N"));

        public OEM4Tests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static object CallPrivate(object target, string name, params object[] args)
        {
            // GetMethod searches only non-public instance methods of the runtime type: a missing
            // name gives null and then a NullReferenceException on Invoke, and an overloaded name
            // makes GetMethod throw AmbiguousMatchException.
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            // Invoke writes by-reference results back into args, and the transaction counter test
            // reads them from there.
            return method.Invoke(target, args);
        }

        [Fact]
        public void DeviceWithoutLicenceIsRefused()
        {
            SDOpenDevice api = new SDOpenDevice();
            int handle = api.GetCommHandle();

            // No decoder for the security codes: any code is refused, and with it the licensed calls.
            Assert.Equal(-908, api.InitSecurity(handle, "0123-4567-89AB-CDEF"));
            // The licensed calls return the same -908 as the refused security code, even with
            // valid-looking arguments.
            Assert.Equal(-908, api.TransportTicket(handle, 1, 2, 0));
            Assert.Equal(-908, api.SetPreheating(handle, true));
        }

        [Fact]
        public void CodingMaskFileIsReadIntoTheSelectedMask()
        {
            string file = Path.Combine(_dir, "masks.tdf");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // MASKFILE_HEADER: type, 2 masks, APID, grid, size, offset, flags
                w.Write(7216u); w.Write((ushort)2); w.Write((ushort)1);
                // Seven zero 32-bit words complete the header after the type, the mask count and
                // the next 16-bit field.
                for (int i = 0; i < 7; i++) w.Write(0u);
                // one TDMaskLocator a mask: offset and size (bits) of the mask number
                w.Write((ushort)0); w.Write((ushort)8);
                // Both locators give offset 0 and 8 bits, which the loaded mask reports back as
                // MaskNoBitLength.
                w.Write((ushort)0); w.Write((ushort)8);
                // The masks follow the locators: number, 32-byte name, variable count, then three
                // 16-bit values for each variable.
                WriteMask(w, 3, "Day", new ushort[,] { { 10, 16, 1 } });
                // The asserts expect these four variables, in order, as integer, ASCII string,
                // date and dummy items, and the string item takes its first value 12 as its
                // VariableName.
                WriteMask(w, 7, "Season", new ushort[,] { { 11, 16, 1 }, { 12, 48, 6 }, { 13, 0, 3 }, { 14, 4, 0 } });
            }

            TDFFileConverter converter = new TDFFileConverter();
            // The mask is chosen by its number 7, not by its position: it is the second of the
            // two.
            CodingMask mask = converter.LoadFromFile(file, 7);

            Assert.Equal("Season", mask.Name);
            Assert.Equal(7, mask.MaskNumber);
            Assert.Equal(8, mask.MaskNoBitLength);
            Assert.Equal(4, mask.CodingMaskItems.Count);
            Assert.IsType<CodingMaskItemInteger>(mask.CodingMaskItems[0]);
            Assert.IsType<CodingMaskItemStringAscii>(mask.CodingMaskItems[1]);
            Assert.IsType<CodingMaskItemDate>(mask.CodingMaskItems[2]);
            Assert.IsType<CodingMaskItemDummy>(mask.CodingMaskItems[3]);
            Assert.Equal("12", mask.CodingMaskItems[1].VariableName);
            // A number that no mask in the file has gives null rather than an exception.
            Assert.Null(converter.LoadFromFile(file, 5));
        }

        [Fact]
        public void MaskFileSetForAnApplicationGivesItsNumberOfMasks()
        {
            string file = Path.Combine(_dir, "day.tdf");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(7216u); w.Write((ushort)1); w.Write((ushort)1);
                for (int i = 0; i < 7; i++) w.Write(0u);
                w.Write((ushort)0); w.Write((ushort)8);
                WriteMask(w, 3, "Day", new ushort[,] { { 10, 16, 1 } });
            }
            SDOpenDevice api = new SDOpenDevice();

            // SetTDFilename returns 0, and GetNumOfMasks for the same application 4713 then counts
            // the file's single mask.
            Assert.Equal(0, api.SetTDFilename(file, 4713, 1, 0x1FFF));
            Assert.Equal(1, api.GetNumOfMasks(-1, 4713));
        }

        /// <summary>
        /// Writes one mask record. The name is zero-padded to 32 bytes, and a name longer than 32
        /// ASCII bytes would make CopyTo throw.
        /// </summary>
        private static void WriteMask(BinaryWriter w, ushort number, string name, ushort[,] vars)
        {
            w.Write(number);
            byte[] nameBytes = new byte[32];
            Encoding.ASCII.GetBytes(name).CopyTo(nameBytes, 0);
            w.Write(nameBytes);
            w.Write((ushort)vars.GetLength(0));
            for (int i = 0; i < vars.GetLength(0); i++)
            {
                w.Write(vars[i, 0]); w.Write(vars[i, 1]); w.Write(vars[i, 2]);
            }
        }

        private static void WriteObject(BinaryWriter w, uint type, int left, int top, int right, int bottom, uint flags)
        {
            // Thirteen 32-bit values make up each object: type, two zeros, the four edges, two
            // zeros, flags, a zero and two more values.
            w.Write(type); w.Write(0u); w.Write(0u);
            w.Write(left); w.Write(top); w.Write(right); w.Write(bottom);
            w.Write(0u); w.Write(0u); w.Write(flags); w.Write(0u);
            w.Write(0x0000FF); w.Write(0xFFFFFF);
        }

        [Fact]
        public void PrintMaskFileIsReadWithItsRectangleAndBarcode()
        {
            string file = Path.Combine(_dir, "ticket.ted");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(7216u); w.Write((ushort)1); w.Write((ushort)1);
                for (int i = 0; i < 7; i++) w.Write(0u);
                // MASK_HEADER: type, 1024 x 640 dots (COx70 TX, 300 dpi), flags, 2 objects, name
                w.Write(7217u); w.Write(1024u); w.Write(640u); w.Write(0u); w.Write(2u);
                byte[] name = new byte[32];
                Encoding.ASCII.GetBytes("Adult").CopyTo(name, 0);
                w.Write(name);
                WriteObject(w, 3, 300, 150, 600, 300, 0);    // rectangle
                WriteObject(w, 6, 30, 60, 329, 159, 4);      // barcode
            }

            TEDFileConverter converter = new TEDFileConverter();
            // Index 0 picks the file's first and only mask.
            PrintMask mask = converter.LoadFromFile(file, 0);

            Assert.Equal("COx70 TX", mask.PrinterType);
            Assert.Equal(300, converter.DPI);
            // The width is given in millimetres: 1024 dots / 300 dpi * 25.4 comes to about 86.70
            // mm.
            Assert.Equal(1024 / 300.0 * 25.4, mask.Width, 3);
            // Only the rectangle becomes a print mask item, and the barcode object goes to
            // aBarcodeArray instead.
            Assert.Single(mask.PrintMaskItems);
            Assert.IsType<PrintMaskItemRectangle>(mask.PrintMaskItems[0]);
            // The rectangle's left edge at 300 dots is one inch at 300 dpi, which is 25.4 mm.
            Assert.Equal(25.4f, mask.PrintMaskItems[0].Location.X, 3);
            TBarcode barcode = Assert.Single(converter.aBarcodeArray);
            Assert.Equal(30, barcode.nXPos);
            // The object spans 30..329 and 60..159, so a width of 300 and a height of 100 count
            // both edges: 329 - 30 + 1 and 159 - 60 + 1.
            Assert.Equal(300, barcode.nWidth);
            Assert.Equal(100, barcode.nHeight);
            Assert.Equal(4u, barcode.nFlags);

            // The file has one mask, so index 1 throws TEDMaskException.
            Assert.Throws<TEDMaskException>(() => converter.LoadFromFile(file, 1));
        }

        [Fact]
        public void ArticleTextWithAnOpenTildeStopsAtIt()
        {
            PrintDataProvider provider = new PrintDataProvider();
            string text = null;

            // SolveVars runs on a task with a 5-second wait, so an endless expansion fails the
            // test instead of hanging the run.
            Task expand = Task.Run(() => text = (string)CallPrivate(provider, "SolveVars", "Valid ~4"));

            Assert.True(expand.Wait(5000));
            Assert.Equal("Valid ", text);
        }

        [Fact]
        public void TheSecondExpiryDateIsPrintedInItsFormat()
        {
            PrintDataProvider provider = new PrintDataProvider();
            provider.vsCardInfo = new Zennenix.VirtSki.TVSCardInfo { dAblauf = new DateTime(2027, 4, 5) };

            // Field code "40" with the format %d.%m.%Y prints dAblauf as 05.04.2027.
            Assert.Equal("05.04.2027", provider.GetTextData("40", null, "%d.%m.%Y", PrintMaskUsage.Default));
        }

        [Fact]
        public void FormatsWithoutSomeOfTheirNumbersStillPrintTheValue()
        {
            PrintDataProvider provider = new PrintDataProvider();
            provider.vsCardInfo = new Zennenix.VirtSki.TVSCardInfo { repu = 12 };

            // A float code with precision but no width, and a cut whose bounds are not numbers.
            Assert.Equal("12", provider.GetTextData("20", null, "%.0f", PrintMaskUsage.Default));
            // With repu at 12, both the bare-precision code and the cut "a.b" fall back to
            // printing 12.
            Assert.Equal("12", provider.GetTextData("20", null, "a.b", PrintMaskUsage.Default));
        }

        [Fact]
        public void DitheringSpreadsTheErrorToTheNextPixel()
        {
            using (Bitmap image = new Bitmap(3, 1))
            {
                image.SetPixel(0, 0, Color.FromArgb(100, 100, 100));
                image.SetPixel(1, 0, Color.FromArgb(100, 100, 100));
                image.SetPixel(2, 0, Color.FromArgb(255, 255, 255));

                // The palette has only black and white, so every pixel becomes one of the two.
                Bitmap result = FloydSteinbergDither.Process(image, new[] { Color.Black, Color.White });

                // 100 is nearer black; 7/16 of its error lifts the next 100 to 143, nearer white.
                // White comes out as Color.Empty (transparent).
                Assert.Equal(Color.Black.ToArgb(), result.GetPixel(0, 0).ToArgb());
                Assert.Equal(0, result.GetPixel(1, 0).ToArgb());
                // The second pixel, set to white, passes on 7/16 of its error (143 - 255): 255 -
                // 49 is about 206, which is still nearer white.
                Assert.Equal(0, result.GetPixel(2, 0).ToArgb());
            }
        }

        [Fact]
        public void Interleaved2of5BarcodeImageStartsWithItsStartBars()
        {
            TBarcode1D barcode = new TBarcode1D();
            barcode.Text = "123456";
            // Width, Height and StripeWidth are read back after this call to check the bitmap's
            // size and bar positions.
            barcode.SetTorvozoValues(300);

            Bitmap image = barcode.GetBitmap();

            Assert.Equal(barcode.Width, image.Width);
            Assert.Equal(barcode.Height, image.Height);
            // The middle row runs through the bars and stays clear of any edge.
            int y = image.Height / 2;
            // Columns 0, narrow and 2 * narrow are the first pixels of the first three elements of
            // the start code.
            int narrow = barcode.StripeWidth;
            // start code: narrow bar, narrow space, narrow bar, narrow space
            Assert.Equal(Color.Black.ToArgb(), image.GetPixel(0, y).ToArgb());
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(narrow, y).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), image.GetPixel(2 * narrow, y).ToArgb());
        }

        [Fact]
        public void ExpiryDateIsTakenFromTheLayerData()
        {
            SDOpenDevice api = new SDOpenDevice();
            int track = api.GetTrackHandle(0, 0);
            // CheckTrackHandle turns the handle into the index of its entry in FTracks.
            int index = (int)CallPrivate(api, "CheckTrackHandle", track);
            // These prefix bytes encode 15 March 2027, and LayerToExpiryDate parses them into the
            // track's entry.
            byte[] data = DataCarrierHelper.CreateFixDataPrefix(new Date(2027, 3, 15));

            CallPrivate(api, "LayerToExpiryDate", index, data);

            FieldInfo tracks = typeof(SDOpenDevice).GetField("FTracks", BindingFlags.Instance | BindingFlags.NonPublic);
            // FTracks is an ArrayList, and its entry at this index carries the parsed oExpiryDate.
            object carrier = ((System.Collections.ArrayList)tracks.GetValue(api))[index];
            TExpiryDate expiry = (TExpiryDate)carrier.GetType().GetProperty("oExpiryDate").GetValue(carrier, null);
            Assert.Equal(2027, expiry.nYear);
            Assert.Equal(3, expiry.nMonth);
            Assert.Equal(15, expiry.nDay);
        }

        [Fact]
        public void TransactionCounterCountsEachDeviceOnItsOwn()
        {
            SDOpenDevice api = new SDOpenDevice();
            // sLogPath is static, so it is saved here and restored in finally to keep other tests
            // off the temporary folder.
            string logPath = Torvozo.OEM4.__Global.sLogPath;
            try
            {
                // The counter file lands in the folder given by sLogPath, here _dir with a
                // trailing separator, so Dispose deletes it.
                Torvozo.OEM4.__Global.sLogPath = _dir + Path.DirectorySeparatorChar;
                // The second element receives the counter through Invoke, so each call gets a
                // fresh array.
                object[] args = { 4711u, 0u };
                Assert.True((bool)CallPrivate(api, "GetIncTRNR", args));
                Assert.Equal(1u, (uint)args[1]);
                args = new object[] { 4711u, 0u };
                CallPrivate(api, "GetIncTRNR", args);
                Assert.Equal(2u, (uint)args[1]);
                args = new object[] { 815u, 0u };
                CallPrivate(api, "GetIncTRNR", args);
                // Each device counts on its own: 4711 reaches 2 while 815 starts at 1.
                Assert.Equal(1u, (uint)args[1]);

                args = new object[] { 4711u, 0u };
                // GetTRNR reads the counter without raising it, so 4711 is still at 2.
                Assert.True((bool)CallPrivate(api, "GetTRNR", args));
                Assert.Equal(2u, (uint)args[1]);
                // With two devices counted, the file holds 16 bytes.
                Assert.Equal(16, new FileInfo(Path.Combine(_dir, "CDLLib32.ctr")).Length);
            }
            finally
            {
                Torvozo.OEM4.__Global.sLogPath = logPath;
            }
        }
    }
}
