/*
 * Lists device kinds with explicit values. ElectricChargeSelector jumps to 11, so the values are
 * not contiguous.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum DeviceType
    {
        PayStation         = 0,
        AutomaticPaymentMachine = 1,
        Checkpoint         = 2,
        PaymentCheckpoint  = 3,
        ElectricChargeSelector = 11
    }
}
