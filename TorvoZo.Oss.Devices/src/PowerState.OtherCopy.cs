/*
 * Device power states, from Unknown at 0 to OffOrOffline at 4.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  public enum PowerState
  {
    Unknown,
    Online,
    Offline,
    Off,
    OffOrOffline
  }
}
