/*
 * Holds several small, independent pieces of graphics code. The first is a lazily created resource
 * manager. The second is Floyd–Steinberg error-diffusion dithering, which reads and writes pixels
 * through DirectBitmap, an int array pinned in memory and shared with a GDI+ Bitmap. The third is
 * a one-dimensional barcode generator: TBarcode1D turns digit text into a string of wide/narrow
 * flags, derives pixel and millimetre sizes from DPI, narrow stripe width and wide/narrow ratio,
 * and draws the bars. The last two types are plain data holders with no logic.
 */
using System;

namespace Torvozo.OEM.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        /// <summary>
        /// Created on the first read of ResourceManager and reused for every later read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name in this assembly, or
                    // lookups through this manager find nothing.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Torvozo.OEM.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
namespace FloydSteinberg {

    /// <summary>
    /// Maps each pixel to its nearest palette colour and spreads the rounding error onto neighbours
    /// that have not been visited yet.
    /// </summary>
    public class FloydSteinbergDither {

        /// <summary>
        /// The byte is promoted to int before adding, so the sum cannot wrap; it is then clamped to
        /// 0..255. For example, 250 + 10 gives 255, and 3 + -5 gives 0.
        /// </summary>
        public static byte PlusTruncate(byte a, int b) {
            if ((a + b) < 0) {
                return 0;
            }
            else {
                if ((a + b) > 255) {
                    return 255;
                }
                else {
                    return (byte)(a + b);
                }
            }
        }

        public static System.Drawing.Color FindNearestColor(System.Drawing.Color color, System.Drawing.Color[] palette) {
            // The largest possible squared distance is 3*255*255 = 195075. A start of 195076 is
            // one more than that, so the first palette entry is always taken before any later
            // entry can replace it.
            int smallestDelta = 195076;
            byte smallestIdx = 0;
            byte loopTo = (byte)(palette.Length - 1);
            for (int idx = 0; idx <= loopTo; idx++) {
                int redDelta = color.R - palette[idx].R;
                int greenDelta = color.G - palette[idx].G;
                int blueDelta = color.B - palette[idx].B;
                // Squared Euclidean distance over R, G and B only; alpha is ignored. Because the
                // test is strict, a tie keeps the earlier palette entry.
                int d = (redDelta * redDelta) + (greenDelta * greenDelta) + (blueDelta * blueDelta);
                if (d < smallestDelta) {
                    smallestDelta = d;
                    smallestIdx = (byte)idx;
                }
            }
            // A white match is returned as Color.Empty, whose channels are all zero. Process then
            // writes ARGB 0 for that pixel and measures the error against zero channels.
            if (palette[smallestIdx] == System.Drawing.Color.White)
                return System.Drawing.Color.Empty;
            return palette[smallestIdx];
        }

