/*
 * Lists device error and warning codes. Ok is zero and the rest take implicit values from 1, so
 * inserting a member shifts the value of every member after it.
 */
using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum TorvoZoErrorCode
    {
        Ok = 0,
        PaperLowWarning,
        BatteryLowWarning,
        OtherWarning,
        OutOfPaper,
        PaperJam,
        CommunicationError,
        DeviceError,
        DeviceNotFound,
        ConfigurationError,
        FailureAtMainSignatureDevice,
        SignatureUnitNotAvailable,
        BackupSignatureUnitInUse,
        SignatureServiceOutOfOrder,
        Timeout
    }
}
