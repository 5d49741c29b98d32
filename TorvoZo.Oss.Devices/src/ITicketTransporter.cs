/*
 * Moves a ticket between two positions, optionally with TransportOptions flags such as cutting or
 * delayed transport.
 */
namespace TorvoZo.Oss.Devices
{
  public interface ITicketTransporter
  {
    void Transport(TicketPosition source, TicketPosition destination);

    void Transport(TicketPosition source, TicketPosition destination,
                   TransportOptions options);
  }
}
