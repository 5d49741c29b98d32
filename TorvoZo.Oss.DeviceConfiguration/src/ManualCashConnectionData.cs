/*
 * Connection data that adds nothing to the inherited server and XMPP settings.
 */
using System;

namespace TorvoZo.Oss.DeviceConfiguration
{
    [Serializable]
    public class ManualCashConnectionData : DeviceConnectionData
    {
    }
}
