/*
 * Flags choosing which data carriers to verify; All is 7, covering Barcode, RFID and Magnetic.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
  [Flags]
  public enum VerifyFlags
  {
    None = 0x00,
    Barcode = 0x01,
    [SuppressMessage("Microsoft.Naming", "CA1705:LongAcronymsShouldBePascalCased", MessageId = "Member")]
    RFID = 0x02,
    /// <summary>
    /// Obsolete alias with the same value 2 as RFID, so flag tests cannot tell the two apart.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1705:LongAcronymsShouldBePascalCased", MessageId = "Member")]
    [Obsolete("use value 'RFID' instead!")]
    BLL = 0x02,
    Magnetic = 0x04,
    All = 0x07
  }
}
