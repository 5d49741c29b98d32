/*
 * Flags for read security; All is Convenient | Secure, value 3.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  [Flags]
  public enum SecureReadOptions
  {
    None = 0x00,
    Convenient = 0x01,
    Secure = 0x02,
    All = 0x03
  }
}
