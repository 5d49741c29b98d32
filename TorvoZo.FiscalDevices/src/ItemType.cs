/*
 * Lists item kinds. None is zero, so a default ItemType is None, and later members count up from
 * 1.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum ItemType
    {
        None = 0,
        Sale,
        Deposit,
        DepositReturn,
        CreditEntry,
        RedeemOfCredit,
        RespiteGranted,
        RespitePaid,
        Other,
    }
}
