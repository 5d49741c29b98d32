/*
 * Whether a tax rate is a percentage or a fixed amount.
 */
using System;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public enum TaxRateType
    {
        Percentage,
        Fixed
    }
}
