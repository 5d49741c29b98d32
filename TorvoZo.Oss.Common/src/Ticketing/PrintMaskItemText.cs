/*
 * A print-mask item that renders a line of text built from an ordered list of parts: fixed text,
 * placeholders and attribute names. A template instance collects these parts through the Add
 * methods. CreateCompleted then builds a new instance whose private constructor asks an
 * IPrintMaskDataProvider to resolve each part and joins the results into the text that PaintItem
 * draws. Alignment, line alignment, format flags and text colour are stored as plain values and
 * turned into GDI+ objects only while painting. A positive Height switches the font to a size in
 * millimetres, scaled to the target's vertical DPI.
 */
using System;

using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;

namespace TorvoZo.Oss.Common.Ticketing
{
  [Serializable]
  public class PrintMaskItemText : PrintMaskItem
  {
    /// <summary>
    /// Order matters here: parts are resolved and appended in the order they were added.
    /// </summary>
    private XmlSerializableCollection<PrintItemText> _textPrintItems = new XmlSerializableCollection<PrintItemText>();
    /// <summary>
    /// Stays empty on a template. It is filled only by the completing constructor, or carried over
    /// from the source when the source has no parts.
    /// </summary>
    private String _printText = String.Empty;
    /// <summary>
    /// Owned by this item: the Font setter, the rescaling in PaintItem and Dispose each dispose the
    /// font they replace or release.
    /// </summary>
    private Font _font = new Font("Arial", 10, FontStyle.Regular);
    private StringAlignment _alignment;
    private StringAlignment _lineAlignment;
    private StringFormatFlags _formatFlags;
    /// <summary>
    /// Font height in millimetres; zero or less keeps the font's own size.
    /// </summary>
    private float _fontHeight = 0;
    /// <summary>
    /// The height the current font was last scaled for. It is not serialized, so after
    /// deserialization it is zero and the next paint with a positive height rebuilds the font.
    /// </summary>
    [NonSerialized]
    private float _lastFontHeight;
    private Color _textColor = Color.Black;

    public XmlSerializableCollection<PrintItemText> TextPrintItems
    {
      get
      {
        return _textPrintItems;
      }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");

        _textPrintItems = value;
      }
    }

    #region Public Methods
    internal PrintMaskItemText()
    {
    }

    public PrintMaskItemText(PointF location, SizeF size, Single angle, Color frameColor, Color textColor, Font font, StringFormat format)
      : this(location, size, angle, frameColor, textColor, PrintMaskUsage.Default, font, format, 0, String.Empty)
    {
    }

    public PrintMaskItemText(PointF location, SizeF size, Single angle, Color frameColor, Color textColor, PrintMaskUsage usage, Font font, StringFormat format)
      : this(location, size, angle, frameColor, textColor, usage, font, format, 0, String.Empty)
    {
    }

    public PrintMaskItemText(PointF location, SizeF size, Single angle, Color frameColor
      , Color textColor, PrintMaskUsage usage, Font font, StringFormat format
      , float height, String formatDefinition)
      : this(location, size, angle, RotationMode.Centered, frameColor, textColor, usage, font, format, height, formatDefinition)
    {
      
    }

    /// <summary>
    /// Only the alignment, line alignment and flags are copied out of format, so the caller keeps
    /// ownership of it and may dispose it after this call.
    /// </summary>
    public PrintMaskItemText(PointF location, SizeF size, Single angle, RotationMode rotationMode, Color frameColor
      , Color textColor, PrintMaskUsage usage, Font font, StringFormat format
     , float height, String formatDefinition)
      : base(location, size, angle, rotationMode, frameColor, usage)
    {
      if (font == null)
        throw new ArgumentNullException("font");

      Font = font;
      _alignment = format.Alignment;
      _lineAlignment = format.LineAlignment;
      _formatFlags = format.FormatFlags;
      _fontHeight = height;
      _textColor = textColor;
    }

    /// <summary>
    /// Returns true when some part is the given placeholder and the usage check passes. That check
    /// compares this item's Usage, not the part's, so it gives the same answer for every part; an
    /// item whose Usage is Undefined matches any usage passed in.
    /// </summary>
    public Boolean PrintMaskItemTextContainsPlaceHolder (PrintItemTextPlaceHolders placeHolder, PrintMaskUsage usage)
    {
      Boolean isContained = false;
      PrintItemTextPlaceholder temp;

      foreach (PrintItemText printItemText in _textPrintItems)
      {
        temp = printItemText as PrintItemTextPlaceholder;
        if (temp != null && temp.Placeholder == placeHolder && CheckUsageMatch (usage))
        {
          isContained = true;
          break;
        }
      }
      return isContained;
    }

