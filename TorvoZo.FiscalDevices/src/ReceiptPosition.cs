/*
 * Lists receipt positions with explicit values that grow from Top at 100 to Bottom at 900. Sorting
 * elements by these values therefore orders them from top to bottom.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum ReceiptPosition
    {
        Top               = 100,
        AfterAddressBlock = 200,
        AfterSalesBlock   = 
             300,
        AfterPaymentBlock = 400,
        AfterTaxBlock     = 500,
        Bottom            = 900
    }
}
