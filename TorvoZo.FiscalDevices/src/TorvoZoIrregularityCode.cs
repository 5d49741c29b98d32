/*
 * Lists irregularity codes. Ok is zero and the others number implicitly from 1.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum TorvoZoIrregularityCode
    {
        Ok = 0,
        FiscalDeviceWarning,
        FiscalDeviceError,
        CreditCardError
    }
}
