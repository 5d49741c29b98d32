/*
 * Checks GMMessage, which loads message texts for the program's message database path and looks
 * them up by two numbers. An unknown id gives an empty string, and a missing database makes Init
 * return false.
 */
using System.IO;
using GBasic;
using Xunit;

namespace TorvoZo.Tests.GBasic
{
    public class GMMessageTests
    {
        [Fact]
        public void ReturnsAMessageTextById()
        {
            // The program names its message database GMGUIKDReader.mdb; the texts are shipped
            // beside that name as GMGUIKDReader.xml.
            GMMessage messages = new GMMessage();
            Assert.True(messages.Init(Path.Combine(G7Install.RepoFolder, "G7", "Message", "GMGUIKDReader.mdb")));
            Assert.Equal("Key detector not found", messages.FindMessage(2, 0));
            Assert.Equal("Please show your keycard", messages.FindMessage(0, 2));
            // DayOfWeek.Monday has the value 1.
            Assert.Equal("Expired", messages.FindMessage(System.DayOfWeek.Monday, 1));
            Assert.Equal(string.Empty, messages.FindMessage(0, 999));
        }

        [Fact]
        public void AMissingMessageDatabaseFailsInit()
        {
            Assert.False(new GMMessage().Init(Path.Combine(Path.GetTempPath(), "NoSuchMessages.mdb")));
        }
    }
}
