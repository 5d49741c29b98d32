using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.GDevice
{
    /// <summary>
    /// The device drivers' tests: a G-suite installation of their own, run alone (they drive
    /// serial lines, a printer stand-in and dialogs, and time their waits).
    /// </summary>
    [CollectionDefinition("G7Devices", DisableParallelization = true)]
    public class G7DevicesCollection : ICollectionFixture<G7Install>
    {
    }
}
