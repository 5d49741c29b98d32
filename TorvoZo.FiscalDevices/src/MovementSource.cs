/*
 * Lists movement sources. None is zero and the rest number implicitly from 1.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum MovementSource
    {
        None = 0,
        CashDrawer,
        DifferenceAdjustment,
        Hoppers,
        Dispenser,
        CashBoxes,
        Other
    }
}
