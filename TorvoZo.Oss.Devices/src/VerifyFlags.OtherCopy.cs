/*
 * Combinable bit flags choosing barcode, RFID or magnetic verification; All equals 0x0007.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    [Flags()]
    public enum VerifyFlags
    {
        None = 0,

        Barcode = 0x0001,

        RFID = 0x0002,

        Magnetic = 0x0004,

        All = (Barcode | RFID | Magnetic),
    }
}
