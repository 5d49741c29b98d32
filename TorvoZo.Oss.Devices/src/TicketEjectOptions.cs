/*
 * Obsolete eject flags whose values are TransportOptions members: None is 0, NoEject 1,
 * DuringPrint 2 and AfterProduction 4.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace TorvoZo.Oss.Devices
{
  [Flags]
  [Obsolete("do not use any more!")]
  public enum TicketEjectOptions
  {
    None = TransportOptions.None,
    NoEject = TransportOptions.CutOneCard,
    DuringPrint = TransportOptions.CutTwoCards,
    AfterProduction = TransportOptions.PrepareNextCard
  }
}
