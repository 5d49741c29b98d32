using TorvoZo.Oss.PropertySettings;
using Xunit;

namespace TorvoZo.Tests.PropertySettings
{
    public class PropertyValueTests
    {
        [Fact]
        public void SettingsHoldTypedAndBinaryValues()
        {
            var typed = new PropertySetting("Timeout", new PropertyValue<int>(30));
            var binary = new PropertySetting("Logo", new BinaryPropertyValue("image/png", new byte[] { 1, 2 }));

            Assert.Equal(30, ((PropertyValue<int>)typed.Value).Value);
            var logo = (BinaryPropertyValue)binary.Value;
            Assert.Equal("image/png", logo.MimeType);
            Assert.Equal(new byte[] { 1, 2 }, logo.Value);
        }
    }
}
