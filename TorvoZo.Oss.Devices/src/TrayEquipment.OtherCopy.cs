/*
 * Fitted trays as one-bit flags, so Tray1 plus Leporello1 gives 0x09.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
  [Flags]
  public enum TrayEquipment
  {
    None = 0,
    Tray1 = 0x01,
    Tray2 = 0x02,
    Tray3 = 0x04,
    Leporello1 = 0x08,
    Leporello2 = 0x10
  }
}
