using System;
using TorvoZo.SoftwareUpdate;
using Xunit;

namespace TorvoZo.Tests.SoftwareUpdate
{
    public class UpdateEngineTests
    {
        // The update service's application id (one of the four the engine knows a key for).
        private static readonly Guid SoftwareUpdateServiceId = new Guid("66e66429-f224-4d4c-8931-5ec7431cea5a");

        [Fact]
        public void CheckForUpdateReportsNoUpdate()
        {
            using (UpdateEngine engine = new UpdateEngine(SoftwareUpdateServiceId, "TorvoZo.OposCashDesk.exe", "http://127.0.0.1/updates", new Version(3, 11, 2, 0), false))
            {
                UpdateInfo info = engine.CheckForUpdate(true);

                Assert.False(info.Installed);
                Assert.Null(info.Version);
            }
        }
    }
}
