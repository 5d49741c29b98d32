/*
 * Ticket positions numbered from Unknown at 0 through Retract at 13, in declaration order.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  public enum TicketPosition
  {
    Unknown = 0,
    Manual,
    FrontTray,
    Tray1,
    Tray2,
    Tray3,
    Internal,
    External,
    ParkPosition1,
    ParkPosition2,
    Leporello1,
    Leporello2,
    Front,
    Retract
  }
}
