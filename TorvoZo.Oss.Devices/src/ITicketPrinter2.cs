using System.Drawing;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// This interface defines a new ticket printing concept.
  /// The separation of concerns looks like this:
  /// <list type="bullet">
  ///   <item>Call ClearPrintBuffer to remove any image from the print buffer.
  ///   <item>Call UpdatePrintBuffer to complete the print buffer. An imprint can be set here.
  ///   <item>Call PrintTicket to start printing. The printing can be interrupted.
  /// </list>
  /// </summary>
  public interface ITicketPrinter2
  {
    /// <summary>
    /// Clears the print buffer. Any present images will be removed from the buffer.
    /// </summary>
    void ClearPrintBuffer();

    /// <summary>
    /// Updates the print buffer with the images specified in the function parameters.
    /// </summary>
    /// <param name="imprint">Reference to 1-bit, monochrome bitmap.</param>
    void UpdatePrintBuffer(Bitmap imprint);

    /// <summary>
    /// Starts the printing process and returns the expected print duration.
    /// </summary>
    /// <param name="printParams">Various printing parameters.</param>
    /// <returns>The expected (estimated) print duration.</returns>
    TicketPrintResult PrintTicket(TicketPrintParams printParams);
  }
}
