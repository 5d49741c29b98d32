using TorvoZo.TicketingInterface;
using Xunit;

namespace TorvoZo.Tests.TicketingInterface
{
    public class ApplicationInfoTests
    {
        [Fact]
        public void CashDeskAvailableStateIsAvailable()
        {
            // The cash desk answers Available (or Busy); the ticketing programs ask IsAvailable().
            Assert.True(new ApplicationInfo(ApplicationState.Available).IsAvailable());
            Assert.False(new ApplicationInfo(ApplicationState.Busy).IsAvailable());
        }
    }
}
