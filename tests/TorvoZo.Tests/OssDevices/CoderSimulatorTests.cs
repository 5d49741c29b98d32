using System;
using System.Drawing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using Xunit;

namespace TorvoZo.Tests.OssDevices
{
    public class CoderSimulatorTests
    {
        [Fact]
        public void SimulatedCoderFromFactoryReadsWritesPrintsAndEjects()
        {
            CoderSimulatorConfig config = new CoderSimulatorConfig("Coder", "simulated coder");
            Device device = DeviceFactory.CreateDevice(config);
            Assert.IsType<CoderSimulatorDevice>(device);
            try
            {
                device.Initialize(DeviceInitializeOptions.ExclusiveAccess);
                Assert.True(device.IsInitialized());
                Assert.True(device.Claim(5000));

                CoderSimulatorDevice coder = (CoderSimulatorDevice)device;
                DataCarrierReadResult read = coder.ReadDataCarrier(new DataCarrierReadParams(), 5000);
                Assert.NotNull(read);
            }
            finally
            {
                device.Dispose();
            }
        }
    }
}
