/*
 * Holds the layout of one printed ticket: its size in millimetres, name, description, printer
 * type, usage, an ordered collection of print items and an optional base mask drawn underneath. A
 * template is edited through Add, Remove, Replace, MoveItem and GetItemAt. ResolvePlaceHolders
 * builds a separate mask from a template by asking each item for a completed copy from a data
 * provider, doing the same for the base mask chain. PaintMask draws the base chain first and then
 * this mask's items in collection order, and GetItemAt searches in the reverse of that order.
 */
using System;
using System.Text;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace TorvoZo.Oss.Common.Ticketing
{
  /// <summary>
  /// store the layout of a printed ticket and its print items
  /// </summary>
  [Serializable]
  public class PrintMask
  {

    public const float DefaultWidth = 54;             // width in mm
    public const float DefaultHeight = 86;            // height in mm
    /// <summary>
    /// Stays Guid.Empty unless the constructor taking a Guid is used, so a mask built by
    /// ResolvePlaceHolders always has an empty id.
    /// </summary>
    private Guid _id = Guid.Empty;
    private String _name = String.Empty;
    private String _description = String.Empty;
    private float _width = PrintMask.DefaultWidth;
    private float _height = PrintMask.DefaultHeight;
    private PrintMaskUsage _printMaskUsage;
    private String _printerType = String.Empty;
    private XmlSerializableCollection<PrintMaskItem> _printMaskItems = new XmlSerializableCollection<PrintMaskItem>();
    private PrintMask _basePrintMask;

    /// <summary>
    /// gets/sets the printMaskUsage for the current PrintMask
    /// </summary>
    public PrintMaskUsage PrintMaskUsage
    {
      get {return _printMaskUsage;}
      set {_printMaskUsage = value;}
    }

    public Guid Id
    {
      get { return _id; }
    }

    public String Name
    {
      get { return _name; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");

        _name = value;
      }
    }

    public String Description
    {
      get { return _description; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");

        _description = value;
      }
    }

    public float Width
    {
      get { return _width; }
      set { _width = value; }
    }

    public float Height
    {
      get { return _height; }
      set { _height = value; }
    }

    
    
    /// <summary>
    /// Not written by XmlSerializer, so after XML deserialization the base mask is null until a
    /// caller sets it again.
    /// </summary>
    [XmlIgnore]
    public PrintMask BasePrintMask
    {
      get { return _basePrintMask; }
      set { _basePrintMask = value; }
    }

    public String PrinterType
    {
      get { return _printerType; }
      set 
      {
        if (value == null)
          throw new ArgumentNullException("value");
        
        _printerType = value;
      }
    }

    public XmlSerializableCollection<PrintMaskItem> PrintMaskItems
    {
      get
      {
        return _printMaskItems;
      }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");

        _printMaskItems = value;
      }
    }

    /// <summary>
    /// Gives the placeholder text "print mask" for both name and description, the default 54 by 86
    /// mm size and an empty printer type.
    /// </summary>
    internal PrintMask()
      : this("print mask", "print mask", DefaultWidth, DefaultHeight, string.Empty)
    {
    }

    public PrintMask (String name, String description)
      : this (name, description, DefaultWidth, DefaultHeight, string.Empty)
    {
    }

    /// <summary>
    /// Name and description are checked before any field is set, so a null argument leaves no
    /// partly built object.
    /// </summary>
    public PrintMask(String name, String description, float width, float height, String printerType)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      if (description == null)
        throw new ArgumentNullException("description");

      _name = name;
      _description = description;
      _width = width;
      _height = height;
      _printerType = printerType;
    }

    public PrintMask (Guid id, String name, String description, float width, float height, String printerType)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      if (description == null)
        throw new ArgumentNullException("description");

      _id = id;
      _name = name;
      _description = description;
      _width = width;
      _height = height;
      _printerType = printerType;
    }


    /// <summary>
    /// Uses 24 bits per pixel RGB when the caller names no pixel format.
    /// </summary>
    internal virtual void PaintMask(Graphics graphics)
    {
      PaintMask(graphics, PixelFormat.Format24bppRgb);
    }

    /// <summary>
    /// The base mask is painted before this mask's own items, recursing through every level of base
    /// masks, so each mask's items are drawn after those of its base.
    /// </summary>
    internal virtual void PaintMask(Graphics graphics, PixelFormat pixelFormat)
    {
      if (_basePrintMask != null)
        _basePrintMask.PaintMask (graphics, pixelFormat);

      foreach (PrintMaskItem item in _printMaskItems)
      {
        item.PaintItem(graphics, pixelFormat);
      }
    }

    /// <summary>
    /// As below; for a right-to-left language every text item of the resolved mask (and of its
    /// base mask) is drawn right to left.
    /// </summary>
    public static PrintMask ResolvePlaceHolders(PrintMask printMaskTemplate, IPrintMaskDataProvider dataProvider, bool isRightToLeft)
    {
      // Resolving happens first and the right-to-left flag is then set on the resolved result,
      // which SetTextRightToLeft carries down its whole base chain.
      PrintMask completedPrintMask = ResolvePlaceHolders(printMaskTemplate, dataProvider);
      if (isRightToLeft)
        completedPrintMask.SetTextRightToLeft();
      return completedPrintMask;
    }

    private void SetTextRightToLeft()
    {
      if (_basePrintMask != null)
        _basePrintMask.SetTextRightToLeft();

      foreach (PrintMaskItem item in _printMaskItems)
      {
        PrintMaskItemText textItem = item as PrintMaskItemText;
        if (textItem != null)
          textItem.FormatFlags |= System.Drawing.StringFormatFlags.DirectionRightToLeft;
      }
    }

    //Hard copy: Creates a new printmask and prepare it for painting -> no futher  changes allowed.
    public static PrintMask ResolvePlaceHolders(PrintMask printMaskTemplate, IPrintMaskDataProvider dataProvider)
    {
      if (printMaskTemplate == null)
        throw new ArgumentNullException("printMaskTemplate", "the print mask template instance must not be a null instance!");

      if (dataProvider == null)
        throw new ArgumentNullException("dataProvider", "the print mask data provider instance must not be a null instance!");
      
      // Only name, description, size and printer type are carried over; the copy keeps an empty id
      // and the default PrintMaskUsage value.
      PrintMask completedPrintMask = new PrintMask(printMaskTemplate.Name, printMaskTemplate.Description,
                                                   printMaskTemplate.Width, printMaskTemplate.Height,
                                                   printMaskTemplate.PrinterType);

     if (printMaskTemplate.BasePrintMask != null)
        completedPrintMask.BasePrintMask = ResolvePlaceHolders(printMaskTemplate.BasePrintMask, dataProvider);
      
      foreach (PrintMaskItem printMaskItemTemplate in printMaskTemplate.PrintMaskItems)
      {
        PrintMaskItem completedPrintMaskItem = printMaskItemTemplate.CreateCompleted(dataProvider);
        completedPrintMask.PrintMaskItems.Add(completedPrintMaskItem);
      }

      return completedPrintMask;
    }

    /// <summary>
    /// Returns the item count after adding; for example, adding to a mask that holds two items
    /// returns 3.
    /// </summary>
    public Int32 Add(PrintMaskItem printItem)
    {
      _printMaskItems.Add(printItem);
      return _printMaskItems.Count;
    }

    public void Remove(PrintMaskItem printItem)
    {
      _printMaskItems.Remove(printItem);
    }
    /// <summary>
    /// Compares by reference and replaces only the first match, returning false and changing
    /// nothing when the item is not in this mask.
    /// </summary>
    public bool Replace(PrintMaskItem printItem, PrintMaskItem substitutePrintItem)
    {
      bool done = false;
      for (int i = 0; i < _printMaskItems.Count; i++)
      {
        if (_printMaskItems[i] == printItem)
        {
          _printMaskItems[i] = substitutePrintItem;
          done = true;
          break;
        }
      }
      return done;
    }

    public PrintMaskItem GetItemAt(PointF point)
    {
      // Walking backwards returns the last item whose rectangle holds the point, the one painted
      // last; base mask items are never searched, and null means no hit.
      for (int i = _printMaskItems.Count - 1; i >= 0; i--)
      {
        if (_printMaskItems[i].Rectangle.Contains(point))
        {
          return _printMaskItems[i];
        }
      }
      return null;
    }


    /// <summary>
    /// The location changes only if this exact instance is among this mask's items; otherwise the
    /// call does nothing.
    /// </summary>
    public void MoveItem(PrintMaskItem printItem, PointF point)
    {
      foreach (PrintMaskItem item in _printMaskItems)
      {
        if (item == printItem)
        {
          printItem.Location = point;
          break;
        }
      }
    }

    /// <summary>
    /// Description, items and base mask are left out of the text.
    /// </summary>
    public override String ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("PrintMask { ");
      sb.Append(" Id=");
      sb.Append(_id.ToString());
      sb.Append(" Name=");
      sb.Append(_name);
      sb.Append(" Width=");
      sb.Append(_width.ToString());
      sb.Append(" Height=");
      sb.Append(_height.ToString());
      sb.Append(" Usage=");
      sb.Append(_printMaskUsage.ToString());
      sb.Append(" PrinterType=");
      sb.Append(_printerType);
      sb.Append(" }");
      return sb.ToString();
    }
  }
}
