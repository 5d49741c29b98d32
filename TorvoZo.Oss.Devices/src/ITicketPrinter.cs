/*
 * Ticket printer that prints a Bitmap imprint with print parameters, or prints a test card.
 */
using System.Drawing;

namespace TorvoZo.Oss.Devices
{
  public interface ITicketPrinter : ITicketPrinterDevice
  {
    void PrintTicket(Bitmap imprint, TicketPrintParams printParams);

    void PrintTestCard(TicketTestCardParams printParams);
  }
}
