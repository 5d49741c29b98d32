/*
 * Lists receipt element kinds. Text is zero, so it is the default.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum ElementType
    {
        Text      = 0,
        Barcode   = 1,
        Hyperlink = 2,
    }
}
