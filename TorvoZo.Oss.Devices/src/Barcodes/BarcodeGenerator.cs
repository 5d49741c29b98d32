/*
 * Renders a barcode as a bitmap. Each public Encode method checks its input and has an encoder
 * (Interleaved2of5 or Code128) turn the text into a stripe string. It then passes that string to
 * GenerateImage. GenerateImage sizes the bitmap from millimetre dimensions and DPI and picks one
 * whole-pixel width for every stripe. It then offsets the stripes by the requested alignment and
 * draws a black vertical line for each '1' on a white background.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;


namespace TorvoZo.Oss.Devices.Barcodes
{
    public class BarcodeGenerator
    {
        #region types
        public enum BarcodeType
        {
            Interleaved2Of5 = 0,
            Code128 = 1
        }
        /// <summary>
        /// Dots per inch on each axis. The parameterless constructor is private, so callers outside
        /// the class must always supply both values.
        /// </summary>
        public class Resolution
        {
            private float _x = 300;
            private float _y = 300;
            private Resolution() { }
            public Resolution(float x, float y)
            {
                this._x = x;
                this._y = y;
            }
            public Resolution(int x, int y)
            {
                this._x = x;
                this._y = y;
            }
            public float X
            {
                get { return this._x; }
            }
            public float Y
            {
                get { return this._y; }
            }
        }
        #endregion
        /// <summary>
        /// A null rawData fails inside Trim() before the check is reached. Empty or whitespace-only
        /// input raises ArgumentNullException.
        /// </summary>
        public Bitmap EncodeInterleaved2of5(
            string rawData,
            Resolution res,
            SizeF size,
            StringAlignment alignment)
        {
            if (string.IsNullOrEmpty(rawData.Trim())) throw new ArgumentNullException("rawData");

            var tools = new Interleaved2of5(rawData);
            var image = tools.Encode();

            var bitmap = GenerateImage(BarcodeType.Interleaved2Of5, image, res, size, alignment);

            return bitmap;
        }
        /// <summary>
        /// Uses the same checks and flow as EncodeInterleaved2of5, with Code128 as the encoder and
        /// a larger minimum stripe count in GenerateImage.
        /// </summary>
        public Bitmap EncodeCode128(
            string rawData,
            Resolution res,
            SizeF size,
            StringAlignment alignment)
        {
            if (string.IsNullOrEmpty(rawData.Trim())) throw new ArgumentNullException("rawData");
            var tools = new Code128(rawData);
            string encodedData = tools.Encode();

            var bitmap = GenerateImage(BarcodeType.Code128, encodedData, res, size, alignment);

            return bitmap;
        }
        private Bitmap GenerateImage(
            BarcodeType type,
            string barcodeStripes,
            Resolution res,
            SizeF size,
            StringAlignment alignment)
        {
            if (string.IsNullOrEmpty(barcodeStripes))
            {
                throw new Exception("EGENERATE_IMAGE-1: Must be encoded first.");
            }

            // Size is in millimetres, at 25.4 per inch. For example, 50 mm at 300 dpi gives
            // (int)(300 * 1.9685) = 590 pixels.
            var barWidthMax = (int)(res.X * (size.Width / 25.4f));
            var barHeightMax = (int)(res.Y * (size.Height / 25.4f));

            var bitmap = new Bitmap(barWidthMax, barHeightMax, PixelFormat.Format24bppRgb);
            bitmap.SetResolution(res.X, res.Y);

            // This floor is used only to choose the stripe width. Short codes therefore get the
            // same width a 148-stripe code would (158 for Code128), while longer codes use their
            // real length.
            int stripeCount = System.Math.Max(148, barcodeStripes.Length);

            if (type == BarcodeType.Code128)
            {
                stripeCount = System.Math.Max(158, barcodeStripes.Length);
            }

            // Example: 158 stripes in 590 pixels. 158*4 = 632 does not fit, but 158*3 = 474 is
            // below 590, so the width is 3.
            int stripeWidth = CalculateStripeWidth(
                stripeCount,
                (int)res.X,
                barWidthMax);

            int startOffset = 0;
            switch (alignment)
            {
                case StringAlignment.Near:
                    startOffset = 0;
                    break;
                case StringAlignment.Far:
                    // Far puts all unused width to the left of the stripes. Center splits it
                    // evenly, and the cast rounds toward zero.
                    startOffset = barWidthMax - (barcodeStripes.Length * stripeWidth);
                    break;
                case StringAlignment.Center:
                default:
                    startOffset = (int)((barWidthMax - (barcodeStripes.Length * stripeWidth)) / 2f);
                    break;
            }

            // Fires for every alignment, including Near, when stripes of width 1 still exceed the
            // image.
            if (startOffset < 0 || barcodeStripes.Length * stripeWidth > barWidthMax) throw new Exception("EGENERATE_IMAGE-2: Image size specified not large enough to draw image. (Bar size determined to be less than 1 pixel)");

            using (var g = Graphics.FromImage(bitmap))
            {
                // Speeds up rendering
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;

                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);

                // The pen width equals the stripe width, and a pen draws centred on its line. So
                // each '1' becomes a solid column stripeWidth pixels wide, centred on
                // barNumber*stripeWidth+startOffset and running the full image height.
                using (var pen = new Pen(Color.Black, stripeWidth))
                {
                    for (int barNumber = 0; barNumber < barcodeStripes.Length; barNumber++)
                    {
                        if (barcodeStripes[barNumber] == '1')
                        {
                            int left = barNumber * stripeWidth + startOffset;
                            g.DrawLine(pen, new Point(left, 0), new Point(left, barHeightMax));
                        }
                    }
                }
            }

            return bitmap;
        }
        /// <summary>
        /// Picks a width from DPI alone. The thresholds are tested from high to low and each later
        /// match overrides the earlier one, so the smallest threshold at or above dpi wins. For
        /// example, 250 dpi gives 3, 1000 gives 8, and anything above 1200 gives 12.
        /// </summary>
        public static int CalculateStripeWidth(int dpi)
        {
            int maximumStripeWidth = 12;
            if (dpi <= 1200)
            {
                maximumStripeWidth = 8;
            }
            if (dpi <= 600)
            {
                maximumStripeWidth = 6;
            }
            if (dpi <= 500)
            {
                maximumStripeWidth = 4;
            }
            if (dpi <= 300)
            {
                maximumStripeWidth = 3;
            }
            if (dpi <= 200)
            {
                maximumStripeWidth = 2;
            }
            if (dpi <= 100)
            {
                maximumStripeWidth = 1;
            }

            return maximumStripeWidth;
        }
        /// <summary>
        /// Tries widths from 20 down to 1 and returns the first one whose total stays strictly
        /// below barWidthMax. If none fits, it falls back to 1 and leaves the overflow test in
        /// GenerateImage to decide.
        /// </summary>
        public static int CalculateStripeWidth(
            int stripeCount,
            int resX,
            int barWidthMax)
        {
            int result = 1;
            for (int maximumStripeWidth = 20;
                maximumStripeWidth > 0;
                maximumStripeWidth = maximumStripeWidth - 1)
            {
                if ((stripeCount * maximumStripeWidth) < barWidthMax)
                {
                    result = maximumStripeWidth;
                    break;
                }
            }
            return result;
        }
    }
}
