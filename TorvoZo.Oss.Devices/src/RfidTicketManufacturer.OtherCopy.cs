/*
 * Subclass of RfidManufacturer that adds nothing but a constructor taking an int code, which it
 * casts to byte before passing on.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    [Obsolete("use class 'TorvoZo.Oss.Common.RfidManufacturer' instead!")]
    public class RfidTicketManufacturer : RfidManufacturer
    {
        public RfidTicketManufacturer(string name, int code) : base(name, (byte)code)
        {
        }
    }
}
