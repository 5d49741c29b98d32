/*
 * Erases a ticket according to the given parameters and returns the erase result.
 */
namespace TorvoZo.Oss.Devices
{
  public interface ITicketEraser
  {
    TicketEraseResult EraseTicket(TicketEraseParams eraseParams);
  }
}
