using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace TorvoZo.Oss.Devices {
  /// <summary>
  /// Turns Interleaved 2-of-5 stripe strings into bitmaps. A '1' is drawn as a black stripe and a
  /// '0' is left as white background.
  /// </summary>
  public class BarcodeGenerator {

    /// <summary>
    /// Pixels per inch on each axis. The values cannot change after construction.
    /// </summary>
    public class Resolution {
      private float _x = 300;
      private float _y = 300;
      private Resolution() {}

      public Resolution (float x, float y) {
        this._x = x;
        this._y = y;
      }

      public Resolution (int x, int y) {
        this._x = x;
        this._y = y;
      }

      public float X {
        get {
          return this._x;
        }
      }

      public float Y {
        get {
          return this._y;
        }
      }
    }

    /// <summary>
    /// Splits the string into 18-character chunks so that each chunk fits a long for TryParse. For
    /// example, 40 characters give chunks of 18, 18 and 4. An empty string produces no chunks and
    /// returns true.
    /// </summary>
    public static bool StringIsNumericOnly(string dataString) {
      int maxLength = 18;
      string tempString = dataString;
      // Ceiling division: a remainder adds one more chunk.
      string[] stringArray = new string[dataString.Length / maxLength + (dataString.Length % maxLength == 0 ? 0 : 1)];
      
      int index = 0;
      while (index < stringArray.Length) {
        if (tempString.Length >= maxLength) {
          stringArray[index++] = tempString.Substring(0, maxLength);
          tempString = tempString.Substring(maxLength);
        } else {
          // The last, shorter chunk fills the final slot, which ends the loop.
          stringArray[index++] = tempString.Substring(0);
        }
      }

      long tempLongValue;
      foreach (string tempString2 in stringArray) { 
        tempLongValue = 0;
        if (!long.TryParse(tempString2, out tempLongValue)) {
          return false;
        }
      }

      return true;
    }
    
    /// <summary>
    /// Encode as Interleaved2of5
    /// </summary>
    /// <param name="rawData">Information to encode</param>
    /// <param name="res">Image resolution</param>
    /// <param name="size">Image size</param>
    /// <param name="alignment">Image alignment</param>
    /// <returns>Barcode image</returns>
    public Image EncodeInterleaved2of5(string rawData, Resolution res, SizeF size, StringAlignment alignment) {
      // Whitespace-only data is rejected the same way as empty data.
      if (string.IsNullOrEmpty(rawData.Trim())) {
        throw new ArgumentNullException("rawData");
      }
      Interleaved2of5 tempBarcode = new Interleaved2of5(rawData);
      string encodedData = tempBarcode.Encode();
      Image bmpImage = GenerateImage(encodedData, res, size, alignment);
      return bmpImage;
    }

    /// <summary>
    /// Generate the barcode image
    /// </summary> 
    /// <param name="barcodeStripes">Stripes used for encoding in "1" and "0's.</param>
    /// <param name="res">pixels per inch</param> 
    /// <param name="size">Image Size  in inches.</param>
    /// <param name="alignment">Location of image in bitmap object</param>
    /// <returns>the image</returns> 
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
    private Bitmap GenerateImage(string barcodeStripes, Resolution res, SizeF size, StringAlignment alignment) {
      if (barcodeStripes == "") {
        throw new Exception("EGENERATE_IMAGE-1: Must be encoded first.");
      }

      //Dimensions
      int barImageWidth = (int)(res.X * (size.Width / 25.4f));
      // Size is treated as millimetres: dividing by 25.4 gives inches, then multiplying by dpi
      // gives pixels. For example, 50.8 mm at 300 dpi gives 600 pixels.
      int barImageHeight = (int)(res.Y * (size.Height / 25.4f));
      Bitmap barcodeImage = new Bitmap(barImageWidth, barImageHeight, PixelFormat.Format24bppRgb);

      //Set resolution
      barcodeImage.SetResolution(res.X, res.Y);
      // Width is sized for at least 148 stripes, or for the actual stripe count when larger. For a
      // 600-pixel image with up to 148 stripes this gives 4, because 148 * 4 = 592 < 600.
      int barWidth = CalculateStripeWidth(Math.Max(148, barcodeStripes.Length), (int)res.X, barImageWidth);

      //Calculate placement
      int barStartx = 0; 
      // Center also covers any value not listed.
      switch (alignment) {
        case StringAlignment.Near:
          barStartx = 0;
          break;
        case StringAlignment.Center:
        default:
          barStartx = (int)((barImageWidth - barcodeStripes.Length * barWidth) / 2f);
          break;
        case StringAlignment.Far:
          barStartx = barImageWidth - barcodeStripes.Length * barWidth;
          break;
      }

      // A negative start, or stripes that run past the right edge (Near), means the stripes at
      // this width are wider than the image.
      if (barStartx < 0 || barcodeStripes.Length * barWidth > barImageWidth) {
        throw new Exception("EGENERATE_IMAGE-2: Image size specified not large enough to draw image. (Bar size determined to be less than 1 pixel)");
      }

      using (Graphics graph = Graphics.FromImage(barcodeImage)) {
        // No smoothing or interpolation, so stripes stay pure black on white with no grey edge
        // pixels.
        graph.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
        graph.InterpolationMode = InterpolationMode.NearestNeighbor;
        graph.SmoothingMode = SmoothingMode.None;
        graph.Clear(Color.White);

        // The pen width equals one stripe's pixel width. Zeros are never drawn.
        using (Pen pen = new Pen(Color.Black, barWidth)) {
          for (int i = 0; i < barcodeStripes.Length; i++) {
            if (barcodeStripes[i] == '1') {
              // Draw one stripe
              int barPos = i * barWidth + barStartx + 1;
              graph.DrawLine(pen, new Point(barPos, 0), new Point(barPos, barImageHeight));
            }
          }
        }
      }

      // The caller owns the bitmap and must dispose it.
      return barcodeImage;
    }

    /// <summary>
    /// Calculate the optimal strip width based on dpi
    /// </summary>
    /// <param name="dpi">the resolution</param>
    /// <returns>The size of the strip in pixels</returns>
    public static int CalculateStripeWidth(int dpi) {
      // Later checks overwrite earlier ones, so the lowest matching threshold wins. For example,
      // 400 dpi gives 4, 150 dpi gives 1, and 1200 or more gives 12.
      int gutterWidth = 12;
      if (dpi < 1200) {
        gutterWidth = 8;
      }
      if (dpi < 600) {
        gutterWidth = 6;
      }
      if (dpi < 500) {
        gutterWidth = 4;
      }
      if (dpi < 300) {
        gutterWidth = 2;
      }
      if (dpi < 200) {
        gutterWidth = 1;
      }
      return gutterWidth;
    }
    /// <summary>
    /// Tries widths from 20 down to 1 and takes the first where stripeCount * width stays strictly
    /// below barWidthMax. If none fits, it still returns 1.
    /// </summary>
    public static int CalculateStripeWidth(int stripeCount, int resX, int barWidthMax) {
      int gutterWidth = 1;
      for (int i = 20; i > 0; --i) {
        int width = stripeCount * i;
        if (width < barWidthMax) {
          gutterWidth = i;
          break;
        }
      }
      return gutterWidth;
    }
  }
}
