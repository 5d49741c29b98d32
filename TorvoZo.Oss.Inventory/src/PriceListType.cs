/*
 * Separates price lists from tariff lists; Price is zero and Tariff one.
 */
using System;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public enum PriceListType
    {
        Price = 0,
        Tariff
    }
}
