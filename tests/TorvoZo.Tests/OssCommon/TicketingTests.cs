/*
 * Checks ticket layouts. A print mask laid out in millimetres gets its text placeholders filled
 * from a data provider and is painted onto a bitmap. Coding mask items resolve attribute values
 * from a provider and encode them into a bit string. A stored bitmap photo is turned back into an
 * image. One test double serves both provider interfaces and keeps its attribute values in a
 * dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using Xunit;

namespace TorvoZo.Tests.OssCommon
{
    [Collection("OssCommon serial")]
    public class TicketingTests
    {
        /// <summary>
        /// Answers the product name placeholder with a fixed text and other placeholders with an
        /// empty string, returns fixed texts unchanged and bitmaps as null. Typed reads cast the
        /// dictionary value, so a missing name throws KeyNotFoundException.
        /// </summary>
        private sealed class DataProvider : IPrintMaskDataProvider, ICodingMaskDataProvider
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public string GetTextData(PrintItemTextPlaceHolders placeHolder, PrintItemCondition? condition, string format, PrintMaskUsage usage)
            {
                return placeHolder == PrintItemTextPlaceHolders.ProductName ? "DAY PASS" : string.Empty;
            }

            public string GetTextData(string attributeName, PrintItemCondition? condition, string format, PrintMaskUsage usage)
            {
                return (string)Values[attributeName];
            }

            public string GetFixText(string fixText, PrintItemCondition? condition, PrintMaskUsage usage)
            {
                return fixText;
            }

            public Bitmap GetBitmapData(PrintItemBitmapPlaceHolders placeHolder, PrintMaskUsage usage)
            {
                return null;
            }

            public int? GetIntegerValue(string attributeName) { return (int?)Values[attributeName]; }
            public float? GetFloatValue(string attributeName) { return null; }
            public Date? GetDateValue(string attributeName) { return null; }
            public TorvoZo.Oss.Common.Time.Time GetTimeValue(string attributeName) { return (TorvoZo.Oss.Common.Time.Time)Values[attributeName]; }
            public DateTime? GetDateTimeValue(string attributeName) { return null; }
            public string GetStringValue(string attributeName) { return (string)Values[attributeName]; }
        }

        /// <summary>
        /// Writes the bits in index order, bit 0 first, so that encodings can be compared as text.
        /// </summary>
        private static string Bits(BitArray bits)
        {
            var sb = new StringBuilder();
            foreach (bool bit in bits)
                sb.Append(bit ? '1' : '0');
            return sb.ToString();
        }

        [Fact]
        public void PrintMaskIsLaidOutInMillimetresAndPaintedOntoABitmap()
        {
            // A 54 by 86 mm mask.
            var template = new PrintMask("ticket", "day ticket", 54, 86, "thermal");
            // 10 mm at 254 dpi are 100 pixels.
            template.Add(new PrintMaskItemRectangle(new PointF(10, 10), new SizeF(10, 10), 0f, Color.Black, Color.Black, PrintMaskUsage.Default));
            // The text item spans the full width from 40 mm down, 10 mm high, and holds only the
            // product name placeholder.
            var text = new PrintMaskItemText(new PointF(0, 40), new SizeF(54, 10), 0f, Color.Empty, Color.Black,
                new Font(FontFamily.GenericSansSerif, 10), new StringFormat());
            text.TextPrintItems.Add(new PrintItemTextPlaceholder(PrintItemTextPlaceHolders.ProductName));
            template.Add(text);

            // Returns a completed mask with the placeholders filled in; the template keeps its
            // placeholder, as the lookup on the template below shows.
            PrintMask completed = PrintMaskHelper.ResolvePlaceHolders(template, new DataProvider());

            Assert.Equal(2, completed.PrintMaskItems.Count);
            // Hit testing works in millimetres: 15,15 lies inside the rectangle from 10 to 20 mm,
            // while 30,30 lies between the rectangle and the text.
            Assert.Same(completed.PrintMaskItems[0], completed.GetItemAt(new PointF(15, 15)));
            Assert.Null(completed.GetItemAt(new PointF(30, 30)));
            Assert.Same(text, PrintMaskHelper.FindPrintMaskItemTextWithPlaceHolder(template, PrintItemTextPlaceHolders.ProductName));

            // 540 by 860 pixels at 254 dpi cover exactly the 54 by 86 mm of the mask, ten pixels
            // per millimetre, with no offset.
            using (Bitmap image = PrintMaskHelper.CreatePrintImage(completed, 540, 860, 254f, 254f, 0f, 0f))
            {
                // Pixel 150,150 lies 15 mm in, inside the rectangle, so it is black; 50,50 and
                // 250,150 lie at 5 mm and 25 mm across, outside it, so they stay white.
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(150, 150).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(50, 50).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(250, 150).ToArgb());
            }
        }

        [Fact]
        public void CodingMaskItemsAreResolvedAndEncodedIntoBits()
        {
            var provider = new DataProvider();
            // 0xA5 fills exactly the eight bits of the integer item.
            provider.Values["Count"] = 0xA5;
            provider.Values["Start"] = new TorvoZo.Oss.Common.Time.Time(13, 45, 0);
            provider.Values["Name"] = "Aä";

            CodingMaskItem[] templates =
            {
                new CodingMaskItemInteger("Count", 8),
                new CodingMaskItemTime("Start"),
                new CodingMaskItemStringCompressed("Name", 3),
            };

            var bits = new StringBuilder();
            foreach (CodingMaskItem template in templates)
            {
                Assert.False(template.IsResolved());
                // CreateCompleted takes the value from the provider and returns a resolved item;
                // the template stays unresolved.
                CodingMaskItem item = template.CreateCompleted(provider);
                Assert.True(item.IsResolved());
                // Each item encodes exactly its declared length, so the pieces join into one
                // string: 8 bits, then 5 + 6 for the time, then 3 × 6 for the string, 37 bits in
                // all.
                Assert.Equal(item.BitLength, item.Encode().Length);
                bits.Append(Bits(item.Encode()));
            }

            // 0xA5; 13 h (01101) 45 min (101101); 'A' (65-32=33), 'Ä' (as '@', 32), blank (0).
            Assert.Equal("10100101" + "01101101101" + "100001100000000000", bits.ToString());
        }

        [Fact]
        public void UnresolvedCodingMaskItemKeepsItsWidthAsZeroBits()
        {
            var item = new CodingMaskItemInteger("Missing", 12);

            // An item never completed by a provider still encodes its full width, all zeros.
            Assert.Equal(new string('0', 12), Bits(item.Encode()));
        }

        [Fact]
        public void AnIndexedBitmapPhotoGivesAnImage()
        {
            var stream = new System.IO.MemoryStream();
            // An 8-bit indexed bitmap of 4 by 3 pixels, saved as BMP bytes, serves as the photo
            // data.
            new Bitmap(4, 3, System.Drawing.Imaging.PixelFormat.Format8bppIndexed).Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
            byte[] data = stream.ToArray();

            // The image built from those bytes has the size of the saved bitmap, 4 wide and 3
            // high.
            using (Image image = new Photo(PhotoType.Bitmap, 3, 4, data.Length, data).CreateImageFromPhoto())
                Assert.Equal(new Size(4, 3), image.Size);
        }
    }
}
