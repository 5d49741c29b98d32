/*
 * Lists barcode symbologies with fixed numeric values. None is zero, so a default-initialized
 * BarcodeType means no barcode.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum BarcodeType
    {
        None            = 0,
        QRCode          = 1,
        DataMatrix      = 2,
        Interleaved2of5 = 3,
        Code39          = 4,
        Code128         = 5,
        PDF417          = 6,
        Aztec           = 7
    }
}
