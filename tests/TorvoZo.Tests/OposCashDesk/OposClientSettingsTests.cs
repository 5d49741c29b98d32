/*
 * Checks that client settings survive a save and are read by a new instance, and that CancelEdit
 * undoes changes made after BeginEdit. The first test resets the stored settings in finally so
 * that its values do not carry over into other runs.
 */
using TorvoZo.OposCashDesk;
using Xunit;

namespace TorvoZo.Tests.OposCashDesk
{
    public class OposClientSettingsTests
    {
        [Fact]
        public void SettingsSavedAreLoadedByTheNextStart()
        {
            OposClientSettings settings = new OposClientSettings();
            try
            {
                settings.WsHost = "127.0.0.1:18080";
                settings.DeviceType = "CoderSimulator";
                settings.KeyLogonClients["0815"] = "Client A";
                settings.Save();

                // A fresh instance reads the saved values, as the next program start would.
                OposClientSettings loaded = new OposClientSettings();
                Assert.Equal("127.0.0.1:18080", loaded.WsHost);
                Assert.Equal("CoderSimulator", loaded.DeviceType);
                Assert.Equal("Client A", loaded.KeyLogonClients["0815"]);
            }
            finally
            {
                settings.Reset();
            }
        }

        [Fact]
        public void CancelledConfigurationPutsTheEarlierValuesBack()
        {
            OposClientSettings settings = new OposClientSettings();
            settings.WsHost = "first";
            settings.BeginEdit();
            settings.WsHost = "second";
            settings.AutoLogon = !settings.AutoLogon;
            bool autoLogonChanged = settings.AutoLogon;
            settings.CancelEdit();

            Assert.Equal("first", settings.WsHost);
            // AutoLogon was flipped, so after cancelling it must differ from the flipped value,
            // whatever it was at the start.
            Assert.NotEqual(autoLogonChanged, settings.AutoLogon);
        }
    }
}
