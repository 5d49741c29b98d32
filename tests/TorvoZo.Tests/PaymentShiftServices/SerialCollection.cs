using Xunit;

namespace TorvoZo.Tests.PaymentShiftServices
{
    /// <summary>
    /// Tests that host the back-office stand-in run alone: Mono's WCF host holds thread-pool threads that the
    /// socket tests running beside it need to connect in time.
    /// </summary>
    [CollectionDefinition("BackOffice stand-in serial", DisableParallelization = true)]
    public class SerialCollection
    {
    }
}
