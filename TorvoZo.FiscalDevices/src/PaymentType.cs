/*
 * Lists payment means with explicit values 0 through 7. None is the default.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum PaymentType
    {
        None = 0,
        Cash = 1,
        Cheque = 2,
        CreditCard = 3,
        ElectronicPurse = 4,
        Invoice = 5,
        Voucher = 6,
        Other = 7
    }
}
