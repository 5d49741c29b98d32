/*
 * Abstract base for sales device profiles; passes the name straight to DeviceProfile.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public abstract class SalesDeviceProfile : DeviceProfile
    {
        public SalesDeviceProfile(string name) : base(name) { }
    }
}
