using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  [Flags]
  public enum TransportOptions
  {
    None = 0,
    CutOneCard = 1,  // Means: Cut a ticket after printing (only first one).
    CutTwoCards = 2,  // Means: Cut two tickets after printing: Useful for lepo printers with short and long end.
    PrepareNextCard = 4,  // Means: Wind next ticket before retract (ticket will be moved back to cutter if required).
    DelayedTransport = 8,  // Means: Do not stall until ticket is really in position.
    /// <summary>
    /// FastRetract is 128, leaving bits 16 to 64 free; TicketEjectOptions reuses the first three
    /// values.
    /// </summary>
    FastRetract = 128  // Means: Perform a Fast Retract.
  }
}
