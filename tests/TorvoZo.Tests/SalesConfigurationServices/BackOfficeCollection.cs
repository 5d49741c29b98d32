using Xunit;

namespace TorvoZo.Tests.SalesConfigurationServices
{
    /// <summary>
    /// The tests of the service proxies 047, 053, 059, 062 and 063 against the back-office stand-in run
    /// one after the other and not beside the other test classes: the first WCF calls of a run are slow
    /// under Mono, and run side by side they hold up the other tests' HTTP calls past their timeouts.
    /// </summary>
    [CollectionDefinition("Back-office proxy services", DisableParallelization = true)]
    public class BackOfficeCollection
    {
    }
}
