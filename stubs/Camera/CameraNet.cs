// Stand-in for Camera_NET (the camera choice helper over DirectShowLib), which no package registry
// here serves: the device list of the machine's video input devices (none without DirectShow).
using System.Collections.Generic;
using DirectShowLib;

namespace Camera_NET
{
    public class CameraChoice
    {
        public List<DsDevice> Devices { get; private set; } = new List<DsDevice>();

        public void UpdateDeviceList()
        {
            Devices = new List<DsDevice>(DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice));
        }
    }
}
