/*
 * Checks that DeviceFactory maps a Ski370DeviceConfig to a Ski370Device that holds that very
 * config instance, and that initializing the device fails with InitializeFailed.
 */
using TorvoZo.Oss.Devices;
using Xunit;

namespace TorvoZo.Tests.Ski370
{
    public class Ski370DeviceFactoryTests
    {
        [Fact]
        public void ConfigRegistersItsFactoryAndInitializingEndsAtComActivation()
        {
            Ski370DeviceConfig config = new Ski370DeviceConfig();

            Device device = DeviceFactory.CreateDevice(config);

            Ski370Device ski370 = Assert.IsType<Ski370Device>(device);
            Assert.Same(config, ski370.Configuration);
            // The CoUnit COM server can't be activated here: initializing fails and leaves the device uninitialized.
            DeviceException error = Assert.Throws<DeviceException>(() => ski370.Initialize(DeviceInitializeOptions.None));
            Assert.Equal(DeviceErrorCode.InitializeFailed, error.Error);
            // The failed initialization leaves the device uninitialized.
            Assert.False(ski370.IsInitialized());
        }
    }
}
