namespace TorvoZo.Oss.DataCarriers {
  using System.Diagnostics.CodeAnalysis;
  using System.Security.Permissions;
  using System.Xml.Schema;
  using System.Xml.Serialization;

  using TorvoZo.Oss.Common;

  /// <summary>
  /// defines the possible orientations of a barcode
  /// </summary>
  public enum BarcodeDirection {
    /// <summary>
    /// unknown direction
    /// </summary>
    Unknown,
    /// <summary>
    /// barcode is oriented from left to right
    /// </summary>
    LeftToRight,
    /// <summary>
    /// barcode is oriented from top tu bottom
    /// </summary>
    TopToBottom,
    /// <summary>
    /// barcode is oriented from right to left
    /// </summary>
    RightToLeft,
    /// <summary>
    /// barcode is oriented from bottom tu top
    /// </summary>
    BottomToTop,
    FromLeftToRight = LeftToRight,
    Rotate0 = LeftToRight,
    Rotate90 = TopToBottom,
    Rotate180 = RightToLeft,
    Rotate270 = BottomToTop,
    Up = 5,
    Down = 6
  }
    
}
