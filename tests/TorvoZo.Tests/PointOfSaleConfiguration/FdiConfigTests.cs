/*
 * Checks that FdiConfig keeps the property settings it is given and limits its sixth argument to
 * 64 characters. A 65-character value throws ArgumentOutOfRangeException, while 64 is accepted. A
 * null settings list becomes an empty FdiProperties rather than null.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.PropertySettings;
using Xunit;

namespace TorvoZo.Tests.PointOfSaleConfiguration
{
    public class FdiConfigTests
    {
        [Fact]
        public void FiscalDeviceConfigCarriesItsPropertySettings()
        {
            var settings = new List<PropertySetting> { new PropertySetting("Port", new PropertyValue<string>("COM3")) };
            var config = new FdiConfig("Fiscal", "TorvoZo.Devices", "TorvoZo.Devices.EpsonFiscalPrinter", Guid.NewGuid(), "COM", "FP-1", settings);

            // The setting comes back with its value still typed as PropertyValue<string>.
            Assert.Equal("COM3", ((PropertyValue<string>)config.FdiProperties[0].Value).Value);
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                new FdiConfig("Fiscal", "A", "T", Guid.Empty, "COM", new string('x', 65), null));
            Assert.Empty(new FdiConfig("Fiscal", "A", "T", Guid.Empty, "COM", new string('x', 64), null).FdiProperties);
        }
    }
}
