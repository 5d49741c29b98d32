/*
 * Receipt options for an APM, pinned to explicit values 0 to 2.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public enum ApmReceiptType
    {
        NoReceipt = 0,
        UserCanSelectReceipt = 1,
        AutomaticReceipt = 2
    }
}
