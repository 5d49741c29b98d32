/*
 * Paper types, from None at 0 to Endless at 3.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  public enum PaperType
  {
    None = 0,
    Single,
    Leporello,
    Endless
  }
}