    /// <summary>
    /// Undefined on either side acts as a wildcard; otherwise both values must be equal.
    /// </summary>
    private Boolean CheckUsageMatch (PrintMaskUsage usage)
    {
      if (Usage == PrintMaskUsage.Undefined || usage == PrintMaskUsage.Undefined)
        return true;

      return (Usage == usage);
    }

    /// <summary>
    /// Unlike PrintMaskItemTextContainsPlaceHolder, this check and the main-barcode check below
    /// ignore usage.
    /// </summary>
    public Boolean IsPaymentBarcodePositionPlaceHolder ()
    {
      Boolean isBarcode = false;
      PrintItemTextPlaceholder temp;
      foreach (PrintItemText printItemText in _textPrintItems)
      {
        temp = printItemText as PrintItemTextPlaceholder;
        if (temp != null && temp.Placeholder == PrintItemTextPlaceHolders.PaymentBarcode)
        {
          isBarcode = true;
          break;
        }
      }
      return isBarcode;
    }

    public Boolean IsMainBarcodePositionPlaceHolder()
    {
      Boolean isBarcode = false;
      PrintItemTextPlaceholder temp;
      foreach (PrintItemText printItemText in _textPrintItems)
      {
        temp = printItemText as PrintItemTextPlaceholder;
        if (temp != null && temp.Placeholder == PrintItemTextPlaceHolders.Barcode)
        {
          isBarcode = true;
          break;
        }
      }
      return isBarcode;
    }

    public void AddFixedText (PrintItemTextFixText fixTextItem)
    {
      _textPrintItems.Add (fixTextItem);
    }

    public void AddFixedText (String text, PrintItemCondition? condition)
    {
      PrintItemTextFixText fixTextItem = new PrintItemTextFixText (text, condition);
      _textPrintItems.Add (fixTextItem);
    }

    public void AddPlaceHolder (PrintItemTextPlaceholder placeHolderWithFormat)
    {
      _textPrintItems.Add (placeHolderWithFormat);
    }

    public void AddPlaceHolder (PrintItemTextPlaceHolders placeholder, String format, PrintItemCondition? condition)
    {
      PrintItemTextPlaceholder placeHolderWithFormat = new PrintItemTextPlaceholder (placeholder, format, condition);
      _textPrintItems.Add (placeHolderWithFormat);
    }

    public void AddAttribute(PrintItemTextAttributeName attributeName)
    {
      _textPrintItems.Add(attributeName);
    }

    public void AddAttribute(String attributeName, String format, PrintItemCondition? condition)
    {
      PrintItemTextAttributeName attributeNamePlaceHolder = new PrintItemTextAttributeName(attributeName, format, condition);
      _textPrintItems.Add(attributeNamePlaceHolder);
    }

    #endregion Public Methods

    #region Internal Methods
    internal override void PaintItem(Graphics graphics, PixelFormat pixelFormat)
    {
      if (graphics == null)
        throw new ArgumentNullException("graphics");

      // Rebuilds the font only when a positive height differs from the one last applied, so
      // repeated paints reuse it. DpiY/25.4 gives pixels per millimetre: at 300 dpi the factor is
      // about 11.81, so a height of 3 gives a font of about 35.4 pixels.
      if (_fontHeight > 0 && _fontHeight != _lastFontHeight)
      {
        float scaleFactor = graphics.DpiY / 25.4f;

        Font fontTemp = new Font(_font.FontFamily, _fontHeight * scaleFactor, _font.Style,
          GraphicsUnit.Pixel);
        // The old font is disposed only after the new one has been built, because the new font
        // reads its family and style.
        _font.Dispose();
        _font = fontTemp;
        _lastFontHeight = _fontHeight;
      }

      using (Brush brush = new SolidBrush (_textColor))
      {
        using (StringFormat format = new StringFormat())
        {
          format.Alignment = _alignment;
          format.LineAlignment = _lineAlignment;
          format.FormatFlags = _formatFlags;

          Rectangle rectangle = CalculateRectangle(graphics.DpiX, graphics.DpiY);

          GraphicsHelper.DrawString (graphics, _printText, _font, brush, rectangle, format, Angle, RotationCenter);
        }
      }
      // The frame is drawn after the text so it lies on top of it.
      DrawFrame (graphics, RotationCenter);
    }
    #endregion Internal Methods

    #region Font Properties
    [XmlIgnore]
    public Font Font
    {
      get { return _font; }
      set
      {
        if (value == null)
          throw new ArgumentNullException ("value");

        // Disposes the font being replaced. A font assigned here therefore becomes owned by this
        // item and is disposed by it later.
        _font.Dispose();
        _font = value;
      }
    }

