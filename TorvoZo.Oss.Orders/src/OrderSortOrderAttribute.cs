/*
 * Keys for sorting orders; the enum is serializable, and Date is the default.
 */
using System;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public enum OrderSortOrderAttribute
    {
        Date,
        TotalPriceAmount,
        TotalPriceAmountGross,
        TotalPriceAmountNet
    }
}
