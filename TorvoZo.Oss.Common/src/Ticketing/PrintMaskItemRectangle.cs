/*
 * A rectangular print-mask item that fills its area with a solid colour and then draws the base
 * item's frame over it. Position, size, angle and frame colour are held by the base PrintMaskItem,
 * and this type adds only the fill colour, exposed as a Color and, for XML, as a string.
 * CreateCompleted returns a copy with the same fill, because a rectangle takes nothing from the
 * data provider.
 */
#define CODE_ANALYSIS
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Common.Ticketing
{
  [Serializable]
  public class PrintMaskItemRectangle : PrintMaskItem
  {
    /// <summary>
    /// Color.Empty has all ARGB components zero, so a rectangle whose fill was never set paints a
    /// fully transparent fill.
    /// </summary>
    private Color _fillColor = Color.Empty;

    internal PrintMaskItemRectangle ()
    {
    }

    public PrintMaskItemRectangle (PointF location, SizeF size, Single angle, Color color)
      : base(location, size, angle, RotationMode.Centered, color, PrintMaskUsage.Default)
    {
    }

    public PrintMaskItemRectangle(PointF location, SizeF size, Single angle, Color color, PrintMaskUsage usage)
      : base (location, size, angle, RotationMode.Centered, color, usage)
    {
    }

    public PrintMaskItemRectangle (PointF location, SizeF size, Single angle, Color frameColor, Color fillColor, PrintMaskUsage usage)
      : base (location, size, angle, RotationMode.Centered, frameColor, usage)
    {
      _fillColor = fillColor;
    }

    [XmlIgnore]
    public Color FillColor
    {
      get { return _fillColor; }
      set { _fillColor = value; }
    }

    /// <summary>
    /// Carries the fill through XML. A named colour is written by its name and any other colour as
    /// its signed ARGB integer; for example, opaque black built from components gives -16777216,
    /// which the setter parses back through Color.FromArgb. A null or empty string leaves the
    /// colour unchanged.
    /// </summary>
    [XmlElement ("FillColor")]
    public String FillColorString
    {
      get
      {
        if (_fillColor.IsNamedColor)
          return _fillColor.Name;

        return _fillColor.ToArgb().ToString();
      }

      set
      {
        if (!String.IsNullOrEmpty (value))
        {
          Int64 number;
          bool isNumber = Int64.TryParse(value, System.Globalization.NumberStyles.Integer, null, out number);

          if (isNumber)
            _fillColor = Color.FromArgb ((int) number);
          else
            _fillColor = Color.FromName (value);
        }
      }
    }

    internal override void PaintItem(Graphics graphics, PixelFormat pixelFormat)
    {
      if (graphics == null)
        throw new ArgumentNullException ("graphics");

      Point point = CalculateLocation (graphics.DpiX, graphics.DpiY);
      Rectangle rectangle = new Rectangle (point.X
        , CalculateLocation (graphics.DpiX, graphics.DpiY).Y
        , CalculateSize (graphics.DpiX, graphics.DpiY).Width
        , CalculateSize (graphics.DpiX, graphics.DpiY).Height);
      // The brush is disposed once the fill is drawn, and the frame is drawn afterwards so it lies
      // on top of the fill.
      using (Brush brush = new SolidBrush (FillColor))
      {
        GraphicsHelper.DrawArea (graphics, brush, rectangle, Angle, RotationCenter);
      }
      DrawFrame (graphics, RotationCenter);
    }

    public override PrintMaskItem CreateCompleted(IPrintMaskDataProvider dataProvider)
    {
      return new PrintMaskItemRectangle (this, dataProvider);
    }

    [SuppressMessage ("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="dataProvider")]
    private PrintMaskItemRectangle (PrintMaskItemRectangle printItem, IPrintMaskDataProvider dataProvider)
      : base (printItem)
    {
      _fillColor = printItem._fillColor;
    }
  }
}