    [XmlElement("Font")]
    public String FontAsString
    {
      get
      {
        // The invariant culture makes the stored string read back the same whatever the machine's
        // locale.
        FontConverter conv = new FontConverter();
        return conv.ConvertToInvariantString(_font);
      }
      set
      {
        if (String.IsNullOrEmpty(value))
          throw new ArgumentNullException("value");

        FontConverter conv = new FontConverter();
        _font = (Font)conv.ConvertFromInvariantString(value);
      }
    }

    public float Height
    {
      get { return _fontHeight; }
      set { _fontHeight = value; }
    }

    
    public StringAlignment Alignment
    {
      get { return _alignment; }
      set { _alignment = value; }
    }

    public StringAlignment LineAlignment
    {
      get { return _lineAlignment; }
      set { _lineAlignment = value; }
    }

    public StringFormatFlags FormatFlags
    {
      get { return _formatFlags; }
      set { _formatFlags = value; }
    }

    [XmlIgnore]
    public Color TextColor
    {
      get { return _textColor; }
      set { _textColor = value; }
    }

    [XmlElement("TextColor")]
    public String TextColorString
    {
      get
      {
        if (_textColor.IsNamedColor)
          return _textColor.Name;

        return _textColor.ToArgb().ToString();
      }

      set
      {
        if (!String.IsNullOrEmpty(value))
        {
          Int64 number;
          bool isNumber = Int64.TryParse(value, System.Globalization.NumberStyles.Integer, null, out number);

          if (isNumber)
            _textColor = Color.FromArgb((int)number);
          else
            _textColor = Color.FromName(value);
        }
      }
    }
    #endregion Font Properties

    public override PrintMaskItem CreateCompleted (IPrintMaskDataProvider dataProvider)
    {
      return new PrintMaskItemText (this, dataProvider);
    }

    /// <summary>
    /// Resolves each part through the data provider, passing the source item's usage, and appends
    /// each result to _printText. Parts of any other type add nothing. For example, fixed text "No.
    /// " followed by a placeholder that resolves to "42" gives "No. 42".
    /// </summary>
    private PrintMaskItemText(PrintMaskItemText printItem
      , IPrintMaskDataProvider dataProvider)
      : base(printItem)
    {
      if (dataProvider == null)
        throw new ArgumentNullException("dataProvider");

      foreach (PrintItemText printItemText in printItem._textPrintItems)
      {
        if (printItemText is PrintItemTextFixText)
        {
          PrintItemTextFixText fixText = printItemText as PrintItemTextFixText;
          if (fixText != null)
            _printText += dataProvider.GetFixText(fixText.Text, fixText.Condition, printItem.Usage);

        }
        else if (printItemText is PrintItemTextPlaceholder)
        {
          PrintItemTextPlaceholder printItemTextPlaceholder = printItemText as PrintItemTextPlaceholder;
          if (printItemTextPlaceholder != null)
            _printText += dataProvider.GetTextData (printItemTextPlaceholder.Placeholder, printItemTextPlaceholder.Condition
              , printItemTextPlaceholder.Format, printItem.Usage);
        }
        else if (printItemText is PrintItemTextAttributeName)
        {
          PrintItemTextAttributeName printItemTextAttributeName = printItemText as PrintItemTextAttributeName;
          if (printItemTextAttributeName != null)
            _printText += dataProvider.GetTextData(printItemTextAttributeName.AttributeKey, printItemTextAttributeName.Condition,
              printItemTextAttributeName.Format, printItem.Usage);
        }
      }

      //we keep this old functionality for better legacy conformity
      if (printItem._textPrintItems.Count == 0)
      {
        // With no parts the loop has added nothing, so the source's own text is taken over
        // unchanged.
        _printText = printItem._printText;
      }

      // Clones the font so each item owns and disposes its own copy. Assigning through Font also
      // disposes the default font created by the field initializer.
      Font = (Font)printItem.Font.Clone();
      _fontHeight = printItem._fontHeight;
      _alignment = printItem._alignment;
      _lineAlignment = printItem._lineAlignment;
      _formatFlags = printItem._formatFlags;
      // Copying the last applied height tells PaintItem that the cloned font is already scaled, so
      // the first paint does not rebuild it needlessly.
      _lastFontHeight = printItem._lastFontHeight;
      _textColor = printItem._textColor;
    }

    /// <summary>
    /// Frees the font only on explicit disposal and only once. The finally block makes the base
    /// cleanup run even if freeing the font throws.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
      try
      {
        if (!Disposed)
        {
          if (disposing)
          {
            if(_font!=null)
            {
              _font.Dispose();
              _font = null;
            }
          }
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }
  }
}
