/*
 * Names six assignment levels, numbered implicitly from Tenant as 0 to User as 5.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public enum DeviceProfileAssignmentLevel
    {
        Tenant,
        SalesChannel,
        Layout,
        Gate,
        Device,
        User
    }
}