        public static System.Drawing.Bitmap Process(System.Drawing.Bitmap image, System.Drawing.Color[] palette) {
            DirectBitmap result = new DirectBitmap(image.Width, image.Height);
            // processingArea is a working copy that accumulates diffused error; result receives
            // only the chosen palette colours.
            DirectBitmap processingArea = new DirectBitmap(image.Width, image.Height);
            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(processingArea.Bitmap);
            // SourceCopy writes the source pixels, alpha included, straight into the buffer
            // instead of blending them over it.
            gfx.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            gfx.DrawImage(image, 0, 0, image.Width, image.Height);
            int height = image.Height;
            int width = image.Width;
            int y = 0;
            int x = 0;
            for (y = 0; y <= height - 1; y++) {
                x = 0;
                int loopTo = width - 1;
                for (x = 0; x <= loopTo; x++) {
                    System.Drawing.Color currentPixel = processingArea.GetPixel(x, y);
                    System.Drawing.Color nearestColor = FindNearestColor(currentPixel, palette);
                    result.SetPixel(x, y, nearestColor);
                    // The errors are signed, so neighbours are darkened when the chosen colour is
                    // brighter than the pixel.
                    int errorR = currentPixel.R - nearestColor.R;
                    int errorG = currentPixel.G - nearestColor.G;
                    int errorB = currentPixel.B - nearestColor.B;
                    if (x + 1 < width) {
                        // Weights are 7/16 right, 3/16 down-left, 5/16 down and 1/16 down-right,
                        // computed as error*k >> 4. The shift floors, so an error of -5 gives -35
                        // >> 4 = -3. The three-argument FromArgb makes every touched pixel opaque.
                        processingArea.SetPixel(x + 1, y + 0, System.Drawing.Color.FromArgb(PlusTruncate(processingArea.GetPixel(x + 1, y + 0).R, errorR * 7 >> 4), PlusTruncate(processingArea.GetPixel(x + 1, y + 0).G, errorG * 7 >> 4), PlusTruncate(processingArea.GetPixel(x + 1, y + 0).B, errorB * 7 >> 4)));
                    }
                    // No error is pushed below the last row.
                    if (y + 1 < height) {
                        if (x - 1 > 0) {
                            processingArea.SetPixel(x - 1, y + 1, System.Drawing.Color.FromArgb(PlusTruncate(processingArea.GetPixel(x - 1, y + 1).R, errorR * 3 >> 4), PlusTruncate(processingArea.GetPixel(x - 1, y + 1).G, errorG * 3 >> 4), PlusTruncate(processingArea.GetPixel(x - 1, y + 1).B, errorB * 3 >> 4)));
                        }
                        processingArea.SetPixel(x + 0, y + 1, System.Drawing.Color.FromArgb(PlusTruncate(processingArea.GetPixel(x + 0, y + 1).R, errorR * 5 >> 4), PlusTruncate(processingArea.GetPixel(x + 0, y + 1).G, errorG * 5 >> 4), PlusTruncate(processingArea.GetPixel(x + 0, y + 1).B, errorB * 5 >> 4)));
                        if (x + 1 < width) {
                            processingArea.SetPixel(x + 1, y + 1, System.Drawing.Color.FromArgb(PlusTruncate(processingArea.GetPixel(x + 1, y + 1).R, errorR * 1 >> 4), PlusTruncate(processingArea.GetPixel(x + 1, y + 1).G, errorG * 1 >> 4), PlusTruncate(processingArea.GetPixel(x + 1, y + 1).B, errorB * 1 >> 4)));
                        }
                    }
                }
            }
            // The Bitmap(Image) constructor makes an independent bitmap. This matters because
            // disposing result unpins the memory its own Bitmap draws from.
            System.Drawing.Bitmap returnBitmap = new System.Drawing.Bitmap(result.Bitmap);
            processingArea.Dispose();
            result.Dispose();
            return returnBitmap;
        }
    }

    /// <summary>
    /// The Bitmap draws straight from the pinned int array, so array writes through SetPixel are
    /// visible to GDI+, and Graphics drawing on Bitmap is visible to GetPixel.
    /// </summary>
    public class DirectBitmap : global::System.IDisposable {
        private System.Drawing.Bitmap _Bitmap;
        private int[] _Bits;
        private bool _Disposed;
        private int _Height;
        private int _Width;
        /// <summary>
        /// Keeps _Bits from being moved by the garbage collector while _Bitmap points at its
        /// address; it is released in Dispose.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle _BitsHandle;
        public DirectBitmap(int nWidth, int nHeight) {
            _Width = nWidth;
            _Height = nHeight;
            // checked raises OverflowException rather than allocating a wrong-sized array when
            // width*height exceeds int range.
            _Bits = new int[checked(nWidth * nHeight)];
            _BitsHandle = System.Runtime.InteropServices.GCHandle.Alloc(_Bits, System.Runtime.InteropServices.GCHandleType.Pinned);
            // The stride is width*4 bytes, one int per pixel, with rows back to back in the array.
            // For opaque colours the premultiplied format stores the same value ToArgb gives.
            _Bitmap = new System.Drawing.Bitmap(nWidth, nHeight, checked(nWidth * 4), System.Drawing.Imaging.PixelFormat.Format32bppPArgb, _BitsHandle.AddrOfPinnedObject());
        }

        public void SetPixel(int x, int y, System.Drawing.Color colour) {
            // Row-major index, so for a width of 10, pixel (3, 2) is element 23. Callers must keep
            // x within 0..Width-1, because only the array's own bounds are checked.
            int index = checked(x + (y * _Width));
            int col = colour.ToArgb();
            _Bits[index] = col;
        }

        public System.Drawing.Color GetPixel(int x, int y) {
            int index = checked(x + (y * _Width));
            int col = _Bits[index];
            System.Drawing.Color result = System.Drawing.Color.FromArgb(col);
            return result;
        }

