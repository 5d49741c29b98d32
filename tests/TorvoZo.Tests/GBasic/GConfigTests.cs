/*
 * Checks GConfig, the INI file reader and writer, on files in the G7 install folder that the "G7"
 * collection fixture shares. One test writes an INI with a comment, two sections and spaced keys.
 * It reads and writes through one instance and then reads back through a second. The other test
 * reads from a file that does not exist.
 */
using System.IO;
using GBasic;
using Xunit;

namespace TorvoZo.Tests.GBasic
{
    [Collection("G7")]
    public class GConfigTests
    {
        private readonly G7Install _g7;

        public GConfigTests(G7Install g7)
        {
            _g7 = g7;
        }

        [Fact]
        public void ReadsAndWritesAnIniFile()
        {
            string file = Path.Combine(_g7.Folder, "Ini", "GTSKOrder.ini");
            File.WriteAllText(file, "; task settings\r\n[Config]\r\nTimer = 5000\r\nToList=a@example.test;b@example.test\r\n\r\n[Other]\r\nTimer=1\r\n");
            GConfig config = new GConfig();
            Assert.True(config.Init(file));

            int timer = 0;
            // Section and key match regardless of case, and the spaces around the equals sign are
            // dropped, so 5000 comes back and not the 20000 default.
            Assert.True(config.ReadLong("config", "TIMER", 20000, ref timer));
            Assert.Equal(5000, timer);
            string toList = null;
            bool showError = false;
            // The semicolon inside the value is kept as part of it.
            Assert.True(config.ReadString("Config", "ToList", string.Empty, ref toList, ref showError));
            Assert.Equal("a@example.test;b@example.test", toList);

            int state = 7;
            Assert.True(config.WriteLong("Config", "State1", ref state));
            Assert.True(config.WriteLong("Feeder", "State2", ref state));
            state = 9;
            // The writes cover a new key in an existing section, a new section and an existing
            // key.
            Assert.True(config.WriteLong("Config", "Timer", ref state));

            GConfig again = new GConfig(file, false);
            int value = 0;
            again.ReadLong("Config", "State1", 0, ref value);
            Assert.Equal(7, value);
            again.ReadLong("Feeder", "State2", 0, ref value);
            Assert.Equal(7, value);
            again.ReadLong("Config", "Timer", 0, ref value);
            Assert.Equal(9, value);
            // Other's Timer stays 1, so the overwrite hit only the Config section.
            again.ReadLong("Other", "Timer", 0, ref value);
            Assert.Equal(1, value);
        }

        [Fact]
        public void AMissingKeyGivesTheDefaultAndFalse()
        {
            GConfig config = new GConfig(Path.Combine(_g7.Folder, "Ini", "Missing.ini"), false);
            string value = "x";
            bool showError = false;
            // Both reads return false and hand back the default: the string becomes empty and the
            // flag true.
            Assert.False(config.ReadString("Config", "StartHour", "", ref value, ref showError));
            Assert.Equal("", value);
            bool flag = false;
            Assert.False(config.ReadBoolean("Param", "FullScreen", true, ref flag));
            Assert.True(flag);
        }
    }
}
