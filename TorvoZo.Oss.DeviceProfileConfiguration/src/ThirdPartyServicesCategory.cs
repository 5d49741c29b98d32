/*
 * Third-party service categories, numbered implicitly in declared order from SWISSPASS as 0.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public enum ThirdPartyServicesCategory
    {
        SWISSPASS,
        KEYCARDREFUND,
        PRIMECARDLOCAL,
        PARKING,
        SAFE2SKI
    }
}
