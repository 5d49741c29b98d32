/*
 * Flags selecting magnetic readers; All is Standard | HICO, so 3.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  [Flags]
  public enum MagneticReaders
  {
    Standard = 0x01,
    HICO = 0x02,
    All  = 0x03
  }
}