        /// <summary>
        /// A repeat call returns at once. The bitmap is disposed before the handle is freed because
        /// it references the pinned memory.
        /// </summary>
        public void Dispose() {
            if (_Disposed)
                return;
            _Disposed = true;
            _Bitmap.Dispose();
            _BitsHandle.Free();
        }

        public System.Drawing.Bitmap Bitmap {
            get {
                return _Bitmap;
            }
            set {
                _Bitmap = value;
            }
        }
        public int[] Bits {
            get {
                return _Bits;
            }
            set {
                _Bits = value;
            }
        }
        public bool Disposed {
            get {
                return _Disposed;
            }
            set {
                _Disposed = value;
            }
        }
        public int Height {
            get {
                return _Height;
            }
            set {
                _Height = value;
            }
        }
        public int Width {
            get {
                return _Width;
            }
            set {
                _Width = value;
            }
        }
        protected System.Runtime.InteropServices.GCHandle BitsHandle {
            get {
                return _BitsHandle;
            }
            set {
                _BitsHandle = value;
            }
        }
    }

}
namespace Barcode1D {

    /// <summary>
    /// Every public setter funnels into UpdateValues, which recalculates sizes only when the
    /// FUpdate flag was raised by a changed input.
    /// </summary>
    public class TBarcode1D {
        private char[,] aPattern = new char[10, 5];
        private string FText;
        /// <summary>
        /// One character per element, alternating bar and space starting with a bar; '1' means wide
        /// and '0' means narrow.
        /// </summary>
        private string FMatrix;
        private double FRatio;
        private double FWidthMM;
        private double FHeightMM;
        private double FMils;
        private int FDPI;
        /// <summary>
        /// FStripeWidth is the narrow element width in pixels; FStripeWideWidth is the wide element
        /// width, derived from it and FRatio.
        /// </summary>
        private int FStripeWidth;
        private int FStripeWideWidth;
        /// <summary>
        /// Ratios that give a whole number of pixels for the wide element at the current stripe
        /// width.
        /// </summary>
        private double[] FRatioList;
        private int FWidth;
        private int FHeight;
        private bool FUpdate;
        private bool FBearerBar;
        private bool FTorvozo;
        /// <summary>
        /// Enforces a minimum narrow width and ratio, then derives pixel and millimetre size. It
        /// clears FUpdate first, so the StripeWidth setter it calls cannot trigger a nested pass.
        /// </summary>
        private void UpdateValues() {
            if (!FUpdate) {
                return;
            }
            FUpdate = false;
            // The narrow width in inches, for example 3 px / 300 DPI = 0.01.
            double mils = (double)FStripeWidth / FDPI;
            // A narrow element under 0.0075 inch is widened to the next whole pixel at or above
            // it. At 300 DPI, 2.25 becomes 3 px. The StripeWidth setter also rebuilds the ratio
            // list.
            if (mils < 0.0075) {
                double dpi_0075 = 0.0075 * FDPI;
                if ((dpi_0075 - Math.Truncate(dpi_0075)) > 0.0) {
                    StripeWidth = Convert.ToInt32((Math.Truncate(dpi_0075) + 1));
                }
                else {
                    StripeWidth = Convert.ToInt32(Math.Round(dpi_0075));
                }
                mils = (double)FStripeWidth / FDPI;
            }
            // At 0.02 inch or less, the ratio is lifted to the first list entry above 2.19999.
            // With a 3 px stripe that is 7/3.
            if ((mils <= 0.02) && (FRatio < 2.2)) {
                FRatio = GetNextRatio(2.19999d);
            }
            FStripeWideWidth = Convert.ToInt32(Math.Round(FRatio * FStripeWidth));
            double fRatio = FRatio;
            int length = FText.Length;
            // Each digit takes 2 wide and 3 narrow elements; start and stop add 6 narrow and 1
            // wide. For 20 digits, ratio 7/3 and 0.01 inch: (20*7.667 + 6 + 2.333)*0.01 = 1.6167
            // inch, which is 485 px at 300 DPI, or 41.06 mm.
            double width = ((length * ((2.0 * fRatio) + 3.0)) + 6.0 + fRatio) * mils;
            FWidth = Convert.ToInt32(Math.Round(FDPI * width));
            double height;
            // The height is 15% of the width but never under 0.25 inch.
            if ((width * 0.15) > 0.25) {
                height = width * 0.15;
            }
            else {
                height = 0.25;
            }
            height = Convert.ToInt32(Math.Round(FDPI * height));
            // Room for the top and bottom bearer bars, each one wide element thick.
            if (FBearerBar) {
                height += 2 * FStripeWideWidth;
            }
            // Only grows FHeight, so a larger height set through HeightMM is kept.
            if (FHeight < height) {
                FHeight = Convert.ToInt32(Math.Round(height));
            }
            FWidthMM = width * 25.40;
            // Recomputed from whole pixels, so it can differ slightly from the value given to
            // HeightMM.
            FHeightMM = ((double)FHeight / FDPI) * 25.40;
        }

