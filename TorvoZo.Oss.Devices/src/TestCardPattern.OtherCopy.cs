using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Defines the patterns the ticket printer can use for test printing.
  /// </summary>
  public enum TestCardPattern
  {
    /// <summary>
    /// Print a test pattern consisting of grid and ellipse.
    /// </summary>
    Triangles,
    /// <summary>
    /// Print a test pattern consisting of just the ellipse.
    /// </summary>
    Eye,
    /// <summary>
    /// Print a test pattern consisting of grid and ellipse with a
    /// narrow grid pattern.
    /// </summary>
    NarrowGrid,
    /// <summary>
    /// Print all black.
    /// </summary>
    Black,
    /// <summary>
    /// Print a grid pattern only.
    /// </summary>
    Grid,
    /// <summary>
    /// Print vertical lines only.
    /// </summary>
    VerticalLines,
    /// <summary>
    /// Print a text pattern with line wrap.
    /// </summary>
    Text
  }
}
