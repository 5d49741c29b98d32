/*
 * Kinds of product group; Prolongation is zero, then Extension and Topup.
 */
using System;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public enum ProductGroupType
    {
        Prolongation = 0,
        Extension,
        Topup
    }
}
