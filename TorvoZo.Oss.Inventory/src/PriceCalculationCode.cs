/*
 * Chooses which season or aliquot price applies, numbered from zero with TodaySeasonPrice.
 */
using System;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public enum PriceCalculationCode
    {
        TodaySeasonPrice  = 0,
        MaximumSeasonPrice,
        MinimumSeasonPrice,
        MainFractionSeasonPrice,
        AliquotePrice
    }
}
