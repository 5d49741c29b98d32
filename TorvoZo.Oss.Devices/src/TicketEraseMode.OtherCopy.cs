/*
 * Erase modes: None is 0, Standard 1 and Fast 2.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  public enum TicketEraseMode
  {
    None            = 0x00,
    Standard        = 0x01,
    Fast            = 0x02
  }
}
