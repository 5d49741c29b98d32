/*
 * Reports a tray count and moves a tray to a given TicketPosition.
 */
namespace TorvoZo.Oss.Devices
{
  public interface ITrayUnit
  {
    int TrayCount { get; }

    void PositionateTray(TicketPosition tray);
  }
}
