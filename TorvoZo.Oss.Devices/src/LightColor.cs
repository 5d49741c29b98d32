using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Light colors supported by the light emitting indication devices (LEI).
  /// </summary>
  [Serializable]
  public enum LightColor
  {
    /// <summary>
    /// Do not display any color.
    /// </summary>
    None = 0,
    /// <summary>
    /// Indicate red if possible.
    /// </summary>
    Red = 1,
    /// <summary>
    /// Indicate green if possible.
    /// </summary>
    Green = 2,
    /// <summary>
    /// Indicate yellow. If not supported, red and green are combined.
    /// </summary>
    Yellow = 3,
    /// <summary>
    /// Orange, shown as yellow.
    /// </summary>
    Orange = Yellow
  }
}