        public TBarcode1D() {
            // Five wide/narrow flags for each digit 0–9, read by SetText.
            aPattern[0, 0] = '0';
            aPattern[0, 1] = '0';
            aPattern[0, 2] = '1';
            aPattern[0, 3] = '1';
            aPattern[0, 4] = '0';
            aPattern[1, 0] = '1';
            aPattern[1, 1] = '0';
            aPattern[1, 2] = '0';
            aPattern[1, 3] = '0';
            aPattern[1, 4] = '1';
            aPattern[2, 0] = '0';
            aPattern[2, 1] = '1';
            aPattern[2, 2] = '0';
            aPattern[2, 3] = '0';
            aPattern[2, 4] = '1';
            aPattern[3, 0] = '1';
            aPattern[3, 1] = '1';
            aPattern[3, 2] = '0';
            aPattern[3, 3] = '0';
            aPattern[3, 4] = '0';
            aPattern[4, 0] = '0';
            aPattern[4, 1] = '0';
            aPattern[4, 2] = '1';
            aPattern[4, 3] = '0';
            aPattern[4, 4] = '1';
            aPattern[5, 0] = '1';
            aPattern[5, 1] = '0';
            aPattern[5, 2] = '1';
            aPattern[5, 3] = '0';
            aPattern[5, 4] = '0';
            aPattern[6, 0] = '0';
            aPattern[6, 1] = '1';
            aPattern[6, 2] = '1';
            aPattern[6, 3] = '0';
            aPattern[6, 4] = '0';
            aPattern[7, 0] = '0';
            aPattern[7, 1] = '0';
            aPattern[7, 2] = '0';
            aPattern[7, 3] = '1';
            aPattern[7, 4] = '1';
            aPattern[8, 0] = '1';
            aPattern[8, 1] = '0';
            aPattern[8, 2] = '0';
            aPattern[8, 3] = '1';
            aPattern[8, 4] = '0';
            aPattern[9, 0] = '0';
            aPattern[9, 1] = '1';
            aPattern[9, 2] = '0';
            aPattern[9, 3] = '1';
            aPattern[9, 4] = '0';
            FTorvozo = false;
            FText = "";
            FMatrix = "";
            FDPI = 300;
            // UpdateRatioList snaps this down to the largest list entry not above it. 2.3333333 is
            // just below 7/3, so it becomes 2.0 until the first UpdateValues lifts it back to 7/3.
            FRatio = 2.3333333;
            FStripeWidth = 3;
            UpdateRatioList();
            // UpdateValues is not called here, so Width and Height stay zero until a setter runs.
            FUpdate = true;
        }

