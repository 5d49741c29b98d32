/*
 * Print steps as flags; All combines the three, giving 7.
 */
using System;

namespace TorvoZo.Oss.Devices
{
  [Flags]
  public enum TicketPrintAction
  {
    None = 0,
    ClearPrintBuffer = 1,
    UpdatePrintBuffer = 2,
    PrintTicket = 4,
    All = ClearPrintBuffer | UpdatePrintBuffer | PrintTicket
  }
}
