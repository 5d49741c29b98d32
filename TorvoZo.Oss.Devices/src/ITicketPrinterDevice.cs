using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Shared base of ITicketPrinter and ITicketProducer, so both expose TicketPrinterCapabilities.
  /// </summary>
  public interface ITicketPrinterDevice
  {
    /// <summary>
    /// Property returning the supported ticket printing capabilities.
    /// </summary>
    TicketPrinterCapabilities TicketPrinterCapabilities
    {
      get;
    }
  }
}