        /// <summary>
        /// Moves to the next larger ratio in FRatioList. Returns false at the largest one, which
        /// ends the loop in SetTorvozoValues.
        /// </summary>
        public bool NextRatio() {
            double Value = GetNextRatio(FRatio);
            if (Value != FRatio) {
                FRatio = Value;
                FUpdate = true;
                UpdateValues();
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Moves to the next smaller ratio. It applies the same minimum-width and 2.2 floor checks
        /// as UpdateValues, without changing StripeWidth. If the floor pushes the value back to the
        /// current ratio, nothing changes and it returns false.
        /// </summary>
        public bool PreviousRatio() {
            double Value = GetPreviousRatio(FRatio);
            if (Value != FRatio) {
                double mils = (double)FStripeWidth / FDPI;
                if (mils < 0.0075) {
                    double dpi_0075 = 0.0075 * FDPI;
                    int value;
                    if ((dpi_0075 - Math.Truncate(dpi_0075)) > 0.0) {
                        value = Convert.ToInt32((Math.Truncate(dpi_0075) + 1));
                    }
                    else {
                        value = Convert.ToInt32(Math.Round(dpi_0075));
                    }
                    mils = value / FDPI;
                }

                if ((mils < 0.02) && (Value < 2.2)) {
                    Value = GetNextRatio(2.19999d);
                }
                if (Value != FRatio) {
                    FRatio = Value;
                    FUpdate = true;
                    UpdateValues();
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Builds the element string: "0000", then digits taken in pairs, with the first digit's
        /// flags on bars and the second digit's on spaces, then "100". A non-digit makes int.Parse
        /// throw. An odd final digit is skipped, because Length/2 floors. "12" gives "0000" +
        /// "1001000011" + "100".
        /// </summary>
        private void SetText(string Value) {
            if (FText != Value) {
                FUpdate = true;
            }
            FText = Value;
            FMatrix = "0000";
            {
                var withBlock = FText;
                var loopTo = withBlock.Length / 2;
                for (int i = 1; i <= loopTo; i++) {
                    {
                        var loopTo1 = 4;
                        for (int j = 0; j <= loopTo1; j++) {
                            FMatrix += new string(aPattern[int.Parse(new string(FText[checked((i * 2) - 2)], 1)), j], 1);
                            FMatrix += new string(aPattern[int.Parse(new string(FText[checked((i * 2) - 1)], 1)), j], 1);
                        }
                    }
                }
                FMatrix += "100";
            }
            UpdateValues();
        }

        /// <summary>
        /// Clamps the value to 2..3 and then snaps it down to a list entry. With a 3 px stripe, 2.5
        /// becomes 7/3.
        /// </summary>
        private void SetRatio(double Value) {
            if (Value < 2.0) {
                Value = 2.0;
            }
            else if (Value > 3.0) {
                Value = 3.0;
            }
            if (FRatio != Value) {
                FUpdate = true;
            }
            FRatio = Value;
            CheckRatio();
            UpdateValues();
        }

        /// <summary>
        /// Values below 50 DPI are raised to 50.
        /// </summary>
        private void SetDPI(int Value) {
            if (Value < 50) {
                Value = 50;
            }
            if (FDPI != Value) {
                FUpdate = true;
            }
            FDPI = Value;
            UpdateValues();
        }

        private void SetBearerBar(bool Value) {
            if (FBearerBar != Value) {
                FUpdate = true;
            }
            FBearerBar = Value;
            UpdateValues();
        }

        /// <summary>
        /// Setting true recalculates at the current DPI; setting false only clears the flag.
        /// </summary>
        private void SetTorvozo(bool Value) {
            FTorvozo = Value;
            if (FTorvozo) {
                SetTorvozoValues(FDPI);
            }
        }

        /// <summary>
        /// Searches the ratios for a 20-digit code closest to 41 mm wide at a 10-thousandths stripe
        /// and at least 10 mm high. FText is assigned directly, so FMatrix still holds the text
        /// last set through Text. At 300 DPI the widths are 41.06, 44.53 and 48.0 mm for 7/3, 8/3
        /// and 3, so 7/3 wins.
        /// </summary>
        public void SetTorvozoValues(int nDPI) {
            string sTemp;
            double fBestValue, fBestRatio;
            sTemp = FText;
            FText = "12345678901234567890";
            FDPI = nDPI;
            FRatio = 2.0;
            // This setter runs UpdateValues, which can already lift the 2.0 ratio above 2.2 before
            // the search starts.
            Mils = 10.0;
            if (HeightMM < 10.0) {
                HeightMM = 10.0;
            }
            fBestRatio = 2.0;
            fBestValue = 9999.0;
            do {
                // The first pass always records a value, since any difference is below 9999.
                if (Math.Abs(WidthMM - 41.0) < fBestValue) {
                    fBestRatio = FRatio;
                    fBestValue = Math.Abs(WidthMM - 41.0);
                }
            } while (NextRatio());
            FText = sTemp;
            FRatio = fBestRatio;
            FUpdate = true;
            // Recomputes with the real text. The test height stays, because UpdateValues only
            // raises FHeight.
            UpdateValues();
        }

        /// <summary>
        /// Rebuilds the ratio list and may snap FRatio, but does not call UpdateValues; sizes
        /// refresh on the next setter that does.
        /// </summary>
        private void SetStripeWidth(int Value) {
            if (Value < 1) {
                Value = 1;
            }
            if (FStripeWidth != Value) {
                FUpdate = true;
            }
            FStripeWidth = Value;
            UpdateRatioList();
        }

        private void SetMils(double Value) {
            FMils = Value;
            // Value is in thousandths of an inch, so 10 at 300 DPI gives round(0.3*10) = 3 px.
            // FMils keeps the unrounded input.
            StripeWidth = Convert.ToInt32(Math.Round((FDPI / 1000.0) * Value));
            FUpdate = true;
            UpdateValues();
        }

        private void SetHeightMM(double Value) {
            FHeightMM = Value;
            // Converts millimetres to pixels, so 10 mm at 300 DPI is 118 px. UpdateValues may then
            // raise it to the computed minimum.
            FHeight = Convert.ToInt32(Math.Round((Value / 25.40) * FDPI));
            FUpdate = true;
            UpdateValues();
        }

        /// <summary>
        /// Wide widths of 2n..3n whole pixels divided by n. For n = 3 this gives 2, 7/3, 8/3 and 3;
        /// for n = 1, only 2 and 3.
        /// </summary>
        private void UpdateRatioList() {
            FRatioList = new double[0];
            int loopFrom = 2 * FStripeWidth;
            int loopTo = 3 * FStripeWidth;
            for (int i = loopFrom; i <= loopTo; i++) {
                Array.Resize(ref FRatioList, FRatioList.Length + 1);
                FRatioList[checked(FRatioList.Length - 1)] = (double)i / FStripeWidth;
            }
            CheckRatio();
        }

        /// <summary>
        /// Snaps FRatio down to the largest list entry not above it. If FRatio is below every
        /// entry, it takes the last, largest one.
        /// </summary>
        private void CheckRatio() {
            int idx;
            int position = -1;
            double[] withBlock = FRatioList;
            int loopFrom = withBlock.Length - 1;
            const int loopTo = 0;
            for (idx = loopFrom; idx >= loopTo; idx += -1) {
                if (FRatio >= FRatioList[idx]) {
                    position = idx;
                    break;
                }
            }
            if (position == -1) {
                FRatio = FRatioList[FRatioList.Length - 1];
            }
            else {
                FRatio = FRatioList[position];
            }
        }

        /// <summary>
        /// Returns the first entry strictly greater than Value, or the last entry when none is.
        /// NextRatio relies on this to detect the top.
        /// </summary>
        private double GetNextRatio(double Value) {
            double[] withBlock = FRatioList;
            int loopFrom = 0;
            int loopTo = withBlock.Length - 1;
            for (int position = loopFrom; position <= loopTo; position++) {
                if (FRatioList[position] > Value) {
                    return FRatioList[position];
                }
            }
            var withBlock1 = FRatioList;
            return withBlock1[withBlock1.Length - 1];
        }

        /// <summary>
        /// Returns the last entry strictly smaller than Value, or the first entry when none is.
        /// </summary>
        private double GetPreviousRatio(double Value) {
            double[] withBlock = FRatioList;
            int loopFrom = withBlock.Length - 1;
            const int loopTo = 0;
            for (int position = loopFrom; position >= loopTo; position += -1) {
                if (FRatioList[position] < Value) {
                    return FRatioList[position];
                }
            }
            return FRatioList[0];
        }

        /// <summary>
        /// If no setter has run UpdateValues, FWidth and FHeight are zero and the Bitmap
        /// constructor rejects them. The caller owns the returned bitmap.
        /// </summary>
        public System.Drawing.Bitmap GetBitmap() {
            System.Drawing.Image image = new System.Drawing.Bitmap(FWidth, FHeight, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            System.Drawing.Graphics ig;
            {
                ig = System.Drawing.Graphics.FromImage(image);
                ig.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                ig.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                ig.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                ig.Clear(System.Drawing.Color.White);
            }
            System.Drawing.SolidBrush brBlack = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.PointF[] aPoints = new System.Drawing.PointF[4];
            int iPos = 0;
            var withBlock = FMatrix;
            var loopFrom = 0;
            var loopTo = withBlock.Length - 1;
            for (int i = loopFrom; i <= loopTo; i++) {
                // Each element spans from its start x to its start plus its width, over the full
                // height.
                aPoints[0] = new System.Drawing.PointF(iPos, 0.0f);
                aPoints[1] = new System.Drawing.PointF(iPos, FHeight);
                if (FMatrix[i] == '1') {
                    iPos += FStripeWideWidth;
                }
                else {
                    iPos += FStripeWidth;
                }
                // Even indices are bars and are filled; odd indices are spaces, so they only
                // advance iPos over the white background.
                if ((i % 2) == 0) {
                    aPoints[2] = new System.Drawing.PointF(iPos, FHeight);
                    aPoints[3] = new System.Drawing.PointF(iPos, 0.0f);
                    ig.FillPolygon(brBlack, aPoints);
                }
            }

            // Bearer bars are drawn over the top and bottom strips, one wide element thick, across
            // the whole width.
            if (FBearerBar) {
                aPoints[0] = new System.Drawing.PointF(0.0f, 0.0f);
                aPoints[1] = new System.Drawing.PointF(0.0f, FStripeWideWidth);
                aPoints[2] = new System.Drawing.PointF(FWidth, FStripeWideWidth);
                aPoints[3] = new System.Drawing.PointF(FWidth, 0.0f);
                ig.FillPolygon(brBlack, aPoints);
                aPoints[0] = new System.Drawing.PointF(0.0f, FHeight - FStripeWideWidth);
                aPoints[1] = new System.Drawing.PointF(0.0f, FHeight);
                aPoints[2] = new System.Drawing.PointF(FWidth, FHeight);
                aPoints[3] = new System.Drawing.PointF(FWidth, FHeight - FStripeWideWidth);
                ig.FillPolygon(brBlack, aPoints);
            }
            return (System.Drawing.Bitmap)image;
        }
        public string Text {
            get {
                return FText;
            }
            set {
                SetText(value);
            }
        }
        public double Ratio {
            get {
                return FRatio;
            }
            set {
                SetRatio(value);
            }
        }
        /// <summary>
        /// Returns the internal array itself, and the next stripe-width change replaces it.
        /// </summary>
        public double[] RatioList {
            get {
                return FRatioList;
            }
        }
        public int DPI {
            get {
                return FDPI;
            }
            set {
                SetDPI(value);
            }
        }
        public int StripeWidth {
            get {
                return FStripeWidth;
            }
            set {
                SetStripeWidth(value);
            }
        }
        public double Mils {
            get {
                return FMils;
            }
            set {
                SetMils(value);
            }
        }
        public double WidthMM {
            get {
                return FWidthMM;
            }
        }
        /// <summary>
        /// Writes the field directly without recalculating; the next UpdateValues overwrites it.
        /// </summary>
        public int Width {
            get {
                return FWidth;
            }
            set {
                FWidth = value;
            }
        }
        public double HeightMM {
            get {
                return FHeightMM;
            }
            set {
                SetHeightMM(value);
            }
        }
        /// <summary>
        /// Writes the field directly; UpdateValues later keeps it only if it is at least the
        /// computed minimum.
        /// </summary>
        public int Height {
            get {
                return FHeight;
            }
            set {
                FHeight = value;
            }
        }
        public bool BearerBar {
            get {
                return FBearerBar;
            }
            set {
                SetBearerBar(value);
            }
        }
        public bool Torvozo {
            get {
                return FTorvozo;
            }
            set {
                SetTorvozo(value);
            }
        }
    }

}

namespace Torvozo.OEM4 {
    /// <summary>
    /// Three integer fields with no range checks or date validation.
    /// </summary>
    internal class TExpiryDate {
        private int FYear;
        private int FMonth;
        private int FDay;

        public int nYear {
            get {
                return FYear;
            }
            set {
                FYear = value;
            }
        }

        public int nMonth {
            get {
                return FMonth;
            }
            set {
                FMonth = value;
            }
        }

        public int nDay {
            get {
                return FDay;
            }
            set {
                FDay = value;
            }
        }
    }


    /// <summary>
    /// Groups a file name, three integers and a converter reference; nothing here reads or checks
    /// them.
    /// </summary>
    public class TTDFiles {
        private string FFilename;
        private int FApplNr;
        private int FGesNrFrom;
        private int FGesNrTo;
        private SkiMasks.TDFFileConverter FTDFFile;
        public string sFilename {
            get {
                return FFilename;
            }
            set {
                FFilename = value;
            }
        }
        public int nApplNr {
            get {
                return FApplNr;
            }
            set {
                FApplNr = value;
            }
        }
        public int nGesNrFrom {
            get {
                return FGesNrFrom;
            }
            set {
                FGesNrFrom = value;
            }
        }
        public int nGesNrTo {
            get {
                return FGesNrTo;
            }
            set {
                FGesNrTo = value;
            }
        }
        public SkiMasks.TDFFileConverter oTDFFile {
            get {
                return FTDFFile;
            }
            set {
                FTDFFile = value;
            }
        }
    }
}
